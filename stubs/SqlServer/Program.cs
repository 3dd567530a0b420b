// Stand-in for Microsoft SQL Server (a TDS server over PostgreSQL), used because SQL Server can't run here.
// Listens on 127.0.0.1 (port from App.config) and serves each client connection on its own thread.
using System;
using System.Configuration;
using System.Net;
using System.Net.Sockets;
using System.Threading;

namespace SqlServerStandIn
{
    static class Program
    {
        static readonly object logLock = new object();
        /// <summary>SQLSERVER_STANDIN_TRACE=1 logs every statement as sent to PostgreSQL (standin.log).</summary>
        public static readonly bool Trace = Environment.GetEnvironmentVariable("SQLSERVER_STANDIN_TRACE") == "1";

        static void Main(string[] args)
        {
            int port = int.Parse(ConfigurationManager.AppSettings["Port"] ?? "14330");
            var listener = new TcpListener(IPAddress.Loopback, port);
            listener.Start();
            Log($"SQL Server stand-in listening on 127.0.0.1:{port}");
            while (true)
            {
                var client = listener.AcceptTcpClient();
                client.NoDelay = true;
                new Thread(() => new Session().Serve(client)) { IsBackground = true }.Start();
            }
        }

        public static void Log(string s)
        {
            lock (logLock) Console.Error.WriteLine(DateTime.Now.ToString("HH:mm:ss.fff") + " " + s);
        }
    }
}
