/*
 * Looks up an invoice by its document ID in one of two ways. The local lookup queries the data
 * context, loading the currency eagerly and the lines and client afterwards. The remote lookup
 * calls the web service and converts its result to a MyFacturaDTO_V1 through WSManager. Both
 * reject a null ID up front. The remote lookup reads the web-service user from the branch
 * parameter WS_USUARIO on each call. Any failure there is logged, mailed to support and rethrown,
 * so callers still get the exception.
 */
using System;
using MileLio.Common.BL;
using MileLio.Entities;
using MileLio.Commons.Utils;
using MileLio.Common.Utils;
using MileLio.Commons.Exceptions;
using MileLio.Commons.Properties;
using System.Linq;
using MileLio.Branch.BL.MilelioWS;
using MileLio.Entities.Utils;

namespace MileLio.Branch.BL
{
    public partial class FacturacionMgr
    {
        /// <summary>
        /// Busca una Factura por su ID
        /// </summary>
        /// <param name="idFacturaOrigen"></param>
        /// <param name="buscarSoloEnEstaSucursal"></param>
        /// <returns>null si no se encontró la Factura buscada</returns>
        internal Factura SearchFactura(EntityID<Factura> idFacturaOrigen, bool buscarSoloEnEstaSucursal)
        {
            if (idFacturaOrigen == null)
                throw new ArgumentNullException("idFacturaOrigen");

            // The query filters on IDDocumento and keeps the first match, so when several rows
            // share the ID only one comes back, and no match gives null.
            Factura facturaFound = Context.EmptyFacturaSet.Include(x => x.Moneda)
                                            .Where(x => x.IDDocumento == idFacturaOrigen.ID)
                                            .FirstOrDefault();

            //Se encontro la Factura
            if (facturaFound != null)
            {
                // Lines and client are not in the Include above, so they are loaded here, and only
                // after a match is found.
                Context.LoadPropertiesIfNull(facturaFound, x => x.Lineas, x => x.Cliente);
                
                return facturaFound;
            }
            else
            {
                return null;
            }
        }

        internal MyFacturaDTO_V1 SearchFacturaWS(EntityID<Factura> idFacturaOrigen, bool buscarSoloEnEstaSucursal)
        {
            if (idFacturaOrigen == null)
                throw new ArgumentNullException("idFacturaOrigen");

            FacturaDTO_V1 myFacturaDTO = null;
            try
            {

                using (var WebClient = WSManager.GetMilelioWebServiceInstance(Context, CallerUser, Empresa, Sucursal, 5))
                {
                    string usuario = new ConfiguracionCommonMgr(Context, base.CallerUser, base.Empresa, base.Sucursal)
                                .GetValorParametro(Sucursal, ParametrosCodes.WS_USUARIO, true).GetString();
                    myFacturaDTO = WebClient.GetFacturaByID_V1(usuario, string.Empty, idFacturaOrigen.ID);
                }

                // The raw transfer object from the service is handed to the converter as received.
                return WSManager.GetMyFacturaDTOFromFacturaDTO_V1(myFacturaDTO);
            }
            catch (Exception ex)
            {
                // The log helper returns a pair: the first item becomes the mail body and the
                // second is sent as HTML info after the prefix "INFO:".
                var logInfo = LogHelper.LogUnhandledException(ex);
                MailUtils.SendMailToSupport(logInfo.Item1, InfoMessageHTML: "INFO:" + logInfo.Item2);
                throw ex;
            }

        }
    }
}
