// Stand-in for a card-reconciliation plug-in (an IConcileableTC extension DLL of a card processor, not to be had
// here). The back office loads it from the folder DIR_DLLS_EXTENSION names and reads each coupon file of a folder:
// one coupon per line, "date;card code;instalments;coupon;authorisation;card number;amount;currency code"
// (date yyyy-MM-dd, amount with a decimal point); lines starting with # are skipped.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using MileLio.Commons.Interfaces;
using MileLio.Entities;

namespace ConciliacionTC
{
    public class ConciliacionArchivoTexto : IConcileableTC
    {
        public string Nombre => "Archivo de texto";

        public List<ICuponConciliacion> LeerConciliacion(string filesDir)
        {
            var cupones = new List<ICuponConciliacion>();
            foreach (var archivo in Directory.GetFiles(filesDir, "*.txt"))
            {
                int linea = 0;
                foreach (var texto in File.ReadAllLines(archivo))
                {
                    linea++;
                    if (string.IsNullOrWhiteSpace(texto) || texto.StartsWith("#")) continue;
                    var c = texto.Split(';');
                    if (c.Length != 8)
                        throw new FormatException($"{Path.GetFileName(archivo)}, línea {linea}: se esperaban 8 campos y hay {c.Length}.");
                    cupones.Add(new CuponesConciliacion
                    {
                        Fecha = DateTime.ParseExact(c[0], "yyyy-MM-dd", CultureInfo.InvariantCulture),
                        TarjetaCodigo = c[1],
                        Cuotas = int.Parse(c[2], CultureInfo.InvariantCulture),
                        NroCupon = c[3],
                        Autorizacion = c[4],
                        NroTarjeta = c[5],
                        Monto = decimal.Parse(c[6], CultureInfo.InvariantCulture),
                        MonedaCodigo = c[7],
                        ArchivoImportacion = Path.GetFileName(archivo),
                    });
                }
            }
            return cupones;
        }
    }
}
