/*
 * Base class for printer plug-ins. A subclass supplies an ID, a display name and the
 * PrintFacturaRetornaNroFactura flag, then overrides only the operations its device supports.
 * Every print, audit, reprint and last-document method defaults to throwing a BusinessException of
 * type ERROR. Its message names the plug-in through GetDisplayName and names the missing
 * operation, so reaching an unsupported operation surfaces as an error. GetStatus, RealizarCierre
 * and the two customizable-property methods default instead to true, doing nothing, or an empty
 * list. Most device methods receive a ParametrosAccesoImpresora with the connection details.
 */
using System.Collections.Generic;
using MileLio.Commons.Exceptions;
using MileLio.Commons.Utils;

namespace MileLio.Commons.Interfaces
{
    public abstract class Imprimible : IExtension
    {
        /// <summary>
        /// These are string constants and the third one isn't numeric, so treat all three as text
        /// rather than numbers.
        /// </summary>
        public const string MODELO_FISCAL_HASAR_715 = "715";
        public const string MODELO_FISCAL_HASAR_441 = "441";
        public const string MODELO_FISCAL_HASAR_2G_250 = "SMH250";
        public abstract long GetImprimibleID();
        public abstract string GetDisplayName();
        /// <summary>
        /// Abstract, like GetImprimibleID and GetDisplayName; these three are the only members a
        /// subclass must supply.
        /// </summary>
        public abstract bool PrintFacturaRetornaNroFactura { get; }

        #region URUGUAY Methods

        public virtual bool GetStatus(ParametrosAccesoImpresora accesoAImpresora)
        {
            // The default returns true without using the access parameters.
            return true;
        }

        public virtual RetornoPrintFactura GetLastPrintedDocument(CondicionIVA condicionIVA, bool esDevolucion, long nroPos, ParametrosAccesoImpresora accesoAImpresora)
        {
            // FormatString fills {0} with the plug-in's display name, so GetDisplayName runs
            // whenever an unsupported method is called.
            throw new BusinessException(StringUtils.FormatString("La DLL customizada '{0}' no implementa GetLastPrintedDocument", GetDisplayName()), ExceptionType.ERROR);
        }

        public virtual bool LastDocumentPrintedOK(ParametrosAccesoImpresora accesoAImpresora)
        {
            throw new BusinessException(StringUtils.FormatString("La DLL customizada '{0}' no implementa LastDocumentPrintedOK", GetDisplayName()), ExceptionType.ERROR);
        }

        public virtual RetornoPrintFactura PrintFactura(IFactura factura, int numeroVia, string textoVia, List<string> footer, long nroPos, ParametrosAccesoImpresora accesoAImpresora)
        {
            // {1} names the document kind, so one message template is shared by the print methods
            // below.
            throw new BusinessException(StringUtils.FormatString("La DLL customizada '{0}' no implementa la impresión de {1}", GetDisplayName(), "facturas"), ExceptionType.ERROR);
        }

        public virtual void PrintVale(IVale vale, ParametrosAccesoImpresora accesoAImpresora)
        {
            throw new BusinessException(StringUtils.FormatString("La DLL customizada '{0}' no implementa la impresión de {1}", GetDisplayName(), "vales"), ExceptionType.ERROR);
        }

        public virtual void PrintTicketCambio(IFactura ticket, List<IFacturaLinea> facturaLineas, List<string> header, List<string> footer, ParametrosAccesoImpresora accesoAImpresora, string numeroTicket)
        {
            throw new BusinessException(StringUtils.FormatString("La DLL customizada '{0}' no implementa la impresión de {1}", GetDisplayName(), "ticket de cambio"), ExceptionType.ERROR);
        }

        public virtual void PrintVoucherTC(IFactura voucher, IFacturaMedioPagoTC medioPago, ParametrosAccesoImpresora accesoAImpresora)
        {
            throw new BusinessException(StringUtils.FormatString("La DLL customizada '{0}' no implementa la impresión de {1}", GetDisplayName(), "vouchers"), ExceptionType.ERROR);
        }

        public virtual void PrintRemito(IRemito remito, int numeroVia, string textoVia, ParametrosAccesoImpresora accesoAImpresora)
        {
            throw new BusinessException(StringUtils.FormatString("La DLL customizada '{0}' no implementa la impresión de {1}", GetDisplayName(), "remitos"), ExceptionType.ERROR);
        }

        /// <summary>
        /// The default does nothing, so closing with cierreZ true or false succeeds without output
        /// on plug-ins that don't override it.
        /// </summary>
        public virtual void RealizarCierre(bool cierreZ, long nroPos, ParametrosAccesoImpresora accesoAImpresora)
        {
            // Este método sí se implementa por defecto.
        }

        public virtual void PrintInformeAuditoriaFecha(System.DateTime desde, System.DateTime hasta, bool datosGlobales, ParametrosAccesoImpresora accesoAImpresora)
        {
            throw new BusinessException(StringUtils.FormatString("La DLL customizada '{0}' no implementa la impresión de {1}", GetDisplayName(), "informe de auditoría"), ExceptionType.ERROR);
        }

        public virtual void PrintInformeAuditoriaNumero(short desde, short hasta, bool datosGlobales, ParametrosAccesoImpresora accesoAImpresora)
        {
            throw new BusinessException(StringUtils.FormatString("La DLL customizada '{0}' no implementa la impresión de {1}", GetDisplayName(), "informe de auditoría"), ExceptionType.ERROR);
        }

        public virtual void ReimprimirUtimoDocumento(ParametrosAccesoImpresora parametrosAccesoImpresora)
        {
            throw new BusinessException(StringUtils.FormatString("La DLL customizada '{0}' no implementa la impresión de {1}", GetDisplayName(), "informe de auditoría"), ExceptionType.ERROR);
        }
        #endregion

        public virtual List<System.Tuple<string, ImprimibleCustomPropertyType>> GetCustomizableProperties()
        {
            // Returns a new empty list on every call, so callers may add to it without affecting
            // later calls.
            return new List<System.Tuple<string, ImprimibleCustomPropertyType>>();
        }

        /// <summary>
        /// The default ignores the name/value pairs, so settings reach only plug-ins that override
        /// this method.
        /// </summary>
        public virtual void SetCustomizableProperties(List<System.Tuple<string, string>> properties)
        {
            //Nada para sobreescribir este método
        }

        /// <summary>
        /// Takes a printer name instead of ParametrosAccesoImpresora.
        /// </summary>
        public virtual void PrintTest(string printerName)
        {
            throw new BusinessException(StringUtils.FormatString("La DLL customizada '{0}' no implementa la impresión de {1}", GetDisplayName(), "PrintTest"), ExceptionType.ERROR);
        }
    }
}
