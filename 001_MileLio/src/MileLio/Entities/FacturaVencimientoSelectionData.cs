/*
 * Describes one installment of an invoice's payment schedule, with its amounts and due,
 * default-interest and settled dates. The stored dates and amounts feed derived values:
 * installment label, days overdue, days counted toward default interest, pending amount (signed
 * for returns) and month labels. Overdue status comes from
 * FacturaVencimiento.CalcularDiasAtrasoActual, and the other lateness properties build on it.
 */
using System;

using MileLio.Commons;
using MileLio.Commons.Utils;
using MileLio.Commons.Exceptions;


namespace MileLio.Entities
{
  public class FacturaVencimientoSelectionData : EntitySelectionData<FacturaVencimiento>
  {
    #region Propiedades
    public long IDFactura { get; set; }
    public bool FacturaEsDevolucion { get; set; }
    public decimal TotalCuotas { get; set; }
    public decimal Cuota { get; set; }
    public decimal Monto { get; set; }
    public decimal MontoPago { get; set; }
    public DateTime FechaVencimiento { get; set; }
    public System.Nullable<DateTime> FechaGeneracionDeMora { get; set; }
    public System.Nullable<DateTime> FechaSaldado { get; set; }
    /// <summary>
    /// Shows the installment as Cuota over TotalCuotas. For example Cuota 3 and TotalCuotas 6 give
    /// "3/6".
    /// </summary>
    public string NroCuotaString
    {
      get { return MileLio.Commons.Utils.StringUtils.FormatString("{0}/{1}", Cuota, TotalCuotas); }
    }
    public int DiasAtrasoActual
    {
      get { return FacturaVencimiento.CalcularDiasAtrasoActual(FechaSaldado, FechaVencimiento); }
    }
    /// <summary>
    /// Returns 0 unless DiasAtrasoActual is positive. Otherwise it counts whole days from the
    /// reference date to today, with the fraction dropped toward zero. For example, a due date 15
    /// days ago with no default-interest date gives 15.
    /// </summary>
    public int DiasAtrasadoParaGenerarMora
    {
      get
      {
        if (DiasAtrasoActual > 0)
        {
          var fechaReferencia = this.FechaGeneracionDeMora.HasValue ? this.FechaGeneracionDeMora.Value : this.FechaVencimiento; // la fecha de partida es la fecha de generación de mora o si no la fecha de vencimiento.
          double days = (DateTime.Today - fechaReferencia).TotalDays;
          return (int)Math.Truncate(days);
        }
        else
          return 0;
      }
    }
    /// <summary>
    /// Amount still owed on this installment. For example Monto 1000 and MontoPago 400 give 600.
    /// </summary>
    public decimal ImportePendiente
    {
      get { return Monto - MontoPago; }
    }
    /// <summary>
    /// Returns are reported negative, so the 600 above becomes -600 when FacturaEsDevolucion is
    /// true.
    /// </summary>
    public decimal ImportePendienteConSigno
    {
      get { return ImportePendiente * (FacturaEsDevolucion ? -1 : 1); }
    }
    public string MesVencimiento
    {
      get { return StringUtils.MonthName(FechaVencimiento.Month); }
    }
    public string AnoMesVencimiento
    {
      get
      {
        string ano = FechaVencimiento.Year.ToString();
        // Pads months below 10 with a leading zero, so month 3 gives "03" and month 11 gives "11".
        // The prefix is therefore always year followed by two month digits, which keeps it
        // sortable as text.
        string mes = FechaVencimiento.Month >= 10 ? FechaVencimiento.Month.ToString() : "0" + FechaVencimiento.Month.ToString();
        var textFormat = ano + mes;
        var resultado = string.Format("{0} - {1}",  textFormat, StringUtils.MonthName(FechaVencimiento.Month) );
        return resultado;
      }
    }
    /// <summary>
    /// True exactly when DiasAtrasoActual is positive. VencimientoAtrasadoString maps it to
    /// "Vencido" or "A Vencer".
    /// </summary>
    public bool VencimientoAtrasado
    {
      get { return DiasAtrasoActual > 0; }
    }
    public string VencimientoAtrasadoString
    {
      get { return this.VencimientoAtrasado ? "Vencido" : "A Vencer"; }
    }
    #endregion
  }
}
