/*
 * Loads purchase invoices from the VWFacturasCompra view, where each document comes back as one or
 * more flat rows that carry its header next to line and payment-method columns, and rebuilds one
 * FacturaCompraSelectionData per document. Optional filters compose a single view query, whose
 * rows are fetched, grouped in memory by the header columns and passed to the
 * FacturaCompraSelectionData constructor. Two more queries reuse the filtered query as a subquery
 * to fetch due-date installments and supplier tax registration numbers. A final pass attaches
 * these and the currency code to each result, sets back-references from lines and payment methods,
 * and copies the company VAT tax onto it.
 */
using System;
using System.Collections.Generic;
using System.Data.Entity;
using System.Linq;
using MileLio.Commons.Exceptions;
using MileLio.Commons.Utils;
using MileLio.Entities;

namespace MileLio.Common.BL
{
    public partial class FacturacionCommonMgr : BLManager
    {
        /// <summary>
        /// When facturasID is not null, it is the only filter and every other filter argument is
        /// ignored; an empty list matches no rows, so the method returns an empty list.
        /// </summary>
        internal List<FacturaCompraSelectionData> GetFacturasCompra(
            List<long> facturasID,
            EntityID<ArqueoCaja> aperturaID = null,
            TipoDocumento tipoDoc = null,
            Moneda moneda = null,
            DateTime? fechaDesde = null,
            DateTime? fechaHasta = null,
            string serie = null,
            long? numero = null,
            EntityID<Sucursal> sucursalRecepcion = null,
            EntityID<Proveedor> proveedor = null,
            bool soloPendendientesDePago = false,
            string numeroSerie_Lote = null,
            TipoIncluirImagen incluirImagenProductos = TipoIncluirImagen.noIncluirImagenProducto)
        {
            // The query stays an IQueryable, so the conditional Where calls below add to one SQL
            // statement that runs only at ToList.
            var qQuery = Context.VWFacturasCompra.Select(d => d);

            if (facturasID != null)
                qQuery = qQuery.Where(x => facturasID.Contains(x.IDDocumento));
            else
            {
                if (aperturaID != null)
                    qQuery = qQuery.Where(x => x.IDArqueoApertura == aperturaID.ID);

                if (sucursalRecepcion != null)
                    qQuery = qQuery.Where(x => x.IDSucursal == sucursalRecepcion.ID);

                if (tipoDoc != null)
                    qQuery = qQuery.Where(x => x.IDTipoDocumento == tipoDoc.ID);

                if (moneda != null)
                    qQuery = qQuery.Where(x => x.IDMoneda == moneda.ID);

                if (proveedor != null)
                    qQuery = qQuery.Where(x => x.IDProveedor == proveedor.ID);

                // The date range applies only when no aperturaID is given; both bounds are
                // inclusive, so if FechaDocumento holds a time, a fechaHasta at midnight leaves
                // out documents timed later that day.
                if (aperturaID == null && fechaDesde.HasValue)
                    qQuery = qQuery.Where(x => x.FechaDocumento >= fechaDesde.Value);

                if (aperturaID == null && fechaHasta.HasValue)
                    qQuery = qQuery.Where(x => x.FechaDocumento <= fechaHasta.Value);

                // A null, empty or whitespace serie means no filter; any other value must equal
                // SerieInterna exactly.
                if (!StringUtils.IsNullOrWhiteSpace(serie))
                    qQuery = qQuery.Where(x => x.SerieInterna == serie);

                // Rows whose NumeroInterno is null never equal the requested number.
                if (numero.HasValue)
                    qQuery = qQuery.Where(x => x.NumeroInterno == numero);

                // Any nonzero pending amount passes, negative ones included.
                if (soloPendendientesDePago)
                    qQuery = qQuery.Where(x => x.ImportePendiente != 0);

                // Substring match on each row's lot text; because rows are filtered before
                // grouping, a matched invoice keeps only the rows whose lot text contains the
                // value, not all of its lines.
                if (!StringUtils.IsNullOrWhiteSpace(numeroSerie_Lote))
                    qQuery = qQuery.Where(x => x.LineaTextoLote.Contains(numeroSerie_Lote));
            }

            // NumeroInterno and IDMoneda fall back to 0 when null, while TerminoPagoIDMoneda keeps
            // the raw nullable IDMoneda. TotalNetoSinIVA is the IVA-inclusive total minus taxes,
            // for example 122 - 22 = 100, and size values "38", "A" and "1" give LineaTalle
            // "38-A-1".
            var qQuery2 = qQuery.
                Select(d => new
                {
                    d.IDDocumento,
                    d.IDArqueoApertura,
                    d.VersionApp,
                    d.EmisorEmpresa,
                    d.EmisorNumRegImpositivo,
                    Direccion = d.EmisorDireccion,
                    d.IDProveedor,
                    ProveeorNombre = d.ProveedorNombre,
                    d.ProveedorCodigo,
                    d.FechaDocumento,
                    d.FechaImpresion,
                    IDMoneda = d.IDMoneda ?? 0,
                    d.SerieInterna,
                    NumeroInterno = d.NumeroInterno ?? 0,
                    d.SucursalNombre,
                    d.IDTipoDocumento,
                    d.Descuento1,
                    d.Descuento2,
                    d.Descuento3,
                    d.DescuentoTotalPorcentaje,
                    d.Monto,
                    d.TotalImpuestos,
                    d.TotalDescuentosIVAInc,
                    TotalNetoSinIVA = d.TotalFinalIVAInc - d.TotalImpuestos,
                    TotalFinalIVAIncl = d.TotalFinalIVAInc,
                    d.ImportePendiente,
                    d.Redondeo,
                    d.Recargo,
                    d.UltimaReimpresion,
                    d.Observaciones,
                    d.EmpresaNombre,
                    d.NroRegImpositivoSucursal,
                    d.EmpresaNroRegistroImpositivo,
                    d.CajeroNumero,
                    d.CajeroNombre,
                    d.CajeroApellido,
                    d.POSNumero,
                    d.CajaAcumulaNombre,
                    d.IDCajaAcumula,
                    d.SucursalTelefono1,
                    d.SucursalTelefono2,
                    d.SucursalCodigoValidacionTC,
                    d.FacturaAnulacionSerieInterna,
                    d.FacturaAnulacionNumeroInterno,
                    d.ValorCotizacion,
                    d.OrdenCompraCliente,
                    LineaID = d.IDFacturaLinea,
                    d.LineaCantidad,
                    LineaCalidadNombre = d.LineaSKUEmpresaCalidadNombre,
                    LineaCodigoInteno = d.LineaSKUEmpersaCodigoBarras,
                    d.LineaProductoNombre,
                    d.LineaProductoCodigoInterno,
                    LineaTalle = d.LienaTalleValor1 + "-" + d.LienaTalleValor2 + "-" + d.LienaTalleValor3,
                    LineaTotal = d.TotalLinea,
                    LineaTexto = d.TextoLinea,
                    d.LineaTextoLote,
                    d.LineaComentario,
                    d.LineaPrecioUnitario,
                    d.LineaDescuento1,
                    d.LineaDescuento2,
                    d.LineaDescuento3,
                    d.LineaCambiarPrecio,
                    d.LineaCambiarDescripcion,
                    d.LineaImpuesto,
                    LineaIDSKUEmpresa = d.LineaSKUEmpresa,
                    d.MedioPagoID,
                    MedioPagoTipo = d.tMedioPagoTipo,
                    d.MedioPagoTipoNombre,
                    d.MedioPagoIDMoneda,
                    d.MedioPagoMonto,
                    d.MedioPagoDescripcion,
                    d.MedioPagoTCNroTarjetaCredito,
                    d.MedioPagoTCTitularTarjeta,
                    d.MedioPagoTCNombreTarjeta,
                    d.MedioPagoTCCodigoTarjeta,
                    d.MedioPagoTCEsDebito,
                    d.MedioPagoValorCotizacion,
                    TerminoPagoIDTerminoPago = d.TerminoPagoIDTerminoPago,
                    d.TerminoPagoTerminoPagoCodigo,
                    d.TerminoPagoTerminoPagoNombre,
                    TerminoPagoIDMoneda = d.IDMoneda,
                });

            // Runs the query; the grouping below happens in memory on these rows.
            var listaFacturas = qQuery2.ToList();

            // Rows of one IDDocumento form a single group only when they agree on every header
            // column in this key; any difference splits the document into several groups. Example:
            // three rows for document 10 and two for document 11 give two groups.
            var dyt = listaFacturas.GroupBy(x => new
            {
                x.IDDocumento,
                x.IDArqueoApertura,
                x.VersionApp,
                x.Direccion,
                x.EmisorNumRegImpositivo,
                x.EmisorEmpresa,
                x.IDProveedor,
                x.ProveeorNombre,
                x.ProveedorCodigo,
                x.FechaDocumento,
                x.FechaImpresion,
                x.IDMoneda,
                x.SerieInterna,
                x.NumeroInterno,
                x.SucursalNombre,
                x.IDTipoDocumento,
                x.Descuento1,
                x.Descuento2,
                x.Descuento3,
                x.DescuentoTotalPorcentaje,
                x.Monto,
                x.TotalImpuestos,
                x.TotalDescuentosIVAInc,
                x.TotalNetoSinIVA,
                x.TotalFinalIVAIncl,
                x.ImportePendiente,
                x.Redondeo,
                x.Recargo,
                x.UltimaReimpresion,
                x.Observaciones,
                x.EmpresaNombre,
                x.NroRegImpositivoSucursal,
                x.EmpresaNroRegistroImpositivo,
                x.CajeroNumero,
                x.CajeroNombre,
                x.CajeroApellido,
                x.POSNumero,
                x.CajaAcumulaNombre,
                x.IDCajaAcumula,
                x.SucursalTelefono1,
                x.SucursalTelefono2,
                x.SucursalCodigoValidacionTC,
                x.FacturaAnulacionSerieInterna,
                x.FacturaAnulacionNumeroInterno,
                x.ValorCotizacion,
                x.OrdenCompraCliente,
                x.TerminoPagoIDTerminoPago,
                x.TerminoPagoTerminoPagoCodigo,
                x.TerminoPagoTerminoPagoNombre,
                x.TerminoPagoIDMoneda
            }, Fact => Fact).ToList();

            //dyt.Count > 0 hay datos
            //dyt.Count == 0 no hay datos
            if (dyt.Count == 0)
                return new List<FacturaCompraSelectionData>();

            // Checked only after rows were found, so a search with no matches returns without
            // needing Empresa.
            if (Empresa == null)
                throw new BusinessException("No se ha implementado la búsqueda de facturas como grupo comercial", ExceptionType.Assert);

            // When the company's VAT tax is not loaded, it is read by the company's VAT tax ID.
            var impuestoIVA = (Empresa.ImpuestoIVA != null) ? Empresa.ImpuestoIVA : Context.EmptyImpuestoSet.Where(x => x.IDImpuesto == Empresa.IDImpuestoIVA).First();
            var tiposDocumento = Context._EmptyTipoDocumentoSet.ToDictionary(x => x.IDTipoDocumento);
            // Every currency is loaded and keyed by IDMoneda for the code lookup in the loop
            // below.
            var monedas = Context._EmptyMonedaSet.ToDictionary(x => x.IDMoneda);

            // The constructor receives one group, holding the key's header values and the
            // invoice's flat rows.
            var rs = dyt.Select(ffff => new FacturaCompraSelectionData(ffff)).ToList();

            // Stays empty when every result is cash, so the lookup in the loop then finds nothing.
            var vencimientos = new Dictionary<long, List<FacturaVencimientoSelectionData>>();
            // Installments are queried only if at least one result is not EsContado.
            if (rs.Any(x => !x.EsContado))
            {
                // qQuery2 has not been materialized, so its filters run again in the database as a
                // subquery; installments of every selected invoice are read, including cash ones
                // in a mixed selection.
                var qry = Context.EmptyFacturaCompraVencimientoSet.Where(x => qQuery2.Select(y => y.IDDocumento).Contains(x.IDFacturaCompra));

                // Grouped by IDFactura so each invoice ID maps to its list of installments.
                vencimientos = qry.Select(x => new FacturaVencimientoSelectionData()
                {
                    ID = x.IDFacturaCompraVencimiento,
                    IDFactura = x.IDFacturaCompra,
                    FacturaEsDevolucion = x.FacturaCompra.TipoDocumento.EsDevolucion,
                    TotalCuotas = x.TotalCuotas,
                    Cuota = x.Cuota,
                    Monto = x.Monto,
                    MontoPago = x.MontoPago,
                    FechaVencimiento = x.FechaVencimiento,
                    FechaSaldado = x.FechaSaldado
                })
                .GroupBy(x => x.IDFactura)
                .ToDictionary(grp => grp.Key, grp => grp.ToList());
            }

            // Runs for every non-empty result, reducing each supplier ID to the NumRegImpositivo
            // of the first row in its group.
            var qProveedores = Context.EmptyProveedorSet.Where(x => qQuery2.Select(y => y.IDProveedor).Contains(x.IDProveedor)).
                Select(x => new
                {
                    x.NumRegImpositivo,
                    x.IDProveedor,
                })
                .GroupBy(x => x.IDProveedor)
                .ToDictionary(grp => grp.Key, grp => grp.FirstOrDefault()?.NumRegImpositivo );

            foreach (var r in rs)
            {
                List<FacturaVencimientoSelectionData> listProv = null;
                // A result with no entry keeps whatever Vencimientos the constructor set.
                if (vencimientos.TryGetValue(r.ID, out listProv))
                    r.Vencimientos = listProv;

                string proveedorNoQueHayQueHacerEsto = null;
               // Results with no supplier, or whose supplier was not found, keep ProveedorRUT
               // unchanged.
               if(r.IDProveedor != null &&  qProveedores.TryGetValue(r.IDProveedor.Value, out proveedorNoQueHayQueHacerEsto))
                    r.ProveedorRUT= proveedorNoQueHayQueHacerEsto;    


                // The dictionary indexer throws KeyNotFoundException when r.IDMoneda has no entry
                // in monedas.
                r.MonedaCodigo = monedas[r.IDMoneda].Codigo;
                // Copied into lists so the back-reference loops below and later readers work on
                // fixed collections.
                r.Lineas = r._Lineas.ToList();
                r.AllMediosPago = r._AllMediosPago.ToList();
                foreach (var l in r.Lineas)
                    l.Factura = r;
                foreach (var mp in r.AllMediosPago)
                {
                    // The code is filled from the description text of the same payment method.
                    mp.TipoMedioPagoCodigo = mp.TipoMedioPagoDesc;
                    mp.Factura = r;
                }
                // The same company VAT tax ID and rate go to every result, whatever its supplier
                // or document type.
                r.ImpuestoEmpresaID = impuestoIVA.ID;
                r.ImpuestoEmpresaTasa = impuestoIVA.Tasa;
            }

            // One entry per group built above, in grouping order, with installments and supplier
            // data attached where found.
            return rs;
        }
    }
}
