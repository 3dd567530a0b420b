/*
 * Exchange quotes for a branch's currencies and interbank rates are looked up here, along with a
 * cash register's closing count, which can also be printed. GetCotizacionesActuales passes the
 * current date to GetCotizaciones, which asks GetCotizacionMoneda for each currency other than the
 * branch company's local currency. Both single-quote lookups take the newest quote dated on or
 * before the requested date. Every lookup reads through the shared Context, and local-currency
 * checks in the single-quote lookups use the manager's own Empresa.
 */
using MileLio.Common;
using MileLio.Commons.Exceptions;
using MileLio.Commons.Interfaces;
using MileLio.Commons.Utils;
using MileLio.Entities;
using System;
using System.Collections.Generic;
using System.Linq;
using MileLio.Reports.ListadosOperativos;
using MileLio.Reports.ListadosOperativos.Adapters;

namespace MileLio.Common.BL
{
	/// <summary>
	/// Manager para Facturación
	/// </summary>
	public partial class FacturacionCommonMgr : BLManager
	{
		private const int CIFRAS_REDONDEO = 2;
		private const int CIFRAS_REDONDEO_PAGO = 2;

		#region Constructores

		/// <summary>
		/// Constructor
		/// </summary>
		/// <param name="context">Entidad de Contexto</param>
		/// <param name="callerUser">Usuario relacionado con la operación</param>
		/// <param name="empresa">Empresa relacionada</param>
		/// <param name="sucursal">Sucursal relacionada</param>
		public FacturacionCommonMgr(MileLioEntities context, Usuario callerUser, Empresa empresa, Sucursal sucursal)
			: base(context, callerUser, empresa, sucursal)
		{
		}
		#endregion

		#region Getters

		public List<MonedaCotizacion> GetCotizacionesActuales(long idSucursal)
		{
			DateTime fechaActual = CommonFacade.FechaActual();
			return this.GetCotizaciones(idSucursal, fechaActual);
		}
		public List<MonedaCotizacion> GetCotizaciones(long idSucursal, DateTime fecha)
		{
			// Projecting to a nullable id makes an unknown branch yield null instead of throwing
			// inside the query, so the check below can report it.
			long? idMonedaLocal = Context.SucursalSet.Where(x => x.IDSucursal == idSucursal).Select(x => x.Empresa.Moneda.IDMoneda).FirstOrDefault();

            if (!idMonedaLocal.HasValue)
                throw new ErrorDeProgramacionException("Se pasó un id de sucursal que no existe");

			var retorno = new List<MonedaCotizacion>();
			// Any currency without a quote on or before the date makes GetCotizacionMoneda throw,
			// so the whole list fails rather than coming back partial.
			Context.MonedaSet.Where(x => x.IDMoneda != idMonedaLocal).ToList().ForEach
			(
				x => retorno.Add(GetCotizacionMoneda(new EntityID<Sucursal>(idSucursal), new EntityID<Moneda>(x), fecha))
			);
			return retorno;
		}

		/// <summary>
		/// Busca última cotizacion de moneda
		/// </summary>
		/// <param name="sucursal"></param>
		/// <param name="moneda"></param>
		/// <param name="fechaConversion"></param>
		public MonedaCotizacion GetCotizacionMoneda(EntityID<Sucursal> sucursal, EntityID<Moneda> moneda, DateTime fechaConversion)
		{
			if (moneda == null)
				throw new ArgumentNullException("moneda");
			if (sucursal == null)
				throw new ArgumentNullException("sucursal");

			// A company without a local currency is rejected before querying, since the comparison
			// below needs that id.
			if (!Empresa.IDMonedaLocal.HasValue)
				throw new ArgumentNullException("La Empresa no tiene configurada la Moneda Local");

			long idMonedaLocal = Empresa.IDMonedaLocal.Value;
			// Callers get null, not an exception, when asking for the local currency, so they must
			// handle null.
			if (moneda.ID == idMonedaLocal)
				return null;

			// Quotes dated day 1 and day 10 with a conversion on day 5 pick day 1; a quote dated
			// exactly on the conversion moment is also accepted.
			var monedaCotizacion = Context.EmptyMonedaCotizacionSet
				.Where(c =>
					c.IDSucursal == sucursal.ID
					&& c.IDMoneda == moneda.ID
					&& c.Fecha <= fechaConversion
				)
				.OrderByDescending(c => c.Fecha)
				.FirstOrDefault();

			if (monedaCotizacion == null)
			{
				// The branch name is loaded only to build the message; a missing branch is
				// reported as entity-not-found instead of a missing quote.
				string nombreSucursal = Context.SucursalSet.Where(x => x.IDSucursal == sucursal.ID).Select(x => x.Nombre).FirstOrDefault();
				if (nombreSucursal == null)
					throw new EntityNotFoundException(typeof(Sucursal), sucursal.ID);
				// The "???" fallback keeps the message buildable when the currency id has no row.
				string nombreMoneda = Context.EmptyMonedaSet.Where(x => x.IDMoneda == moneda.ID).Select(x => x.Nombre).FirstOrDefault() ?? "???";
				throw new CotizacionMonedaNotFoundException(nombreMoneda, nombreSucursal);
			}
			return monedaCotizacion;
		}

		public CotizacionInterbancaria GetCotizacionInterbancaria(EntityID<Moneda> moneda, DateTime fechaConversion, bool throwExceptionOnNotFound)
		{
			if (moneda == null)
				throw new ArgumentNullException("moneda");

			if (!Empresa.IDMonedaLocal.HasValue)
				throw new ArgumentNullException("La Empresa no tiene configurada la Moneda Local");

			long idMonedaLocal = Empresa.IDMonedaLocal.Value;
			if (moneda.ID == idMonedaLocal)
				return null;
			
			// Same newest-on-or-before rule as the branch quote, but not filtered by branch.
			var monedaCotizacion = Context.EmptyCotizacionInterbancariaSet
				.Where(c =>
					c.IDMoneda == moneda.ID
					&& c.Fecha <= fechaConversion
				)
				.OrderByDescending(c => c.Fecha)
				.FirstOrDefault();

		
			// With the flag off, null means either the local currency or no quote found, and the
			// caller cannot tell which.
			if (monedaCotizacion == null && throwExceptionOnNotFound)
			{
				string nombreMoneda = Context.EmptyMonedaSet.Where(x => x.IDMoneda == moneda.ID).Select(x => x.Nombre).FirstOrDefault() ?? "???";
				throw new BusinessException(StringUtils.FormatString("!!!No se encontró la Cotización Interbancaria para la moneda {0}", nombreMoneda), ExceptionType.Error);
			}
			
			return monedaCotizacion;
		}

		#endregion
		
		#region Cierre Z

		/// <summary>
		/// Recupera la información para la entidad dada de cierre.
		/// </summary>
		/// <param name="arqueoID"></param>
		public ArqueoCaja GetCierreCajaByAperturaCaja(EntityID<ArqueoCaja> arqueoID)
		{
			if (arqueoID == null)
				throw new ArgumentNullException("arqueoID");

			// Valores is loaded eagerly with the count; the result is null when the opening has no
			// closing-type count.
			ArqueoCaja arqueo = Context.ArqueoCajaSet
				.Include(x => x.Valores)
				.Where(x => x.IDAperturaCaja == arqueoID.ID && x.tTipoArqueo == (int)TipoArqueo.Cierre)
				.FirstOrDefault();

			return arqueo;
		}

		/// <summary>
		/// Imprime el cierre por ZEPL
		/// </summary>
		/// <param name="arqueoID"></param>
		/// <param name="NombreImpresoraSistema"></param>
		public void PrintCierreZEPL(EntityID<ArqueoCaja> arqueoID, string NombreImpresoraSistema)
		{
			// The printer name is validated before any closing data is loaded.
			if (StringUtils.IsNullOrWhiteSpace(NombreImpresoraSistema))
				throw new ArgumentException("NombreImpresoraSistema");

			// The second manager shares this one's context, user, company and branch, so it reads
			// the same data.
			FacturacionCommonMgr mgr = new FacturacionCommonMgr(Context, CallerUser, Empresa, Sucursal);
			CierreDeCajaData cierreData = mgr.CreateCierreCajaDataForPrintArqueo(arqueoID);
			ImpresionCierreZ_EPL.PrintCierreZ(cierreData, NombreImpresoraSistema);
		}
		#endregion

		#region Constantes

		/// <summary>
		/// Codes that identify kinds of cash movement.
		/// </summary>
		public const string TipoMovimientoCaja_TRANSFERENCIA_ENTRE_CAJAS = "TRANSFER_CAJA";
		public const string TipoMovimientoCaja_COMP_MONEDA = "COMP_MONEDA";
		public const string TipoMovimientoCaja_COMP_MEDIO_PAGO = "COMP_MEDIO_PAGO";
		public const string TipoMovimientoCaja_DIF_CAJA = "DIF_CAJA";
		public const string TipoMovimientoCaja_REMESA = "REMESA";
		public const long ID_MONEDA_USD = 3L;
		#endregion
	}

}
