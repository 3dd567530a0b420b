/*
 * Builds the journal lines for a cash count (arqueo) and holds helpers for account assignment,
 * configuration lookup and logging. AgregarLineasAsientoRendicion turns each counted value into a
 * debit or credit line, picks its account from the configuration lists by payment type or cash
 * movement type plus currency, and hands it to SetCuentaToAsientoLinea to fill account, cost
 * center and auxiliary. Voucher payments also get a separate VAT line split off the gross amount.
 * GetConfiguracionUG resolves a management-unit configuration from specific to generic entries,
 * climbing the parent chain. LogLine echoes to the console and can append to a file.
 */
using MileLio.AsientosCommon;
using MileLio.Commons.Exceptions;
using MileLio.Commons.Utils;
using MileLio.Entities;
using System;
using System.Collections.Generic;
using System.Linq;
using System.IO;
using File = System.IO.File;

namespace MileLio.Common.BL
{
    internal partial class AsientosMgr : BLManager
	{
		/// <summary>
		/// Lines are added to asiento before their account is resolved, so a BusinessException
		/// thrown partway leaves the earlier lines and the current incomplete line in
		/// asiento.Lineas.
		/// </summary>
		private static void AgregarLineasAsientoRendicion(List<ConfiguracionContableTarjetaCredito> confContTC, List<ConfiguracionContableVale> configContVale, List<TipoMedioPagoEmpresa> confContTipoMedioPago
		, List<TipoMovimientoCajaEmpresa> confContMovCaja, List<ImpuestoEmpresa> confContImpuesto, ArqueoCaja cierreCaja, bool esArqueoCierre, AsientoContable asiento, ConfiguracionContableEmpresa confContEmpresa, Impuesto ImpuestoIvaLocal)
		{
			// A closing count starts each line on the debit side; any other count starts it on the
			// credit side.
			var EsDebe = esArqueoCierre;
			foreach (var valorArqueo in cierreCaja.Valores)
			{
				var linea = new AsientoContableLN();
				asiento.Lineas.Add(linea);
				linea.Comentarios = valorArqueo.Nombre;
				linea.EsDebe = EsDebe;
				linea.CodMoneda = valorArqueo.Moneda.Codigo;
				linea.ImporteMO = esArqueoCierre ? valorArqueo.MontoReal : valorArqueo.MontoTeorico;
				// A negative amount flips the side and keeps the magnitude, e.g. -50 on the debit
				// side becomes a credit of 50.
				if (linea.ImporteMO < 0)
				{
					linea.EsDebe = !linea.EsDebe;
					linea.ImporteMO = Math.Abs(linea.ImporteMO);
				}
				// Local-currency rate: equal nonzero amounts give 1; otherwise real ML over real,
				// e.g. 4000 / 100 = 40; if the real amount is zero, the theoretical ratio is used;
				// if both are zero, 0.
				decimal multiplicador;
				if (valorArqueo.MontoRealML != 0 && valorArqueo.MontoRealML == valorArqueo.MontoReal)
					multiplicador = 1;
				else if (valorArqueo.MontoReal != 0)
					multiplicador = valorArqueo.MontoRealML / valorArqueo.MontoReal;
				else if (valorArqueo.MontoTeoricoML != 0)
					multiplicador = valorArqueo.MontoTeoricoML / valorArqueo.MontoTeorico;
				else
					multiplicador = 0;

				// A closing count takes the local amount as recorded; otherwise it is the
				// theoretical amount times the rate, e.g. |-100| * 40 = 4000. Abs keeps the sign
				// handled by the flip above.
				if (esArqueoCierre)
					linea.ImporteML = Math.Abs(valorArqueo.MontoRealML);
				else
					linea.ImporteML = Math.Abs(valorArqueo.MontoTeorico) * multiplicador;

				//Medios de pago: tarjetas de crédito, vales y demás
				if (valorArqueo.TipoValorArqueo == TipoValorArqueo.MedioPago)
				{
					if (valorArqueo.TipoMedioPago.TipoMPago == TipoMPago.TarjetaCredito)
					{
						// The plan supplies the card whose configuration is looked up, so it must
						// be present.
						if (valorArqueo.PlanPagos == null)
							throw new BusinessException(StringUtils.FormatString("El valor arqueo [{0}] no tiene IDPlanPagos", valorArqueo.ID), ExceptionType.BusinessRule);
						// Matched by card and currency; when several entries match, the first one
						// is used.
						var confMedPago = confContTC.Where(x => x.IDTarjetaCredito == valorArqueo.PlanPagos.IDTarjetaCredito && x.IDMoneda == valorArqueo.IDMoneda).FirstOrDefault();
						if (confMedPago == null || confMedPago.CuentaContable == null)
							throw new BusinessException(StringUtils.FormatString("No se definió la cuenta contable para la Tarjeta de Crédito {0} en Moneda {1}", valorArqueo.PlanPagos.TarjetaCredito.Nombre, valorArqueo.Moneda), ExceptionType.BusinessRule);
						SetCuentaToAsientoLinea(linea, cierreCaja.Caja.Sucursal, confMedPago.CuentaContable, confContEmpresa.NombreAuxiliarSucursales);
					}
					else if (valorArqueo.TipoMedioPago.TipoMPago == TipoMPago.Vale)
					{
						// Vouchers are matched by their document type and currency, and the
						// collection account (CuentaCobro) is used.
						var confVale = configContVale.Where(x => x.IDTipoDocumento == valorArqueo.IDTipoDocVale && x.IDMoneda == valorArqueo.IDMoneda).FirstOrDefault();
						if (confVale == null || confVale.CuentaCobro == null)
							throw new BusinessException(StringUtils.FormatString("No se definió  la cuenta contable de cobro para el Tipo de Documento {0} en Moneda {1}", valorArqueo.TipoMedioPago, valorArqueo.Moneda), ExceptionType.BusinessRule);
						SetCuentaToAsientoLinea(linea, cierreCaja.Caja.Sucursal, confVale.CuentaCobro, confContEmpresa.NombreAuxiliarSucursales);
						// Agregar linea de iva
						var confImp = confContImpuesto.FirstOrDefault(x => x.IDMoneda == valorArqueo.IDMoneda && x.IDImpuesto == ImpuestoIvaLocal.ID); //Coloco la misma que el Iva
						// Removes VAT from the gross amount, e.g. with Tasa 22 a gross 122 becomes
						// 100.
						linea.ImporteMO = linea.ImporteMO / (1 + ((decimal)ImpuestoIvaLocal.Tasa / 100));
						linea.ImporteML = linea.ImporteML / (1 + ((decimal)ImpuestoIvaLocal.Tasa / 100));
						// The VAT line takes the same side as the net line, so net plus VAT (100 +
						// 22) equals the original gross amount.
						var lineaIva = new AsientoContableLN();
						asiento.Lineas.Add(lineaIva);
						lineaIva.Comentarios = "IVA Ventas Señas";
						lineaIva.CodMoneda = valorArqueo.Moneda.Codigo;
						lineaIva.EsDebe = linea.EsDebe;
						lineaIva.ImporteMO = linea.ImporteMO * (decimal)ImpuestoIvaLocal.Tasa / 100;
						lineaIva.ImporteML = linea.ImporteML * (decimal)ImpuestoIvaLocal.Tasa / 100;
						// This check runs after the VAT line was already added to the entry.
						if (confImp == null)
							throw new BusinessException(StringUtils.FormatString("No se definió la cuenta contable para el impuesto {0} y la moneda {1}", "IVA URUGUAY", valorArqueo.Moneda.Nombre), ExceptionType.BusinessRule);
						SetCuentaToAsientoLinea(lineaIva, cierreCaja.Caja.Sucursal, confImp.CuentaContable, confContEmpresa.NombreAuxiliarSucursales);
					}
					else
					{
						var confMedPago = confContTipoMedioPago.Where(x => x.IDTipoMedioPago == valorArqueo.IDTipoMedioPago && x.IDMoneda == valorArqueo.IDMoneda).FirstOrDefault();
						if (confMedPago == null || confMedPago.CuentaContable == null)
							throw new BusinessException(StringUtils.FormatString("No se definió  la cuenta contable para el Medio de Pago {0} en Moneda {1}", valorArqueo.TipoMedioPago, valorArqueo.Moneda), ExceptionType.BusinessRule);
						SetCuentaToAsientoLinea(linea, cierreCaja.Caja.Sucursal, confMedPago.CuentaContable, confContEmpresa.NombreAuxiliarSucursales);
					}
				}
				//Movimientos de caja
				else
				{
					// Manual cash movements are matched by movement type and currency. The
					// movement type is checked first so its absence gives the more specific error.
					var confMovCaja = confContMovCaja.Where(x => x.IDTipoMovimientoCaja == valorArqueo.IDTipoMovCajaManual && x.IDMoneda == valorArqueo.IDMoneda).FirstOrDefault();
					if (valorArqueo.TipoMovCajaManual == null)
						throw new BusinessException("Error en los datos: El valor arqueo ID [" + valorArqueo.ID.ToString() + "] " + valorArqueo.Nombre + " no tiene seteado el tipo de movimiento de caja", ExceptionType.BusinessRule);
					if (confMovCaja == null || confMovCaja.CuentaContable == null)
						throw new BusinessException("No se encontró la cuenta contable para el Tipo de Movimiento de Caja " + valorArqueo.TipoMovCajaManual?.ToString(), ExceptionType.BusinessRule);
					SetCuentaToAsientoLinea(linea, cierreCaja.Caja.Sucursal, confMovCaja.CuentaContable, confContEmpresa.NombreAuxiliarSucursales);
				}
			}
		}

		private class DocumentoData {
			public string OrdenWeb { get; internal set; }
			public string SerieInterna { get; internal set; }
			public long NumeroInterno { get; internal set; }
			public int tTipo { get; internal set; }
		}
		/// <summary>
		/// Copies the account code, then fills cost center and auxiliary. An explicit template
		/// wins, with '#' replaced by the branch's number, e.g. "10#" with branch CC "5" gives
		/// "105". Without a template, the branch value is used only if the account's flag asks for
		/// it.
		/// </summary>
		private static void SetCuentaToAsientoLinea(AsientoContableLN linea, Sucursal sucursal, CuentaContable cuenta, string NombreAuxiliarSucursales)
		{
			var caracterMagico = "#";
			if (cuenta == null)
			{
				// Stops in the debugger when one is attached, before throwing.
				if (System.Diagnostics.Debugger.IsAttached) System.Diagnostics.Debugger.Break();
				throw new ArgumentNullException("cuenta");
			}
			linea.Cta = cuenta.Codigo;
			if (!StringUtils.IsNullOrWhiteSpace(cuenta.NumeroCentroCostos))
				linea.CC = cuenta.NumeroCentroCostos.Replace("#", sucursal.Cont_Nro_CC);
			else
			{
				if (cuenta.MuevePorCCSucursal)
					linea.CC = sucursal.Cont_Nro_CC;
			}
			if (!StringUtils.IsNullOrWhiteSpace(cuenta.NumeroAuxiliar))
			{
				linea.Auxiliar = cuenta.NumeroAuxiliar.Replace(caracterMagico, sucursal.Cont_Nro_Aux);
				linea.NombreAuxiliar = cuenta.NombreAuxiliar;
			}
			else
			{
				if (cuenta.MuevePorAuxSucursal)
				{
					linea.Auxiliar = sucursal.Cont_Nro_Aux;
					// When the branch auxiliary is used, its name comes from the company-wide
					// setting rather than from the account.
					linea.NombreAuxiliar = NombreAuxiliarSucursales;
				}
			}
		}
		/// <summary>
		/// Every candidate must match the VAT tax and esSaldo. Order: this unit with the quality,
		/// this unit with no quality. For a root unit the entries with no unit follow, with the
		/// quality and then without. A unit with a parent instead recurses into the parent, so the
		/// unit-less entries are reached only at the root. Returns null if nothing matches.
		/// </summary>
		private static ConfiguracionContableUnidadGestion GetConfiguracionUG(UnidadGestion UG, EntityID<Calidad> idCalidad, EntityID<Impuesto> idImpuestoIVA, bool esSaldo, List<ConfiguracionContableUnidadGestion> confContUGMoneda)
		{
			var confCalIVA = confContUGMoneda.Where(x => x.IDUnidadGestion == UG.ID && x.IDCalidad == idCalidad.ID && x.IDImpuestoIVA == idImpuestoIVA.ID && x.EsSaldo == esSaldo).FirstOrDefault();
			if (confCalIVA != null)
				return confCalIVA;

			var confCal = confContUGMoneda.Where(x => x.IDUnidadGestion == UG.ID && x.Calidad == null && x.IDImpuestoIVA == idImpuestoIVA.ID && x.EsSaldo == esSaldo).FirstOrDefault();
			if (confCal != null)
				return confCal;

			if (UG.UnidadGestionPadre == null)
			{
				var confCalPadreIVA = confContUGMoneda.Where(x => x.UnidadGestion == null && x.IDCalidad == idCalidad.ID && x.IDImpuestoIVA == idImpuestoIVA.ID && x.EsSaldo == esSaldo).FirstOrDefault();
				if (confCalPadreIVA != null)
					return confCalPadreIVA;

				var confPadre = confContUGMoneda.Where(x => x.UnidadGestion == null && x.Calidad == null && x.IDImpuestoIVA == idImpuestoIVA.ID && x.EsSaldo == esSaldo).FirstOrDefault();
				if (confPadre != null)
					return confPadre;
			}

			else
				return GetConfiguracionUG(UG.UnidadGestionPadre, idCalidad, idImpuestoIVA, esSaldo, confContUGMoneda);

			return null;
		}


		/// <summary>
		/// Always writes to the console. When logFile is given, the message is also appended to
		/// that file.
		/// </summary>
		private static void LogLine(string message, string logFile = null)
		{
			Console.WriteLine(message);
			if (!StringUtils.IsNullOrWhiteSpace(logFile))
			{
				try
				{
					using (StreamWriter sw = File.AppendText(logFile))
					{
						sw.WriteLine(message);
						sw.Flush();
						sw.Close();
					}
				}
				catch (Exception ex)
				{
					Console.WriteLine(StringUtils.FormatString("No se pudo escribir en el archivo {0}" + Environment.NewLine + "{1}", logFile, ex.Message));
					Console.WriteLine(message);
				}
			}
		}
	}
}
