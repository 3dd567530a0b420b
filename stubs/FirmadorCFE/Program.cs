// Stand-in for the e-invoice (CFE) signing program of the Efactura interface database, the program ZaltaRio's IxdeNix
// runs from FE_PATH_FIRMADOR, which can't be had here. It signs the CFE headers waiting in FEFactura: the one named by
// its arguments (company id and header id, as IxdeNix.FirmarFactura passes them) or, with no arguments, those handed
// to it (FEFinInterfase = 'S'). A header without series and number takes the next number of a range in force of its
// CFE type in CAES (CAEEstado 0, not expired, CAEUAS moves on); a numbered one (manual) takes the CAE data of the range
// holding its number. Each gets the range's CAE data, an XML of its identification, totals and CAE, the hash of that
// XML (base64 SHA-1) signed (RSA) with the certificate in force of its installation folder (a .pfx without password in
// the working directory IxdeNix gives it; the one expiring last), signature and certificate added to the XML, the QR
// link and the signing time; a header with no range, or with no certificate in force, gets FEError instead. DGI can't be
// reached from here: signed CFE stay unsent (FEFacturaSincronizada 0, no DGI state). It writes one line per CFE to
// standard output (IxdeNix hands them to its status callback). Connection string "Efactura" in its config.
using System;
using System.Configuration;
using System.Data;
using System.Data.SqlClient;
using System.IO;
using System.Linq;
using System.Security.Cryptography;
using System.Security.Cryptography.X509Certificates;
using System.Text;
using System.Xml.Linq;

namespace FirmadorCFE
{
    public static class Program
    {
        public static int Main(string[] args)
        {
            using (SqlConnection cn = new SqlConnection(ConfigurationManager.ConnectionStrings["Efactura"].ConnectionString))
            {
                cn.Open();
                const string campos = "SELECT EmpresaId, FEFechaAlta, FECabId, FEIDDocTipoCFE, FEIDDocSerie, FEIDDocNro, FEIDDocFchEmis, FEEMIRUCEmisor, FETOTMntTotal FROM FEFactura WHERE FECabTmstFirma IS NULL AND ";
                DataTable pendientes = args.Length >= 2
                    ? Consultar(cn, null, campos + "EmpresaId = @EmpresaId AND FECabId = @FECabId", "@EmpresaId", decimal.Parse(args[0]), "@FECabId", decimal.Parse(args[1]))
                    : Consultar(cn, null, campos + "FEFinInterfase = @FEFinInterfase AND FEError IS NULL", "@FEFinInterfase", "S");
                X509Certificate2 certificado = Directory.GetFiles(Environment.CurrentDirectory, "*.pfx").Select(f => new X509Certificate2(f))
                    .Where(c => c.NotBefore <= DateTime.Now && DateTime.Now <= c.NotAfter).OrderBy(c => c.NotAfter).LastOrDefault();
                int firmados = 0;
                foreach (DataRow cab in pendientes.Rows)
                    firmados += Firmar(cn, cab, certificado) ? 1 : 0;
                if (firmados > 0)
                    Console.WriteLine("DGI no disponible: {0} CFE firmados quedan sin enviar", firmados);
            }
            return 0;
        }

        private static bool Firmar(SqlConnection cn, DataRow cab, X509Certificate2 certificado)
        {
            object empresa = cab["EmpresaId"], tipo = cab["FEIDDocTipoCFE"];
            bool numerado = !cab.IsNull("FEIDDocNro");
            using (SqlTransaction tx = cn.BeginTransaction())
            {
                DataRow rango = numerado
                    ? Consultar(cn, tx, "SELECT * FROM CAES WHERE EmpresaID = @EmpresaID AND CAETCFE = @CAETCFE AND CAESerie = @CAESerie AND CAEDNro <= @Nro AND CAEHNro >= @Nro",
                        "@EmpresaID", empresa, "@CAETCFE", tipo, "@CAESerie", cab["FEIDDocSerie"], "@Nro", cab["FEIDDocNro"]).Rows.Cast<DataRow>().FirstOrDefault()
                    : Consultar(cn, tx, "SELECT * FROM CAES WHERE EmpresaID = @EmpresaID AND CAETCFE = @CAETCFE AND CAEEstado = 0 AND CAEFVD >= @Hoy AND CAEUAS < CAEHNro ORDER BY CAEFVD, CAEDNro",
                        "@EmpresaID", empresa, "@CAETCFE", tipo, "@Hoy", DateTime.Today).Rows.Cast<DataRow>().FirstOrDefault();
                object[] clave = { "@EmpresaId", empresa, "@FEFechaAlta", cab["FEFechaAlta"], "@FECabId", cab["FECabId"] };
                if (rango == null || certificado == null)
                {
                    string error = certificado == null ? "No hay certificado de firma vigente en la instalación del firmador" : numerado ? string.Format("El número {0}-{1} no está en ningún rango de CAE del tipo {2}", cab["FEIDDocSerie"], cab["FEIDDocNro"], tipo)
                        : string.Format("No hay rango de CAE vigente para el tipo {0}", tipo);
                    Ejecutar(cn, tx, "UPDATE FEFactura SET FEError = @FEError WHERE EmpresaId = @EmpresaId AND FEFechaAlta = @FEFechaAlta AND FECabId = @FECabId", new object[] { "@FEError", error }.Concat(clave).ToArray());
                    tx.Commit();
                    Console.WriteLine("CFE {0}: {1}", cab["FECabId"], error);
                    return false;
                }
                string serie = numerado ? (string)cab["FEIDDocSerie"] : (string)rango["CAESerie"];
                long nro = numerado ? Convert.ToInt64(cab["FEIDDocNro"]) : Math.Max(Convert.ToInt64(rango["CAEUAS"]), Convert.ToInt64(rango["CAEDNro"]) - 1) + 1;
                if (nro > Convert.ToInt64(rango["CAEUAS"]))
                    Ejecutar(cn, tx, "UPDATE CAES SET CAEUAS = @CAEUAS WHERE EmpresaID = @EmpresaID AND CAETCFE = @CAETCFE AND CAESerie = @CAESerie AND CAEDNro = @CAEDNro",
                        "@CAEUAS", nro, "@EmpresaID", empresa, "@CAETCFE", tipo, "@CAESerie", rango["CAESerie"], "@CAEDNro", rango["CAEDNro"]);

                DateTime emision = Convert.ToDateTime(cab["FEIDDocFchEmis"]);
                XElement cfe = new XElement("CFE", new XAttribute("version", "1.0"),
                    new XElement("TipoCFE", tipo), new XElement("Serie", serie), new XElement("Nro", nro), new XElement("FchEmis", emision.ToString("yyyy-MM-dd")),
                    new XElement("RUCEmisor", cab["FEEMIRUCEmisor"]), new XElement("MntTotal", cab["FETOTMntTotal"]),
                    new XElement("CAE", new XElement("NroCAE", rango["CAENA"]), new XElement("DNro", rango["CAEDNro"]), new XElement("HNro", rango["CAEHNro"]),
                        new XElement("FecVenc", Convert.ToDateTime(rango["CAEFVD"]).ToString("yyyy-MM-dd"))));
                byte[] digest;
                using (SHA1 sha = SHA1.Create())
                    digest = sha.ComputeHash(Encoding.UTF8.GetBytes(cfe.ToString(SaveOptions.DisableFormatting)));
                string hash = Convert.ToBase64String(digest);
                cfe.Add(new XElement("Signature", new XElement("DigestValue", hash),
                    new XElement("SignatureValue", Convert.ToBase64String(certificado.GetRSAPrivateKey().SignHash(digest, HashAlgorithmName.SHA1, RSASignaturePadding.Pkcs1))),
                    new XElement("X509Certificate", Convert.ToBase64String(certificado.RawData))));
                string xml = cfe.ToString(SaveOptions.DisableFormatting);
                string qr = ConfigurationManager.AppSettings["UrlConsultaQR"] + "?" + string.Join(",", cab["FEEMIRUCEmisor"], tipo, serie, nro, cab["FETOTMntTotal"], emision.ToString("dd/MM/yyyy"), hash);

                Ejecutar(cn, tx, "UPDATE FEFactura SET FEIDDocSerie = @FEIDDocSerie, FEIDDocNro = @FEIDDocNro, FEIDDocNro1 = @FEIDDocNro1, FECAENA = @FECAENA, FECAEDnro = @FECAEDnro, "
                    + "FECAEHnro = @FECAEHnro, FECAEFA = @FECAEFA, FECAEFVD = @FECAEFVD, FEXMLFirmadoSinSobre = @FEXMLFirmadoSinSobre, FEHash = @FEHash, FEQRLink = @FEQRLink, "
                    + "FECabTmstFirma = @FECabTmstFirma, FEError = NULL WHERE EmpresaId = @EmpresaId AND FEFechaAlta = @FEFechaAlta AND FECabId = @FECabId",
                    new object[] { "@FEIDDocSerie", serie, "@FEIDDocNro", nro, "@FEIDDocNro1", (int)nro, "@FECAENA", rango["CAENA"], "@FECAEDnro", rango["CAEDNro"],
                    "@FECAEHnro", rango["CAEHNro"], "@FECAEFA", rango["CAEFA"], "@FECAEFVD", rango["CAEFVD"], "@FEXMLFirmadoSinSobre", xml, "@FEHash", hash,
                    "@FEQRLink", qr, "@FECabTmstFirma", DateTime.Now }.Concat(clave).ToArray());
                tx.Commit();
                Console.WriteLine("CFE {0} {1}-{2} firmado", tipo, serie, nro);
                return true;
            }
        }

        /// <summary>
        /// Parameters as name, value, name, value...
        /// </summary>
        private static SqlCommand Comando(SqlConnection cn, SqlTransaction tx, string sql, object[] parametros)
        {
            SqlCommand cmd = new SqlCommand(sql, cn, tx);
            for (int i = 0; i < parametros.Length; i += 2)
                cmd.Parameters.AddWithValue((string)parametros[i], parametros[i + 1] ?? DBNull.Value);
            return cmd;
        }

        private static DataTable Consultar(SqlConnection cn, SqlTransaction tx, string sql, params object[] parametros)
        {
            DataTable t = new DataTable();
            using (SqlCommand cmd = Comando(cn, tx, sql, parametros))
            using (SqlDataAdapter da = new SqlDataAdapter(cmd))
                da.Fill(t);
            return t;
        }

        private static void Ejecutar(SqlConnection cn, SqlTransaction tx, string sql, params object[] parametros)
        {
            using (SqlCommand cmd = Comando(cn, tx, sql, parametros))
                cmd.ExecuteNonQuery();
        }
    }
}
