/*
 * One loyalty-card movement row: client, branch, source document, card, points and running
 * balance. The derived properties split Puntos into Debe and Haber, count days left before expiry,
 * join document series and number, and map the numeric movement type to a label.
 */
using System;

using MileLio.Commons;
using MileLio.Commons.Utils;
using MileLio.Commons.Exceptions;


namespace MileLio.Entities
{
  public class MovimientoFidelizacionSelectionData : EntitySelectionData<MovimientoFidelizacion>
  {
    #region Propiedades

    public long ID { get; set; }
    public string EmpresaNombre { get; set; }
    public string ClienteRUT { get; set; }
    public long IDCliente { get; set; }
    public string FullNombre { get; set; }
    public DateTime Fecha { get; set; }
    public DateTime? FechaVencimiento { get; set; }
    /// <summary>
    /// Whole days from today until FechaVencimiento, negative once it has passed. For example,
    /// expiry 10 days ahead gives 10. Null when there is no expiry date.
    /// </summary>
    public int? DiasRestanteVencimiento
    {
      get
      {
        if (this.FechaVencimiento.HasValue)
        {
          return (this.FechaVencimiento.Value - DateTime.Today).Days;
        }
        return null;
      }
    }

    public long? IDSucursal { get; set; }
    public string Sucursal { get; set; }
    public string Moneda { get; set; }
    public string MonedaSimbolo { get; set; }
    public string TipoDocumento { get; set; }
    public long? IDDocumento { get; set; }
    public string SerieDocumento { get; set; }
    public long? NroDocumento { get; set; }
    /// <summary>
    /// Joins series and number, for example "A - 123". Gives an empty string when NroDocumento is
    /// null, even if a series is set.
    /// </summary>
    public string SerieNroDocumento
    {
      get 
      {
        if (this.NroDocumento.HasValue)
          return SerieDocumento + " - " + NroDocumento.ToString();
        else
          return "";
      }
    }
    public long IDTarjetaFidelizacion { get; set; }
    public long NroTarjetaFidelizacion { get; set; }
    public string NombreTarjetaFidelizacion { get; set; }
    public decimal? ImporteConversion { get; set; }
    public decimal Puntos { get; set; }
    /// <summary>
    /// Debe keeps the negative sign, so Puntos -50 gives Debe -50 and Haber 0, while Puntos 80
    /// gives Debe 0 and Haber 80.
    /// </summary>
    public decimal Debe { get { return this.Puntos < 0 ? this.Puntos : 0; } }
    public decimal Haber { get { return this.Puntos > 0 ? this.Puntos : 0; } }
    public decimal Saldo { get; set; }
    public string Observaciones { get; set; }
    /// <summary>
    /// Public field holding the movement type code that TipoMovimiento turns into a label. It
    /// defaults to 0, which reads as "GENERACIÓN".
    /// </summary>
    public int tTipoMovimiento = 0;
    public string TipoMovimiento
    {
      get
      {
        // Codes 0 to 3 have labels. Any other value yields "TIPO_MOV_NO_DEFINIDO" instead of
        // throwing.
        switch (tTipoMovimiento)
        {
          case 0: return "GENERACIÓN";
          case 1: return "CANJE";
          case 2: return "PUNTOS VENCIDOS";
          case 3: return "SALDO ANTERIOR";
          default:
            return "TIPO_MOV_NO_DEFINIDO";
        }
      }
    }

    #endregion
  }
}
