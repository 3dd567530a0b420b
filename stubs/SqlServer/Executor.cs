// Stand-in for Microsoft SQL Server (a TDS server over PostgreSQL), used because SQL Server can't run here.
// Runs a T-SQL batch statement by statement on PostgreSQL: variables, IF/ELSE, transactions in the text, @@ROWCOUNT,
// SCOPE_IDENTITY() and @@ERROR kept here; each statement's results are read whole, then written as TDS tokens.
using System;
using System.Collections.Generic;
using System.Linq;
using Npgsql;
using NpgsqlTypes;

namespace SqlServerStandIn
{
    class Var
    {
        public string Name;
        public TdsType Type;            // as the client declared it (RPC), for RETURNVALUE
        public string PgType;           // as DECLARE declared it
        public object Value = DBNull.Value;
        public bool Output;
        public int Ordinal;
    }

    class Request
    {
        public readonly TdsWriter W = new TdsWriter();
        public bool InProc, HadError, Aborted, Returned, Browse;     // Browse: SET NO_BROWSETABLE ON (key information asked)
        public readonly Dictionary<string, Var> Vars = new Dictionary<string, Var>(StringComparer.OrdinalIgnoreCase);
        public readonly RewriteContext Rx = new RewriteContext();
        public readonly List<string> Temp = new List<string>();
        readonly Session s;

        public Request(Session s) { this.s = s; }

        public void Done(int token, int status, int curcmd, long count)
        {
            W.Byte(token).UShort(status).UShort(curcmd).Long(count);
        }

        /// <summary>DONE (DONEINPROC inside an RPC) after one statement.</summary>
        public void StatementDone(int curcmd, long count, bool withCount, bool error = false)
        {
            Done(InProc ? 0xFF : 0xFD, 0x01 | (withCount ? 0x10 : 0) | (error ? 0x02 : 0), curcmd, withCount ? count : 0);
        }

        public void Error(int number, int cls, string msg, int line = 1)
        {
            HadError = true;
            var e = new TdsWriter();
            e.Int(number).Byte(1).Byte(cls).USVarChar(msg).BVarChar(Environment.MachineName).BVarChar("").Int(line);
            var b = e.ToArray();
            W.Byte(0xAA).UShort(b.Length).Bytes(b);
        }

        public void DropTemp() => s.DropTemp(this);
    }

    partial class Session
    {
        internal void DropTemp(Request rq)
        {
            foreach (var t in rq.Temp)
                try { Pg("DROP TABLE IF EXISTS " + t); } catch (Exception e) { Program.Log("drop " + t + ": " + e.Message); }
        }

        void Prepare(Request rq)
        {
            rq.Rx.Cat = Cat;
            rq.Rx.SysValue = SysValue;
        }

        string SysValue(string name)
        {
            switch (name)
            {
                case "@@ROWCOUNT": return rowCount.ToString();
                case "@@ERROR": return lastError.ToString();
                // Gives at most 1, while SQL Server's @@TRANCOUNT rises with each nested BEGIN
                // TRANSACTION.
                case "@@TRANCOUNT": return inTran ? "1" : "0";
                // Both @@IDENTITY and SCOPE_IDENTITY() read the same kept value here, while SQL
                // Server's @@IDENTITY also counts identity values that triggers insert outside the
                // current scope.
                case "@@IDENTITY": case "SCOPE_IDENTITY": return scopeIdentity == "NULL" ? "CAST(NULL AS numeric(38,0))" : $"CAST({scopeIdentity} AS numeric(38,0))";
                case "@@SERVERNAME": return "'" + Environment.MachineName.Replace("'", "''") + "'";
                case "@@SPID": return "pg_backend_pid()";
                case "@@VERSION": return "'Microsoft SQL Server stand-in over ' || version()";
                // Fixed at -1 in this stub, while SQL Server gives 0 after a successful FETCH.
                case "@@FETCH_STATUS": return "-1";
                // Any other system variable reads as NULL here, including ones SQL Server defines,
                // such as @@DATEFIRST or @@LANGUAGE.
                default: return "NULL";
            }
        }

        internal void RunBatch(string sql, Request rq)
        {
            Prepare(rq);
            List<Stmt> stmts;
            try { stmts = Parser.Parse(Lexer.Lex(sql)); }
            catch (Exception e) { rq.Error(102, 15, "Incorrect syntax: " + e.Message); return; }
            foreach (var st in stmts)
            {
                if (rq.Aborted || rq.Returned) break;
                Exec(st, rq);
            }
        }

        void Exec(Stmt st, Request rq)
        {
            if (rq.Aborted || rq.Returned) return;
            switch (st)
            {
                case SqlStmt s:
                    if (s.Toks.Count > 0) RunStatement(s.Toks, rq);
                    break;
                case IfStmt i:
                    {
                        var v = Scalar(Wrap(new[] { "SELECT", "CASE", "WHEN" }, i.Cond, new[] { "THEN", "1", "ELSE", "0", "END" }), rq);
                        if (rq.Aborted) return;
                        if (!(v is DBNull) && Convert.ToInt32(v) == 1) { if (i.Then != null) Exec(i.Then, rq); }
                        else if (i.Else != null) Exec(i.Else, rq);
                        break;
                    }
                case BlockStmt b:
                    foreach (var x in b.Body) Exec(x, rq);
                    break;
                // SAVE TRANSACTION reaches here as "save" and does nothing. A ROLLBACK that names
                // a savepoint rolls back the whole transaction, because the parser drops the name.
                // SQL Server sets the savepoint and rolls back only to it.
                case TranStmt t:
                    if (t.Op == "begin") BeginTran(rq, 2);
                    else if (t.Op == "commit") EndTran(rq, true);
                    else if (t.Op == "rollback") EndTran(rq, false);
                    break;
                case DeclareStmt d:
                    foreach (var (name, type, init) in d.Vars)
                    {
                        var v = new Var { Name = name, PgType = Rewriter.MapType(type) };
                        // A second DECLARE of the same name replaces the variable here, while SQL
                        // Server rejects it as already declared.
                        rq.Vars[name] = v;
                        if (init != null) v.Value = Scalar(Wrap(new[] { "SELECT" }, init, new string[0]), rq);
                    }
                    break;
                case SetVarStmt sv:
                    {
                        // This leaves rowCount as the last statement set it, while in SQL Server a
                        // simple assignment sets @@ROWCOUNT to 1.
                        var val = Scalar(Wrap(new[] { "SELECT" }, sv.Expr, new string[0]), rq);
                        if (rq.Vars.TryGetValue(sv.Var, out var v)) v.Value = val;
                        else { rq.Error(137, 15, $"Must declare the scalar variable \"{sv.Var}\"."); rq.Aborted = true; }
                        break;
                    }
                // Only NOCOUNT, FMTONLY and NO_BROWSETABLE take effect here, and other options are
                // accepted and ignored. So SET XACT_ABORT ON does not make an error roll back the
                // transaction as it does in SQL Server. SET @v += 1 also lands here, because the
                // lexer has no += operator, and it changes nothing.
                case SetOptionStmt so:
                    if (so.Toks.Count >= 2 && so.Toks[0].Is("nocount")) noCount = so.Toks[1].Is("on");
                    if (so.Toks.Count >= 2 && so.Toks[0].Is("fmtonly")) rq.Rx.FmtOnly = so.Toks[1].Is("on");
                    if (so.Toks.Count >= 2 && so.Toks[0].Is("no_browsetable")) rq.Browse = so.Toks[1].Is("on");
                    break;
                case ExecStmt ex:
                    ExecText(ex.Toks, rq);
                    break;
                case ReturnStmt _:
                    rq.Returned = true;
                    break;
            }
        }

        static List<Token> Wrap(string[] before, List<Token> mid, string[] after)
        {
            var r = before.Select(w => new Token(w == "(" ? Tk.Op : Tk.Word, w)).ToList();
            r.Add(new Token(Tk.Op, "("));
            r.AddRange(mid);
            r.Add(new Token(Tk.Op, ")"));
            r.AddRange(after.Select(w => new Token(char.IsDigit(w[0]) ? Tk.Num : Tk.Word, w)));
            return r;
        }

        /// <summary>Value of a one-value SELECT (IF conditions, SET, DECLARE ... =).</summary>
        object Scalar(List<Token> toks, Request rq)
        {
            var rw = Rewriter.Rewrite(toks, rq.Rx);
            object result = DBNull.Value;
            Guarded(rq, () =>
            {
                Query(rw, rq, out var cols, out var rows, out _);
                if (rows.Count > 0) result = rows[0][0];
            });
            return result;
        }

        /// <summary>Runs fn inside a savepoint when a transaction is open, so that a failure leaves it usable.</summary>
        bool Guarded(Request rq, Action fn)
        {
            bool sp = inTran;
            try
            {
                if (sp) Pg("SAVEPOINT tds_stmt");
                fn();
                if (sp && inTran) Pg("RELEASE SAVEPOINT tds_stmt");
                lastError = 0;
                return true;
            }
            catch (PostgresException e)
            {
                if (sp && inTran) Pg("ROLLBACK TO SAVEPOINT tds_stmt; RELEASE SAVEPOINT tds_stmt");
                int number = ErrorNumber(e.SqlState);
                rq.Error(number, 16, Message(e), 1);
                lastError = number;
                rowCount = 0;
                if (e.SqlState.StartsWith("42") || e.SqlState == "0A000") rq.Aborted = true;
                return false;
            }
            catch (Exception e) when (e is NpgsqlException || e is InvalidCastException || e is FormatException || e is OverflowException || e is NotSupportedException)
            {
                if (sp && inTran && pg.FullState == System.Data.ConnectionState.Open) Pg("ROLLBACK TO SAVEPOINT tds_stmt; RELEASE SAVEPOINT tds_stmt");
                rq.Error(50000, 16, e.Message);
                lastError = 50000;
                rq.Aborted = true;
                return false;
            }
        }

        /// <summary>
        /// SQL Server's text for a duplicate key (callers tell a primary key violation by it), else PostgreSQL's.
        /// </summary>
        static string Message(PostgresException e)
        {
            if (e.SqlState == "23505" && e.ConstraintName != null)
                return string.Format("Violation of {0} constraint '{1}'. Cannot insert duplicate key in object 'dbo.{2}'. The duplicate key value is ({3}).",
                    e.ConstraintName.StartsWith("PK_") ? "PRIMARY KEY" : "UNIQUE KEY", e.ConstraintName, e.TableName,
                    System.Text.RegularExpressions.Regex.Match(e.Detail ?? "", @"=\((.*)\) already exists").Groups[1].Value);
            return e.MessageText + (e.Detail != null ? " " + e.Detail : "");
        }

        static int ErrorNumber(string state)
        {
            switch (state)
            {
                case "23505": return 2627;     // unique key
                case "23503": return 547;      // foreign key
                case "23502": return 515;      // null into not null
                case "23514": return 547;      // check
                case "42P01": return 208;      // invalid object name
                case "42703": return 207;      // invalid column name
                case "42883": return 4121;     // function
                case "42601": return 102;      // syntax
                case "22012": return 8134;     // divide by zero
                case "22001": return 8152;     // string truncated
                case "22003": return 8115;     // overflow
                case "40001": case "40P01": return 1205;
                default: return 50000;
            }
        }

        void RunStatement(List<Token> toks, Request rq)
        {
            if (toks.Count > 2 && toks[0].Is("insert") && toks[1].Is("bulk")) { InsertBulk(toks, rq); return; }
            Rewritten rw;
            try { rw = Rewriter.Rewrite(toks, rq.Rx); }
            catch (Exception e) { rq.Error(102, 15, "Incorrect syntax near '" + string.Join(" ", toks.Take(3)) + "': " + e.Message); rq.Aborted = true; return; }
            RunRewritten(rw, rq);
        }

        void RunRewritten(Rewritten rw, Request rq, bool sendRows = true)
        {
            bool ok = Guarded(rq, () =>
            {
                Query(rw, rq, out var cols, out var rows, out int affected);
                if (cols != null && rw.IdentityColumn != null)
                {
                    if (rows.Count > 0) scopeIdentity = Convert.ToString(rows[rows.Count - 1][0], System.Globalization.CultureInfo.InvariantCulture);
                    rowCount = rows.Count;
                    rq.StatementDone(rw.CurCmd, rows.Count, !noCount);
                }
                else if (cols != null && rw.AssignVars != null)
                {
                    if (rows.Count > 0)
                        for (int i = 0; i < rw.AssignVars.Count && i < cols.Count; i++)
                            if (rq.Vars.TryGetValue(rw.AssignVars[i], out var v)) v.Value = rows[rows.Count - 1][i];
                    rowCount = rows.Count;
                    rq.StatementDone(0xC1, rows.Count, !noCount);
                }
                else if (cols != null)
                {
                    if (sendRows) WriteResult(rq, cols, rows, TinyintAliases(rw.Sql));
                    rowCount = rows.Count;
                    rq.StatementDone(0xC1, rows.Count, !noCount);
                }
                else
                {
                    rowCount = Math.Max(affected, 0);
                    rq.StatementDone(rw.CurCmd, rowCount, affected >= 0 && !noCount);
                }
            });
            if (rw.Ddl) Catalog.Invalidate(database);
            if (!ok)
            {
                rq.StatementDone(rw.CurCmd, 0, false, true);
                Prepare(rq);
            }
        }

        /// <summary>Runs rewritten SQL with the variables it names; reads all rows (null cols when it returns none).</summary>
        void Query(Rewritten rw, Request rq, out List<Npgsql.Schema.NpgsqlDbColumn> cols, out List<object[]> rows, out int affected)
        {
            cols = null;
            rows = new List<object[]>();
            if (Program.Trace) Program.Log("sql: " + rw.Sql);
            using (var cmd = new NpgsqlCommand(rw.Sql, pg))
            {
                cmd.CommandTimeout = 0;
                foreach (var name in rw.Vars)
                {
                    if (!rq.Vars.TryGetValue(name, out var v))
                        throw new PostgresException($"Must declare the scalar variable \"{name}\".", "ERROR", "ERROR", "42704");
                    var p = Parameter(v);
                    // PostgreSQL can't type a parameter from IS [NOT] NULL alone: a string variable tested that way is text.
                    if (p.NpgsqlDbType == NpgsqlDbType.Unknown && System.Text.RegularExpressions.Regex.IsMatch(rw.Sql,
                            System.Text.RegularExpressions.Regex.Escape(Rewriter.VarName(name)) + @"\s+IS\s+(NOT\s+)?NULL", System.Text.RegularExpressions.RegexOptions.IgnoreCase))
                        p.NpgsqlDbType = NpgsqlDbType.Text;
                    cmd.Parameters.Add(p);
                }
                lock (running) runningCommand = cmd;
                try
                {
                    // KeyInfo: the columns' base table and key, for browse mode
                    using (var r = cmd.ExecuteReader(rq.Browse ? System.Data.CommandBehavior.KeyInfo : System.Data.CommandBehavior.Default))
                    {
                        if (r.FieldCount > 0)
                        {
                            cols = r.GetColumnSchema().ToList();
                            while (r.Read())
                            {
                                var row = new object[r.FieldCount];
                                r.GetValues(row);
                                rows.Add(row);
                            }
                        }
                        affected = r.RecordsAffected;
                    }
                }
                finally { lock (running) runningCommand = null; }
            }
        }

        /// <summary>
        /// A column of a UNION has no table, so PostgreSQL gives a domain column its base type: an alias of a tinyint
        /// column by name ("q"."col" AS "alias", as EF writes them) keeps tinyint.
        /// </summary>
        Dictionary<string, string> TinyintAliases(string sql)
        {
            Dictionary<string, string> d = null;
            foreach (System.Text.RegularExpressions.Match m in System.Text.RegularExpressions.Regex.Matches(sql, "\"(\\w+)\" AS \"(\\w+)\"",
                System.Text.RegularExpressions.RegexOptions.IgnoreCase))
                if (Cat.DomainByName.TryGetValue(m.Groups[1].Value, out var dom) && dom != null && dom.EndsWith("tinyint"))
                    (d = d ?? new Dictionary<string, string>(StringComparer.OrdinalIgnoreCase))[m.Groups[2].Value] = dom;
            return d;
        }

        static NpgsqlParameter Parameter(Var v)
        {
            var p = new NpgsqlParameter(Rewriter.VarName(v.Name).Substring(1), DbType(v)) { Value = v.Value ?? DBNull.Value };
            if (p.NpgsqlDbType == NpgsqlDbType.Smallint && v.Value is byte b) p.Value = (short)b;
            else if (v.Value != null && !(v.Value is DBNull))
                switch (p.NpgsqlDbType)
                {
                    case NpgsqlDbType.Integer: p.Value = Convert.ToInt32(v.Value); break;
                    case NpgsqlDbType.Bigint: p.Value = Convert.ToInt64(v.Value); break;
                    case NpgsqlDbType.Smallint: p.Value = Convert.ToInt16(v.Value); break;
                    case NpgsqlDbType.Numeric: p.Value = Convert.ToDecimal(v.Value); break;
                    case NpgsqlDbType.Double: p.Value = Convert.ToDouble(v.Value); break;
                    case NpgsqlDbType.Boolean: p.Value = v.Value is bool ? v.Value : Convert.ToInt64(v.Value) != 0; break;
                    case NpgsqlDbType.Text: p.Value = Convert.ToString(v.Value, System.Globalization.CultureInfo.InvariantCulture); break;
                }
            return p;
        }

        static NpgsqlDbType DbType(Var v)
        {
            if (v.Type != null)
            {
                switch (v.Type.Id)
                {
                    case TdsType.INTN: return v.Type.MaxLen == 8 ? NpgsqlDbType.Bigint : v.Type.MaxLen == 4 ? NpgsqlDbType.Integer : NpgsqlDbType.Smallint;
                    case TdsType.INT1: case TdsType.INT2: return NpgsqlDbType.Smallint;
                    case TdsType.INT4: return NpgsqlDbType.Integer;
                    case TdsType.INT8: return NpgsqlDbType.Bigint;
                    case TdsType.BIT: case TdsType.BITN: return NpgsqlDbType.Boolean;
                    case TdsType.FLT4: case TdsType.FLT8: case TdsType.FLTN: return NpgsqlDbType.Double;
                    case TdsType.MONEY: case TdsType.MONEY4: case TdsType.MONEYN: case TdsType.DECIMALN: case TdsType.NUMERICN: return NpgsqlDbType.Numeric;
                    case TdsType.GUID: return NpgsqlDbType.Uuid;
                    case TdsType.DATEN: return NpgsqlDbType.Date;
                    case TdsType.TIMEN: return NpgsqlDbType.Time;
                    case TdsType.DATETIME: case TdsType.DATETIM4: case TdsType.DATETIMN: case TdsType.DATETIME2N: case TdsType.DATETIMEOFFSETN: return NpgsqlDbType.Timestamp;
                    case TdsType.BIGVARBIN: case TdsType.BIGBINARY: case TdsType.IMAGE: return NpgsqlDbType.Bytea;
                    default: return NpgsqlDbType.Unknown;      // strings: typed by where they are used, as SQL Server converts them
                }
            }
            string t = v.PgType ?? "text";
            if (t == "integer") return NpgsqlDbType.Integer;
            if (t == "bigint") return NpgsqlDbType.Bigint;
            if (t == "smallint") return NpgsqlDbType.Smallint;
            if (t == "boolean") return NpgsqlDbType.Boolean;
            if (t.StartsWith("numeric")) return NpgsqlDbType.Numeric;
            if (t == "double precision" || t == "real") return NpgsqlDbType.Double;
            if (t.StartsWith("timestamp")) return NpgsqlDbType.Timestamp;
            if (t == "date") return NpgsqlDbType.Date;
            if (t == "uuid") return NpgsqlDbType.Uuid;
            if (t == "bytea") return NpgsqlDbType.Bytea;
            return NpgsqlDbType.Text;
        }

        // ------------------------------------------------------------------ result sets

        /// <param name="domains">declared dbo domain per column name, for columns no table describes (function results)</param>
        void WriteResult(Request rq, List<Npgsql.Schema.NpgsqlDbColumn> cols, List<object[]> rows, Dictionary<string, string> domains = null)
        {
            var types = new TdsType[cols.Count];
            var w = rq.W;
            w.Byte(0x81).UShort(cols.Count);
            for (int i = 0; i < cols.Count; i++)
            {
                types[i] = ColumnType(cols[i], rows, i, domains != null && domains.TryGetValue(cols[i].ColumnName, out var dom) ? dom : null);
                bool identity = cols[i].TableOID != 0 && Cat.IdentityAttributes.Contains((cols[i].TableOID, cols[i].ColumnAttributeNumber ?? 0));
                // A table's columns as SQL Server marks them updatable (usUpdateable 2, 0x08); identity, row version and
                // expressions read-only.
                bool updatable = cols[i].TableOID != 0 && !identity && types[i].Id != TdsType.BIGBINARY;
                w.Int(types[i].Id == TdsType.BIGBINARY ? 0x50 : 0).UShort(identity ? 0x0011 : updatable ? 0x0009 : 0x0001);
                types[i].WriteTypeInfo(w);
                string name = cols[i].ColumnName;
                w.BVarChar(name == "?column?" ? "" : name);
            }
            if (rq.Browse) BrowseInfo(w, cols);
            foreach (var row in rows)
            {
                w.Byte(0xD1);
                for (int i = 0; i < types.Length; i++) types[i].WriteValue(w, row[i]);
            }
        }

        /// <summary>TABNAME and COLINFO: each column's table and whether it is part of the primary key.</summary>
        static void BrowseInfo(TdsWriter w, List<Npgsql.Schema.NpgsqlDbColumn> cols)
        {
            var tables = cols.Where(c => c.TableOID != 0).Select(c => c.BaseTableName).Distinct().ToList();
            var t = new TdsWriter();
            foreach (var name in tables) t.Byte(1).USVarChar(name);
            var a = t.ToArray();
            w.Byte(0xA4).UShort(a.Length).Bytes(a);
            var ci = new TdsWriter();
            for (int i = 0; i < cols.Count; i++)
            {
                var c = cols[i];
                ci.Byte(i + 1).Byte(c.TableOID == 0 ? 0 : tables.IndexOf(c.BaseTableName) + 1)
                  .Byte((c.TableOID == 0 ? 0x04 : 0) | (c.IsKey == true ? 0x08 : 0));
            }
            var b = ci.ToArray();
            w.Byte(0xA5).UShort(b.Length).Bytes(b);
        }

        TdsType ColumnType(Npgsql.Schema.NpgsqlDbColumn c, List<object[]> rows, int i, string domain)
        {
            uint table = c.TableOID;
            short att = c.ColumnAttributeNumber ?? 0;
            if (domain != null || (table != 0 && Cat.Domains.TryGetValue((table, att), out domain)))
            {
                domain = domain.Substring(domain.LastIndexOf('.') + 1);
                if (domain == "tinyint") return TdsType.Int(1);
                if (domain == "rowversion") return new TdsType { Id = TdsType.BIGBINARY, MaxLen = 8 };
            }
            if (table != 0 && Cat.ByAttribute.TryGetValue((table, att), out var col))
            {   // string columns of tables: nvarchar(n) or nvarchar(max) as declared, also when no row says it
                if (col.Type == "text" || col.Type == "citext") return TdsType.NVarChar(true);
                if (col.Type.StartsWith("character varying(") && int.TryParse(col.Type.Substring(18).TrimEnd(')'), out int n) && n <= 4000)
                    return new TdsType { Id = TdsType.NVARCHAR, MaxLen = 2 * n };
            }
            switch (c.TypeOID)
            {
                case 16: return new TdsType { Id = TdsType.BITN, MaxLen = 1 };
                case 20: case 26: return TdsType.Int(8);
                case 21: return TdsType.Int(2);
                case 23: return TdsType.Int(4);
                case 700: return new TdsType { Id = TdsType.FLTN, MaxLen = 4 };
                case 701: return new TdsType { Id = TdsType.FLTN, MaxLen = 8 };
                case 790: return new TdsType { Id = TdsType.MONEYN, MaxLen = 8 };
                case 1700:
                    {
                        if (c.NumericPrecision > 0) return TdsType.Decimal(c.NumericPrecision.Value, c.NumericScale ?? 0);
                        int ints = 1, scale = 0;
                        foreach (var row in rows)
                            if (row[i] is decimal d)
                            {
                                int sc = (decimal.GetBits(d)[3] >> 16) & 0xFF;
                                scale = Math.Max(scale, sc);
                                ints = Math.Max(ints, Math.Truncate(Math.Abs(d)).ToString(System.Globalization.CultureInfo.InvariantCulture).Length);
                            }
                        scale = Math.Min(scale, 38 - Math.Min(ints, 38));
                        return TdsType.Decimal(Math.Min(38, Math.Max(18, ints + scale)), scale);
                    }
                case 17: return TdsType.VarBinary(rows.Any(r => r[i] is byte[] b && b.Length > 8000));
                case 1082: return new TdsType { Id = TdsType.DATEN };
                case 1083: return new TdsType { Id = TdsType.TIMEN, Scale = 7 };
                case 1114: case 1184: return new TdsType { Id = TdsType.DATETIME2N, Scale = 7 };
                case 2950: return new TdsType { Id = TdsType.GUID, MaxLen = 16 };
                default: return TdsType.NVarChar(rows.Any(r => r[i] != null && !(r[i] is DBNull) && r[i].ToString().Length > 4000));
            }
        }
    }
}
