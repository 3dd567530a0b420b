using System.Collections.Generic;
using System.Linq;
using System.Linq.Expressions;
using System.Web;
using System.Data.Objects;
using System.Transactions;

using MileLio.Entities;
using MileLio.Commons;
using MileLio.Commons.Interfaces;
using MileLio.Commons.Exceptions;
using MileLio.Commons.Utils;
using Microsoft.Extensions.Logging;
using MileLio.Common.BL;
using MileLio.AsientosCommon;

namespace MileLio.Common.BL
{
    internal partial class AsientosMgr : BLManager
    {
        /// <summary>
        /// Entries of one cash session: the opening and closing counts and the exchange difference
        /// (whole session only), the register movements (one entry per document or day unless
        /// tipoAsientoGenerar limits them), each entry netted on cuentasQueNetean and rounded to 2
        /// decimals. Sales lines by management unit (configReglaUG, reglasUG) have no generator in
        /// this tree and are not added.
        /// </summary>
        private List<AsientoContable> GenerarAsiento(List<Moneda> monedas, ConfiguracionContableEmpresa configEmpresa, List<ConfiguracionContableTarjetaCredito> configTC,
            List<ConfiguracionContableUnidadGestion> configReglaUG, List<TipoMovimientoCajaEmpresa> configTMC, List<TipoMedioPagoEmpresa> configTMP,
            List<ConfiguracionContableVale> confCbleValeEmpresa, List<ImpuestoEmpresa> confCbleImpuestoEmpresa, List<ConfContableEmpresaGen> confCeEmpr,
            Impuesto impuestoIvaEmpr, List<UnidadGestion> reglasUG, ArqueoCaja cierreCaja, ArqueoCaja apertura, List<string> cuentasQueNetean, Moneda monedaEmpr,
            int maxDifRedondeoInternoAutomatico, TipoAsientoGenerar tipoAsientoGenerar, string logFile, long? idDocumentoGenerar, bool eliminarAsientosVacios)
        {
            var asiento = new AsientoContable(cierreCaja.ID, apertura.Fecha, cierreCaja.Caja.Sucursal.Codigo);
            var asientos = new Dictionary<string, AsientoContable> { { "CIERRE", asiento } };
            var movimientos = Context.MovimientoCajaSet.Include(x => x.TipoMovimientoCaja).Include(x => x.Moneda)
                .Where(x => x.IDArqueoApertura == apertura.IDArqueoCaja && (idDocumentoGenerar == null || x.IDDocumento == idDocumentoGenerar)).ToList();
            if (idDocumentoGenerar == null)
            {
                AgregarLineasAsientoRendicion(configTC, confCbleValeEmpresa, configTMP, configTMC, confCbleImpuestoEmpresa, apertura, cierreCaja, asiento, configEmpresa, impuestoIvaEmpr);
                AgregarLineasDifCambio(apertura, cierreCaja, asiento, movimientos, configEmpresa, monedaEmpr, confCeEmpr);
            }
            AgregarLineasMovimientosDeCaja(asientos, movimientos, configTC, confCbleValeEmpresa, configTMP, configTMC, confCbleImpuestoEmpresa, configEmpresa, impuestoIvaEmpr, cierreCaja, tipoAsientoGenerar);
            foreach (var a in asientos.Values)
            {
                a.SumarizarLineas(cuentasQueNetean);
                a.RedondearLineas(2);
                if (eliminarAsientosVacios) a.EliminarLineasEnCero();
            }
            LogLine(StringUtils.FormatString("{0} movimientos, {1} asientos", movimientos.Count, asientos.Count), logFile);
            return asientos.Values.Where(a => !eliminarAsientosVacios || a.Lineas.Any()).ToList();
        }
    }
}
