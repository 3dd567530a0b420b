/*
 * Moves daily sales plans between stored rows and import/selection lines. GetPlanesVentaByFilter
 * reads plans in a date range and turns each of up to nine category value ids into a code and
 * value. It uses the plan config keyed by order to know which category each slot belongs to.
 * SavePlanVentaDiaria goes the other way: it resolves branch codes and category codes back to ids
 * and hands each new plan to Context.ApplyChanges. Both methods load their lookup tables once up
 * front and throw on any reference that cannot be resolved.
 */
using MileLio.Commons.Exceptions;
using MileLio.Commons.Utils;
using MileLio.Entities;
using MileLio.Server.BL.ParamObjects;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Runtime.CompilerServices;
using System.Security.Cryptography;

namespace MileLio.Server.BL
{
    internal partial class ProductoMgr : ServerBLManager
    {
        /// <summary>
        /// Both dates are inclusive. A null idSucursal returns plans for every branch.
        /// </summary>
        internal List<ImportPlanDiarioSelectionData> GetPlanesVentaByFilter(DateTime fechaDesde, DateTime fechaHasta, EntityID<Sucursal> idSucursal)
        {
            var planesQuery = Context.EmptyPlanVentaDiariaSet.Where(x => x.FECHA >= fechaDesde && x.FECHA <= fechaHasta);
            if (idSucursal != null)
                planesQuery = planesQuery.Where(x => x.IDSucursal == idSucursal.ID);
            List<PlanVentaDiaria> planes = planesQuery.ToList();

            List<ImportPlanDiarioSelectionData> lines = new List<ImportPlanDiarioSelectionData>(planes.Count);

            //Recuperando configuración.
            var configs = Context.PlanVentaDiariaConfigSet.ToDictionary(x => x.Orden);
            //Recuperando sucursales
            var sucursales = Context.EmptySucursalSet.ToDictionary(x => x.ID);
            //Recuperando valores de categoría.
            var cats = Context.EmptyCategoriaProductoSet.ToList();
            // A category with no values is absent from this dictionary, so indexing it below
            // throws KeyNotFoundException rather than BusinessException.
            var valores = Context.EmptyValorCategoriaSet.GroupBy(x => x.IDCategoria).ToDictionary(x => x.Key);

            foreach (PlanVentaDiaria pl in planes)
            {
                var line = new ImportPlanDiarioSelectionData();
                lines.Add(line);

                line.Fecha = pl.FECHA;
                // Null profit or sales values come out as 0 on the line.
                line.Ganancia = pl.GANANCIA.GetValueOrDefault();
                line.VentaIvaIncl = pl.VentaIVAInc.GetValueOrDefault();

                // The catch takes any failure of the lookup, such as a missing branch id, and
                // rethrows it as EntityNotFoundException for Sucursal.
                try
                {
                    line.CodigoSucursal = sucursales[pl.IDSucursal].Codigo;
                    line.NombreSucursal = sucursales[pl.IDSucursal].Nombre;
                }
                catch
                {
                    throw new EntityNotFoundException(typeof(Sucursal), pl.IDSucursal);
                }
                // Slots 1 to 9 are read in order. An empty slot is skipped and leaves that slot's
                // code and value unset on the line.
                for (int i = 1; i <= 9; i++)
                {
                    long? idValCategoria = pl.GetIDValorCategoriaPorOrden(i);
                    if (idValCategoria != null)
                    {
                        //Obtengo el codigo y valor.
                        PlanVentaDiariaConfig config = null;
                        // The slot number is the config's Orden. For example, slot 3 uses the
                        // config with Orden 3 to find which category its value id belongs to.
                        if (!configs.TryGetValue(i, out config))
                            throw new BusinessException(StringUtils.FormatString("No se encontró la Configuración del Plan Diario para el orden {0}", i));
                        // The value id must belong to the configured category. The same id under
                        // another category does not match.
                        var val = valores[config.IDCategoriaProducto].Where(x => x.IDValorCategoria == idValCategoria.Value).FirstOrDefault();

                        if (val == null)
                            throw new BusinessException(StringUtils.FormatString("No se encontró el IDValorCategoria {0} en la categoría {1}", idValCategoria, valores[config.IDCategoriaProducto].First().Categoria));

                        line.SetCodCategoriaPorOrden(i, val.Codigo);
                        line.SetValCategoriaPorOrden(i, val.Valor);
                    }
                }
            }

            return lines;
        }

        /// <summary>
        /// Each import line becomes a new PlanVentaDiaria. Branches are keyed by Codigo, so
        /// duplicate branch codes make ToDictionary throw before any line is processed.
        /// </summary>
        internal void SavePlanVentaDiaria(List<ImportPlanDiarioSelectionData> importLines)
        {
            //Recuperando configuración.
            var configs = Context.PlanVentaDiariaConfigSet.ToDictionary(x => x.Orden);

            //Recuperando sucursales
            var sucursales = Context.EmptySucursalSet.ToDictionary(x => x.Codigo);

            //Recuperando valores de categoría.
            var cats = Context.EmptyCategoriaProductoSet.ToList();
            var valores = Context.EmptyValorCategoriaSet.GroupBy(x => x.IDCategoria).ToDictionary(x => x.Key);

            foreach (var l in importLines)
            {
                PlanVentaDiaria plan = new PlanVentaDiaria();
                plan.VentaIVAInc = l.VentaIvaIncl;
                plan.GANANCIA = l.Ganancia;
                plan.FECHA = l.Fecha;

                Sucursal sucursal = null;
                // The branch code needs an exact key match, while category codes below are
                // compared with EqualsIgnoreCaseTrimmed.
                if (!sucursales.TryGetValue(l.CodigoSucursal, out sucursal))
                    throw new BusinessException(StringUtils.FormatString("No se encontró la Sucursal con código {0}", l.CodigoSucursal));
                plan.IDSucursal = sucursal.ID;
                for (int i = 1; i <= 9; i++)
                {
                    // Only slots with a non-blank code get an id; the others keep whatever the new
                    // plan starts with.
                    string codCat = l.GetCodCategoria(i);
                    if (!string.IsNullOrWhiteSpace(codCat))
                    {
                        //Obtengo el codigo y valor.
                        PlanVentaDiariaConfig config = null;
                        if (!configs.TryGetValue(i, out config))
                            throw new BusinessException(StringUtils.FormatString("No se encontró la Configuración del Plan Diario para el orden {0}", i));

                        var val = valores[config.IDCategoriaProducto].Where(x => x.Codigo.EqualsIgnoreCaseTrimmed(codCat)).FirstOrDefault();

                        if (val == null)
                            throw new BusinessException(StringUtils.FormatString("No se encontró el código {0} en la categoría {1}", codCat, valores[config.IDCategoriaProducto].First().Categoria));

                        plan.SetIDValorCategoriaPorOrden(i, val.IDValorCategoria);
                    }
                    // This sits inside the slot loop, so it runs nine times for each line, always
                    // with the same plan object.
                    Context.ApplyChanges(plan);
                }
            }
        }

    }
}
