/*
 * Exercises the Commons string, CSV, zip, LINQ, exception and settings helpers by calling each
 * helper directly and checking its exact output. The CSV and zip tests write under a new
 * GUID-named temp folder, so runs don't share files. The settings test writes a connection file
 * next to the test binaries and deletes it in a finally block, because facades opened later in the
 * same run would otherwise read it.
 */
using ICSharpCode.SharpZipLib.Zip;
using MileLio.Commons.Exceptions;
using MileLio.Commons.Exceptions.Validation;
using MileLio.Commons.Utils;
using System;
using System.Collections.Generic;
using System.Data;
using System.IO;
using System.Linq;
using Xunit;

namespace MileLio.Tests
{
    public class CommonsTests
    {
        [Fact]
        public void StringUtils_NumberToWords()
        {
            Assert.Equal("veintiuno", StringUtils.FromIntToText(21));
            // Cents are written as a fraction of 100, so 0.5 becomes 50/100.
            Assert.Equal("mil doscientos treinta y cuatro con 50/100", StringUtils.FromDecimalToText(1234.5m));
            // A negative number gets a leading "menos", and 41 ends in the short form "un" where
            // 21 ends in "uno".
            Assert.Equal("menos cuarenta y un", StringUtils.FromIntToText(-41));
            Assert.Equal("menos cinco con 25/100", StringUtils.FromDecimalToText(-5.25m));
        }

        [Fact]
        public void StringUtils_PaddingTruncationAccents()
        {
            Assert.Equal("00042", "42".PadLeftWithNull(5, '0'));
            Assert.Equal("   ", ((string)null).PadRightWithNull(3));
            Assert.Equal("abc", "abcdef".LimitMaxLength(3));
            // With false, the end of the string is kept instead of the start.
            Assert.Equal("def", "abcdef".LimitMaxLength(3, false));
            Assert.Equal("Camion ACCION", "Camión ACCIÓN".SacarTildes());
            // Accented letters lose their accent in both forms, so è and à become e and a.
            Assert.Equal("creme a", "crème à".ToUniversalCharacters());
            Assert.Equal("creme a", "crème à".ToFiscalCharacters());
        }

        [Fact]
        public void StringUtils_ExportLineWithTheDefaultDateFormat()
        {
            var fecha = new DateTime(2024, 3, 15);
            // Each value is padded to its width: "AB" gets one trailing space to reach 3, the date
            // in dd/MM/yyyy fills all 10 characters, and 7 is zero-padded on the left to "007".
            Assert.Equal("AB " + fecha.ToString("dd/MM/yyyy") + "007", StringUtils.ToExportStringFormat(new object[] { "AB", fecha, 7 }, new[] { 3, 10, 3 }));
        }

        [Fact]
        public void StringUtils_LabelCodeShiftAndInverse()
        {
            var code = StringUtils.IncrementCodeEtiqString("0459");
            Assert.Equal("59AE", code);
            // Decrementing undoes the increment, so each of the two methods must stay the inverse
            // of the other.
            Assert.Equal("0459", code.DesincrementCodeEtiqString());
        }

        [Fact]
        public void StringUtils_MD5IsStableAndStripsEscapes()
        {
            var hash = "CLAVE".EncryptMD5();
            Assert.Equal(hash, "CLAVE".EncryptMD5());
            Assert.NotEqual(hash, "CLAVF".EncryptMD5());
            Assert.DoesNotContain("\\", hash);
        }

        /// <summary>
        /// The properties are declared as Nombre, Cantidad, Codigo, yet the CSV header below is
        /// Cantidad;Codigo;Nombre, so column order is not declaration order.
        /// </summary>
        private class Fila { public string Nombre { get; set; } public int Cantidad { get; set; } public string Codigo { get; set; } }

        [Fact]
        public void CSVHelper_WritesRowsAndTable()
        {
            var dir = Directory.CreateDirectory(Path.Combine(Path.GetTempPath(), Guid.NewGuid().ToString())).FullName;
            // The trailing true adds a header line, and the null Codigo is written as an empty
            // field, which gives "2;;a".
            var file = CSVHelper.WriteCSV(new[] { new Fila { Nombre = "a", Cantidad = 2 } }, dir, "filas", ";", true);
            Assert.Equal(new[] { "Cantidad;Codigo;Nombre", "2;;a" }, File.ReadAllLines(file));

            var table = new DataTable();
            table.Columns.Add("Codigo");
            table.Rows.Add("X1");
            var tableFile = CSVHelper.GenerarCSVFile(table, dir, "tabla", "dd/MM/yyyy", ";", true);
            Assert.Contains("X1", File.ReadAllText(tableFile));
        }

        [Fact]
        public void CSVHelper_QuotesValuesWithSeparatorQuoteOrLineBreak()
        {
            var dir = Directory.CreateDirectory(Path.Combine(Path.GetTempPath(), Guid.NewGuid().ToString())).FullName;
            // Without the header flag only the data row is written. The name holds the separator
            // and quotes, so it is wrapped in quotes and each inner quote is doubled.
            var file = CSVHelper.WriteCSV(new[] { new Fila { Nombre = "Buzo; \"azul\"", Cantidad = 2, Codigo = "B1" } }, dir, "filas", ";");
            Assert.Equal("2;B1;\"Buzo; \"\"azul\"\"\"", File.ReadAllText(file).TrimEnd());

            var table = new DataTable();
            table.Columns.Add("Codigo");
            table.Columns.Add("Nombre");
            table.Rows.Add("X1", "dos\nlíneas");
            // A line break inside a value also forces quoting, which keeps the row as one CSV
            // record.
            var tableFile = CSVHelper.GenerarCSVFile(table, dir, "tabla", "dd/MM/yyyy", ";");
            Assert.Equal("X1;\"dos\nlíneas\"", File.ReadAllText(tableFile).TrimEnd());
        }

        [Fact]
        public void ZipHelper_RoundTrip()
        {
            var dir = Directory.CreateDirectory(Path.Combine(Path.GetTempPath(), Guid.NewGuid().ToString())).FullName;
            var src = Path.Combine(dir, "datos.txt");
            File.WriteAllText(src, "contenido");
            var zip = Path.Combine(dir, "datos.zip");
            ZipHelper.CreateZip(zip, new List<string> { src });
            var target = Path.Combine(dir, "out");
            ZipHelper.DecompressFile(zip, target);
            // Searching all subfolders finds the file under whatever folder path the entry is
            // extracted to.
            Assert.Equal("contenido", File.ReadAllText(Directory.GetFiles(target, "datos.txt", SearchOption.AllDirectories).Single()));
        }

        [Fact]
        public void LinqExtensions_EmptySafeAggregatesAndPartition()
        {
            var empty = new List<decimal>();
            // On an empty list both aggregates return 0, where Enumerable.Max would throw.
            Assert.Equal(0m, empty.SumIfAny(x => x));
            Assert.Equal(0m, empty.MaxIfAny(x => x));
            Assert.Equal(7m, new List<decimal> { 3, 4 }.SumIfAny(x => x));
            // Five items in chunks of 2 give two chunks of 2 and a last chunk of 1.
            var parts = Enumerable.Range(1, 5).ToList().Partition(2);
            Assert.Equal(new[] { 2, 2, 1 }, parts.Select(x => x.Count));
        }

        [Fact]
        public void BusinessException_MessageFromResources()
        {
            // The entity key 5 is formatted into the message read from the resources.
            var ex = new EntityNotFoundException(typeof(Fila), 5);
            Assert.Equal(ExceptionType.ENTITY_NOT_FOUND, ex.ExceptionType);
            Assert.Contains("5", ex.Message);
            Assert.False(string.IsNullOrWhiteSpace(MileLio.Commons.Properties.ExceptionsMsgs.ServiceUnavailable));
        }

        [Fact]
        public void PropertiesManager_ConnectionStringFromSettingsFile()
        {
            string archivo = Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "MileLio_Connection_Config.txt");
            // The file uses KEY=value lines with # comments. SERVER, DATABASE and USERNAME come
            // out as Data Source, Initial Catalog and User ID.
            File.WriteAllLines(archivo, new[]
            {
                "# prueba", "USE_CONNECTION_FILE=true", "SERVER=127.0.0.1,14330", "DATABASE=MileLio", "INTEGRATED_SECURITY=false", "USERNAME=sa", "PASSWORD=milelio"
            });
            try
            {
                Directory.SetCurrentDirectory(AppDomain.CurrentDomain.BaseDirectory);
                var cs = PropertiesManager.GetConnectionString();
                // The result is an Entity Framework connection string, with the model metadata
                // around the SQL provider string.
                Assert.Contains("res://*/EFModel.csdl", cs);
                Assert.Contains("Data Source=127.0.0.1,14330", cs);
                Assert.Contains("Initial Catalog=MileLio", cs);
                Assert.Contains("User ID=sa", cs);
            }
            finally
            {
                // Facades opened without a connection string take the test config's userSettings one (App.config): a file
                // left here would give them res://* metadata, whose scan under Mono loses this config for the whole run.
                File.Delete(archivo);
            }
        }
    }
}
