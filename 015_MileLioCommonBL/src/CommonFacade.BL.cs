/*
 * Retrieves a Producto or ProductoEmpresa by its ID, together with the related data that a product
 * sheet or an edit needs. Each method gets a context from GetContext(qHelper) and finds the entity
 * with Single. It then runs whole-set queries whose results it throws away, asks the context to
 * load chosen navigation paths, and calls DisposeIfNeeded(qHelper) after the final load.
 * GetProductoForFicha and GetProductoForEdit also run ProductoCommonMgr.LoadEstructuras on the
 * same context before loading paths.
 */
using System;
using System.Linq;

using MileLio.Entities;
using MileLio.Commons.Utils;
using MileLio.Common.BL.Utils;
using MileLio.Commons;

namespace MileLio.Common.BL
{
    public partial class CommonFacade
    {
        /// <summary>
        /// Ficha GET>
        /// </summary>
        public Producto GetProductoForFicha(EntityID<Producto> IDProducto, QueryHelper qHelper = null)
        {
            // A null ID is rejected before GetContext runs.
            if (IDProducto == null)
                throw new ArgumentNullException("IDProducto");

            MileLioEntities ctx = GetContext(qHelper);

            // Single throws when no product, or more than one product, has this ID, so a missing
            // ID surfaces as an exception rather than as a null result.
            Producto result = ctx.ProductoSet.Single(x => x.IDProducto == IDProducto.ID);

            // The lists are discarded, so these calls are kept only for the queries they run on
            // ctx before the paths below are loaded.
            ctx.EmptyCalidadSet.ToList();
            ctx.EmptyTalleSet.ToList();
            ctx.EmptyEmpresaSet.ToList();
            //Cargo los datos para la validación y el grabado
            new ProductoCommonMgr(ctx, CallerUser, Empresa, Sucursal).LoadEstructuras();

            ctx.LoadPropertiesIfNull(result
                , x => x.SKUs[0].Valores
                , x => x.SKUs[0].SKUsEmpresa[0].CodigosBarras
                , x => x.ProductosRelacionadosDestino
                , x => x.ProductosRelacionadosOrigen[0].ProductoDestino
                , x => x.Restricciones
                , x => x.ValoresCategoria
                , x => x.Talleria.Talles
                , x => x.CurvaTalles.Items
                , x => x.ImagenPrincipal
            );
            
            // This comes only after the last load, since every load above works through ctx.
            DisposeIfNeeded(qHelper);

            return result;
        }

        /// <summary>
        /// Ficha GET>
        /// </summary>
        public ProductoEmpresa GetProductoEmpresaForFicha(EntityID<ProductoEmpresa> idProdEmpresa, QueryHelper qHelper = null, bool complete = false)
        {
            if (idProdEmpresa == null)
                throw new ArgumentNullException("idProdEmpresa");

            MileLioEntities ctx = GetContext(qHelper);

            // Include brings Producto and its Temporada in the same query, so result.Producto is
            // present for the complete branch below.
            ProductoEmpresa result = ctx.ProductoEmpresaSet
                .Include(x => x.Producto.Temporada)
                .Single(x => x.IDProductoEmpresa == idProdEmpresa.ID);

            var ListaCalidad = ctx.EmptyCalidadSet.ToList();
            var ListaTalle = ctx.EmptyTalleSet.ToList();

            // When complete is false, the product-level paths are skipped and only the
            // company-level data below is loaded.
            if (complete)
            {
                ctx.LoadPropertiesIfNull(result.Producto
                    , x => x.UnidadGestion
                    , x => x.ProductoSustituto
                    , x => x.ProductosRelacionadosDestino
                    , x => x.ProductosRelacionadosOrigen[0].ProductoDestino
                    , x => x.Restricciones
                    , x => x.ValoresCategoria
                    , x => x.Talleria.Talles
                    , x => x.CurvaTalles.Items
                    , x => x.UnidadStockDefecto
                    , x => x.UnidadVtaDefecto
                );
            }

            var ListaMonedas = ctx.EmptyMonedaSet.ToList();
            var ListaProveedor = ctx.EmptyProveedorSet.ToList();

            // SKUsEmpresa goes through LoadPropertiesForced, unlike the other paths, which go
            // through LoadPropertiesIfNull just after it.
            ctx.LoadPropertiesForced(result
                , x => x.SKUsEmpresa
            );

            ctx.LoadPropertiesIfNull(result
                , x => x.Costo
                , x => x.PreciosCompetencia
                , x => x.PreciosProveedores
                , x => x.SKUsEmpresa[0].CodigosBarras
                , x => x.SKUsEmpresa[0].Precios[0].ListaPrecio
                , x => x.SKUsEmpresa[0].SKU.Valores
                , x => x.Propiedades
                , x => x.Producto.ImagenPrincipal
                );
            
            DisposeIfNeeded(qHelper);

            return result;
        }

        /// <summary>
        /// Recupera el producto para editar para grabarlo posteriormente (no es en forma cruda, sin que cargue muchos datos que no son necesarios)
        /// </summary>
        public Producto GetProductoForEdit(EntityID<Producto> idProducto, QueryHelper qHelper = null)
        {
            if (idProducto == null)
                throw new ArgumentNullException("idProducto");

            MileLioEntities ctx = GetContext(qHelper);
            // This reads from _ProductoSet, not ProductoSet as GetProductoForFicha does, and it
            // then queries CalidadSet and TalleSet rather than the Empty sets.
            Producto result = ctx._ProductoSet
                .Single(x => x.IDProducto == idProducto.ID);
            ctx.CalidadSet.ToList();
            ctx.TalleSet.ToList();

            //Cargo los datos para la validación y el grabado
            new ProductoCommonMgr(ctx, CallerUser, Empresa, Sucursal).LoadEstructuras();
            // LoadEstructuras loads no company, so all companies are loaded here.
            ctx.EmpresaSet.ToList();

                ctx.LoadPropertiesIfNull(result
                    , x => x.SKUs[0].Valores
                    , x => x.SKUs[0].SKUsEmpresa[0].CodigosBarras
                    , x => x.ProductosRelacionadosDestino
                    , x => x.ProductosRelacionadosOrigen[0].ProductoDestino
                    , x => x.Restricciones
                    , x => x.ValoresCategoria
                    , x => x.Talleria.Talles
                    , x => x.CurvaTalles.Items
                    , x => x.ImagenPrincipal
                );


            // With no Empresa, only the product itself is loaded; with one, the company's product
            // row is also looked up.
            if (Empresa != null)
            {
                // FirstOrDefault returns null when the product has no row for this company, and in
                // that case the extra loading is skipped.
                var productoEmpresa = ctx.ProductoEmpresaSet.Where(x => x.IDProducto == idProducto.ID && x.IDEmpresa == Empresa.IDEmpresa).FirstOrDefault();
                if (productoEmpresa != null)
                {
                    // The company's data is loaded into ctx but not returned; the caller gets only
                    // result.
                    ctx.MonedaSet.ToList();
                    //Cargo solo lo que se necesita editar, en realidad si se quiere se puede traer todo
                    ctx.LoadPropertiesIfNull(productoEmpresa
                        , x => x.Propiedades
                        , x => x.PreciosCompetencia
                        , x => x.PreciosProveedores[0].Proveedor
                        , x => x.Costo
                        , x => x.SKUsEmpresa
                        );

                }
            }

            DisposeIfNeeded(qHelper);

            return result;
        }
    }
}
