// Stand-in for Microsoft SQL Server (a TDS server over PostgreSQL), used because SQL Server can't run here.
// RPC requests (sp_executesql with typed parameters, procedures by name), EXEC in text, table-valued parameters, and
// the system procedures the code runs (sp_spaceused, sp_MSforeachtable). A procedure is the PostgreSQL function of
// the same name in schema dbo; OUT/INOUT parameters come back as RETURNVALUE tokens, RETURNS TABLE rows as a result set.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using Npgsql;

namespace SqlServerStandIn
{
    class ProcArg
    {
        public string Name;             // parameter name without @, or null (positional)
        public List<Token> Expr;        // value expression
        public string OutVar;           // variable receiving an OUTPUT value
    }

    partial class Session
    {
        void Rpc(byte[] d, Request rq)
        {
            var r = new TdsReader(d);
            SkipAllHeaders(r);
            Prepare(rq);
            while (!r.AtEnd)
            {
                int nameLen = r.UShort();
                string name = null;
                int procId = 0;
                if (nameLen == 0xFFFF) procId = r.UShort();
                else name = r.Unicode(nameLen);
                r.UShort();                                         // option flags
                var ps = new List<Var>();
                while (!r.AtEnd && r.Peek() != 0xFF && r.Peek() != 0x80 && r.Peek() != 0xFE)
                {
                    string pn = r.BVarChar();
                    byte status = r.Byte();
                    var type = TdsType.ReadTypeInfo(r);
                    var v = new Var { Name = pn, Type = type, Output = (status & 1) != 0, Ordinal = ps.Count };
                    v.Value = type.ReadValue(r);
                    ps.Add(v);
                }
                rq.InProc = true;
                rq.Aborted = rq.Returned = false;
                bool errorBefore = rq.HadError;
                rq.HadError = false;
                string bare = name == null ? null : BareName(name);
                // Only procedure ID 10 (sp_executesql) is served here; any other ID, which SQL
                // Server maps to procedures such as sp_prepare, sp_execute and sp_prepexec,
                // becomes a lookup of a dbo function named sp_ followed by the number.
                if (procId == 10 || string.Equals(bare, "sp_executesql", StringComparison.OrdinalIgnoreCase))
                    ExecuteSql(ps, rq);
                else
                {
                    foreach (var p in ps) AddVar(rq, p);
                    var args = ps.Select(p => new ProcArg
                    {
                        Name = p.Name == "" ? null : p.Name.TrimStart('@'),
                        Expr = new List<Token> { new Token(Tk.Var, VarKey(p)) },
                        OutVar = p.Output ? VarKey(p) : null
                    }).ToList();
                    CallProcedure(bare ?? "sp_" + procId, args, rq, true);
                }
                foreach (var p in ps.Where(x => x.Output))
                {
                    var v = rq.Vars[VarKey(p)];
                    var w = rq.W;
                    w.Byte(0xAC).UShort(p.Ordinal).BVarChar(p.Name).Byte(0x01).Int(0).UShort(0x0001);
                    p.Type.WriteTypeInfo(w);
                    p.Type.WriteValue(w, v.Value);
                }
                // The RETURNSTATUS token always carries 0 here, whereas SQL Server sends the value
                // the procedure gave with RETURN.
                rq.W.Byte(0x79).Int(0);
                rq.Done(0xFE, rq.HadError ? 0x02 : 0x00, 0xE0, 0);
                rq.HadError |= errorBefore;
                if (!r.AtEnd) r.Byte();                             // batch separator
            }
        }

        static string VarKey(Var p) => p.Name == "" ? "@__p" + p.Ordinal : p.Name;

        void AddVar(Request rq, Var p)
        {
            var key = VarKey(p);
            var v = new Var { Name = key, Type = p.Type, Value = p.Value, Output = p.Output, Ordinal = p.Ordinal };
            if (p.Type.Id == TdsType.TVP)
            {
                v.Value = DBNull.Value;
                rq.Rx.TvpTables[key] = CreateTvp(rq, key, p.Type, (List<object[]>)p.Value);
            }
            rq.Vars[key] = v;
        }

        /// <summary>A table-valued parameter becomes a temporary table (columns from the dbo composite type of that name).</summary>
        string CreateTvp(Request rq, string key, TdsType type, List<object[]> rows)
        {
            string table = "pg_temp." + Rewriter.Quote("tvp_" + key.TrimStart('@'));
            List<string> names;
            if (Cat.TableTypes.TryGetValue(type.TvpTypeName, out var tt) && tt.Count == type.TvpColumns.Count) names = tt.Select(c => c.Name).ToList();
            else if (type.TvpColumns.Count == 1) names = new List<string> { "ID" };
            else names = type.TvpColumns.Select((c, i) => "C" + (i + 1)).ToList();
            var cols = type.TvpColumns.Select((c, i) => Rewriter.Quote(names[i]) + " " + Rewriter.MapType(Lexer.Lex(c.SqlName)));
            Pg($"DROP TABLE IF EXISTS {table}; CREATE TEMP TABLE {table} ({string.Join(", ", cols)})");
            rq.Temp.Add(table);
            if (rows.Count > 0)
                using (var imp = pg.BeginBinaryImport($"COPY {table} FROM STDIN (FORMAT BINARY)"))
                {
                    foreach (var row in rows)
                    {
                        imp.StartRow();
                        for (int i = 0; i < row.Length; i++)
                        {
                            var p = Parameter(new Var { Name = "x", Type = type.TvpColumns[i], Value = row[i] });
                            if (row[i] is DBNull) imp.WriteNull(); else imp.Write(p.Value, p.NpgsqlDbType);
                        }
                    }
                    imp.Complete();
                }
            return table;
        }

        /// <summary>sp_executesql: statement, declarations, then the declared variables.</summary>
        void ExecuteSql(List<Var> ps, Request rq)
        {
            if (ps.Count == 0) return;
            string sql = ps[0].Value as string ?? "";
            // The declaration string in the second parameter is never read here, so the variables
            // keep the types the RPC stream gave them; SQL Server parses it and checks the
            // supplied parameters against it.
            foreach (var p in ps.Skip(2)) AddVar(rq, p);
            RunBatch(sql, rq);
        }

        static string BareName(string name)
        {
            var parts = name.Split('.');
            return parts[parts.Length - 1].Trim('[', ']', '"');
        }

        /// <summary>EXEC [@ret =] proc [@p =] value [OUTPUT], ... in a batch.</summary>
        void ExecText(List<Token> t, Request rq)
        {
            int i = 0;
            if (t.Count > 2 && t[0].Kind == Tk.Var && t[1].IsOp("=")) i = 2;
            if (i < t.Count && t[i].Kind == Tk.Str)
            {   // EXEC ('sql text')
                RunBatch(t[i].Text, rq);
                return;
            }
            if (i < t.Count && t[i].IsOp("(")) { RunBatch(string.Concat(t.Skip(i + 1).Take(t.Count - i - 2).Where(x => x.Kind == Tk.Str).Select(x => x.Text)), rq); return; }
            string name = "";
            while (i < t.Count && (t[i].Kind == Tk.Word || t[i].Kind == Tk.QIdent || t[i].IsOp(".")))
            {
                name += t[i].IsOp(".") ? "." : t[i].Text;
                i++;
                if (i < t.Count && !t[i].IsOp(".") && !t[i - 1].IsOp(".")) break;
            }
            var args = new List<ProcArg>();
            foreach (var a in Lexer.Args(t, i, t.Count))
            {
                if (a.Count == 0) continue;
                var arg = new ProcArg();
                var e = a;
                if (e.Count > 2 && e[0].Kind == Tk.Var && e[1].IsOp("=")) { arg.Name = e[0].Text.TrimStart('@'); e = e.Skip(2).ToList(); }
                if (e.Count > 1 && (e.Last().Is("output") || e.Last().Is("out")))
                {
                    e = e.Take(e.Count - 1).ToList();
                    if (e.Count == 1 && e[0].Kind == Tk.Var) arg.OutVar = e[0].Text;
                }
                arg.Expr = e;
                args.Add(arg);
            }
            CallProcedure(BareName(name), args, rq, false);
        }

        void CallProcedure(string name, List<ProcArg> args, Request rq, bool rpc)
        {
            // sp_spaceused ignores any arguments here and always reports the whole dbo schema,
            // whereas SQL Server reports a single object when @objname is given.
            if (name.Equals("sp_spaceused", StringComparison.OrdinalIgnoreCase)) { SpaceUsed(rq); return; }
            if (name.StartsWith("sp_tablecollations", StringComparison.OrdinalIgnoreCase))
            {
                TableCollations(args.Count > 0 && args[0].Expr.Count == 1 ? args[0].Expr[0].Text : "", rq);
                return;
            }
            if (name.Equals("sp_MSforeachtable", StringComparison.OrdinalIgnoreCase))
            {
                var cmd = args.Count > 0 ? args[0].Expr : null;
                string text = cmd != null && cmd.Count == 1 && cmd[0].Kind == Tk.Str ? cmd[0].Text
                    : cmd != null && cmd.Count == 1 && cmd[0].Kind == Tk.Var && rq.Vars.TryGetValue(cmd[0].Text, out var cv) ? cv.Value as string : null;
                if (text == null) { rq.Error(201, 16, "Procedure sp_MSforeachtable expects parameter '@command1'."); return; }
                // Only base tables in schema dbo are visited and only @command1 is used; SQL
                // Server's procedure walks user tables in every schema and also takes @command2,
                // @command3, @replacechar and filter arguments.
                const string userTables = "select relname from pg_class where relnamespace = 'dbo'::regnamespace and relkind = 'r'";
                Query(new Rewritten { Sql = userTables }, rq, out _, out var tables, out _);    // user tables only, no views
                foreach (var table in tables)
                    RunBatch(text.Replace("?", "[dbo].[" + table[0] + "]"), rq);
                return;
            }
            if (!Cat.Functions.ContainsKey(name)) Catalog.Invalidate(database);      // made since the catalog was read?
            if (!Cat.Functions.TryGetValue(name, out var f))
            {
                rq.Error(2812, 16, $"Could not find stored procedure '{name}'.");
                rq.Aborted = true;
                return;
            }
            var ins = f.Args.Where(a => a.Mode == 'i' || a.Mode == 'b' || a.Mode == 'v').ToList();
            var outs = f.Args.Where(a => a.Mode == 'o' || a.Mode == 'b').ToList();
            var call = new List<Token>();
            int pos = 0;
            foreach (var a in args)
            {
                FuncArg fa = a.Name != null ? ins.FirstOrDefault(x => x.Name.Equals(a.Name, StringComparison.OrdinalIgnoreCase))
                                            : pos < ins.Count ? ins[pos++] : null;
                if (fa == null)
                {
                    if (a.Name != null && outs.Any(x => x.Name.Equals(a.Name, StringComparison.OrdinalIgnoreCase))) continue;  // pure OUTPUT
                    // A named argument that matches no parameter also gives error 8144 here; SQL
                    // Server gives 8145 and names the parameter.
                    rq.Error(8144, 16, $"Procedure or function {name} has too many arguments specified.");
                    rq.Aborted = true;
                    return;
                }
                if (call.Count > 0) call.Add(new Token(Tk.Op, ","));
                call.Add(new Token(Tk.Raw, Rewriter.Quote(fa.Name) + " => CAST"));
                call.Add(new Token(Tk.Op, "("));
                call.AddRange(a.Expr);
                call.Add(new Token(Tk.Raw, "AS " + fa.Type));
                call.Add(new Token(Tk.Op, ")"));
            }
            bool isVoid = f.ReturnType == "void" && !f.ReturnsSet;
            var toks = new List<Token> { new Token(Tk.Word, "SELECT"), new Token(Tk.Raw, isVoid ? "" : "* FROM"),
                new Token(Tk.Raw, "\"dbo\"." + Rewriter.Quote(f.Name)), new Token(Tk.Op, "(") };
            toks.AddRange(call);
            toks.Add(new Token(Tk.Op, ")"));
            var rw = Rewriter.Rewrite(toks, rq.Rx);
            Guarded(rq, () =>
            {
                Query(rw, rq, out var cols, out var rows, out int affected);
                if (cols == null || isVoid) { rq.StatementDone(0xC1, 0, false); return; }
                bool returnsRows = f.ReturnsSet || outs.Count == 0;
                if (returnsRows)
                {
                    WriteResult(rq, cols, rows, f.Args.Where(x => x.Mode == 't').ToDictionary(x => x.Name, x => x.Type, StringComparer.OrdinalIgnoreCase));
                    rowCount = rows.Count;
                    rq.StatementDone(0xC1, rows.Count, !noCount);
                    return;
                }
                rq.StatementDone(0xC1, 0, false);
                if (rows.Count == 0) return;
                foreach (var a in args.Where(x => x.OutVar != null))
                {
                    string pn = a.Name ?? "";
                    int idx = cols.FindIndex(c => c.ColumnName.Equals(pn, StringComparison.OrdinalIgnoreCase));
                    if (idx < 0 && outs.Count == 1 && cols.Count == 1) idx = 0;
                    if (idx >= 0 && rq.Vars.TryGetValue(a.OutVar, out var v)) v.Value = rows[0][idx];
                }
            });
        }

        void SpaceUsed(Request rq)
        {
            // Unallocated space and unused are fixed at zero here rather than measured as in SQL
            // Server.
            const string sql = @"select current_database() as database_name,
                    to_char(pg_database_size(current_database()) / 1048576.0, 'FM999999990.00') || ' MB' as database_size,
                    '0.00 MB' as ""unallocated space"";
                select (r + i) || ' KB' as reserved, r || ' KB' as data, i || ' KB' as index_size, '0 KB' as unused
                from (select (coalesce(sum(pg_table_size(c.oid)), 0) / 1024)::bigint as r, (coalesce(sum(pg_indexes_size(c.oid)), 0) / 1024)::bigint as i
                      from pg_class c join pg_namespace n on n.oid = c.relnamespace where n.nspname = 'dbo' and c.relkind = 'r') s";
            Guarded(rq, () =>
            {
                foreach (var q in sql.Split(';'))
                {
                    Query(new Rewritten { Sql = q }, rq, out var cols, out var rows, out _);
                    WriteResult(rq, cols, rows);
                    rq.StatementDone(0xC1, rows.Count, true);
                }
            });
        }
    }
}
