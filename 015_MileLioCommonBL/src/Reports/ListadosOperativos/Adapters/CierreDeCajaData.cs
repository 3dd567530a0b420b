/*
 * Data holder for the cash-closing report. Only ValoresArqueados is created with the object; every
 * other list stays null until a caller sets it. PrintCierreZ reads TipoArqueoTxt, CierreActual and
 * ValoresArqueados.
 */
using System;
using System.Collections.Generic;
using MileLio.Entities;

namespace MileLio.Reports.ListadosOperativos.Adapters
{
    /// <summary>
    /// Everything the cash-closing report prints.
    /// </summary>
    public class CierreDeCajaData
    {
        /// <summary>
        /// May be null. PrintCierreZ then prints the header without a date.
        /// </summary>
        public ArqueoCaja CierreActual { get; set; }
        public ArqueoCaja AperturaActual { get; set; }
        public List<VW_Movimientos_Caja> Movimientos { get; set; }
        public List<CierreCajaControlFormularioData> ControlFormulatrios { get; set; }
        public List<CierreCajaResumenIVAData> ResumenIVA { get; set; }
        public List<CierreCajaResumenVentaData> ResumenVentaCredito { get; set; }
        public List<CierreCajaResumenVentaData> ResumenVentaContado { get; set; }
        public List<CierreCajaResumenVentaData> ResumenRecibos { get; set; }
        public List<CierreCajaResumenTC> ResumenTC { get; set; }
        /// <summary>
        /// Read-only and never null, so callers fill it by adding items. Each item becomes one
        /// printed line in PrintCierreZ.
        /// </summary>
        public List<CierreDeCajaValorArqueado> ValoresArqueados { get; } = new List<CierreDeCajaValorArqueado>();
        public List<MonedaCotizacion> Cotizaciones { get; set; }
        public Moneda MonedaLocal { get; set; }
        public string TipoArqueoTxt { get; set; }
        public string TipoArqueoAntTxt { get; set; }
        public bool IsApertura { get; set; }
        public bool IsCierre { get; set; }
    }
}
