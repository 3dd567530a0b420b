/*
 * Loads orders for editing, applies order-quantity updates, saves retail clients, searches
 * wholesale and retail clients, and runs a generic autocomplete query. The read methods get a
 * context from a QueryHelper or from GetContext(qHelper), and the search methods hand it back to
 * DisposeIfNeeded in a finally block. The write methods open their own context, delegate or apply
 * changes, and save once. Each path except GetPedidoForEdit sends exceptions through
 * BLExceptionHandler before rethrowing.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Data.Objects;
using System.Linq.Expressions;

using System.ServiceModel;
using System.Transactions;
using System.Data.Objects.DataClasses;
using System.Data.Entity;
using Microsoft.VisualBasic;
using MileLio.Entities;
using MileLio.Commons.Interfaces;
using MileLio.Commons.Exceptions;
using MileLio.Common.BL.Utils;
using MileLio.Commons.Utils;
using MileLio.Commons.Properties;
using System.Data.Linq.Mapping;
using System.ServiceModel.Configuration;
using System.Diagnostics;
using System.Drawing.Drawing2D;
using System.Xml.Serialization;
using DevExpress.XtraPrinting;

namespace MileLio.Common.BL
{
    public partial class CommonFacade
    {
        /// <summary>
        /// Returns the order with its related entities loaded into the helper's context, or null
        /// when no order has the given ID.
        /// </summary>
        public Pedido GetPedidoForEdit(EntityID<Pedido> pedidoID, QueryHelper qHelper)
        {
            // Unlike the other read methods, there is no fallback to a fresh context here, so a
            // missing helper is rejected up front.
            if (qHelper == null)
                throw new ErrorDeProgramacionException("Se debe pasar un query helper a 'GetPedidoForEdit'");

            // This context is not disposed here, so its lifetime stays with whoever owns the
            // helper.
            var context = qHelper.GetContext();

            // The Include calls fetch these references in the same query. SingleOrDefault yields
            // null when nothing matches and throws if more than one row matches the ID.
            var pedido = context.EmptyPedidoSet.Include(x => x.TipoDocumento)
                                  .Include(x => x.SucursalDestino)
                                  .Include(x => x.SucursalOrigen)
                                  .Include(x => x.DepositoDestino)
                                  .Include(x => x.DepositoOrigen)
                                  .Include(x => x.VendedorMayorista)
                                  .Include(x => x.Temporada)
                                  .Where(x => x.IDDocumento == pedidoID.ID)
                                  .SingleOrDefault();

            // Returning early skips all the extra loading for an order that doesn't exist.
            if (pedido == null)
                return null;

            // Listas de valores
            context.CalidadSet.ToList();
            // As with the list above, the result is discarded. The call only materializes the
            // whole table into the context so entities that refer to it can resolve there.
            context.TalleSet.ToList();

            // Impuesto
            context.EmptyImpuestoSet.ToList();

            // codigo de barras
            context.LoadPropertiesIfNull(pedido, x => x.Sucursal, x => x.Remitos, x => x.Direccion,
                x => x.SKUs[0].SKUEmpresa.CodigosBarras, x => x.SKUs[0].SKUEmpresa.SKU.Valores,
                x => x.SKUs[0].SKUEmpresa.SKU.Producto.ProductosEmpresa, x => x.SKUs[0].SKUEmpresa.SKU.Producto.ValoresCategoria,
                x => x.SKUs[0].SKUEmpresa.SKU.Producto.Temporada,
                x => x.Cliente
                );

            // This second path is loaded in its own call after the SKU paths above have been
            // requested.
            context.LoadPropertiesIfNull(pedido, x => x.SKUs[0].RemitoLineasAbastecidas[0].Remito);

            // DatosEmpresa - Direcciones, para los clientes mayoristas
            if (pedido.Cliente is ClienteMayorista)
            {
                // Only wholesale clients get their company addresses loaded. The preceding is
                // check means the as-cast cannot yield null here.
                context.LoadPropertiesIfNull(pedido.Cliente as ClienteMayorista,
                                             x => x.DatosEmpresa.Direcciones[0].Direccion);
            }

            return pedido;
        }

        /// <summary>
        /// Opens a dedicated context, lets StockCommonMgr apply the quantities, then saves. Any
        /// failure is reported under the Pedido entity name.
        /// </summary>
        public void ActualizarCantidadesANoEnviarEnPedidos(Dictionary<long, double> pedidoSKuCantidades)
        {
            try
            {
                using (var context = CreateNewContext())
                {
                    var stockMgr = new StockCommonMgr(context, CallerUser, Empresa, Sucursal);
                    stockMgr.ActualizarCantidadesANoEnviarEnPedidos(pedidoSKuCantidades);

                    // A single save after the manager finishes, so if the manager throws, nothing
                    // from this call is written.
                    context.SaveChanges();
                }
            }
            catch (Exception ex)
            {
                throw BLExceptionHandler.HandleException(ex, typeof(Pedido).Name);
            }
        }

        public long SaveClienteFinalRetail(ClienteFinalRetail e)
        {
            try
            {
                using (MileLioEntities context = CreateNewContext())
                {
                    // Strips leading zeros so that, for example, "00123" is stored as "123". A
                    // null document stays null.
                    e.DocumentoIdentidad = e.DocumentoIdentidad?.TrimStart('0');
                    // Keeps an existing creation branch. Otherwise it takes the current branch,
                    // and stays null when there is none.
                    e.IDSucursalCreacion = e.IDSucursalCreacion ?? Sucursal?.ID;
                    context.ApplyChanges(e);

                    context.SaveChanges();
                    // Runs only after a successful save and resets the entity's change tracking so
                    // it can be reused by the caller.
                    e.AcceptChanges();

                    // Read after the save, so the returned ID reflects what the save produced.
                    return e.ID;
                }
            }
            catch (Exception ex)
            {
                throw BLExceptionHandler.HandleException(ex, e);
            }
        }

        #region Clientes

        //------------------------------------Clientes Mayoristas-------------------------------------

        public List<ClienteMayoristaSelectionData> GetClientesMayoristasByFilters(string codigo, string nombreORazonSocial, string telefono, string rut, bool compareRUTLike = true, bool incluirInactivos = false, QueryHelper qHelper = null)
        {
            var context = GetContext(qHelper);

            try
            {
                //Si no comparte cliente entre empresas
                bool permiteSeleccionarEntreEmpresas = false;
                // The flag stays false outside multi-company setups.
                if (EsMultiEmpresa)
                {
                    // The parameter is read at the most specific scope available: the branch, then
                    // the company, then the commercial group.
                    ISTEntity parametroEjemplo = Sucursal ?? Empresa ?? (ISTEntity)GrupoComercial;
                    // The flag is the negation of the sharing parameter. For example, a parameter
                    // value of true gives false here.
                    permiteSeleccionarEntreEmpresas = !GetValorParametro(parametroEjemplo, ParametrosCodes.COMPARTIR_CLIENTES_EMPRESAS).GetBoolean();
                }
                var clienteMgr = new ClienteCommonMgr(context, CallerUser, Empresa, Sucursal);
                return clienteMgr.GetClientesMayoristasByFilters(codigo, nombreORazonSocial, telefono, rut, compareRUTLike, incluirInactivos, permiteSeleccionarEntreEmpresas);
            }
            catch (Exception ex)
            {
                throw BLExceptionHandler.HandleException(ex);
            }
            finally
            {
                // Runs on both success and failure, so the context is handled the same way either
                // way.
                DisposeIfNeeded(qHelper, context);
            }
        }

        public List<ClienteFinalRetailSelectionData> GetClientesRetailByFilters(string nombreApellido, string documentoIdentidad, string telefono, string rut,
                                                                                string razonSocial, bool compareRUTLike = true, bool incluirInactivos = false, long? tarjetaFidelizacion = null, List<long> idsClientes = null, QueryHelper qHelper = null)
        {
            var context = GetContext(qHelper);

            try
            {
                bool permiteSeleccionarEntreEmpresas = false;
                if (EsMultiEmpresa)
                {
                    ISTEntity parametroEjemplo = Sucursal ?? Empresa ?? (ISTEntity)GrupoComercial;
                    // Same scope lookup and negation as in the wholesale search.
                    permiteSeleccionarEntreEmpresas = !GetValorParametro(parametroEjemplo, ParametrosCodes.COMPARTIR_CLIENTES_EMPRESAS).GetBoolean();
                }
                var clienteMgr = new ClienteCommonMgr(context, CallerUser, Empresa, Sucursal);
                // incluirInactivos is passed before compareRUTLike here, which is the reverse of
                // this method's own parameter order.
                return clienteMgr.GetClientesRetailByFilters(nombreApellido, documentoIdentidad, telefono, rut, razonSocial, incluirInactivos, compareRUTLike: compareRUTLike, tarjetaFidelizacion: tarjetaFidelizacion, idsClientes, permiteSeleccionarEntreEmpresas);
            }
            catch (Exception ex)
            {
                throw BLExceptionHandler.HandleException(ex);
            }
            finally
            {
                DisposeIfNeeded(qHelper, context);
            }
        }

        // Para el autocomplete
        public List<TResult> QuickFind<TData, TResult>(string searchText, int maxResultsCount, ObjectQuery<TData> objectQuery,
                                                Func<string, Expression<Func<TData, bool>>> getFilter, Expression<Func<TData, object>> getSelection,
                                                Func<dynamic, TResult> mapResult, QueryHelper qHelper = null)
            where TData : class
        {
            // Null or empty search text returns null, not an empty list, so callers must check for
            // null.
            if (string.IsNullOrEmpty(searchText))
                return null;

            // The trace is written only while a debugger is attached.
            if (Debugger.IsAttached)
                Debug.WriteLine($"QuickFind: { searchText }");

            var context = GetContext(qHelper);

            try
            {
                // Filtering by company and deleted flag, the caller's text filter, the projection
                // and the row limit are all composed before AsEnumerable. With maxResultsCount 10,
                // at most 10 rows come back, and mapping then happens in memory.
                IEnumerable<object> results = objectQuery.FilterEmpresaAndBorrados(Empresa)
                                                      .Where(getFilter(searchText))
                                                      .Select(getSelection)
                                                      .Take(maxResultsCount)
                                                      .AsEnumerable();

                // Each projected row reaches mapResult as dynamic, so its member names are only
                // checked at run time.
                return results.Select(mapResult).ToList();
            }
            catch (Exception ex)
            {
                throw BLExceptionHandler.HandleException(ex);
            }
            finally
            {
                DisposeIfNeeded(qHelper, context);
            }
        }

        #endregion Clientes
    }
}
