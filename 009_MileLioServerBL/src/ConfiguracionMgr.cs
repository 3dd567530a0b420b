/*
 * Validates and stages changes to configuration entities on the shared Context: cash movement
 * types, unit conversions, code mappings, financing promotions and credit-card reconciliation
 * coupons. Every method works on the Context, caller user, company and branch handed to the base
 * constructor, and the helper managers it needs are built per call from those same four values.
 * Beyond saving, it creates plug-in objects for reconciliation formats, fetches quotation gadgets,
 * and flags which promotions and payment plans are already referenced by invoice payment methods.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using MileLio.Entities;
using MileLio.Commons.Utils;
using MileLio.Common.BL;
using MileLio.Commons.Interfaces;
using MileLio.Commons.Exceptions;
using MileLio.Commons.Properties;

namespace MileLio.Server.BL
{
    class ConfiguracionMgr : ServerBLManager
    {
        #region Constructor
        internal ConfiguracionMgr(Entities.MileLioEntities context, Entities.Usuario callerUser, Entities.Empresa empresa, Sucursal sucursal) :
            base(context, callerUser, empresa, sucursal)
        {
        }
        #endregion

        #region Tipo de movimiento de caja
        internal void SaveTipoMovimientoCaja(TipoMovimientoCaja e)
        {
            // For system-internal types, Codigo, tSigno and InternoSistema must match the stored
            // entity. That entity is loaded through a separate, newly created context, so the
            // comparison is not against objects already attached to Context. Non-internal types
            // skip this check entirely.
            if (e.InternoSistema)
            {
                string[] fields = new string[] { "Codigo", "tSigno", "InternoSistema" };
                var entOrig = new GenericCommonMgr(CommonFacade.CreateEmptyContext(), CallerUser, Empresa, Sucursal).GetObjectByID<TipoMovimientoCaja>(e.ID);
                // If any of the three fields differs from the stored copy, the update is rejected
                // before ApplyChanges is reached.
                if (!entOrig.CompareTwoEntitiesByGivenReadonlyPrimitiveFields(e, fields))
                    throw new BusinessException(ResourceHelper.GetExceptionMsg("tipoMovimientoCajaUpdateFail"), ExceptionType.Validation);
            }

            Context.ApplyChanges(e);
        }
        #endregion

        #region Conversiones de unidades
        /// <summary>
        /// Items are validated and applied one by one, so an exception part-way through leaves
        /// earlier items already handed to ApplyChanges.
        /// </summary>
        internal void SaveConversionUnidadList(List<ConversionUnidad> list)
        {
            foreach (ConversionUnidad e in list)
            {
                // Units are compared by Codigo, so a conversion from KG to KG is rejected even if
                // the two unit objects are different instances.
                if (e.UnidadOrigen.Codigo == e.UnidadDestino.Codigo)
                {
                    string msg = ResourceHelper.GetExceptionMsg("conversionUnidadOrigenIgualDestino", e.UnidadOrigen.Nombre);
                    throw new BusinessException(msg, ExceptionType.Configuration);
                }

                // Only the reverse direction is searched in stored data. For example, saving KG→G
                // when G→KG already exists throws, naming the stored pair.
                var found = Context.ConversionUnidadSet.Where(c => c.UnidadOrigen.IDUnidad == e.UnidadDestino.IDUnidad && c.UnidadDestino.IDUnidad == e.UnidadOrigen.IDUnidad);
                if (found.Any())
                {
                    string msg = ResourceHelper.GetExceptionMsg("conversionUnidadDuplicada", found.First().UnidadOrigen.Nombre, found.First().UnidadDestino.Nombre);
                    throw new BusinessException(msg, ExceptionType.Configuration);
                }

                // Unchanged entries are skipped, so an untouched list element causes no write.
                if (e.ChangeTracker.State != ObjectState.Unchanged)
                    Context.ApplyChanges(e);
            }
        }
        #endregion

        #region Gadget
        internal IGadget GetGadgetCotizaciones()
        {
            // Returns null when there is no company, or when the company has no gadget
            // implementation configured; the nullable ID is cast only after that check.
            if (Empresa != null && Empresa.ImplGadgetCotizaciones != null)
                return new GadgetCommonMgr(Context, CallerUser, Empresa, Sucursal).GetGadget(GadgetType.Cotizaciones, (long)Empresa.ImplGadgetCotizaciones);
            return null;            
        }

        internal IGadget GetGadget(long implGadget)
        {
            // The gadget type is always Cotizaciones, whatever implementation ID is passed.
            return new GadgetCommonMgr(Context, CallerUser, Empresa, Sucursal).GetGadget(GadgetType.Cotizaciones, implGadget);
        }

        internal List<IGadget> GetAllAvailableGadgets()
        {
            GadgetCommonMgr gadgetMgr = new GadgetCommonMgr(Context, CallerUser, Empresa, Sucursal);
            return gadgetMgr.GetAllAvailableGadgets(GadgetType.Cotizaciones);
        }
        
        #endregion

        #region Conciliacion TC

        internal List<IConcileableTC> GetDllsConciliacionTC()
        {
            List<IConcileableTC> dllList = new List<IConcileableTC>();
            // Each returned type needs a public parameterless constructor. Otherwise
            // GetConstructor returns null and the Invoke call throws.
            List<Type> extensions = new ConfiguracionCommonMgr(Context, CallerUser, Empresa, Sucursal).GetExtensionesTypes(typeof(IConcileableTC));
            foreach (Type type in extensions)
            {
                IConcileableTC extension = (IConcileableTC)type.GetConstructor(Type.EmptyTypes).Invoke(null);
                dllList.Add(extension);
            }
            return dllList;
        }

        /// <summary>
        /// Reads coupons from dir in the given format, resolves each coupon's currency and card,
        /// stamps the import name and applies it; returns the number applied. Only codAuto == false
        /// uses the passed card. Both null and true look up each coupon's TarjetaCodigo instead.
        /// </summary>
        internal int LeerArchivosConciliacion(Entities.TarjetaCredito tarjeta, IConcileableTC formato, string dir, bool? codAuto = false)
        {
            int conciliaciones = 0;
            if (tarjeta == null) throw new ArgumentNullException("tarjeta");
            if (formato == null) throw new ArgumentNullException("formato");
            if (dir.IsNullOrWhiteSpace()) throw new ArgumentNullException("dir");

            // The lookup is keyed by upper-cased code, so currency codes that differ only in case
            // make ToDictionary throw.
            var monedaCodigo = Context.EmptyMonedaSet.ToDictionary(x => x.Codigo.ToUpper());
            
            // A single timestamp is taken for the whole call, so every coupon from one run gets
            // the same time suffix.
            var fechaMismoDia = DateTime.Now;
            var cupones = formato.LeerConciliacion(dir).Cast<CuponesConciliacion>();

            var queryTC = Context._EmptyTarjetaCreditoSet;
            // Maps card code to card ID; duplicate codes also make ToDictionary throw.
            var idCodTC = queryTC.Select(x => new { IDTarjetaCredito = x.IDTarjetaCredito, Codigo = x.Codigo }).ToDictionary(x => x.Codigo, x => x.IDTarjetaCredito);

            Moneda moneda;
            foreach (CuponesConciliacion c in cupones)
            {
                moneda = null;
                // A null currency code is looked up as an empty string; an unknown code stops the
                // whole import with a configuration error.
                monedaCodigo.TryGetValue((c.MonedaCodigo ?? "").ToUpper(), out moneda);

                if (moneda == null) throw new BusinessException(Messages.MonedaCodeNotFound.FormatString(c.MonedaCodigo), ExceptionType.Configuration);

                if (codAuto != null && codAuto == false)
                {
                    c.IDTarjetaCredito = tarjeta.ID;
                }
                else
                {
                    c.IDTarjetaCredito = idCodTC.GetValue(c.TarjetaCodigo);

                    // An ID of 0 from the lookup is treated as an unknown card code.
                    if (c.IDTarjetaCredito == 0)
                    {
                        throw new BusinessException("No se encontró el código '" + c.TarjetaCodigo + "' en iPoint", ExceptionType.Configuration);
                    }
                }
                c.IDMoneda = moneda.ID;
                // Appends the short time, e.g. "cupones.txt" becomes "cupones.txt 14:30" (the
                // exact format depends on culture). EliminarArchivoConciliacion matches this
                // stamped value exactly.
                c.ArchivoImportacion = c.ArchivoImportacion + " " + fechaMismoDia.ToShortTimeString();
                Context.ApplyChanges(c);
                conciliaciones++;
            }
            return conciliaciones;
        }
        #endregion

        #region Configuración Codigos de Barras

        /// <summary>
        /// Both IDs are required. The method returns the first configuration for that company and
        /// management unit, with each item's Categoria loaded, or null if there is none.
        /// </summary>
        internal ConfiguracionCodBarras GetConfiguracionCodBarras(EntityID<Empresa> idEmpresa, EntityID<UnidadGestion> idUnidadGestion)
        {
            if (idEmpresa == null) throw new ArgumentNullException("idEmpresa");
            if (idUnidadGestion == null) throw new ArgumentNullException("idUnidadGestion");

            var qyConfiguracion = Context.EmptyConfiguracionCodBarrasSet;
            var ConfiguracionCodBrras = qyConfiguracion.Include(x => x.Items[0].Categoria).Where(ccb =>
                ccb.IDEmpresa == idEmpresa.ID && ccb.IDUnidadGestion == idUnidadGestion.ID).FirstOrDefault();

            return ConfiguracionCodBrras;
        }

        #endregion

        #region Financieras
        internal void SavePromocionesFinancieras(TarjetaCredito tarjeta, List<PromocionFinanciera> promociones)
        {
            // Each promotion is applied in list order; the card argument is not consulted.
            foreach (PromocionFinanciera p in promociones)
            {
                Context.ApplyChanges(p);
            }
        }

        /// <summary>
        /// Builds one promotion per plan in planes, all sharing the remaining arguments, and
        /// applies each before returning them. A null banco yields a null IDBanco. diasDisponible
        /// must not be null, because every day flag calls Contains on it.
        /// </summary>
        internal List<PromocionFinanciera> CreatePromocionesFinancieras(List<EntityID<PlanPagos>> planes, string nombre, EntityID<Banco> banco, double? ptjeInteresAbsBanco,
            double? ptjeInteresAbsEmpresa, int? diasCobro, double? ptjeAbsPromo, double? descEnFactura, double? descEstadoCuenta, List<DayOfWeek> diasDisponible, DateTime vigenciaDesde, DateTime? vigenciaHasta, decimal? importeDesde,
            decimal? importeHasta, decimal? topeReintegro)
        {
            var res = new List<PromocionFinanciera>();

            var planesIDs = planes.Select(x => x.ID).ToList();
            var planesPagos = Context.EmptyPlanPagosSet.Where(x => planesIDs.Contains(x.IDPlanPagos)).ToList();

            foreach (EntityID<PlanPagos> t in planes)
            {
                var p = new PromocionFinanciera()
                {
                    IDPlanPagos = t.ID,
                    IDBanco = banco == null ? (long?)null : banco.ID,
                    Nombre = nombre,
                    DescuentoEnFactura = descEnFactura,
                    DescuentoEstadoCuenta = descEstadoCuenta,
                    DiasParaCobro = diasCobro,
                    DisponibleDomingo = diasDisponible.Contains(DayOfWeek.Sunday),
                    DisponibleLunes = diasDisponible.Contains(DayOfWeek.Monday),
                    DisponibleMartes = diasDisponible.Contains(DayOfWeek.Tuesday),
                    DisponibleMiercoles = diasDisponible.Contains(DayOfWeek.Wednesday),
                    DisponibleJueves = diasDisponible.Contains(DayOfWeek.Thursday),
                    DisponibleViernes = diasDisponible.Contains(DayOfWeek.Friday),
                    DisponibleSabado = diasDisponible.Contains(DayOfWeek.Saturday),
                    PorcentajeAbosrcionPromo = ptjeAbsPromo,
                    PorcentajeInteresAbsorcionBanco = ptjeInteresAbsBanco,
                    PorcentajeInteresAbsorcionEmpresa = ptjeInteresAbsEmpresa,
                    VigenciaDesde = vigenciaDesde,
                    VigenciaHasta = vigenciaHasta,
                    ImporteDesde = importeDesde,
                    ImporteHasta = importeHasta,
                    TopeReintegro = topeReintegro
                };

                Context.ApplyChanges(p);
                res.Add(p);
            }

            return res;
        }

        internal void SetIsUsedMarkToPromocionesFinancieras(IEnumerable<PromocionFinanciera> promociones)
        {
            // Each promotion must have PlanPagos loaded, since its card ID is read from there to
            // narrow the invoice query.
            var tarjetasIds = promociones.Select(x => x.PlanPagos.IDTarjetaCredito).Distinct().ToList();
            // Collects the distinct promotion IDs that invoice payment methods on those cards
            // refer to; rows without a promotion are excluded, so .Value below is non-null.
            var idsPromocionesUsadas = Context.EmptyFacturaMedioPagoSet.Where(fmp => fmp.IDTarjetaCreditoPromocion != null && tarjetasIds.Contains(fmp.TarjetaCreditoPlanPagos.IDTarjetaCredito))
                .Select(fmp => fmp.IDTarjetaCreditoPromocion).Distinct().ToList();

            // The cross join runs in memory and keeps promotions whose ID appears in the used set.
            // For example, promotions 5 and 7 with used IDs {7} mark only 7.
            var jointDb = (from idPromo in idsPromocionesUsadas
                           from promo in promociones
                           select new { idPromo, promo }).Where(c => c.idPromo.Value == c.promo.IDPromocionFinanciera);
            var planesUsados = from c in jointDb select c.promo;
            var promocionesUsadas = planesUsados.ToList();
            // IsUsed is only ever set to true here; promotions not found keep their current value.
            promocionesUsadas.ForEach(x => x.IsUsed = true);
        }
        #endregion

        #region Variables de negocio
        internal List<Entities.VariableNegocio> GetValoresVariablesNegocio(string nombre)
        {
            // Matches the name case-insensitively by upper-casing both sides, and loads each
            // result's Empresa.
            return Context.EmptyVariableNegocioSet.Include(x => x.Empresa).Where(x => x.Nombre.ToUpper() == nombre.ToUpper()).ToList();
        }
        #endregion
        
        #region Plan de pagos
        internal void SetIsUsedMarkToPlanPagos(IEnumerable<PlanPagos> planes)
        {
            var ids = planes.Select(x => x.IDPlanPagos).ToList();
            var query = Context.EmptyPlanPagosSet.Where(p => ids.Contains(p.IDPlanPagos));
            // One query returns, for each requested plan ID, whether any invoice payment method
            // refers to it.
            var dbRes = query.Select(p => new { IDPlanPagos = p.IDPlanPagos, Usada = p.FacturasMediosPago.Any() }).ToList();
            foreach (var res in dbRes)
            {
                // IsUsed is set to true or false. If planes holds two objects with the same ID,
                // only the first is updated.
                planes.Where(x => x.IDPlanPagos == res.IDPlanPagos).First().IsUsed = res.Usada;
            }
        }
        #endregion

        #region Mapeo de Codigos Sistema

        internal void SaveMapeoCodigosSistemaList(List<MapeoCodigosSistema> list)
        {
            foreach (MapeoCodigosSistema e in list)
            {
                // Only entries whose tracker state is not Unchanged are applied.
                if (e.ChangeTracker.State != ObjectState.Unchanged)
                    Context.ApplyChanges(e);
            }
        }

        #endregion

        #region Conciliación TC
        internal int EliminarArchivoConciliacion(string path)
        {
            // Deletes every coupon whose ArchivoImportacion equals path exactly, including the
            // time suffix added on import, and returns how many there were (0 if none).
            var items = Context.CuponesConciliacionSet.Where(x => x.ArchivoImportacion == path).ToList();
            items.ForEach(x => Context.DeleteObject(x));
            return items.Count;
        }
        #endregion
    }
}
