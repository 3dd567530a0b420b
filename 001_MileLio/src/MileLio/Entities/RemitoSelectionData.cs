/*
 * Flattens a Remito entity and its lines into a selection record, then derives display strings,
 * quantities and amounts from the copied fields. CreateSelectionDataFromEntity fills the record.
 * The quantity and amount properties read Lineas, whose elements must be RemitoLineaSelectionData
 * for LineasList and the grouped view to work. Line amounts come from the nested line class: price
 * times quantity, then tax added from ImpuestoTasa. The document totals sum those per-line values.
 * Destination, client and address strings fall back to empty text when parts are missing.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using MileLio.Commons.Interfaces;
using MileLio.Commons.Utils;

namespace MileLio.Entities
{
    /// <summary>
    /// Implements IRemito, so Lineas is typed as IRemitoLinea, but the nested
    /// RemitoLineaSelectionData is the element type this class creates and casts back to.
    /// </summary>
    public class RemitoSelectionData : DocumentoSelectionData<Remito>, IRemito
    {
        public RemitoSelectionData()
        {
            // Starting with an empty List keeps CantLineas and TotalArticulos at zero and lets
            // LineasList return this same list instead of copying it.
            Lineas = new List<RemitoLineaSelectionData>();
        }

        /// <summary>
        /// Count() walks the sequence, so when Lineas is the deferred projection from
        /// CreateSelectionDataFromEntity, each read re-runs that projection.
        /// </summary>
        public override int CantLineas { get { return Lineas != null ? Lineas.Count() : 0; } }

        /// <summary>
        /// Same value as TotalArticulos, the summed line quantities.
        /// </summary>
        public double CantidadTotalEnviada { get { return TotalArticulos; } }
        public long IDSucursalOrigen { get; set; }
        public long? IDSucursalDestino { get; set; }
        public string SucursalOrigen { get; set; }
        public string SucursalDestino { get; set; }
        public string SucursalDestinoRUT { get; set; }
        public string DepositoOrigen { get; set; }
        public string DepositoDestino { get; set; }
        public long? IDDepositoDestino { get; set; }
        public long IDDepositoOrigen { get; set; }
        public long? IDOrdenWeb { get; set; }
        public DateTime? Anulado { get; set; }

        /// <summary>
        /// Null parts concatenate as empty text, so a missing origin still yields " - ".
        /// </summary>
        public string SucursalYDepositoOrigen { get { return SucursalOrigen + " - " + DepositoOrigen; } }
        public string SucursalYDepositoDestino
        {
            get
            {
                // Example: Destino "Centro" with DepositoDestino "Principal" yields "Centro -
                // Principal"; a null or empty deposit leaves Destino alone.
                var depDest = string.IsNullOrEmpty(DepositoDestino) ? "" : " - " + DepositoDestino;
                return Destino + depDest;
            }
        }

        public EstadoRemito EstadoRemito { get; set; }
        public string EstadoRemitoLabel
        {
            get
            {
                // The cast to the EnumLabelConverter base selects its Convert, which is called
                // with the state value and nulls for the remaining arguments.
                return ((EnumLabelConverter)new EstadoRemitoLabelConverter()).Convert(EstadoRemito, null, null, null).ToString();
            }
        }
        public string PedidoSerie { get; set; }

        public long? PedidoNumero { get; set; }

        /// <summary>
        /// Empty text when PedidoSerie is null or empty; otherwise serie A with number 15 gives
        /// "A-15", and a null number gives "A-".
        /// </summary>
        public string PedidoSerieYNroInterno { get { return string.IsNullOrEmpty(PedidoSerie) ? "" : string.Format("{0}-{1}", PedidoSerie, PedidoNumero); } }

        public string ClienteNombre { get; set; }
        public string ClienteApellido { get; set; }
        public string ClienteEmpresa { get; set; }
        /// <summary>
        /// Null name parts concatenate as empty, so the result is never null; name N, surname A and
        /// company E give "N A | E", and a blank company adds nothing.
        /// </summary>
        public string Cliente { get { return ClienteNombre + " " + ClienteApellido + (!ClienteEmpresa.IsNullOrWhiteSpace() ? " | " + ClienteEmpresa : ""); } }

        /// <summary>
        /// Stored separately from the computed CantidadTotalEnviada; nothing in this class keeps
        /// the two in step.
        /// </summary>
        public double CantidadTotalEnviadaParaValidacionImport { get; set; }

        public long? IdUsuarioConfirmacion { get; set; }

        public long? IdUsuarioSalida { get; set; }   //salida

        public string UsuarioConfirmacion { get; set; }

        public string UsuarioSalida { get; set; }   //salida

        public long? IDDireccion { get; set; }
        public string DireccionCalle { get; set; }
        public string DireccionNumero { get; set; }
        public string DireccionApto { get; set; }
        public string DireccionCP { get; set; }  //Puede ser el mismo para Retail y Mayoristas
        public string DireccionLocalidad { get; set; }
        public string DireccionCiudad { get; set; }
        public string DireccionEstado { get; set; }
        public string DireccionPais { get; set; }

        public int? Bultos { get; set; }

        public string Direccion
        {
            get
            {
                // The address counts as empty only when street, number, apartment, city and
                // country are all blank; postal code, locality and state are neither checked nor
                // printed.
                if (DireccionCalle.IsNullOrWhiteSpace() && DireccionNumero.IsNullOrWhiteSpace() && DireccionApto.IsNullOrWhiteSpace() && DireccionCiudad.IsNullOrWhiteSpace() && DireccionPais.IsNullOrWhiteSpace())
                    return "";

                // Example: street S, number 12, apartment 3, city C, country P give "S 12 / 3 - C,
                // P"; the apartment part is dropped only when null or empty, so a whitespace
                // apartment still adds " / ".
                return DireccionCalle + " " + DireccionNumero + (string.IsNullOrEmpty(DireccionApto) ? "" : " / " + DireccionApto) + " - " + DireccionCiudad + ", " + DireccionPais;
            }
        }

        public override string ClienteDireccion { get { return Direccion; } }

        public string ClienteYSucursal
        {
            get
            {
                // Cliente is built by concatenation and is not null, so this returns company and
                // address joined by " | ", for example "E | S 12 - C, P"; the client's name is not
                // included.
                return Cliente != null ? string.Format("{0} | {1}", ClienteEmpresa, Direccion) : "";
            }
        }


        public double TotalArticulos
        {
            get
            {
                // Zero for null or empty Lineas; otherwise every line's Cantidad is summed.
                return Lineas != null && Lineas.Any() ? Lineas.Sum(y => y.Cantidad) : 0;
            }
        }

        public string Descripcion { get; set; }

        public long? IDCategoriaCliente { get; set; }

        public long? IDListaPreciosCategoriaCliente { get; set; }

        public string ListaPreciosCategoriaClienteNombre { get; set; }

        public long IDListaPreciosSucursal { get; set; }

        public string ListaPreciosSucursalNombre { get; set; }

        public string Destino
        {
            get
            {
                // CreateSelectionDataFromEntity sets SucursalDestino to empty text when there is
                // no destination deposit, so such remitos show the client here.
                return string.IsNullOrEmpty(SucursalDestino) ? Cliente : SucursalDestino;
            }
        }

        public long? IDFactura { get; set; }

        public string FacturaSerieInterna { get; set; }

        public long? FacturaNumeroInterno { get; set; }

        public string Factura
        {
            get
            {
                // Both the series and the number must be present; otherwise the result is null
                // rather than empty text.
                if (FacturaSerieInterna != null && FacturaNumeroInterno.HasValue)
                    return Documento.GetSerieYNumero(FacturaSerieInterna, FacturaNumeroInterno);
                else
                    return null;
            }
        }

        /// <summary>
        /// The constructor stores a List here, while CreateSelectionDataFromEntity stores a
        /// deferred LINQ projection.
        /// </summary>
        public IEnumerable<IRemitoLinea> Lineas { get; set; }
        public List<RemitoLineaSelectionData> LineasList
        {
            get
            {
                // A List of the concrete type comes back as the same instance, so edits made
                // through LineasList change Lineas.
                if (Lineas is List<RemitoLineaSelectionData>)
                    return (List<RemitoLineaSelectionData>)Lineas;
                // Any other sequence is copied into a new List on each read. Cast throws
                // InvalidCastException if an element is not a RemitoLineaSelectionData. A deferred
                // projection yields fresh line objects on each copy, so edits to them do not
                // persist.
                return Lineas.Cast<RemitoLineaSelectionData>().ToList();
            }
        }

        /// <summary>
        /// Returns a new list in which lines with the same product code and unit price are merged
        /// into one; Lineas itself is left unchanged.
        /// </summary>
        public List<IRemitoLinea> LineasRealesAgrupadasPorProducto
        {
            get
            {
                var listaNueva = new List<IRemitoLinea>();

                // The anonymous-type key compares by value, so lines match when both
                // CodigoProducto and PrecioUnitario are equal, including two null prices.
                var lineasGrouped = LineasList.GroupBy(x =>
                                                            new
                                                                {
                                                                    x.CodigoProducto,
                                                                    x.PrecioUnitario
                                                                }).ToList();

                foreach (var l in lineasGrouped)
                {
                    // A group with a single line reuses that object; it is not copied.
                    if (l.Count() == 1)
                    {
                        listaNueva.Add(l.First());
                    }
                    else if (l.Key.CodigoProducto.EqualsIgnoreCaseTrimmed("TXT"))
                    {
                        // Groups whose product code matches TXT under EqualsIgnoreCaseTrimmed are
                        // never merged; all of their lines are kept in order.
                        listaNueva.AddRange(l.ToList());
                    }
                    else
                    {
                        // Other groups collapse into one new line that copies the listed fields
                        // from the first member and sums the quantities. Example: two lines of
                        // product P at price 10 with quantities 2 and 3 become one line with
                        // quantity 5, carrying the first line's ID, SKU and size. The SKU, size
                        // and lot of the later lines are dropped, as are unlisted fields such as
                        // CodigosBarrasAdicionales, Color and Thumbnail.
                        var aDebajo = l.First();

                        var aArriba = new RemitoLineaSelectionData()
                                                        {
                                                            ID = aDebajo.ID,
                                                            Cantidad = l.Sum(x => x.Cantidad),
                                                            IDSKUEmpresa = aDebajo.IDSKUEmpresa,
                                                            CodigoSKU = aDebajo.CodigoSKU,
                                                            CodigoProducto = aDebajo.CodigoProducto,

                                                            ImpuestoTasa = aDebajo.ImpuestoTasa,
                                                            Producto = aDebajo.Producto,
                                                            TalleValor1 = aDebajo.TalleValor1,

                                                            TalleValor2 = aDebajo.TalleValor2,
                                                            TalleValor3 = aDebajo.TalleValor3,
                                                            PrecioUnitario = aDebajo.PrecioUnitario,
                                                            PrecioUnitarioLista = aDebajo.PrecioUnitarioLista,
                                                            PrecioManual = aDebajo.PrecioManual,
                                                            Descuento1 = aDebajo.Descuento1,
                                                            Descuento2 = aDebajo.Descuento2,
                                                            TextoLote = aDebajo.TextoLote,
                                                        };

                        // GroupBy keeps keys in order of first appearance, so each merged line
                        // sits where its first member was.
                        listaNueva.Add(aArriba);
                    }
                }
                return listaNueva;
            }
        }

        public long? IDCliente { get; set; }

        /// <summary>
        /// Sums the pre-tax line amounts, counting a null amount as zero; Lineas must not be null
        /// here, because foreach reads it without a check.
        /// </summary>
        public decimal Monto
        {
            get
            {
                decimal monto = 0;
                foreach (IRemitoLinea l in Lineas)
                {
                    monto += l.ImporteLinea.GetValueOrDefault();
                }
                return monto;
            }
        }

        /// <summary>
        /// Computed the same way as Monto: the pre-tax line amounts, with null counted as zero.
        /// </summary>
        public decimal TotalNeto
        {
            get
            {
                decimal net = 0;
                foreach (IRemitoLinea l in Lineas)
                {
                    net += l.ImporteLinea.GetValueOrDefault();
                }
                return net;
            }
        }

        /// <summary>
        /// Sums each line's tax part, TotalLinea minus ImporteLinea; a line without a unit price
        /// gives null and adds zero.
        /// </summary>
        public decimal TotalImpuestos
        {
            get
            {
                decimal iv = 0;
                foreach (IRemitoLinea l in Lineas)
                {
                    iv += l.TotalImpuestos.GetValueOrDefault();
                }
                return iv;
            }
        }

        /// <summary>
        /// Sums the tax-inclusive line totals. Example: one line at price 100, quantity 2 and rate
        /// 22 adds 244.
        /// </summary>
        public decimal TotalFinalIVAIncl
        {
            get
            {
                decimal total = 0;
                foreach (IRemitoLinea l in Lineas)
                {
                    total += l.TotalLinea.GetValueOrDefault();
                }
                return total;
            }
        }

        public DateTime? FechaEnviar { get; set; }
        public DateTime? FechaFacturado { get; set; }
        public DateTime? FechaConfirmado { get; set; }
        public DateTime? FechaEntregado { get; set; }
        public DateTime? FechaRecibido { get; set; }
        public DateTime? FechaEstimadaArribo { get; set; }

        public bool? CreadoEnDestino { get; set; }
        /// <summary>
        /// Lifted negation: true becomes false, false becomes true, and null stays null, so an
        /// unknown creation side reads as unknown on both properties.
        /// </summary>
        public bool? CreadoEnOrigen { get { return !CreadoEnDestino; } }
        public bool Recepcionado
        {
            get
            {
                // Recibido, Anulado and Cerrado count as received; every other state reads false.
                return EstadoRemito == EstadoRemito.Recibido ||
                       EstadoRemito == EstadoRemito.Anulado ||
                       EstadoRemito == EstadoRemito.Cerrado;
            }
        }

        public override EntitySelectionData<Remito> CreateSelectionDataFromEntity(Remito x)
        {
            // A null entity maps to null, not to an empty record.
            if (x == null)
                return null;

            // Missing optional relations fall back field by field. With no origin deposit the name
            // is null and the ID is 0. With no destination deposit the names are empty and the ID
            // is null. With no invoice the series, number and FechaFacturado are null.
            // IDCategoriaCliente stays null unless the client's category exists and is Habilitado.
            // CodigoSKU takes the first internal barcode or null, and EstadoRemito is a plain cast
            // of tEstado. x.Sucursal with its Direccion, x.TipoDocumento for Modo, x.Formularios
            // and x.Lineas are read without null checks, so they must be loaded.
            var remitoData = new RemitoSelectionData()
                                 {
                                     ID = x.ID,
                                     VersionApp = x.VersionApp,
                                     FechaDocumento = x.FechaDocumento,

                                     IDMoneda = x.IDMoneda.GetValueOrDefault(),
                                     IDTipoDocumento = x.IDTipoDocumento,
                                     Moneda = x.Moneda != null ? x.Moneda.Nombre : null,
                                     MonedaSimbolo = x.Moneda != null ? x.Moneda.Simbolo : null,
                                     NumeroPreImpresoFormVia1 = x.Formularios.FirstOrDefault() == null ? null : (long?)x.Formularios.FirstOrDefault().NumeroPreImp,
                                     SeriePreImpresaFormVia1 = x.Formularios.FirstOrDefault() != null ? x.Formularios.FirstOrDefault().SeriePreImp : null,
                                     TipoDocumentoEsDevolucion = x.TipoDocumento != null ? x.TipoDocumento.EsDevolucion : false,
                                     TipoDocumentoNombre = x.TipoDocumento != null ? x.TipoDocumento.Nombre : null,
                                     SerieInterna = x.SerieInterna,
                                     NumeroInterno = x.NumeroInterno,
                                     SucursalOrigen = x.DepositoOrigen != null && x.DepositoOrigen.Sucursal != null ? x.DepositoOrigen.Sucursal.Nombre : null,
                                     IDSucursalOrigen = x.DepositoOrigen != null ? x.DepositoOrigen.IDSucursal : 0,
                                     DepositoOrigen = x.DepositoOrigen != null ? x.DepositoOrigen.Nombre : null,
                                     SucursalDestino = x.DepositoDestino != null && x.DepositoDestino.Sucursal != null ? x.DepositoDestino.Sucursal.Nombre : "",
                                     SucursalDestinoRUT = x.DepositoDestino != null && x.DepositoDestino.Sucursal != null && x.DepositoDestino.Sucursal.Empresa != null ? x.DepositoDestino.Sucursal.Empresa.NroRegImpositivo : null,
                                     IDSucursalDestino = x.DepositoDestino == null ? null : (long?)x.DepositoDestino.IDSucursal,
                                     DepositoDestino = x.DepositoDestino != null ? x.DepositoDestino.Nombre : "",
                                     FechaEnviar = x.FechaEnviar,
                                     EstadoRemito = (EstadoRemito)x.tEstado,
                                     FacturaSerieInterna = x.Factura != null ? x.Factura.SerieInterna : null,
                                     FacturaNumeroInterno = x.Factura == null ? null : (long?)x.Factura.NumeroInterno,
                                     FechaFacturado = x.Factura == null ? null : (DateTime?)x.Factura.FechaDocumento,
                                     IDCliente = x.IDCliente,
                                     ClienteNombre = x.Cliente != null ? x.Cliente.Nombre : null,
                                     ClienteApellido = x.ClienteRetail != null ? x.ClienteRetail.Apellido : null,
                                     ClienteEmpresa = x.Cliente != null ? x.Cliente.EmpresaCliente : null,
                                     ClienteRUT = x.Cliente != null ? x.Cliente.NumeroRegistroImpositivo : null,
                                     ClienteTipoDocIdentidad = x.ClienteRetail != null && x.ClienteRetail.TipoDocIdentidad != null ? x.ClienteRetail.TipoDocIdentidad.Nombre : null,
                                     ClienteNroDocumento = x.ClienteRetail != null ? x.ClienteRetail.DocumentoIdentidad : null,
                                     ClienteMayCodigo = x.ClienteMayorista != null ? x.ClienteMayorista.Codigo : null,
                                     Descripcion = x.Descripcion,
                                     IDCategoriaCliente = x.Cliente == null || x.Cliente.CategoriaCliente == null || !x.Cliente.CategoriaCliente.Habilitado ? null : x.Cliente.IDCategoriaCliente,
                                     CreadoEnDestino = x.CreadoEnDestino,
                                     FechaEntregado = x.FechaEntregado,
                                     FechaConfirmado = x.FechaConfirmado,
                                     FechaRecibido = x.FechaRecibido,
                                     FechaImpresion = x.FechaImpresion,
                                     FechaEstimadaArribo = x.FechaEstimadaArribo,
                                     SucursalDireccionEstado = x.Sucursal.Direccion.Estado,
                                     SucursalDireccionCiudad = x.Sucursal.Direccion.Ciudad,
                                     SucursalDireccionLocalidad = x.Sucursal.Direccion.Localidad,
                                     SucursalDireccionCalle = x.Sucursal.Direccion.Calle,
                                     SucursalDireccionNumero = x.Sucursal.Direccion.Numero,
                                     SucursalDireccionApto = x.Sucursal.Direccion.Apartamento,
                                     TipoDocumentoModo = x.TipoDocumento.Modo,
                                     NroRegImpositivoSucursal = x.Empresa != null ? x.Empresa.NroRegImpositivo : null,
                                     EmpresaNombre = x.Empresa != null ? x.Empresa.RazonSocial : null,
                                     SucursalNombre = x.Sucursal.Nombre,
                                     Bultos = x.Bultos,
                                     Lineas = x.Lineas.Select(l => new RemitoLineaSelectionData
                                         {
                                             ID = l.IDRemitoLinea,
                                             Cantidad = l.CantidadEnviar,
                                             IDSKUEmpresa = l.IDSKUEmpresa,
                                             CodigoSKU = l.SKUEmpresa.CodigosBarras.Where(c => c.EsInterno).FirstOrDefault()?.CodigoBarras,
                                             CodigoProducto = l.SKUEmpresa.SKU.Producto.CodigoInterno,
                                             ImpuestoTasa = l.SKUEmpresa.ProductoEmpresa.Impuesto.Tasa,
                                             Producto = l.SKUEmpresa.SKU.Producto.Nombre,
                                             TalleValor1 = l.SKUEmpresa.SKU.Talle != null ? l.SKUEmpresa.SKU.Talle.Valor1 : null,
                                             TalleValor2 = l.SKUEmpresa.SKU.Talle != null ? l.SKUEmpresa.SKU.Talle.Valor2 : null,
                                             TalleValor3 = l.SKUEmpresa.SKU.Talle != null ? l.SKUEmpresa.SKU.Talle.Valor3 : null,
                                             PrecioUnitario = l.PrecioUnitario,
                                             PrecioUnitarioLista = l.PrecioUnitarioLista,
                                             PrecioManual = l.PrecioManual,
                                             Descuento1 = l.Descuento1,
                                             Descuento2 = l.Descuento2,
                                             TextoLote = l.TextoLote
                                         }),
                                     IDOrdenWeb = x.IDOrdenWeb
                                 };

            // Lineas holds an unevaluated Select over x.Lineas. The nested SKUEmpresa, SKU,
            // Producto and Impuesto navigations are read only when the lines are enumerated, and
            // each enumeration builds new line objects, so the source entity must still be
            // readable then.
            return remitoData;
        }

        public override string ToString()
        {
            // SerieYNroInterno comes from the base record; the article figure is the summed
            // quantity, not the line count.
            return "Remito: " + SerieYNroInterno + " Articulos: " + TotalArticulos;
        }

        public string ListaPrecioCliente { get; set; }
        /// <summary>
        /// Picks the first non-blank of the client's own list, then the client category's list
        /// name; otherwise it falls back to the branch list name, even when that is blank.
        /// </summary>
        public string ListaPreciosAUtilizar { get { return !ListaPrecioCliente.IsNullOrWhiteSpace() ? ListaPrecioCliente : (!ListaPreciosCategoriaClienteNombre.IsNullOrWhiteSpace()) ? ListaPreciosCategoriaClienteNombre : ListaPreciosSucursalNombre; } }
        public string CatogiraCliente { get; set; }
        public string TerminoPagoCliente { get; set; }

        public CFEDataSelectionData CFEData { get; set; }

        public byte[] LogoSucursal { get; set; }

        /// <summary>
        /// One remito line. Its amounts are recomputed on every read from price, quantity and
        /// ImpuestoTasa, which the formulas treat as a percentage.
        /// </summary>
        public class RemitoLineaSelectionData : EntitySelectionData<RemitoLinea>, IRemitoLinea
        {
            public double Cantidad { get; set; }
            public long IDSKUEmpresa { get; set; }
            public double ImpuestoTasa { get; set; }
            public string TalleValor1 { get; set; }
            public string TalleValor2 { get; set; }
            public string TalleValor3 { get; set; }
            public string Talle
            {
                get
                {
                    // Appends each non-blank extra size value after "-": values 38, null and L
                    // give "38-L", and a null first value with a second value M gives "-M".
                    var talle = TalleValor1;
                    if (!TalleValor2.IsNullOrWhiteSpace())
                        talle += "-" + TalleValor2;
                    if (!TalleValor3.IsNullOrWhiteSpace())
                        talle += "-" + TalleValor3;
                    return talle;
                }
            }
            public string CodigoSKU { get; set; }
            public List<CodigoBarraSelectionData> CodigosBarrasAdicionales { get; set; }
            /// <summary>
            /// numero is 1-based. With no extra barcodes the SKU code is returned. When numero is
            /// past the end, the last extra code that differs from the SKU code is returned, or the
            /// SKU code when none differs.
            /// </summary>
            public string GetCodigoBarrasAdicionales(int numero)
            {
                // Checks run in order: no list, then past the end, then index numero - 1; a numero
                // of zero or less passes the second check and makes the indexer throw
                // ArgumentOutOfRangeException.
                if (CodigosBarrasAdicionales == null || CodigosBarrasAdicionales.Count == 0)
                    return CodigoSKU;
                else if (CodigosBarrasAdicionales.Count < numero)
                    return CodigosBarrasAdicionales.Where(x => !x.CodigoBarras.Equals(CodigoSKU)).LastOrDefault()?.CodigoBarras ?? CodigoSKU;
                else return CodigosBarrasAdicionales[numero - 1].CodigoBarras;

            }
            public string CodigoProducto { get; set; }
            public string Producto { get; set; }
            public decimal? PrecioUnitario { get; set; }
            public decimal? PrecioUnitarioLista { get; set; }
            public bool PrecioManual { get; set; }
            /// <summary>
            /// Null without a price; otherwise the price times one plus the rate over 100, so 100
            /// at rate 22 gives 122.
            /// </summary>
            public decimal? PrecioUnitarioImpuestoInc { get { return PrecioUnitario != null ? PrecioUnitario * (1 + (decimal)ImpuestoTasa / 100) : (decimal?)null; } }
            /// <summary>
            /// Lifted multiplication, so a null price gives null; Cantidad is converted from double
            /// to decimal before multiplying.
            /// </summary>
            public decimal? ImporteLinea { get { return PrecioUnitario * (decimal)Cantidad; } }
            public decimal? TotalLinea
            {
                get
                {
                    // Example: price 100, quantity 2, rate 22 give ImporteLinea 200 and a result
                    // of 244; a null price carries through as null.
                    var value2 = ImporteLinea;
                    return value2 * (1 + (decimal)ImpuestoTasa / 100);
                }
            }

            public decimal? TotalImpuestos
            {
                get
                {
                    // With a price, the tax is the difference, 244 - 200 = 44 for the example
                    // line.
                    if (PrecioUnitario == null)
                        return null;
                    return TotalLinea - ImporteLinea;
                }
            }

            public decimal Descuento1 { get; set; }
            public string TextoLote { get; set; }
            public decimal Descuento2 { get; set; }

            public int Control { get; set; }
            public string Color { get; set; }
            public byte[] Thumbnail { get; set; }

            public RemitoLineaSelectionData()
            {

            }

        }
    }
}
