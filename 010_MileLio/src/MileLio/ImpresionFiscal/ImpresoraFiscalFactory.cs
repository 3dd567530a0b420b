/*
 * Picks a concrete fiscal-printer wrapper from the configured model string: "SMH250" gets a
 * wrapper built with IP, port and model, while "715" and "441" share one built with port and model
 * only. Any other model throws, and every exception raised here, including constructor failures,
 * is rethrown as a plain Exception carrying connection details.
 */
using System;
using MileLio.Commons.Exceptions;
using MileLio.Commons.Interfaces;

namespace MileLio.ImpresionFiscal
{
    internal class ImpresoraFiscalFactory
    {
        internal static ImpresoraFiscalWrappper CreateInstance(ParametrosAccesoImpresora impFiscal)
        {
            try
            {
                switch (impFiscal.PrinterModelo)
                {
                    case "SMH250":
                        return new SMH250Wrapper(impFiscal.PinrterIP, impFiscal.PrinterPuerto, impFiscal.PrinterModelo);
                    case "715":
                    case "441":
                        return new H715Wrapper(impFiscal.PrinterPuerto, impFiscal.PrinterModelo);
                    default:
                        // This exception is itself caught by the catch below, so callers never see
                        // this type.
                        throw new ErrorDeProgramacionException("No se definió la implementación de la impresión Fiscal para el modelo " + impFiscal.PrinterModelo);
                }
            }
            catch (Exception e)
            {
                // The caught exception is not attached as inner exception; only its Message text
                // is kept, followed by the model, IP and port.
                throw new Exception("Error en la comunicación con la impresora Fiscal. Compruebe que esté encendida y " +
                    "conectada correctamente. " + Environment.NewLine + e.Message + Environment.NewLine +
                    "Conexión: [" + impFiscal.PrinterModelo + "] " + impFiscal.PinrterIP + "  -  " + impFiscal.PrinterPuerto);
            }
        }
    }
}
