/*
 * Sends a new price for a company product, quality and price list to the remote web service and
 * returns the service's boolean answer. The web-service user comes from the branch parameter
 * WS_USUARIO. The company and product IDs go as strings, and the price is cast from decimal to
 * double. Any failure is logged, mailed to support and rethrown.
 */
using System;
using MileLio.Common.BL;
using MileLio.Common.Utils;
using MileLio.Commons.Exceptions;
using MileLio.Commons.Properties;
using MileLio.Commons.Utils;
using MileLio.Entities;
using System.Text;
using MileLio.Branch.BL.MilelioWS;

namespace MileLio.Branch.BL
{
    public partial class FacturacionMgr
    {
        internal bool UpdatePrecioWS(long IDProductoEmpresa, long IDCalidad, long IDListaPrecio, decimal Precio)
        {
            bool resultado;
            resultado = false;
            try
            {
                using (var WebClient = WSManager.GetMilelioWebServiceInstance(Context, CallerUser, Empresa, Sucursal, 5))
                {
                    string usuario = new ConfiguracionCommonMgr(Context, base.CallerUser, base.Empresa, base.Sucursal)
                                .GetValorParametro(Sucursal, ParametrosCodes.WS_USUARIO, true).GetString();

                    resultado = WebClient.UpdatePrice(usuario, Empresa.IDEmpresa.ToString(), IDListaPrecio, IDProductoEmpresa.ToString(), IDCalidad, (double)Precio);
                }
                // This is false only when the service itself answers false, since exceptions leave
                // through the catch below.
                return resultado;
            }
            catch (Exception ex)
            {
                var logInfo = LogHelper.LogUnhandledException(ex);
                MailUtils.SendMailToSupport(logInfo.Item1, InfoMessageHTML: "INFO:" + logInfo.Item2);
                throw ex;
            }
        }
    }
}
