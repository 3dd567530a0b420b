using MileLio.Commons.Exceptions;
using MileLio.Commons.Interfaces;
using MileLio.Commons.Utils;
using System;
using System.Collections.Generic;
using System.Data;
using System.Data.SqlClient;
using System.Diagnostics;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Security.Cryptography.X509Certificates;

namespace ZaltaRio
{
    /// <summary>
    /// Firmador de e-Factura (CFE) por la base de interfaz Efactura: escribe el documento como el data set de
    /// EfacturaDataSetGenerator en las tablas FE* de esa base, donde el firmador (el programa en PathFirmador, o su
    /// demonio cuando UsarDemonioFirmador) lo firma y lo envía a DGI, y lee de allí la firma y el estado.
    /// </summary>
    public class IxdeNix : IFirmadorElectronico
    {
        private readonly int IDEmpresaFE;
        private readonly string MailEmisor;
        private readonly short CodSucursalDGI;
        private readonly string ConnectionString;
        private readonly string PathFirmador;
        private readonly string PathInstalador;
        private readonly string RUTEmpresa;
        private readonly bool UsarDemonioFirmador;
        private readonly bool EnviarLineasResumidas;
        private readonly bool EnviarRedondeoConIVA;

        /// <param name="ConnectionString">Base Efactura; vacía toma la de la configuración (EfacturaConnectionString).</param>
        public IxdeNix(int IDEmpresaFE, string MailEmisor, short CodSucursalDGI, string ConnectionString, string PathFirmador, string PathInstalador, string RUTEmpresa, bool UsarDemonioFirmador, bool EnviarLineasResumidas, bool EnviarRedondeoConIVA)
        {
            this.IDEmpresaFE = IDEmpresaFE;
            this.MailEmisor = MailEmisor;
            this.CodSucursalDGI = CodSucursalDGI;
            this.ConnectionString = StringUtils.IsNullOrWhiteSpace(ConnectionString) ? Properties.Settings.Default.EfacturaConnectionString : ConnectionString;
            this.PathFirmador = PathFirmador;
            this.PathInstalador = PathInstalador;
            this.RUTEmpresa = RUTEmpresa;
            this.UsarDemonioFirmador = UsarDemonioFirmador;
            this.EnviarLineasResumidas = EnviarLineasResumidas;
            this.EnviarRedondeoConIVA = EnviarRedondeoConIVA;
        }

        /// <summary>
        /// Tipo de CFE de DGI: e-Remito 181 (124 de exportación); e-Factura 111 con RUT, e-Ticket 101 sin él,
        /// e-Factura de exportación 121; la devolución es su nota de crédito (el tipo + 1).
        /// </summary>
        public static short GetTipoCFE(bool esRemito, ModoTipoDocumento modo, bool esDevolucion, string clienteRUT, IDocumentoSelectionData documento)
        {
            bool exportacion = modo == ModoTipoDocumento.CFE_EXPO || modo == ModoTipoDocumento.CFE_EXPO_CONTINGENCIA || modo == ModoTipoDocumento.Exportacion
                || modo == ModoTipoDocumento.ConstanciaEConocimientoEmbarqueEnExpo || modo == ModoTipoDocumento.FacturaDeExportacionElectronica;
            if (esRemito)
                return exportacion ? (short)124 : (short)181;
            short tipo = exportacion ? (short)121 : StringUtils.IsNullOrWhiteSpace(clienteRUT) ? (short)101 : (short)111;
            return esDevolucion ? (short)(tipo + 1) : tipo;
        }

        /// <summary>
        /// Código ISO de dos letras del país nombrado (en castellano, inglés o por su código); "99" si no se conoce.
        /// </summary>
        public static string GetCodigoPais(string pais)
        {
            CompareInfo ci = CultureInfo.InvariantCulture.CompareInfo;
            CompareOptions op = CompareOptions.IgnoreCase | CompareOptions.IgnoreNonSpace;
            foreach (CultureInfo c in CultureInfo.GetCultures(CultureTypes.SpecificCultures))
            {
                RegionInfo r;
                try { r = new RegionInfo(c.Name); } catch (ArgumentException) { continue; }
                if (new[] { r.TwoLetterISORegionName, r.EnglishName, r.NativeName }.Any(n => ci.Compare(n, pais.Trim(), op) == 0))
                    return r.TwoLetterISORegionName;
            }
            return "99";
        }

        public RetornoFirmaFactura FirmarFactura(IDocumentoSelectionData documento)
        {
            IxdeNix_DataSet ds = EfacturaDataSetGenerator.CreateDataSet(IDEmpresaFE, MailEmisor, CodSucursalDGI, ConnectionString, PathFirmador, PathInstalador,
                RUTEmpresa, UsarDemonioFirmador, EnviarLineasResumidas, EnviarRedondeoConIVA, documento);
            DataRow previo = LeerCabezal(documento.ID);
            using (SqlConnection cn = Abrir())
            using (SqlTransaction tx = cn.BeginTransaction())
            {
                // Un CFE que el firmador rechazó (sin firma, con error) se reemplaza por este, que firma de nuevo.
                if (previo != null && previo.IsNull("FECabTmstFirma") && !previo.IsNull("FEError"))
                    foreach (DataTable tabla in ds.Tables.Cast<DataTable>().Reverse())
                        ApplicationHelper.Execute(cn, "DELETE FROM " + tabla.TableName + " WHERE EmpresaId = @EmpresaId AND FECabId = @FECabId", "@EmpresaId", IDEmpresaFE, "@FECabId", documento.ID);
                foreach (DataTable tabla in ds.Tables)
                    foreach (DataRow row in tabla.Rows)
                    {
                        DataColumn[] cols = tabla.Columns.Cast<DataColumn>().Where(c => !row.IsNull(c)).ToArray();
                        ApplicationHelper.Execute(cn, "INSERT INTO " + tabla.TableName + " (" + string.Join(", ", cols.Select(c => c.ColumnName)) + ") VALUES ("
                            + string.Join(", ", cols.Select(c => "@" + c.ColumnName)) + ")", cols.SelectMany(c => new[] { "@" + c.ColumnName, row[c] }).ToArray());
                    }
                tx.Commit();
            }
            // Sin demonio, el programa firmador firma ahora este CFE (empresa y cabezal como argumentos).
            if (!UsarDemonioFirmador)
                EjecutarFirmador(null, IDEmpresaFE + " " + documento.ID);

            DataRow cab = LeerCabezal(documento.ID);
            if (cab == null || !cab.IsNull("FEError") && !StringUtils.IsNullOrWhiteSpace((string)cab["FEError"]))
                throw new BusinessException(cab == null ? "El CFE " + documento.ID + " no está en la base de e-Factura" : (string)cab["FEError"], ExceptionType.CFE_ERROR);
            return new RetornoFirmaFactura
            {
                Serie = cab["FEIDDocSerie"] as string,
                Numero = cab.IsNull("FEIDDocNro") ? null : cab["FEIDDocNro"].ToString(),
                TipoCFE = Convert.ToInt32(cab["FEIDDocTipoCFE"]),
                // El código de seguridad de DGI son los seis primeros caracteres del hash de la firma.
                CodSeguridad = cab.IsNull("FEHash") ? null : ((string)cab["FEHash"]).LimitMaxLength(6),
                URL_QR = cab["FEQRLink"] as string,
                XML_GENERADO = cab["FEXMLFirmadoSinSobre"] as string,
                Hora_Firmado = cab["FECabTmstFirma"] as DateTime?,
                NumeroAutorizacionCAE = cab.IsNull("FECAENA") ? 0 : Convert.ToInt64(cab["FECAENA"]),
                Inicio_CAE = cab.IsNull("FECAEDnro") ? 0 : Convert.ToInt32(cab["FECAEDnro"]),
                Fin_CAE = cab.IsNull("FECAEHnro") ? 0 : Convert.ToInt32(cab["FECAEHnro"]),
                Vencimiento_CAE = cab["FECAEFVD"] as DateTime?,
                Estado = GetEstado(cab),
            };
        }

        public EstadoCFE? GetEstadoFactura(long iD)
        {
            DataRow cab = LeerCabezal(iD);
            return cab == null ? (EstadoCFE?)null : GetEstado(cab);
        }

        /// <summary>
        /// Sin firma: NO_DEFINIDA; firmado sin respuesta de DGI: INICIAL hasta sincronizarse, luego ENVIADA; con
        /// respuesta, la de DGI (AE aceptado, BE rechazado, CE observado).
        /// </summary>
        private static EstadoCFE GetEstado(DataRow cab)
        {
            if (cab.IsNull("FECabTmstFirma")) return EstadoCFE.NO_DEFINIDA;
            switch ((cab["FECabEstadoFactura"] as string ?? "").Trim().ToUpper())
            {
                case "AE": return EstadoCFE.ACEPTADO;
                case "BE": return EstadoCFE.RECHAZADO;
                case "CE": return EstadoCFE.OBSERVADO;
                default: return Convert.ToInt32(cab["FEFacturaSincronizada"]) == 0 ? EstadoCFE.INICIAL : EstadoCFE.ENVIADA;
            }
        }

        public void DeleteFactura(long iD, bool controlarFacturaNoFirmada)
        {
            DataRow cab = LeerCabezal(iD);
            if (cab == null) return;
            if (controlarFacturaNoFirmada && !cab.IsNull("FECabTmstFirma"))
                throw new BusinessException(StringUtils.FormatString("El CFE {0} ya está firmado, no es posible eliminarlo", iD), ExceptionType.CFE_ERROR);
            using (SqlConnection cn = Abrir())
            using (SqlTransaction tx = cn.BeginTransaction())
            {
                foreach (string tabla in new[] { "FEReferencia", "FEDetalleDetSubDescuentos", "FEDetalleDETCodItems", "FEDetalle", "FEFactura" })
                    ApplicationHelper.Execute(cn, "DELETE FROM " + tabla + " WHERE EmpresaId = @EmpresaId AND FECabId = @FECabId", "@EmpresaId", IDEmpresaFE, "@FECabId", iD);
                tx.Commit();
            }
        }

        /// <summary>
        /// Retira el CFE de lo que el demonio firma (FEFinInterfase = 'N').
        /// </summary>
        public void MarcarFacturaParaNoFirmar(long iD)
        {
            using (SqlConnection cn = Abrir())
                ApplicationHelper.Execute(cn, "UPDATE FEFactura SET FEFinInterfase = @FEFinInterfase WHERE EmpresaId = @EmpresaId AND FECabId = @FECabId",
                    "@FEFinInterfase", "N", "@EmpresaId", IDEmpresaFE, "@FECabId", iD);
        }

        /// <summary>
        /// El programa firmador, sin argumentos, firma y envía a DGI los CFE pendientes que se le entregaron
        /// (FEFinInterfase = 'S').
        /// </summary>
        public void EnvioFacturasPendientes(Action<string> ReplicationStatusCallBack = null)
        {
            EjecutarFirmador(ReplicationStatusCallBack, "");
        }

        public int GetCantidadFacturasPendientes(Action<string> ReplicationStatusCallBack, bool mostrarInfoEmpresa = false)
        {
            if (mostrarInfoEmpresa && ReplicationStatusCallBack != null)
                ReplicationStatusCallBack(StringUtils.FormatString("Empresa e-Factura {0}, RUT {1}, sucursal DGI {2}", IDEmpresaFE, RUTEmpresa, CodSucursalDGI));
            using (SqlConnection cn = Abrir())
                return Convert.ToInt32(Consultar(cn, "SELECT COUNT(*) FROM FEFactura WHERE EmpresaId = @EmpresaId AND FEFacturaSincronizada = 0", "@EmpresaId", IDEmpresaFE).Rows[0][0]);
        }

        public DateTime? GetMinFechaComprobanteEFacturaSinSincro()
        {
            using (SqlConnection cn = Abrir())
                return Consultar(cn, "SELECT MIN(FEFechaAlta) FROM FEFactura WHERE EmpresaId = @EmpresaId AND FEFacturaSincronizada = 0", "@EmpresaId", IDEmpresaFE).Rows[0][0] as DateTime?;
        }

        /// <summary>
        /// Estado de un rango de CAE en CAES: vigente, como lo guarda BranchFacade.SaveCAE, o solicitado a DGI y aún sin
        /// numeración (SolicitarCAES).
        /// </summary>
        private const int CAE_VIGENTE = 0, CAE_SOLICITADO = 1;

        /// <summary>
        /// La numeración la da el firmador al firmar, de los rangos de CAE de la empresa en CAES (por empresa, no por
        /// instalación).
        /// </summary>
        public bool ImplementsGetSiguienteNumeroCFE() => false;
        public bool FirmadorRangoCAEsPorInstalacion() => false;
        public RetornoPrintFactura GetSiguienteNumeroCFE(IFactura factura) => throw new NotSupportedException("IxdeNix no numera CFE antes de firmar");

        /// <summary>
        /// Avisa de los rangos vigentes que se acaban o vencen (EstadoCAE.alert) y los devuelve.
        /// </summary>
        public List<EstadoCAE> MostrarAlertaCAEs(Action<string> ReplicationStatusCallBack)
        {
            List<EstadoCAE> alertas = GetEstadoCAEs().Where(x => x.alert).ToList();
            foreach (EstadoCAE e in alertas)
                ReplicationStatusCallBack?.Invoke(StringUtils.FormatString("**** Rango de CAE del tipo {0}: quedan {1} de {2} números ({3} %), vence el {4:dd/MM/yyyy} ****",
                    e.TipoCFE, e.cant, e.TotalCaes, e.porcentaje, e.Vencimiento));
            return alertas;
        }

        /// <summary>
        /// Un estado por rango vigente con números sin usar: los que quedan después del último usado (CAEUAS), el total del
        /// rango y su vencimiento.
        /// </summary>
        public List<EstadoCAE> GetEstadoCAEs()
        {
            using (SqlConnection cn = Abrir())
                return Consultar(cn, "SELECT CAETCFE, CAEDNro, CAEHNro, CAEUAS, CAEFVD FROM CAES WHERE EmpresaID = @EmpresaID AND CAEEstado = @CAEEstado AND CAEUAS < CAEHNro ORDER BY CAETCFE, CAEDNro",
                    "@EmpresaID", IDEmpresaFE, "@CAEEstado", CAE_VIGENTE).Rows.Cast<DataRow>().Select(r => new EstadoCAE
                    {
                        TipoCFE = Convert.ToInt16(r["CAETCFE"]),
                        TotalCaes = (int)(Convert.ToInt64(r["CAEHNro"]) - Convert.ToInt64(r["CAEDNro"]) + 1),
                        cant = (int)(Convert.ToInt64(r["CAEHNro"]) - Math.Max(Convert.ToInt64(r["CAEUAS"]), Convert.ToInt64(r["CAEDNro"]) - 1)),
                        Vencimiento = Convert.ToDateTime(r["CAEFVD"]),
                    }).ToList();
        }

        /// <summary>
        /// Los rangos de CAE de la empresa, vigentes y solicitados.
        /// </summary>
        public DataTable GetCAEs()
        {
            using (SqlConnection cn = Abrir())
                return Consultar(cn, "SELECT * FROM CAES WHERE EmpresaID = @EmpresaID ORDER BY CAETCFE, CAEFA, CAEDNro", "@EmpresaID", IDEmpresaFE);
        }

        /// <summary>
        /// El pedido a DGI lo hace el firmador: queda en CAES un rango solicitado por tipo (sin serie, números ni autorización;
        /// CAEHNro la cantidad pedida, 0 la que asigne DGI; CAEFA y CAEFVD la fecha del pedido) mientras no haya otro pendiente del tipo.
        /// </summary>
        public void SolicitarCAES(List<Tuple<int, int>> LstTipoCFE, string ruc, Action<string> ReplicationStatusCallBack = null)
        {
            using (SqlConnection cn = Abrir())
                foreach (Tuple<int, int> tipo in LstTipoCFE)
                {
                    bool pendiente = Convert.ToInt32(Consultar(cn, "SELECT COUNT(*) FROM CAES WHERE EmpresaID = @EmpresaID AND CAETCFE = @CAETCFE AND CAEEstado = @CAEEstado",
                        "@EmpresaID", IDEmpresaFE, "@CAETCFE", tipo.Item1, "@CAEEstado", CAE_SOLICITADO).Rows[0][0]) > 0;
                    if (!pendiente)
                        ApplicationHelper.Execute(cn, "INSERT INTO CAES (EmpresaID, CAERucE, CAETCFE, CAESerie, CAEDNro, CAEHNro, CAENA, CAEFA, CAEFVD, CAEUAS, CAEEstado, CAEFinalizandoNumerador, CAEProximoVencimiento, CAEAvisoVencido) "
                            + "VALUES (@EmpresaID, @CAERucE, @CAETCFE, '', 0, @CAEHNro, 0, @CAEFA, @CAEFVD, 0, @CAEEstado, 0, 0, 0)", "@EmpresaID", IDEmpresaFE, "@CAERucE", ruc,
                            "@CAETCFE", tipo.Item1, "@CAEHNro", tipo.Item2, "@CAEFA", DateTime.Now, "@CAEFVD", DateTime.Today, "@CAEEstado", CAE_SOLICITADO);
                    ReplicationStatusCallBack?.Invoke(StringUtils.FormatString(pendiente ? "Ya hay un rango de CAE del tipo {0} solicitado" : "Rango de CAE del tipo {0} solicitado", tipo.Item1));
                }
        }

        /// <summary>
        /// Avisa de los certificados vencidos o que vencen en menos de 15 días, como los rangos de CAE (EstadoCAE.alert).
        /// </summary>
        public void MostrarAlertaCertificados(Action<string> ReplicationStatusCallBack)
        {
            foreach (DataRow c in GetCertificadosElectronicos().Rows.Cast<DataRow>().Where(r => (DateTime)r["ValidoHasta"] < DateTime.Today.AddDays(15)))
                ReplicationStatusCallBack?.Invoke(StringUtils.FormatString("**** Certificado de firma {0} (serie {1}): válido hasta el {2:dd/MM/yyyy} ****",
                    c["Sujeto"], c["NroSerie"], c["ValidoHasta"]));
        }

        /// <summary>
        /// El certificado de firma lo guarda el programa firmador en su instalación (PathInstalador, su carpeta de trabajo):
        /// los archivos .pfx de allí, con su sujeto, número de serie y vigencia.
        /// </summary>
        public DataTable GetCertificadosElectronicos()
        {
            DataTable t = new DataTable("Certificados");
            t.Columns.Add("Sujeto");
            t.Columns.Add("NroSerie");
            t.Columns.Add("ValidoDesde", typeof(DateTime));
            t.Columns.Add("ValidoHasta", typeof(DateTime));
            foreach (string archivo in Directory.GetFiles(PathInstalador ?? ".", "*.pfx"))
                using (X509Certificate2 c = new X509Certificate2(archivo))
                    t.Rows.Add(c.Subject, c.SerialNumber, c.NotBefore, c.NotAfter);
            return t;
        }

        private void EjecutarFirmador(Action<string> ReplicationStatusCallBack, string argumentos)
        {
            if (StringUtils.IsNullOrWhiteSpace(PathFirmador))
                throw new BusinessException("No está configurado el firmador de e-Factura (FE_PATH_FIRMADOR)", ExceptionType.Configuration);
            ProcessStartInfo psi = new ProcessStartInfo(PathFirmador, argumentos) { UseShellExecute = false, RedirectStandardOutput = true, WorkingDirectory = PathInstalador ?? "" };
            using (Process p = Process.Start(psi))
            {
                string linea;
                while ((linea = p.StandardOutput.ReadLine()) != null)
                    ReplicationStatusCallBack?.Invoke(linea);
                p.WaitForExit();
            }
        }

        private DataRow LeerCabezal(long iD)
        {
            using (SqlConnection cn = Abrir())
                return Consultar(cn, "SELECT * FROM FEFactura WHERE EmpresaId = @EmpresaId AND FECabId = @FECabId", "@EmpresaId", IDEmpresaFE, "@FECabId", iD).Rows.Cast<DataRow>().FirstOrDefault();
        }

        private SqlConnection Abrir()
        {
            SqlConnection cn = new SqlConnection(ConnectionString);
            cn.Open();
            return cn;
        }

        /// <summary>
        /// Parámetros como pares nombre, valor (ApplicationHelper.Command).
        /// </summary>
        private static DataTable Consultar(SqlConnection cn, string sql, params object[] parametros)
        {
            DataTable t = new DataTable();
            using (var cmd = (SqlCommand)ApplicationHelper.Command(cn, sql, parametros))
            using (SqlDataAdapter da = new SqlDataAdapter(cmd))
                da.Fill(t);
            return t;
        }
    }
}
