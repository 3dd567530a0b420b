/*
 * Turns receipt installment payments into selection rows and decides whether a product needs or
 * withholds electronic invoicing. It also filters invoices through a single query with many
 * optional filters, projects them into AllFactura rows, and runs an arqueo data-warehouse lookup
 * inside a transaction. Two static helpers round an installment cap and build a payload
 * dictionary. The electronic-invoicing checks join an IVA-condition test with a stored-procedure
 * lookup. The query helper reads filters from the QueryContainer it is given and runs against that
 * container's connection.
 */
#region

using DevExpress.XtraPrinting.Shape;
using FacturacionElectronica_Facturante;
using MileLio.Commons.Business;
using MileLio.Commons.Business.Business;
using MileLio.Commons.Business.CommonsRules;
using MileLio.Commons.Business.QueryExtensions;
using MileLio.Commons.Commons.BL;
using MileLio.Commons.Commons.BL.SessionHandling;
using MileLio.Commons.Utils;
using MileLio.Entities;
using MileLio.Entities.DigitalInvoice;
using MileLio.Entities.EventLog;
using MileLio.Entities.Extensions;
using MileLio.Entities.LoyaltyPoints;
using MileLio.Entities.Manufacturing;
using MileLio.Entities.ReciboSelectionData;
using MileLio.Entities.Rules;
using MileLio.Entities.Rules.Results;
using MileLio.Entities.Stock;
using MileLio.Entities.TarjetaCredito;
using IPoint.Reports.Documentos.Facturas;
using IPoint.Reports.Documentos.Facturas.Remitos;
using IPoint.Reports.ListadosOperativos.Adapters;
using IPoint.Reports.ListadosOperativos.Sucursal;
using ParserReglas.Parser;
using System;
using System.Collections.Generic;
using System.Data;
using System.Data.Entity;
using System.Linq;
using MileLio.Common.BL.Validation;
using MileLio.Common.BL.Business;
using MileLio.Entities.AnchoredLimits;
using MileLio.Entities.Distribution;
using Microsoft.Extensions.Logging;
using MileLio.Common.BL.Utils;
using MileLio.Commons.Connections;
using Identificacion_Facturante_V4_2;

#endregion

namespace MileLio.Common.BL
{
  public partial class FacturacionCommonMgr : BLManager
  {
    #region Implementación de las prestaciones de acceso a datos

    #region Medios de pago

    #endregion
    #region Ingreso de Facturas

    #endregion

    #region Modificación de Facturas

    #endregion

    #region Reimpresión de Facturas (NO IMPLEMENTADO)

    #endregion

    #region Pre Impresión de Facturas

    #endregion

    #region Emisión de Facturas

    #endregion

    #region Anulación de Facturas

    #endregion

    #region Selección de Facturas

    #endregion

    #region Adaptación de Factura a ReciboDocumentoPago

    /// <summary>
    /// Maps a purchase installment (VencimientoCompra and its FacturaCompra) into a selection row
    /// flagged EsVencimiento. Most fields fall back when FacturaCompra is missing: null date, empty
    /// series, long.MinValue number and empty type name. DocuemntoPagoID, Cuota and TotalCuotas
    /// read VencimientoCompra directly, and MonedaSimbolo reads VencimientoCompra.FacturaCompra.
    /// Callers must therefore pass a payment whose VencimientoCompra is set.
    /// </summary>
    public ReciboDocumentoPagoSelectionData ToDocumentoPagoSelectionData(ReciboVencimientoPago y)
    {
      return new ReciboDocumentoPagoSelectionData()
      {
        EsVencimiento = true
        , FechaDocumento = y.VencimientoCompra != null && y.VencimientoCompra.FacturaCompra != null ? (DateTime?)y.VencimientoCompra.FacturaCompra.FechaDocumento : null
        , IDReciboDocumentoPago = y.IDReciboVencimientoPago
        , IDRecibo = y.IDRecibo
        , DocuemntoPagoID = y.VencimientoCompra.IDFacturaCompra
        , SerieInterna = y.VencimientoCompra != null && y.VencimientoCompra.FacturaCompra != null ? y.VencimientoCompra.FacturaCompra.SerieInterna : string.Empty
        , NumeroInterno = y.VencimientoCompra != null && y.VencimientoCompra.FacturaCompra != null ? y.VencimientoCompra.FacturaCompra.NumeroInterno : long.MinValue
        , MontoPago = y.MontoPago
        , ImporteDescuento = y.ImporteDescuento
        , ValorCotizacion = y.ValorCotizacion
        , TipoDocumentoNombre = (y.VencimientoCompra != null && y.VencimientoCompra.FacturaCompra != null && y.VencimientoCompra.FacturaCompra.TipoDocumento != null) ? y.VencimientoCompra.FacturaCompra.TipoDocumento.Nombre : string.Empty
        , MontoTotal = y.VencimientoCompra != null ? y.VencimientoCompra.Monto : decimal.Zero
        , MonedaSimbolo = y.VencimientoCompra.FacturaCompra != null && y.VencimientoCompra.FacturaCompra.Moneda != null ? y.VencimientoCompra.FacturaCompra.Moneda.Simbolo : null
        , Cuota = y.VencimientoCompra.Cuota
        , TotalCuotas = y.VencimientoCompra.TotalCuotas
      };
    }

    /// <summary>
    /// Maps a sales installment (Vencimiento and its Factura) with every field guarded. With no
    /// Vencimiento the row gets ID -1, number 0, total zero and zero installments. With no Factura
    /// or no type, the name becomes "Documento de otra Sucural". MontoTotal takes MontoConSigno, so
    /// the sign stored on the installment carries into the row.
    /// </summary>
    public ReciboDocumentoPagoSelectionData ToDocumentoPagoSelectionData(ReciboVencimientoPago y, Dictionary<long, TipoDocumento> tiposDocumento, long[] idsPlanPago)
    {
      return new ReciboDocumentoPagoSelectionData()
      {
        EsVencimiento = true
        , FechaDocumento = y.Vencimiento != null && y.Vencimiento.Factura != null ? (DateTime?)y.Vencimiento.Factura.FechaDocumento : null
        , IDReciboDocumentoPago = y.IDReciboVencimientoPago
        , IDRecibo = y.IDRecibo
        , DocuemntoPagoID = y.Vencimiento != null ? y.Vencimiento.IDFactura : -1
        , SerieInterna = y.Vencimiento != null && y.Vencimiento.Factura != null ? y.Vencimiento.Factura.SerieInterna : string.Empty
        , NumeroInterno = y.Vencimiento != null && y.Vencimiento.Factura != null ? y.Vencimiento.Factura.NumeroInterno : 0
        , MontoPago = y.MontoPago
        , ImporteDescuento = y.ImporteDescuento
        , ValorCotizacion = y.ValorCotizacion
        , TipoDocumentoNombre = y.Vencimiento != null && y.Vencimiento.Factura != null && y.Vencimiento.Factura.TipoDocumento != null ? y.Vencimiento.Factura.TipoDocumento.Nombre : "Documento de otra Sucural"
        , MontoTotal = y.Vencimiento != null ? y.Vencimiento.MontoConSigno : decimal.Zero
        , MonedaSimbolo = y.Vencimiento != null && y.Vencimiento.Factura != null && y.Vencimiento.Factura.Moneda != null ? y.Vencimiento.Factura.Moneda.Simbolo : null
        , Cuota = y.Vencimiento != null ? y.Vencimiento.Cuota : 0
        , TotalCuotas = y.Vencimiento != null ? y.Vencimiento.TotalCuotas : 0
      };
    }

    #endregion

    #region Facturación electrónica

    /// <summary>
    /// Because &amp;&amp; short-circuits, the stored-procedure lookup in ProductoRequiereFEBy only
    /// runs when the IVA condition for the invoice and document type holds.
    /// </summary>
    public bool ProductoRequiereFacturacionElectronica(ProductoClass pc, FacturaClass fc, TipoDocumentoClass tdc)
    {
      return IsCondicionIVADocElectronico(fc, tdc) && ProductoRequiereFEBy(pc);
    }

    /// <summary>
    /// Same rule as the ProductoClass overload, except the retention lookup is keyed by the SKU's
    /// IDSKU.
    /// </summary>
    public bool ProductoRequiereFacturacionElectronica(SKU sku, FacturaClass fc, TipoDocumentoClass tdc)
    {
      return IsCondicionIVADocElectronico(fc, tdc) && ProductoRequiereFEBy(sku);
    }

    /// <summary>
    /// Uses the entity-based IVA check for a customer and document type instead of the class-based
    /// one. The product flag is again evaluated only when that check passes.
    /// </summary>
    public bool ProductoRequiereFacturacionElectronica(SKUEmpresa sku, MileLio.Entities.Customer cliente, TipoDocumento tipoDocumento)
    {
      return IsCondicionIVADocumentoElectronico(cliente, tipoDocumento) && ProductoRequiereFEBy(sku);
    }

    /// <summary>
    /// Yields true only when the product's first returned row has valorIDTipoRetencion equal to 2.
    /// An IDProducto of -1 returns false without touching the database. An empty result set also
    /// gives false. A DBNull in that column would make Convert.ToInt64 throw InvalidCastException.
    /// </summary>
    private bool ProductoRequiereFEBy(ProductoClass pc)
    {
      DataSet ds = new DataSet();
      bool bRes;

      if (pc.IDProducto != -1)
      {
        ds = GeneralDB.GetAll("sp_select_rpt_b_eFactRemClass_valor_IDTipoRetencion_by_ID",
          new SqlStatement("@IDProducto", pc.IDProducto));

        // Only row 0 is examined; any further rows the procedure returns are ignored.
        if (ds.Tables[0].Rows.Count > 0)
          bRes = (Convert.ToInt64(ds.Tables[0].Rows[0]["valorIDTipoRetencion"]) == 2);
        else
          bRes = false;// no tiene valor seteado. no es el caso, se controla por afuera
      }
      else
        bRes = false;

      return bRes;
    }


    /// <summary>
    /// Mirrors the ProductoClass version, querying by IDSKU. An IDSKU of -1 skips the call and
    /// returns false.
    /// </summary>
    private bool ProductoRequiereFEBy(SKU sku)
    {
      DataSet ds = new DataSet();
      bool bRes;

      if (sku.IDSKU != -1)
      {
        ds = GeneralDB.GetAll("sp_select_rpt_b_eFactRemClass_valor_IDTipoRetencion_by_IDSKU",
          new SqlStatement("@IDSKU", sku.IDSKU));

        // As above, the first row decides: a value of 2 gives true and any other value gives
        // false.
        if (ds.Tables[0].Rows.Count > 0)
          bRes = (Convert.ToInt64(ds.Tables[0].Rows[0]["valorIDTipoRetencion"]) == 2);
        else
          bRes = false;// no tiene valor seteado. no es el caso, se controla por afuera
      }
      else
        bRes = false;

      return bRes;
    }

    /// <summary>
    /// Calls the same two checks as the SKUEmpresa overload of
    /// ProductoRequiereFacturacionElectronica, but negates the IVA condition. Both methods need the
    /// product flag and differ only in that condition. Here the product lookup runs only when the
    /// IVA condition fails.
    /// </summary>
    public bool ProductoRetieneFacturacionElectronica(SKUEmpresa sku, MileLio.Entities.Customer cliente, TipoDocumento tipoDocumento)
    {
      return !IsCondicionIVADocumentoElectronico(cliente, tipoDocumento) && ProductoRequiereFEBy(sku);
    }
    #endregion

    #region Representaciones Impresas

    #endregion

    #region Medios de Pago

    /// <summary>
    /// The id is not consulted. Every call yields Success true with Data null, so callers must
    /// handle a null Data.
    /// </summary>
    public IndividualTransactionResult SelectFacturaMediosPagoByID(long id)
    {
      return new IndividualTransactionResult()
      {
        Success = true,
        Data = null
      };
    }

    #endregion

    #endregion

    #region [Límites acolazados]


    /// <summary>
    /// Builds the invoice list in three steps. It first resolves an optional numeric-sequence range
    /// and reads the order-number and SKU text filters. It then applies one combined predicate on
    /// the container's connection. Finally it projects each match into AllFactura. Cancelled
    /// invoices are always excluded. When suspendidas is null or false only non-suspended invoices
    /// pass; when it is true only suspended ones do.
    /// </summary>
    private List<AllFactura> QueryFacturas(QueryContainer container, EntityID<Cliente> idCliente, EntityID<Proveedor> idProveedor)
    {
      // A null pos leaves idPOSCaja null, and the predicate then compares the POS column with
      // itself, disabling that filter.
      long? idPOSCaja = container.pos?.ID;
      List<long> numerosSecuencia = null;
      if (container.queryData != null)
      {
        // Only the first Nombre filter on the sequence table is used; the loop breaks after it
        // whether or not rows came back.
        foreach (Tuple<QueryColumn, QueryOperator> qD in container.queryData.QueryWhereData)
        {
          if (qD.Item1.TableName == QueryColumn.Table_SECUENCIA_NUMERICA && qD.Item1.ColumnName == "Nombre")
          {
            // The operator is cast to ValueQueryOperator, so any other operator type here throws
            // InvalidCastException.
            System.Data.DataSet ds = Factory.SecuenciaNumericaManager.SelectByNombre(((ValueQueryOperator)qD.Item2).Value);
            // With no matching rows, numerosSecuencia stays null and the sequence-range condition
            // is skipped entirely.
            if (ds.Tables[0].Rows.Count > 0)
            {
              numerosSecuencia = new List<long>();
              foreach (System.Data.DataRow row in ds.Tables[0].Rows)
              {
                // Unboxing with (long) requires the NUMERO column to hold Int64 values; a boxed
                // int would throw InvalidCastException.
                numerosSecuencia.Add((long)row["NUMERO"]);
              }
            }
            break;
          }
        }
      }
      // When no OrdenCompraCreditos operator is present the order-number condition is dropped;
      // otherwise invoices must match its Value exactly.
      var ordenCompraOperator = container.queryData?.GetQueryOperator(QueryColumn.Table_FACTURA, "OrdenCompraCreditos");
      string ordenCompraCreditos = ordenCompraOperator == null ? null : ((ValueQueryOperator)ordenCompraOperator).Value;
      string skuTexto = container.queryData?.GetStockInfoText(QueryColumn.Table_FACTURA, "SKU/Codigo/Nombre");
      // Whitespace-only text disables the SKU filter. The comparison itself uses the untrimmed
      // text, so " ABC" only matches a code or name of exactly " ABC".
      bool filtrarSku = skuTexto != null && skuTexto.Trim() != string.Empty;
      // Each optional filter has the form column == (param == null ? column : param), so a null
      // parameter turns that test into a self-comparison. The sequence bounds come from the first
      // and last rows, and either number may satisfy each bound. With bounds 100 and 200,
      // NumeroInterno 50 with NumeroPreImpreso 120 passes, because 120 >= 100 and 50 <= 200. The
      // serieInterna filter accepts either series column. esVenta is tested against tipoDoc, not
      // the invoice: esVenta false with a sale document type returns no rows.
      List<AllFactura> result = container.conexion.Facturas.Where(fac =>
         (fac.Cancelada == null || fac.Cancelada == false) &&
         (fac.CreatedOnPOS_PuntoDeVentaCaja.ID == (idPOSCaja == null ? fac.CreatedOnPOS_PuntoDeVentaCaja.ID : idPOSCaja)) &&
         (fac.Suspendida == ((container.suspendidas == null || container.suspendidas == false) ? false : container.suspendidas)) &&
         (fac.IDCajaAcumula == ((container.caja == null) ? fac.IDCajaAcumula : container.caja.ID)) &&
         (fac.CreatedOnPOS_Sucursal.ID == ((container.idSucursal == null) ? fac.CreatedOnPOS_Sucursal.ID : container.idSucursal.ID)) &&
         (fac.IDTipoDocumento == ((container.tipoDoc == null) ? fac.IDTipoDocumento : container.tipoDoc.ID)) &&
         (container.tipoDoc == null || container.tipoDoc.TipoFactura == null || fac.TipoFactura == container.tipoDoc.TipoFactura) &&
         (fac.IDMoneda == ((container.moneda == null) ? fac.IDMoneda : container.moneda.ID)) &&
         (container.esVenta == null || container.tipoDoc == null || container.esVenta.Value == ((container.tipoDoc.TipoFactura != TipoFactura.Compra) && (container.tipoDoc.EsRemito == false))) &&
         (fac.IDCliente == ((container.cliente == null) ? fac.IDCliente : container.cliente.ID)) &&
         (fac.Fecha >= container.fechaDesde) &&
         (fac.Fecha <= container.fechaHasta) &&
         ((fac.SerieInterna == ((container.serieInterna == null) ? fac.SerieInterna : container.serieInterna)) || (fac.SeriePreImpresa == ((container.serieInterna == null) ? fac.SeriePreImpresa : container.serieInterna))) &&
         (numerosSecuencia == null ||
            (fac.NumeroInterno >= (numerosSecuencia.First()) || fac.NumeroPreImpreso >= (numerosSecuencia.First())) &&
            ((fac.NumeroInterno <= (numerosSecuencia.Last())) || (fac.NumeroPreImpreso <= (numerosSecuencia.Last())))
         ) &&
         ((container.numeroInterno == null) || (fac.NumeroInterno == (long)container.numeroInterno)) &&
         (fac.SeriePreImpresa == ((container.seriePreImpresa == null) ? fac.SeriePreImpresa : container.seriePreImpresa)) &&
         ((container.numeroPreImpreso == null) || (fac.NumeroPreImpreso == (long)container.numeroPreImpreso)) &&
         (fac.Manual == ((container.manual == null) ? fac.Manual : (bool)container.manual)) &&
         ((container.idUsuarioVendedor == null) || fac.CreatedOnPOS_PuntoDeVentaCaja.IDUsuario == (long)container.idUsuarioVendedor.ID) &&
         ((fac.IDProveedor == idProveedor) || idProveedor == null) &&
         ((fac.IDCliente == idCliente) || idCliente == null) &&
         ((fac.OrdenCompraCliente == ordenCompraCreditos) || ordenCompraOperator == null) &&
         ((fac.IDTerminoPago == ((container.idIDTerminoPago == null) ? fac.IDTerminoPago : container.idIDTerminoPago)) || container.idIDTerminoPago == null) &&
         (filtrarSku ? fac.FacturaLineas.Any(l => l.SKU.SKU_CODIGO == skuTexto ||
         l.SKU.SKU_NOMBRE == skuTexto) : true) &&
         (!container.intervenidaShopping.HasValue || (fac.IntervenidaShopping == (bool)container.intervenidaShopping)))
                               .Select(fac => new AllFactura()
                               {
                                 LimitesAcolazados = new List<LimitesAcolazados>(fac.LimitesAcolazados),
                                 IdFactura = fac.ID,
                                 IdArqueoApertura = fac.IDArqueoApertura ?? -1,
                                 VersionApp = fac.VersionApp,
                                 Direccion = fac.Direccion,
                                 EmisorNumeroDeRegistroImpositivo = fac.EmisorNumeroDeRegistroImpositivo,
                                 EmisorEmpresa = fac.EmisorEmpresa,
                                 IdProveedor = fac.IDProveedor,
                                 ProveedorNombre = fac.Proveedor.LegalNombre,
                                 ProveedorCodigo = fac.Proveedor.Codigo,
                                 FechaDocumento = fac.FechaDocumento,
                                 FechaImpresion = fac.FechaImpresion,
                                 IdMoneda = fac.IDMoneda,
                                 SerieInterna = fac.SerieInterna,
                                 NumeroInterno = fac.NumeroInterno,
                                 SucursalNombre = fac.CreatedOnPOS_Sucursal.Nombre,
                                 IdTipoDocumento = fac.IDTipoDocumento,
                                 DescuentoIncondicional1 = fac.DescuentoIncondicional1,
                                 DescuentoIncondicional2 = fac.DescuentoIncondicional2,
                                 DescuentoIncondicional3 = fac.DescuentoIncondicional3,
                                 DescuentoCondicional1 = fac.DescuentoCondicional1,
                                 DescuentoCondicional2 = fac.DescuentoCondicional2,
                                 DescuentoCondicional3 = fac.DescuentoCondicional3,
                                 Monto = fac.Monto,
                                 TotalImpuestos = fac.TotalImpuestos,
                                 TotalDescuentosIncluido = fac.TotalDescuentosIncluido,
                                 TotalNetoSinImpuestos = fac.TotalNetoSinImpuestos,
                                 TotalFinalIncluido = fac.TotalFinalIncluido,
                                 PendienteRedondeo = fac.PendienteRedondeo,
                                 Recargo = fac.Recargo,
                                 UltimaReimpresion = fac.UltimaReimpresion,
                                 Observaciones = fac.Observaciones,
                                 EmpresaNombre = fac.CreatedOnPOS_Sucursal.Empresa.Nombre,
                                 EmpresaNroRegistroImpositivo = fac.CreatedOnPOS_Sucursal.Empresa.NumeroDeRegistroImpositivo,
                                 CajeroNumero = fac.CreatedOnPOS_PuntoDeVentaCaja.Usuario.Numero,
                                 CajeroNombre = fac.CreatedOnPOS_PuntoDeVentaCaja.Usuario.Nombre,
                                 CajeroApellido = fac.CreatedOnPOS_PuntoDeVentaCaja.Usuario.Apellido,
                                 POSNumero = fac.CreatedOnPOS_PuntoDeVentaCaja.Numero,
                                 CajaAcumulaNombre = fac.Caja.Nombre,
                                 IdCajaAcumula = fac.IDCajaAcumula,
                                 SucursalTelefono1 = fac.CreatedOnPOS_Sucursal.Telefono1,
                                 SucursalTelefono2 = fac.CreatedOnPOS_Sucursal.Telefono2,
                                 SucursalCodigoValidacionTC = fac.CreatedOnPOS_Sucursal.TC_CodigoValidacion,
                                 FacturaAnulacionSerieInterna = fac.FacturaQueAnula.SerieInterna,
                                 FacturaAnulacionNumeroInterno = fac.FacturaQueAnula.NumeroInterno,
                                 ValorCotizacion = fac.ValorCotizacion,
                                 OrdenCompraCliente = fac.OrdenCompraCliente,
                                 TerminoPagoIDTerminoPago = (container.fetch == null || container.fetch.Value == FetchData.Simple) ? default(long?) : fac.TerminoPago == null ? default(long?) : fac.TerminoPago.ID,
                                 TerminoPagoTerminoPagoCodigo = (container.fetch == null || container.fetch.Value == FetchData.Simple) ? default(string) : fac.TerminoPago == null ? default(string) : fac.TerminoPago.Codigo,
                                 TerminoPagoTerminoPagoNombre = (container.fetch == null || container.fetch.Value == FetchData.Simple) ? default(string) : fac.TerminoPago == null ? default(string) : fac.TerminoPago.Nombre,
                                 TerminoPagoIDMoneda = (container.fetch == null || container.fetch.Value == FetchData.Simple) ? default(long?) : fac.TerminoPago == null ? default(long?) : fac.TerminoPago.IDMoneda
                               })
                              .ToList();

      // ToList has already executed the query, so the caller receives materialized rows. Each row
      // carries its own LimitesAcolazados list. TerminoPago fields stay null unless fetch is set
      // to something other than Simple.
      return result;
    }

    #endregion

    #region ArqueoDataWarehouse

    /// <summary>
    /// Runs DataWarehouseSelectByID inside Transaction and returns its result. Only id, sucursal
    /// and usuario reach the lookup, with null as its second argument.
    /// </summary>
    private IndividualResult ArqueoDWAttendTransaction(EntityID<ArqueoCaja> id, DateTime fechaDesde, DateTime fechaHasta, TipoArqueo? tipo, Sucursal sucursal, Caja caja, Usuario usuario)
    {
      return Transaction<IndividualResult>((conn) =>
      {
        return DataWarehouseSelectByID(id, null, sucursal, usuario);
      });
    }

    #endregion

    #region

    /// <summary>
    /// Takes the absolute value first and then rounds to two places away from zero, so the sign is
    /// lost. For a regular document with total 1000.005 and autm 200: 800.005 rounds to 800.01. For
    /// a credit or debit note, autm is ignored: -150.125 becomes 150.13.
    /// </summary>
    public static decimal GetMaxVencimiento(bool isNotaCreditoDebito, decimal docTotalFinalIVAIncl, decimal autm)
    {
      return Decimal.Round(isNotaCreditoDebito ? System.Math.Abs(docTotalFinalIVAIncl) : System.Math.Abs(docTotalFinalIVAIncl - autm), 2, MidpointRounding.AwayFromZero);
    }

    #endregion

    #region

    /// <summary>
    /// Fills exactly four fixed keys. Null arguments are stored as null entries rather than
    /// omitted, so consumers always find every key present.
    /// </summary>
    public static Dictionary<string, object> CreateGetDocumentosPayload(string caja, string numeroDocumento, int? moneda, long? idCliente)
    {
      Dictionary<string, object> aData = new Dictionary<string, object>();
      aData["Caja"] = caja;
      aData["NumeroDocumento"] = numeroDocumento;
      aData["Moneda"] = moneda;
      aData["IDCliente"] = idCliente;

      return aData;
    }
    #endregion
  }
}
