/*
 * Builds replenishment proposals for internal orders (Pedido) and moves orders and delivery notes
 * (Remito) between states. CreatePedidosFromPedidosPull turns tuples of SKU, destination branch,
 * quantity and depot into unsaved PedidoSelectionData objects, grouped by destination branch and
 * capped at a fixed number of lines each. The state methods share one pattern: check the ID, load
 * the entity from Context, check its current state, set the new state and pass it to
 * Context.ApplyChanges. Accepting and cancelling an order also create a notification through
 * NotificacionesCommonMgr.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using MileLio.Commons.Utils;
using MileLio.Entities;
using MileLio.Commons.Exceptions;
using MileLio.Commons.Properties;
using System.Data.Entity;
using MileLio.Common.BL.ParamObjects;
					

namespace MileLio.Common.BL
{
	public partial class StockCommonMgr:BLManager
	{
        /// <summary>
        /// Tuple items are read as SKU ID, destination branch ID, quantity and depot ID. Empty
        /// input returns null, but input whose items are all skipped returns an empty list.
        /// Example: cantLineasPorPedido = 2 and three valid items for branch 5 give two orders for
        /// branch 5, with 2 lines and 1 line.
        /// </summary>
        public List<PedidoSelectionData> CreatePedidosFromPedidosPull(long idSucursalOrigen, List<Tuple<long, long, double, long>> items, int cantLineasPorPedido)
        {
            if (!items.Any())
                return null;
            List<PedidoSelectionData> pedidosToReturn = new List<PedidoSelectionData>();
            DocumentoCommonMgr dMngr = new DocumentoCommonMgr(Context, CallerUser, Empresa, Sucursal);

            // Single throws if the origin branch does not exist.
            Sucursal sucursalOrigen = Context.SucursalSet.Single(x => x.IDSucursal == idSucursalOrigen);
            var idsSucursalesDestino = items.Select(x => x.Item2).Distinct().ToList();
            var idsDepositosDestino = items.Select(x => x.Item4).Distinct().ToList();
            // Branches and depots are loaded once into dictionaries, so a missing ID surfaces as a
            // KeyNotFoundException in the loop rather than as a null.
            var sucursalesDestino = Context.SucursalSet.Where(x => idsSucursalesDestino.Contains(x.IDSucursal)).ToDictionary(x => x.IDSucursal);
            var depositosDestino = Context.EmptyDepositoSet.Where(x => idsDepositosDestino.Contains(x.IDDeposito)).ToDictionary(x => x.IDDeposito);

            List<long> idskus = items.Select(x => x.Item1).Distinct().ToList();
            ProductoFilterParam pparam = new ProductoFilterParam(idskus);
            // SKUs are fetched in one filtered call and keyed by ID; an SKU the call does not
            // return makes the lookup in the loop throw.
            var skusdict = (new ProductoCommonMgr(Context, CallerUser, Empresa, Sucursal).GetSKUsEmpresaByFilter(null, null, true, false, pparam)).ToDictionary(x=>x.ID);
            // First throws if no system order document type with the internal-order code exists.
            var tipodocPedido = Context.TipoDocumentoSet.Where(x => x.InternoSistema && x.tTipo == (long)eTipoDocumentoFA.PedidoInterno && x.Codigo == Enums.TipoDocumento_PedidoInterno_Code).First();

            foreach (var item in items)
            {
                long idsku = item.Item1;
                long idsucursalDestino = item.Item2;
                double cantidad = item.Item3;
                long iddepositoOrigen = item.Item4;
                // Items with zero or negative quantity produce no line.
                if (cantidad <= 0)
                    continue;
                // Items whose destination is the origin branch are skipped, since an order to
                // itself has no transfer.
                if (idSucursalOrigen == idsucursalDestino)
                    continue;

                Sucursal sucDestino = sucursalesDestino[idsucursalDestino];
                // The depot is looked up with the fourth tuple item in the depot dictionary.
                Deposito depDestino = depositosDestino[iddepositoOrigen];

                // Only the newest order for a destination is filled; once it reaches
                // cantLineasPorPedido lines, a new one is opened. A new order still has null
                // Lineas here, but the null check in the condition comes first.
                var pedido = pedidosToReturn.Where(x => x.IDSucursalDestino == sucDestino.IDSucursal).LastOrDefault();
                if (pedido == null || pedido.Lineas.Count() == cantLineasPorPedido)
                {
                    // The header is taken from the item that opens the order, so the depot name
                    // reflects that item even if later lines name another depot.
                    pedido = new PedidoSelectionData
                    {
                        IDSucursalOrigen = sucursalOrigen.IDSucursal,
                        IDSucursalDestino = sucDestino.IDSucursal,
                        SucursalOrigen = sucursalOrigen.Nombre,
                        SucursalDestino = sucDestino.Nombre,
                        CodSucursalOrigen = sucursalOrigen.Codigo,
                        CodSucursalDestino = sucDestino.Codigo,
                        IDTipoDocumento = tipodocPedido.ID,
                        TipoDocumentoNombre = tipodocPedido.Nombre,
                        SucursalDepositoDestino = depDestino.Nombre,
                        IDDireccion = sucDestino.Direccion.IDDireccion,
                        Descripcion = "* REPOSICIÓN *"
                    };

                    pedidosToReturn.Add(pedido);
                }

                var skuempr = skusdict[idsku];
                var pedidoLinea = new PedidoSelectionData.PedidoLineaSelectionData
                {
                    Pedido = pedido,
                    SKUEmpresa = skuempr,
                    CodigoSKU = skuempr.CodigoInterno,
                    Cantidad = cantidad,
                    IDSKUEmpresa = idsku,
                };

                if (pedido.Lineas == null)
                    pedido.Lineas = new List<PedidoSelectionData.PedidoLineaSelectionData>();

                // Lines are copied into a new list, extended and assigned back, so Lineas ends up
                // as a List holding every line added so far.
                var lineasdePedido = pedido.Lineas.ToList();
                lineasdePedido.Add(pedidoLinea);
                pedido.Lineas = lineasdePedido;
            }

            return pedidosToReturn;
        }

		public void BorrarPedido(EntityID<Pedido> pedidoID)
		{
			// Formularios are loaded with the order before it is deleted. No state is checked, so
			// an order in any state can be deleted.
			var pedido = Context.EmptyPedidoSet.Include(x => x.Formularios).Where(x => x.IDDocumento == pedidoID.ID).FirstOrDefault();
			if (pedido == null)
				throw new EntityNotFoundException(typeof(Pedido), pedidoID.ID);
			Context.DeleteObject(pedido);
		}

		/// <summary>
		/// Only Pendiente or PreConfirmado orders become Confirmado; any other state raises a
		/// BusinessException.
		/// </summary>
		public void AceptarPedido(EntityID<Pedido> idPedido)
		{
			if (idPedido == null)
				throw new ArgumentNullException("idPedido");
			if (idPedido.ID == 0)
				throw new ErrorDeProgramacionException("No se puede confirmar un pedido nuevo.");

			var doc = Context.EmptyPedidoSet.SingleOrDefault(x => x.IDDocumento == idPedido.ID);
			if (doc == null)
				throw new EntityNotFoundException(typeof(Pedido), idPedido.ID);
			if (doc.EstadoPedido != Commons.Utils.EstadoPedido.Pendiente && doc.EstadoPedido != Commons.Utils.EstadoPedido.PreConfirmado)
				throw new BusinessException(String.Format(Messages.Pedido_AceptarPedido_InvalidEstado, doc.EstadoPedido), ExceptionType.Business);

			doc.EstadoPedido = EstadoPedido.Confirmado;
			Context.ApplyChanges(doc);
			var ncommMgr = new NotificacionesCommonMgr(Context, CallerUser, Empresa, Sucursal);
			// The notification is created after the state change, so it sees the order as
			// Confirmado.
			ncommMgr.CreateNotificacionPedidoConfirmado(doc);
        }

        /// <summary>
        /// Sets the delivery note back to PreRemito and returns it. The checks run in order:
        /// already PreRemito, state above Pendiente, then printed.
        /// </summary>
        public Remito VolverRemitoAEstadoAnterior(EntityID<Remito> idRemito)
        {
            if (idRemito == null)
                throw new ArgumentNullException("idPedido");
            if (idRemito.ID == 0)
                throw new ErrorDeProgramacionException("No se puede des-confirmar un remito nuevo.");
            var remito = Context.EmptyRemitoSet.SingleOrDefault(x => x.IDDocumento == idRemito.ID);
            if (remito == null)
                throw new EntityNotFoundException(typeof(Pedido), idRemito.ID);

            if (remito.EstadoRemito == EstadoRemito.PreRemito)
                throw new ErrorDeProgramacionException("El Remito ya es un PRE-REMITO.");

            // This relies on the numeric order of EstadoRemito values: any state after Pendiente
            // is rejected.
            if (remito.EstadoRemito > EstadoRemito.Pendiente)
                throw new BusinessException(String.Format(Messages.Remito_DesconfirmarRemito_InvalidEstado, remito.EstadoRemito), ExceptionType.Business);

            // A note with a print date can never be reverted, even when its state would allow it.
            if (remito.FechaImpresion.HasValue)
                throw new BusinessException(StringUtils.FormatString("No es posible modificar el estado de un Remito Impreso. Fecha Impresión {0}", remito.FechaImpresion), ExceptionType.Business);

            remito.EstadoRemito = EstadoRemito.PreRemito;
            Context.ApplyChanges(remito);

            return remito;
        }

        /// <summary>
        /// Moves an order one step back. Confirmado becomes Pendiente, PreConfirmado is left as is,
        /// Remitado is rejected, and any other state becomes PreConfirmado.
        /// </summary>
        public void VolverPedidoAEstadoAnterior(EntityID<Pedido> idPedido)
		{
			if (idPedido == null)
				throw new ArgumentNullException("idPedido");
			if (idPedido.ID == 0)
				throw new ErrorDeProgramacionException("No se puede des-confirmar un pedido nuevo.");
			var doc = Context.EmptyPedidoSet.SingleOrDefault(x => x.IDDocumento == idPedido.ID);
			if (doc == null)
				throw new EntityNotFoundException(typeof(Pedido), idPedido.ID);
			
			if (doc.EstadoPedido == EstadoPedido.PreConfirmado)
                return;
            if (doc.EstadoPedido == EstadoPedido.Remitado)
                throw new BusinessException(String.Format(Messages.Pedido_DesconfirmarPedido_InvalidEstado, doc.EstadoPedido), ExceptionType.Business);

			doc.EstadoPedido = doc.EstadoPedido == EstadoPedido.Confirmado ? EstadoPedido.Pendiente : EstadoPedido.PreConfirmado;
			Context.ApplyChanges(doc);
		}

		/// <summary>
		/// The requester's confirmation moves a PreConfirmado order to Pendiente. No other state is
		/// accepted.
		/// </summary>
		public void ConfirmarPedidoPorSolicitante(EntityID<Pedido> idPedido)
		{
			if (idPedido == null)
				throw new ArgumentNullException("idPedido");
			if (idPedido.ID == 0)
				throw new ErrorDeProgramacionException("No se puede confirmar un pedido nuevo.");

			var doc = Context.EmptyPedidoSet.SingleOrDefault(x => x.IDDocumento == idPedido.ID);
			if (doc == null)
				throw new EntityNotFoundException(typeof(Pedido), idPedido.ID);
			if(doc.EstadoPedido != EstadoPedido.PreConfirmado)
				throw new BusinessException(String.Format(Messages.Pedido_Confirmacion_InvalidEstado, doc.EstadoPedido), ExceptionType.Business);

			doc.EstadoPedido = EstadoPedido.Pendiente;
			Context.ApplyChanges(doc);
			// If the current branch is the order's origin, or the order has a client, it is
			// accepted at once and AceptarPedido sends the notification. Otherwise only the
			// notification is sent. Either way, exactly one notification is created.
			if ((Sucursal != null && Sucursal.ID == doc.IDSucursalOrigen) || doc.IDCliente.HasValue)
				AceptarPedido(idPedido);
			else
			{
				var ncommMgr = new NotificacionesCommonMgr(Context, CallerUser, Empresa, Sucursal);
				ncommMgr.CreateNotificacionPedidoConfirmado(doc);
			}
		}

        /// <summary>
        /// An ID of zero is rejected with ArgumentNullException; no state is checked before the
        /// picking user is assigned.
        /// </summary>
        public void AsignarUsuarioPickingPedido(long idPedido, long idUsuarioPicking)
        {
            if (idPedido == 0)
                throw new ArgumentNullException("idPedido");
			var doc = Context.EmptyPedidoSet.SingleOrDefault(x => x.IDDocumento == idPedido);
			if (doc == null)
				throw new EntityNotFoundException(typeof(Pedido), idPedido);

            doc.IDUsuarioPicking = idUsuarioPicking;
			Context.ApplyChanges(doc);
        }

        /// <summary>
        /// Reassigns origin branch and depot for several orders at once; IDs with no matching order
        /// are ignored without error, and no state is checked.
        /// </summary>
        public void AsignarSucursalYDepositoPedido(List<long> lstIdPedido, long idSucursal, long idDeposito)
        {
            // A null or empty list is rejected before any query runs.
            if (lstIdPedido == null || lstIdPedido.Count() == 0)
                throw new ArgumentNullException("lstIdPedido");

            List<Pedido> lstPedidos = Context.EmptyPedidoSet.Where(x => lstIdPedido.Contains(x.IDDocumento)).ToList();

            foreach (Pedido pedido in lstPedidos)
            {
                pedido.IDSucursalOrigen = idSucursal;
                pedido.IDDepositoOrigen = idDeposito;
                Context.ApplyChanges(pedido);
            }
        }

        /// <summary>
        /// Clears the picking user, whatever the order's state.
        /// </summary>
        public void DesasignarUsuarioPickingPedido(long idPedido)
        {
            if (idPedido == 0)
                throw new ArgumentNullException("idPedido");
            var doc = Context.EmptyPedidoSet.SingleOrDefault(x => x.IDDocumento == idPedido);
			if (doc == null)
				throw new EntityNotFoundException(typeof(Pedido), idPedido);

            doc.IDUsuarioPicking = null;
            Context.ApplyChanges(doc);
        }

        /// <summary>
        /// Overwrites Descripcion, which holds the observation text; a null value is stored as is.
        /// </summary>
        public void ModificarObservacionPedido(long idPedido, string observaciones)
        {
            if (idPedido == 0)
                throw new ArgumentNullException("idPedido");
            var doc = Context.EmptyPedidoSet.SingleOrDefault(x => x.IDDocumento == idPedido);
            if (doc == null)
                throw new EntityNotFoundException(typeof(Pedido), idPedido);

            doc.Descripcion = observaciones;
            Context.ApplyChanges(doc);
        }

        /// <summary>
        /// Reopening sets a Cerrado or Cancelado order back to Confirmado. An order that is already
        /// Confirmado is left unchanged, and any other state throws.
        /// </summary>
        public void AbrirPedido(EntityID<Pedido> idPedido)
		{
			if (idPedido == null)
				throw new ArgumentNullException("idPedido");
			if (idPedido.ID == 0)
				throw new ErrorDeProgramacionException("No se puede abrir un pedido nuevo.");

			var doc = Context.EmptyPedidoSet.SingleOrDefault(x => x.IDDocumento == idPedido.ID);
			if (doc == null)
				throw new EntityNotFoundException(typeof(Pedido), idPedido.ID);
			if (doc.EstadoPedido == EstadoPedido.Confirmado)
				return;
			if (doc.EstadoPedido != EstadoPedido.Cerrado && doc.EstadoPedido != EstadoPedido.Cancelado)
				throw new BusinessException(String.Format(Messages.Pedido_AbrirPedido_InvalidEstado, doc.EstadoPedido), ExceptionType.Business);

			doc.EstadoPedido = EstadoPedido.Confirmado;
			Context.ApplyChanges(doc);
		}

		/// <summary>
		/// Only a Confirmado order can be closed. A Cerrado order is left unchanged, and any other
		/// state throws.
		/// </summary>
		public void CerrarPedido(EntityID<Pedido> idPedido)
		{
			if (idPedido == null)
				throw new ArgumentNullException("idPedido");
			if (idPedido.ID == 0)
				throw new ErrorDeProgramacionException("No se puede cerrar un pedido nuevo.");

			var doc = Context.EmptyPedidoSet.SingleOrDefault(x => x.IDDocumento == idPedido.ID);
			if (doc == null)
				throw new EntityNotFoundException(typeof(Pedido), idPedido.ID);
			if (doc.EstadoPedido == EstadoPedido.Cerrado)
				return;
			if (doc.EstadoPedido != EstadoPedido.Confirmado)
				throw new BusinessException(String.Format(Messages.Pedido_CerrarPedido_InvalidEstado, doc.EstadoPedido), ExceptionType.Business);

			doc.EstadoPedido = EstadoPedido.Cerrado;
			Context.ApplyChanges(doc);
		}

		/// <summary>
		/// Takes the entity itself rather than an ID. It turns Cancelado into Confirmado and
		/// persists through SavePedido, not ApplyChanges.
		/// </summary>
		public void ReactivarPedido(Pedido pedido)
		{
			if (pedido == null) throw new ArgumentNullException("pedido");

			if (pedido.EstadoPedido != EstadoPedido.Cancelado)
				throw new BusinessException(String.Format(Messages.Pedido_Reactivacion_InvalidEstado, pedido.EstadoPedido), ExceptionType.Business);
			pedido.EstadoPedido = EstadoPedido.Confirmado;
			SavePedido(pedido);
		}

		/// <summary>
		/// Este método cancela el Pedido.
		/// </summary>
		/// <param name="idPedido">Pedido</param>
		public void CancelarPedido(EntityID<Pedido> idPedido)
		{
			if (idPedido == null) throw new ArgumentNullException("idPedido");
			if (idPedido.ID == 0) throw new ErrorDeProgramacionException("No se puede Cancelar un pedido nuevo.");

			var doc = Context.EmptyPedidoSet.SingleOrDefault(x => x.IDDocumento == idPedido.ID);
			if (doc == null)
				throw new EntityNotFoundException(typeof(Pedido), idPedido.ID);
			// Cancellation is rejected for Remitado orders. Orders in any other state can be cancelled.
			if (doc.EstadoPedido == EstadoPedido.Remitado)
				throw new BusinessException(String.Format("No es posible CANCELAR un pedido con estado {0}", doc.EstadoPedido), ExceptionType.Business);

			doc.EstadoPedido = EstadoPedido.Cancelado;
			Context.ApplyChanges(doc);
			// The cancellation notification is created after the state is set to Cancelado.
			var ncommMgr = new NotificacionesCommonMgr(Context, CallerUser, Empresa, Sucursal);
			ncommMgr.CreateNotificacionPedidoCancelado(doc);
		}
	}
}
