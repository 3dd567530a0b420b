/*
 * Manages promotion groups and promotion rules: it finds the group in force for a branch, runs the
 * group's rules against an invoice, and deletes promotions or groups. EjecutarPromociones first
 * clears earlier promotion effects from the invoice and its lines. It then runs each enabled,
 * in-force promotion in Orden order through the rule processor, and a discount result can switch
 * off the later promotions that promotion lists. Each resulting action goes to
 * EjecutarAccionPromocionEnFactura, which keeps the larger discount per invoice or line. The
 * delete methods refuse to remove anything already recorded as applied.
 */
using System;
using System.Collections.Generic;
using System.Linq;

using MileLio.Entities;
using MileLio.Commons.Utils;
using MileLio.Commons.Exceptions;
using MileLio.Common.BL.ParamObjects;
using MileLio.CommisionsEngine;
using MileLio.ParserReglas;
using Brilania.PromocionesCommons;

namespace MileLio.Common.BL
{
	public class PromocionesCommonMgr : BLManager
	{
		public PromocionesCommonMgr(MileLioEntities context, Usuario callerUser, Empresa empresa, Sucursal sucursal)
			: base(context, callerUser, empresa, sucursal)
		{
		}

		/// <summary>
		/// Returns the first group of promotion type whose validity window contains now, with a
		/// null VigenciaHasta meaning open-ended, and that is linked to the branch; returns null
		/// when none match. The Include calls load the promotions and the promotions each one
		/// disables, which EjecutarPromociones reads.
		/// </summary>
		public PromocionesGrupo GetGrupoPromocionesSucursal(Sucursal sucursal)
		{
			// The time is read once so both validity bounds are compared against the same instant.
			DateTime currentDate = DateTime.Now;
			if(sucursal == null)
				throw new ArgumentNullException("sucursal");
			long idSucursal = sucursal.ID;
			PromocionesGrupo grupoPromocionSucursal = Context.EmptyPromocionesGrupoSet
				.Include(x=>x.PromocionesEnGrupo[0].Promocion)
				.Include(x=>x.PromocionesEnGrupo[0].PromocionesDeshabilita[0].Promocion)
				.FirstOrDefault(g =>
						g.tTipoPromocionComision == (int)Commons.Utils.TipoPromocionComision.Promocion &&
						g.VigenciaDesde <= currentDate &&
						(g.VigenciaHasta >= currentDate || g.VigenciaHasta == null) &&
						g.Sucursales.Select(s=>s.IDSucursal).Contains(idSucursal)
						);
			return grupoPromocionSucursal;
		}

		/// <summary>
		/// Recomputes promotion results from scratch on every call and returns the screen messages
		/// plus the group entries whose actions changed the invoice.
		/// </summary>
		public MileLio.Common.BL.ParamObjects.EjecucionPromosResult EjecutarPromociones(MileLio.Entities.Factura factura, List<PromocionEnGrupo> promociones, List<VariableNegocio> variablesNegocio)
		{
			//BORRAMOS TODAS LAS PROMOCIONES EXISTENTES EN LAS LINEAS
			List<string> accionesAMostrar = new List<string>();
			List<PromocionEnGrupo> promocionesAplicadas = new List<PromocionEnGrupo>();

			// Resetting happens before the null check, so a null list still clears earlier
			// results; a points factor of 1 leaves generated points unchanged.
			factura.RemoveAllPromociones(TipoPromocionComision.Promocion);
			factura.DescuentoPromoReglas = 0;
			factura.FactorPuntosGeneradosPromociones = 1d;
			factura.Lineas.ToList().ForEach(x =>
				{
					x.RemoveAllPromociones(TipoPromocionComision.Promocion);
					x.DescuentoPromoReglas = 0;
					x.FactorPuntosGeneradosPromociones = 1d;
				});

			if(promociones == null)
				return new EjecucionPromosResult() { AccionesAMostrar = accionesAMostrar, PromocionesAplicadas = promocionesAplicadas };

			//EJECUTAMOS LAS REGLAS DE PROMOCIÓN:

			ContenedorObjetos objetosCont = ProcesadorReglas.getInstance().CreateContenedorObjetos(factura, variablesNegocio);			
			// Makes a DateFunctions instance available to rule expressions under that property
			// name.
			objetosCont.setProperty("DateFunctions", new DateFunctions());

			List<long> deshabilitadas = new List<long>();
			// Example: A has Orden 1 and lists B as disabled, and B has Orden 2; if A yields a
			// discount, B is skipped.
			foreach(PromocionEnGrupo promoEnGrupo in promociones.Where(x => x.Promocion.Habilitada && x.Promocion.IsVigente).OrderBy(x=>x.Orden))
			{
				if(deshabilitadas.Contains(promoEnGrupo.IDPromocion))//Si fue deshabilitada por otra promo de mayor prioridad, no se ejecuta.
					continue;
				List<Brilania.PromocionesCommons.PromoAction> acciones = null;
				try
				{
					acciones = ProcesadorReglas.getInstance().ExcecutePromo(promoEnGrupo.Promocion, factura, objetosCont);
					// A null result means the rule's conditions did not hold, so this promotion
					// disables nothing.
					if(acciones == null)//La regla no se aplica
					{
						continue;
					}
				}
				catch(Exception ex)
				{
					// Any rule failure aborts the whole run, and the changes already made to the
					// invoice in memory stay in place.
					throw new BusinessException(string.Format("Error al ejecutar la regla de promoción {0}\n{1}", promoEnGrupo.Promocion.Nombre, ex.Message), ex, ExceptionType.Critical);
				}

				// A message-only action or a zero discount does not disable other promotions.
				if(acciones.Any(x => x.ShowMessage == false && x.Discount != 0))//Si la regla aplicada fue de tipo descuento (es decir no la de msg), se deshabilitan las promos referenciadas en esta promo					
					deshabilitadas.AddRange(promoEnGrupo.PromocionesDeshabilita.Select(x=>x.IDPromocion));

				foreach(PromoAction action in acciones)
				{
					// PromoID receives the group entry's ID, not IDPromocion.
					action.PromoID = promoEnGrupo.ID;
					if(action.ShowMessage)
						action.Message = promoEnGrupo.Promocion.MensajePantalla;
					// If several actions of one promotion apply, the same entry is added more than
					// once.
					if(EjecutarAccionPromocionEnFactura(action, factura, promoEnGrupo))
						promocionesAplicadas.Add(promoEnGrupo);
					if(action.ShowMessage && !StringUtils.IsNullOrWhiteSpace(promoEnGrupo.Promocion.MensajePantalla))
						accionesAMostrar.Add(promoEnGrupo.Promocion.MensajePantalla);
				}
			}

			return new EjecucionPromosResult() { AccionesAMostrar = accionesAMostrar, PromocionesAplicadas = promocionesAplicadas };
		}

		/// <summary>
		/// Returns true only when the action changed the invoice or a line.
		/// </summary>
		private bool EjecutarAccionPromocionEnFactura(PromoAction action, Factura factura, PromocionEnGrupo promocion)
		{
			switch(action.Action)
			{
				case Brilania.PromocionesCommons.PromoActionsEnum.DiscountInvoice:
					// Only a larger discount replaces the current one. Example: with a current
					// discount of 10, an action of 5 returns false, while an action of 15 removes
					// the record with DescuentoAplicado 10, sets 15 and adds a new record.
					if(factura.DescuentoPromoReglas >= (double)action.Discount)
						return false;
					if(factura.DescuentoPromoReglas != 0)
					{
						// The superseded record is found by matching its discount value, and only
						// the first match is removed.
						PromocionAplicada examplePromo = factura.PromocionesAplicadas.Where(x => x.DescuentoAplicado == factura.DescuentoPromoReglas).FirstOrDefault();
						if(examplePromo != null)
							factura.PromocionesAplicadas.Remove(examplePromo);
					}
					factura.DescuentoPromoReglas = (double)action.Discount;
					factura.PromocionesAplicadas.Add(new PromocionAplicada() { DescuentoAplicado = (double)action.Discount, FactorPuntosGenerados = 1d, IDPromocion = promocion.IDPromocion, IDPromocionesGrupo = promocion.IDPromocionesGrupo });
					return true;
				case Brilania.PromocionesCommons.PromoActionsEnum.DiscountArticle:
					// Article actions need the target line's InvoiceArticleID; without one, or
					// without a matching line, nothing changes.
					if(action.InvoiceArticleID == null)
						return false;
					FacturaLinea lineaFactura1 = factura.Lineas.Where(x => x.InvoiceArticleID.Equals(action.InvoiceArticleID)).FirstOrDefault();
					if(lineaFactura1 == null)
						return false;
					if(lineaFactura1.DescuentoPromoReglas >= (double)action.Discount)
						return false;
					if(lineaFactura1.DescuentoPromoReglas != 0)
					{
						PromocionAplicada strongPromo = lineaFactura1.PromocionesAplicadas.Where(x => x.DescuentoAplicado == lineaFactura1.DescuentoPromoReglas).FirstOrDefault();
						if(strongPromo != null)
							lineaFactura1.PromocionesAplicadas.Remove(strongPromo);
					}
					lineaFactura1.DescuentoPromoReglas = (double)action.Discount;
					lineaFactura1.PromocionesAplicadas.Add(new PromocionAplicada() { DescuentoAplicado = (double)action.Discount, FactorPuntosGenerados = 1d, IDPromocion = promocion.IDPromocion, IDPromocionesGrupo = promocion.IDPromocionesGrupo });
					return true;
				case Brilania.PromocionesCommons.PromoActionsEnum.SetPrecioFinalArticulo:
					if(action.InvoiceArticleID == null)
						return false;
					FacturaLinea lineaFactura2 = factura.Lineas.Where(x => x.InvoiceArticleID.Equals(action.InvoiceArticleID)).FirstOrDefault();
					if(lineaFactura2 == null)
						return false;
					// This case skips any comparison: it clears all of the line's promotions and
					// sets the unit price including tax to action.Discount, records that price as
					// DescuentoAplicado, and leaves DescuentoPromoReglas unchanged.
					lineaFactura2.RemoveAllPromociones(TipoPromocionComision.Promocion);
					lineaFactura2.PrecioUnitarioImpuestoInc = action.Discount;
					lineaFactura2.PromocionesAplicadas.Add(new PromocionAplicada() { DescuentoAplicado = (double)action.Discount, FactorPuntosGenerados = 1d, IDPromocion = promocion.IDPromocion, IDPromocionesGrupo = promocion.IDPromocionesGrupo });
					return true;
				default:
					// An action value with no case here is treated as a programming error.
					throw new ErrorDeProgramacionException("No se definió la acción " + action.Action.ToString());
			}
		}

		/// <summary>
		/// Puts a % wildcard in front of nombre before passing it to the name filter, keeps only
		/// the given type, and maps the rows into selection objects.
		/// </summary>
		internal List<PromocionSelectionData> GetPromocionesByFilters(string nombre, TipoPromocionComision tipo)
		{
			return Context.EmptyPromocionSet
						.PropertiesWithORStartsWithUsingLikeIgnoreCase("%" + nombre, x=>x.Nombre)
						.Where(x=>x.tTipoPromocionComision == (int)tipo)
						.Select(x=>new PromocionSelectionData() { ID = x.IDPromocion, Nombre = x.Nombre, Descripcion = x.Descripcion, Habilitada = x.Habilitada, IDEmpresa = x.IDEmpresa, Tipo = (TipoPromocionComision)x.tTipoPromocionComision })
						.ToList();
		}

		public void SaveGrupoPromociones(PromocionesGrupo grupo)
		{
			this.Context.ApplyChanges(grupo);
		}

		/// <summary>
		/// Compiles through the shared rule processor; function names are validated unless
		/// chequearFuncionesValidas is false.
		/// </summary>
		internal ParsedRule CompilarPromocion(Promocion promo, bool chequearFuncionesValidas = true)
		{
			return ProcesadorReglas.getInstance().CompileRegla(promo, chequearFuncionesValidas);
		}

		public void DeletePromocion(EntityID<Promocion> idPromocion)
		{
			if(idPromocion == null)
				throw new ArgumentNullException("idPromocion");
			// Loads the group links so the next check can tell whether the promotion is still
			// used.
			Promocion promocion = Context.PromocionSet.Include(x => x.PromocionesEnGrupo)
												.Where(x => x.IDPromocion == idPromocion.ID)
												.FirstOrDefault();
			if(promocion == null)
				throw new BusinessException(ResourceHelper.GetExceptionMsg("PromocionNotFound", idPromocion.ID), ExceptionType.Warning);
			//Si esta usada en un grupo de promociones, no se puede eliminar:
			if(promocion.PromocionesEnGrupo.Any())
			{
				// Loads the group of the first link only, so its name can be shown in the error.
				Context.LoadPropertiesIfNull<Promocion>(promocion, x => x.PromocionesEnGrupo[0].PromocionesGrupo);
				throw new BusinessException(ResourceHelper.GetExceptionMsg("PromocionUsedInGrupo", promocion.PromocionesEnGrupo.First().PromocionesGrupo.Nombre), ExceptionType.Warning);
			}
			// A promotion ever recorded as applied cannot be deleted; this raises a Critical
			// error, while the matching check for groups raises a Warning.
			if(Context.EmptyPromocionAplicadaSet.Where(x => x.IDPromocion == idPromocion.ID).Any())
				throw new BusinessException(ResourceHelper.GetExceptionMsg("PromocionAplicada_CanNotDelete"), ExceptionType.Critical);
			Context.DeleteObject(promocion);
		}

		public void DeletePromocionesGrupo(EntityID<PromocionesGrupo> entityID)
		{
			if(entityID == null)
				throw new ArgumentNullException("entityID");
			// Looks the group up without loading its promotions, because only the
			// applied-promotion check is needed before deleting it.
			PromocionesGrupo promocionesGrupo = Context.EmptyPromocionesGrupoSet.Where(x => x.IDPromocionesGrupo == entityID.ID).FirstOrDefault();
			if(promocionesGrupo == null)
				throw new EntityNotFoundException(typeof(PromocionesGrupo), entityID.ID);
			// Si ya fue aplicada en alguna factura no se puede eliminar
			if(Context.EmptyPromocionAplicadaSet.Where(x => x.IDPromocionesGrupo == entityID.ID).Any())
				throw new BusinessException(ResourceHelper.GetExceptionMsg("PromocionAplicada_CanNotDelete"), ExceptionType.Warning);
			Context.DeleteObject(promocionesGrupo);
		}

		internal bool IsReglaPromocionUtilizada(EntityID<Promocion> regla)
		{
			// Runs the same query as the applied check in DeletePromocion; regla is dereferenced,
			// so it must not be null.
			return Context.EmptyPromocionAplicadaSet.Where(x => x.IDPromocion == regla.ID).Any();
		}
	}
}
