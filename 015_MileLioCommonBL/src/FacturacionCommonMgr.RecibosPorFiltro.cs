/*
 * Builds display rows (ReciboSelectionData) for the current company's receipts. Purchase receipts
 * and all other receipt types are kept apart. Receipts are picked by explicit IDs, by
 * cash-register opening, by a paid invoice, or by a set of optional filters. The receipt query
 * runs once. Related rows (paid invoices and receipts, customers, suppliers, addresses, cash
 * closings, card payment plans, lookup tables) are then fetched in bulk using the IDs found in
 * that result, so the mapping loop reads navigation properties from the object context instead of
 * querying per receipt. Each receipt becomes one row whose DocumentosPagos list merges directly
 * paid documents with paid installments.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Data.Objects;
using MileLio.Entities;
using MileLio.Commons.Exceptions;
using System.Linq.Expressions;
using MileLio.Commons.Utils;


namespace MileLio.Common.BL
{
    public partial class FacturacionCommonMgr : BLManager
    {
        /// <summary>
        /// Filter precedence: a non-null recibosID overrides everything else; otherwise idArqueo
        /// wins, then facturaPagaID. Only when none of these is given do the date, customer,
        /// supplier, currency, pending, branch, series and number filters apply. The
        /// purchase/non-purchase split from recibosDeCompra and the company and deleted-record
        /// filter apply in every case. Throws when recibosID is an empty list or idArqueo has ID 0.
        /// </summary>
        public List<ReciboSelectionData> GetRecibosByFilter(List<long> recibosID, bool esInstalacionMultiEmpresa, 
            EntityID<Cliente> idCliente = null, EntityID<Proveedor> idProveedor = null,
            DateTime? desde = null, DateTime? hasta = null, EntityID<Moneda> idMoneda = null,
            EntityID<ArqueoCaja> idArqueo = null, bool soloConImportesPendientes = false,
            EntityID<Sucursal> idSucursal = null,
            string serieInterno = null, int? nroInterno = null,
            bool recibosDeCompra = false, EntityID<Factura> facturaPagaID = null)
        {
            // Both bounds pass through the floor/ceiling helpers before the range filter below
            // captures them; the null checks inside that filter only take effect if a helper
            // returns null.
            desde = desde.GetDateFloorOrMinDate();
            hasta = hasta.GetDateCeilingOrMaxDate();

            // The Include paths load paid documents, both kinds of installment link with their
            // installments, and payment methods in the same query, because the loop reads all of
            // them for every receipt. The [0] index only names the member of a collection element.
            // Nothing is executed until the ToList further down.
            IQueryable<Recibo> lst = this.Context.EmptyReciboSet.FilterEmpresaAndBorrados(this.Empresa)
                .Include(x => x.DocumentosPagos)
                .Include(x => x.VencimientosPagos[0].Vencimiento)
                .Include(x => x.VencimientosPagos[0].VencimientoCompra)
                .Include(x => x.MediosPago).Select(x => x);

            // Purchase receipts are recognised by one document type, and with recibosDeCompra
            // false every other type is kept, so a purchase call and a non-purchase call never
            // return the same receipt.
            if(recibosDeCompra)
                lst = lst.Where(x => x.TipoDocumento.tTipo == (int)TipoDoc.DOCUMENTO_COMPRA_RECIBO_PROVEEDOR);
            else
                lst = lst.Where(x => x.TipoDocumento.tTipo != (int)TipoDoc.DOCUMENTO_COMPRA_RECIBO_PROVEEDOR);

            // These checks run after the query is composed but before it executes, so a rejected
            // call never reaches the database.
            if ((idArqueo != null) && (idArqueo.ID == 0))
                throw new ArgumentNullException("idArqueo");

            // Null means no ID filter; an empty list is rejected instead of being read as match
            // nothing or match all.
            if (recibosID != null && recibosID.IsEmpty())
                throw new ErrorDeProgramacionException("Se pasó una lista vacia de recibosID, para no filtrar por ID debe pasar NULL.");
            

            // When IDs are given they are the only row filter besides type, company and deleted
            // state; dates, customer, supplier and the other arguments are ignored.
            if (recibosID != null && recibosID.Any())
                lst = lst.Where(x => recibosID.Contains(x.IDDocumento));
            else
            {
                // A cash-register opening selects every receipt booked under it, whatever its date
                // or party.
                if (idArqueo != null)
                    lst = lst.Where(x => x.IDArqueoApertura == idArqueo.ID);
                else if (facturaPagaID != null)
                {
                    // A receipt counts as paying the invoice when it lists the invoice as a paid
                    // document, or when one of its installment links points to an installment of
                    // that invoice. Only sales installments (Vencimiento) are checked here, not
                    // purchase ones.
                    lst = lst.Where(x => x.DocumentosPagos.Any(y => y.IDDocumentoPago == facturaPagaID.ID)
                            || x.VencimientosPagos.Any(y => y.Vencimiento.IDFactura == facturaPagaID.ID));
                }
                else
                {

                    // Both ends of the range are inclusive.
                    lst = lst.Where(x => (desde == null || x.FechaDocumento >= desde) && (hasta == null || x.FechaDocumento <= hasta));

                    // The explicit company ID condition is added only for multi-company
                    // installations.
                    if (esInstalacionMultiEmpresa)
                        lst = lst.Where(x => x.IDEmpresa == this.Empresa.ID);

                    if (idCliente != null)
                        lst = lst.Where(x => x.IDCliente == idCliente.ID);

                    if (idProveedor != null)
                        lst = lst.Where(x => x.IDProveedor == idProveedor.ID);

                    if (idMoneda != null)
                        lst = lst.Where(x => x.IDMoneda == idMoneda.ID);

                    // Keeps receipts with any non-zero unassigned amount, negative values
                    // included.
                    if (soloConImportesPendientes)
                        lst = lst.Where(x => x.MontoPendienteAsignar != 0);

                    if (idSucursal != null)
                        lst = lst.Where(x => x.IDSucursalRecibo == idSucursal.ID);

                    // Exact match; an empty string still filters, and only null skips the
                    // condition.
                    if (serieInterno != null)
                        lst = lst.Where(x => x.SerieInterna == serieInterno);

                    if (nroInterno != null)
                        lst = lst.Where(x => x.NumeroInterno == nroInterno);
                }
            }

            

            // Whole lookup tables are materialized so the context holds them. The loop then reads
            // x.Moneda, x.TipoDocumento, x.Sucursal, y.TipoMedioPago, y.Moneda and y.ChequeBanco,
            // which the receipt query's Include calls do not cover.
            var monedas = this.Context.EmptyMonedaSet.ToList();
            var empresas = this.Context.EmptyEmpresaSet.ToList();
            var tipoDocs = this.Context.EmptyTipoDocumentoSet.ToList();
            var sucursales = this.Context.EmptySucursalSet.ToList();
            var tiposMP = this.Context.EmptyTipoMedioPagoSet.ToList();
            var bancos = this.Context.EmptyBancoSet.ToList();
            
            // The receipt query executes here; everything after this works on the in-memory list.
            List<Recibo> recibos = lst.ToList();
            // IDs of documents paid directly by the receipts. Duplicates are not removed, which
            // the Contains filters below tolerate.
            var idsDocumentos = recibos.SelectMany(r => r.DocumentosPagos)
                .Select(dp => dp.IDDocumentoPago)
                .ToList();
            // Each installment link contributes the invoice behind its installment: purchase
            // invoices for purchase receipts, sales invoices otherwise. Links whose installment of
            // that kind is null are skipped.
            List<long> idsPagosDeVencimientos = new List<long>();
            if (recibosDeCompra)
            {
                idsPagosDeVencimientos = recibos
                    .SelectMany(r => r.VencimientosPagos, (r, vp) => new { r, vp })
                    .Where(a => a.vp.VencimientoCompra != null)
                    .Select(a => a.vp.VencimientoCompra.IDFacturaCompra)
                    .ToList();
            }
            else
            {
                idsPagosDeVencimientos = recibos
                    .SelectMany(r => r.VencimientosPagos, (r, vp) => new { r, vp })
                    .Where(a => a.vp.Vencimiento != null)
                    .Select(a => a.vp.Vencimiento.IDFactura)
                    .ToList();
            }
            // One ID list now covers directly paid documents and the invoices behind paid
            // installments.
            idsDocumentos.AddRange(idsPagosDeVencimientos);

            // The returned lists are not kept. Loading these invoices into the context is what
            // lets DocumentoPago, Vencimiento.Factura and VencimientoCompra.FacturaCompra resolve
            // in the loop.
            if (recibosDeCompra)
                this.Context._EmptyFacturaCompra.Where(x => idsDocumentos.Contains(x.IDDocumento)).ToList();
            else
                this.Context._EmptyFactura.Where(x => idsDocumentos.Contains(x.IDDocumento)).ToList();

            // A paid document can itself be a receipt (the loop reads Recibo.MontoPendienteAsignar
            // through DocumentoPago), so receipts with these IDs are loaded as well.
            this.Context._EmptyRecibo.Where(x => idsDocumentos.Contains(x.IDDocumento)).ToList();

            // Distinct customer IDs, loaded into the context so x.Cliente resolves in the loop;
            // the query is skipped when no receipt has a customer.
            var idsClientes = recibos.Where(x => x.IDCliente != null).Select(x => x.IDCliente.Value).Distinct().ToList();
            if (idsClientes.Any())
            {
                this.Context._EmptyClienteSet.Where(x => idsClientes.Contains(x.IDCliente)).ToList();
            }

            // Suppliers are projected to ID, name and code only and kept in a dictionary keyed by
            // ID. The dictionary starts empty, so the name lookup in the loop still works when no
            // receipt has a supplier.
            var idsProveedores = recibos.Where(x => x.IDProveedor.HasValue).Select(x => x.IDProveedor.Value).Distinct().ToList();
            Dictionary<long, ProveedorSelectionData> proveedores = new Dictionary<long, ProveedorSelectionData>();
            if (idsProveedores.Any())
            {
                proveedores = this.Context._EmptyProveedorSet.Where(x => idsProveedores.Contains(x.IDProveedor))
                    .Select(x => new ProveedorSelectionData
                    {
                        ID = x.IDProveedor,
                        Nombre = x.Nombre,
                        Codigo = x.Codigo
                    }).ToDictionary(x => x.ID);
            }

            // This keeps only the first address of each wholesale customer, keyed by customer ID.
            // Customers that are not in this set, or that have no address, get no address fields.
            var clientesDireccion = this.Context.EmptyClienteMayoristaSet
                .Include(x => x.DatosEmpresa)
                .Include(X => X.DatosEmpresa.Direcciones)
                .Include(x => x.DatosEmpresa.Direcciones[0].Direccion)
                .Where(x => idsClientes.Contains(x.IDCliente))
                .ToDictionary(x => x.IDCliente, x => x.DatosEmpresa.Direcciones.FirstOrDefault()?.Direccion);

            // Maps each cash opening to the closing that references it. Example: opening 10 closed
            // by arqueo 25 gives receipts under 10 an IDArqueoCierre of 25, while an opening with
            // no closing row yields null. Two closings pointing at the same opening would make
            // ToDictionary throw on the duplicate key.
            var idsAperturas = recibos.Select(x => x.IDArqueoApertura).Distinct().ToList();
            var aperturasIDCierreID = this.Context.EmptyArqueoCajaSet
                .Where(x => x.tTipoArqueo == (int)TipoArqueo.Cierre && idsAperturas.Contains(x.IDAperturaCaja.Value))
                .Select(x => new { IDApertura = x.IDAperturaCaja, IDCierre = x.IDArqueoCaja })
                .ToDictionary(x => x.IDApertura, x => x.IDCierre);

            // Distinct card payment-plan IDs found in the receipts' payment methods.
            var idsPlanesPago = recibos.SelectMany(r => r.MediosPago, (r, p) => new { r, p })
                .Where(a => a.p.TarjetaCreditoIDPlanPagos.HasValue)
                .Select(a => a.p.TarjetaCreditoIDPlanPagos)
                .Distinct()
                .ToList();
            // The plans are fetched together with their card for those IDs.
            List<PlanPagos> planesPago = this.Context.EmptyPlanPagosSet.Include(x => x.TarjetaCredito)
                .Where(x => idsPlanesPago.Contains(x.IDPlanPagos))
                .ToList();

            // One output row per materialized receipt, in the order the receipt query returned
            // them; no sorting is applied.
            var recibosSD = new List<ReciboSelectionData>();

            foreach (var x in recibos)
            {
                // A receipt without customer is looked up under -1, so it gets no address unless
                // that key exists. A found key can still hold a null address.
                Direccion dirClienteRetail = null;
                if (clientesDireccion != null && clientesDireccion.ContainsKey(x.Cliente == null ? -1 : x.Cliente.IDCliente))
                {
                    dirClienteRetail = clientesDireccion[x.Cliente.IDCliente];
                }
               

                // Mapping notes. A missing supplier in the dictionary gives an empty
                // ProveedorNombre. Retail customers show FullNombre and their identity document,
                // while other customers show Nombre and an empty document. For directly paid
                // documents, MontoTotal is the pending amount when the document is a receipt, the
                // signed VAT-inclusive total when it is a sales invoice, and 0 otherwise. Such
                // documents always count as installment 1 of 1, and a missing document gets
                // long.MinValue as its number.
                ReciboSelectionData rsd = new ReciboSelectionData
                {
                    ID = x.ID,
                    VersionApp = x.VersionApp,
                    FechaDocumento = x.FechaDocumento,
                    FechaImpresion = x.FechaImpresion,
                    IDMoneda = x.IDMoneda.GetValueOrDefault(),
                    IDTipoDocumento = x.IDTipoDocumento,
                    Moneda = x.Moneda != null ? x.Moneda.Nombre : null,
                    MonedaCodigo = x.Moneda != null ? x.Moneda.Codigo : null,
                    MonedaSimbolo = x.Moneda != null ? x.Moneda.Simbolo : null,
                    NumeroPreImpresoFormVia1 = x.Formularios.FirstOrDefault() == null ? default(long?) : x.Formularios.FirstOrDefault().NumeroPreImp,
                    SeriePreImpresaFormVia1 = x.Formularios.FirstOrDefault() != null ? x.Formularios.FirstOrDefault().SeriePreImp : null,
                    tTipoDocumentoTipoDoc = x.TipoDocumento.tTipo,
                    TipoDocumentoEsDevolucion = x.TipoDocumento.EsDevolucion,
                    TipoDocumentoEsManual = x.TipoDocumento.Manual,
                    TipoDocumentoNombre = x.TipoDocumento != null ? x.TipoDocumento.Nombre : null,
                    TipoDocumentoModo = x.TipoDocumento != null ? x.TipoDocumento.Modo : ModoTipoDocumento.NINGUNO,
                    SerieInterna = x.SerieInterna,
                    NumeroInterno = x.NumeroInterno,
                    MontoTotal = x.MontoTotal,
                    MontoPendienteAsignar = x.MontoPendienteAsignar,
                    ImporteDescuentoTotal = x.ImporteDescuentoTotal,
                    Observaciones = x.Observaciones,
                    IDUsuarioCobrador = x.IDUsuarioCobrador.GetValueOrDefault(),
                    NombreUsuarioCobrador = x.UsuarioCobrador != null ? x.UsuarioCobrador.NombreUsuario : string.Empty,
                    IDArqueoApertura = x.IDArqueoApertura,
                    IDArqueoCierre = aperturasIDCierreID.ContainsKey(x.IDArqueoApertura) ? aperturasIDCierreID[x.IDArqueoApertura] : default(long?),
                    IDSucursal = x.IDSucursal,
                    SucursalNombre = x.Sucursal != null ? x.Sucursal.Nombre : string.Empty,
                    IDPos = x.IDPOS,
                    ClienteID = x.IDCliente,
                    ProveedorID = x.IDProveedor,
                    ProveedorNombre = x.IDProveedor == null ? string.Empty : (
                                            proveedores.GetValue(x.IDProveedor.Value, null) == null ? string.Empty :
                                                proveedores.GetValue(x.IDProveedor.Value, null).Nombre
                                      ),
                    ClienteNombre = x.Cliente == null ? string.Empty : x.Cliente is ClienteRetail ? ((ClienteRetail)x.Cliente).FullNombre : x.Cliente.Nombre,
                    ClienteDocumentoIdentidad = (x.Cliente == null || !(x.Cliente is ClienteRetail)) ? string.Empty : ((ClienteRetail)x.Cliente).DocumentoIdentidad,
                    ClienteEmpresa = x.Cliente != null ? (string)x.Cliente.EmpresaCliente : null,
                    ClienteRUT = x.Cliente != null ? x.Cliente.NumeroRegistroImpositivo : null,
                    DireccionCiudad = dirClienteRetail == null ? null : dirClienteRetail.Ciudad,
                    DireccionCalle = dirClienteRetail == null ? null : dirClienteRetail.Calle,
                    DireccionApto = dirClienteRetail == null ? null : dirClienteRetail.Apartamento,
                    DireccionCP = dirClienteRetail == null ? null : dirClienteRetail.CodigoPostal,
                    DireccionPais = dirClienteRetail == null ? null : dirClienteRetail.Pais,
                    DireccionNumero = dirClienteRetail == null ? null : dirClienteRetail.Numero,
                    DireccionEstado = dirClienteRetail == null ? null : dirClienteRetail.Estado,
                    DireccionLocalidad = dirClienteRetail == null ? null : dirClienteRetail.Localidad,


                    DocumentosPagos = x.DocumentosPagos.Select(y =>
                        new ReciboSelectionData.ReciboDocumentoPagoSelectionData
                        {
                            FechaDocumento = y.DocumentoPago == null ? default(DateTime?) : y.DocumentoPago.FechaDocumento,
                            EsVencimiento = false,
                            IDReciboDocumentoPago = y.IDReciboDocumentoPago,
                            IDRecibo = y.IDRecibo,
                            DocuemntoPagoID = y.IDDocumentoPago,
                            SerieInterna = y.DocumentoPago != null ? y.DocumentoPago.SerieInterna : null,
                            NumeroInterno = y.DocumentoPago == null ? long.MinValue : y.DocumentoPago.NumeroInterno,
                            MontoPago = y.MontoPago,
                            ImporteDescuento = y.ImporteDescuento,
                            ValorCotizacion = y.ValorCotizacion,
                            TipoDocumentoNombre = y.DocumentoPago != null && y.DocumentoPago.TipoDocumento != null ? y.DocumentoPago.TipoDocumento.Nombre : null,
                            MontoTotal = y.DocumentoPago is Recibo ? ((Recibo)y.DocumentoPago).MontoPendienteAsignar : (y.DocumentoPago is Factura ? ((Factura)y.DocumentoPago).TotalFinalIVAIncConSigno : 0M),
                            MonedaSimbolo = (y.DocumentoPago != null && y.DocumentoPago.Moneda != null) ? y.DocumentoPago.Moneda.Simbolo : (x.Moneda == null ? null : x.Moneda.Nombre),
                            Cuota = 1,
                            TotalCuotas = 1
                        }).ToList(),

                    MediosPago = x.MediosPago.Select(y =>
                        new ReciboMedioPagoSelectionData
                        {
                            ID = y.IDReciboMedioPago,
                            IDRecibo = x.IDDocumento,
                            TipoMedioPago = (TipoMPago)y.TipoMedioPago.tMedioPago,
                            TipoMedioPagoDesc = y.TipoMedioPago.Nombre,
                            Moneda = y.Moneda.Nombre,
                            MonedaSimbolo = y.Moneda.Simbolo,
                            MonedaCodigo = y.Moneda.Codigo,
                            Monto = y.Monto,
                            Detalle = y.Descripcion,
                            ValeID = y.Vale != null ? y.Vale.ID : (long)0,
                            TarjetaCreditoAutorizacionExterna = y.TarjetaCreditoAutorizacionExterna,
                            TarjetaCreditoAutorizacionManual = y.TarjetaCreditoAutorizacionManual,
                            Lote = y.TarjetaCreditoLote + "",
                            NroAutorizacion = y.TarjetaCreditoAutorizacion,
                            NroDocumentoIdentidadCliente = y.TarjetaCreditoDocIdentidad,
                            NroTarjetaCredito = y.TarjetaCreditoNumero + "",
                            NumeroTicket = y.TarjetaCreditoNroTicket,
                            TitularTarjeta = y.TarjetaCreditoTitular,
                            CuotasPlan = y.TarjetaCreditoCuotas,
                            TarjetaCreditoCodigo = y.TarjetaCreditoCodigo,
                            TarjetaCreditoEsDebito = y.TarjetaCreditoEsDebito,
                            TarjetaNombre = y.TarjetaCreditoNombre,
                            ValorCotizacion = y.ValorCotizacion,
                            TarjetaCreditoCodComercio = y.TarjetaCreditoCodComercio,
                            FechaCreacion = y.FechaCreacion,
                            ChequeBanco = y.ChequeBanco != null ? y.ChequeBanco.Nombre : null,
                            ChequeSerie = y.ChequeSerie,
                            ChequeNumero = y.ChequeNumero,
                            ChequeFecha = y.ChequeFecha,
                            ChequeTitular = y.ChequeTitular
                        }).ToList()
                };
                // Purchase receipts append their installment payments, marked EsVencimiento, with
                // data taken from the purchase invoice. MontoTotal is the installment amount, and
                // a missing invoice gives an empty series and long.MinValue as number.
                if (recibosDeCompra)
                {
                    // DocuemntoPagoID, MonedaSimbolo, Cuota and TotalCuotas read VencimientoCompra
                    // directly, so each link needs a loaded purchase installment here.
                    rsd.DocumentosPagos.AddRange(x.VencimientosPagos.Select(y =>
                        new ReciboSelectionData.ReciboDocumentoPagoSelectionData
                        {
                            FechaDocumento = (y.VencimientoCompra != null && (y.VencimientoCompra.FacturaCompra != null)) ? y.VencimientoCompra.FacturaCompra.FechaDocumento : default(DateTime?),
                            EsVencimiento = true,
                            IDReciboDocumentoPago = y.IDReciboVencimientoPago,
                            IDRecibo = y.IDRecibo,
                            DocuemntoPagoID = y.VencimientoCompra.IDFacturaCompra,
                            SerieInterna = (y.VencimientoCompra != null && y.VencimientoCompra.FacturaCompra != null) ? y.VencimientoCompra.FacturaCompra.SerieInterna : string.Empty,
                            NumeroInterno = (y.VencimientoCompra != null && y.VencimientoCompra.FacturaCompra != null) ? y.VencimientoCompra.FacturaCompra.NumeroInterno : long.MinValue,
                            MontoPago = y.MontoPago,
                            ImporteDescuento = y.ImporteDescuento,
                            ValorCotizacion = y.ValorCotizacion,
                            TipoDocumentoNombre = (y.VencimientoCompra != null && y.VencimientoCompra.FacturaCompra != null && y.VencimientoCompra.FacturaCompra.TipoDocumento != null) ? y.VencimientoCompra.FacturaCompra.TipoDocumento.Nombre : string.Empty,
                            MontoTotal = (y.VencimientoCompra != null) ? y.VencimientoCompra.Monto : 0M,
                            MonedaSimbolo = (y.VencimientoCompra.FacturaCompra != null && y.VencimientoCompra.FacturaCompra.Moneda != null) ? y.VencimientoCompra.FacturaCompra.Moneda.Simbolo : null,
                            Cuota = y.VencimientoCompra.Cuota,
                            TotalCuotas = y.VencimientoCompra.TotalCuotas
                        }).ToList()
                    );
                    // Each branch adds its row, so every receipt yields exactly one row whichever
                    // kind it is.
                    recibosSD.Add(rsd);
                }

                else
                {
                    // Sales receipts append their installment payments using MontoConSigno as
                    // MontoTotal. A missing installment gives document ID -1, number 0 and zero
                    // installments. A missing invoice or document type gets the fixed label as
                    // TipoDocumentoNombre.
                    rsd.DocumentosPagos.AddRange(x.VencimientosPagos.Select(y =>
                        new ReciboSelectionData.ReciboDocumentoPagoSelectionData
                        {
                            FechaDocumento = (y.Vencimiento != null && y.Vencimiento.Factura != null) ? y.Vencimiento.Factura.FechaDocumento : default(DateTime?),
                            EsVencimiento = true,
                            IDReciboDocumentoPago = y.IDReciboVencimientoPago,
                            IDRecibo = y.IDRecibo,
                            DocuemntoPagoID = (y.Vencimiento != null) ? y.Vencimiento.IDFactura : (long)-1,
                            SerieInterna = (y.Vencimiento != null && y.Vencimiento.Factura != null) ? y.Vencimiento.Factura.SerieInterna : string.Empty,
                            NumeroInterno = (y.Vencimiento != null && y.Vencimiento.Factura != null) ? y.Vencimiento.Factura.NumeroInterno : (long)0,
                            MontoPago = y.MontoPago,
                            ImporteDescuento = y.ImporteDescuento,
                            ValorCotizacion = y.ValorCotizacion,
                            TipoDocumentoNombre = (y.Vencimiento != null && y.Vencimiento.Factura != null && y.Vencimiento.Factura.TipoDocumento != null) ? y.Vencimiento.Factura.TipoDocumento.Nombre : "Documento de otra Sucural",
                            MontoTotal = (y.Vencimiento != null) ? y.Vencimiento.MontoConSigno : 0M,
                            MonedaSimbolo = (y.Vencimiento != null && y.Vencimiento.Factura != null && y.Vencimiento.Factura.Moneda != null) ? y.Vencimiento.Factura.Moneda.Simbolo : null,
                            Cuota = (y.Vencimiento != null) ? y.Vencimiento.Cuota : 0,
                            TotalCuotas = (y.Vencimiento != null) ? y.Vencimiento.TotalCuotas : 0
                        }).ToList()
                    );
                    // Added after its installment lines, so the row is complete once in the result
                    // list.
                    recibosSD.Add(rsd);
                }
            }
            // Empty when nothing matched; the method never returns null.
            return recibosSD;
        }
    }
}
