// Stand-in for the FiscalNET driver of the Hasar 715/441 fiscal printers (serial port, "@Command|arg|arg"
// text commands), which can't be had here. Behind each port name sits a printer of its own: it keeps the
// open document (fiscal receipt, DNFH such as a credit note, or non-fiscal), its total and payments, the
// last number per document letter, the header/trailer lines, the Z closings and a journal of what it
// printed. IF_WRITE runs a command against that state and IF_READ returns the fields of its answer
// (1 = printer status word, 2 = fiscal status word, both hex; 3.. = data fields).
using System;
using System.Collections.Generic;
using System.Globalization;

namespace FiscalNET
{
    public class DriverFiscal
    {
        private class Impresora
        {
            public bool EnUso, UltimoCancelado;
            public char Abierto = ' '; // ' ' ninguno, 'F' fiscal, 'D' DNFH, 'N' no fiscal
            public string Letra;
            public double Total, Pagado;
            public int Zetas, Equis;
            public const int CapacidadHistorica = 2000;
            public readonly Dictionary<string, int> Ultimos = new Dictionary<string, int>();
            public readonly Dictionary<string, string> Lineas = new Dictionary<string, string>(), Configuracion = new Dictionary<string, string>();
            public readonly List<string> Diario = new List<string>();
            public int Ultimo(string letra) { int n; return Ultimos.TryGetValue(letra, out n) ? n : 0; }
        }

        // Fiscal status bits (as the driver's callers decode them).
        private const int COMANDO_DESCONOCIDO = 1 << 3, DATOS_INVALIDOS = 1 << 4, COMANDO_NO_VALIDO = 1 << 5, DOC_FISCAL_ABIERTO = 1 << 12, DOC_ABIERTO = 1 << 13;
        /// <summary>
        /// The printers live only in this static dictionary, so every counter, journal and Z
        /// closing is lost when the process ends and starts from zero in the next one, unlike a
        /// physical fiscal printer, whose counters and closings stay in its own memory across
        /// restarts.
        /// </summary>
        private static readonly Dictionary<string, Impresora> puertos = new Dictionary<string, Impresora>();
        private Impresora impresora;
        private List<string> respuesta = new List<string>();

        public string Printer { get; set; }
        public string SerialNumber { get; set; }
        /// <summary>False: a rejected command throws. True: it only returns a non-zero code.</summary>
        public bool NoEvents { get; set; }

        public int IF_OPEN(string puerto, int velocidad)
        {
            if (impresora != null || string.IsNullOrWhiteSpace(puerto) || velocidad <= 0) return -1;
            lock (puertos)
            {
                Impresora i;
                if (!puertos.TryGetValue(puerto, out i)) puertos[puerto] = i = new Impresora();
                if (i.EnUso) return -2;
                i.EnUso = true;
                impresora = i;
            }
            return 0;
        }

        public int IF_CLOSE()
        {
            if (impresora == null) return -1;
            impresora.EnUso = false;
            impresora = null;
            return 0;
        }

        public void Dispose()
        {
            IF_CLOSE();
        }

        public string IF_READ(int campo)
        {
            return campo >= 1 && campo <= respuesta.Count ? respuesta[campo - 1] : "";
        }

        public int IF_WRITE(string comando)
        {
            if (impresora == null) return Fallo(comando, "puerto cerrado", 0);
            var p = comando.TrimStart('@').Split('|');
            var i = impresora;
            var datos = new List<string>();
            int error = 0;
            Func<int, double> num = n => double.Parse(p[n], CultureInfo.InvariantCulture);
            Func<char, int, bool> requiere = (doc, err) => { if (i.Abierto != doc) error = err; return error == 0; };
            try
            {
                switch (p[0])
                {
                    case "Sincro":
                        if (i.Abierto != ' ') { i.Abierto = ' '; i.UltimoCancelado = true; }
                        break;
                    case "SetHeaderTrailer":
                        int linea = int.Parse(p[1]);
                        if (!requiere(' ', COMANDO_NO_VALIDO)) break;
                        if (linea == -2) for (int l = 11; l <= 20; l++) i.Lineas.Remove(l.ToString());
                        else if (linea >= 1 && linea <= 20) i.Lineas[p[1]] = p[2];
                        else error = DATOS_INVALIDOS;
                        break;
                    case "SetCustomerData":
                    case "SetEmbarkNumber":
                    case "ConfigureControllerByOne":
                        if (requiere(' ', COMANDO_NO_VALIDO)) i.Configuracion[p[0] + (p[0] == "ConfigureControllerByOne" ? p[1] : "")] = string.Join("|", p, 1, p.Length - 1);
                        break;
                    case "OpenFiscalReceipt":
                    case "OpenDNFH":
                    case "OpenNonFiscalReceipt":
                        if (!requiere(' ', COMANDO_NO_VALIDO)) break;
                        i.Abierto = p[0] == "OpenFiscalReceipt" ? 'F' : p[0] == "OpenDNFH" ? 'D' : 'N';
                        i.Letra = i.Abierto == 'N' ? "N" : p[1];
                        i.Total = i.Pagado = 0;
                        datos.Add((i.Ultimo(i.Letra) + 1).ToString());
                        break;
                    case "PrintFiscalText":
                        if (i.Abierto != 'F' && i.Abierto != 'D') error = COMANDO_NO_VALIDO;
                        break;
                    case "PrintLineItem":
                        error = Sumar(i, (p[5] == "m" ? -1 : 1) * num(2) * num(3));
                        break;
                    case "LastItemDiscount":
                    case "GeneralDiscount":
                    case "ReturnRecharge":
                        int campoOperacion = p[0] == "ReturnRecharge" ? 4 : 3;
                        error = Sumar(i, (p[campoOperacion] == "m" ? -1 : 1) * num(2));
                        break;
                    case "TotalTender":
                        if (i.Abierto != 'F' && i.Abierto != 'D') error = COMANDO_NO_VALIDO;
                        else i.Pagado += (p[3] == "C" ? -1 : 1) * num(2);
                        datos.Add((i.Total - i.Pagado).ToString("0.00", CultureInfo.InvariantCulture));
                        break;
                    case "CloseFiscalReceipt":
                    case "CloseDNFH":
                    case "CloseNonFiscalReceipt":
                        if (!requiere(p[0] == "CloseFiscalReceipt" ? 'F' : p[0] == "CloseDNFH" ? 'D' : 'N', COMANDO_NO_VALIDO)) break;
                        i.Ultimos[i.Letra] = i.Ultimo(i.Letra) + 1;
                        i.Abierto = ' ';
                        i.UltimoCancelado = false;
                        datos.Add(i.Ultimos[i.Letra].ToString());
                        break;
                    case "PrintNonFiscalText":
                        requiere('N', COMANDO_NO_VALIDO);
                        break;
                    case "StatusRequest":
                        datos.AddRange(new[] { i.Ultimo("B").ToString(), i.Ultimo("T").ToString(), i.Ultimo("A").ToString(), i.UltimoCancelado ? "0001" : "0000", i.Ultimo("S").ToString(), i.Ultimo("R").ToString() });
                        break;
                    case "DailyClose":
                        if (!requiere(' ', COMANDO_NO_VALIDO)) break;
                        if (p[1] == "Z") { if (i.Zetas >= Impresora.CapacidadHistorica) { error = COMANDO_NO_VALIDO; break; } i.Zetas++; }
                        else i.Equis++;
                        datos.Add((p[1] == "Z" ? i.Zetas : i.Equis).ToString());
                        break;
                    case "DailyCloseByDate":
                        requiere(' ', COMANDO_NO_VALIDO);
                        break;
                    case "DailyCloseByNumber":
                        if (requiere(' ', COMANDO_NO_VALIDO) && (int.Parse(p[1]) < 1 || int.Parse(p[1]) > int.Parse(p[2]) || int.Parse(p[2]) > i.Zetas)) error = DATOS_INVALIDOS;
                        break;
                    case "GetInitData": // fiscalisation data of the stand-in printer
                        datos.AddRange(new[] { "30000000007", "IMPRESORA DE PRUEBA", "HSR0000001", "200101", "1", "0", "200101", "I" });
                        break;
                    case "GetPrinterVersion":
                        datos.Add(Printer + " V3.04");
                        break;
                    case "GetDateTime":
                        datos.Add(DateTime.Now.ToString("yyMMdd"));
                        datos.Add(DateTime.Now.ToString("HHmmss"));
                        break;
                    case "HistoryCapacity":
                        datos.Add(Impresora.CapacidadHistorica.ToString());
                        datos.Add(i.Zetas.ToString());
                        break;
                    default:
                        error = COMANDO_DESCONOCIDO;
                        break;
                }
            }
            catch (Exception ex) when (ex is FormatException || ex is IndexOutOfRangeException)
            {
                error = DATOS_INVALIDOS;
            }
            int estadoFiscal = error | (i.Abierto == 'F' || i.Abierto == 'D' ? DOC_FISCAL_ABIERTO : 0) | (i.Abierto != ' ' ? DOC_ABIERTO : 0);
            if (error != 0) return Fallo(comando, "comando rechazado", estadoFiscal);
            if (!p[0].StartsWith("Get") && p[0] != "StatusRequest" && p[0] != "HistoryCapacity") i.Diario.Add(comando);
            respuesta = new List<string> { "0000", estadoFiscal.ToString("X4") };
            respuesta.AddRange(datos);
            return 0;
        }

        private static int Sumar(Impresora i, double monto)
        {
            if (i.Abierto != 'F' && i.Abierto != 'D') return COMANDO_NO_VALIDO;
            if (Math.Round(monto, 2) == 0 || Math.Round(i.Total + monto, 2) < 0) return DATOS_INVALIDOS;
            i.Total += monto;
            return 0;
        }

        private int Fallo(string comando, string motivo, int error)
        {
            respuesta = new List<string> { "0000", error.ToString("X4") };
            if (!NoEvents) throw new Exception("Error de la impresora fiscal en " + comando + ": " + motivo + " (" + error.ToString("X4") + ")");
            return error == 0 ? -1 : error;
        }
    }
}
