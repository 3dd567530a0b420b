using System;
using System.Configuration;
using System.Data;
using System.Data.Common;
using System.Diagnostics;
using System.IO;
using System.Reflection;

namespace MileLio.Commons.Utils
{
    /// <summary>
    /// Application-wide settings: which application runs, where its folders are, and whether this
    /// is a development or testing machine (appSettings ENTORNO = DESARROLLO or TESTING).
    /// </summary>
    public static class ApplicationHelper
    {
        public static bool EsPCDesarrollo()
        {
            return Debugger.IsAttached || "DESARROLLO".Equals(ConfigurationManager.AppSettings["ENTORNO"], StringComparison.OrdinalIgnoreCase);
        }

        public static bool EsPCDesarrolloOTesting()
        {
            return EsPCDesarrollo() || "TESTING".Equals(ConfigurationManager.AppSettings["ENTORNO"], StringComparison.OrdinalIgnoreCase);
        }

        public static ApplicationID GetCurrentApplication()
        {
            ApplicationID id;
            var name = Path.GetFileNameWithoutExtension((Assembly.GetEntryAssembly() ?? Assembly.GetExecutingAssembly()).Location);
            return Enum.TryParse(name, out id) ? id : ApplicationID.Unknown;
        }

        public static string GetApplicationClickOnceVersion()
        {
            return (Assembly.GetEntryAssembly() ?? Assembly.GetExecutingAssembly()).GetName().Version.ToString();
        }

        public static string GetLogsFolder()
        {
            return GetFolder("LogsFolder", "Logs");
        }

        public static string GetMailsToSendFolder()
        {
            return GetFolder("MailsToSendFolder", "MailsToSend");
        }

        /// <summary>
        /// Value of a key of the database's configuration table CONFIGURATION_DB (CLAVE, VALOR),
        /// null when the key is absent.
        /// </summary>
        public static string GetConfigDB(string key, DbConnection connection)
        {
            return Scalar(connection, "SELECT VALOR FROM CONFIGURATION_DB WHERE CLAVE = @clave", "@clave", key) as string;
        }

        public static void SetConfigDB(string key, string value, DbConnection connection)
        {
            if (Execute(connection, "UPDATE CONFIGURATION_DB SET VALOR = @valor WHERE CLAVE = @clave", "@clave", key, "@valor", value) == 0)
                Execute(connection, "INSERT INTO CONFIGURATION_DB (CLAVE, VALOR) VALUES (@clave, @valor)", "@clave", key, "@valor", value);
        }

        /// <summary>
        /// Property of a branch's point of sale (idPos null: of the branch). With recursivo, a key
        /// the point of sale lacks is read from its branch, and one the branch lacks from the
        /// rows of no branch.
        /// </summary>
        public static string GetPropiedadSucursal(string key, long? idSucursal, long? idPos, bool recursivo, DbConnection connection)
        {
            var valor = Scalar(connection, "SELECT Valor FROM Propiedades_Sucursal WHERE Clave = @clave AND "
                + (idSucursal == null ? "ID_SUCURSAL IS NULL" : "ID_SUCURSAL = @suc") + " AND " + (idPos == null ? "ID_POS IS NULL" : "ID_POS = @pos"),
                "@clave", key, "@suc", idSucursal, "@pos", idPos) as string;
            if (valor != null || !recursivo || (idSucursal == null && idPos == null))
                return valor;
            return GetPropiedadSucursal(key, idPos == null ? null : idSucursal, null, true, connection);
        }

        public static void SavePropiedadSucursal(string key, string value, long? idSucursal, long? idPos, DbConnection connection)
        {
            string where = " WHERE Clave = @clave AND " + (idSucursal == null ? "ID_SUCURSAL IS NULL" : "ID_SUCURSAL = @suc") + " AND " + (idPos == null ? "ID_POS IS NULL" : "ID_POS = @pos");
            if (Execute(connection, "UPDATE Propiedades_Sucursal SET Valor = @valor" + where, "@clave", key, "@valor", value, "@suc", idSucursal, "@pos", idPos) == 0)
                Execute(connection, "INSERT INTO Propiedades_Sucursal (ID_SUCURSAL, ID_POS, Clave, Valor, EDITABLE_USUARIO) VALUES (@suc, @pos, @clave, @valor, 1)",
                    "@clave", key, "@valor", value, "@suc", idSucursal, "@pos", idPos);
        }

        /// <summary>
        /// Writes an entry to the audit log table AUDIT_LOG, with the time, machine and Windows user
        /// (customWinUsr when given).
        /// </summary>
        public static void AuditLog(string auditType, long? idEmpresa, long? idSucursal, long? idPos, string observaciones, DbConnection connection,
            string dato4 = null, string dato1 = null, string dato2 = null, string customWinUsr = null)
        {
            Execute(connection, "INSERT INTO AUDIT_LOG (AUDIT_TYPE, FECHA, ID_EMPRESA, ID_SUCURSAL, ID_POS, OBSERVACIONES, DATO1, DATO2, DATO4, MAQUINA, WIN_USR) "
                + "VALUES (@tipo, @fecha, @emp, @suc, @pos, @obs, @d1, @d2, @d4, @maq, @usr)",
                "@tipo", auditType, "@fecha", DateTime.Now, "@emp", idEmpresa, "@suc", idSucursal, "@pos", idPos, "@obs", observaciones,
                "@d1", dato1, "@d2", dato2, "@d4", dato4, "@maq", Environment.MachineName, "@usr", customWinUsr ?? Environment.UserDomainName + "\\" + Environment.UserName);
        }

        private static object Scalar(DbConnection connection, string sql, params object[] parameters)
        {
            using (var cmd = Command(connection, sql, parameters))
            {
                var value = cmd.ExecuteScalar();
                return value == DBNull.Value ? null : value;
            }
        }

        public static int Execute(DbConnection connection, string sql, params object[] parameters)
        {
            using (var cmd = Command(connection, sql, parameters))
                return cmd.ExecuteNonQuery();
        }

        /// <summary>
        /// A command on the store connection (under an EF context's EntityConnection), opened when
        /// closed, in the connection's open transaction if any; parameters come as name, value pairs.
        /// </summary>
        public static DbCommand Command(DbConnection connection, string sql, params object[] parameters)
        {
            if (connection.State != ConnectionState.Open)
                connection.Open();
            connection = (connection as System.Data.EntityClient.EntityConnection)?.StoreConnection ?? connection;
            var cmd = connection.CreateCommand();
            cmd.CommandText = sql;
            // Inside the caller's (or the context's) open transaction SqlClient refuses a command that is not in it (as
            // ExecuteQuery, the transaction is found through the connection's internals).
            const BindingFlags internals = BindingFlags.Instance | BindingFlags.NonPublic;
            object inner = connection.GetType().GetProperty("InnerConnection", internals)?.GetValue(connection, null);
            object tx = inner?.GetType().GetProperty("CurrentTransaction", internals)?.GetValue(inner, null);
            cmd.Transaction = tx?.GetType().GetProperty("Parent", internals)?.GetValue(tx, null) as DbTransaction;
            for (int i = 0; i < parameters.Length; i += 2)
            {
                var p = cmd.CreateParameter();
                p.ParameterName = (string)parameters[i];
                p.Value = parameters[i + 1] ?? DBNull.Value;
                cmd.Parameters.Add(p);
            }
            return cmd;
        }

        private static string GetFolder(string setting, string defaultName)
        {
            var folder = ConfigurationManager.AppSettings[setting] ?? Path.Combine(AppDomain.CurrentDomain.BaseDirectory, defaultName);
            Directory.CreateDirectory(folder);
            return folder;
        }
    }
}
