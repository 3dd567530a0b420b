/*
 * Builds internal SKU codes from a barcode configuration, soft-deletes products that hold no
 * stock, and offers small lookups over products and their SKU-company rows.
 * GenerateCodigosInternosSKUs resolves each SKU's season and category values, falling back to the
 * product or to a database reload, then calls GenerateCodigoInternoSKU. That method appends one
 * segment per configuration item, and FillCodigo cuts and pads each segment or raises a business
 * error. Every method reads and writes through the shared Context, and the batch generator and the
 * company filter depend on the logged-in Empresa.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Data.Entity;
using MileLio.Entities;
using MileLio.Commons.Utils;
using MileLio.Commons.Exceptions;
using MileLio.Common.BL;
using MileLio.Common.BL.Model;
using MileLio.Server.BL.Model;

namespace MileLio.Server.BL
{
    internal partial class ProductoMgr : ServerBLManager
    {
        /// <summary>
        /// Quality and company are required, while size, season and both category lists may be
        /// null. The result is the segments joined in Posicion order, then passed through
        /// ToUniversalCharacters and upper-cased.
        /// </summary>
        internal string GenerateCodigoInternoSKU(
            EntityID<Empresa> idEmpresa,
            EntityID<Talle> idTalle,
            EntityID<Calidad> idCalidad,
            EntityID<UnidadGestion> idUnidadGestion,
            EntityID<Temporada> idTemporada,
            string codigoInternoProducto,
            List<ValorCategoria> valoresCategoriaProducto,
            List<ValorCategoria> valoresCategoriaSKU)
        {
            if (idCalidad == null)
                throw new ArgumentNullException("idCalidad");

            if (idEmpresa == null)
                throw new ArgumentNullException("idEmpresa");

            // The configuration is chosen by the pair of company and management unit, so each
            // brand of a company can lay out its codes differently.
            ConfiguracionCodBarras config = new ConfiguracionMgr(Context, CallerUser, Empresa, Sucursal).GetConfiguracionCodBarras(idEmpresa, idUnidadGestion);

            if (config == null)
            {
                // These two names are read only to build the error message; First throws if either
                // id has no row.
                string empresa = Context.EmpresaSet.Where(x => x.IDEmpresa == idEmpresa.ID).Select(x => x.Nombre).First();
                string marca = Context.UnidadGestionSet.Where(x => x.IDUnidadGestion == idUnidadGestion.ID).Select(x => x.Nombre).First();
                throw new BusinessException(ResourceHelper.GetExceptionMsg("GenerationCodigoBarras_ConfigurationNotExist", empresa, marca));
            }

            // Needed so IgnorarCodCalidadInicial can drop the quality segment for first quality.
            // The continue appends nothing at all, so those codes come out shorter rather than
            // padded.
            EntityID<Calidad> idCalidadPrimera = GetCalidadPrimeraID();
            string codigoSKU = "";
            // Item order fixes segment order. For example, a Codigo item at position 1 and a Talle
            // item at position 2 give the product code followed by the size code.
            foreach (var item in config.Items.OrderBy(x => x.Posicion).ToList())
            {
                switch(item.TipoItemCodigo)
                {
                    case TipoItemCodigo.Calidad:
                        if (config.IgnorarCodCalidadInicial && idCalidad.Equals(idCalidadPrimera)) continue;
                        var calidad = Context.CalidadSet.Where(x => x.IDCalidad == idCalidad.ID).Select(x => new { Codigo = x.Codigo, Nombre = x.Nombre }).First();
                        codigoSKU += FillCodigo(calidad.Codigo, calidad.Nombre, item);
                        break;
                    case TipoItemCodigo.Codigo:
                        // The second argument only labels error messages, here as "Prod: " plus
                        // the code.
                        codigoSKU += FillCodigo(codigoInternoProducto, "Prod: " + codigoInternoProducto, item);
                        break;
                    case TipoItemCodigo.Talle:
                        if (idTalle != null)
                        {
                            var talle = Context.TalleSet.Where(x => x.IDTalle == idTalle.ID).Select(x => new { Codigo = x.Codigo, Valor1 = x.Valor1, Valor2 = x.Valor2, Valor3 = x.Valor3 }).First();
                            // The size's three values joined by hyphens serve only as the label in
                            // a length error.
                            codigoSKU += FillCodigo(talle.Codigo, talle.Valor1 + "-" + talle.Valor2 + "-" + talle.Valor3, item);
                        }
                        else
                            codigoSKU += FillCodigo("", "TALLE", item);
                        break;
                    case TipoItemCodigo.ValorCategoria:
                        // A value in the SKU's list wins over one for the same category in the
                        // product's list; only the first match in each list is used.
                        ValorCategoria valor = null;
                        if (!valoresCategoriaSKU.IsNullOrEmpty())
                            valor = valoresCategoriaSKU.Where(y => y.IDCategoria == item.GetReferenceEntityID(x => x.Categoria).ID).FirstOrDefault();
                        if (valor == null && !valoresCategoriaProducto.IsNullOrEmpty())
                            valor = valoresCategoriaProducto.Where(y => y.IDCategoria == item.GetReferenceEntityID(x => x.Categoria).ID).FirstOrDefault();
                        // A category that the configuration requires but neither list holds stops
                        // the whole code.
                        if(valor == null)
                            throw new BusinessException(StringUtils.FormatString("No se encontró el valor de la categorioa {0} en el Producto {1}", item.IDCategoriaProducto, codigoInternoProducto));
                        codigoSKU += FillCodigo(valor.Codigo, valor.Valor, item);
                        break;
                    case TipoItemCodigo.Temporada:
                        // Unlike quality and size, a missing season does not throw; it falls back
                        // to an empty padded segment, also when idTemporada is null.
                        var temporada = idTemporada == null ? null : Context.TemporadaSet.Where(x => x.IDTemporada == idTemporada.ID).Select(x => new { Codigo = x.Codigo, Nombre = x.Nombre }).FirstOrDefault();
                        if (temporada != null)
                            codigoSKU += FillCodigo(temporada.Codigo, temporada.Nombre, item);
                        else
                            codigoSKU += FillCodigo("", "TEMPORADA", item);
                        break;
                }
            }
            // Normalization runs once on the joined code, after every segment has been cut and
            // padded.
            string resultado = codigoSKU.ToUniversalCharacters().ToUpper();
            return resultado;
        }
        /// <summary>
        /// Returns null when no company is logged in. Every SKU is coded as first quality, and the
        /// product's management unit selects the configuration. The first SKU that fails throws,
        /// and no partial dictionary is returned.
        /// </summary>
        internal Dictionary<SKU, string> GenerateCodigosInternosSKUs(List<SKU> skus, Producto p)
        {
            if (Empresa != null)
            {
                EntityID<Calidad> idCalidadPrimera = GetCalidadPrimeraID();
                Dictionary<SKU, string> dicionarioProcedentes = new Dictionary<SKU, string>();

                TrackableCollection<ValorCategoria> valoresCategoriaProducto = p.ValoresCategoria;
                // An empty navigation collection triggers a reload from the database; if no row
                // matches, null is passed on and only SKU values can satisfy category items.
                if (!valoresCategoriaProducto.Any())
                    valoresCategoriaProducto = Context.EmptyProductoSet.Where(x => x.IDProducto == p.IDProducto).Select(x => x.ValoresCategoria).FirstOrDefault();

                foreach (var s in skus)
                {
                    EntityID<Temporada> idTemporada = s.GetReferenceEntityID(x => x.Temporada);
                    // A season on the SKU takes precedence; otherwise the product's season is
                    // used, and it may still be null.
                    if (idTemporada == null)
                        idTemporada = p.GetReferenceEntityID(x => x.Temporada);

                    TrackableCollection<ValorCategoria> valoresCategoriaSKU = s.Valores;
                    if (!valoresCategoriaSKU.Any())
                        valoresCategoriaSKU = Context.EmptySKUSet.Where(x => x.IDSKU == s.IDSKU).Select(x => x.Valores).FirstOrDefault();

                    string codigoInternoSKUProcedente = GenerateCodigoInternoSKU(
                        Empresa.GetEntityID(),
                        s.GetReferenceEntityID(x => x.Talle),
                        idCalidadPrimera,
                        p.GetReferenceEntityID(x => x.UnidadGestion),
                        idTemporada,
                        p.CodigoInterno,
                        valoresCategoriaProducto != null ? valoresCategoriaProducto.ToList() : null,
                        valoresCategoriaSKU != null ? valoresCategoriaSKU.ToList() : null);
                    // Add throws if the same SKU occurs twice in the input list.
                    dicionarioProcedentes.Add(s, codigoInternoSKUProcedente);
                }
                return dicionarioProcedentes;
            }
            return null;            
        }

        /// <summary>
        /// Returns the value cut to the configured window and padded to Digitos with
        /// CaracterRelleno. For example, "7" with DigitosDesde 1, Digitos 3, fill '0' and
        /// TipoRelleno Inicio gives "007", and with Final it gives "700".
        /// </summary>
        private string FillCodigo(string value, string entityNameForError, ConfiguracionCodBarrasItem item)
        {
            // DigitosDesde is 1-based, so values below 1 are rejected before any cutting.
            if (item.DigitosDesde < 1)
                throw new BusinessException("Error en la configuración de código de barra, el dígito desde debe ser mayor a 0");
            bool ExcepcionAlCortar = false;
            try
            {
                // Cuts DigitosDesde-based: a value with at least Digitos characters from
                // DigitosDesde (1-based) on is cut to those Digitos characters, e.g. "ABCDEFG" with
                // DigitosDesde 2, Digitos 4 gives "BCDE". A shorter value keeps everything from
                // DigitosDesde on ("ABC" gives "BC"). If the start runs past the end, Substring
                // throws and the catch turns it into an invalid-length error.
                if (value.Length >= item.DigitosDesde - 1 + item.Digitos)
                    value = value.Substring(item.DigitosDesde - 1, item.Digitos);
                else
                    value = value.Substring(item.DigitosDesde - 1);
            }
            catch 
            {
                // Any failure while cutting, including a null value reaching value.Length, is
                // handled as an invalid-length error below.
                ExcepcionAlCortar = true;
            }

            int longitud = item.Digitos;
            // After a successful cut the value is at most Digitos long, so this branch pads it.
            if (!ExcepcionAlCortar && value.Length <= longitud)
            {
                string relleno = "";
                int faltantes = longitud - value.Length;
                // faltantes is the shortfall: a 2-character value with Digitos 5 gets three fill
                // characters.
                for (int i = 0; i < faltantes; i++)
                {
                    relleno += item.CaracterRelleno;
                }
                switch (item.TipoRelleno)
                {
                    case ConfigCodBarraTipoRelleno.Ninguno:
                        // Ninguno leaves a short value unpadded, which shifts every later segment
                        // of the code.
                        return value;
                    case ConfigCodBarraTipoRelleno.Inicio:
                        return relleno + value;
                    case ConfigCodBarraTipoRelleno.Final:
                        return value + relleno;
                    default:
                        throw new ErrorDeProgramacionException("Tipo de Relleno no fefinido");
                }
            }
            else
            {
                // The cut error takes precedence over the per-type messages, and the item's text
                // is appended to identify the item.
                if(ExcepcionAlCortar)
                    throw new BusinessException(ResourceHelper.GetExceptionMsg("GenerationCodigoBarras_InvalidLength", value, item.DigitosDesde, item.Digitos) + item);
                switch (item.TipoItemCodigo)
                {
                    case TipoItemCodigo.Calidad:
                        throw new BusinessException(ResourceHelper.GetExceptionMsg("GenerationCodigoBarras_CalidadTooLong", entityNameForError, value, value.Length, longitud));
                    case TipoItemCodigo.Codigo:
                        throw new BusinessException(ResourceHelper.GetExceptionMsg("GenerationCodigoBarras_CodigoTooLong", entityNameForError, value, value.Length, longitud));
                    case TipoItemCodigo.Talle:
                        throw new BusinessException(ResourceHelper.GetExceptionMsg("GenerationCodigoBarras_TalleTooLong", entityNameForError, value, value.Length, longitud));
                    case TipoItemCodigo.ValorCategoria:
                        throw new BusinessException(ResourceHelper.GetExceptionMsg("GenerationCodigoBarras_CategoriaTooLong", entityNameForError, value, item.Categoria.Nombre, value.Length, longitud));
                    case TipoItemCodigo.Temporada:
                        throw new BusinessException(ResourceHelper.GetExceptionMsg("GenerationCodigoBarras_TemporadaTooLong", entityNameForError, value, value.Length, longitud));
                    default:
                        throw new ErrorDeProgramacionException("Error al generar Codigo de Barras, falta case en el switch para generar mensaje de error apropiado.");
                }
            }
        }

        /// <summary>
        /// Soft delete: no row is removed; the Borrado flags are set and registered with
        /// ApplyChanges, and nothing is saved here. The stock check runs before any flag is set, so
        /// a refusal leaves every entity unchanged.
        /// </summary>
        internal void DeleteProducto(EntityID<Producto> idProducto)
        {
            if (idProducto == null)
                throw new ArgumentNullException("idProducto");

            var producto = Context.ProductoSet.Where(x => x.IDProducto == idProducto.ID).FirstOrDefault();

            if (producto == null)
                throw new BusinessException(ResourceHelper.GetExceptionMsg("ProductoNotFound", idProducto.ID));

            // Verificamos que el producto no tenga stock
            StockCommonMgr mgr = new StockCommonMgr(Context, CallerUser, Empresa, Sucursal);

            bool tieneStock = false;

            foreach (var empresa in producto.ProductosEmpresa)
            {
                // A stock line counts only when AreAllZero is false for it, so lines holding only
                // zeros do not block deletion.
                tieneStock = mgr.GetConsultaStockProducto(empresa.IDProductoEmpresa, true, null).Any(x => !x.AreAllZero());
                if (tieneStock)
                {
                    string msg = ResourceHelper.GetExceptionMsg("CannotDeleteProductoWithStock");
                    throw new BusinessException(msg);
                }
            }

            // Producto no tiene stock, se dan de baja las entidades
            producto.Borrado = true;

            // Each company row, each SKU and each SKU-company row is marked and registered on its
            // own.
            foreach (var pe in producto.ProductosEmpresa)
            {
                pe.Borrado = true;
                Context.ApplyChanges(pe);
            }

            foreach (var sku in producto.SKUs)
            {
                sku.Borrado = true;
                Context.ApplyChanges(sku);

                foreach (var se in sku.SKUsEmpresa)
                {
                    se.Borrado = true;
                    Context.ApplyChanges(se);
                }
            }

            // The product is registered last, after its Borrado flag has been set.
            Context.ApplyChanges(producto);
        }


        /// <summary>
        /// Flattens the SKU-company rows of all the product's SKUs; the flag restricts them to the
        /// logged-in company's rows.
        /// </summary>
        internal List<SKUEmpresa> GetSKUsEmpresaProducto(Producto producto, bool onlyFromLoggedEmpresa)
        {
            if (onlyFromLoggedEmpresa == false)
            {
                return producto.SKUs.SelectMany(s => s.SKUsEmpresa, (s, se) => se).ToList();
            }
            else
            {
                // Filtering by company needs a logged-in Empresa, so calling without one is
                // treated as a programming error.
                if (Empresa == null)
                    throw new ErrorDeProgramacionException("No se pueden obtener los SKUEmpresa de un producto (onlyFromLoggedEmpresa = true) si no se está logueado como empresa.");

                return producto.SKUs.SelectMany(s => s.SKUsEmpresa, (s, se) => new {s, se}).Where(c => c.se.IDEmpresa == Empresa.IDEmpresa).Select(c => c.se).ToList();
            }
        }

        internal long GetProductoID(EntityID<ProductoEmpresa> idProductoEmpresa)
        {
            if (idProductoEmpresa == null)
                throw new ArgumentNullException("idProductoEmpresa");

            // First throws when no company product has this id.
            return Context.ProductoEmpresaSet.Where(x => x.IDProductoEmpresa == idProductoEmpresa.ID).Select(x => x.Producto.IDProducto).First();
        }
    }
}
