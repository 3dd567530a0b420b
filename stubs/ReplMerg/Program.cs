// Stand-in for SQL Server's merge replication agent (REPLMERG.EXE), the program ReplicationMgr runs with the
// publication, publisher, subscriber and their logins as "-Name value" arguments, which can't be had here. There is no
// replication here: both databases are served by the SQL Server stand-in (setting "Servidor"). It logs in to the
// publisher's and the subscriber's databases with the logins it was given and records the session in the subscriber's
// sysmergesubscriptions (the row of its server and database, status 1 = active; recgen null), which
// ReplicationMgr.GetLastMergeSessionStatus reads back: last sync now, status 2 (all done) or, when a database can't be
// reached, 6 (failed) with the error as summary. It writes its progress to standard output (ReplicationMgr hands each
// line to the caller) and ends with 0, or 1 on failure.
using System;
using System.Collections.Generic;
using System.Configuration;
using System.Data.SqlClient;

namespace ReplMerg
{
    public static class Program
    {
        public static int Main(string[] args)
        {
            var a = new Dictionary<string, string>(StringComparer.OrdinalIgnoreCase);
            for (int i = 0; i + 1 < args.Length; i += 2)
                if (args[i].StartsWith("-")) a[args[i].Substring(1)] = args[i + 1];
            string Arg(string name) => a.TryGetValue(name, out var v) ? v : "";

            Console.WriteLine("Agente de mezcla: publicación {0} de {1}.{2} para {3}.{4}", Arg("Publication"), Arg("Publisher"), Arg("PublisherDB"),
                Arg("Subscriber"), Arg("SubscriberDB"));
            int estado = 2;
            string resumen;
            try
            {
                using (var publicador = Conectar(Arg("PublisherDB"), Arg("PublisherLogin"), Arg("PublisherPassword")))
                    Console.WriteLine("Conectado al publicador {0}", publicador.Database);
                resumen = "Merge completed: publication " + Arg("Publication") + " up to date";
            }
            catch (Exception ex)
            {
                estado = 6;
                resumen = "The merge process could not connect to the Publisher: " + ex.Message;
            }
            using (var suscriptor = Conectar(Arg("SubscriberDB"), Arg("SubscriberLogin"), Arg("SubscriberPassword")))
            {
                var cmd = new SqlCommand("UPDATE sysmergesubscriptions SET last_sync_date = @fecha, last_sync_status = @estado, last_sync_summary = @resumen " +
                    "WHERE subscriber_server = @servidor AND db_name = @base AND status = 1 AND recgen IS NULL", suscriptor);
                cmd.Parameters.AddWithValue("@fecha", DateTime.Now);
                cmd.Parameters.AddWithValue("@estado", estado);
                cmd.Parameters.AddWithValue("@resumen", resumen.Length > 128 ? resumen.Substring(0, 128) : resumen);
                cmd.Parameters.AddWithValue("@servidor", Arg("Subscriber"));
                cmd.Parameters.AddWithValue("@base", Arg("SubscriberDB"));
                if (cmd.ExecuteNonQuery() == 0)
                {
                    cmd.CommandText = "INSERT INTO sysmergesubscriptions (subscriber_server, db_name, subscriber_type, status, last_sync_date, last_sync_status, " +
                        "last_sync_summary) VALUES (@servidor, @base, 1, 1, @fecha, @estado, @resumen)";
                    cmd.ExecuteNonQuery();
                }
            }
            Console.WriteLine(resumen);
            return estado == 2 ? 0 : 1;
        }

        static SqlConnection Conectar(string database, string login, string password)
        {
            var cs = new SqlConnectionStringBuilder { DataSource = ConfigurationManager.AppSettings["Servidor"], InitialCatalog = database, UserID = login,
                Password = password, Encrypt = false, ConnectTimeout = 15 };
            var cn = new SqlConnection(cs.ConnectionString);
            cn.Open();
            return cn;
        }
    }
}
