/*
 * Checks that a manually entered invoice's number fits the date order of existing invoices with
 * the same branch, document type and internal series, when a branch parameter turns the check on.
 * Two queries run in turn, and the first conflict found raises a business exception naming that
 * invoice's series, number and date.
 */
using System.Linq;
using System.Linq.Expressions;
using MileLio.Commons.Exceptions;
using MileLio.Commons.Interfaces;
using MileLio.Commons.Properties;
using MileLio.Commons.Utils;
using MileLio.Entities;

namespace MileLio.Branch.BL
{
    public partial class FacturacionMgr : BranchBLManager
    {
        public void CheckFacturaManualSerieNumeroFecha(Factura factura)
        {
            ParametroInst p = new Common.BL.ConfiguracionCommonMgr(Context, CallerUser, Empresa, Sucursal).GetValorParametro(Sucursal, Commons.Properties.ParametrosCodes.CONTROL_FECHA_DOCUMENTO_MANUAL, true);
            if (p == null)
                throw new ErrorDeProgramacionException("No se definió el parametro 'CONTROL_FECHA_DOCUMENTO_MANUAL'");
            // When the parameter is false, no check runs and the method returns without error.
            if (p.GetBoolean())
            {
                long idsucursal = factura.ReferenceID<Factura, Sucursal>(x => x.Sucursal);
                // Comparing against the day's ceiling and floor instead of the exact timestamp
                // lets invoices dated the same day pass in any number order.
                var fechaDocCeiling = DateTimeUtil.GetDateCeiling(factura.FechaDocumento);
                var fechaDocFloor = DateTimeUtil.GetDateFloor(factura.FechaDocumento);
                // Looks for a lower number dated later. For example, a new invoice numbered 100
                // and dated the 10th conflicts with an existing number 95 dated the 12th.
                var f = Context.EmptyFacturaSet.Where(x => x.FechaDocumento > fechaDocCeiling && x.IDSucursal == idsucursal && x.IDTipoDocumento == factura.IDTipoDocumento && x.SerieInterna == factura.SerieInterna &&
                    x.NumeroInterno < factura.NumeroInterno).Select(x => new { x.FechaDocumento, x.SerieInterna, x.NumeroInterno }).FirstOrDefault();
                if (f != null)
                {
                    throw new BusinessException(
                            StringUtils.FormatString(ExceptionsMsgs.Facturacion_Manual_Existe_NumeroAnteriorYFechaPosterior, f.SerieInterna, f.NumeroInterno, f.FechaDocumento)
                        );
                }
                else
                {
                    // Mirrors the first check: a higher number dated earlier, such as 105 dated
                    // the 8th, also conflicts.
                    f = Context.EmptyFacturaSet.Where(x => x.FechaDocumento < fechaDocFloor && x.IDSucursal == idsucursal && x.IDTipoDocumento == factura.IDTipoDocumento && x.SerieInterna == factura.SerieInterna &&
                        x.NumeroInterno > factura.NumeroInterno).Select(x => new { x.FechaDocumento, x.SerieInterna, x.NumeroInterno }).FirstOrDefault();
                    if (f != null)
                    {
                        throw new BusinessException(
                                StringUtils.FormatString(ExceptionsMsgs.Facturacion_Manual_Existe_NumeroPosteriorYFechaAnterior, f.SerieInterna, f.NumeroInterno, f.FechaDocumento)
                            );
                    }
                }
            }
        }
    }
}
