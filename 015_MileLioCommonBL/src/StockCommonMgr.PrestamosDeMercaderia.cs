/*
 * Records merchandise loans to clients and their returns as stock movements, and fills order lines
 * with current stock. RealizarPrestamo groups the requested units by SKU, client, unit price and
 * comments. It writes one outgoing stock movement per group and one loan row per unit.
 * DevolverPrestamo turns active loans back into incoming movements and marks them returned. Both
 * methods share the entity Context and must queue their loans and movements before the single
 * SaveChanges call, so that everything is persisted together.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Linq.Expressions;
using MileLio.Commons;
using MileLio.Commons.Exceptions;
using MileLio.Commons.Properties;
using MileLio.Commons.Utils;
using MileLio.Entities;
using MileLio.Common.BL.Model;

namespace MileLio.Common.BL
{
	/// <summary>
	/// BL para el calculo de stock de un 
	/// </summary>
	public partial class StockCommonMgr : BLManager
	{
		#region Prestamos de mercaderia
		internal EntityID<PrestamoMercaderia> RealizarPrestamo(List<PrestamoMercaderiaSelectionData> articulos, EntityID<Cliente> clienteID, EntityID<Usuario> UsuarioResponsableID, EntityID<Sucursal> sucursalID, EntityID<Deposito> depositoID, EntityID<DepositoUbicacion> UbicacionDepositoID, string Comentarios, EntityID<Moneda> moneda)
		{
			PrestamoMercaderia prestamoMercaderia = null;
			List<MovimientoStock> movimientosStock = new List<MovimientoStock>();

			// The movement type is looked up by its fixed code, and the method stops at once if
			// that code is not in the database.
			var tipoMovimientoStock = Context._EmptyTipoMovimientoStockSet
										.Where(x => x.Codigo.Equals("PRESTAMO_NEGATIVO"))
										.ToList()
										.FirstOrDefault();
			if (tipoMovimientoStock == null)
				throw new ErrorDeProgramacionException("No se encontró el tipo de movimiento de Stock PRESTAMO_NEGATIVO. Revise que se hayan ejecutado los cambios_bd");

			DateTime now = DateTime.Now;

			#region Obtiene nombre el Cliente
			// A client that is not found gives an empty name, so the movement text becomes just
			// the prefix.
			Cliente cliente = Context._EmptyClienteSet.Where(x => x.IDCliente == clienteID.ID).FirstOrDefault();
			string nombreCliente = cliente != null ? cliente.FullNombre : "";
			#endregion

			#region Calcula el Precio de PrestamoMercaderia
			List<long> idsSKUEmpresas = articulos
											.Select(x => x.IDSKUEmpresa)
											.Distinct()
											.ToList();

			Moneda Mon = null;

			if (moneda == null)
				throw new ArgumentNullException("moneda");

			// First throws if the currency ID has no row, so an unknown currency aborts before
			// anything is queued.
			Mon = Context.EmptyMonedaSet.Where(x => x.IDMoneda == moneda.ID).First();

			// The first item's client is used to price every SKU; First also throws on an empty
			// list, so the method never runs with zero articles.
			var parametros = articulos.First();

			var ProductoMgr = new ProductoCommonMgr(Context, CallerUser, Empresa, Sucursal);
			List<KeyValuePair<long, decimal>> prices = ProductoMgr.GetPreciosSKUsEmpresaForSales(idsSKUEmpresas, parametros.IDCliente, Mon, null, new Sucursal() { IDSucursal = sucursalID.ID });

			#endregion

			decimal precioUnitario;

			// Identical rows collapse into one group. For example, three rows for SKU 10 with the
			// same client, no price and the same comments give one movement with Cantidad 3 and
			// three separate loan rows.
			foreach (var art in articulos.GroupBy(x => new { x.IDSKUEmpresa, x.IDCliente, x.PrecioUnitario, x.Comentarios }).ToList())
			{
				// An explicit unit price wins. Otherwise the price list is used, and a SKU missing
				// from it falls back to the default pair, giving a price of 0.
				precioUnitario = art.Key.PrecioUnitario.HasValue ? art.Key.PrecioUnitario.Value : prices.FirstOrDefault(x => x.Key == art.Key.IDSKUEmpresa).Value;

				EntityID<SKUEmpresa> skuEmpresaID = new EntityID<SKUEmpresa>(art.Key.IDSKUEmpresa);
				

				MovimientoStock movimientoStock = new MovimientoStock()
				{
					IDUsrResponsable = UsuarioResponsableID.ID,
					Cantidad = art.Count(x => true),
					IDSKUEmpresa = skuEmpresaID.ID,
					Fecha = now,
					IDUbicacion = UbicacionDepositoID.ID,
					Observaciones = StringUtils.FormatString("Prestamo a {0}", nombreCliente),
					IDSucursal = sucursalID.ID,
					TipoMovimiento = tipoMovimientoStock
				};
				
				movimientosStock.Add(movimientoStock);

				foreach (var prestamo in art.ToList())
				{

					prestamoMercaderia = new PrestamoMercaderia()
					{
						IDUsuarioResponsable = UsuarioResponsableID.ID,
						IDSKUEmpresa = skuEmpresaID.ID,
						IDCliente = clienteID.ID,
						EstadoPrestamo = EstadoPrestamo.Activo,
						Fecha = now,
						Comentarios = prestamo.Comentarios + " - " + Comentarios,
						IDDepositoOrigen = depositoID.ID,
						IDMoneda = moneda.ID,
						PrecioUnitario = precioUnitario
					};
					Context.ApplyChanges(prestamoMercaderia);
				}
			}
			// Movements are created only after all loan rows are applied, so that SaveChanges
			// commits both together.
			CreateMovimientosStock(movimientosStock);
        
			Context.SaveChanges();

			// Only the ID of the last loan created is returned, even when several were created.
			return IDsHelper.GetEntityID(prestamoMercaderia);
		}

		internal void DevolverPrestamo(List<EntityID<PrestamoMercaderia>> prestamosADevolver, EntityID<Sucursal> IDSucursal)
		{
			if (prestamosADevolver == null)
				throw new ArgumentNullException("prestamosADevolver");

			// IDs that match no stored loan are simply absent from prestamosAct and are skipped
			// without error.
			List<long> idsPrestamos = prestamosADevolver.Select(x => x.ID).ToList();

			var prestamosAct = Context.EmptyPrestamoMercaderiaSet
							.Where(x => idsPrestamos.Contains(x.IDPrestamoMercaderia)).ToList();

			var prestamosSinActivo = prestamosAct.Where(x => x.EstadoPrestamo != EstadoPrestamo.Activo)
							.ToList();
			// A single loan that is not active rejects the whole batch, and the offending IDs are
			// listed joined by ";".
			if (prestamosSinActivo.Any())
				throw new BusinessException("El estado de los siguientes prestamos no es el correcto para Devolver. \r\n {0}".FormatString(prestamosSinActivo.Select(x => x.IDPrestamoMercaderia).Flatten(";")), ExceptionType.Validation);


			List<MovimientoStock> movimientoStockList = new List<MovimientoStock>();

			var tipoMovimientoStock = Context._EmptyTipoMovimientoStockSet
										.Where(x => x.Codigo.Equals("PRESTAMO_POSITIVO"))
										.ToList()
										.FirstOrDefault();

			DateTime fechaActual = DateTime.Now;

			// The client name for the movement text comes from the first loan only, and First
			// throws when none of the IDs were found.
			long clienteID = prestamosAct.First().IDCliente;

			#region Obtiene nombre el Cliente
			Cliente cliente = Context._EmptyClienteSet.Where(x => x.IDCliente == clienteID).FirstOrDefault();
			string nombreCliente = cliente != null ? cliente.FullNombre : "";
			#endregion
			// Returned goods go to the default location of the branch's sales deposit. That
			// location must be set, or .Value throws.
			long? IDubicacion = Context.EmptySucursalSet.Where(x => x.IDSucursal == IDSucursal.ID).Select(y => y.DepositoVentas.IDUbicacionDefault).First();

			foreach (var prestamo in prestamosAct)
			{

                
				MovimientoStock movimientoStock = new MovimientoStock()
				{
					IDUsrResponsable = prestamo.IDUsuarioResponsable,
					Cantidad = 1,
					IDSKUEmpresa = prestamo.IDSKUEmpresa,
					Fecha = fechaActual,

					
					IDUbicacion = IDubicacion.Value,
					Observaciones = StringUtils.FormatString("Devoluci\u00f3n de {0}", nombreCliente),
					IDSucursal = IDSucursal.ID,
					TipoMovimiento = tipoMovimientoStock
				};
				movimientoStockList.Add(movimientoStock);

				prestamo.StartTracking();
				prestamo.EstadoPrestamo = EstadoPrestamo.Devuelto;
				prestamo.AcceptChanges();
					//Si no lo pongo con esto el ChangeTracker mete el update adicional y actualiza todos los datos
				Context.ApplyChanges(prestamo);
			}
			CreateMovimientosStock(movimientoStockList);
			Context.SaveChanges();

		}

		internal void PrintPrestamo(List<EntityID<PrestamoMercaderia>> prestamos)
		{

			if (prestamos == null)
				throw new ArgumentNullException("prestamosADevolver");

            var documentoCM = new DocumentoCommonMgr(Context, CallerUser, Empresa, Sucursal);

			List<long> idsPrestamos = prestamos.Select(x => x.ID).ToList();

			var prestamosAct = Context.EmptyPrestamoMercaderiaSet
							.Where(x => idsPrestamos.Contains(x.IDPrestamoMercaderia)).ToList();

			// The internal document type is resolved by the loan document code through a
			// DocumentoCommonMgr that shares this manager's context and user.
			TipoDocumento tipoDocInterno = documentoCM.GetTipoDocumentoInterno(Enums.TipoDocumento_PrestamoMercaderia_Code);
		}

		#endregion

		#region Stock Cantidades For Sales

		public void LoadStockIntoLineasPedido(TrackableCollection<PedidoSKU> SKUs, long idSucursalOrigen)
		{
			#region Calcula el Stock SKUsEmpresa
			// Only the SKU ID is filled in, because stock is queried for the single origin branch
			// passed in.
			List<SKUEmpresaSelectionData> skusParams = SKUs.Select(x => new SKUEmpresaSelectionData()
																	{
																		ID = x.IDSKUEmpresa,
																	}).ToList();


			var stocks = GetConsultaStockSKUsEmpresa(skusParams, new List<long>() { idSucursalOrigen });
			// ToDictionary throws if the stock query returns the same SKU twice.
			var stockDictionary = stocks.ToDictionary(x => x.IDSkuEmpresa, x => x);

			foreach (var item in SKUs)
			{
				ConsultaStock stock = null;
				// Lines whose SKU has no stock row keep their previous StockActual.
				if (stockDictionary.TryGetValue(item.IDSKUEmpresa, out stock))
				{
					// The cast drops any fractional part, so 4.7 becomes 4.
					item.StockActual = (int)stock.CantDeposito;
				}
			}
			#endregion
		}

		#region Clases
		/// <summary>
		/// Stock de un determinado sku_empresa en un determinado depósito
		/// </summary>
		private class StockDepositoSKU
		{
			public long IDSkuEmpresa = 0;
			public double Cantidad = 0;
		}

		/// <summary>
		/// Clase auxilar para devolver dos valores en el metodo CanBeSatisfied, esta recibe los valores de las heuristicas correspondientes
		/// </summary>
		private class ResumenRecepcionParcialSKU
		{
			public long IDOrden;
			public long IDSKUEmpresa;
			public double? CantEntregada;
		}
		#endregion
		#endregion
	}
}
