using System;
using System.Collections.Generic;
using System.Linq;
using MileLio.Commons.Exceptions;
using MileLio.Common.BL;
using MileLio.Common.BL.Utils;
using MileLio.Entities;
using MileLio.Reports;
using DevExpress.XtraReports.UI;

namespace MileLio.Server.BL
{
    /// <summary>
    /// Fachada de la lógica de negocio para el módulo Server
    /// El módulo Server está destinado preferentemente para métodos dedicados a las operaciones generales de recursos sensibles o que impliquen procesos externos a la red e MileLio
    /// </summary>
    public partial class ServerFacade : CommonFacade
    {

        #region Productos en la empresa
        /// <summary>
        /// Retorna los datos necesarios para editar SKU de Productos (en los SKU solo rellena algunas colecciones)
        /// </summary>
        /// <param name="idProductoEmpresa"></param>
        /// <param name="qHelper"></param>
        /// <returns></returns>
        public ProductoEmpresa GetProductoForEditSKUs(long idProductoEmpresa, QueryHelper qHelper)
        {
            MileLioEntities ctx = GetContext(qHelper);
            try
            {
                //Precargo primero las ya "cargadas" por defecto en un contexto de conexion (Calidades, Talles y UnidadesMedida), ya que sino, no se muestran en el grid de edición y no son seleccionables.
                ctx._EmptyCalidadSet.ToList();
                // Results are discarded. The point is that these entities become tracked by the
                // context before the product graph is read.
                ctx._EmptyTalleSet.ToList();
                ctx.EmptyUnidadSet.ToList();

                // FirstOrDefault yields null when the id does not exist, which the next line turns
                // into a not-found error.
                ProductoEmpresa prod = ctx.ProductoEmpresaSet.Include(x => x.Producto.UnidadGestion).Where(x => x.IDProductoEmpresa == idProductoEmpresa).FirstOrDefault();
                if (prod == null) throw new EntityNotFoundException(typeof(ProductoEmpresa), idProductoEmpresa);
                //Si lo tiene asignado, cargo los talles del Producto.
                ctx.TalleriaProductoSet.Include(x => x.Talles).Where(x => x.IDTalleria == prod.Producto.IDTalleria).ToList();

                //Cargo los SKUs de la empresa y el producto de la empresa
                ctx.LoadProperty(prod, x => x.SKUsEmpresa);
                
                // Ids are taken once after SKUsEmpresa is loaded. If the product has no SKUs, the
                // lists are empty and every Contains filter below matches nothing.
                List<long> idsSKUs = prod.SKUsEmpresa.Select(x => x.IDSKU).ToList();
                List<long> idsSKUEmpresa = prod.SKUsEmpresa.Select(x => x.IDSKUEmpresa).ToList();

                //Cargo los códigos de barras, el costo y las propiedades de los SKUs de la empresa
                ctx._SKUEmpresaSet.Include(x => x.CodigosBarras).Include(x => x.Costo).Include(x => x.Propiedades).Where(x => idsSKUEmpresa.Contains(x.IDSKUEmpresa)).ToList();

                //Cargo los SKUs para luego cargar TODOS sus valores asociados para darle la posibilidad de modificar todos los que se vean (como en una suerte de "vista")
                ctx._EmptySKUSet.Include(x => x.Valores).Where(x => idsSKUs.Contains(x.IDSKU)).ToList();

                // Loaded into the same context so relationship fix-up attaches these prices to the
                // SKUs already tracked, which is how they reach the returned product even though
                // the list itself is not returned.
                List<PrecioProveedor> precios = ctx.PrecioProveedorSet.Include(x => x.Proveedor).Where(x => x.IDSKUEmpresa != null && idsSKUEmpresa.Contains(x.IDSKUEmpresa.Value)).ToList();

                // Likewise attached through the context's relationship fix-up. Only rows with a
                // non-null IDSKUEmpresa are considered.
                List<PrecioCompetencia> precioCompetencia = ctx.PrecioCompetenciaSet.Where(x => x.IDSKUEmpresa != null && idsSKUEmpresa.Contains(x.IDSKUEmpresa.Value)).ToList();

                //Cargo los componetes de los SKUCompuestos a mostrar
                ctx.EmptySKUComponenteSet.Include(x => x.Componente.CodigosBarras).Include(x => x.Componente.SKU.Producto).Where(x => idsSKUEmpresa.Contains(x.IDCompuesto)).ToList();

                return prod;
            }
            catch (Exception aee)
            {
                // The not-found exception thrown above also passes through this handler.
                throw BLExceptionHandler.HandleException(aee);
            }
            finally
            {
                // Runs on success and failure, so everything the caller needs must already be
                // loaded by the return.
                DisposeIfNeeded(qHelper, ctx);
            }
        }
        #endregion
    }
}
