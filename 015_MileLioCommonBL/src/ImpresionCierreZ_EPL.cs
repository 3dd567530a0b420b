/*
 * Prints a cash count as one EPL label. It writes a header line and then one text line per counted
 * value, each placed 25 dots below the previous one. It ends with a print command, encodes the
 * text in code page 850 and hands the bytes unchanged to the Windows spooler through winspool.drv.
 */
using System;
using System.Runtime.InteropServices;
using System.Text;
using MileLio.Reports.ListadosOperativos.Adapters;

namespace MileLio.Common.BL
{
    /// <summary>
    /// Prints a cash closing (Z) on a printer that takes EPL: one text line per counted value,
    /// sent raw to the printer named in the system.
    /// </summary>
    public static class ImpresionCierreZ_EPL
    {
        public static void PrintCierreZ(CierreDeCajaData data, string nombreImpresoraSistema)
        {
            // The EPL command N clears the printer's image buffer before any text is placed.
            var epl = new StringBuilder("\nN\n");
            int y = 10;
            // Each line is an EPL A text command at x 10 and the current y. y starts at 10 and
            // grows by 25, so lines land at 10, 35, 60 and so on. Double quotes are replaced with
            // apostrophes because they delimit the EPL text, and null prints as empty.
            Action<string> linea = t => { epl.AppendFormat("A10,{0},0,2,1,1,N,\"{1}\"\n", y, (t ?? "").Replace("\"", "'")); y += 25; };
            // The date is left blank when there is no current closing.
            linea(data.TipoArqueoTxt + " " + (data.CierreActual != null ? data.CierreActual.Fecha.ToString("dd/MM/yyyy HH:mm") : ""));
            foreach (var v in data.ValoresArqueados)
                linea(string.Format("{0} {1} {2}: {3:N2} (dif {4:N2})", v.Moneda, v.NombreValorArqueo, v.TarjetaNombre, v.Rendido, v.Diferencia));
            // P1 prints one copy of the label built above.
            epl.Append("P1\n");
            // Code page 850 decides how accented characters reach the printer.
            SendRaw(nombreImpresoraSistema, Encoding.GetEncoding(850).GetBytes(epl.ToString()));
        }

        /// <summary>
        /// Sequential layout with Unicode strings matches the spooler's level-1 document info. The
        /// RAW data type makes the spooler pass the bytes through unchanged.
        /// </summary>
        [StructLayout(LayoutKind.Sequential, CharSet = CharSet.Unicode)]
        private class DOCINFO { public string pDocName = "Cierre Z"; public string pOutputFile; public string pDataType = "RAW"; }

        [DllImport("winspool.drv", CharSet = CharSet.Unicode, SetLastError = true)] private static extern bool OpenPrinter(string name, out IntPtr h, IntPtr defaults);
        [DllImport("winspool.drv", CharSet = CharSet.Unicode, SetLastError = true)] private static extern bool StartDocPrinter(IntPtr h, int level, DOCINFO di);
        [DllImport("winspool.drv", SetLastError = true)] private static extern bool WritePrinter(IntPtr h, byte[] bytes, int count, out int written);
        [DllImport("winspool.drv", SetLastError = true)] private static extern bool EndDocPrinter(IntPtr h);
        [DllImport("winspool.drv", SetLastError = true)] private static extern bool ClosePrinter(IntPtr h);

        private static void SendRaw(string printer, byte[] bytes)
        {
            // The handle is opened first, and ClosePrinter in finally releases it on every later
            // path. EndDocPrinter is reached only when starting and writing both succeed.
            if (!OpenPrinter(printer, out IntPtr h, IntPtr.Zero))
                throw new InvalidOperationException("No se pudo abrir la impresora " + printer);
            try
            {
                if (!StartDocPrinter(h, 1, new DOCINFO()) || !WritePrinter(h, bytes, bytes.Length, out _))
                    throw new InvalidOperationException("No se pudo imprimir en " + printer);
                EndDocPrinter(h);
            }
            finally { ClosePrinter(h); }
        }
    }
}
