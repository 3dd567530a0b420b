/*
 * Builds remitos (delivery notes) from a pedido and moves them through their states: Generado,
 * then Confirmado, then Entregado, then Controlado or PendienteRecepcion.
 * CrearRemitoDePedidoPorProductoItem adds lines to an open remito, reusing one found by
 * GetPrimerRemitoAbiertoDePedido or starting a new one. ConfirmarRemito, EntregarRemito and
 * EnviarRemito must run in that order, since each requires the state the previous one set. Each of
 * them re-reads the stored tEstado and also checks the in-memory state. All helper managers are
 * built from the same Context, CallerUser, Empresa and Sucursal, so their changes share one unit
 * of work.
 */
#region Imports

using System;
using System.Collections.Generic;
using System.Linq;
using MileLio.Commons.Utils;
using MileLio.Commons.Exceptions;
using MileLio.Entities;
using MileLio.Commons.Properties;
using System.Data;
using MileLio.Commons;
using System.Transactions;
using MileLio.Common.BL.ParamObjects;

#endregion

namespace MileLio.Common.BL
{
    public partial class StockCommonMgr : BLManager
    {
        #region CrearRemitoDePedidoPorProductoItem
        /// <summary>
        /// Crea un nuevo remito de pedido con un solo renglon correspondiente a los parámetros recibidos. 
        /// </summary>
        /// <param name="item">El desglose por producto item SKU del pedido a servir.</param>
        /// <param name="tipoDoc">Tipo de documento del remito</param>
        /// <param name="depositoOrigen">Depósito de origen del remito</param>
        public void CrearRemitoDePedidoPorProductoItem(ServirPedidoPorProductoItem item, EntityID<TipoDocumento> tipoDoc, EntityID<Deposito> depositoOrigen)
        {
            if (tipoDoc == null)throw new ArgumentNullException("tipoDoc");
            if (depositoOrigen == null)throw new ArgumentNullException("depositoOrigen");

            // The pedido id is both the lookup key for an open remito and the pedido assigned to
            // any new remito.
            long idPedido = item.IDPedido;

            Remito remito = GetPrimerRemitoAbiertoDePedido(tipoDoc, depositoOrigen, idPedido);

            // No open remito matched, so a new one is created and saved before lines are added to
            // it.
            if (remito == null)
            {
                remito = CrearRemitoDePedido(new EntityID<Pedido>(item.IDPedido), tipoDoc, depositoOrigen, false);
                new DocumentoCommonMgr(Context, CallerUser, Empresa, Sucursal).SaveRemito(remito);
            }

            // Each talle with a non-zero quantity in item.Cantidades becomes one remito line.
            foreach (KeyValuePair<long, Talle> talle in item.Talles)
            {
                double cantidad = item.Cantidades[talle.Key];
                if (cantidad == 0) continue;

                // Candidate SKUs are those of the remito's company with the item's product,
                // calidad and talle; the includes load the SKU values and product categories that
                // GetValorCategoria reads below.
                List<SKUEmpresa> SkusEmpresa = Context.EmptySKUEmpresaSet.Include(x => x.SKU.Valores).Include(x => x.SKU.Producto.ValoresCategoria)
                    .Where(x => (x.IDEmpresa == remito.IDEmpresa) && x.SKU.IDProducto == item.IDProducto && x.IDCalidad == item.IDCalidad && x.SKU.IDTalle == talle.Key).ToList();

                SKUEmpresa skuEmp = null;

                // A single candidate is taken without comparing category values; with several, the
                // first one whose value matches every pair in item.ValoresCategoria wins, so an
                // empty ValoresCategoria picks the first candidate.
                if (SkusEmpresa.Count == 1)
                    skuEmp = SkusEmpresa.First();
                else
                {
                    foreach (var sku in SkusEmpresa)
                    {
                        bool SkuEmpOk = true;
                        foreach (TuplaCategoriaValor item2 in item.ValoresCategoria)
                        {
                            ValorCategoria vCat = sku.GetValorCategoria(new EntityID<CategoriaProducto>(item2.IDCategoria.Value));
                            // A candidate is rejected as soon as one category has no value or a
                            // different value id.
                            if (vCat == null || vCat.IDValorCategoria != item2.IDValor)
                            {
                                SkuEmpOk = false;
                                break;
                            }

                        }
                        if (SkuEmpOk)
                        {
                            skuEmp = sku;
                            break;
                            
                        }
                    }
                }

                // No candidates, or no candidate matching all category values, ends the whole call
                // here; lines already added in earlier iterations stay in the context.
                if (skuEmp == null) throw new ErrorDeProgramacionException("El SKUEmpresa nunca puede ser null aca.");

                if (remito.TipoDocumento == null)
                {
                    TipoDocumento randomTipoDocumento = Context.EmptyTipoDocumentoSet.Single(x => x.IDTipoDocumento == tipoDoc.ID);
                }

                // When the form is not printed on a roll, a full remito is closed off by starting
                // a new one. For example, with CantLineasFormulario 20 and 20 lines already
                // present, this talle goes to a fresh remito.
                if (!remito.TipoDocumento.ImpresionEnRollo
                    && (remito.Lineas.Count >= remito.TipoDocumento.CantLineasFormulario))
                {
                    remito = CrearRemitoDePedido(new EntityID<Pedido>(item.IDPedido), tipoDoc, depositoOrigen, false);
                    new DocumentoCommonMgr(Context, CallerUser, Empresa, Sucursal).SaveRemito(remito);
                }

                // IDsPedidoSKU is indexed by the chosen SKUEmpresa id, so it must contain an entry
                // for every SKU this loop can select.
                RemitoLinea linea = new RemitoLinea
                {
                    IDSKUEmpresa = skuEmp.ID,
                    CantidadEnviar = cantidad,
                    IDPedidoSKUAbastece = item.IDsPedidoSKU[skuEmp.ID],
                    EsSaldo = skuEmp.EsSaldo
                };
                Context.ApplyChanges(linea);
                remito.Lineas.Add(linea);
            }
        }

        /// <summary>
        /// Recupera el primer remito abierto posible para un determinado pedido, tipodocumento y depósito de origen.
        /// </summary>
        internal Remito GetPrimerRemitoAbiertoDePedido(EntityID<TipoDocumento> tipoDoc, EntityID<Deposito> depositoOrigen, long idPedido)
        {
            // An open remito is one in Generado state for the same pedido, tipo de documento and
            // origin depósito that still has room: either no line limit (CantLineasFormulario 0)
            // or fewer lines than the limit. Returns null when none qualifies.
            Remito remito = Context.EmptyRemitoSet
                .Include(x => x.TipoDocumento)
                .Where(x => x.IDPedido == idPedido
                    && x.tEstado == (int)EstadoRemito.Generado
                    && ((x.TipoDocumento.CantLineasFormulario == 0) || (x.Lineas.Count() < x.TipoDocumento.CantLineasFormulario))
                    && (x.IDTipoDocumento == tipoDoc.ID)
                    && (x.IDDepositoOrigen == depositoOrigen.ID)).FirstOrDefault();
            return remito;
        }        
        #endregion

        /// <summary>
        /// Moves a Generado remito to Confirmado, stamping the confirming user and date. For
        /// employee clients it first checks and deducts the employee's monthly amount and unit
        /// allowances. It saves the remito and, by default, creates a confirmation notification.
        /// </summary>
        public void ConfirmarRemito(Remito remito, bool enviarNotificacion = true)
        {
            //Verificación para WebServices
            var estado = 0;
            // For a stored remito the navigation properties are loaded and the stored state is
            // read. For a new remito estado stays 0.
            if (remito.IsNewEntity() == false)
            {
                remito.LoadPropertiesIfNull(Context, x => x.Lineas);
                remito.LoadPropertiesIfNull(Context, x => x.Pedido);
                remito.LoadPropertiesIfNull(Context, x => x.DepositoOrigen);
                remito.LoadPropertiesIfNull(Context, x => x.DepositoDestino);
                remito.LoadPropertiesIfNull(Context, x => x.Cliente);

                estado = Context.EmptyRemitoSet.Where(x => x.IDDocumento == remito.IDDocumento).Select(x => x.tEstado).First();

            }

            // Both the in-memory and the stored state must be Generado, so a remito already
            // confirmed in the database is rejected even if this copy still says Generado.
            if (remito.EstadoRemito != EstadoRemito.Generado || estado != (int)EstadoRemito.Generado)
                throw new BusinessException(Messages.Remito_Confirmacion_RemitoAlreadyConfmirado, ExceptionType.MensajeUsuario);

            if (remito.IDDireccionDestino.HasValue == false)
                throw new BusinessException("!!! No se puede Confirmar un Remito sin Dirección de Destino.", ExceptionType.MensajeUsuario);            

            if (remito.Cliente is Empleado)
            {
                Empleado empleado = new GenericCommonMgr(Context, CallerUser, Empresa, Sucursal).GetEmpleadoByID(remito.Cliente.IDCliente); //#768
                // The remito total, including IVA, is converted from the remito's currency to the
                // company currency before it is compared with the employee's remaining monthly
                // amount.
                if ( empleado.MontoRestanteMes < new ProductoCommonMgr(Context, CallerUser, Empresa, Sucursal).ConvertPrecio(remito.TotalIvaInc, remito.GetReferenceEntityID(x => x.Moneda), Empresa.Moneda.GetEntityID(), false))
                    throw new BusinessException(Messages.Facturacion_LimiteEmpleadoMes_MonedaLocal, ExceptionType.MensajeUsuario);
                if (empleado.UnidadesRestantesMes < remito.TotalArticulosEnviar)
                    throw new BusinessException(Messages.Facturacion_LimiteEmpleadoMes_Unidades, ExceptionType.MensajeUsuario);

                // Deductions happen only after both limit checks pass. For example, 10 remaining
                // units and a remito sending 4 leaves 6.
                empleado.UnidadesRestantesMes -= remito.TotalArticulosEnviar;
                empleado.MontoRestanteMes -= new ProductoCommonMgr(Context, CallerUser, Empresa, Sucursal).ConvertPrecio(remito.TotalIvaInc, remito.GetReferenceEntityID(x => x.Moneda), Empresa.Moneda.GetEntityID(), false);

                foreach (RemitoLinea item in remito.Lineas)
                {
                    // Loads the product of each line, which the per-unidad-de-gestión filter below
                    // reads.
                    item.LoadPropertiesIfNull(Context, x => x.SKUEmpresa.ProductoEmpresa.Producto);
                }
                foreach (EmpleadoLimitesUG lim in empleado.EMPLEADO_LIMITES_UG)
                {

                    // Each of the employee's per-unidad-de-gestión limits is reduced by the
                    // quantity sent in lines whose product belongs to that unit; lines of other
                    // units do not affect it.
                    lim.UnidadesRestantesMes -= remito.Lineas.Where(x => x.SKUEmpresa.ProductoEmpresa.Producto.IDUnidadGestion == lim.IDUnidadGestion).Sum(x => x.CantidadEnviar);
                    Context.ApplyChanges(lim);

                }

                Context.ApplyChanges(empleado);
            }

            remito.EstadoRemito = EstadoRemito.Confirmado;
            remito.IDUsuarioConfirmacion = CallerUser.IDUsuario;
            remito.FechaConfirmado = CommonFacade.FechaActual();

            // The state change and the employee changes applied above are persisted together
            // through SaveRemito.
            new DocumentoCommonMgr(Context, CallerUser, Empresa, Sucursal).SaveRemito(remito);

            if (enviarNotificacion)
            {
                NotificacionesCommonMgr NotifMgr = new NotificacionesCommonMgr(Context, CallerUser, Empresa, Sucursal);

                NotifMgr.CreateNotificacionRemitoConfirmado(remito);
            }
        }

        /// <summary>
        /// Moves a Confirmado remito to Entregado and creates the stock movements for its lines.
        /// Each tuple in ubicaciones pairs a DepositoUbicacion id (Item1) with the RemitoLinea id
        /// (Item2) it is taken from.
        /// </summary>
        public void EntregarRemito(Remito remito, List<Tuple<long, long>> ubicaciones, EntityID<Usuario> idUsuarioEntrega)
        {
            if (remito.IsNewEntity())
                throw new ErrorDeProgramacionException("El remito debe estar guardado antes de Entregarlo. El confirmar Remito debió haber hecho SaveChanges al crear la notificación");
            if (ubicaciones == null)
                throw new ArgumentNullException("ubicaciones");

            GenericCommonMgr GenCommon = new GenericCommonMgr(Context, CallerUser, Empresa, Sucursal);
            NotificacionesCommonMgr NotifCommon = new NotificacionesCommonMgr(Context, CallerUser, Empresa, Sucursal);

            DateTime fechaActual = CommonFacade.FechaActual();

            if (!remito.IsNewEntity())
                remito.LoadPropertiesIfNull(Context, x => x.Lineas);
            remito.LoadPropertiesIfNull(Context, x => x.TipoDocumento);
            remito.LoadPropertiesIfNull(Context, x => x.DepositoOrigen);
            remito.LoadPropertiesIfNull(Context, x => x.DepositoDestino);
            remito.LoadPropertiesIfNull(Context, x => x.Cliente);

            IEnumerable<long> idsUbic = ubicaciones.Select(x => x.Item1);
            // All referenced locations are loaded in one query and matched to lines in memory
            // below.
            List<DepositoUbicacion> dups = Context.DepositoUbicacionSet.Where(x => idsUbic.Contains(x.IDDepositoUbicacion)).ToList();

            // The stored state must also be Confirmado, so a remito delivered elsewhere cannot be
            // delivered twice.
            int estado = Context.EmptyRemitoSet.Where(x => x.IDDocumento == remito.IDDocumento).Select(x => x.tEstado).First();

            if (!(remito.EstadoRemito == EstadoRemito.Confirmado && estado == (int)EstadoRemito.Confirmado))
                throw new BusinessException(string.Format(Messages.Remito_Entrega_InvalidEstado, EstadoRemito.Confirmado), ExceptionType.MensajeUsuario);
            remito.EstadoRemito = EstadoRemito.Entregado;
            remito.FechaEntregado = fechaActual;
            // The delivering user falls back to the caller when idUsuarioEntrega carries no id.
            remito.IDUsuarioSalida = idUsuarioEntrega.GetIDOrNull() ?? CallerUser.IDUsuario;  

            //#834          
            List<MovimientoStock> mss = new List<MovimientoStock>(remito.Lineas.Count);
            foreach (RemitoLinea linea in remito.Lineas)
            {
                var ubicLin = ubicaciones.Find(y => y.Item2.Equals(linea.ID));
                DepositoUbicacion ubic = dups.Find(x => x.ID == ubicLin.Item1);
                // A line splits into an outgoing movement for the quantity found and a hold
                // movement for the quantity not found. For example, CantidadEnviar 10 and
                // CantidadNoEncontrada 3 give an outgoing 7 and a hold 3; if nothing was found,
                // only the hold movement is made.
                if (linea.CantidadEnviar > linea.CantidadNoEncontrada)
                {
                    var ms = new MovimientoStock
                    {
                        Cantidad = (decimal)(linea.CantidadEnviar - linea.CantidadNoEncontrada),
                        IDSKUEmpresa = linea.ReferenceID(x => x.SKUEmpresa),
                        IDTipoMovimiento = remito.TipoDocumento.IDTipoMovimientoStockSalida.Value,
                        IDDocumento = remito.ID,
                        Fecha = fechaActual,
                        IDRemitoLinea = linea.ID,
                        IDUbicacion = ubic.ID,
                        IDUsrResponsable = CallerUser.ID,
                        IDSucursal = remito.DepositoOrigen.IDSucursal
                    };

                    // The location must belong to the origin depósito; this is checked before the
                    // movement is queued, so the exception stops the call before any stock
                    // movement is created.
                    if (!ubic.Deposito.Equals(remito.DepositoOrigen))
                        throw new ErrorDeProgramacionException("Las ubicaciones de las lineas deben pertenecer al deposito de origen");
                    mss.Add(ms);
                }
                if(linea.CantidadNoEncontrada > 0)
                {
                    MovimientoStock ms = new MovimientoStock();
                    ms.Cantidad = (decimal)linea.CantidadNoEncontrada;
                    ms.IDSKUEmpresa = linea.ReferenceID(x => x.SKUEmpresa);
                    // Unfound goods are recorded with the hold movement type and raise a
                    // notification for each such line.
                    ms.IDTipoMovimiento = GetTipoMovimientoHold().ID;
                    ms.IDDocumento = remito.IDDocumento;
                    ms.Fecha = fechaActual;
                    ms.IDRemitoLinea = linea.ID;
                    ms.IDUbicacion = ubic.ID;
                    ms.IDUsrResponsable = CallerUser.ID;
                    ms.IDSucursal = remito.DepositoOrigen.IDSucursal;
                    mss.Add(ms);
                    NotifCommon.CreateNotificacionMercaderiaEnHold(ms);
                }
            }
            // All movements are created in one call after every line has passed its checks.
            CreateMovimientosStock(mss);

            // Delivery resolves any open notification about delay in finding this remito's pedido,
            // then announces that the remito is ready to be sent.
            NotificacionSelectionData fndns = NotifCommon.FindNotificaciones(TipoNotificacion.AtrasoEnEncuentroDePedido, EntidadNotificacion.Documento, remito.ID).FirstOrDefault();
            if (fndns != null)
                new NotificacionesCommonMgr(Context, CallerUser, Empresa, Sucursal).CerrarNotificacion(fndns.ID, null);

            NotifCommon.CreateNotificacionEnviarRemito(remito.ID);

            // Changes are applied to the context; this method itself does not call SaveRemito.
            Context.ApplyChanges(remito);
        }

        /// <summary>
        /// Moves an Entregado remito on. Without a client it goes straight to Controlado; with a
        /// client it becomes PendienteRecepcion, with the received quantities preset.
        /// </summary>
        public void EnviarRemito(Remito remito)
        {
            if (remito == null)
                throw new ArgumentNullException("remito");

            if (remito.IsNewEntity())
                throw new ErrorDeProgramacionException("No se puede Enviar un Remito NUEVO, debe ya estar en la base de datos para crea la notificación de Envio.");

            remito.FechaEnviar = DateTime.Now;

            // An existing estimated arrival date is kept; only a missing one is defaulted.
            if (!remito.FechaEstimadaArribo.HasValue)
            {
                remito.FechaEstimadaArribo = DateTime.Today.AddDays(1d); //hoy a la media noche
            }

            int estado = Context.EmptyRemitoSet.Where(x => x.IDDocumento == remito.IDDocumento).Select(x => x.tEstado).First();

            // The error message reports the stored state, which may differ from the in-memory one.
            if (!(remito.EstadoRemito == EstadoRemito.Entregado && estado == (int)EstadoRemito.Entregado))
                throw new BusinessException(String.Format(Messages.Remito_Envio_InvalidEstado, (EstadoRemito)estado), ExceptionType.MensajeUsuario);
            
            remito.LoadPropertiesIfNull(Context, x => x.DepositoDestino);
            

            if (!remito.IDCliente.HasValue)
                remito.EstadoRemito = EstadoRemito.Controlado;
            else
            {
                // Each line's CantidadRecibida starts equal to its CantidadEnviada, so the
                // reception starts from the full shipped quantity.
                remito.EstadoRemito = EstadoRemito.PendienteRecepcion;

                remito.LoadPropertiesIfNull(Context, x => x.Lineas);
                foreach (RemitoLinea item in remito.Lineas)
                {
                    item.CantidadRecibida = item.CantidadEnviada;
                } 
            }

            NotificacionesCommonMgr NotifCommon = new NotificacionesCommonMgr(Context, CallerUser, Empresa, Sucursal);

            // Sending closes any open notification that the remito was not found, then creates the
            // notification that it was sent.
            NotificacionSelectionData fndns = NotifCommon.FindNotificaciones(TipoNotificacion.NoseEncontroRemito, EntidadNotificacion.Documento, remito.ID).FirstOrDefault();
            if (fndns != null)
                new NotificacionesCommonMgr(Context, CallerUser, Empresa, Sucursal).CerrarNotificacion(fndns.ID, null);

            NotifCommon.CreateNotificacionRemitoEnviado(remito.ID);

            // As in EntregarRemito, the changes are only applied to the context here.
            Context.ApplyChanges(remito);
        }
    }
}
