/*
 * Printer connection details passed to Imprimible methods, as string fields that stay null unless
 * assigned.
 */
namespace MileLio.Commons.Interfaces
{
    public class ParametrosAccesoImpresora
    {
        public string PinrterIP;
        public string PrinterPuerto;
        public string PrinterModelo;
        public string PrinterNroSerie;
        public string PrinterName;
    }
}
