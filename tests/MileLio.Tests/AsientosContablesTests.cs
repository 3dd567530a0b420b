/*
 * Checks AsientoContable through two tests that share the Asiento helper, an entry with one debit
 * line on account 1110 and one credit line on 4110. The first expects the entry to balance only
 * when the two amounts match. The second writes an entry with ExportToFile and reads it back with
 * ReadFromFileFile, expecting the same date, cash-close id, flag, type, accounts and amounts.
 * Changing the helper's lines changes what both tests prove.
 */
using System;
using System.Collections.Generic;
using System.IO;
using MileLio.AsientosCommon;
using Xunit;

namespace MileLio.Tests
{
    public class AsientosContablesTests
    {
        /// <summary>
        /// Builds the entry with cash-close id 224, the given date and type argument "2". The debit
        /// and credit amounts are separate parameters so that a test can unbalance them.
        /// </summary>
        private static AsientoContable Asiento(decimal debe, decimal haber)
        {
            var a = new AsientoContable(224, new DateTime(2009, 12, 19), "2");
            a.Lineas.Add(new AsientoContableLN { Cta = "1110", EsDebe = true, CodMoneda = "UYU", ImporteMO = debe, ImporteML = debe });
            a.Lineas.Add(new AsientoContableLN { Cta = "4110", EsDebe = false, CodMoneda = "UYU", ImporteMO = haber, ImporteML = haber, Comentarios = "Ventas" });
            return a;
        }

        /// <summary>
        /// A gap of 0.02 (99.98 against 100.00) must be enough for AsientoBalancea to report false.
        /// </summary>
        [Theory]
        [InlineData(100.00, 100.00, true)]
        [InlineData(99.98, 100.00, false)]
        public void AsientoBalanceaSoloSiDebeIgualaHaber(decimal debe, decimal haber, bool balancea)
        {
            Assert.Equal(balancea, Asiento(debe, haber).AsientoBalancea());
        }

        [Fact]
        public void ExportarYLeerElArchivoDevuelveElMismoAsiento()
        {
            var archivo = Path.GetTempFileName();
            Asiento(100.50m, 100.50m).ExportToFile(archivo);
            var leido = AsientoContable.ReadFromFileFile(archivo);
            // The temp file is deleted before the asserts, so a failing assertion still leaves no
            // file behind.
            File.Delete(archivo);
            Assert.Equal(new DateTime(2009, 12, 19), leido.Fecha);
            Assert.Equal(224, leido.IDCierreCaja);
            Assert.Equal("P", leido.FlagBalancea);
            Assert.Equal(TipoAsiento.CIERRE_CAJA, leido.TipoAsiento);
            // The lines come back credit first (4110, then 1110), the reverse of the order Asiento
            // added them, so Lineas[1] is the debit line of 100.50.
            Assert.Equal(new List<string> { "4110", "1110" }, leido.Lineas.ConvertAll(l => l.Cta));
            Assert.Equal(100.50m, leido.Lineas[1].ImporteMO);
            Assert.True(leido.AsientoBalancea());
        }
    }
}
