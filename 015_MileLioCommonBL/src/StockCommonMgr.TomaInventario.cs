/*
 * Manages stock counts for a warehouse. It reads counted lines since a date, lists the SKUs held
 * by open partial counts, and saves an unfinished count by merging the incoming line selection
 * with the stored lines. It closes a count by setting its end date and posting a positive or
 * negative adjustment movement for each difference; a count with no filters also records a per-SKU
 * closing snapshot. A count is total when Dato6 equals "TOTAL" and open while FechaFin is null.
 * SaveInventarioNoFinalizado relies on ExisteInventarioTotalNoFinalizado to refuse a second open
 * total count for the same warehouse.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using MileLio.Commons.Exceptions;
using MileLio.Commons.Interfaces;
using MileLio.Commons.Properties;
using MileLio.Commons.Utils;
using MileLio.Entities;
using MileLio.Common.BL.Model;

namespace MileLio.Common.BL
{
    public partial class StockCommonMgr : BLManager
    {
        #region TomaInventario

        /// <summary>
        /// Returns count lines for one SKU or one product in the given warehouse, from counts that
        /// started strictly after desde; either id may be null, but not both.
        /// </summary>
        public List<InventarioSKUSelectionData> GetInventarioSKU(EntityID<SKUEmpresa> idSkuEmpresa, EntityID<ProductoEmpresa> idProductoEmpresa, EntityID<Deposito> idDeposito, DateTime desde)
        {
            if (idSkuEmpresa == null && idProductoEmpresa == null)
                throw new ArgumentNullException("idSkuEmpresa o idProductoEmpresa");

            // A null id becomes -1, which the query below treats as no filter. For example, a null
            // idSkuEmpresa with product 7 returns lines for every SKU of product 7. idDeposito is
            // dereferenced unchecked, so it must not be null.
            long idSKU = IDsHelper.GetIDOrMenos1IfNull(idSkuEmpresa);
            long idPE = IDsHelper.GetIDOrMenos1IfNull(idProductoEmpresa);

            var q = Context.EmptyInventarioSKUSet
                .Where(l => (idSKU == -1 || l.IDSKUempresa == idSKU) &&
                       (idPE == -1 || l.SKUEmpresa.IDProductoEmpresa == idPE) &&
                            l.Inventario.IDDeposito == idDeposito.ID && l.Inventario.FechaInicio > desde);

            // Builds a nested summary of the parent count, including the responsible user's name,
            // for each line.
            var res = q.Select(l => new InventarioSKUSelectionData()
            {
                ID = l.IDInventarioSKU,
                CantidadContada = l.CantidadContada,
                CantidadTeorica = l.CantidadTeorica,
                IDSKUEmpresa = l.IDSKUempresa,
                Inventario = new InventarioSelectionData()
                {
                    ID = l.IDInventario,
                    FechaInicio = l.Inventario.FechaInicio,
                    FechaFin = l.Inventario.FechaFin,
                    NombreUsuario = l.Inventario.UsuarioResponsable.NombreUsuario
                }
            }).ToList();
            return res.ToList();
        }

        /// <summary>
        /// Lists the SKU ids found in open, non-total counts of the warehouse, so the caller can
        /// spot SKUs already held by another partial count. A SKU present in several open counts
        /// appears once per line.
        /// </summary>
        public List<long> GetArticulosEnInventariosParcialesAbiertos(EntityID<Deposito> idDeposito, long? idInventarioAIgnorar)
        {
            var query = Context.EmptyInventarioSKUSet
                .Where(x =>
                    x.Inventario.FechaFin == null &&
                    x.Inventario.Dato6 != "TOTAL" &&
                    x.Inventario.IDDeposito == idDeposito.ID);

            // Lets the count being edited exclude its own lines.
            if (idInventarioAIgnorar != null) query = query.Where(x => x.IDInventario != idInventarioAIgnorar.Value);

            return query.Select(x => x.IDSKUempresa).ToList();
        }

        public void SaveInventarioNoFinalizado(Inventario inventario, List<InventarioSKUSelectionData> lineas)
        {
            // The duplicate check runs only when a non-partial count is first created; existing or
            // partial counts skip it.
            if (inventario.IsNewEntity() && !inventario.EsParcial)
            {
                var idDeposito = inventario.GetReferenceEntityID<Inventario, Deposito>(x => x.Deposito);
                if (ExisteInventarioTotalNoFinalizado(idDeposito))
                {
                    // Uses the loaded warehouse name if present, otherwise queries it by
                    // IDDeposito for the warning message.
                    var nombreDeposito = inventario.Deposito?.Nombre ?? Context.EmptyDepositoSet.Where(x => x.IDDeposito == inventario.IDDeposito).Select(x => x.Nombre).FirstOrDefault();

                    throw new BusinessException(StringUtils.FormatString(Messages.TomaInventario_InventarioNoFinalizadoParaDeposito, nombreDeposito), ExceptionType.WarningException);
                }
            }

            // Lines are merged before the header is applied, so new lines can reference the count
            // entity.
            MergeInventarioWithLineasSelection(inventario, lineas);

            Context.ApplyChanges(inventario);
        }

        /// <summary>
        /// Reconciles stored lines with the incoming selection, keyed by SKU id. For example,
        /// stored {A, B} and incoming {B, C} adds C, updates B and deletes A.
        /// </summary>
        private void MergeInventarioWithLineasSelection(Inventario e, List<InventarioSKUSelectionData> lineas)
        {
            // Load the old skus ignoring the cached ones
            var oldSkus = new List<InventarioSKU>();
            // A new count has no stored lines, so every incoming line is added.
            if (!e.IsNewEntity())
                oldSkus = Context.EmptyInventarioSKUSet.Where(x => x.IDInventario == e.IDInventario).ToList();

            var skusToAdd = lineas.Where(x =>
                !oldSkus.Select(y => y.IDSKUempresa).Contains(x.IDSKUEmpresa)).ToList();
            var skusToUpdate = lineas.Where(x =>
                oldSkus.Select(y => y.IDSKUempresa).Contains(x.IDSKUEmpresa)).ToList();
            var skusToRemove = oldSkus.Where(x =>
                !lineas.Select(y => y.IDSKUEmpresa).Contains(x.IDSKUempresa)).ToList();

            foreach (var line in skusToAdd)
            {
                var sku = new InventarioSKU()
                {
                    CantidadContada = line.CantidadContada,
                    CantidadTeorica = line.CantidadTeorica,
                    CantidadesSectores = line.GetSectoresCantidadesForSave(),
                    IDSKUempresa = line.IDSKUEmpresa,
                    Inventario = e,
                };
                Context.ApplyChanges(sku);
            }

            foreach (var line in skusToUpdate)
            {
                // Single throws if two stored lines of this count share a SKU.
                var sku = oldSkus.Single(x => x.IDSKUempresa == line.IDSKUEmpresa);
                // Tracking must start before the assignments so that the changes are recorded as
                // modifications.
                sku.StartTracking();
                sku.CantidadTeorica = line.CantidadTeorica;
                sku.CantidadContada = line.CantidadContada;
                sku.CantidadesSectores = line.GetSectoresCantidadesForSave();
                Context.ApplyChanges(sku);
            }

            foreach (var skuToDelete in skusToRemove)
                Context.DeleteObject(skuToDelete);
        }

        /// <summary>
        /// Answers whether the warehouse already has a total count with no end date.
        /// </summary>
        public bool ExisteInventarioTotalNoFinalizado(EntityID<Deposito> deposito)
        {
            if (deposito == null)
                throw new ArgumentNullException("deposito");

            return Context.EmptyInventarioSet
                .Where(x => x.IDDeposito == deposito.ID && x.FechaFin == null && x.Dato6 == "TOTAL").Any();
        }

        /// <summary>
        /// Fetches the system-internal movement type by its fixed code; First throws if that type
        /// is not configured.
        /// </summary>
        private TipoMovimientoStock GetTipoMovimientoAjusteDeStockInventario(bool positivo)
        {
            if (positivo)
                return Context.TipoMovimientoStockSet.Where(x => x.InternoSistema && x.Codigo.Equals("AJUSTE_INV_POS")).First();
            else
                return Context.TipoMovimientoStockSet.Where(x => x.InternoSistema && x.Codigo.Equals("AJUSTE_INV_NEG")).First();
        }

        /// <summary>
        /// Closes a count: stamps its end date, appends the comments, posts adjustments for the
        /// differences and, for unfiltered counts, writes a stock closing snapshot.
        /// </summary>
        public void RegularizarInventario(EntityID<Inventario> inventarioID, List<InventarioSKUSelectionData> diferencias, string comentarios)
        {
            if (inventarioID == null)
                throw new ArgumentNullException("inventarioID");

            var inventario = Context.EmptyInventarioSet
                .Include(x => x.Deposito)
                .Include(x => x.SKUs)
                .Where(x => x.IDInventario == inventarioID.ID)
                .FirstOrDefault();

            // The warehouse and lines are loaded eagerly because both are read further down.
            if (inventario == null)
                throw new EntityNotFoundException(typeof(Inventario), inventarioID.ID);

            inventario.StartTracking();
            inventario.FechaFin = DateTime.Now;
            // The comments are appended to Dato4 under a separator header, keeping any earlier
            // text.
            inventario.Dato4 += StringUtils.FormatString("\r\n\r\n---Comentarios Ajuste---\r\n{0}", comentarios);
            Context.ApplyChanges(inventario);

            //Modificamos los stocks y KardexMovimientos
            StockCommonMgr stockCommonMgr = new StockCommonMgr(Context, CallerUser, Empresa, Sucursal);

            // With null differences no movements are posted, but the closing snapshot below still
            // runs.
            if (diferencias != null)
            {
                var tipoMovimientoPositivo = GetTipoMovimientoAjusteDeStockInventario(true);
                var tipoMovimientoNegativo = GetTipoMovimientoAjusteDeStockInventario(false);
                var movimientos = new List<MovimientoStock>(diferencias.Count);
                foreach (var item in diferencias)
                {
                    // Lines with no difference produce no movement.
                    if (item.CantidadContada == item.CantidadTeorica)
                    {
                        continue;
                    }

                    //Genero el movimiento de stock
                    var tm = (item.CantidadTeorica - item.CantidadContada < 0 ? tipoMovimientoPositivo : tipoMovimientoNegativo);
                    // Theoretical minus counted below zero means more stock was found, so the
                    // adjustment is positive. For example, theoretical 10 and counted 13 gives a
                    // positive movement of 3, while theoretical 10 and counted 6 gives a negative
                    // one of 4. The movement is dated at the count's start and placed in the
                    // warehouse's default location; IDUbicacionDefault.Value throws if none is
                    // set.
                    MovimientoStock movStock = new MovimientoStock()
                    {
                        Cantidad = (decimal)Math.Abs(item.CantidadTeorica - item.CantidadContada),
                        Fecha = inventario.FechaInicio,
                        IDSKUEmpresa = item.IDSKUEmpresa,
                        SKUEmpresa = null,
                        IDTipoMovimiento = tm.ID,
                        TipoMovimiento = tm,
                        IDUbicacion = inventario.Deposito.IDUbicacionDefault.Value,
                        Ubicacion = inventario.Deposito.UbicacionDefault,
                        IDSucursal = inventario.Deposito.IDSucursal,
                        Observaciones = comentarios,
                        IDUsrResponsable = CallerUser.ID
                    };
                    movimientos.Add(movStock);
                }

                // All movements are handed over at once to a second manager that shares this
                // Context, user, company and branch.
                stockCommonMgr.CreateMovimientosStock(movimientos);
            }

            // Only a count without filters covers the whole warehouse, so only then is a closing
            // written.
            if (StringUtils.IsNullOrWhiteSpace(inventario.Filtros))
            {
                //Creamos el cierre de stock
                var cierre = new StockCierre()
                {
                    Comentarios = comentarios,
                    FechaCierre = inventario.FechaInicio,
                    IDDeposito = inventario.IDDeposito.Value
                };
                Context.ApplyChanges(cierre);

                //Guardo los cierres para cada SKU
                foreach (var sku in inventario.SKUs)
                {
                    // The snapshot uses the counted quantity of each stored line, not the
                    // differences passed in, and shares the closing's date.
                    StockCierreSKU cierreSKU = new StockCierreSKU()
                    {
                        Cantidad = sku.CantidadContada,
                        FechaCierre = cierre.FechaCierre,
                        IDSKUEmpresa = sku.IDSKUempresa,
                        StockCierre = cierre
                    };

                    Context.ApplyChanges(cierreSKU);
                }
            }
        }

        #endregion

        /// <summary>
        /// Requires a logged-in branch and restricts the stock query to that branch alone.
        /// </summary>
        public List<ConsultaStock> GetPendientesEntregaProductos(List<long> idsProductos)
        {
            if (Sucursal == null)
                throw new ErrorDeProgramacionException("No se puede llamar al método GetPendientesEntregaProductos sin estar loguado a una Sucursal");

            return GetConsultaStockSKUsEmpresa(idsProductos, new List<long>() { Sucursal.IDSucursal }, true);
        }
    }
}
