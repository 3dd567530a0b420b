/*
 * Turns one group of flattened purchase-invoice rows into a FacturaCompraSelectionData with its
 * lines and payment methods. The group key supplies the header values. Each row in the group may
 * also carry a line, a payment method, or both, and is mapped by one of two local functions.
 * Currency and document-type details are looked up by ID in the mapper's monedas and
 * tiposDocumento members, so those lookups must already hold every ID the rows refer to.
 */
using MileLio.Common.PL;
using MileLio.Commons.BL;
using MileLio.Commons.Exceptions;
using MileLio.Commons.Utils;
using MileLio.CommonsDA.DA;
using MileLio.CommonsDA.Exceptions;
using MileLio.CommonsDA.Utils;
using MileLio.Configurations;
using MileLio.CommonsDA.PL;
using MileLio.Entities;
using MileLio.Entities.Interfaces;
using MileLio.PromocionesCommons.BL;
using MileLio.Resources;
using MileLio.Services;
using MileLio.Services.Exceptions;
using MileLio.Services.PL;
using MileLio.Services.WebMethods;
using System;
using System.Data.Entity;
using System.Diagnostics.CodeAnalysis;
using System.Linq;
using System.Web.Profile;
using MileLio.Commons.BLUtils;
using System.Web;
using MileLio.AsientosCommon.BLL;
using FacContable = MileLio.AsientosCommon.DAL.FacContable;
using MileLio.DescargarAsientos.DA;
using MileLio.Common.Utils;
using MileLio.Common.PL.Facturacion;
using Azure.Storage.Blobs;
using Azure.Storage.Blobs.Specialized;
using Commons.DA;
using Microsoft.Extensions.Logging.Abstractions;

namespace MileLio.Common.BL
{
    using FacturaCompraKeyData = FacturaCompraKey<
        long, long, string, string, string, string, long?, string, string, DateTime, DateTime?, long, string, long, string, long, double, double, double, double, decimal, decimal, decimal, decimal, decimal, decimal?, decimal, decimal, DateTime?, string, string, string, string, long, string, string, int, string, long?, string, string, string, string, long?, decimal, string, long?, string, string, long?>;
    using FacturaCompraRowData = FacturaCompraRow<
        long, long, string, string, string, string, long?, string, string, DateTime, DateTime?, long, string, long, string, long, double, double, double, double, decimal, decimal, decimal, decimal, decimal, decimal?, decimal, decimal, DateTime?, string, string, string, string, long, string, string, int, string, long?, string, string, string, string, long?, decimal, string, long, double?, string, string, string, string, string, decimal?, string, string, string, decimal?, double?, double?, double?, bool?, bool?, decimal?, long?, long, int?, string, long?, decimal?, string, long?, string, string, string, int?, decimal?, long?, string, string, long?>;

    public partial class FacturacionCommonMgr : BLManager
    {
        private sealed partial class FacturaCompraMapper
        {
        #region FacturaCompraSelectionData

            /// <summary>
            /// Expects rows grouped by the header key, with line and payment columns side by side,
            /// so the same line or payment can repeat across rows. Both child sequences are
            /// filtered by positive ID and passed through Distinct. Distinct removes repeats only
            /// as far as the line and payment types define equality, since each row yields a newly
            /// built object.
            /// </summary>
            internal FacturaCompraSelectionData ToFacturaCompraSelectionData(
                IGrouping<FacturaCompraKeyData, FacturaCompraRowData> f)
            {
                // Builds one line from a row, taking IDFactura from the enclosing group's key so
                // every line points at the header document. LineaCantidad is read with .Value, so
                // a row with LineaID > 0 and a null quantity throws InvalidOperationException. The
                // other nullable numbers fall back to 0 and the two flags fall back to false.
                // LineaDescuento1 is cast to decimal? before the fallback, so a null discount
                // still becomes 0m. CodigoEscaneado is always null because no row column feeds it.
                FacturaSelectionData.FacturaLineaSelectionData lineaFactura(FacturaCompraRowData x)
                {
                    // Line IDs of zero or less never reach this function, because the query
                    // filters those rows out first.
                    FacturaSelectionData.FacturaLineaSelectionData facturaLinea = new FacturaSelectionData.FacturaLineaSelectionData
                    {
                        ID = x.LineaID,
                        IDFactura = f.Key.IDDocumento,
                        Cantidad = x.LineaCantidad.Value,
                        CalidadSKU = x.LineaCalidadNombre,
                        CodigoSKU = x.LineaCodigoInteno,
                        NombreProducto = x.LineaProductoNombre,
                        CodigoInternoProducto = x.LineaProductoCodigoInterno,
                        Talle = x.LineaTalle,
                        TotalLinea = x.LineaTotal ?? 0,
                        TextoLinea = x.LineaTexto,
                        TextoLote = x.LineaTextoLote,
                        Comentario = x.LineaComentario,
                        PrecioUnitario = x.LineaPrecioUnitario ?? 0,
                        Descuento = (decimal?)x.LineaDescuento1 ?? 0,
                        DescuentoPromoReglas = x.LineaDescuento2 ?? 0,
                        Descuento3 = x.LineaDescuento3 ?? 0,
                        Impuesto = x.LineaImpuesto ?? 0,
                        CambiarDescripcion = x.LineaCambiarDescripcion ?? false,
                        CambiarPrecio = x.LineaCambiarPrecio ?? false,
                        CodigoEscaneado = null,
                        IDSKUEmpresa = x.LineaIDSKUEmpresa
                    };
                    return facturaLinea;
                }
                // Builds one payment method from a row, also tying it to the group's document ID.
                // MedioPagoTipo, MedioPagoIDMoneda and MedioPagoMonto are read with .Value, so
                // they must be non-null on any row with MedioPagoID > 0. The currency name, symbol
                // and code each index monedas with the same ID.
                FacturaSelectionData.FacturaMedioPagoSelectionData facturaMedioPago(FacturaCompraRowData x)
                {
                    // TarjetaCreditoEsDebito is true only when the stored value is exactly 1, so
                    // null or any other number gives false. A missing exchange rate falls back to
                    // 1, meaning the amount is taken as already in the document currency.
                    // FechaCreacion is the document date rather than a payment-specific date.
                    FacturaSelectionData.FacturaMedioPagoSelectionData med = new FacturaSelectionData.FacturaMedioPagoSelectionData
                    {
                        ID = x.MedioPagoID,
                        IDFactura = f.Key.IDDocumento,
                        TipoMedioPago = (TipoMPago)x.MedioPagoTipo.Value,
                        TipoMedioPagoDesc = x.MedioPagoTipoNombre,
                        Moneda = monedas[x.MedioPagoIDMoneda.Value].Nombre,
                        MonedaSimbolo = monedas[x.MedioPagoIDMoneda.Value].Simbolo,
                        MonedaCodigo = monedas[x.MedioPagoIDMoneda.Value].Codigo,
                        Monto = x.MedioPagoMonto.Value,
                        Detalle = x.MedioPagoDescripcion,
                        NroTarjetaCredito = x.MedioPagoTCNroTarjetaCredito.ToStringOrEmpty(),
                        TitularTarjeta = x.MedioPagoTCTitularTarjeta,
                        TarjetaCreditoCodigo = x.MedioPagoTCCodigoTarjeta,
                        TarjetaCreditoEsDebito = x.MedioPagoTCEsDebito == 1 ? true : false,
                        TarjetaNombre = x.MedioPagoTCNombreTarjeta,
                        ValorCotizacion = x.MedioPagoValorCotizacion ?? 1,
                        FechaCreacion = x.FechaDocumento
                    };
                    return med;
                }

                // Manual is always true here, and the pre-printed series and number simply repeat
                // the internal ones. ClienteEmpresa comes from EmisorEmpresa. The discount
                // percentages arrive as doubles and are cast to decimal before the arithmetic. The
                // promo discount is applied to what remains after the user discount. For example,
                // Monto 1000 with Descuento1 10 gives a user discount of 1000 * 0.10 = 100. Adding
                // Descuento2 5 gives a promo discount of 1000 * 0.90 * 0.05 = 45. _Lineas and
                // _AllMediosPago are LINQ queries, which run lazily, so the local functions and
                // their .Value reads execute when those sequences are enumerated unless the
                // properties enumerate them on assignment.
                var items = new FacturaCompraSelectionData
                {
                    ID = f.Key.IDDocumento,
                    IDArqueoApertura = f.Key.IDArqueoApertura,
                    VersionApp = f.Key.VersionApp,
                    Manual = true,
                    Direccion = f.Key.Direccion,
                    IDProveedor = f.Key.IDProveedor,
                    ProveedorNombre = f.Key.ProveeorNombre,
                    ProveedorCodigo = f.Key.ProveedorCodigo,
                    ClienteEmpresa = f.Key.EmisorEmpresa,
                    FechaDocumento = f.Key.FechaDocumento,
                    FechaImpresion = f.Key.FechaImpresion,
                    Moneda = monedas[f.Key.IDMoneda].Nombre,
                    IDMoneda = f.Key.IDMoneda,
                    MonedaSimbolo = monedas[f.Key.IDMoneda].Simbolo,
                    SerieInterna = f.Key.SerieInterna,
                    NumeroInterno = f.Key.NumeroInterno,
                    SeriePreImpresaFormVia1 = f.Key.SerieInterna,
                    NumeroPreImpresoFormVia1 = f.Key.NumeroInterno,
                    SucursalNombre = f.Key.SucursalNombre,
                    TipoDocumentoNombre = this.tiposDocumento[f.Key.IDTipoDocumento].Nombre,
                    TipoDocumentoEsManual = this.tiposDocumento[f.Key.IDTipoDocumento].Manual,
                    IDTipoDocumento = f.Key.IDTipoDocumento,
                    Descuento = f.Key.Descuento1,
                    Descuento2 = f.Key.Descuento2,
                    Descuento3 = f.Key.Descuento3,
                    DescuentoTotalUsuarioSinIVA = f.Key.Monto * ((Decimal)f.Key.Descuento1 / 100m),
                    DescuentoPromoReglas = f.Key.Descuento2,
                    DescuentoTotalPromoReglasSinIVA = f.Key.Monto * (1m - (Decimal)f.Key.Descuento1 / 100m) * ((Decimal)f.Key.Descuento2 / 100m),
                    DescuentoTotalPorcentaje = f.Key.DescuentoTotalPorcentaje,
                    Monto = f.Key.Monto,
                    TotalImpuestos = f.Key.TotalImpuestos,
                    TotalDescuentos = f.Key.TotalDescuentosIVAInc,
                    TotalFinalIVAIncl = f.Key.TotalFinalIVAIncl,
                    ImportePendiente = f.Key.ImportePendiente,
                    TotalNeto = f.Key.TotalNetoSinIVA,
                    Redondeo = f.Key.Redondeo,
                    Recargo = f.Key.Recargo,
                    UltimaReimpresion = f.Key.UltimaReimpresion,
                    Observaciones = f.Key.Observaciones,
                    EmpresaNombre = f.Key.EmpresaNombre,
                    NroRegImpositivoSucursal = f.Key.NroRegImpositivoSucursal,
                    CajeroNumero = f.Key.CajeroNumero,
                    CajeroNombre = f.Key.CajeroNombre,
                    CajeroApellido = f.Key.CajeroApellido,
                    CajaAcumulaNombre = f.Key.CajaAcumulaNombre,
                    IDCajaAcumula = f.Key.IDCajaAcumula,
                    SucursalTelefono1 = f.Key.SucursalTelefono1,
                    SucursalTelefono2 = f.Key.SucursalTelefono2,
                    SucursalCodigoValidacionTC = f.Key.SucursalCodigoValidacionTC,
                    FacturaAnulacionSerieInterna = f.Key.FacturaAnulacionSerieInterna,
                    FacturaAnulacionNumeroInterno = f.Key.FacturaAnulacionNumeroInterno,
                    ValorCotizacion = f.Key.ValorCotizacion,
                    OrdenCompraCliente = f.Key.OrdenCompraCliente,
                    TipoDocumentoEsDevolucion = this.tiposDocumento[f.Key.IDTipoDocumento].EsDevolucion,
                    TipoDocumentoModo = this.tiposDocumento[f.Key.IDTipoDocumento].Modo,
                    POSNumero = f.Key.POSNumero,
                    SucursalNroRegistroImpositivo = f.Key.EmpresaNroRegistroImpositivo,
                    _Lineas = (from x in f
                               where x.LineaID > 0
                               select lineaFactura(x)).Distinct(),
                    _AllMediosPago = (from x in f
                                      where x.MedioPagoID > 0
                                      select facturaMedioPago(x)).Distinct(),
                    TerminoPagoIDTerminoPago = f.Key.TerminoPagoIDTerminoPago,
                    TerminoPagoTerminoPagoCodigo = f.Key.TerminoPagoTerminoPagoCodigo,
                    TerminoPagoTerminoPagoNombre = f.Key.TerminoPagoTerminoPagoNombre,
                    TerminoPagoIDMoneda = f.Key.TerminoPagoIDMoneda
                };

                // The mapper's own members are only read here, so each call returns a new object
                // built solely from the group and the lookups.
                return items;
            }
        #endregion
        }
    }
}
