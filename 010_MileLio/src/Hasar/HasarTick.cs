using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.Globalization;
using FiscalNET;
using MileLio.Common.Utils;
using MileLio.Commons.Exceptions;
using MileLio.Commons.Utils;

namespace Hasar {
	/// <summary>
	/// Driver para impresoras fiscales Hasar Line Tick
	/// </summary>
	public class HasarTick : DriverFiscal, IDisposable { 
		/// <summary>
		/// Compared against characters of the binary strings from hex2binary, not against numbers.
		/// </summary>
		private const char one = '1';
		private const string caracterDobleAncho = "[F4x;";
		private const string caracterDelete = "[7Fx;";

		/// <summary>
		/// InicializarTrailer clears lines 11 to 20 for the "441" model. TrailerMaxLines is also
		/// the highest line SetHeaderTrailer accepts.
		/// </summary>
		public const short TrailerStartLine = 11;
		public const short TrailerMaxLines = 20;

		private const string NumeroSerieDriverFiscalComprado = "00-0000000-000";

		/// <summary>
		/// Private so that instances come only from OpenInstance, which opens the port and enables
		/// error raising before returning the object.
		/// </summary>
		private HasarTick() {
			Printer = "H715";
		}

		public static HasarTick OpenInstance(string printerPuerto, int speed) {
			HasarTick ht = new HasarTick();

			ht.SerialNumber = NumeroSerieDriverFiscalComprado;
			// A failed open is retried once after an IF_CLOSE whose result is discarded. If the
			// second open also fails, the port is closed again and the exception carries the
			// second code.
			int resp = ht.IF_OPEN(printerPuerto, speed);
			if (resp != 0) {
				resp = ht.IF_CLOSE();
				resp = ht.IF_OPEN(printerPuerto, speed);
				if (resp != 0) {
					ht.IF_CLOSE();
					throw new BusinessException("Error en la comunicación con la impresora Fiscal (puerto " + printerPuerto + "). Compruebe que esté encendida y conectada correctamente.\nSi el error persiste, cierre y vuelva a abrir la aplicación. Error: " + resp, ExceptionType.Common);
				}
			}
			// Error raising is switched on only here, after a successful open. The open attempts
			// above rely on return codes.
			ht.ThrowExceptionsOnError(true);
			return ht;
		}

		private void ThrowExceptionsOnError(bool throwExceptions) {
			// Inverted mapping: raising exceptions means NoEvents is false.
			NoEvents = !throwExceptions;
		}

		void IDisposable.Dispose() {
			// NoEvents is set before closing, the same setting StatusRequest uses while querying.
			// This runs only through an IDisposable reference, such as a using block. A direct
			// call to the inherited Dispose() does not run the IF_CLOSE here.
			NoEvents = true;
			IF_CLOSE();
			Dispose();
		}

		/// <summary>
		/// Acción que valida que la configuración impositiva cumpla con la disposición 1687/00 de la A.F.I.P.
		/// </summary>
		/// <param name="dblVar1">Alícuota para ventas gravadas IVA</param>
		/// <param name="dblVar2">Alícuota para ventas gravadas RI</param>
		/// <param name="dblVar3">Alícuota para ventas exentas</param>
		/// <param name="byVar4">Digito para tipos de tasas IVA en RI</param>
		/// <param name="byVar5">Digito Tipo IVA de Transparencia</param>
		/// <param name="byVar6">Digitos Clase Transparencia</param>
		/// <param name="byVar7">Imprime o no información adicional</param>
		/// <returns></returns>
		public int ConfigureControllerByBlock(double dblVar1, double dblVar2, double dblVar3, string byVar4, string byVar5, string byVar6, string byVar7) {
			string sParametros;
			// Parameters are joined with '|', so values sent without filtering must not contain
			// that character. Numbers go through ToEnUsString rather than double.ToString(). The
			// latter follows the current culture and would write a decimal comma under es-AR.
			sParametros = "@ConfigureControllerByBlock"  +
						"|" + StringUtils.ToEnUsString(dblVar1) +
						"|" + StringUtils.ToEnUsString(dblVar2) +
						"|" + StringUtils.ToEnUsString(dblVar3) +
						"|" + byVar4 +
						"|" + byVar5 +
						"|" + byVar6 +
						"|" + byVar7;
			var iRet = IF_WRITE(sParametros);
			return iRet;
		}

		/// <summary>
		/// Acción que valida que la configuración impositiva cumpla con la disposición 1687/00 de la A.F.I.P.
		/// </summary>
		/// <param name="byVar1">Código alícuota impositiva de ventas gravadas</param>
		/// <param name="strVar2">Alícuota para ventas gravadas</param>
		/// <returns></returns>
		public int ConfigureControllerByOne(string byVar1, string strVar2) {
			string sParametros;
			sParametros = "@ConfigureControllerByOne" +
							"|" + byVar1 +
							"|" + strVar2;
			var iRet = IF_WRITE(sParametros);
			return iRet;
		}

		/// <summary>
		/// Acción que realiza los cambios necesarios para que la impresora deje de ser Consumidor Final y
		/// con posterioridad adquiera el rol de Responsable Inscripto.
		/// </summary>
		/// <param name="byVar1">Tipo de actividad en IVA a configurar en el controlador</param>
		/// <returns></returns>
		public int ChangeIVAResponsability(string byVar1) {
			string sParametros;
			sParametros = "@ChangeIVAResponsability" +
							"|" + byVar1;
			var iRet = IF_WRITE(sParametros);
			return iRet;
		}

		/// <summary>
		/// Acción permite el cambio del CUIT correspondiente al dueño del punto de venta de comercialización de productos.
		/// </summary>
		/// <param name="strVar1">Número de identificación bruta</param>
		/// <returns></returns>
		public int ChangeIBNumber(string strVar1) {
			string sParametros;
			sParametros = "@ChangeIBNumber" +
							"|" + StringUtils.ToFiscalCharacters(StringUtils.LimitMaxLength(strVar1, 20));
			var iRet = IF_WRITE(sParametros);
			return iRet;
		}

			/// <summary>
		/// Acción que retorna el estado actual de la impresora tanto a nivel de errores como de
		/// los últimos comprobantes emitidos y del estado general del equipo.
		/// </summary>
		/// <returns></returns>
		public Tuple<bool, StatusResponse> StatusRequest() {
			try {
				// Error raising is turned off for the whole query and turned back on in finally,
				// even when a read throws. The instance therefore leaves this method in the mode
				// OpenInstance set.
				ThrowExceptionsOnError(false);
				string sParametros;
				sParametros = "@StatusRequest";
				var iRet = IF_WRITE(sParametros);
				// True means the write failed. The fields are still read and returned in that
				// case, so callers must check this flag before using the StatusResponse.
				var numError = (iRet != 0);
				// Field 6 is used only for its bit 0, through HayCanceladoAnteriorSiDocCerrado.
				// Field 2 is read once and decoded four times below.
				string ufa = IF_READ(6); //Ultima factura A
				string statusData = IF_READ(2);
				StatusResponse sr = new StatusResponse() {
					UltimaFacturaB = IF_READ(3),
					UltimaFacturaA = IF_READ(5),
					UltimaNCB = IF_READ(7),
					UltimaNCA = IF_READ(8),
					ErrorImpresora = GetPrinterError(IF_READ(1)),
					StatusFiscal = GetStatusFiscal(statusData),
					Alertas = GetAlerts(statusData),
					DocumentoAbierto = HayDocumentoAbierto(statusData),
					DocumentoFiscalAbierto = HayDocumentoFiscalAbierto(statusData),
					CanceladoAnteriorSiDocCerrado = HayCanceladoAnteriorSiDocCerrado(ufa)
				};
				return new Tuple<bool, StatusResponse>(numError, sr);
			}
			catch (Exception oError) {
				// Every failure surfaces as this connection message, including a hex parse error
				// in the bit readers. The original exception is kept as InnerException.
				var innerException = new Exception("Error de Conexión con la impresora Fiscal.\nCompruebe que está encendida.", oError);
				throw innerException;
			}
			finally {
				ThrowExceptionsOnError(true);
			}
		}

		private List<string> GetAlerts(string statusFiscalData) {
			var lista = new List<string>();
			var statusBin = hex2binary(statusFiscalData);
			int i = 15;
			// With i at 15 this tests bit 2, and the next test checks bit 8 of the 16-bit fiscal
			// status word. Both alerts can be added together. An empty list means neither bit is
			// set.
			if (statusBin[i - 2] == one)
				lista.Add("Carga de batería baja - La carga de la batería de respaldo de la memoria de trabajo se encuentra baja.");
			if (statusBin[i - 8] == one)
				lista.Add("Memoria fiscal a punto de llenarse -La memoria fiscal tiene 30 o menos registros libres.");
			return lista;
		}


		/// <summary>
		/// Acción que retorna información correspondiente a la configuración del equipo cuyos datos podrán ser enviados
		/// a través de comprobantes fiscales y/o comprobantes impresos en puertos del tipo Slip.
		/// </summary>
		/// <returns></returns>
		public int GetConfigurationData() {
			// Only the write status is returned, and no response field is read here.
			string sParametros;
			sParametros = "@GetConfigurationData";
			var iRet = IF_WRITE(sParametros);
			return iRet;
		}

		/// <summary>
		/// Acción que retorna información correspondiente a la configuración del equipo cuyos datos podrán ser enviados
		/// a través de comprobantes fiscales y/o comprobantes impresos en puertos del tipo Slip.
		/// </summary>
		/// <returns></returns>
		public InitDataResponse GetInitData() {
			string sParametros;
			sParametros = "@GetInitData";
			var iRet = IF_WRITE(sParametros);
			// On a failed write nothing is read and null is returned.
			if (iRet != 0)
				return null;

			InitDataResponse i = new InitDataResponse() {
				CUIT = IF_READ(3),
				Razon_Social = IF_READ(4),
				NumeroSerie = IF_READ(5),
				FechaInicialización = IF_READ(6),
				PuntoVenta = Int32.Parse(IF_READ(7)),
				NumIngresosBrutos = IF_READ(8),
				FechaInicioActividades = IF_READ(9),
				ResponsabilidadIVA = IF_READ(10)
			};
			return i;
		}

		/// <summary>
		/// retorna la versión de software y firmware de la impresora.
		/// </summary>
		/// <returns></returns>
		public string GetPrinterVersion() {
			string sParametros;
			sParametros = "@GetPrinterVersion";
			var iRet = IF_WRITE(sParametros);
			if (iRet != 0)
				return null;
			string printerVer = IF_READ(3);
			return printerVer;
		}

		/// <summary>
		/// Retorna la cantidad de tickets libres antes de llenar la memoria fiscal.
		/// </summary>
		/// <returns>tickets libres</returns>
		public int? HistoryCapacity() {
			string sParametros;
			sParametros = "@HistoryCapacity";
			var iRet = IF_WRITE(sParametros);
			if (iRet != 0)
				return null;

			try {
				// Free tickets are total minus used. For example, a total of 2000 with 1850 used
				// gives 150. A null result means either the write failed or a field was not a
				// number, and the two cases are not distinguished.
				var totalCapacity = Int32.Parse(IF_READ(3));
				var usedCapacity = Int32.Parse(IF_READ(4));
				var freeCapacity = totalCapacity - usedCapacity;
				return freeCapacity;
			}
			catch (Exception ex) {
				// Parse failures are logged, mailed to support and echoed to the console instead
				// of being thrown.
				var mds = LogHelper.LogUnhandledException(ex);
				MailUtils.SendMailToSupport(mds.Item1, mds.Item2, true);
				Console.WriteLine(ex.Message);
				Console.WriteLine(ex.StackTrace);
				return null;
			}
		}

		/// <summary>
		/// Acción que simula un Cierre Z si no existen documentos pendientes de cierre o en uso, caso contrario devuelve E3:
		/// Documento Abierto, el cierre emite totales de Responsables Inscriptos y de Consumidor Final.
		/// </summary>
		/// <param name="byVar1">Show Allways or If Necesary</param>
		/// <returns></returns>
		public int DailyClose(string byVar1) {
			string sParametros;
			sParametros = "@DailyClose" +
							"|" + byVar1;
			var iRet = IF_WRITE(sParametros);
			return iRet;
		}

		/// <summary>
		/// Acción que simula un Cierre X si no existen documentos pendientes de cierre o en uso, caso contrario
		/// devuelve E3: Documento Abierto, el cierre emite totales de Responsables Inscriptos y de Consumidor Final.
		/// </summary>
		/// <param name="desde">Fecha desde para hacer los acumulados</param>
		/// <param name="hasta">Fecha hasta para hacer los acumulados</param>
		/// <param name="datosGlobales">T/? Datos globales / Consulta de datos por zeta</param>
		/// <returns></returns>
		public int DailyCloseByDate(DateTime desde, DateTime hasta, bool datosGlobales) {
			string sParametros;
			sParametros = "@DailyCloseByDate" +
							"|" + desde.ToString("yyMMdd") +
							"|" + hasta.ToString("yyMMdd") +
							"|" + (datosGlobales ? 'T' : 'X');
			var iRet = IF_WRITE(sParametros);
			return iRet;
		}

		/// <summary>
		/// Realiza el cierre X por número de zeta
		/// </summary>
		/// <param name="zInicial">Nro de Zeta Desde</param>
		/// <param name="zFinal">Nro de Zeta Hasta</param>
		/// <param name="datosGlobales">T/? Datos globales / C Consulta de datos por zeta</param>
		/// <returns></returns>
		public int DailyCloseByNumber(short zInicial, short zFinal, bool datosGlobales) {
			string sParametros;
			sParametros = "@DailyCloseByNumber" +
							"|" + zInicial +
							"|" + zFinal +
							"|" + (datosGlobales ? 'T' : 'X');
			var iRet = IF_WRITE(sParametros);
			return iRet;
		}

		/// <summary>
		/// Acción que realiza la impresión del listado de los items cargados en la memoria del equipo que posean asociado el
		/// department o plu que se envia como parámetro.
		/// </summary>
		/// <param name="strVar1">Número de departamento o plu</param>
		/// <param name="byVar2">D= Reporte de Departamento / P= Reporte de PLU</param>
		/// <returns></returns>
		public int GetDailyReport(string strVar1, string byVar2) {
			string sParametros;
			sParametros = "@GetDailyReport" +
							"|" + StringUtils.LimitMaxLength(strVar1, 6) +
							"|" + byVar2;
			var iRet = IF_WRITE(sParametros);
			return iRet;
		}

		/// <summary>
		/// Acción que realiza la impresión del listado de los items cargados en la memoria de trabajo.
		/// </summary>
		/// <returns></returns>
		public int GetWorkingMemory() {
			string sParametros;
			sParametros = "@GetWorkingMemory";
			var iRet = IF_WRITE(sParametros);
			return iRet;
		}

		/// <summary>
		/// Acción que envía la primera transmisión de ventas a la AFIP
		/// </summary>
		/// <returns></returns>
		public int SendFirstIVA() {
			string sParametros;
			sParametros = "@SendFirstIVA";
			var iRet = IF_WRITE(sParametros);
			return iRet;
		}

		/// <summary>
		/// Acción que solicita la transmisión de la información requerida por AFIP
		/// </summary>
		/// <returns></returns>
		public int NextIVATransmission() {
			string sParametros;
			sParametros = "@NextIVATransmission";
			var iRet = IF_WRITE(sParametros);
			return iRet;
		}

		/// <summary>
		/// Permite la apertura de un comprobante fiscal.
		/// </summary>
		/// <param name="byVar1">C = Consumidor Final / F = Ticket Factura</param>
		/// <param name="byVar2">I = Impresión / F = Emisión de Comprobante Fiscal</param>
		/// <returns></returns>
		public string OpenFiscalReceipt(string byVar1, string byVar2) {
			string sParametros;
			sParametros = "@OpenFiscalReceipt" +
							"|" + byVar1 +
							"|" + byVar2;
			var iRet = IF_WRITE(sParametros);
			if (iRet != 0)
				return null;
			// Field 3 holds the number of the receipt just opened. Null means the open command
			// failed.
			string numeroTicket = IF_READ(3);
			return numeroTicket;
		}

		/// <summary>
		/// Acción que imprime la descripción de un item adicional en el ticket abierto, los últimos 14 caracteres de la
		/// descripción serán tomados a precio y cantidad de la descripción anterior
		/// </summary>
		/// <param name="strVar1">Leyenda</param>
		/// <param name="byVar2">Tipo de Leyenda</param>
		/// <param name="dobleAncho">Si es Doble Ancho o no</param>
		/// <returns></returns>
		public int PrintFiscalText(string strVar1, string byVar2, bool dobleAncho) {
			// The double-width prefix is added after truncation and outside ToFiscalCharacters, so
			// only the 14 text characters are converted. Plain text is capped at 30.
			if (dobleAncho)
				strVar1 = caracterDobleAncho + StringUtils.ToFiscalCharacters(StringUtils.LimitMaxLength(strVar1, 14));
			else
				strVar1 = StringUtils.ToFiscalCharacters(StringUtils.LimitMaxLength(strVar1, 30));
				
			string sParametros;
			sParametros = "@PrintFiscalText" +
							"|" + strVar1 +
							"|" + byVar2;
			var iRet = IF_WRITE(sParametros);
			return iRet;
		}

		/// <summary>
		/// Acción que imprime un ítem en el ticket abierto
		/// </summary>
		/// <param name="descripcion">Descripción</param>
		/// <param name="cantidad">Cantidad</param>
		/// <param name="precioUnitario">Precio Unitario</param>
		/// <param name="ptajeIva">Porcentaje IVA</param>
		/// <param name="tipoOperacion">Tipo de Operación</param>
		/// <param name="impuestosInternos">Impuestos Internos</param>
		/// <param name="display">Display</param>
		/// <param name="modoPrecios">Manejo de Precios</param>
		/// <returns></returns>
		public int PrintLineItem(string descripcion, double cantidad, double precioUnitario, double ptajeIva, string tipoOperacion, string impuestosInternos, string display, string modoPrecios) {
			string sParametros;
			sParametros = "@PrintLineItem" +
							"|" + StringUtils.ToFiscalCharacters(StringUtils.LimitMaxLength(descripcion, 20)) +
							"|" + StringUtils.ToEnUsString(cantidad) +
							"|" + StringUtils.ToEnUsString(precioUnitario) +
							"|" + StringUtils.ToEnUsString(ptajeIva) +
							"|" + tipoOperacion +
							"|" + impuestosInternos +
							"|" + display +
							"|" + modoPrecios;
			var iRet = IF_WRITE(sParametros);
			return iRet;
		}

		/// <summary>
		/// Acción que agrega al último item impreso un importe o descuento
		/// </summary>
		/// <param name="descripcion">Descripción</param>
		/// <param name="monto">Monto</param>
		/// <param name="imputacion">Imputación del monto</param>
		/// <param name="display">Mostrar el descuento en el display</param>
		/// <param name="calificadorMonto">Calificador del monto</param>
		/// <returns></returns>
		public int LastItemDiscount(string descripcion, double monto, string imputacion, string display, string calificadorMonto) {
			string sParametros;
			sParametros = "@LastItemDiscount" +
							"|" + StringUtils.ToFiscalCharacters(StringUtils.LimitMaxLength(descripcion, 20)) +
							"|" + StringUtils.ToEnUsString(monto) +
							"|" + imputacion +
							"|" + display +
							"|" + calificadorMonto;
			var iRet = IF_WRITE(sParametros);
			return iRet;
		}

		/// <summary>
		/// Acción que imprime un descuento sobre el total del ticket
		/// </summary>
		/// <param name="strVar1">Descripción</param>
		/// <param name="dblVar2">Monto</param>
		/// <param name="byVar3">Imputación del monto</param>
		/// <param name="byVar4">Mostrar el descuento en el display</param>
		/// <param name="byVar5">Calificador del monto</param>
		/// <returns></returns>
		public int GeneralDiscount(string strVar1, double dblVar2, string byVar3, string byVar4, string byVar5) {
			string sParametros;
			sParametros = "@GeneralDiscount" +
							"|" + StringUtils.ToFiscalCharacters(StringUtils.LimitMaxLength(strVar1, 20)) +
							"|" + StringUtils.ToEnUsString(dblVar2) +
							"|" + byVar3 +
							"|" + byVar4 +
							"|" + byVar5;
			var iRet = IF_WRITE(sParametros);
			return iRet;
		}

		/// <summary>
		/// Acción que imprime descuentos o recargos en el ticket abierto
		/// </summary>
		/// <param name="descripcion">Descripción</param>
		/// <param name="monto">Monto</param>
		/// <param name="alicuotaIVA">Alícuota IVA</param>
		/// <param name="imputacion">Imputación del monto</param>
		/// <param name="impuestosInternos">Impuestos internos</param>
		/// <param name="display">Mostrar en el display</param>
		/// <param name="modoPrecios">Manejo de Precios</param>
		/// <param name="tipoOperacion">Tipo de Operación</param>
		/// <returns></returns>
		public int ReturnRecharge(string descripcion, double monto, double alicuotaIVA, string imputacion, string impuestosInternos, string display, string modoPrecios, string tipoOperacion) {
			string sParametros;
			sParametros = "@ReturnRecharge" +
							"|" + StringUtils.ToFiscalCharacters(StringUtils.LimitMaxLength(descripcion, 20)) +
							"|" + StringUtils.ToEnUsString(monto) +
							"|" + StringUtils.ToEnUsString(alicuotaIVA) +
							"|" + imputacion +
							"|" + impuestosInternos +
							"|" + display +
							"|" + modoPrecios +
							"|" + tipoOperacion;
			var iRet = IF_WRITE(sParametros);
			return iRet;
		}

		/// <summary>
		/// Acción que le indica al controlador del fiscal que se aplicará un tributo que no será registrado en la memoria fiscal
		/// </summary>
		/// <param name="dblVar1">Alícuota del tributo</param>
		/// <returns></returns>
		public int ChargeNonRegisteredTax(double dblVar1) {
			string sParametros;
			sParametros = "@ChargeNonRegisteredTax" +
							"|" + StringUtils.ToEnUsString(dblVar1);
			var iRet = IF_WRITE(sParametros);
			return iRet;
		}

		/// <summary>
		/// Acción que simula percepciones, tienen la función de dejar constancia de los porcentajes correspondientes
		/// en el comprobante fiscal.
		/// </summary>
		/// <param name="strVar1">Porcentaje de Percepción a Ingresos Brutos</param>
		/// <param name="strVar2">Leyenda Percepción de Ingresos Brutos</param>
		/// <param name="dblVar3">Importe de donde se calcula la Percepción de Ingresos Brutos</param>
		/// <returns></returns>
		public int Perceptions(string strVar1, string strVar2, double dblVar3) {
			string sParametros;
			sParametros = "@Perceptions" +
							"|" + strVar1 +
							"|" + StringUtils.ToFiscalCharacters(StringUtils.LimitMaxLength(strVar2, 20)) +
							"|" + StringUtils.ToEnUsString(dblVar3);
			var iRet = IF_WRITE(sParametros);
			return iRet;
		}

		/// <summary>
		/// Acción que imprime el subtotal del ticket abierto
		/// </summary>
		/// <param name="byVar1">impresión o no del acumulado en comprobante fiscal</param>
		/// <param name="strVar2">Leyenda</param>
		/// <param name="byVar3">Total.</param>
		/// <returns></returns>
		public int Subtotal(string byVar1, string strVar2, string byVar3) {
			string sParametros;
			sParametros = "@Subtotal" +
							"|" + byVar1 +
							"|" + StringUtils.ToFiscalCharacters(StringUtils.LimitMaxLength(strVar2, 26)) +
							"|" + byVar3;
			var iRet = IF_WRITE(sParametros);
			return iRet;
		}

		/// <summary>
		/// Acción que imprime el pago recibido en el ticket abierto.
		/// </summary>
		/// <param name="Descripcion">Descripción</param>
		/// <param name="monto">Monto</param>
		/// <param name="calificadorOperacion">Calificador Operación</param>
		/// <param name="display">Muestra en el Display</param>
		/// <returns></returns>
		public int TotalTender(string Descripcion, double monto, string calificadorOperacion, string display) {
			string sParametros;
			sParametros = "@TotalTender" +
							"|" + StringUtils.ToFiscalCharacters(StringUtils.LimitMaxLength(Descripcion, 30)) +
							"|" + StringUtils.ToEnUsString(monto) +
							"|" + calificadorOperacion +
							"|" + display;
			var iRet = IF_WRITE(sParametros);
			return iRet;
		}

		/// <summary>
		/// Acción que cierra el comprobante fiscal en curso
		/// </summary>
		/// <returns></returns>
		public int CloseFiscalReceipt() {
			string sParametros;
			sParametros = "@CloseFiscalReceipt";
			var iRet = IF_WRITE(sParametros);
			return iRet;
		}

		/// <summary>
		/// Acción que abre un comprobante NO Fiscal Homologado
		/// </summary>
		/// <returns></returns>
		public int OpenNonFiscalReceipt() {
			string sParametros;
			sParametros = "@OpenNonFiscalReceipt";
			var iRet = IF_WRITE(sParametros);
			return iRet;
		}

		/// <summary>
		/// Acción que abre un comprobante No Fiscal Homologado para ser impreso en un puerto del tipo SLIP.
		/// </summary>
		/// <returns></returns>
		public int OpenNonFiscalSlip() {
			string sParametros;
			sParametros = "@OpenNonFiscalSlip";
			var iRet = IF_WRITE(sParametros);
			return iRet;
		}

		/// <summary>
		/// Acción que imprime una línea en un comprobante No Fiscal abierto
		/// </summary>
		/// <param name="texto">Línea de texto a imprimir o borrar si es igual a 7F9A</param>
		/// <param name="byVar2">P Impresión / O Asociado</param>
		/// <returns></returns>
		public int PrintNonFiscalText(string texto, string byVar2, bool dobleAncho = false, bool centrado = false) {
			// Null becomes empty so the length and centering helpers always receive a string.
			if (texto == null) texto = "";
			int maxLength = 40;
			// Double width halves the limit to 20 characters. The caracterDobleAncho prefix is
			// added after truncation, so the text sent can be longer than 20. Unlike in
			// PrintFiscalText, the prefix here also goes through ToFiscalCharacters together with
			// the text.
			if (dobleAncho) {
				maxLength = 20;
				texto = caracterDobleAncho + StringUtils.LimitMaxLength(texto, maxLength);
			}
			else 
				texto = StringUtils.LimitMaxLength(texto, maxLength);
			// Centering runs after the prefix is prepended, so the prefix characters count toward
			// the width passed to CenterWithSpaces.
			if (centrado) texto = StringUtils.CenterWithSpaces(texto, maxLength);
				string sParametros;
			sParametros = "@PrintNonFiscalText" +
							"|" + StringUtils.ToFiscalCharacters(texto) +
							"|" + byVar2;
			var iRet = IF_WRITE(sParametros);
			return iRet;
		}

		/// <summary>
		/// Acción que cierra un comprobante NO Fiscal Homologado
		/// </summary>
		/// <returns></returns>
		public int CloseNonFiscalReceipt() {
			string sParametros;
			sParametros = "@CloseNonFiscalReceipt";
			var iRet = IF_WRITE(sParametros);
			return iRet;
		}

		/// <summary>
		/// Acción que inicia la impresión de un DNFH Comandera
		/// </summary>
		/// <param name="tipoDoc">Tipo de Documento</param>
		/// <param name="tipoTS">Tipo de Operación</param>
		/// <returns></returns>
		public int OpenDNFH(string tipoDoc, string tipoTS) {
			string sParametros;
			sParametros = "@OpenDNFH" +
							"|" + tipoDoc +
							"|" + tipoTS;
			var iRet = IF_WRITE(sParametros);
			return iRet;
		}

		/// <summary>
		/// Acción que envía al equipo la orden de cierre de DNFH Comandera
		/// </summary>
		/// <returns></returns>
		public int CloseDNFH() {
			string sParametros;
			sParametros = "@CloseDNFH";
			var iRet = IF_WRITE(sParametros);
			return iRet;
		}

		/// <summary>
		/// Acción que configura la impresión de DNFH Comandera para Farmacias
		/// </summary>
		/// <param name="nVar1">Número de Pedido</param>
		/// <returns></returns>
		public int DNFHFarmacias(short nVar1) {
			string sParametros;
			sParametros = "@DNFHFarmacias" +
							"|" + nVar1;
			var iRet = IF_WRITE(sParametros);
			return iRet;
		}

		/// <summary>
		/// Acción que configura la impresión de DNFH Comandera para Reparto
		/// </summary>
		/// <param name="nVar1">Número de Pedido</param>
		/// <returns></returns>
		public int DNFHReparto(short nVar1) {
			string sParametros;
			sParametros = "@DNFHReparto" +
							"|" + nVar1;
			var iRet = IF_WRITE(sParametros);
			return iRet;
		}

		/// <summary>
		/// Acción que envía al controlador fiscal los datos correspondientes al comprobante del tipo Nota de Crédito
		/// </summary>
		/// <param name="strVar1">Número de Serie Tickeadora</param>
		/// <param name="strVar2">Número de Ticket Fiscal Anulado</param>
		/// <param name="byVar3">Datos Fiscales del Cliente de la Nota de Cr&eacute;dito Sujeto a Revisión – “T”: Verdadero / “?”: Falso</param>
		/// <param name="strVar4">Número Último Z del equipo que emitió el ticket</param>
		/// <param name="strVar5">Número Cliente Verificador Fiscal / Referencia para Notas de Crédito para RG1575</param>
		/// <param name="byVar6">I = Nota de Remito Incorrecta M= Falta de Mercadería T = Anulación de Factura / Nota de Debito
		/// V = Por Vuelto R = Por Reducción de Importe – Valor utilizado para Notas de Credito para RG1575</param>
		/// <param name="nVar7">Número de Transacción</param>
		/// <returns></returns>
		public int SetVoucherData1(string strVar1, string strVar2, string byVar3, string strVar4, string strVar5, string byVar6, short nVar7) {
			string sParametros;
			sParametros = "@SetVoucherData1" +
							"|" + StringUtils.ToFiscalCharacters(StringUtils.LimitMaxLength(strVar1, 30)) +
							"|" + StringUtils.ToFiscalCharacters(StringUtils.LimitMaxLength(strVar2, 20)) +
							"|" + byVar3 +
							"|" + StringUtils.ToFiscalCharacters(StringUtils.LimitMaxLength(strVar4, 16)) +
							"|" + StringUtils.ToFiscalCharacters(StringUtils.LimitMaxLength(strVar5, 4)) +
							"|" + byVar6 +
							"|" + nVar7;
			var iRet = IF_WRITE(sParametros);
			return iRet;
		}

		/// <summary>
		/// Acción que envía al controlador fiscal los datos correspondientes al comprobante del tipo Nota de Crédito
		/// </summary>
		/// <param name="strVar1">Fecha del comprobante anulado “N” para Notas de Crédito RG 1575</param>
		/// <param name="strVar2">Hora del comprobante a anular</param>
		/// <param name="strVar3">Código de Trx Factura A</param>
		/// <param name="strVar4">Código de Trx Factura B</param>
		/// <param name="byVar5">Análisis de Consumidor Final – “T” verdadero / “?” falso</param>
		/// <param name="byVar6">Control de número de Documento del Cliente Verdadero = T</param>
		/// <param name="strVar7">Nomenclatura Num Doc cliente; Dato definido operador</param>
		/// <param name="strVar8">Apellido operador Datos definido operador</param>
		/// <param name="strVar9">Nombre operador Datos definido operador</param>
		/// <param name="strVar10">Firma operador Datos definido operador</param>
		/// <returns></returns>
		public int SetVoucherData2(string strVar1, string strVar2, string strVar3, string strVar4, string byVar5, string byVar6, string strVar7, string strVar8, string strVar9, string strVar10) {
			string sParametros;
			sParametros = "@SetVoucherData2" +
							"|" + StringUtils.ToFiscalCharacters(StringUtils.LimitMaxLength(strVar1, 15)) +
							"|" + StringUtils.ToFiscalCharacters(StringUtils.LimitMaxLength(strVar2, 8)) +
							"|" + StringUtils.ToFiscalCharacters(StringUtils.LimitMaxLength(strVar3, 3)) +
							"|" + StringUtils.ToFiscalCharacters(StringUtils.LimitMaxLength(strVar4, 4)) +
							"|" + byVar5 +
							"|" + byVar6 +
							"|" + StringUtils.ToFiscalCharacters(StringUtils.LimitMaxLength(strVar7, 6)) +
							"|" + StringUtils.ToFiscalCharacters(StringUtils.LimitMaxLength(strVar8, 15)) +
							"|" + StringUtils.ToFiscalCharacters(StringUtils.LimitMaxLength(strVar9, 20)) +
							"|" + StringUtils.ToFiscalCharacters(StringUtils.LimitMaxLength(strVar10, 20));
			var iRet = IF_WRITE(sParametros);
			return iRet;
		}

		/// <summary>
		/// Acción que imprime un comprobante fiscal en curso previo envío de los datos correspondientes a la
		/// acción setVoucherData1
		/// </summary>
		/// <param name="byVar1">T = Total / P = Parcial</param>
		/// <returns></returns>
		public int PrintVoucher(string byVar1) {
			string sParametros;
			sParametros = "@PrintVoucher" +
							"|" + byVar1;
			var iRet = IF_WRITE(sParametros);
			return iRet;
		}

		/// <summary>
		/// Acción que anula un comprobante fiscal en curso, teniendo como condición que no haya documentos
		/// asociados al mencionado comprobante
		/// </summary>
		/// <returns></returns>
		public int Cancel() {
			string sParametros;
			sParametros = "@Cancel";
			var iRet = IF_WRITE(sParametros);
			return iRet;
		}

		/// <summary>
		/// Acción que imprime un código de barras
		/// </summary>
		/// <param name="tipoCodigo">Código de Barras</param>
		/// <param name="codigoDeBarras">Código de 32 Caracteres</param>
		/// <param name="imprirNumeros">N = Imprime el número debajo del código de barras / O = No imprime debajo del código de barras</param>
		/// <param name="imprimirEnElMomento">P = Imprime en el momento / O = No imprime</param>
		/// <returns></returns>
		public int BarCode(int tipoCodigo, string codigoDeBarras, bool imprirNumeros, bool imprimirEnElMomento) {
			string sParametros;
			sParametros = "@BarCode" +
							"|" + tipoCodigo +
							"|" + StringUtils.ToFiscalCharacters(StringUtils.LimitMaxLength(codigoDeBarras, 32)) +
							"|" + (imprirNumeros ? 'N' : 'O') +
							"|" + (imprimirEnElMomento ? 'P' : 'O');
			var iRet = IF_WRITE(sParametros);
			return iRet;
		}

		/// <summary>
		/// Acción que controla el avance de línea en el papel
		/// </summary>
		/// <param name="nVar1">Cantidad de líneas a avanzar</param>
		/// <returns></returns>
		public int FeedReceipt(short nVar1) {
			string sParametros;
			sParametros = "@FeedReceipt" +
							"|" + nVar1;
			var iRet = IF_WRITE(sParametros);
			return iRet;
		}

		/// <summary>
		/// Acción que realiza el avance del papel sobre el puerto de Journal en cantidad de líneas indicadas
		/// </summary>
		/// <param name="nVar1">Cantidad de líneas a avanzar</param>
		/// <returns></returns>
		public int FeedJournal(short nVar1) {
			string sParametros;
			sParametros = "@FeedJournal" +
							"|" + nVar1;
			var iRet = IF_WRITE(sParametros);
			return iRet;
		}

		/// <summary>
		/// Acción que realiza el avance del papel sobre ambos puertos de receipt y journal en cantidad
		/// de líneas indicadas por el usuario
		/// </summary>
		/// <param name="nVar1">Cantidad de líneas a avanzar</param>
		/// <returns></returns>
		public int FeedReceiptJournal(short nVar1) {
			string sParametros;
			sParametros = "@FeedReceiptJournal" +
							"|" + nVar1;
			var iRet = IF_WRITE(sParametros);
			return iRet;
		}

		/// <summary>
		/// Acción que configura la fecha y hora del reloj de tiempo real del equipo
		/// </summary>
		/// <param name="strVar1">Fecha de reloj de tiempo real (AAMMDD)</param>
		/// <param name="strVar2">Hora de reloj de tiempo real (HHMMSS)</param>
		/// <returns></returns>
		public int SetDateTime(string strVar1, string strVar2) {
			string sParametros;
			sParametros = "@SetDateTime" +
							"|" + StringUtils.LimitMaxLength(strVar1, 6) +
							"|" + StringUtils.LimitMaxLength(strVar2, 6);
			var iRet = IF_WRITE(sParametros);
			return iRet;
		}

		/// <summary>
		/// Acción que retorna la fecha y hora en que se encuentra configurada la impresora
		/// </summary>
		/// <returns></returns>
		public DateTime? GetDateTime() {
			string sParametros;
			sParametros = "@GetDateTime";
			var iRet = IF_WRITE(sParametros);
			if (iRet != 0)
				return null;
			try {
				string DATE = IF_READ(3);
				string TIME = IF_READ(4);
				// Fields 3 and 4 are a six-digit date and a six-digit time, joined with a space to
				// match the "yyMMdd HHmmss" pattern. Parsing uses the invariant culture, and the
				// result is marked as local time. Any failure is logged and mailed as in
				// HistoryCapacity, and the method returns null.
				var printerDateTime = DateTime.ParseExact(DATE + " " + TIME, "yyMMdd HHmmss", System.Globalization.CultureInfo.InvariantCulture, DateTimeStyles.AssumeLocal);
				return printerDateTime;
			}
			catch (Exception ex) {
				var mds = LogHelper.LogUnhandledException(ex);
				MailUtils.SendMailToSupport(mds.Item1, mds.Item2, true);
				Console.WriteLine(ex.Message);
				Console.WriteLine(ex.StackTrace);
				return null;
			}
		}

		/// <summary>
		/// Clears the trailer for the given model code; any other code does nothing. "441"
		/// overwrites lines 11 to 20 one at a time with caracterDelete and ignores each return
		/// code.
		/// </summary>
		internal void InicializarTrailer(string printerModelo) {
			switch (printerModelo) {
				case "441":
					for (var nroLinea = TrailerStartLine; nroLinea <= TrailerMaxLines; nroLinea++)
						SetHeaderTrailer(nroLinea, caracterDelete);
					break;
				case "715":
					// For "715" a single call with line -2 clears every non-fiscal line. The
					// line-by-line "441" path runs only when this call throws. A nonzero return
					// code alone does not trigger it.
					try {
						SetHeaderTrailer(-2, "BORRAR");
					}
					catch {
						InicializarTrailer("441");
					}
					break;
			}
		}

		/// <summary>
		/// Acción que permite configurar el header o el trailer en cualquier línea hasta llagar a encuadrar 40 caracteres.
		/// </summary>
		/// <param name="nroLinea">Número de línea a imprimir –2= Eliminar todas las líneas no fiscales de la impresora</param>
		/// <param name="strVar2">Texto a configurar en el header o trailer</param>
		/// <returns></returns>
		public int SetHeaderTrailer(int nroLinea, string strVar2) {
			// Only the upper bound is checked, so negative line numbers such as -2 reach the
			// printer. A line above 20 returns -1 without sending anything.
			if (nroLinea > TrailerMaxLines)
				return -1;
			string sParametros;
			sParametros = "@SetHeaderTrailer" +
							"|" + nroLinea +
							"|" + StringUtils.ToFiscalCharacters(StringUtils.LimitMaxLength(strVar2, 40));
			var iRet = IF_WRITE(sParametros);
			return iRet;
		}

		/// <summary>
		/// Acción que permite leer el contenido de la línea configurada en el header o trailer
		/// </summary>
		/// <param name="nVar1">Número de línea a imprimir</param>
		/// <returns></returns>
		public int GetHeaderTrailer(short nVar1) {
			// As in GetConfigurationData, the line is requested but no response field is read back
			// here.
			string sParametros;
			sParametros = "@GetHeaderTrailer" +
							"|" + nVar1;
			var iRet = IF_WRITE(sParametros);
			return iRet;
		}

		/// <summary>
		/// Acción que configura el nombre, cuit, domicilio de un cliente nuevo en la impresora
		/// </summary>
		/// <param name="nombre">Nombre de cliente</param>
		/// <param name="cuit">Cuit del cliente</param>
		/// <param name="responsabilidadIVA">ResponsabilidadIVA</param>
		/// <param name="tipoDoc">Tipo de Doc</param>
		/// <param name="domicilio">Domicilio del cliente</param>
		/// <returns></returns>
		public int SetCustomerData(string nombre, string cuit, string responsabilidadIVA, string tipoDoc, string domicilio) {
			string sParametros;
			sParametros = "@SetCustomerData" +
				"|" + StringUtils.ToFiscalCharacters(StringUtils.LimitMaxLength(nombre, 30)) +
				"|" + StringUtils.ToFiscalCharacters(StringUtils.LimitMaxLength(cuit, 11)) +
				"|" + responsabilidadIVA +
				"|" + tipoDoc +
				"|" + StringUtils.ToFiscalCharacters(StringUtils.LimitMaxLength(domicilio, 40));
			var iRet = IF_WRITE(sParametros);
			return iRet;
		}

		/// <summary>
		/// Módulo que define el texto de alguna de las 2 líneas correspondientes al nombre de fantasía
		/// </summary>
		/// <param name="byVar1">1 o 2 / Línea de impresión 1 o 2</param>
		/// <param name="strVar2">Texto a imprimirse como nombre de fantasía</param>
		/// <returns></returns>
		public int SetFantasyName(string byVar1, string strVar2) {
			string sParametros;
			sParametros = "@SetFantasyName" +
							"|" + byVar1 +
							"|" + StringUtils.ToFiscalCharacters(StringUtils.LimitMaxLength(strVar2, 40));
			var iRet = IF_WRITE(sParametros);
			return iRet;
		}

		/// <summary>
		/// Acción que retorna la línea del nombre de fantasía configurada en la memoria de trabajo de la impresora
		/// </summary>
		/// <param name="byVar1">Número de línea a leer</param>
		/// <returns></returns>
		public int GetFantasyName(string byVar1) {
			string sParametros;
			sParametros = "@GetFantasyName" +
							"|" + byVar1;
			var iRet = IF_WRITE(sParametros);
			return iRet;
		}

		/// <summary>
		/// Configura los campos del embarque. 2 posibles líneas: Origen y Destino
		/// </summary>
		/// <param name="byVar1">Línea a configurar</param>
		/// <param name="strVar2">Texto a imprimir en la embarcación</param>
		/// <returns></returns>
		public int SetEmbarkNumber(string byVar1, string strVar2) {
			string sParametros;
			sParametros = "@SetEmbarkNumber" +
							"|" + byVar1 +
							"|" + StringUtils.LimitMaxLength(strVar2, 20);
			var iRet = IF_WRITE(sParametros);
			return iRet;

		}

		/// <summary>
		/// Acción que retorna la línea del número de embarque configurado en la memoria del equipo
		/// </summary>
		/// <param name="byVar1">Línea a leer</param>
		/// <returns></returns>
		public int GetEmbarkNumber(string byVar1) {
			string sParametros;
			sParametros = "@GetEmbarkNumber" +
							"|" + byVar1;
			var iRet = IF_WRITE(sParametros);
			return iRet;
		}

		/// <summary>
		/// Acción que envía un pulso sobre el puerto de gaveta de dinero previamente configurado
		/// </summary>
		/// <returns></returns>
		public int OpenDrawer() {
			string sParametros;
			sParametros = "@OpenDrawer";
			var iRet = IF_WRITE(sParametros);
			return iRet;
		}

		/// <summary>
		/// Acción que muestra un texto en el display conectado al puerto del tipo journal presente en el equipo
		/// </summary>
		/// <param name="byVar1">Línea a imprimir</param>
		/// <param name="strVar2">Mensaje a imprimirse en el display</param>
		/// <returns></returns>
		public int WriteDisplay(string byVar1, string strVar2) {
			string sParametros;
			sParametros = "@WriteDisplay" +
							"|" + byVar1 +
							"|" + StringUtils.ToFiscalCharacters(StringUtils.LimitMaxLength(strVar2, 16));
			var iRet = IF_WRITE(sParametros);
			return iRet;
		}

		/// <summary>
		/// Acción que retorna un comando incompleto con la fecha/hora del reloj de tiempo real
		/// </summary>
		/// <returns></returns>
		public int Sincro() {
			string sParametros;
			sParametros = "@Sincro";
			var iRet = IF_WRITE(sParametros);
			return iRet;
		}

		/// <summary>
		/// Turns a hex status word into a binary string left-padded to four bits per hex digit. For
		/// "0004" the value is 4, Convert gives "100", and padding yields "0000000000000100". Null
		/// and non-hex input throw, and more than eight hex digits overflow Int32.
		/// </summary>
		private static string hex2binary(string hexvalue) {
			string binaryval = "";
			binaryval = Convert.ToString(Convert.ToInt32(hexvalue, 16), 2);
			while (binaryval.Length < hexvalue.Length * 4)
				binaryval = "0" + binaryval;
			return binaryval;
		}

		private static FiscalError GetPrinterError(string errCode) {
			var binaryString = hex2binary(errCode);
			// The bit readers expect exactly four hex digits, giving 16 characters, so index 15 -
			// k is bit k counted from the least significant end. With "0004" only index 13 holds a
			// '1', which is bit 2. A shorter field makes the higher indexes throw
			// IndexOutOfRangeException, and a longer one shifts every bit.
			var pos = 15;

			// Bits are tested from 2 upward and the first set one decides the result, except that
			// bit 7 yields to bit 8, so when several are set only the lowest is reported. Bits 0, 1
			// and 9 to 15 never affect the outcome.
			if (binaryString[pos - 2] == one) return FiscalError.ERROR_IMPRESORA;
			if (binaryString[pos - 3] == one) return FiscalError.IMPRESORA_OFFLINE;
			if (binaryString[pos - 4] == one) return FiscalError.SIN_PAPEL_DIARIO;
			if (binaryString[pos - 5] == one) return FiscalError.SIN_PAPEL_TICKETS;
			if (binaryString[pos - 6] == one) return FiscalError.BUFFER_IMPR_LLENO;
			if (binaryString[pos - 7] == one && binaryString[pos - 8] != one) return FiscalError.SIN_ERROR;
			if (binaryString[pos - 8] == one) return FiscalError.TAPA_ABIERTA;

			return FiscalError.SIN_ERROR;
		}

		private StatusFiscal GetStatusFiscal(string errCode) {
			var binaryString = hex2binary(errCode);
			var pos = 15;

			// Same priority rule as GetPrinterError. Bits 0, 1, 3 to 7 and 11 are tested in that
			// order, and the lowest set one wins. Bits 2, 8, 12 and 13 of this word are read by
			// GetAlerts and the open-document checks instead, which receive the same field.
			if (binaryString[pos - 0] == one) return StatusFiscal.ERROR_MEMORIA_FISCAL;
			if (binaryString[pos - 1] == one) return StatusFiscal.ERROR_MEMORIA_TRABAJO;
			if (binaryString[pos - 3] == one) return StatusFiscal.COMANDO_DESCONOCIDO;
			if (binaryString[pos - 4] == one) return StatusFiscal.DATOS_INVALIDOS;
			if (binaryString[pos - 5] == one) return StatusFiscal.COMANDO_NO_VALIDO;
			if (binaryString[pos - 6] == one) return StatusFiscal.DESBORDE_DEL_TOTAL;
			if (binaryString[pos - 7] == one) return StatusFiscal.MEMORIA_FISCAL_LLENA;
			if (binaryString[pos - 11] == one) return StatusFiscal.ERROR_FECHA;
			
			return StatusFiscal.SIN_ERROR;

		}

		private bool HayCanceladoAnteriorSiDocCerrado(string statusDocumento) {
			var binaryString = hex2binary(statusDocumento);
			var pos = 15;

			// Bit 0 of response field 6. StatusResponse.UltimoDocCancelado uses it only when no
			// document is open.
			if (binaryString[pos - 0] == one) return true;
			return false;
		}

		private bool HayDocumentoFiscalAbierto(string statusFiscalData) {
			var binaryString = hex2binary(statusFiscalData);
			var pos = 15;

			// Bit 12 of the fiscal status word.
			if (binaryString[pos - 12] == one) return true;
			return false;
		}

		private bool HayDocumentoAbierto(string statusFiscalData) {
			var binaryString = hex2binary(statusFiscalData);
			var pos = 15;

			// Bit 13 of the fiscal status word. It feeds DocumentoAbierto, which gates
			// UltimoDocCancelado.
			if (binaryString[pos - 13] == one) return true;
			return false;
		}
	}

	public class StatusResponse {
		/// <summary>
		/// The setters are internal, so only this assembly fills the last-number fields. Alertas
		/// and the two open-document flags can also be set by callers.
		/// </summary>
		public string UltimaFacturaB { get; internal set; }
		public string UltimaFacturaA { get; internal set; }
		public string UltimaNCB { get; internal set; }
		public string UltimaNCA { get; internal set; }
		public FiscalError ErrorImpresora { get; internal set; }
		public StatusFiscal StatusFiscal { get; internal set; }
		/// <summary>
		/// True only when no document is open and bit 0 of status field 6 is set. The same bit is
		/// ignored while a document is open.
		/// </summary>
		public bool UltimoDocCancelado {
			get { return (DocumentoAbierto == false && CanceladoAnteriorSiDocCerrado == true); }
		}
		

		public override string ToString() {
			return string.Format("FB: {0} FA: {1} N/C B: {2} N/C A:{3}",
				UltimaFacturaB, UltimaFacturaA, UltimaNCB, UltimaNCA);
		}
		public List<string> Alertas { get; set; }
		public bool DocumentoAbierto { get; set; }
		public bool DocumentoFiscalAbierto { get; set; }
		internal bool CanceladoAnteriorSiDocCerrado { get; set; }
	}

	public class InitDataResponse {
		public string CUIT { get; internal set; }
		public string Razon_Social { get; internal set; }
		public string NumeroSerie { get; internal set; }
		public string FechaInicialización { get; internal set; }
		public int PuntoVenta { get; internal set; }
		public string NumIngresosBrutos { get; internal set; }
		public string FechaInicioActividades { get; internal set; }
		public string ResponsabilidadIVA { get; internal set; }

		public override string ToString() {
			return string.Format("PV: {0} Serie: {1} - {2} CUIT: {3}",
				PuntoVenta, NumeroSerie, Razon_Social, CUIT);
		}
	}
}
