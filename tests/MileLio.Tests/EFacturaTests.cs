/*
 * Exercises the point of sale's electronic-invoice path: selling with a CFE document type, signing
 * on print, storing the signed CFE in the Efactura database, and managing CAE number ranges and
 * certificates. Static setup runs in a fixed order. The field initializers create the signer's
 * installation folder and certificate. The static constructor then writes the branch and POS
 * parameters the signer reads, clears the Efactura rows of e-Factura companies 1 and 2, and builds
 * the one BranchFacade all tests share. Tests read results back through that facade and with
 * direct SQL on the Efactura connection.
 */
using System;
using System.Collections.Generic;
using System.Configuration;
using System.Data;
using System.IO;
using System.Linq;
using System.Security.Cryptography;
using System.Security.Cryptography.X509Certificates;
using System.Xml.Linq;
using MileLio.Branch.BL;
using MileLio.Common.BL;
using MileLio.Commons.Exceptions;
using MileLio.Common.BL.Model;
using MileLio.Commons.Properties;
using MileLio.Commons.Utils;
using MileLio.Entities;
using Xunit;

namespace MileLio.Tests
{
    /// <summary>
    /// e-invoice (CFE) through BranchFacade as the point of sale creates it (seller demo of the sample shop, branch 1,
    /// POS 1) and the IxdeNix signer that GetFirmador loads from the extension folder, on the Efactura database of the
    /// SQL Server stand-in; the signing program is stubs/FirmadorCFE. Each test works on a CFE type of its own.
    /// </summary>
    [Collection("Database")]
    public class EFacturaTests
    {
        /// <summary>
        /// Passed to SaveCAE for every range and expected back in CAERucE.
        /// </summary>
        const string RUT = "210000000012";   // company 1 of the sample shop
        /// <summary>
        /// Read once from configuration; also stored as the FE_CONNECTION_STRING parameter and used
        /// for direct queries.
        /// </summary>
        static readonly string EfacturaCS = ConfigurationManager.ConnectionStrings["ZaltaRio.Properties.Settings.EfacturaConnectionString"].ConnectionString;
        static readonly BranchFacade Caja;

        static EFacturaTests()
        {
            string dir = AppDomain.CurrentDomain.BaseDirectory;
            // Parameters the signer is created from (POS 1; the extension folder is read for the branch), as e-Factura
            // company 1 of the Efactura database, whose ranges and CFE start empty (those of company 2 too).
            Parametro(ParametrosCodes.DIR_DLLS_EXTENSION, Sucursal, Path.Combine(dir, ConfigurationManager.AppSettings["DirExtensiones"]));
            // Signer name the facade's GetFirmador is configured with for POS 1.
            Parametro(ParametrosCodes.FE_FIRMADOR_CFE, POS, "IxdeNix");
            Parametro(ParametrosCodes.FE_ID_EMPRESA, POS, "1");
            Parametro(ParametrosCodes.FE_CONNECTION_STRING, POS, EfacturaCS);
            Parametro(ParametrosCodes.FE_MAIL_EMISOR, POS, "cfe@demo.example");
            Parametro(ParametrosCodes.FE_COD_SUCURSAL_DGI, POS, "7");
            Parametro(ParametrosCodes.FE_PATH_FIRMADOR, POS, Path.GetFullPath(Path.Combine(dir, ConfigurationManager.AppSettings["FirmadorCFE"])));
            // Its installation folder, with the certificate it signs with.
            Parametro(ParametrosCodes.FE_PATH_INS_FIRMADOR, POS, Instalacion);
            // The e-invoice sync runs through the replication manager, which needs the publisher login of the branch.
            Parametro(ParametrosCodes.USUARIO_SINCRONIZACION, Sucursal, "replicador");
            Parametro(ParametrosCodes.PASSWORD_SINCRONIZACION, Sucursal, "replicador");
            // Deletes the listed tables in order for e-Factura companies 1 and 2; CAES names its
            // company column EmpresaID, the others EmpresaId, hence the conditional.
            foreach (string tabla in new[] { "CAES", "FEReferencia", "FEDetalleDetSubDescuentos", "FEDetalleDETCodItems", "FEDetalle", "FEFactura" })
                SampleShop.SqlEn(EfacturaCS, "DELETE FROM " + tabla + " WHERE " + (tabla == "CAES" ? "EmpresaID" : "EmpresaId") + " IN (1, 2)");
            // Built only after all parameters are written and the tables are cleared.
            Caja = SampleShop.Branch();
        }

        // The point-of-sale program's connection, which the facades keep per thread.
        public EFacturaTests() { CommonFacade.ConnectionString = SampleShop.Connection; }

        /// <summary>
        /// First item is written to Entidad, second to ID_Entidad_Sistema in Parametro_Inst.
        /// </summary>
        static readonly (int, long) Sucursal = (2, SampleShop.Sucursal), POS = (4, SampleShop.POS);   // Entidad and id

        /// <summary>
        /// The value of the parameter for the branch or POS, replacing the one there.
        /// </summary>
        static void Parametro(string codigo, (int, long) entidad, string valor)
        {
            // Delete then insert keeps a single value per parameter code and entity.
            SampleShop.Sql("DELETE FROM Parametro_Inst WHERE Entidad = @p0 AND ID_Entidad_Sistema = @p1 AND ID_Parametro IN (SELECT ID_Parametro FROM Parametro WHERE Codigo = @p2)",
                entidad.Item1, entidad.Item2, codigo);
            // The value is passed twice: as a code to find a listed Parametro_Valor, which gives
            // NULL when none matches, and as the primitive value; nothing is inserted for an
            // unknown code.
            SampleShop.Sql("INSERT INTO Parametro_Inst (ID_Parametro, Entidad, ID_Entidad_Sistema, ID_Parametro_Valor, Valor_Primitivo, Usr_Creacion, Fecha_Creacion) "
                + "SELECT p.ID_Parametro, @p0, @p1, (SELECT v.ID_Parametro_Valor FROM Parametro_Valor v WHERE v.ID_Parametro = p.ID_Parametro AND v.Codigo = @p3), @p4, 1, GETDATE() FROM Parametro p WHERE p.Codigo = @p2",
                entidad.Item1, entidad.Item2, codigo, valor, valor);
        }

        /// <summary>
        /// Series "A", valid from a month ago; the authorization number is "9000" followed by the
        /// type, e.g. 101 gives "9000101", as checked after signing.
        /// </summary>
        static void Rango(short tipo, long desde, long hasta, long ultimoUsado, DateTime vence) =>
            Caja.SaveCAE(RUT, tipo.ToString(), "A", desde.ToString(), hasta.ToString(), "9000" + tipo, DateTime.Today.AddMonths(-1), vence, ultimoUsado);

        /// <summary>
        /// The e-Ticket document type of the test (a copy of the sample shop's cash invoice in CFE mode), mapped on POS 1.
        /// </summary>
        static long TipoCFE()
        {
            // Tagged code, so each call makes a new CFE-mode document type.
            long id = SampleShop.TipoDocumento(0, "ET" + SampleShop.Tag(), 0, 0, (int)ModoTipoDocumento.CFE);
            var pos = new EntityID<POS>(SampleShop.POS);
            var mapa = Caja.GetMapeoImpresoraLocal(pos);
            // The printer mapping is added only when missing, so the saved map holds no
            // duplicates.
            if (!mapa.Any(m => m.IDTipoDocumento == id))
            {
                mapa.Add(new MapeoImpresoraLocal { IDTipoDocumento = id, IDImpresoraVirtual = SampleShop.Impresora, NombreImpresoraSistema = "TICKETS" });
                Caja.SaveMapeoImpresoraLocal(mapa, pos);
            }
            return id;
        }

        [Fact]
        public void UnaFacturaCFEFirmadaPorElFirmadorSeVeFirmada()
        {
            // Range 1 to 1000 with nothing used yet, so this sale gets number 1.
            Rango(101, 1, 1000, 0, DateTime.Today.AddYears(1));
            Factura factura = SampleShop.Vender(Caja, SampleShop.SKUEmpresa1, 1, TipoCFE());
            // Before printing, the sale is listed as unsigned.
            Assert.Contains(factura.ID, Caja.GetFacturasSinFirma(null, null, false));

            // Printing without a real printer is what signs and stores the CFE.
            var impresa = Caja.PrintFactura(factura.ID, new EntityID<POS>(SampleShop.POS), false, null, false, realPrint: false);

            Assert.True(Caja.IsDocumentoFirmado(new EntityID<Documento>(factura.ID)));
            Assert.DoesNotContain(factura.ID, Caja.GetFacturasSinFirma(null, null, false));
            // The CFE carries the range saved above: type 101, authorization 9000101, numbers 1 to
            // 1000.
            Assert.Equal((101, 9000101L, 1, 1000), (impresa.CFEData.TipoCFE, impresa.CFEData.AutorizacionCAE, impresa.CFEData.InicioCAE, impresa.CFEData.FinCAE));
            Assert.Equal(6, impresa.CFEData.CodSeguridad.Length);
            DataRow cfe = SampleShop.SqlEn(EfacturaCS, "SELECT * FROM FEFactura WHERE EmpresaId = 1 AND FECabId = @p0", factura.ID).Rows[0];
            // Number 1 is the first of the range; mail and DGI branch code come from the
            // parameters written in the static constructor.
            Assert.Equal(("A", 1L, "cfe@demo.example", 7), ((string)cfe["FEIDDocSerie"], Convert.ToInt64(cfe["FEIDDocNro"]), (string)cfe["FEEMICorreoEmisor"], Convert.ToInt32(cfe["FEEMICdgDGISucur"])));
            // The key of the installation's certificate signed the hash.
            string firma = XElement.Parse((string)cfe["FEXMLFirmadoSinSobre"]).Element("Signature").Element("SignatureValue").Value;
            // Verifies the stored hash against the signature value with the certificate's RSA
            // public key, using SHA-1 and PKCS#1 padding.
            Assert.True(new X509Certificate2(Firmador).GetRSAPublicKey().VerifyHash(Convert.FromBase64String((string)cfe["FEHash"]), Convert.FromBase64String(firma),
                HashAlgorithmName.SHA1, RSASignaturePadding.Pkcs1));
            // The range's last used number advanced from 0 to 1.
            Assert.Equal(1L, Convert.ToInt64(Caja.GetCAEs().Rows.Cast<DataRow>().Single(r => Convert.ToInt32(r["CAETCFE"]) == 101)["CAEUAS"]));
            // 1000 numbers less the one used leaves 999.
            Assert.Equal(999, Caja.GetEstadoCAEs().Single(x => x.TipoCFE == 101).cant);
        }

        [Fact]
        public void UnaFacturaCFERechazadaSinRangoSeFirmaAlImprimirlaDeNuevoConElRango()
        {
            // As e-Factura company 2 (company 1's e-Ticket range is the first test's), with no CAE range yet.
            Parametro(ParametrosCodes.FE_ID_EMPRESA, POS, "2");
            // The finally block restores company 1 even when an assertion fails, so the other
            // tests keep signing as company 1.
            try
            {
                Factura factura = SampleShop.Vender(Caja, SampleShop.SKUEmpresa1, 1, TipoCFE());
                var pos = new EntityID<POS>(SampleShop.POS);
                // Company 2 has no range yet, so printing fails and the sale stays unsigned.
                var ex = Assert.Throws<BusinessException>(() => Caja.PrintFactura(factura.ID, pos, false, null, false, realPrint: false));
                Assert.Equal("No hay rango de CAE vigente para el tipo 101", ex.Message);
                Assert.Contains(factura.ID, Caja.GetFacturasSinFirma(null, null, false));
                // Last used 4 in range 1 to 100, so the reprint takes number 5.
                Rango(101, 1, 100, 4, DateTime.Today.AddYears(1));

                Caja.PrintFactura(factura.ID, pos, false, null, false, realPrint: false);

                Assert.True(Caja.IsDocumentoFirmado(new EntityID<Documento>(factura.ID)));
                Assert.DoesNotContain(factura.ID, Caja.GetFacturasSinFirma(null, null, false));
                Assert.Equal(5L, Convert.ToInt64(SampleShop.SqlEn(EfacturaCS, "SELECT FEIDDocNro FROM FEFactura WHERE EmpresaId = 2 AND FECabId = @p0", factura.ID).Rows[0][0]));
            }
            finally { Parametro(ParametrosCodes.FE_ID_EMPRESA, POS, "1"); }
        }

        [Fact]
        public void UnRangoDeCAEGuardadoSeLeeConSuEstado()
        {
            // Range of 500 numbers, none used, expiring in a year.
            Rango(111, 1, 500, 0, DateTime.Today.AddYears(1));

            DataRow caes = Caja.GetCAEs().Rows.Cast<DataRow>().Single(r => Convert.ToInt32(r["CAETCFE"]) == 111);
            Assert.Equal(("A", 1L, 500L, 9000111L, 0), ((string)caes["CAESerie"], Convert.ToInt64(caes["CAEDNro"]), Convert.ToInt64(caes["CAEHNro"]),
                Convert.ToInt64(caes["CAENA"]), Convert.ToInt32(caes["CAEEstado"])));
            var estado = Caja.GetEstadoCAEs().Single(x => x.TipoCFE == 111);
            // All 500 left of 500 is 100 per cent, and no alert for a full range far from expiry.
            Assert.Equal((500, 500, 100, DateTime.Today.AddYears(1), false), (estado.cant, estado.TotalCaes, estado.porcentaje, estado.Vencimiento, estado.alert));
        }

        [Fact]
        public void UnRangoCasiUsadoOCercaDeVencerAvisaAlSincronizar()
        {
            // 95 of 100 used leaves 5, which is expected to warn.
            Rango(181, 1, 100, 95, DateTime.Today.AddYears(1));
            // Unused but expiring in 10 days, which is also expected to warn with its date.
            Rango(124, 1, 100, 0, DateTime.Today.AddDays(10));
            var mensajes = new List<string>();

            // Every message the sync reports is collected into the list.
            Caja.InvokeSyncCFE(mensajes.Add);

            Assert.Contains(mensajes, m => m.Contains("tipo 181: quedan 5 de 100"));
            Assert.Contains(mensajes, m => m.Contains("tipo 124: quedan 100 de 100") && m.Contains(DateTime.Today.AddDays(10).ToString("dd/MM/yyyy")));
            Assert.True(Caja.GetEstadoCAEs().Where(x => x.TipoCFE == 181 || x.TipoCFE == 124).All(x => x.alert));
        }

        [Fact]
        public void UnRangoRepetidoSeRechazaComoExistente()
        {
            // The first save succeeds; saving the identical range again must fail.
            Rango(112, 1, 50, 0, DateTime.Today.AddYears(1));

            var ex = Assert.Throws<BusinessException>(() => Rango(112, 1, 50, 0, DateTime.Today.AddYears(1)));
            Assert.Equal(ExceptionType.AlreadyExistsException, ex.ExceptionType);
            // The rejected duplicate left no second row.
            Assert.Single(Caja.GetCAEs().Rows.Cast<DataRow>(), r => Convert.ToInt32(r["CAETCFE"]) == 112);
        }

        [Fact]
        public void UnRangoPedidoQuedaSolicitadoUnaVez()
        {
            // Requesting the same range twice must still leave a single requested row.
            Caja.SolicitarRangoCAE(102, 200);
            Caja.SolicitarRangoCAE(102, 200);

            DataRow pedido = Caja.GetCAEs().Rows.Cast<DataRow>().Single(r => Convert.ToInt32(r["CAETCFE"]) == 102);
            Assert.Equal((RUT, 200L, 1), ((string)pedido["CAERucE"], Convert.ToInt64(pedido["CAEHNro"]), Convert.ToInt32(pedido["CAEEstado"])));
            // A requested range, state 1 in CAEs, is not reported in the CAE status list.
            Assert.DoesNotContain(Caja.GetEstadoCAEs(), x => x.TipoCFE == 102);
        }

        // The signing program's installation folder (FE_PATH_INS_FIRMADOR) and the certificate it signs with there.
        static readonly string Instalacion = Directory.CreateDirectory(Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "InstalacionFirmador")).FullName;
        /// <summary>
        /// Initialized after Instalacion because static initializers run in text order and
        /// Certificado writes into that folder; both run before the static constructor body.
        /// </summary>
        static readonly string Firmador = Certificado("Firmador", 365);

        /// <summary>
        /// A self-signed certificate of CN=nombre valid for `dias` days from now, a .pfx without password in the
        /// installation folder, made by openssl; its file.
        /// </summary>
        static string Certificado(string nombre, int dias)
        {
            // The .pfx takes the .pem's name with its extension changed.
            string pem = Path.Combine(Instalacion, nombre + ".pem"), pfx = Path.ChangeExtension(pem, ".pfx");
            // The first command writes the key and certificate into the same .pem; the second
            // exports them to a .pfx with an empty password.
            foreach (string args in new[] { $"req -x509 -newkey rsa:2048 -nodes -subj /CN={nombre} -days {dias} -keyout {pem} -out {pem}", $"pkcs12 -export -legacy -in {pem} -out {pfx} -passout pass:" })
                using (var p = System.Diagnostics.Process.Start(new System.Diagnostics.ProcessStartInfo("openssl", args) { UseShellExecute = false, RedirectStandardError = true }))
                    p.WaitForExit();
            // Only the .pfx is left in the installation folder.
            File.Delete(pem);
            return pfx;
        }

        [Fact]
        public void LosCertificadosDeLaInstalacionSeListanYLosPorVencerAvisanAlSincronizar()
        {
            // Ten days of validity falls inside the expiry warning, unlike the 365-day signer
            // certificate.
            string porVencer = Certificado("PorVencer", 10);
            try
            {
                var mensajes = new List<string>();
                Caja.InvokeSyncCFE(mensajes.Add);

                var esperados = new[] { Firmador, porVencer }.Select(f => new X509Certificate2(f)).ToList();
                // The expected list is already in subject order, CN=Firmador before CN=PorVencer,
                // matching the rows sorted by subject.
                Assert.Equal(esperados.Select(c => (c.Subject, c.SerialNumber, c.NotBefore, c.NotAfter)), Caja.GetCertificadosElectronicos().Rows.Cast<DataRow>()
                    .Select(r => ((string)r["Sujeto"], (string)r["NroSerie"], (DateTime)r["ValidoDesde"], (DateTime)r["ValidoHasta"])).OrderBy(x => x.Item1));
                // Exactly one warning names the expiring certificate with its end date.
                Assert.Single(mensajes, m => m.Contains("CN=PorVencer") && m.Contains(esperados[1].NotAfter.ToString("dd/MM/yyyy")));
                // The certificate valid for a year raises no warning.
                Assert.DoesNotContain(mensajes, m => m.Contains("CN=Firmador"));
            }
            finally { File.Delete(porVencer); }
        }
    }
}
