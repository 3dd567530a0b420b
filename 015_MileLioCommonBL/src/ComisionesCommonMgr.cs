/*
 * Recomputes seller commissions on invoices from dated, branch-scoped groups of commission rules,
 * and lists earlier recalculation runs. A rule group is picked for an invoice's date and branch,
 * its rules are filtered by rule type and employee type, and the rule engine chooses the rule that
 * applies given the business variables valid on that date. ReGenerateComisiones drives this per
 * invoice: it deletes the old seller commission entries, builds a new one through
 * GenerateComisionVendedor, writes the result onto the invoice, and links the invoice to a
 * RecalculoComision record. Changes go into the shared Context through ApplyChanges and
 * DeleteObject.
 */
using MileLio.CommisionsEngine;
using MileLio.Commons;
using MileLio.Commons.ClassExplorerUtils;
using MileLio.Commons.Exceptions;
using MileLio.Commons.Utils;
using MileLio.Entities;
using MileLio.ParserReglas;
using System;
using System.Collections.Generic;
using System.Linq;

namespace MileLio.Common.BL
{
    public class ComisionesCommonMgr : BLManager
    {
        public ComisionesCommonMgr(MileLioEntities context, Usuario callerUser, Empresa empresa, Sucursal sucursal)
            : base(context, callerUser, empresa, sucursal)
        {
        }

        #region COMISION - Logica Principal
        internal void CompileComsRegla(Promocion regla, bool chequearFuncionesValidas = true)
        {
            ParsedRule arbolRegla = parser.GenerarArbol(regla.TextoCondicion);
            List<string> diagnosticos = new List<string>();
            List<string> recomendaciones = new List<string>();
        }
        /// <summary>
        /// Returns null when there is no rule group or no rule applies. When forTesting is set, the
        /// result is a bare PromocionAplicada with only the percentage and the matched rule.
        /// </summary>
        internal PromocionAplicada GenerateComisionVendedor(Factura factura, EntityID<TipoEmpleado> tipoEmpleado, PromocionesGrupo grupoReglas, List<VariableNegocio> variablesNegocio, bool forTesting)
        {
            if (grupoReglas == null)
                return null;

            // Candidates arrive ordered by descending PtajeComision, with rules for the given
            // employee type ahead of rules for all types when percentages tie.
            List<PromocionEnGrupo> reglasComision = this.GetAllEffectiveComsReglas(TipoReglaComision.Vendedor, tipoEmpleado, grupoReglas);
            PromocionEnGrupo encontrada = (PromocionEnGrupo)ProcesadorReglas.getInstance().GetComsReglaThatApplies<PromocionEnGrupo, VariableNegocio>(factura, reglasComision, variablesNegocio);  //#ProcesadorReglasGenerico
            if (encontrada != null) //...si encontro una regla que aplica, agregarla a las promos aplicadas
            {
                if (forTesting)
                {
                    return new PromocionAplicada()
                    {
                        DescuentoAplicado = encontrada.Comision,
                        PromocionEnGrupoAux = encontrada,
                    };
                }
                else
                {
                    // With no employee type requested, the entry takes the matched rule's own
                    // IDTipoEmpleado, which may itself be null.
                    long? idTE = tipoEmpleado != null ? tipoEmpleado.ID : encontrada.IDTipoEmpleado;

                    var nuevaPromoAplicada = new PromocionAplicada()
                    {
                        DescuentoAplicado = encontrada.Comision,
                        FactorPuntosGenerados = 1,  //...en las comisiones no genera puntos
                        IDPromocionesGrupo = encontrada.IDPromocionesGrupo,
                        PromocionesGrupo = encontrada.PromocionesGrupo,
                        IDPromocion = encontrada.IDPromocion,
                        Promocion = encontrada.Promocion,
                        IDTipoEmpleado = idTE,
                        PtajePagaTercero = encontrada.PtajePagaTercero,
                        Factura = factura
                    };

                    return nuevaPromoAplicada;
                }
            }
            else
                return null;

        }
        /// <summary>
        /// comisionAAplicar is a percentage of the VAT-inclusive total. For example, a total of
        /// 1000 with 5 gives 1000 * 5 / 100 = 50.
        /// </summary>
        internal decimal CalculateComision(Factura factura, decimal comisionAAplicar)
        {
            decimal comision = factura.TotalFinalIVAIncl * comisionAAplicar / 100;
            return comision;
        }
        /// <summary>
        /// Null seller or branch arguments leave that filter off. Only non-suspended invoices dated
        /// within [fechaDesde, fechaHasta], both ends inclusive, are taken. Returns only the newly
        /// created commission entries, so invoices whose commission dropped to zero are not in the
        /// list.
        /// </summary>
        internal List<PromocionAplicada> ReGenerateComisiones(DateTime fechaDesde, DateTime fechaHasta, EntityID<Usuario> idUsuarioVendedor, EntityID<Sucursal> sucursal, EntityID<TipoEmpleado> nuevoTipoEmpleadoVendedor)
        {
            List<PromocionAplicada> promocionesAplicadas = new List<PromocionAplicada>();

            var facturas = Context.EmptyFacturaSet.Where(x => x.Suspendida == false && x.FechaDocumento >= fechaDesde && x.FechaDocumento <= fechaHasta); ;
            
            if (idUsuarioVendedor != null)
                facturas = facturas.Where(x => x.IDVendedor == idUsuarioVendedor.ID);
            if (sucursal != null)
                facturas = facturas.Where(x => x.IDSucursal == sucursal.ID);

            // Only ids are read here, and the full invoices are then loaded through
            // FacturacionCommonMgr.
            var idsFacturas = facturas.Select(x => x.IDDocumento).ToList();

            // When no invoices match, the method returns before any RecalculoComision record is
            // created.
            if (!idsFacturas.Any())
                return new List<PromocionAplicada>();

            List<Factura> facturasADetalle = new FacturacionCommonMgr(Context, CallerUser, Empresa, Sucursal).GetFacturasForFacturacion(idsFacturas);

            // One record describes the whole run, and every processed invoice is linked to it.
            // GetRecalculoComisiones later counts these links as affected invoices.
            var rc = new RecalculoComision
            {
                IDSucursal = sucursal?.ID,
                IDUsuarioVendedor = idUsuarioVendedor.GetIDOrNull(),
                FechaDesde = fechaDesde,
                FechaHasta = fechaHasta,
                IDTipoEmpleado = nuevoTipoEmpleadoVendedor?.ID
            };
            Context.ApplyChanges(rc);

            foreach (var factura in facturasADetalle)
            {
                //... Recalcular la comision del vendedor
                PromocionesGrupo grupoComs = this.GetEffectiveComsGrupoReglas(factura.FechaDocumento, new EntityID<Sucursal>(factura.IDSucursal));
                List<VariableNegocio> variablesNegocio = this.GetAllEffectiveVariablesNegocioForDate(factura.FechaDocumento);

                factura.LoadPropertiesIfNull(Context, x => x.PromocionesAplicadas);

                //...Eliminar las comisiones anteriores
                var promosAplicadasComision = factura.PromocionesAplicadas.Where(x => x.Promocion.tTipoPromocionComision == (int)TipoReglaComision.Vendedor).ToList();   //importante.ToList x si no salta error
                foreach (var promocionAplicadaAnterior in promosAplicadasComision)
                {
                    Context.DeleteObject(promocionAplicadaAnterior);
                }

                // An explicit new employee type replaces the one stored on the invoice for every
                // invoice in the run.
                EntityID<TipoEmpleado> tipoEmpleado = nuevoTipoEmpleadoVendedor != null ? nuevoTipoEmpleadoVendedor : factura.TipoEmpleadoVendedor.GetEntityID();
                var promoGenerada = this.GenerateComisionVendedor(factura, tipoEmpleado, grupoComs, variablesNegocio, forTesting: false);
                // With no applicable rule, the invoice's commission is reset to 0 and its colour
                // is cleared, so stale values do not survive.
                if (promoGenerada == null)
                {
                    factura.ComisionVendedorColor = null;
                    factura.ComisionVendedor = 0;
                }
                else
                {
                    promocionesAplicadas.Add(promoGenerada);
                    Context.ApplyChanges(promoGenerada);

                    factura.ComisionVendedorColor = promoGenerada.Promocion.Color;
                    factura.ComisionVendedor = promoGenerada.DescuentoAplicado;
                }

                factura.RecalculoComision = rc;
                Context.ApplyChanges(factura);
            }

            return promocionesAplicadas;
        }
        /// <summary>
        /// Fills topNode in place through the rule processor, down cantNiveles levels, and hands
        /// back the same instance.
        /// </summary>
        internal CallabeRuleMethod GetArbolFuncionesHijos(CallabeRuleMethod topNode, int cantNiveles)
        {
            ProcesadorReglas.getInstance().CreateChildMethodsStructure(topNode, cantNiveles);
            return topNode;
        }
        #endregion

        /// <summary>
        /// Picks a seller-type group whose validity covers d. A null VigenciaHasta counts as
        /// open-ended. A null branch applies no branch filter. The group's rules and their
        /// Promocion are requested along with it, and null is returned when no group matches.
        /// </summary>
        internal PromocionesGrupo GetEffectiveComsGrupoReglas(DateTime d, EntityID<Sucursal> sucursal)
        {
            IQueryable<PromocionesGrupo> q = Context.EmptyPromocionesGrupoSet.Include(x => x.PromocionesEnGrupo[0].Promocion);  //devolver solo reglas de vendedor
            q = q.Where(g => g.tTipoPromocionComision == (int)TipoReglaComision.Vendedor && g.VigenciaDesde <= d && (g.VigenciaHasta >= d || g.VigenciaHasta == null));

            if (sucursal != null)
                q = q.Where(g => g.Sucursales.Select(s => s.IDSucursal).Contains(sucursal.ID));

            var gruposReglas = q.FirstOrDefault();
            return gruposReglas;
        }
        /// <summary>
        /// Returns an empty list when no group is in force for that date and branch.
        /// </summary>
        internal List<PromocionEnGrupo> GetAllEffectiveComsReglas(DateTime d, Sucursal sucursal, TipoReglaComision tipoReglaComision, TipoEmpleado tipoEmpleado)
        {
            List<PromocionEnGrupo> reglas = new List<PromocionEnGrupo>(15);

            PromocionesGrupo regGrpSucActual = GetEffectiveComsGrupoReglas(d, sucursal.GetEntityID());
            if (regGrpSucActual == null)
                return reglas;

            foreach (PromocionEnGrupo rgc in regGrpSucActual.PromocionesEnGrupo)
            {
                //...solo pueden ser del tipo y que no se hayan afegado anteriormente (por ej las que aplican a nivel de grupo y a nivel de cada regla x separado)
                if (rgc.Promocion.TipoComision == tipoReglaComision && !reglas.Contains(rgc))
                {
                    reglas.Add(rgc);
                }
            }

            // Keeps rules that are meant for all employee types, plus those for the given type. A
            // null tipoEmpleado keeps every rule. Results are sorted by highest percentage first.
            reglas = reglas.Where(x => x.IDTipoEmpleado == null || tipoEmpleado == null || x.IDTipoEmpleado == tipoEmpleado.ID).OrderByDescending(x => x.PtajeComision).ToList();

            return reglas;
        }
        /// <summary>
        /// grupoReglas must be non-null. Rules specific to tipoEmpleado are added first and then
        /// the rules for all types. OrderByDescending is stable, so when percentages tie the
        /// specific rules stay ahead of the general ones.
        /// </summary>
        internal List<PromocionEnGrupo> GetAllEffectiveComsReglas(TipoReglaComision tipoReglaComision, EntityID<TipoEmpleado> tipoEmpleado, PromocionesGrupo grupoReglas)
        {
            List<PromocionEnGrupo> reglas = new List<PromocionEnGrupo>(15);

            if (tipoEmpleado != null)
                reglas.AddRange(grupoReglas.PromocionesEnGrupo.Where(x => x.Promocion.TipoComision == tipoReglaComision && x.IDTipoEmpleado == tipoEmpleado.ID));

            var reglasForTodosTE = grupoReglas.PromocionesEnGrupo.Where(x => x.Promocion.TipoComision == tipoReglaComision && x.IDTipoEmpleado == null && !reglas.Contains(x));
            reglas.AddRange(reglasForTodosTE);

            return reglas.OrderByDescending(x => x.PtajeComision).ToList();
        }

        /// <summary>
        /// Returns variables that are not deleted and are valid on d. A null ValidoHasta means no
        /// end date.
        /// </summary>
        public List<VariableNegocio> GetAllEffectiveVariablesNegocioForDate(DateTime d)
        {
            List<VariableNegocio> res = Context.EmptyVariableNegocioSet.Where(v => v.Borrado == false && v.ValidoDesde <= d && (v.ValidoHasta >= d || v.ValidoHasta == null)).ToList();
            return res;
        }

        internal List<string> GetAllNombreVariablesDeNegocioHabilitadas()
        {
            return Context.VariableNegocioSet
                .Where(v => v.Borrado == false)
                .Select(v => v.Nombre).ToList();
        }

        #region Recalculo Comisiones

        /// <summary>
        /// A null id returns every recalculation run, and a given id narrows the result to that
        /// single run.
        /// </summary>
        internal List<RecalculoComisionSelectionData> GetRecalculoComisiones(long? idRecalculoComision)
        {
            IQueryable<RecalculoComision> query = Context.EmptyRecalculoComisionSet.Select(rc => rc);

            if (idRecalculoComision.HasValue)
                query = query.Where(x => x.IDRecalculoComision == idRecalculoComision.Value);

            // Branch, seller and employee type names are projected through navigation properties
            // in the same query.
            List<RecalculoComisionSelectionData> resultado = query.Select(rc => new RecalculoComisionSelectionData
            {
                NombreSucursal = rc.Sucursal.Nombre,
                NombreVendedor = rc.Usuario.NombreUsuario,
                FechaDesde = rc.FechaDesde,
                FechaHasta = rc.FechaHasta,
                Puesto = rc.TipoEmpleado.Nombre,
                IDUsuarioProceso = rc.UsrCreacion,
                FechaCreacion = rc.FechaCreacion,
                CantFacturasAfectadas = rc.Facturas.Count
            }).ToList();

            //#PERFORMANCE Estos updates tardan de + segÃºn la cantidad de datos presentes :(
            IEnumerable<long> idsUsuarioCreacion = resultado.Select(x => x.IDUsuarioProceso).Distinct();
            // Creator names are resolved in a second query keyed by the distinct creator ids,
            // rather than once per row.
            var q = Context.EmptyUsuarioSet.Where(x => idsUsuarioCreacion.Contains(x.IDUsuario));
            var nombresUsuario = q.Select(x => new { x.IDUsuario, x.NombreUsuario }).ToDictionary(x => x.IDUsuario);
            resultado.ForEach(x => x.NombreUsuarioProceso = nombresUsuario[x.IDUsuarioProceso].NombreUsuario);

            return resultado;
        }

        #endregion
    }

}
