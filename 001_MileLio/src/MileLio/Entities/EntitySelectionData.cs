/*
 * Data-transfer objects that carry entity fields for selection lists, all selection classes
 * deriving from EntitySelectionData<T>, which ties identity to ID: equality, hashing and ordering
 * compare IDs, and an ID of 0 falls back to reference identity. SKUEmpresaSelectionData is the
 * richest. CreateSelectionDataFromEntity copies an SKUEmpresa and its product into flat
 * properties, and read-only getters then derive display names, internal and additional barcodes,
 * the VAT-inclusive price and category values from those stored fields. The document classes
 * compose series-and-number and address strings from raw fields. TuplaCategoriaComparer
 * deduplicates category values by IDValor.
 */
#pragma warning disable 1591

namespace MileLio.Entities {
    using System;
    using System.Windows.Media;
    using System.Collections.Generic;
    using System.Linq;
    using MileLio.Commons.Utils;
    using MileLio.Commons;
    using MileLio.Commons.Interfaces;
    using System.Runtime.CompilerServices;

    /// <summary>
    /// Clase de transferencia de datos de entidades
    /// para mostrar en seleccion las mismas
    /// </summary>
    public static class EntitySelectionDataExtenstion { 
        /// <summary>
        /// Obtiene un EntityID de la entidad seleccionada
        /// </summary>
        /// <typeparam name="T"></typeparam>
        /// <param name="entity"></param>
        /// <returns></returns>
        public static EntityID<T> GetSelectionEntityID<T>(this EntitySelectionData<T> entity) where T : ISTEntity {
            // A null selection yields a null EntityID rather than throwing, so callers can pass an
            // empty selection straight through.
            if (entity == null) return null;
            return new EntityID<T>(entity.ID);
        }
    }
    /// <summary>
    /// Base
    /// </summary>
    /// <typeparam name="T"></typeparam>
    public class EntitySelectionData<T> : EntitySelectionData, IComparable where T : ISTEntity
    {

        /// <summary>
        /// ID
        /// </summary>
        public long ID { get; set; }


        /// <summary>
        /// Multi selección
        /// </summary>
        public bool IsMultiSelected { get; set; }
		
		/// <summary>
		/// Identity rule: only objects of the same closed generic type can be equal, and two saved
		/// items (non-zero ID) are equal when their IDs match, e.g. two instances with ID 5 are
		/// equal.
		/// </summary>
		public override bool Equals(object obj){
			if(!(obj is EntitySelectionData<T>)) return false;
			// ID 0 marks an item without an ID, so such items are equal only to themselves;
			// otherwise every new item would equal every other new item.
			if(ID == 0) return obj == ((object)this);
			
			return ID == (obj as EntitySelectionData<T>).ID;
		}
		
		/// <summary>
		/// Kept consistent with Equals: saved items hash by their ID truncated to int, and items
		/// with ID 0 use the reference-based hash that matches their reference equality.
		/// </summary>
		public override int GetHashCode() {
			if(ID != 0) return (int) ID;
			return base.GetHashCode();
		}
        
        /// <summary>
        /// The base version always throws, so each selection type used to build data from an entity
        /// must override it, as SKUEmpresaSelectionData does.
        /// </summary>
        public virtual EntitySelectionData<T> CreateSelectionDataFromEntity(T entity){
            throw new NotImplementedException("No se paso el metodo 'CreateDataFromEntity' de la UI (selection window) --> pasarlo!");
        }

        /// <summary>
        /// Orders by ID ascending; anything that is not an EntitySelectionData, including null,
        /// sorts as greater than this item (returns -1).
        /// </summary>
        public int CompareTo(object obj) {
            EntitySelectionData objCompare = obj as EntitySelectionData;
            if (objCompare == null) return -1;
            return this.ID.CompareTo(objCompare.ID);
        }
    }
    

    /// <summary>
    /// SKU Empresa
    /// </summary>
    public class SKUEmpresaSelectionData : EntitySelectionData<SKUEmpresa>
    {
        /// <summary>
        /// Fallback code returned by TalleCodeAux only while Talle is null.
        /// </summary>
        private string _talleCodAux;

        #region Propiedades para Busqueda (No confundir con datos del objeto)

        /// <summary>
        /// Id del producto cargado
        /// </summary>
       public long IDProducto { get; set; }
        
        public string Producto { get; set; }
        public string Descripcion { get; set; }
        public string ComentarioSKU { get; set; }

        /// <summary>
        /// Si es un individuo del producto a ser liquidado 
        /// </summary>
        public bool EsSaldo { get; set; }
       
        public Talle Talle { get; set; }

        /// <summary>
        /// Solo se usa en la carga cuando el talle de la variante pertenece a la empresa del usuario
        /// </summary>
        public string TalleCodeAux {
            // A loaded Talle always wins; the setter only changes the fallback, so setting
            // TalleCodeAux has no visible effect while Talle is set.
            get { return this.Talle != null ? this.Talle.Codigo : _talleCodAux;  }
            set { _talleCodAux = value; }
        }       

        public string CalidadCod { get; set; }

        public string ProductoCodigo { get; set; }

        public string CodigoOrigen { get; set; }

        /// <summary>
        /// Codigo Interno y Nombre del producto
        /// </summary>
        public string CodigoYNombreProducto { get { return this.ProductoCodigo + "-" + this.Producto; } }

        /// <summary>
        /// Código interno y nombre del sku
        /// </summary>
        public string CodigoInternoTalleYColor
        {
            get
            {
                // Combines the chosen internal barcode with the computed Nombre, both derived on
                // each read.
                return this.CodigoInterno + " " +this.Nombre;
            }
        }

        #endregion

        public long IDUnidadGestion { get; set; }
	public string UnidadGestionNombre { get; set; }

        public string Calidad { get; set; }

        /// <summary>
        /// Item1 codigo de barras; Item2 es interno; Item3 para ordenar los codigos. 
        /// Solo puede haber un solo codigo interno! Si se arma la tupla así es para compatibilidad con el analizador XML
        /// </summary>
        private IEnumerable<Tuple<string, bool, long>> _CodigosBarra { get; set; }
        
        /// <summary>
        /// Pasarlos ordenados
        /// </summary>
        public IEnumerable<Tuple<string, bool, long>> CodigosBarra
        {
            // Sorts by Item3 on every read, so all derived barcode getters see codes in Item3
            // order; returns null when nothing was assigned.
            get { return _CodigosBarra?.OrderBy(x => x.Item3); }
            set { _CodigosBarra = value; }
        }

        public string TemporadaNombre { get; set; }

        public long? IDTemporada { get; set; }

        public DateTime? FechaInicioVenta { get; set; }

        public double ImpuestoTasa { get; set; }

        public string Moneda { get; set; }
        public string MonedaSimbolo { get; set; }

        public decimal? Precio { get; set; }

        public decimal? PrecioOutlet { get; set; }

        /// <summary>
        /// El precio con IVA incluido redondeado a 2
        /// </summary>
        public decimal? PrecioIVAInc { get { return Precio == null ? null : (decimal?)Math.Round(Precio.Value * (1 + ((decimal)this.ImpuestoTasa / 100)), 2); } }


        #region Propiedades de visión

        /// <summary>
        /// Displays the item by its internal barcode, which may be null when no barcodes are
        /// loaded.
        /// </summary>
        public override string ToString() { return this.CodigoInterno; }
        
        /// <summary>
        /// SKU 'Interno', siempre debería estar mientras sea obligatorio
        /// </summary>
        public string CodigoInterno
        {
            get 
            {
                // Picks the first code flagged internal (Item2) in Item3 order and, if none is
                // flagged, the first code of any kind, e.g. [(A,false,1),(B,true,2)] gives B and
                // [(A,false,1)] gives A.
                if (CodigosBarra == null) return null;
                var sp = CodigosBarra.Where(x => x.Item2).Select(x => x.Item1).FirstOrDefault();
                if (sp != null) return sp;
                return CodigosBarra.Select(x => x.Item1).FirstOrDefault();
            }
        }
        /// <summary>
        /// El primer código de barras adicional
        /// </summary>
        public string FirstCodigoBarrasAdicional
        {
            get 
            {
                if (CodigosBarra == null) return null;
                // Additional codes are those not flagged internal, taken in Item3 order.
                var solCodBarrasAdicionales = CodigosBarra.Where(x => !x.Item2);
                return solCodBarrasAdicionales.FirstOrDefault()?.Item1;
            }
        }

        /// <summary>
        /// Código de barras adicional por relación (se usa en MailMerge de Word)
        /// </summary>
        /// <param name="numero">Empieza de 1</param>
        /// <returns>Si no existe -> CodigoInterno</returns>
        public string GetCodigoBarrasAdicionales(int numero)
        {
            // numero is 1-based over the non-internal codes, e.g. with codes
            // [(A,true,1),(B,false,2),(C,false,3)] numero 1 gives B and 2 gives C.
            var solCodBarrasAdicionales = this.CodigosBarra?.Where( x => !x.Item2);

            // With no barcodes, or no additional ones, the internal code is returned instead.
            if (this.CodigosBarra == null || solCodBarrasAdicionales.Count() <= 0)
                return this.CodigoInterno;

            // When numero is beyond the count of additional codes, the code excludes any entry
            // equal to CodigoInterno and reads the element at index count - 1 of that filtered
            // list.
            if(solCodBarrasAdicionales.Count() < numero)
                return solCodBarrasAdicionales.Where(x => !x.Item1.Equals(this.CodigoInterno)).ToList()[solCodBarrasAdicionales.Count() - 1].Item1;

            return solCodBarrasAdicionales.ElementAt(numero - 1).Item1;
        }

        /// <summary>
        /// Usar ObtenerValorSKU usando la ICategoriaService
        /// </summary>
        public IEnumerable<string> ValoresSKU
        {
            // Drops tuples without IDValor, keeps one tuple per IDValor (first occurrence wins)
            // and returns their display text.
            get { return this.ValoresSKUTupla.Where(x => x.IDValor != null).Distinct(new TuplaCategoriaComparer()).Select(x => x.Valor); }
        }

        /// <summary>
        /// Usar ObtenerValorProducto usando la ICategoriaService
        /// </summary>
        public IEnumerable<string> ValoresProdcuto
        {
            // Same filtering and deduplication as ValoresSKU, applied to the product-level tuples.
            get { return this.ValoresProdcutoTupla.Where(x => x.IDValor != null).Distinct(new TuplaCategoriaComparer()).Select(x => x.Valor); }
        }

        public IEnumerable<TuplaCategoriaValor> ValoresSKUTupla { get; set; }

        public IEnumerable<TuplaCategoriaValor> ValoresProdcutoTupla { get; set; }
        

        /// <summary>
        /// El sku solo, usar CodigoInternoTalleYColor para información de Identificaciòn
        /// </summary>
        public string Nombre
        {
            // Talle is passed as an empty name when not loaded, so name building never receives a
            // null Talle.
            get { return SKUEmpresa.GetNombre(this.Calidad, this.ValoresSKU, this.Talle != null ? this.Talle.Nombre : "", this.EsSaldo); }
        }

        public string NombreSinCalidad
        {
            // Same as Nombre but passes null as quality so it is left out of the name.
            get { return SKUEmpresa.GetNombre(null, this.ValoresSKU, this.Talle != null ? this.Talle.Nombre : "", this.EsSaldo); }
        }

        public string FullNombre
        {
            // Passes both SKU and product values so the full name includes the product-level
            // categories too.
            get { return  SKUEmpresa.GetFullNombre(this.Calidad, this.ValoresSKU, this.ValoresProdcuto, this.Talle != null ? this.Talle.Nombre : "", this.EsSaldo); }
        }


        /// <summary>
        /// Starts both tuple lists empty so ValoresSKU, ValoresProdcuto, Color and
        /// GetValorCategoria work before any data is loaded.
        /// </summary>
        public SKUEmpresaSelectionData()
        {
            ValoresSKUTupla = new List<TuplaCategoriaValor>();
            ValoresProdcutoTupla = new List<TuplaCategoriaValor>();
        }

    	/// <summary>
    	/// Raw integer store for Temporalidad; the enum property only casts to and from it.
    	/// </summary>
    	public int tTemporalidad { get; set; }

        public TemporalidadProducto Temporalidad
		    {
			      get { return (TemporalidadProducto)this.tTemporalidad; }
			      set { this.tTemporalidad = (int) value; }
		    }

        /// <summary>
        /// Looks up a category's value on the SKU first and falls back to the product, e.g. a
        /// category set on both returns the SKU value; soloProducto skips the SKU, and a category
        /// found nowhere returns null.
        /// </summary>
        public TuplaCategoriaValor GetValorCategoria(long idCategoria, bool soloProducto = false)
        {
            TuplaCategoriaValor val = null;
            if (!soloProducto)
                val = this.ValoresSKUTupla.FirstOrDefault(x => x.IDCategoria == idCategoria);

            if (val == null)
                val = this.ValoresProdcutoTupla.FirstOrDefault(x => x.IDCategoria == idCategoria);

            return val;
        }


        #endregion

        public override EntitySelectionData<SKUEmpresa> CreateSelectionDataFromEntity(SKUEmpresa entity)
        {
            // Both relations are required up front because the mapping below dereferences them
            // directly.
            if (entity.ProductoEmpresa == null)
                throw new ArgumentNullException("ProductoEmpresa");
            if (entity.SKU == null)
                throw new ArgumentNullException("SKU");

            // The product data comes from the ProductoEmpresa relation; producto is then reused
            // for unit, name, codes, season and product category values.
            var producto = (entity.ProductoEmpresa != null) ? entity.ProductoEmpresa.Producto : entity.SKU.Producto;


            // The three collections below are LINQ Select projections, so they are evaluated
            // lazily and read the entity's collections each time they are enumerated.
            return new SKUEmpresaSelectionData()
            {
                ID = entity.ID,
                IDUnidadGestion = producto.IDUnidadGestion,
                UnidadGestionNombre = producto.UnidadGestion?.Nombre,
                Producto = producto.Nombre,
                IDProducto = entity.ProductoEmpresa.IDProducto,
                IDProductoEmpresa = entity.IDProductoEmpresa,
                ProductoCodigo = producto.CodigoInterno,
                CodigoOrigen = producto.CodigoOrigen,
                CalidadCod = entity.Calidad.Codigo,
                Descripcion = entity.ProductoEmpresa.Producto.Descripcion,
                ComentarioSKU = entity.SKU.Comentarios,
                Calidad = entity.Calidad.Nombre,

                IDTalle = entity.SKU.IDTalle,
                Talle = entity.SKU.Talle,

                TemporadaNombre = producto.TemporadaString,
                IDTemporada = producto.IDTemporada,

                EsSaldo = (bool)entity.EsSaldo,
                SaldoANivelProducto = (bool)entity.ProductoEmpresa.SaldoNivelProducto,
                ProductoEmpresaALiquedar = (bool)entity.ProductoEmpresa.ALiquidar,
                ImpuestoTasa = (double)entity.ProductoEmpresa.Impuesto.Tasa,
                TagOn = (bool)entity.ProductoEmpresa.TagOn,
                EstadoSKU = entity.EstadoSKU,
                Importado = entity.ProductoEmpresa.Importado,
                FechaInicioVenta = entity.ProductoEmpresa.FechaInicioVenta,

                Proveedor = entity.ProductoEmpresa?.Proveedor?.Nombre,

                CodigosBarra = entity.CodigosBarras.Select(p => new Tuple<string, bool, long>(p.CodigoBarras, p.EsInterno, p.IDCodigoBarra)),
                ValoresSKUTupla = entity.SKU.Valores.Select(p => new TuplaCategoriaValor() { IDValor = p.IDValorCategoria, Valor = p.Valor, IDCategoria = p.IDCategoria}),
                ValoresProdcutoTupla = producto.ValoresCategoria.Select(p => new TuplaCategoriaValor() { IDValor = p.IDValorCategoria, Valor = p.Valor, IDCategoria = p.IDCategoria}),
            };
        }
        
        /// <summary>
        /// Branch stock figure; the CardView variant decides whether it is displayed.
        /// </summary>
        public double StockSucursal { get; set; }
        public double? StockSucursalCardView
        {
            get
            {
                // Null hides the figure in the card view unless IncluirStockSucursal is set.
                return IncluirStockSucursal ? this.StockSucursal : (double?)null;
            }
        }
       
        public bool IncluirStockSucursal { get; set; }
        public bool ProductoEmpresaALiquedar { get; set; }
        public long IDSKU { get; set; }

        public long? IDTalle { get; set; }

        /// <summary>
        /// Debería usar la ICategoriaService
        /// </summary>
        public long IDCalidad { get; set; }

        public bool EsSaldoOriginal { get; set; }

        public bool Modified
        {
            // True once EsSaldo has been changed away from the value captured in EsSaldoOriginal.
            get { return this.EsSaldoOriginal != this.EsSaldo; }
        }

        public long IDProductoEmpresa { get; set; }
        public bool SaldoANivelProducto { get; set; }
        

        private byte[] _thumbnail { get; set; }
        
        public byte[] Thumbnail
        {
            get
            {
                // A null or one-byte array both read as no image; any other array, including an
                // empty one, is returned as stored.
                if (_thumbnail == null)
                {
                    return null;
                }
                else if (_thumbnail.Length == 1) //hack para poder cargar ref null en data@1xWS
                {
                    return null;
                }
                else
                {
                    return _thumbnail;
                }
            }
            set { _thumbnail = value; }
        }

        /// <summary>
        /// Relacion no tipada hacia la IIMagenDAO
        /// </summary>
        public string ImageURL { get; set; }
        
        /// <summary>
        /// Relacion no tipada hacia el Mul
        /// </summary>
        public long? IDImagen { get; set; }

        public bool Importado { get; set; }
        
        public bool TagOn { get; set; }

        public EstadoSKU EstadoSKU { get; set; }

        /// <summary>
        /// Derived from EstadoSKU, so it cannot be set independently.
        /// </summary>
        public bool BloqueadoVenta { get { return this.EstadoSKU == EstadoSKU.Bloqueado_venta; } }

        public double StockEmpresa { get; set; }
        public double? StockEmpresaCardView
        {
            get
            {
                // Null hides the company stock in the card view unless IncluirStockEmpresa is set.
                return IncluirStockEmpresa ? this.StockEmpresa : (double?)null;
            }
        }

        public bool IncluirStockEmpresa { get; set; }

        public long? IDProveedor { get; set; }

        /// <summary>
        /// Campo no disponible al momento para mostrar lista, poner null
        /// </summary>
        public string Proveedor { get; set; }


        public string Color
        {
            // Takes the first value after ValoresSKU's null filter and deduplication.
            get { return this.ValoresSKU.FirstOrDefault(); }
        }

        public long? IDColor
        {
            // Reads the first raw SKU tuple, not the filtered ValoresSKU list, so it can be null
            // even when Color has text.
            get { return this.ValoresSKUTupla.FirstOrDefault()?.IDValor; }
        }

        public List<Talle> TallesDisponibles { get; set; }

        public List<ValorCategoria> VariantesDisponibles { get; set; }

    }

    /// <summary>
    /// Plain holder pairing a category ID with one of its value IDs and texts; equality is decided
    /// by TuplaCategoriaComparer, not by this class.
    /// </summary>
    public class TuplaCategoriaValor {
        public long? IdEntidad { get; set; }
        public long? IDCategoria { get; set; }
        public long? IDValor { get; set; }
        public string Valor { get; set; }
        public string Codigo { get; set; }
    }

    public class TuplaCategoriaComparer : IEqualityComparer<TuplaCategoriaValor>
    {
        #region IEqualityComparer<TuplaCategoriaValor>

        public bool Equals(TuplaCategoriaValor x, TuplaCategoriaValor y)
        {
            // Two tuples count as equal when their IDValor matches, including when both are null.
            return x.IDValor == y.IDValor;
        }

        public int GetHashCode(TuplaCategoriaValor obj)
        {
            // Hashes by IDValor truncated to int, with 0 for null, consistent with Equals.
            return obj.IDValor != null ? (int)obj.IDValor.Value : 0;
        }

        #endregion
    }

    /// <summary>
    /// Producto
    /// </summary>
    public class ProductoSelectionData : EntitySelectionData<Producto> { 
        
        public UnidadGestion UnidadGestion { get; set; }
        public string CodigoInterno { get; set; }
        public string Nombre { get; set; }
        public string Descripcion { get; set; }
        public string TipoProducto { get; set; }
        public string Temporada { get; set; }
        public long? IDImagenPrincipal { get; set; }
        /// <summary>
        /// Relaciones directas, cargados en el DAO solo para agrupar
        /// </summary>
        public IEnumerable<ProductoEmpresaSelectionData> ProductosEmpresa { get; set; }

        /// <summary>
        /// Relacion no tipada hacia elMul
        /// </summary>
        public byte[] Thumbnail { get; set; }
        
        /// <summary>
        /// Relacion no tipada hacia la IIMagenDAO
        /// </summary>
        public string ImageURL { get; set; }
        
        public bool EstadisticaReportes { get; set; }

        /// <summary>
        /// Displays the product by its internal code.
        /// </summary>
        public override string ToString() { return this.CodigoInterno; }
    }


    /// <summary>
    /// Producto-Empresa
    /// </summary>
    public class ProductoEmpresaSelectionData : EntitySelectionData<ProductoEmpresa>
    {
        /// <summary>
        /// Stored season text, exposed only when the season is kept at product level.
        /// </summary>
        private string _Temporada;

        public UnidadGestion UnidadGestion { get; set; }
        public string CodigoInterno { get; set; }
        public string Nombre { get; set; }
        public string Descripcion { get; set; }
        public string TipoProducto { get; set; }

        public bool TemporadaNivelProducto { get; set; }
        public string Temporada
        {
            // Returns null unless TemporadaNivelProducto is set, while still keeping the stored
            // value for later.
            get { if (this.TemporadaNivelProducto) return this._Temporada; else return null; }
            set { this._Temporada = value; }
        }

        /// <summary>
        /// Raw integer store behind the Temporalidad enum property.
        /// </summary>
        public int tTemporalidad { get; set; }

        public TemporalidadProducto Temporalidad
		    {
			      get { return (TemporalidadProducto)this.tTemporalidad; }
			      set { this.tTemporalidad = (int) value; }
		    }

        public bool HabilitadoVenta { get; set; }
        public bool Activo { get; set; }
        public string Empresa { get; set; }
        public long IDEmpresa { get; set; }
        public long IDProducto { get; set; }
        public bool ALiquidar { get; set; }
        public bool SaldoANivelProducto { get; set; }
        public bool EsSaldo { get; set; }
        public bool ALiquidarOriginal { get; set; }
        public bool EsSaldoOriginal { get; set; }

        public bool Modified
        {
            // Modified when either EsSaldo or ALiquidar differs from the original value captured
            // with it.
            get { return this.EsSaldo != this.EsSaldoOriginal || this.ALiquidar != this.ALiquidarOriginal; }
        }

        private byte[] _thumbnail { get; set; }
        public byte[] Thumbnail
        {
            get
            {
                // Same rule as in SKUEmpresaSelectionData: null and one-byte arrays read as no
                // image.
                if (_thumbnail == null)
                {
                    return null;
                }
                else if (_thumbnail.Length == 1) //hack para poder cargar ref null en data@1xWS
                {
                    return null;
                }
                else
                {
                    return _thumbnail;
                }
            }
            set { _thumbnail = value; }
        }

        /// <summary>
        /// Relacion no tipada hacia la IIMagenDAO
        /// </summary>
        public string ImageURL { get; set; }
        
        /// <summary>
        /// Relacion no tipada hacia el Mul
        /// </summary>
        public long? IDImagen { get; set; }
        
        public bool TagOn { get; set; }

        public string Proveedor { get; set; }

        /// <summary>
        /// Producto Marca Modelo, solo para administración de los mismos
        /// </summary>
        public string DescripcionCompleta { get; set; }

        public bool EstadisticaReportes { get; set; }

        /// <summary>
        /// Displays the product-company pairing by its internal code.
        /// </summary>
        public override string ToString() { return this.CodigoInterno; }
    }

    public class FacturaSimulacionSelectionData : EntitySelectionData<Factura>
    {
        /// <summary>
        /// Carries the whole Factura alongside the inherited ID.
        /// </summary>
        public Factura Factura { get; set; }
    }

    /// <summary>
    /// Documento
    /// </summary>    
    public abstract class DocumentoSelectionData<T> : EntitySelectionData<T>, IDocumentoSelectionData where T : ISTEntity
    {
        /// <summary>
        /// Each document type supplies its own line count and client address.
        /// </summary>
        public abstract int CantLineas { get; }
        public abstract string ClienteDireccion { get; }

        public DateTime FechaDocumento { get; set; }
        public DateTime? FechaImpresion { get; set; }
        public string SerieInterna { get; set; }
        public long NumeroInterno { get; set; }
        /// <summary>
        /// Empty when there is no internal series, otherwise series and number joined by a dash,
        /// e.g. "A" and 15 give "A-15".
        /// </summary>
        public string SerieYNroInterno { get { return String.IsNullOrEmpty(SerieInterna) ? "" : String.Format("{0}-{1}", SerieInterna, NumeroInterno); } }
        public string SeriePreImpresaFormVia1 { get; set; }
        public long? NumeroPreImpresoFormVia1 { get; set; }
        /// <summary>
        /// Requires both a non-blank pre-printed series and a number; formatting is delegated to
        /// Documento.GetSerieYNumero.
        /// </summary>
        public string SerieYNroPreimpreso { get { return !StringUtils.IsNullOrWhiteSpace(SeriePreImpresaFormVia1) && NumeroPreImpresoFormVia1.HasValue ? Documento.GetSerieYNumero(SeriePreImpresaFormVia1, NumeroPreImpresoFormVia1.Value) : ""; } }
        public long IDTipoDocumento { get; set; }
        public string TipoDocumentoNombre { get; set; }
        public bool TipoDocumentoEsDevolucion { get; set; }
        public bool TipoDocumentoEsManual { get; set; }
        /// <summary>
        /// Returns show a negative cash-movement sign and every other document type a positive one.
        /// </summary>
        public Signo? TipoDocumentoTipoMovimientoCajaSigno { get { return this.TipoDocumentoEsDevolucion ? Signo.Negativo : Signo.Positivo; } }
        public long IDMoneda { get; set; }
        public string Moneda { get; set; }
        public string MonedaSimbolo { get; set; }
        public string SucursalNombre { get; set; }
        public string VersionApp { get; set; }
        public string SucursalDireccionEstado { get; set; }
        public string SucursalDireccionCiudad { get; set; }
        public string SucursalDireccionLocalidad { get; set; }
        public string SucursalDireccionCalle { get; set; }
        public string SucursalDireccionNumero { get; set; }
        public string SucursalDireccionApto { get; set; }

        /// <summary>
        /// Street and number, with " / " and the apartment appended only when an apartment is
        /// present, e.g. "S", "10" and "2" give "S 10 / 2".
        /// </summary>
        public string SucursalDireccion { get { return SucursalDireccionCalle + " " + SucursalDireccionNumero + (StringUtils.IsNullOrWhiteSpace(SucursalDireccionApto) ? "" : " / " + SucursalDireccionApto ); } }

        public ModoTipoDocumento TipoDocumentoModo { get; set; }
        public string NroRegImpositivoSucursal { get; set; }
        public string EmpresaNombre { get; set; }
        public string ClienteRUT { get; set; }
        /// <summary>
        /// Builds street, number and apartment, then appends city, locality and state each prefixed
        /// by ", " and only when non-blank.
        /// </summary>
        public string SucursalDireccionCompleta { get { return String.Format("{0} {1} {2}{3}{4}{5}",
                                                                                SucursalDireccionCalle,
                                                                                SucursalDireccionNumero,
                                                                                StringUtils.IsNullOrWhiteSpace(SucursalDireccionApto) ? "" : " / " + SucursalDireccionApto,
                                                                                StringUtils.IsNullOrWhiteSpace(SucursalDireccionCiudad) ? "" : ", " + SucursalDireccionCiudad,
                                                                                StringUtils.IsNullOrWhiteSpace(SucursalDireccionLocalidad) ? "" : ", " + SucursalDireccionLocalidad,
                                                                                StringUtils.IsNullOrWhiteSpace(SucursalDireccionEstado) ? "" : ", " + SucursalDireccionEstado); } }
        
        /// <summary>
        /// Shorter form: street, number, apartment and city only.
        /// </summary>
        public string SucursalDireccionCorta { get { return String.Format("{0} {1} {2}{3}",
                                                                                SucursalDireccionCalle,
                                                                                SucursalDireccionNumero,
                                                                                StringUtils.IsNullOrWhiteSpace(SucursalDireccionApto) ? "" : " / " + SucursalDireccionApto,
                                                                                StringUtils.IsNullOrWhiteSpace(SucursalDireccionCiudad) ? "" : ", " + SucursalDireccionCiudad); } }

        public string ClienteNroDocumento { get; set; }
        public string ClienteTipoDocIdentidad { get; set; }
        public string ClienteMayCodigo { get; set; }
        /// <summary>
        /// El número de documento del cliente sin espacios, puntos ni guiones, solo dígitos y sin ceros a la izquierda
        /// </summary>
        public string ClienteNroDocumentoAsNumber
        {
            get
            {
                // Separators are stripped first; a blank result returns null before any digit
                // filtering.
                var string1 = StringUtils.QuitSpaces_Dots_Dash(ClienteNroDocumento);
                if (StringUtils.IsNullOrWhiteSpace(string1)) return null;
                string result = null;
                try
                {
                    // Keeps only digits and drops leading zeros, e.g. "0.123.456-7" becomes
                    // "1234567"; an all-zero number yields an empty string.
                    result = new string(string1.Where(c => Char.IsDigit(c)).ToArray()).TrimStart('0');
                }
                catch
                {
                    // Any failure during the conversion is rethrown as a plain Exception that
                    // includes the cleaned number.
                    throw new Exception(StringUtils.FormatString("No se puede convertir el número de documento del cliente {0} a un número", string1));
                }

                return result;
            }
        }
        
        public DocumentoDatosSecundariosSelectionData DatosSecundarios { get; set; }
    }

    /// <summary>
    /// Datos secundarios
    /// </summary>
    public class DocumentoDatosSecundariosSelectionData : EntitySelectionData<DocumentoDatosSecundarios>
    {
        public String LugarEntrega { get; set; }
    }


    /// <summary>
    /// Envio Documento
    /// </summary>
    public class EnvioVentaSelectionData : EntitySelectionData<EnvioVenta>
    {
        /// <summary>
        /// Raw integer store behind EstadoEnvioVenta, exposed as a public field.
        /// </summary>
        public int tEstado;

        public String Notas { get; set; }

        public EstadoEnvioVenta EstadoEnvioVenta
        {
            get { return (EstadoEnvioVenta)this.tEstado; }
            set { this.tEstado = (int)value; }
        }

        public String DirEnvio { get; set; }

        public DateTime EstimadoEntrega { get; set; }
    }
}
