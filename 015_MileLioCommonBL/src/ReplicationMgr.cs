/*
 * Runs merge replication for the subscriber database this context is connected to, and sends
 * pending electronic invoices. The constructor gathers what the sync needs. Subscriber server,
 * database and login come from the live connection. Publication and publisher names come from
 * database configuration. Publisher credentials come from branch or company parameters. It throws
 * when the server name or those credentials are missing. InvokeReplicationSyncAgentReplMerge turns
 * these fields into a REPLMERG.EXE command line, located by GetReplMergPath and escaped by
 * QuoteArgument, and passes the tool's output to a caller callback. SincronizarCFE drives an
 * IFirmadorElectronico through sending and alerting steps, and GetLastMergeSessionStatus reads the
 * subscription's last sync outcome from the subscriber database.
 */
using MileLio.Commons.Exceptions;
using MileLio.Commons.Interfaces;
using MileLio.Commons.Properties;
using MileLio.Commons.Utils;
using MileLio.Common.Utils;
using MileLio.Entities;
using MileLio.Entities.Utils;
using System.Collections.Generic;
using System.Data.Objects;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Text.RegularExpressions;
using System;
using System.Data;

namespace MileLio.Common.BL
{
    // Clase para uso y dependencias de Replicacion

    public class ReplicationMgr : BLManager
    {
        /// <summary>
        /// Publication, publisher server and publisher database names are read from database
        /// configuration in the constructor and passed to REPLMERG as read.
        /// </summary>
        private string publicationName;
        /// <summary>
        ///  Datos del Subscriptor
        /// </summary>
        private string connectionStr;
        /// <summary>
        /// The server name comes from Context.GetServerName; the database, user and password are
        /// parsed from the context's connection string.
        /// </summary>
        private string SubscriberName, SubscriberDbName, SubscriberUserName, SubscriberPassword;
        /// <summary>
        /// Selects -SubscriberSecurityMode 1 when true and 0 otherwise.
        /// </summary>
        private bool SubscriberIntegratedSecurity;

        /// <summary>
        /// Datos del Publicador
        /// </summary>
        private string PublisherName, PublisherDbName, PublisherLogin, PublisherPassword;

        /// <summary>
        /// Read once when the type is initialised and shared by every instance; GetReplMergPath
        /// stores the first REPLMERG.EXE it finds here, so later lookups in the process reuse that
        /// path.
        /// </summary>
        private static string ReplMergPath = System.Configuration.ConfigurationManager.AppSettings["ReplMergPath"];

        /// <summary>
        /// Fills every field before any sync method can run, so problems show up at construction: a
        /// blank server name or a missing sync user or password parameter throws BusinessException,
        /// while an unreadable Integrated Security value only falls back to false.
        /// </summary>
        public ReplicationMgr(MileLioEntities context, Usuario callerUser, Empresa empresa, Sucursal sucursal)
            : base(context, callerUser, empresa, sucursal)
        {
            // The store connection string of the entity context; the subscriber database, user,
            // password and security mode are parsed from it below.
            connectionStr = ((ObjectContext)Context).Connection.ConnectionString;
            SubscriberName = Context.GetServerName();
            if (StringUtils.IsNullOrWhiteSpace(SubscriberName))
                throw new BusinessException("Error al Obtener el @@SERVERNAME", ExceptionType.BadRequest);
            SubscriberDbName = StringUtils.GetItemFromConnectionString(connectionStr, "Initial Catalog");

            SubscriberUserName = StringUtils.GetItemFromConnectionString(connectionStr, "User id");
            SubscriberPassword = StringUtils.GetItemFromConnectionString(connectionStr, "Password");
            string strIntegratedSec = StringUtils.GetItemFromConnectionString(connectionStr, "Integrated Security");
            try
            {
                // An empty value means false. "SSPI" and "yes" mean true; otherwise bool.Parse
                // accepts only "true" or "false" in any case, and other values throw and are handled below.
                SubscriberIntegratedSecurity = !StringUtils.IsNullOrWhiteSpace(strIntegratedSec) && (strIntegratedSec.Trim().Equals("SSPI", StringComparison.OrdinalIgnoreCase) || strIntegratedSec.Trim().Equals("yes", StringComparison.OrdinalIgnoreCase) || bool.Parse(strIntegratedSec));
            }
            catch (Exception exParseo)
            {
                // A bad value is reported to support by mail and treated as SQL authentication
                // instead of aborting construction.
                MailUtils.SendMailToSupport("Error al paresear integratedSec en ReplicationMgr. Valor: " + strIntegratedSec + ". Ex: " + exParseo.Message, "INFO: Error al paresear integratedSec en ReplicationMgr", true);
                SubscriberIntegratedSecurity = false;
            }

            publicationName = Context.GetConfigurationDBValue("PUBLICATION_NAME");
            PublisherName = Context.GetConfigurationDBValue("PUBLISHER_SERVER_NAME");
            PublisherDbName = Context.GetConfigurationDBValue("PUBLISHER_DB");

            // An empty user or password is replaced with the literal XXX, so -SubscriberLogin and
            // -SubscriberPassword are never passed blank.
            if (StringUtils.IsNullOrWhiteSpace(SubscriberUserName))
                SubscriberUserName = "XXX";
            if (StringUtils.IsNullOrWhiteSpace(SubscriberPassword))
                SubscriberPassword = "XXX";

            ConfiguracionCommonMgr confMgr = new ConfiguracionCommonMgr(Context, CallerUser, Empresa, Sucursal);
            // Parameters are read at branch level when a branch is set, otherwise at company
            // level; the cast lets the null-coalescing operator choose between the two entity
            // types.
            ParametroInst parUsrPublisher = confMgr.GetValorParametro(Sucursal ?? (ISTEntity)Empresa, ParametrosCodes.USUARIO_SINCRONIZACION, true);
            ParametroInst parPwdPublisher = confMgr.GetValorParametro(Sucursal ?? (ISTEntity)Empresa, ParametrosCodes.PASSWORD_SINCRONIZACION, true);

            if (parUsrPublisher == null || StringUtils.IsNullOrWhiteSpace(parUsrPublisher.GetString()))
                throw new BusinessException("No se definió el parámetro USUARIO_SINCRONIZACION en mileLio Manager", ExceptionType.NotFound);
            if (parPwdPublisher == null || StringUtils.IsNullOrWhiteSpace(parPwdPublisher.GetString()))
                throw new BusinessException("No se definió el parámetro PASSWORD_SINCRONIZACION en mileLio Manager", ExceptionType.NotFound);
            PublisherLogin = parUsrPublisher.GetString();
            PublisherPassword = parPwdPublisher.GetString();
        }

        /// <summary>
        /// Runs REPLMERG.EXE on the calling thread and returns only after it exits. The callback,
        /// if given, receives a header line and then each line of standard output as it is read.
        /// outputVervoseLevelComplete selects -OutputVerboseLevel 2 instead of 1.
        /// </summary>
        public void InvokeReplicationSyncAgentReplMerge(Action<string> ReplicationStatusCallBack, bool outputVervoseLevelComplete)
        {
            if (ReplicationStatusCallBack != null)
                ReplicationStatusCallBack("---------Sincronizando datos mileLio ---------");
            try
            {
                // Fixed agent options appended after the generated ones; they depend on no field
                // or argument.
                string extraOptions = "-Validate 0 -SubscriptionType 1  -ParallelUploadDownload 1 -LoginTimeOut 15 -QueryTimeOut 40 -DownloadGenerationsPerBatch 400 -UploadGenerationsPerBatch 200 ";
                // Placeholders {3}, {6} and {7} are reused, so the publisher server and its login
                // double as distributor and distributor login. Every text value goes through
                // QuoteArgument, while the security mode and verbose level are inserted bare; e.g.
                // integrated security with full verbosity yields -SubscriberSecurityMode 1
                // -OutputVerboseLevel 2.
                string arguments = string.Format("-Publication {0} -Publisher {1}  -Subscriber {2}  -Distributor {3}  -PublisherDB {4} -SubscriberDB {5} -DistributorLogin {6} -DistributorPassword {7} -DistributorSecurityMode  0 -PublisherLogin {6} -PublisherPassword {7} -PublisherSecurityMode  0   -SubscriberLogin {8} -SubscriberPassword {9} -SubscriberSecurityMode  {10} -OutputVerboseLevel {11} {12}",
                    QuoteArgument(publicationName),
                    QuoteArgument(PublisherName),
                    QuoteArgument(SubscriberName),
                    QuoteArgument(PublisherName),
                    QuoteArgument(PublisherDbName),
                    QuoteArgument(SubscriberDbName),
                    QuoteArgument(PublisherLogin),
                    QuoteArgument(PublisherPassword),
                    QuoteArgument(SubscriberUserName),
                    QuoteArgument(SubscriberPassword),
                    SubscriberIntegratedSecurity ? "1" : "0",
                    outputVervoseLevelComplete ? "2" : "1",
                    extraOptions);

                // Shell execution must be off for standard output to be redirected; no window is
                // created, and standard error is not redirected.
                Process replMergProcess = new Process
                {
                    StartInfo = new ProcessStartInfo
                    {
                        FileName = GetReplMergPath(),
                        Arguments = arguments,
                        UseShellExecute = false,
                        RedirectStandardOutput = true,
                        CreateNoWindow = true
                    }
                };
                replMergProcess.Start();
                // Output is drained until the stream closes before waiting for exit, so the child
                // cannot stall on a full output pipe while this thread waits; the callback
                // therefore runs while REPLMERG is still working.
                while (!replMergProcess.StandardOutput.EndOfStream)
                {
                    string line = replMergProcess.StandardOutput.ReadLine();
                    if (ReplicationStatusCallBack != null)
                        ReplicationStatusCallBack(line);
                }
                replMergProcess.WaitForExit();
                // A non-zero exit code counts as failure; this exception, like any error from
                // starting or reading the process, is caught below and becomes the inner exception
                // of the outer ApplicationException.
                if (replMergProcess.ExitCode != 0)
                    throw new ApplicationException("REPLMERG.EXE finalizó con código " + replMergProcess.ExitCode.ToString());
            }
            catch (Exception ex)
            {
                throw new ApplicationException("La subscripción no pudo ser sincronizada. ", ex);
            }
        }

        /// <summary>
        /// Sends pending electronic invoices through the given signer and reports counts before and
        /// after. It then checks certificate and CAE alerts and may request CAE ranges. Only a
        /// failure of EnvioFacturasPendientes or of the header callback propagates, wrapped in
        /// ApplicationException.
        /// </summary>
        public void SincronizarCFE(Action<string> ReplicationStatusCallBack, IFirmadorElectronico firmador)
        {
            try
            {
                if (ReplicationStatusCallBack != null)
                    ReplicationStatusCallBack("---------Sincronizando Comprobantes FACTURACION Electrónica---------");
                int pendientesAntes = 0;
                try
                {
                    pendientesAntes = firmador.GetCantidadFacturasPendientes(ReplicationStatusCallBack, true);
                    if (ReplicationStatusCallBack != null)
                        ReplicationStatusCallBack("Comprobantes pendientes para sincronización: " + pendientesAntes.ToString());
                }
                catch (Exception exPendientes)
                {
                    if (ReplicationStatusCallBack != null)
                    {
                        ReplicationStatusCallBack("**** No se pudo obtener la cantidad de comprobantes pendientes para sincronizar **** ");
                        ReplicationStatusCallBack("        " + exPendientes.Message);
                    }
                }

                firmador.EnvioFacturasPendientes(ReplicationStatusCallBack);

                // Everything after sending runs in its own try, whose catch discards any error, so
                // a failing after-count, alert or CAE request never fails the synchronization.
                try
                {
                    int pendientesDespues = firmador.GetCantidadFacturasPendientes(ReplicationStatusCallBack, false);
                    // Difference of the two counts, e.g. 12 before and 3 after gives 9; if the
                    // first count failed, pendientesAntes is still 0 and the result is minus what
                    // remains, e.g. -3.
                    int sincronizados = pendientesAntes - pendientesDespues;
                    if (ReplicationStatusCallBack != null)
                        ReplicationStatusCallBack("Comprobantes sinronizados: " + sincronizados.ToString());

                    firmador.MostrarAlertaCertificados(ReplicationStatusCallBack);
                    List<EstadoCAE> estadosCAE = firmador.MostrarAlertaCAEs(ReplicationStatusCallBack);
                    // Ranges are requested only when the alerts returned a list and the signer
                    // handles CAE ranges per installation. Each alerted CFE type is sent with 0 as
                    // the second tuple item, under the company's tax registration number.
                    if (estadosCAE != null && firmador.FirmadorRangoCAEsPorInstalacion())
                        firmador.SolicitarCAES(estadosCAE.Select(x => new Tuple<int, int>((int)x.TipoCFE, 0)).ToList(), Empresa.NroRegImpositivo, ReplicationStatusCallBack);
                }
                catch (Exception)
                {
                }
            }
            catch (Exception ex)
            {
                throw new ApplicationException("No se ha podido sincronizar con el servidor de Facturación Electrónica. ", ex);
            }
        }

        /// <summary>
        /// Reads the latest merge status of the subscription from this context's database and
        /// throws BusinessException when no row matches.
        /// </summary>
        public MyMergeSessionStatus GetLastMergeSessionStatus()
        {
            // Only rows with recgen NULL and Status 1 qualify; the CASE maps codes 0 to 6 to text,
            // and any other code or a NULL status gives a NULL description.
            string query = @"
             SELECT TOP 1      [last_sync_date]      ,[last_sync_status]      ,[last_sync_summary] , 
            case last_sync_status 
            when 0 then 'All jobs are waiting to start.'
            when 1 then 'One or more jobs are starting.'
            when 2 then 'All jobs have executed successfully.'
            when 3 then 'At least one job is executing.'
            when 4 then 'All jobs are scheduled and idle.'
            when 5 then 'At least one job is attempting to execute after a previous failure.'
            when 6 then 'At least one job has failed to execute successfully.'
            end last_sync_status_desc
            FROM sysmergesubscriptions where recgen is null and Status=1";
            DataTable result = Context.ExecuteQuery(query);
            if (result.Rows.Count < 1)
                throw new BusinessException("No hay información de la subscripción", ExceptionType.BadRequest);
            DataRow row = result.Rows[0];
            // Field<T> with nullable types turns database NULLs into null, so any of the four
            // properties may be null.
            return new MyMergeSessionStatus
            {
                LastSyncDate = row.Field<DateTime?>("last_sync_date"),
                LastSyncStatus = row.Field<int?>("last_sync_status"),
                LastSyncSummary = row.Field<string>("last_sync_summary"),
                LastSyncStatusDesc = row.Field<string>("last_sync_status_desc")
            };
        }

        /// <summary>
        /// Returns the configured path when it is not blank. Otherwise it probes fixed install
        /// locations, covering English and Spanish Program Files names with and without (x86), from
        /// the highest-numbered version folder down, and caches the first that exists.
        /// </summary>
        private static string GetReplMergPath()
        {
            if (!StringUtils.IsNullOrWhiteSpace(ReplMergPath))
                return ReplMergPath;

            string[] candidatePaths = new string[]
            {
                "C:\\Program Files (x86)\\Microsoft SQL Server\\150\\COM\\REPLMERG.EXE",
                "C:\\Program Files\\Microsoft SQL Server\\150\\COM\\REPLMERG.EXE",
                "C:\\Archivos de Programa\\Microsoft SQL Server\\150\\COM\\REPLMERG.EXE",
                "C:\\Archivos de Programa (x86)\\Microsoft SQL Server\\150\\COM\\REPLMERG.EXE",
                "C:\\Program Files (x86)\\Microsoft SQL Server\\140\\COM\\REPLMERG.EXE",
                "C:\\Program Files\\Microsoft SQL Server\\140\\COM\\REPLMERG.EXE",
                "C:\\Archivos de Programa\\Microsoft SQL Server\\140\\COM\\REPLMERG.EXE",
                "C:\\Archivos de Programa (x86)\\Microsoft SQL Server\\140\\COM\\REPLMERG.EXE",
                "C:\\Program Files (x86)\\Microsoft SQL Server\\130\\COM\\REPLMERG.EXE",
                "C:\\Program Files\\Microsoft SQL Server\\130\\COM\\REPLMERG.EXE",
                "C:\\Archivos de Programa\\Microsoft SQL Server\\130\\COM\\REPLMERG.EXE",
                "C:\\Archivos de Programa (x86)\\Microsoft SQL Server\\130\\COM\\REPLMERG.EXE",
                "C:\\Program Files (x86)\\Microsoft SQL Server\\120\\COM\\REPLMERG.EXE",
                "C:\\Program Files\\Microsoft SQL Server\\120\\COM\\REPLMERG.EXE",
                "C:\\Archivos de Programa\\Microsoft SQL Server\\120\\COM\\REPLMERG.EXE",
                "C:\\Archivos de Programa (x86)\\Microsoft SQL Server\\120\\COM\\REPLMERG.EXE",
                "C:\\Program Files (x86)\\Microsoft SQL Server\\110\\COM\\REPLMERG.EXE",
                "C:\\Program Files\\Microsoft SQL Server\\110\\COM\\REPLMERG.EXE",
                "C:\\Archivos de Programa\\Microsoft SQL Server\\110\\COM\\REPLMERG.EXE",
                "C:\\Archivos de Programa (x86)\\Microsoft SQL Server\\110\\COM\\REPLMERG.EXE",
                "C:\\Program Files (x86)\\Microsoft SQL Server\\100\\COM\\REPLMERG.EXE",
                "C:\\Program Files\\Microsoft SQL Server\\100\\COM\\REPLMERG.EXE",
                "C:\\Archivos de Programa\\Microsoft SQL Server\\100\\COM\\REPLMERG.EXE",
                "C:\\Archivos de Programa (x86)\\Microsoft SQL Server\\100\\COM\\REPLMERG.EXE"
            };
            for (int i = 0; i < candidatePaths.Length; i++)
            {
                if (File.Exists(candidatePaths[i]))
                {
                    ReplMergPath = candidatePaths[i];
                    break;
                }
            }
            // The path is still null here only when no configuration value was set and no
            // candidate exists.
            if (ReplMergPath == null)
                throw new BusinessException("No se encontró la ruta de REPLMERG.EXE", ExceptionType.BadRequest);
            return ReplMergPath;
        }

        /// <summary>
        /// Wraps a value in double quotes for a Windows command line. Backslashes before a quote
        /// are doubled and the quote is escaped, and trailing backslashes are doubled so they do
        /// not escape the closing quote. E.g. a\"b becomes "a\\\"b", C:\dir\ becomes "C:\dir\\",
        /// and null becomes "".
        /// </summary>
        private static string QuoteArgument(string value)
        {
            string escaped = Regex.Replace(value ?? string.Empty, @"(\\*)""", @"$1$1\""");
            escaped = Regex.Replace(escaped, @"(\\+)$", @"$1$1");
            return "\"" + escaped + "\"";
        }
    }
}
