/*
 * Gathers a client's open balances and pending items for payment selection.
 * GetSaldosCalculadosPendientesFromCliente projects precalculated balances.
 * GetVencimientosFromCliente loads items through GetVencimientosFromClienteInernal from the local
 * database, the main server, or both. At a branch it reconciles the two lists, throwing
 * BusinessException when a local balance exceeds the server's or a local item is missing from the
 * server for more than 25 minutes. The internal loader adds one item per invoice without
 * installments, one per unsettled installment and one per pending receipt.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Data.Objects;
using System.Data.OleDb;
using System.Linq;
using System.Transactions;

using MileLio.Entities;
using MileLio.Commons.Utils;
using MileLio.Commons.Exceptions;
using MileLio.Common.BL.Utils;

namespace MileLio.Common.BL
{
    public partial class CommonFacade
    {
        public List<MileLio.Entities.SaldosPendientesCliente> GetSaldosCalculadosPendientesFromCliente(EntityID<Cliente> IDCliente)
        {
            try
            {
                using (MileLio.Entities.MileLioEntities db = this.CreateNewContext())
                {
                    // A null DEUDA becomes 0, so ImportePendiente is never null in the result.
                    var result = db.SaldosCalculadosSet.Where(x => x.IDCliente == IDCliente.ID).
                        Select(x => new MileLio.Entities.SaldosPendientesCliente()
                        {
                            Fecha = x.FechaCalculo,
                            Moneda = x.Moneda.Simbolo,
                            ImportePendiente = x.DEUDA ?? 0,
                        }).ToList();
                    return result;
                }
            }
            catch (Exception ex)
            {
                // Any failure, including opening the context, is rethrown as whatever
                // BLExceptionHandler produces.
                throw BLExceptionHandler.HandleException(ex);
            }
        }

        public List<MileLio.Entities.PagoFacturaSelectionData> GetVencimientosFromCliente(long IDCliente)
        {
            List<MileLio.Entities.PagoFacturaSelectionData> vencimientos = new List<MileLio.Entities.PagoFacturaSelectionData>();
            List<MileLio.Entities.PagoFacturaSelectionData> todasSucursales = new List<MileLio.Entities.PagoFacturaSelectionData>();
            // Decides the whole flow: at a branch the local list comes first, elsewhere only the
            // server list is read and returned unchanged.
            bool esSucursal = EsSucursalDB();

            if (esSucursal) {
                LogHelper.LogFacturacionMessage("Iniciando carga de Vencimientos: Conexión local");
                // This call sits outside the try block, so a local failure propagates as thrown
                // rather than as the server-load BusinessException.
                vencimientos = GetVencimientosFromClienteInernal(IDCliente,TipoConexion.Local);
                LogHelper.LogFacturacionMessage("Vencimientos Cargados: Conexión local");

                // With company-wide lookup disabled, a branch never contacts the server and gets
                // its local items as is.
                if (!ConsultarSaldosDeTodaLaEmpresa)
                    return vencimientos;
            }

            try
            {
                // Outside a branch this always runs, because reaching here with esSucursal false
                // means the server is the only source.
                if (ConsultarSaldosDeTodaLaEmpresa || !esSucursal) { 
                    if (esSucursal) LogHelper.LogFacturacionMessage("Iniciando carga de Vencimientos: Conexión Servidor");                
                    todasSucursales = GetVencimientosFromClienteInernal(IDCliente, TipoConexion.Server);
                    if (esSucursal) LogHelper.LogFacturacionMessage("Vencimientos Cargados: Servidor");
                }


            }
            catch (Exception ex)
            {
                // The exception type tells callers whether a branch lost the server or a
                // non-branch failed its only data access.
                throw new BusinessException("No se pudieron cargar los vencimiento desde el Servidor." + ex.Message, esSucursal? 
                    ExceptionType.BaseDatosDistinta: ExceptionType.DataAccess_Exception);
            }
            if (esSucursal)
            {
                //FACTURAS QUE SE PAGARON EN OTRAS SUCURSALES
                var externos = todasSucursales.Where(x => x.Data.IDSucursal != this.Sucursal.ID).ToList();
                List<PagoFacturaSelectionData> datosParaRetornar = new List<PagoFacturaSelectionData>();
                //la idea va a ser por cada diferencia que haya en el saldo de la factura en el local vs server determinar si hay que actualizar o no el del local           
                var joinEstadosFacturas = (from fLocal in vencimientos.Where(x => x.Vencimiento != null).ToList()
                                           join fServer in todasSucursales.Where(x => x.Vencimiento != null).ToList() on
                                               fLocal.Vencimiento.ID equals fServer.Vencimiento.ID
                                           select new { fLocal, fServer }).ToList();

                // Only installments whose server copy belongs to this branch are compared; other
                // branches' ones are covered by externos.
                var desactualizados = joinEstadosFacturas.Where(a => a.fServer.Data.IDSucursal == this.Sucursal.ID).Select(a => new { a.fLocal, a.fServer }).ToList();
                // The local copy is kept when its absolute pending amount is not above the
                // server's. For example, local 300 and server 500 keeps the local 300, while local
                // 600 and server 500 goes to datosDesync.
                datosParaRetornar.AddRange(desactualizados.
                     //SI LOS DESACTUALIZADOS TIENEN UN SALDO MENOR EN LOCAL QUE EN SERVER, SIGO COMO ANTE (EJEMPLO DE ESTO => CTA CONTROL/>. SI EN LOCAL EL SALDO ES MAYOR, ENTONCES TIRO UN ERROR EN VISTA
                     Where(x => Math.Abs(x.fLocal.Data.ImportePendiente.GetValueOrDefault()) <= Math.Abs(x.fServer.Data.ImportePendiente.GetValueOrDefault())).
                                 Select(x => x.fLocal).ToList());

                //DATOS DE IMPOSIBLE RECUPERACION
                var datosDesync = desactualizados.Where(x => Math.Abs(x.fLocal.Data.ImportePendiente.GetValueOrDefault()) > Math.Abs(x.fServer.Data.ImportePendiente.GetValueOrDefault())).Select(x => x.fLocal).ToList();
                // All out-of-sync items are listed in one message, cut to 500 characters by
                // LimitMaxLength.
                if (datosDesync.Any())
                    throw new BusinessException(StringUtils.LimitMaxLength(StringUtils.FormatString(
                            "Las siguientes facturas fueron pagas en otra sucursal o hay diferencias en los saldos: {0}\r\n" + ". Se debe sincronizar para mostrar los saldos correctamente.",
                            StringUtils.Flatten(datosDesync, ";")), 500, true), ExceptionType.BaseDatosDistinta);
                //FIN DATOS DE IMPOSIBLE RECUPERACION

                //SALDOS LOCALES QUE NO APARECEN EN EL SERVIDOR
                var saldosQueTuvieronSaldoAnteriorEnSucursalLocal_DiferencimiaMinima = vencimientos.Where(x => !todasSucursales.Select(y => y.Data.ID).Contains(x.Data.ID)).ToList();
                // Grace window for sync delay, also reused by the receipt check below.
                int minutosATomarComoFaltaDeSincro = 25;
                foreach (var saldoEnOtraSucursal in saldosQueTuvieronSaldoAnteriorEnSucursalLocal_DiferencimiaMinima)
                {
                    // A document dated 10:00 is kept while now is before 10:25. At 10:30 the first
                    // such item throws, so later ones are not examined.
                    if (saldoEnOtraSucursal.Data.FechaDocumento.AddMinutes(minutosATomarComoFaltaDeSincro) > DateTime.Now)
                        datosParaRetornar.Add(saldoEnOtraSucursal);
                    else
                        throw new BusinessException(StringUtils.LimitMaxLength(StringUtils.FormatString(
                            "Las siguiente factura fué paga en otra sucursal {0}\r\n" + ". Se debe sincronizar para mostrar los saldos correctamente.",
                            saldoEnOtraSucursal.ToString()), 500, true), ExceptionType.BaseDatosDistinta);
                }

                // VALIDACION PARA EL IMPORTE DE RECIBOS A CUENTA
                var joinRecibosDuplicados = (from fundido in vencimientos
                                           join NO_fundido in todasSucursales on
                                               fundido.Data.ID equals NO_fundido.Data.ID
                                           select new { fLocal = fundido, fServer = NO_fundido }).ToList();
                // Matches same-ID receipts of this branch whose pending amounts differ and whose
                // local date is older than 25 minutes. Differences inside the window pass
                // silently, and only the first mismatch is named in the message.
                var recibosDesync = joinRecibosDuplicados.Where(a => a.fServer.Data.IDSucursal == this.Sucursal.ID 
                                                                        && a.fServer.TipoRegistro == "RECIBO" && a.fLocal.TipoRegistro == "RECIBO"
                                                                        && a.fServer.Data.ImportePendiente != a.fLocal.Data.ImportePendiente
                                                                        // SI FECHA DOC LOCAL + MINUTOS < FECHA HOY => IRRECUPERABLE, SINO => ABORTO  
                                                                        && a.fLocal.Data.FechaDocumento.AddMinutes(minutosATomarComoFaltaDeSincro) < DateTime.Now )
                                                            .Select(a=>new { a.fLocal,a.fServer}).ToList();                
                if (recibosDesync.Any())
                    throw new BusinessException(StringUtils.FormatString(
                        "El recibo {0} tiene diferentes importes A CUENTA en la base Local {1} y el Servidor {2}.\r\n" + ". Se debe sincronizar para mostrar los saldos correctamente."
                        , recibosDesync.First().fLocal.Data.SerieYNroInterno, recibosDesync.First().fLocal.Data.ImportePendiente, recibosDesync.First().fServer.Data.ImportePendiente)
                                                                , ExceptionType.BaseDatosDistinta);
                // FIN VALIDACION PARA EL IMPORTE DE RECIBOS A CUENTA

                //RECIBOS A CUENTA QUE OBVIAMENTE NO APARECEN EN LOCAL
                var paraMostrarResidualesDeOtrasSucursal = todasSucursales.Where(x => x.TipoRegistro == "RECIBO").ToList();
                // Every server receipt is added whatever its branch.
                datosParaRetornar.AddRange(paraMostrarResidualesDeOtrasSucursal);
                // Union drops items that equal ones already in the list, so server items also
                // added above are not repeated according to the element type's equality.
                datosParaRetornar = datosParaRetornar.Union(externos).ToList();
                //FIN RECIBOS A CUENTA QUE OBVIAMENTE NO APARECEN EN LOCAL
                    
                return datosParaRetornar;
            }
            else
                return todasSucursales; 
        }

        private List<MileLio.Entities.PagoFacturaSelectionData> GetVencimientosFromClienteInernal(long IDCliente, TipoConexion tipoConexion)
        {
            // A null connection string makes CreateNewContext use its default, local connection.
            var mainServerCS= tipoConexion==TipoConexion.Server? GetMainServerConnectionString():null;
            using (MileLio.Entities.MileLioEntities db = CreateNewContext(mainServerCS))
            {
                // Opens the connection up front so the queries and managers below reuse one open
                // connection instead of reopening per query.
                if (db.Connection.State != ConnectionState.Open)
                    db.Connection.Open();

                List<MileLio.Entities.PagoFacturaSelectionData> vencimientos = new List<MileLio.Entities.PagoFacturaSelectionData>();

                // The client must exist in the chosen database. A client missing on the server
                // throws EntityNotFoundException, which the caller turns into the server-load
                // BusinessException.
                MileLio.Entities.Cliente Cliente = db._EmptyClienteSet.Where(x => x.IDCliente == IDCliente).FirstOrDefault();

                if (Cliente == null)
                    throw new MileLio.Commons.Exceptions.EntityNotFoundException(typeof(MileLio.Entities.Cliente), IDCliente);

                // The branch filter is passed only for the local connection, so the server query
                // returns the client's invoices from every branch.
                var tmpFacturas = new FacturacionCommonMgr(db, CallerUser, Empresa, Sucursal).GetFacturas(EsMultiEmpresa, null, null, null, null, null,
                    null, null, null, null, null, null, null, null, tipoConexion == TipoConexion.Local ? (MileLio.Commons.Utils.EntityID<MileLio.Entities.Sucursal>)IDsHelper.GetEntityID<MileLio.Entities.Sucursal>(Sucursal) 
                                                                                                        : null, Cliente, null, null, 0, TipoIncluirImagen.Default, TipoIncluirImagen.Default, null, true);
                var facturas = tmpFacturas.ToList();
                foreach (FacturaSelectionData factura in facturas)
                {
                    // An invoice with no installment rows still yields one selectable item, built
                    // with the false flag.
                    if (factura.Vencimientos.Any() == false)
                    {
                        MileLio.Entities.PagoFacturaSelectionData item = new MileLio.Entities.PagoFacturaSelectionData(factura,false);
                        vencimientos.Add(item);
                        continue;
                    }

                    // Settled installments (FechaSaldado set) are skipped, and the rest are added
                    // in ascending cuota order.
                    foreach (FacturaVencimientoSelectionData venc in factura.Vencimientos.Where(x => x.FechaSaldado == null).OrderBy(x => x.Cuota))
                    {
                        MileLio.Entities.PagoFacturaSelectionData item = new MileLio.Entities.PagoFacturaSelectionData(factura, venc);
                        vencimientos.Add(item);
                    }
                }

                var cliente = IDsHelper.GetEntityID<MileLio.Entities.Cliente>(Cliente);
                var sucursal = tipoConexion == TipoConexion.Local ? (MileLio.Commons.Utils.EntityID<MileLio.Entities.Sucursal>)IDsHelper.GetEntityID<MileLio.Entities.Sucursal>(Sucursal) : null;
                // Only pending receipts are fetched, with the same rule as invoices: filtered by
                // this branch locally, unfiltered on the server.
                var recibos = this.GetRecibosByFilter(id: null, cliente: cliente,
                                                fechaDesde: null, fechaHasta: null, moneda: null,
                                                arqueo: null, soloPendientes: true, sucursal: sucursal,
                                                serieNro: null, idEmpresa: null, tipoConexion: tipoConexion, facturaOriginal:null);
                foreach (ReciboSelectionData recibo in recibos)
                {
                    MileLio.Entities.PagoFacturaSelectionData item = new MileLio.Entities.PagoFacturaSelectionData(recibo);
                    vencimientos.Add(item);
                }



                // Order is invoices first, then receipts. An empty list means the client has
                // nothing pending in that database.
                return vencimientos;
            }
        }
    }
}
