/*
 * Reads and changes cash-register records through the shared Context: it finds the latest cash
 * count of a register before a given time, changes the timestamp of an existing cash movement, and
 * builds a closing report from one count's print data.
 */
#region

using System;
using System.Collections.Generic;
using System.Data;
using System.Data.Objects;
using System.Linq;
using MileLio.Commons.Utils;
using MileLio.Entities;
using MileLio.Reports.ListadosOperativos;
using MileLio.Reports.ListadosOperativos.Adapters;

#endregion

namespace MileLio.Common.BL
{
    public partial class FacturacionCommonMgr : BLManager
    {
        #region Metodos Publicos



        public ArqueoCaja GetUltimoArqueoCajaAntesDeFecha(TipoArqueo? TipoArqueo, EntityID<Caja> caja, System.DateTime fecha)
        {
            // A null type becomes -1, which the query below treats as matching every count type.
            int tTipoArqueo = TipoArqueo == null ? -1 : (int)TipoArqueo;

            if (caja == null) throw new ArgumentNullException("Caja");

            // Fecha must be strictly earlier, so a count stamped exactly at fecha is skipped; the
            // newest earlier one wins, or null if none.
            ArqueoCaja arq = Context.ArqueoCajaSet.Include(x => x.Valores).Where(x => x.IDCaja == caja.ID && (tTipoArqueo == -1 || x.tTipoArqueo == tTipoArqueo) && x.Fecha < fecha).OrderByDescending(x => x.Fecha).FirstOrDefault();
            if (arq != null)
            {
                Context.LoadPropertiesIfNull(arq, x => x.Valores[0].TipoMedioPago, x => x.Valores[0].Moneda);

            }
            return arq;
        }


        internal void UpdateMovimientoCaja(EntityID<MovimientoCaja> IDMovimientoCaja, DateTime FechaHoraMovimiento)
        {
            if (IDMovimientoCaja == null)
                throw new ArgumentNullException("IDMovimientoCaja");
            MovimientoCaja mv;

            // First throws when no movement has this ID.
            mv = Context.MovimientoCajaSet.Where(x => x.IDMovimientoCaja == IDMovimientoCaja.ID).First();
            // Tracking starts before the assignment so the change is recorded; nothing is saved
            // here.
            mv.StartTracking();
            mv.FechaHora = FechaHoraMovimiento;
        }

        public CierreDeCajaReport CreateCierreCajaReport(EntityID<ArqueoCaja> arqueoID)
        {
            // The report's data source is a list holding this one count's data.
            var data = new List<CierreDeCajaData>() { CreateCierreCajaDataForPrintArqueo(arqueoID) };
            var report = new CierreDeCajaReport();
            report.DataSource = data;
            return report;
        }

        #endregion
    }
}
