/*
 * Provides product operations for the server layer: deleting a company SKU, setting per-branch
 * stock levels, saving and deleting sizes and size sets, editing prices and listing price lists.
 * Every method works through the shared Context, and changes are staged with ApplyChanges; no
 * method here saves the Context itself. Deletions are guarded by checks that throw
 * BusinessException when the record is still referenced.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using MileLio.Entities;
using MileLio.Commons.Utils;
using MileLio.Commons.Exceptions;
using System.Linq.Expressions;
using MileLio.Commons.Properties;
using MileLio.Common.BL;
using MileLio.Common.BL.ParamObjects;
using MileLio.Server.BL.ParamObjects;
using System.Data.Objects;

namespace MileLio.Server.BL
{
	internal partial class ProductoMgr : ServerBLManager
	{
		internal void DeleteSKUEmpresa(EntityID<SKUEmpresa> skuEmpresaID)
		{			
			if (skuEmpresaID == null) throw new ArgumentNullException("skuID");

			
			// An unknown ID returns without error, so deleting the same SKU twice is harmless.
			SKUEmpresa sku = Context.EmptySKUEmpresaSet.Where(x => x.IDSKUEmpresa == skuEmpresaID.ID).FirstOrDefault();
			if (sku == null) return;						

			// Each related collection is loaded only if it is still null, then checked. The first
			// non-empty one throws, so later collections are never loaded. Every check throws the
			// same message, so the caller cannot tell which relation blocked the delete.
			Context.LoadPropertiesIfNull(sku, x=> x.MovimientosStock);
			if (sku.MovimientosStock.Any()) throw new BusinessException(ExceptionsMsgs.DeleteSKU_SKUUsado);

			Context.LoadPropertiesIfNull(sku, x => x.SurtidosLineas);
			if (sku.SurtidosLineas.Any()) throw new BusinessException(ExceptionsMsgs.DeleteSKU_SKUUsado);

			Context.LoadPropertiesIfNull(sku, x => x.Sucursales);
			if (sku.Sucursales.Any()) throw new BusinessException(ExceptionsMsgs.DeleteSKU_SKUUsado);

			Context.LoadPropertiesIfNull(sku, x => x.StockCierres);
			if (sku.StockCierres.Any()) throw new BusinessException(ExceptionsMsgs.DeleteSKU_SKUUsado);

			Context.LoadPropertiesIfNull(sku, x => x.SKUsOrden);
			if (sku.SKUsOrden.Any()) throw new BusinessException(ExceptionsMsgs.DeleteSKU_SKUUsado);

			Context.LoadPropertiesIfNull(sku, x => x.ResumenesStockActual);
			if (sku.ResumenesStockActual.Any()) throw new BusinessException(ExceptionsMsgs.DeleteSKU_SKUUsado);

			Context.LoadPropertiesIfNull(sku, x => x.ReservasMercaderia);
			if (sku.ReservasMercaderia.Any()) throw new BusinessException(ExceptionsMsgs.DeleteSKU_SKUUsado);

			Context.LoadPropertiesIfNull(sku, x => x.RemitosLineas);
			if (sku.RemitosLineas.Any()) throw new BusinessException(ExceptionsMsgs.DeleteSKU_SKUUsado);

			Context.LoadPropertiesIfNull(sku, x => x.PrestamosMercaderia);
			if (sku.PrestamosMercaderia.Any()) throw new BusinessException(ExceptionsMsgs.DeleteSKU_SKUUsado);

			Context.LoadPropertiesIfNull(sku, x => x.Liquidaciones);
			if (sku.Liquidaciones.Any()) throw new BusinessException(ExceptionsMsgs.DeleteSKU_SKUUsado);

			Context.LoadPropertiesIfNull(sku, x => x.Inventarios);
			if (sku.Inventarios.Any()) throw new BusinessException(ExceptionsMsgs.DeleteSKU_SKUUsado);

			Context.LoadPropertiesIfNull(sku, x => x.InsumosOrden);
			if (sku.InsumosOrden.Any()) throw new BusinessException(ExceptionsMsgs.DeleteSKU_SKUUsado);

			Context.LoadPropertiesIfNull(sku, x => x.Fallas);
			if (sku.Fallas.Any()) throw new BusinessException(ExceptionsMsgs.DeleteSKU_SKUUsado);

			Context.LoadPropertiesIfNull(sku, x => x.FacturasLineas);
			if (sku.FacturasLineas.Any()) throw new BusinessException(ExceptionsMsgs.DeleteSKU_SKUUsado);

			Context.LoadPropertiesIfNull(sku, x => x.EntregasParciales);
			if (sku.EntregasParciales.Any()) throw new BusinessException(ExceptionsMsgs.DeleteSKU_SKUUsado);

			Context.LoadPropertiesIfNull(sku, x => x.CartonsSKUs);
			if (sku.CartonsSKUs.Any()) throw new BusinessException(ExceptionsMsgs.DeleteSKU_SKUUsado);

			Context.LoadPropertiesIfNull(sku, x => x.AsuntosCliente);
			if (sku.AsuntosCliente.Any()) throw new BusinessException(ExceptionsMsgs.DeleteSKU_SKUUsado);

			// The delete is reached only when every checked collection is empty.
			Context.DeleteObject(sku);
			Context.ApplyChanges(sku);		
		}

		/// <summary>
		/// data must hold one entry for each of the three SKUNivelStockType values, or First throws
		/// InvalidOperationException. The values are written to every SKU matched by filter, for
		/// every branch key in data[0].
		/// </summary>
		internal void SaveConfiguracionNivelStock(ProductoFilterParam filter, List<SKUNivelStock> data, List<Calidad> allCalidades, List<UnidadGestion> allUnidadesGestion)
		{			
			// obtenemos todos los SKUEmpresa
			ProductoCommonMgr mgrProducto = new ProductoCommonMgr(Context, this.CallerUser, this.Empresa, this.Sucursal);
			List<SKUEmpresaSelectionData> skus = mgrProducto.GetSKUsEmpresaByFilter(allCalidades, allUnidadesGestion, false, false, filter, null, false, null, false);
			List<long> ids = skus.Select(x => x.ID).ToList();

			// obtenemos todos los SKUSucursal existentes que pertenezcan a la empresa
			List<SKUSucursal> skuSucs = Context.EmptySKUSucursalSet.Where(x => ids.Contains(x.IDSKUEmpresa)).ToList();

			SKUNivelStock puntoPedido = data.Where(x => x.Type == SKUNivelStockType.PUNTO_PEDIDO).First();
			SKUNivelStock minStock = data.Where(x => x.Type == SKUNivelStockType.MIN_STOCK).First();
			SKUNivelStock maxStock = data.Where(x => x.Type == SKUNivelStockType.MAX_STOCK).First();
			// edit punto pedido
			foreach (var sku in skus)
			{
				
				// The keys of the first entry drive the loop, so the other two entries are
				// expected to hold the same branch keys. For example, 3 SKUs and 2 branches give 6
				// SKUSucursal records applied, with new ones created where none exist.
				foreach (var suc in data[0].Data.Keys)
				{
					double pedido = puntoPedido.Data[suc];
					double min = minStock.Data[suc];
					double max = maxStock.Data[suc];

					SKUSucursal skuSuc = skuSucs.Where(x => x.IDSKUEmpresa == sku.ID && x.IDSucursal == suc.IDSucursal).FirstOrDefault();
					if (skuSuc == null)
                    {
						skuSuc = new SKUSucursal { IDSKUEmpresa = sku.ID, IDSucursal = suc.IDSucursal };
					}
					
					// Tracking starts before the assignments so the entity records the new values
					// as changes.
					skuSuc.StartTracking();
					skuSuc.PuntoPedido = pedido;
					skuSuc.StockMaximo = max;
					skuSuc.StockMinimo = min;
					
					Context.ApplyChanges(skuSuc);
				}
			}

			
		}

		internal void SaveTalle(Talle e)
		{
			// The entity's own change state decides what ApplyChanges does with it.
			Context.ApplyChanges(e);
		}

		internal void DeleteTalle(Talle e)
		{
			// A size used by any SKU cannot be deleted.
			if (Context.EmptySKUSet.Where(x => x.IDTalle == e.ID).Any()) throw new BusinessException(ResourceHelper.GetExceptionMsg("CannotDeleteTalleWithSKUs"));

			e.MarkAsDeleted();
			Context.ApplyChanges(e);
		}

		internal void DeleteTalleriaProducto(TalleriaProducto e)
		{
			// A size set assigned to any product cannot be deleted.
			if (Context.EmptyProductoSet.Where(x => x.IDTalleria == e.ID).Any()) throw new BusinessException(ResourceHelper.GetExceptionMsg("CannotDeleteTalleriaWithProducto"));

			e.MarkAsDeleted();
			Context.ApplyChanges(e);
		}

		/// <summary>
		/// An entry with IDPrecioSKU &lt;= 0 is inserted. An inherited entry is also inserted as a
		/// new row for its list, even though it carries an ID. Only a non-inherited entry with a
		/// positive ID updates an existing row. For example, ID 0 inserts, ID 12 marked inherited
		/// inserts, and ID 15 updates row 15.
		/// </summary>
		internal void SaveEdicionPrecios(List<SKUPrecioEdit> changes)
		{
			
			// Only rows that will be updated are fetched, in one query.
			List<long> preciosEditedIDs = changes.Where(x => x.IDPrecioSKU > 0 && !x.EsHeredado).Select(x => x.IDPrecioSKU).ToList();
			List<PrecioSKU> preciosSKUAffected = Context.EmptyPrecioSKUSet.Where(x => preciosEditedIDs.Contains(x.IDPrecioSKU)).ToList();

			foreach (var precio in changes)
			{
				//agregar
				if (precio.IDPrecioSKU <= 0)
				{
					PrecioSKU pPrecioSKUAgregar = new PrecioSKU
					{
						IDListaPrecio = precio.IDListaPrecio,
						IDSKUEmpresa = precio.IDSKUEmpresa,
						Precio = precio.Precio
					};

					Context.ApplyChanges(pPrecioSKUAgregar);
				}
				else
				{
					//si es heredado igual lo agrego
					if (precio.EsHeredado)
					{
						PrecioSKU pPrecioSKUAgregar = new PrecioSKU
						{
							IDListaPrecio = precio.IDListaPrecio,
							IDSKUEmpresa = precio.IDSKUEmpresa,
							Precio = precio.Precio
						};
						Context.ApplyChanges(pPrecioSKUAgregar);
					}
					else
					{
						//Update
						PrecioSKU efectedPrecioSKU = preciosSKUAffected.Where(x => x.IDPrecioSKU == precio.IDPrecioSKU).FirstOrDefault();
						// IDs not found in the database are skipped silently.
						if (efectedPrecioSKU != null)
						{
							efectedPrecioSKU.Precio = precio.Precio;

							Context.ApplyChanges(efectedPrecioSKU);
						}
					}
				}
			}
		}

		internal List<ListaPrecio> GetListasPreciosForProductoEdit()
		{
			// Only active lists with tTipoPrecios equal to 0 are returned. Without a current
			// company, the company filter is dropped and matching lists of every company are
			// returned.
			if (this.Empresa != null)
				return Context.ListaPrecioSet.Where(x => x.IDEmpresa == this.Empresa.ID && x.tTipoPrecios == 0 
					&& x.Activa).ToList();
			else
				return Context.ListaPrecioSet.Where(x => x.tTipoPrecios == 0
					&& x.Activa).ToList();			
		}
	}
}
