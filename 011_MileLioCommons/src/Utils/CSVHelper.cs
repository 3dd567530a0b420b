using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;


namespace MileLio.Commons.Utils
{
    /// <summary>
    /// Writes delimited text files from typed lists or DataTables, quoting only the fields that
    /// need it.
    /// </summary>
    public class CSVHelper
    {
        /// <summary>
        /// Escribe un archivo .CVS con los datos de la lista recibida.
        /// </summary>
        /// <typeparam name="T"></typeparam>
        /// <param name="items"></param>
        /// <param name="outputDir">Path relativo o físico.</param>
        /// <param name="fileName">Nombre del archivo a generar, sin incluir extensión.</param>
        /// <param name="fieldSeparator"></param>
        /// <param name="incluirFilaRotulos"></param>
        /// <returns></returns>
        public static string WriteCSV<T>(IEnumerable<T> items, string outputDir, string fileName, string fieldSeparator, bool incluirFilaRotulos = false)
        {
            // Obtengo las propiedades de T
            var properties = typeof(T)
                             .GetProperties(System.Reflection.BindingFlags.Instance | System.Reflection.BindingFlags.Public)
                             .OrderBy(p => p.Name);

            //Genero el archivo
            var outputFile = Path.Combine(outputDir, fileName + ".csv");
            // StreamWriter replaces any existing file with the same name. Header labels are
            // written without escaping.
            using (var writer = new StreamWriter(outputFile))
            {
                //Agrego la fila de rotulos
                if (incluirFilaRotulos)
                    writer.WriteLine(string.Join(fieldSeparator, properties.Select(p => p.Name)));

                // Write all the data
                foreach (var item in items)
                {
                    // Values go in the same name-sorted property order as the header row, so every
                    // column lines up with its label. A null value becomes an empty field.
                    writer.WriteLine(string.Join(fieldSeparator, properties.Select(p => EscapeField(p.GetValue(item, null), fieldSeparator))));
                }
            }

            return outputFile;
        }

        /// <summary>
        /// Genera un archivo CSV a partir de los datos de una tabla.
        /// </summary>
        /// <param name="data"></param>
        /// <param name="outputDir">Path relativo o físico.</param>
        /// <param name="fileName">Nombre del archivo a generar, sin incluir extensión.</param>
        /// <param name="DateFormat"></param>
        /// <param name="fieldSeparator"></param>
        /// <param name="incluirFilaRotulos"></param>
        /// <param name="incluirFecha"></param>
        /// <param name="incluirHora"></param>
        /// <returns></returns>
        public static string GenerarCSVFile(System.Data.DataTable data, string outputDir, string fileName, string DateFormat, string fieldSeparator, bool incluirFilaRotulos = false, bool incluirFecha = false, bool incluirHora = false)
        {
            string outputFile = null;
            string timeStamp = StringUtils.QuitSpaces_Dots_Dash(fileName) + ".csv";
            if (incluirFecha)
                timeStamp = StringUtils.QuitSpaces_Dots_Dash(fileName) + DateTime.Now.ToString("yyyyMMdd") + ".csv";
            // incluirHora overrides incluirFecha, because the yyyyMMdd_HHmm pattern already holds
            // the date. With both set, only the date-and-time name is used.
            if (incluirHora)
                timeStamp = StringUtils.QuitSpaces_Dots_Dash(fileName) + DateTime.Now.ToString("yyyyMMdd_HHmm") + ".csv";

            try
            {
                outputFile = Path.Combine(outputDir, timeStamp);
                var sb = new System.Text.StringBuilder();
                var headers = data.Columns.Cast<System.Data.DataColumn>().Select(column => column.ColumnName);
                if (incluirFilaRotulos)
                    sb.AppendLine(string.Join(fieldSeparator, headers));
                foreach (System.Data.DataRow row in data.Rows)
                {
                    // Only DateTime cells use DateFormat. Every other cell goes through
                    // ToString(), so DBNull becomes an empty field.
                    IEnumerable<string> fields = row.ItemArray.Select<object, string>(@field => @field is DateTime ? ((DateTime)@field).ToString(DateFormat) : @field.ToString());
                    sb.AppendLine(string.Join(fieldSeparator, fields.Select(f => EscapeField(f, fieldSeparator))));
                }
                File.WriteAllText(outputFile, sb.ToString());
                return outputFile;
            }
            catch (Exception exc)
            {
                // outputFile is still null here if the failure came before the path was combined.
                throw new Exception(StringUtils.FormatString("Error al generar el archivo {0}: {1}", outputFile, exc.Message));
            }
        }

        private static string EscapeField(object value, string fieldSeparator)
        {
            var text = value == null ? string.Empty : value.ToString();
            // Quotes a field when it contains the separator, a double quote, CR or LF. An empty
            // separator only triggers quoting on the characters. For example, a"b becomes "a""b".
            if ((!string.IsNullOrEmpty(fieldSeparator) && text.Contains(fieldSeparator)) || text.IndexOfAny(new[] { '"', '\r', '\n' }) >= 0)
                return "\"" + text.Replace("\"", "\"\"") + "\"";
            return text;
        }

    }
}
