// Stand-in for Microsoft SQL Server (a TDS server over PostgreSQL), used because SQL Server can't run here.
// One client connection: PRELOGIN, LOGIN7, then SQL batches, RPCs, transaction requests and attentions, answered in
// TDS 7.4 tokens. All MARS sessions of the connection share its one PostgreSQL session and transaction.
using System;
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.Configuration;
using System.IO;
using System.Net.Sockets;
using System.Text;
using System.Threading;
using Npgsql;

namespace SqlServerStandIn
{
    partial class Session
    {
        /// <summary>
        /// Answers TDS requests from one PostgreSQL session instead of a SQL Server engine; the
        /// notes below mark where its answers differ.
        /// </summary>
        const byte PRELOGIN = 0x12, LOGIN7 = 0x10, SQLBATCH = 0x01, RPC = 0x03, TM = 0x0E, ATTENTION = 0x06, BULKLOAD = 0x07, REPLY = 0x04;

        readonly object gate = new object();    // one request at a time on the PostgreSQL session
        readonly BlockingCollection<TdsMessage> requests = new BlockingCollection<TdsMessage>();
        readonly object running = new object();
        NpgsqlCommand runningCommand;
        Channel runningChannel;
        NpgsqlConnection pg;
        string database;
        bool marsAsked;

        bool inTran;
        long tranId;
        int rowCount, lastError;
        string scopeIdentity = "NULL";
        bool noCount;

        Catalog Cat => Catalog.Get(pg, database);

        public void Serve(TcpClient client)
        {
            using (client)
            {
                var stream = client.GetStream();
                var plain = new PlainChannel(stream);
                // Requests run on a worker, so that an attention read meanwhile can cancel the running statement.
                new Thread(() =>
                {
                    try { foreach (var m in requests.GetConsumingEnumerable()) Handle(m, plain); }
                    catch (Exception e) { Program.Log("connection: " + e); }
                }) { IsBackground = true }.Start();
                try
                {
                    while (true)
                    {
                        var h = plain.ReadHeader();
                        if (h == null) break;
                        if (h[0] == 0x53)
                        {   // MARS: from here on everything comes in SMP packets
                            new SmpMux(stream, ses => new Thread(() => Worker(ses)) { IsBackground = true }.Start(), Attention).Run(h);
                            break;
                        }
                        var m = plain.Read(h);
                        if (m == null) break;
                        if (m.Type == ATTENTION) Attention(plain);
                        requests.Add(m);
                    }
                }
                catch (Exception e) { Program.Log("connection: " + e); }
                finally
                {
                    requests.CompleteAdding();
                    lock (gate) { try { pg?.Dispose(); } catch { } pg = null; }
                }
            }
        }

        /// <summary>Cancels the statement running for this channel; the ATTENTION message itself is answered in turn.</summary>
        void Attention(Channel ch)
        {
            lock (running)
                if (runningCommand != null && runningChannel == ch)
                    try { runningCommand.Cancel(); } catch (Exception e) { Program.Log("cancel: " + e.Message); }
        }

        void Worker(SmpSession ses)
        {
            try
            {
                TdsMessage m;
                while ((m = ses.Read()) != null) Handle(m, ses);
            }
            catch (Exception e) { Program.Log("session: " + e); }
        }

        void Handle(TdsMessage m, Channel ch)
        {
            byte[] reply;
            switch (m.Type)
            {
                case PRELOGIN: reply = PreLogin(m.Data); break;
                case LOGIN7: reply = Login(m.Data); break;
                case ATTENTION: reply = new TdsWriter().Byte(0xFD).UShort(0x20).UShort(0).Long(0).ToArray(); break;
                case SQLBATCH: case RPC: case TM: case BULKLOAD:
                    lock (gate)
                    {
                        runningChannel = ch;
                        if ((m.Status & 0x08) != 0) Reset();
                        var rq = new Request(this);
                        try
                        {
                            if (m.Type == SQLBATCH) Batch(m.Data, rq);
                            else if (m.Type == RPC) Rpc(m.Data, rq);
                            else if (m.Type == BULKLOAD) BulkLoad(m.Data, rq);
                            else Transaction(m.Data, rq);
                        }
                        catch (Exception e) when (!(e is IOException))
                        {
                            Program.Log("request: " + e);
                            // Exceptions other than IOException become user error 50000 with the
                            // exception text, not SQL Server's own error numbers.
                            rq.Error(50000, 16, e.Message);
                            rq.Done(0xFD, 0x02, 0, 0);
                        }
                        finally { rq.DropTemp(); }
                        reply = rq.W.ToArray();
                    }
                    break;
                default:
                    return;
            }
            ch.Write(REPLY, reply);
        }

        // ------------------------------------------------------------------ login

        byte[] PreLogin(byte[] d)
        {
            var r = new TdsReader(d);
            while (r.Peek() != 0xFF)
            {
                byte tok = r.Byte();
                int off = (r.Byte() << 8) | r.Byte();
                int len = (r.Byte() << 8) | r.Byte();
                if (tok == 0x04 && len > 0) marsAsked = d[off] == 1;
            }
            // SQL Server can negotiate TLS; this reply always says encryption is not supported and
            // reports a fixed version.
            var opts = new List<(byte, byte[])>
            {
                (0x00, new byte[] { 11, 0, 0x0B, 0xB8, 0, 0 }),     // version 11.0.3000
                (0x01, new byte[] { 0x02 }),                         // encryption not supported
                (0x02, new byte[] { 0x00 }),
                (0x03, new byte[4]),
                (0x04, new byte[] { (byte)(marsAsked ? 1 : 0) }),
            };
            var w = new TdsWriter();
            int pos = opts.Count * 5 + 1;
            foreach (var (tok, val) in opts)
            {
                w.Byte(tok).Byte(pos >> 8).Byte(pos).Byte(val.Length >> 8).Byte(val.Length);
                pos += val.Length;
            }
            w.Byte(0xFF);
            foreach (var (_, val) in opts) w.Bytes(val);
            return w.ToArray();
        }

        byte[] Login(byte[] d)
        {
            var r = new TdsReader(d);
            string Field(int at)
            {
                int off = BitConverter.ToUInt16(d, at), len = BitConverter.ToUInt16(d, at + 2);
                return Encoding.Unicode.GetString(d, off, len * 2);
            }
            // Only the database name is read from LOGIN7: user name and password are never
            // checked, unlike SQL Server, and an empty name opens a fixed database rather than the
            // login's default.
            string db = Field(68);
            if (db == "") db = "MileLio";
            var w = new TdsWriter();
            lock (gate)
            {
                try
                {
                    var csb = new NpgsqlConnectionStringBuilder(ConfigurationManager.AppSettings["PostgreSQL"]) { Database = db };
                    pg = new NpgsqlConnection(csb.ConnectionString);
                    pg.Open();
                    using (var cmd = new NpgsqlCommand("SET search_path = dbo, public", pg)) cmd.ExecuteNonQuery();
                    database = db;
                }
                catch (Exception e)
                {
                    Program.Log("login: " + e.Message);
                    var rq = new Request(this);
                    rq.Error(4060, 11, $"Cannot open database \"{db}\" requested by the login. The login failed. ({e.Message})");
                    rq.Done(0xFD, 0x02, 0, 0);
                    return rq.W.ToArray();
                }
            }
            EnvChange(w, 1, Unicode(db), Unicode("master"), true);
            EnvChange(w, 7, TdsType.DefaultCollation, new byte[0], false);
            var ack = new TdsWriter();
            ack.Byte(1).Bytes(new byte[] { 0x74, 0x00, 0x00, 0x04 }).BVarChar("Microsoft SQL Server").Bytes(new byte[] { 11, 0, 0x0B, 0xB8 });
            var a = ack.ToArray();
            w.Byte(0xAD).UShort(a.Length).Bytes(a);
            w.Byte(0xFD).UShort(0).UShort(0).Long(0);
            return w.ToArray();
        }

        static byte[] Unicode(string s) => Encoding.Unicode.GetBytes(s);

        /// <summary>ENVCHANGE token; unicode = B_VARCHAR values (length in chars), else B_VARBYTE.</summary>
        static void EnvChange(TdsWriter w, int type, byte[] nv, byte[] ov, bool unicode)
        {
            int div = unicode ? 2 : 1;
            w.Byte(0xE3).UShort(1 + 1 + nv.Length + 1 + ov.Length).Byte(type)
             .Byte(nv.Length / div).Bytes(nv).Byte(ov.Length / div).Bytes(ov);
        }

        /// <summary>Pooled reuse: roll back what the previous user left open and forget session settings.</summary>
        void Reset()
        {
            // A SQL Server connection reset also drops temporary tables and restores SET options;
            // here only the open transaction and these fields are reset.
            if (inTran) { Pg("ROLLBACK"); inTran = false; }
            noCount = false;
            rowCount = lastError = 0;
            scopeIdentity = "NULL";
        }

        void Pg(string sql)
        {
            using (var cmd = new NpgsqlCommand(sql, pg)) cmd.ExecuteNonQuery();
        }

        // ------------------------------------------------------------------ requests

        static int SkipAllHeaders(TdsReader r)
        {
            int total = r.Int();
            r.Pos += total - 4;
            return total;
        }

        void Batch(byte[] d, Request rq)
        {
            var r = new TdsReader(d);
            SkipAllHeaders(r);
            string sql = r.Unicode((d.Length - r.Pos) / 2);
            RunBatch(sql, rq);
            rq.Done(0xFD, rq.HadError ? 0x02 : 0x00, 0xC1, 0);
        }

        void Transaction(byte[] d, Request rq)
        {
            var r = new TdsReader(d);
            SkipAllHeaders(r);
            int type = r.UShort();
            switch (type)
            {
                case 5: BeginTran(rq, r.Byte()); break;
                case 7: EndTran(rq, true); break;
                case 8: EndTran(rq, false); break;
                case 9: Pg("SAVEPOINT " + Rewriter.Quote("tds_" + r.BVarChar())); break;
            }
            rq.Done(0xFD, rq.HadError ? 0x02 : 0, 0, 0);
        }

        void BeginTran(Request rq, int isolation)
        {
            if (inTran) return;
            // READ UNCOMMITTED and "no change" become READ COMMITTED, and SNAPSHOT becomes
            // PostgreSQL's REPEATABLE READ.
            string level = isolation == 4 ? "SERIALIZABLE" : isolation == 3 || isolation == 5 ? "REPEATABLE READ" : "READ COMMITTED";
            Pg("BEGIN ISOLATION LEVEL " + level);
            inTran = true;
            tranId++;
            EnvChange(rq.W, 8, BitConverter.GetBytes(tranId), new byte[0], false);
        }

        void EndTran(Request rq, bool commit)
        {
            if (!inTran)
            {
                rq.Error(commit ? 3902 : 3903, 16, $"The {(commit ? "COMMIT" : "ROLLBACK")} TRANSACTION request has no corresponding BEGIN TRANSACTION.");
                return;
            }
            inTran = false;
            // The request's transaction name is not read, so a rollback ends the whole transaction
            // rather than returning to a savepoint as SQL Server does.
            Pg(commit ? "COMMIT" : "ROLLBACK");
            EnvChange(rq.W, commit ? 9 : 10, new byte[0], BitConverter.GetBytes(tranId), false);
        }
    }
}
