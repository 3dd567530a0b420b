/*
 * One payment line of a receipt: payment type, currency, amount, and card, cheque or voucher
 * details. It implements IFacturaMedioPago and exposes several read-only aliases over its own
 * properties. The aliases cover voucher detection, description, installments and payment type, so
 * each alias always matches the property it reads. Card authorization text is produced only for
 * credit card payments.
 */
using System;
using System.Data.Sql;
using System.Data.SqlClient;
using System.Xml.Serialization;

using MileLio.Commons;
using MileLio.Commons.Utils;
using MileLio.Commons.Exceptions;
using MileLio.Commons.Interfaces;

namespace MileLio.Entities
{
  public class ReciboMedioPagoSelectionData : EntitySelectionData<ReciboMedioPago>, IFacturaMedioPago
  {
    #region Propiedades
    public ReciboSelectionData Recibo { get; set; }
    public long IDRecibo { get; set; }
    public MileLio.Commons.Utils.TipoMPago TipoMedioPago { get; set; }
    public string Moneda { get; set; }
    public string MonedaCodigo { get; set; }
    public decimal Monto { get; set; }
    public string Detalle { get; set; }
    /// <summary>
    /// Both vale flags read the same test: a ValeID above 0. A ValeID of 0 or below means the
    /// payment is not a voucher.
    /// </summary>
    public bool IsVale
    {
      get { return this.IsValeMedioPago; }
    }
    public bool IsValeMedioPago
    {
      get { return this.ValeID > 0; }
    }
    public long ValeID { get; set; }
    /// <summary>
    /// Alias of Detalle, so the description and the stored detail never differ.
    /// </summary>
    public string Descripcion
    {
      get { return this.Detalle; }
    }
    public bool EsTarjetaCredito
    {
      get { return this.TipoMedioPago == MileLio.Commons.Utils.TipoMPago.TarjetaCredito; }
    }
    public bool EsTarjetaFidelizacion
    {
      get { return this.TipoMedioPago == MileLio.Commons.Utils.TipoMPago.TarjetaFidelizacion; }
    }
    public decimal ValorCotizacion { get; set; }
    public System.Nullable<double> Dato3 { get; set; }
    public string TipoMedioPagoDesc { get; set; }
    public string TipoMedioPagoCodigo { get; set; }
    public string MonedaSimbolo { get; set; }
    public string NroTarjetaCredito { get; set; }
    public System.Nullable<bool> TarjetaCreditoAutorizacionExterna { get; set; }
    public System.Nullable<bool> TarjetaCreditoAutorizacionManual { get; set; }
    public System.Nullable<decimal> TarjetaCreditoMontoInteres { get; set; }
    /// <summary>
    /// Delegates to FacturaMedioPago.GetTipoVoucherTC with the two nullable authorization flags
    /// when the payment is a credit card. Other payment types give an empty string.
    /// </summary>
    public string TipoAutorizacion
    {
      get
      {
        if (this.TipoMedioPago == TipoMPago.TarjetaCredito)
          return FacturaMedioPago.GetTipoVoucherTC(TarjetaCreditoAutorizacionExterna, TarjetaCreditoAutorizacionManual);
        else
          return "";
      }
    }
    public string NroAutorizacion { get; set; }
    public string Lote { get; set; }
    public string NroDocumentoIdentidadCliente { get; set; }
    public string TitularTarjeta { get; set; }
    public string NumeroTicket { get; set; }
    public string TarjetaNombre { get; set; }
    public string TarjetaCreditoCodigo { get; set; }
    public string TarjetaCreditoCodComercio { get; set; }
    public string ChequeBanco { get; set; }
    public string ChequeSerie { get; set; }
    public string ChequeNumero { get; set; }
    public string ChequeTitular { get; set; }
    public int CuotasPlan { get; set; }
    /// <summary>
    /// TarjetaCreditoCuotas mirrors CuotasPlan, and TipoMPago mirrors TipoMedioPago, so only the
    /// underlying properties need to be set.
    /// </summary>
    public int TarjetaCreditoCuotas { get { return this.CuotasPlan; } }
    public TipoMPago TipoMPago
    {
      get { return this.TipoMedioPago; }
    }
    public bool TarjetaCreditoEsDebito { get; set; }
    public DateTime FechaCreacion { get; set; }
    public System.Nullable<DateTime> ChequeFecha { get; set; }
    #endregion
  }
}
