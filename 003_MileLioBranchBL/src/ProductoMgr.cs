/*
 * Handles branch-level product operations: it finds a company product by internal code, and it
 * moves stock of a SKU from one quality to another. The quality change checks its arguments and
 * loads the origin SKU with its product, company, cost and barcode data. It then asks
 * ProductoCommonMgr for the same product's SKU in the destination quality. Each listed defect is
 * registered against the origin SKU and its name is added to an observation text. That text goes
 * with both SKUs, the quantity and the location to StockCommonMgr, which produces the stock
 * movement.
 */
using MileLio.Commons.Exceptions;
using MileLio.Commons.Interfaces;
using MileLio.Commons.Utils;
using MileLio.Entities;
using MileLio.Entities.Utils;

using System;
using System.Collections.Generic;
using System.Data.Entity;
using System.Linq;
using System.Transactions;
using System.Xml.Serialization;
using MileLio.Commons.Properties;

namespace MileLio.Branch.BL
{
    internal class ProductoMgr : BranchBLManager
    {
        internal ProductoMgr(MileLioEntities context, Usuario callerUser, Sucursal sucursal, POS pos)
            : base(context, callerUser, sucursal, pos)
        {

        }

        /// <summary>
        /// Filters on both the product's internal code and the branch's company, so a product with
        /// the same code under another company is not returned; yields null when nothing matches.
        /// </summary>
        internal ProductoEmpresa GetProductoByCode(string code)
        {
            return Context.ProductoEmpresaSet
                .Where(x => x.Producto.CodigoInterno.Equals(code)
                            && x.Empresa.IDEmpresa == Sucursal.Empresa.IDEmpresa)
                .FirstOrDefault();
        }


        /// <summary>
        /// Pase de Calidad a Item
        /// Este método sólo realiza movimientos de STOCK
        /// </summary>
        /// <param name="idSKUEmpresaOrigen"></param>
        /// <param name="idCalidadDestino"></param>
        /// <param name="cantidadAPasar"></param>
        /// <param name="fallas"></param>
        /// <param name="idUbicacionMovimiento"></param>
        internal void GenerarPasajeDeCalidad(MileLio.Commons.Utils.EntityID<MileLio.Entities.SKUEmpresa> idSKUEmpresaOrigen,
                                            MileLio.Commons.Utils.EntityID<MileLio.Entities.Calidad> idCalidadDestino,
                                            int cantidadAPasar,
                                            List<long> fallas,
                                            MileLio.Commons.Utils.EntityID<MileLio.Entities.DepositoUbicacion> idUbicacionMovimiento)
        {
            if (idSKUEmpresaOrigen is null)
                throw new ArgumentNullException(nameof(idSKUEmpresaOrigen));

            if (idCalidadDestino is null)
                throw new ArgumentNullException(nameof(idCalidadDestino));

            if (idUbicacionMovimiento is null)
                throw new ArgumentNullException(nameof(idUbicacionMovimiento));

            // Negative quantities are rejected with an exception before any database access.
            if (cantidadAPasar < 0)
                throw new ArgumentNullException(nameof(cantidadAPasar));

            //si es cero, no hago nada porque no necesito hacer nada
            if (cantidadAPasar == 0)
                return;

            // Single throws when no SKU has this ID, so an unknown origin fails here; the included
            // navigation properties are loaded with it before it is handed to the common managers.
            var skuOrigen = Context.EmptySKUEmpresaSet
                                .Include<SKUEmpresa>(x => x.SKU)
                                .Include<SKUEmpresa>(x => x.ProductoEmpresa.Empresa)
                                .Include<SKUEmpresa>(x => x.ProductoEmpresa.Producto)
                                .Include<SKUEmpresa>(x => x.ProductoEmpresa.Costo)
                                .Include<SKUEmpresa>(x => x.CodigosBarras)
                                .Single(x => x.IDSKUEmpresa == idSKUEmpresaOrigen.ID);


            MileLio.Common.BL.ProductoCommonMgr productoCommonMgr = new Common.BL.ProductoCommonMgr(Context, CallerUser, Empresa, Sucursal);

            // Resolves the SKU of the same product in the destination quality; null means that
            // product has no SKU for that quality.
            var skuDestino = productoCommonMgr.GetOtherCalidadFromSKU(idSKUEmpresaOrigen, idCalidadDestino);


            if (skuDestino is null)
            {
                // The quality is read only to build the error message, and may itself be null if
                // its ID is unknown.
                var calidadDestino = Context._EmptyCalidadSet.Where(x => x.IDCalidad == idCalidadDestino.ID).FirstOrDefault();

                throw new BusinessException(String.Format(ExceptionsMsgs.CalidadNotExists, skuOrigen.CodigoInterno, calidadDestino), ExceptionType._009_ErrorDeAplicacion);
            }



            var obs = "";
            if (fallas != null && fallas.Any())
            {
                foreach (long item in fallas)
                {
                    // Single throws for an unknown defect ID; each defect is registered with the
                    // full quantity being moved, so two defect IDs record that quantity twice.
                    var falla = Context.EmptyFallaMercaderiaSet.Single(x => x.IDFallaSKU == item);

                    new Common.BL.ProductoCommonMgr(Context, CallerUser, Empresa, Sucursal).RegistrarFallaMercaderia(skuOrigen, falla, cantidadAPasar);

                    obs += falla.Falla + ", ";
                }

                // With defects named A and B the text is "A, B, " and becomes "A, B"; this only
                // runs when the list is non-empty, so the string always has the two characters to
                // remove.
                obs = obs.Substring(0, obs.Length - 2); //le saco la última coma y espacio
            }



            //no hago nada con el skuDestino, solo pido que me traiga el movimiento de stock
            var ubicacion = Context.DepositoUbicacionSet.Single(x => x.IDDepositoUbicacion == idUbicacionMovimiento.ID);
            Common.BL.StockCommonMgr stockCommonMgr = new Common.BL.StockCommonMgr(Context, CallerUser, Empresa, Sucursal);
            stockCommonMgr.GenerarMovimientoDeStockPorPaseCalidad(skuOrigen, skuDestino, cantidadAPasar, ubicacion, obs);
        }
    }
}
