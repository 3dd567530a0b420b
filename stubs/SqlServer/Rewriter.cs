// Stand-in for Microsoft SQL Server (a TDS server over PostgreSQL), used because SQL Server can't run here.
// Rewrites one T-SQL statement into PostgreSQL's dialect: a token-level, paren-aware rewrite, not a parser.
// To teach the stand-in a new T-SQL shape, add a step to Rewrite() (statement shapes) or to Functions() (function
// calls and @@ values); what is simpler as a PostgreSQL function or operator goes in setup.sql.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using System.Text;

namespace SqlServerStandIn
{
    class RewriteContext
    {
        public Catalog Cat;
        public Dictionary<string, string> Spelling = new Dictionary<string, string>(StringComparer.OrdinalIgnoreCase);
        public Func<string, string> SysValue;           // @@ROWCOUNT, SCOPE_IDENTITY() ... as a PostgreSQL literal
        public Dictionary<string, string> TvpTables = new Dictionary<string, string>(StringComparer.OrdinalIgnoreCase);
        public bool FmtOnly;                            // SET FMTONLY ON: queries give their columns, no rows
    }

    class Rewritten
    {
        public string Sql;
        public byte CurCmd = 0xC1;          // DONE curcmd: C1 select, C3 insert, C4 delete, C5 update
        public string IdentityColumn;        // INSERT ... RETURNING this column, for SCOPE_IDENTITY()
        public List<string> AssignVars;      // SELECT @a = x, @b = y ...
        public bool Ddl;
        public List<string> Vars = new List<string>();   // variables the statement uses (lowercase, with @)
    }

    static class Rewriter
    {
        static readonly Dictionary<string, string> DateParts = new Dictionary<string, string>(StringComparer.OrdinalIgnoreCase)
        {
            ["yy"] = "year", ["yyyy"] = "year", ["year"] = "year", ["qq"] = "quarter", ["q"] = "quarter", ["quarter"] = "quarter",
            ["mm"] = "month", ["m"] = "month", ["month"] = "month", ["dy"] = "dayofyear", ["y"] = "dayofyear", ["dayofyear"] = "dayofyear",
            ["dd"] = "day", ["d"] = "day", ["day"] = "day", ["wk"] = "week", ["ww"] = "week", ["week"] = "week",
            ["dw"] = "weekday", ["w"] = "weekday", ["weekday"] = "weekday", ["hh"] = "hour", ["hour"] = "hour",
            ["mi"] = "minute", ["n"] = "minute", ["minute"] = "minute", ["ss"] = "second", ["s"] = "second", ["second"] = "second",
            ["ms"] = "millisecond", ["millisecond"] = "millisecond"
        };

        static Token Raw(string s) => new Token(Tk.Raw, s);
        static Token Op(string s) => new Token(Tk.Op, s);

        public static string Quote(string name) => "\"" + name.Replace("\"", "\"\"") + "\"";

        public static Rewritten Rewrite(List<Token> input, RewriteContext cx)
        {
            var t = new List<Token>(input);
            var res = new Rewritten();
            var head = t[0];
            if (head.Is("insert")) res.CurCmd = 0xC3;
            else if (head.Is("delete")) res.CurCmd = 0xC4;
            else if (head.Is("update")) res.CurCmd = 0xC5;
            res.Ddl = head.Is("create") || head.Is("drop") || head.Is("alter") || head.Is("truncate")
                || (head.Is("select") && t.Any(x => x.Is("into")));

            if (head.Is("select")) res.AssignVars = Assignments(t);
            if (head.Is("alter") && t.Count >= 6 && t[1].Is("index") && (t.Last().Is("rebuild") || t.Last().Is("reorganize")))
            {   // ALTER INDEX ALL ON x REBUILD -> REINDEX TABLE x
                int on = t.FindIndex(x => x.Is("on"));
                t = new[] { Raw("REINDEX"), Raw("TABLE") }.Concat(t.GetRange(on + 1, t.Count - on - 2)).ToList();
            }
            TableHints(t);
            Functions(t, cx);
            var aliases = Aliases(t, cx.Cat, out string target, out var tables);
            SumOfInts(t, cx.Cat, aliases, tables);
            Names(t, cx, aliases, tables);
            Top(t);
            Apply(t);
            if (cx.FmtOnly && head.Is("select") && TopLevel(t, 0, "limit") < 0) { t.Add(Raw("LIMIT")); t.Add(Raw("0")); }
            for (int i = 0; i < t.Count; i++)
            {
                if (t[i].Is("like") && !res.Ddl) t[i] = Raw("ILIKE");
                else if (t[i].Is("asc") && !res.Ddl) t[i] = Raw("ASC NULLS FIRST");      // SQL Server sorts NULL lowest
                else if (t[i].Is("desc") && !res.Ddl) t[i] = Raw("DESC NULLS LAST");
                else if (t[i].IsOp("+") && ((i > 0 && t[i - 1].Kind == Tk.Str) || (i + 1 < t.Count && t[i + 1].Kind == Tk.Str))) t[i] = Raw("||");
            }
            if (head.Is("delete") && t.Count > 1 && !t[1].Is("from"))
            {
                int from = TopLevel(t, 1, "from");
                if (from > 0) t.RemoveRange(1, from - 1);      // DELETE alias FROM table alias WHERE ...
                else t.Insert(1, Raw("FROM"));                 // DELETE table WHERE ...
            }
            if (head.Is("insert"))
            {
                if (!t[1].Is("into")) t.Insert(1, Raw("INTO"));
                if (target != null && cx.Cat.Identity.TryGetValue(target, out var idc) && TopLevel(t, 1, "returning") < 0)
                {
                    t.Add(Raw("RETURNING")); t.Add(Raw(Quote(idc)));
                    res.IdentityColumn = idc;
                }
            }
            res.Sql = Emit(t, res.Vars);
            return res;
        }

        static readonly HashSet<string> Hints = new HashSet<string>(StringComparer.OrdinalIgnoreCase)
        { "nolock", "readuncommitted", "readcommitted", "rowlock", "updlock", "holdlock", "readpast", "tablock", "tablockx",
          "xlock", "paglock", "serializable", "nowait", "index", "forceseek", "repeatableread" };

        /// <summary>Table hints WITH (NOLOCK ...) go: PostgreSQL's MVCC needs none.</summary>
        static void TableHints(List<Token> t)
        {
            for (int i = 0; i + 2 < t.Count; i++)
                if (t[i].Is("with") && t[i + 1].IsOp("(") && t[i + 2].Kind == Tk.Word && Hints.Contains(t[i + 2].Text))
                    t.RemoveRange(i, Lexer.Close(t, i + 1) - i + 1);
        }

        /// <summary>Index of a keyword at the top paren level, or -1.</summary>
        static int TopLevel(List<Token> t, int from, string word)
        {
            int d = 0;
            for (int j = from; j < t.Count; j++)
            {
                if (t[j].IsOp("(")) d++;
                else if (t[j].IsOp(")")) d--;
                else if (d == 0 && t[j].Is(word)) return j;
            }
            return -1;
        }

        /// <summary>SELECT @a = x, @b = y FROM ...: takes the targets out, leaving SELECT x, y FROM ...</summary>
        static List<string> Assignments(List<Token> t)
        {
            int i = 1;
            if (i < t.Count && t[i].Is("distinct")) i++;
            if (!(i + 1 < t.Count && t[i].Kind == Tk.Var && t[i + 1].IsOp("="))) return null;
            var vars = new List<string>();
            int d = 0;
            bool itemStart = true;
            for (int j = i; j < t.Count; j++)
            {
                if (t[j].IsOp("(")) d++;
                else if (t[j].IsOp(")")) d--;
                if (d == 0 && (t[j].Is("from") || t[j].Is("where") || t[j].Is("order") || t[j].Is("group"))) break;
                if (itemStart && t[j].Kind == Tk.Var && j + 1 < t.Count && t[j + 1].IsOp("="))
                {
                    vars.Add(t[j].Text);
                    t.RemoveRange(j, 2);
                    j--;
                    itemStart = false;
                    continue;
                }
                itemStart = d == 0 && t[j].IsOp(",");
            }
            return vars;
        }

        // ------------------------------------------------------------------ functions, types and @@ values

        static void Functions(List<Token> t, RewriteContext cx)
        {
            for (int i = 0; i < t.Count; i++)
            {
                var x = t[i];
                if (x.Kind == Tk.SysVar) { t[i] = Raw(cx.SysValue(x.Text.ToUpperInvariant())); continue; }
                if (x.Kind == Tk.Var && cx.TvpTables.TryGetValue(x.Text, out var tvp)) { t[i] = Raw(tvp); continue; }
                if (x.Kind != Tk.Word || i + 1 >= t.Count || !t[i + 1].IsOp("(")) continue;
                if (i > 0 && t[i - 1].IsOp(".")) continue;       // dbo.fn(...)
                int close = Lexer.Close(t, i + 1);
                string name = x.Text.ToLowerInvariant();
                switch (name)
                {
                    case "isnull": t[i] = Raw("coalesce"); break;
                    case "count_big": t[i] = Raw("count"); break;
                    case "replicate": t[i] = Raw("repeat"); break;
                    case "scope_identity":
                    case "ident_current":
                        t.RemoveRange(i, close - i + 1);
                        t.Insert(i, Raw(cx.SysValue("SCOPE_IDENTITY")));
                        break;
                    case "count":
                        close = WithOver(t, close);
                        t.Insert(close + 1, Op(")"));
                        t.Insert(close + 1, Raw("integer"));
                        t.Insert(close + 1, Raw("AS"));
                        t.Insert(i, Op("("));
                        t.Insert(i, Raw("CAST"));
                        i += 2;
                        t[i] = Raw("count");
                        break;
                    case "dateadd": case "datepart": case "datediff": case "datename":
                        t[i] = Raw(name);
                        if (t[i + 2].Kind == Tk.Word || t[i + 2].Kind == Tk.QIdent)
                            t[i + 2] = new Token(Tk.Str, DateParts.TryGetValue(t[i + 2].Text, out var p) ? p : t[i + 2].Text.ToLowerInvariant());
                        break;
                    case "cast":
                        {
                            t[i] = Raw("CAST");
                            int asAt = -1, d = 0;
                            for (int j = i + 2; j < close; j++)
                            {
                                if (t[j].IsOp("(")) d++; else if (t[j].IsOp(")")) d--;
                                else if (d == 0 && t[j].Is("as")) asAt = j;
                            }
                            if (asAt > 0)
                            {
                                var type = MapType(t.GetRange(asAt + 1, close - asAt - 1));
                                t.RemoveRange(asAt + 1, close - asAt - 1);
                                t.Insert(asAt + 1, Raw(type));
                            }
                            break;
                        }
                    case "convert":
                        {
                            var args = Lexer.Args(t, i + 2, close);
                            string type = MapType(args[0]);
                            var r = new List<Token>();
                            if (args.Count > 2 && (type.StartsWith("varchar") || type.StartsWith("char") || type == "text"))
                            {   // CAST(convert_style(x, style) AS varchar(n))
                                r.Add(Raw("CAST")); r.Add(Op("(")); r.Add(Raw("convert_style")); r.Add(Op("("));
                                r.AddRange(args[1]); r.Add(Op(",")); r.AddRange(args[2]); r.Add(Op(")"));
                                r.Add(Raw("AS")); r.Add(Raw(type)); r.Add(Op(")"));
                            }
                            else if (args.Count > 2 && (type.StartsWith("timestamp") || type == "date"))
                            {   // CAST(convert_parse(x, style) AS timestamp)
                                r.Add(Raw("CAST")); r.Add(Op("(")); r.Add(Raw("convert_parse")); r.Add(Op("("));
                                r.AddRange(args[1]); r.Add(Op(",")); r.AddRange(args[2]); r.Add(Op(")"));
                                r.Add(Raw("AS")); r.Add(Raw(type)); r.Add(Op(")"));
                            }
                            else
                            {
                                r.Add(Raw("CAST")); r.Add(Op("(")); r.AddRange(args[1]); r.Add(Raw("AS")); r.Add(Raw(type)); r.Add(Op(")"));
                            }
                            t.RemoveRange(i, close - i + 1);
                            t.InsertRange(i, r);
                            i--;        // the arguments may hold more calls
                            break;
                        }
                }
            }
        }

        /// <summary>A T-SQL type (tokens) as a PostgreSQL type name.</summary>
        public static string MapType(List<Token> type)
        {
            if (type.Count == 0) return "text";
            string name = type[0].Text.ToLowerInvariant();
            if (type.Count > 2 && type[1].IsOp(".")) { name = type[2].Text.ToLowerInvariant(); type = type.Skip(2).ToList(); }
            var args = type.Count > 1 && type[1].IsOp("(") ? string.Join(",", type.Skip(2).Where(x => !x.IsOp(")") && !x.IsOp(",")).Select(x => x.Text)) : "";
            bool max = args.Equals("max", StringComparison.OrdinalIgnoreCase);
            switch (name)
            {
                case "bit": return "boolean";
                case "tinyint": return "smallint";
                case "int": case "integer": return "integer";
                case "bigint": return "bigint";
                case "smallint": return "smallint";
                case "money": case "smallmoney": return "numeric(19,4)";
                case "decimal": case "numeric": case "dec": return args == "" ? "numeric(18,0)" : $"numeric({args})";
                case "float": return "double precision";
                case "real": return "real";
                case "datetime": case "datetime2": case "smalldatetime": return "timestamp";
                case "datetimeoffset": return "timestamptz";
                case "date": return "date";
                case "time": return "time";
                case "char": case "nchar": return max || args == "" ? "char(1)" : $"char({args})";
                case "varchar": case "nvarchar": return max ? "text" : args == "" ? "varchar(30)" : $"varchar({args})";
                case "text": case "ntext": case "sysname": case "xml": case "sql_variant": return "text";
                case "uniqueidentifier": return "uuid";
                case "varbinary": case "binary": case "image": case "timestamp": case "rowversion": return "bytea";
                default: return Quote(type[0].Text);       // a dbo domain or type
            }
        }

        // ------------------------------------------------------------------ names

        /// <summary>Table references and their aliases (alias -> table); the INSERT/UPDATE target.</summary>
        static Dictionary<string, string> Aliases(List<Token> t, Catalog cat, out string target, out HashSet<string> tables)
        {
            var map = new Dictionary<string, string>(StringComparer.OrdinalIgnoreCase);
            tables = new HashSet<string>(StringComparer.OrdinalIgnoreCase);
            target = null;
            for (int i = 0; i < t.Count; i++)
            {
                if (!t[i].IsName || (i + 1 < t.Count && (t[i + 1].IsOp(".") || (t[i + 1].IsOp("(") && !InsertTarget(t, i))))) continue;
                bool qualified = i >= 2 && t[i - 1].IsOp(".");
                if (qualified && !t[i - 2].Text.Equals("dbo", StringComparison.OrdinalIgnoreCase)) continue;
                if (!cat.Tables.TryGetValue(t[i].Text, out var table)) continue;
                int before = qualified ? i - 3 : i - 1;
                bool tableSpot = before >= 0 && (t[before].Is("from") || t[before].Is("join") || t[before].Is("into") || t[before].Is("update")
                    || t[before].Is("delete") || t[before].IsOp(",") || t[before].Is("table") || t[before].Is("apply"));
                if (!tableSpot && !qualified) continue;
                tables.Add(table);
                if (target == null && before >= 0 && (t[before].Is("into") || t[before].Is("update") || t[before].Is("insert"))) target = table;
                if (target == null && before == 0 && t[0].Is("insert")) target = table;
                int a = i + 1;
                if (a < t.Count && t[a].Is("as")) a++;
                if (a < t.Count && t[a].IsName && !(a + 1 < t.Count && (t[a + 1].IsOp(".") || t[a + 1].IsOp("("))))
                    map[t[a].Text] = table;
            }
            return map;
        }

        /// <summary>End of an aggregate call, including its OVER (...) window if it has one.</summary>
        static int WithOver(List<Token> t, int close)
        {
            return close + 2 < t.Count && t[close + 1].Is("over") && t[close + 2].IsOp("(") ? Lexer.Close(t, close + 2) : close;
        }

        /// <summary>The table of INSERT [INTO] [dbo.]t (columns ...), which a '(' follows like a call.</summary>
        static bool InsertTarget(List<Token> t, int i)
        {
            int b = i >= 2 && t[i - 1].IsOp(".") ? i - 3 : i - 1;
            return b >= 0 && (t[b].Is("into") || t[b].Is("insert"));
        }

        /// <summary>SUM over an int/smallint column gives int in SQL Server (bigint in PostgreSQL), over bigint a bigint (numeric).</summary>
        static void SumOfInts(List<Token> t, Catalog cat, Dictionary<string, string> aliases, HashSet<string> tables)
        {
            for (int i = 0; i + 3 < t.Count; i++)
            {
                if (!(t[i].Kind == Tk.Word && t[i].Text.Equals("sum", StringComparison.OrdinalIgnoreCase) && t[i + 1].IsOp("("))) continue;
                int close = Lexer.Close(t, i + 1);
                ColumnInfo col = null;
                if (close == i + 3) col = tables.Select(tb => cat.Column(tb, t[i + 2].Text)).FirstOrDefault(c => c != null);
                else if (close == i + 5 && t[i + 3].IsOp("."))
                    col = cat.Column(aliases.TryGetValue(t[i + 2].Text, out var tb) ? tb : t[i + 2].Text, t[i + 4].Text);
                if (col == null || !(col.Type == "integer" || col.Type == "smallint" || col.Type == "bigint" || col.Domain == "tinyint")) continue;
                close = WithOver(t, close);
                t.Insert(close + 1, Op(")")); t.Insert(close + 1, Raw(col.Type == "bigint" ? "bigint" : "integer")); t.Insert(close + 1, Raw("AS"));
                t.Insert(i, Op("(")); t.Insert(i, Raw("CAST"));
                i += 2;
            }
        }

        /// <summary>
        /// Brackets and bare names: catalog names come out quoted in the catalog's case; other names (aliases) quoted in
        /// the first spelling the batch used.
        /// </summary>
        static void Names(List<Token> t, RewriteContext cx, Dictionary<string, string> aliases, HashSet<string> tables)
        {
            var cat = cx.Cat;
            var orig = t.ToArray();         // qualifiers as written, before they are replaced
            for (int i = 0; i < t.Count; i++)
            {
                var x = t[i];
                if (!x.IsName) continue;
                bool call = i + 1 < t.Count && t[i + 1].IsOp("(") && !InsertTarget(t, i);
                bool qualifier = i + 1 < t.Count && t[i + 1].IsOp(".");
                string q = i >= 2 && t[i - 1].IsOp(".") ? orig[i - 2].Text : null;
                string name = x.Text;
                string outName = null;
                if (q != null && (q.Equals("sys", StringComparison.OrdinalIgnoreCase) || q.Equals("information_schema", StringComparison.OrdinalIgnoreCase)))
                    outName = name.ToLowerInvariant();
                else if (qualifier && (name.Equals("dbo", StringComparison.OrdinalIgnoreCase)))
                    outName = "\"dbo\"";
                else if (qualifier && (name.Equals("sys", StringComparison.OrdinalIgnoreCase) || name.Equals("information_schema", StringComparison.OrdinalIgnoreCase)))
                    outName = name.ToLowerInvariant();
                else if (call)
                {
                    if (cat.Functions.TryGetValue(name, out var f)) outName = Quote(f.Name);
                    else if (x.Kind == Tk.QIdent || q != null) outName = Quote(name);
                    else outName = name.ToLowerInvariant();
                }
                else if (q != null && q.Equals("dbo", StringComparison.OrdinalIgnoreCase))
                    outName = Quote(cat.Tables.TryGetValue(name, out var tb) ? tb : cat.Functions.TryGetValue(name, out var fn) ? fn.Name : name);
                else if (q != null)
                {
                    string table = aliases.TryGetValue(q, out var a) ? a : cat.Tables.TryGetValue(q, out var tq) ? tq : null;
                    var col = cat.Column(table, name);
                    outName = col != null ? Quote(col.Name) : ColumnOrAlias(name, cx, tables);
                }
                else
                {
                    var prev = i > 0 ? orig[i - 1] : null;
                    bool tableSpot = prev != null && (prev.Is("from") || prev.Is("join") || prev.Is("into") || prev.Is("update")
                        || prev.Is("delete") || prev.Is("table") || prev.Is("apply") || prev.Is("insert"));
                    if ((tableSpot || qualifier) && cat.Tables.TryGetValue(name, out var tb)) outName = Quote(tb);
                    else outName = ColumnOrAlias(name, cx, tables);
                }
                t[i] = Raw(outName);
            }
        }

        static string ColumnOrAlias(string name, RewriteContext cx, HashSet<string> tables)
        {
            foreach (var tb in tables)
            {
                var c = cx.Cat.Column(tb, name);
                if (c != null) return Quote(c.Name);
            }
            if (cx.Cat.AllColumns.TryGetValue(name, out var any)) return Quote(any);
            if (cx.Cat.Tables.TryGetValue(name, out var table)) return Quote(table);
            if (!cx.Spelling.TryGetValue(name, out var sp)) cx.Spelling[name] = sp = name;
            return Quote(sp);
        }

        // ------------------------------------------------------------------ TOP, APPLY

        /// <summary>SELECT [DISTINCT] TOP (n) ... -> SELECT [DISTINCT] ... LIMIT n, at the end of the same query level.</summary>
        static void Top(List<Token> t)
        {
            for (int i = t.Count - 1; i >= 0; i--)
            {
                if (!t[i].Is("select")) continue;
                int k = i + 1;
                if (k < t.Count && (t[k].Is("distinct") || t[k].Is("all"))) k++;
                if (k >= t.Count || !t[k].Is("top")) continue;
                List<Token> n;
                int end;
                if (t[k + 1].IsOp("(")) { end = Lexer.Close(t, k + 1); n = t.GetRange(k + 1, end - k); }
                else { end = k + 1; n = new List<Token> { t[k + 1] }; }
                int skip = end + 1;
                if (skip < t.Count && t[skip].Is("percent")) skip++;
                if (skip + 1 < t.Count && t[skip].Is("with") && t[skip + 1].Is("ties")) skip += 2;
                t.RemoveRange(k, skip - k);
                int d = 0, stop = t.Count;
                for (int j = i; j < t.Count; j++)
                {
                    if (t[j].IsOp("(")) d++;
                    else if (t[j].IsOp(")") && --d < 0) { stop = j; break; }
                }
                t.Insert(stop, Raw("LIMIT"));
                t.InsertRange(stop + 1, n);
            }
        }

        /// <summary>CROSS APPLY x a -> CROSS JOIN LATERAL x a; OUTER APPLY x a -> LEFT JOIN LATERAL x a ON true.</summary>
        static void Apply(List<Token> t)
        {
            for (int i = 0; i + 1 < t.Count; i++)
            {
                if (!t[i + 1].Is("apply") || !(t[i].Is("cross") || t[i].Is("outer"))) continue;
                bool outer = t[i].Is("outer");
                t[i] = Raw(outer ? "LEFT" : "CROSS");
                t[i + 1] = Raw("JOIN LATERAL");
                if (!outer) continue;
                int j = i + 2;
                while (j < t.Count && !t[j].IsOp("(")) j++;
                j = Lexer.Close(t, j) + 1;
                if (j < t.Count && t[j].Is("as")) j++;
                t.Insert(j + 1, Raw("ON true"));
            }
        }

        // ------------------------------------------------------------------ output

        public static string VarName(string v)
        {
            var sb = new StringBuilder("@v_");
            foreach (char c in v.TrimStart('@').ToLowerInvariant()) sb.Append(char.IsLetterOrDigit(c) ? c : '_');
            return sb.ToString();
        }

        public static string Emit(List<Token> t, List<string> vars = null)
        {
            var sb = new StringBuilder();
            for (int i = 0; i < t.Count; i++)
            {
                var x = t[i];
                string s;
                switch (x.Kind)
                {
                    case Tk.Str: s = "'" + x.Text.Replace("'", "''") + "'"; break;
                    case Tk.QIdent: s = Quote(x.Text); break;
                    case Tk.Var:
                        s = VarName(x.Text);
                        if (vars != null && !vars.Contains(x.Text.ToLowerInvariant())) vars.Add(x.Text.ToLowerInvariant());
                        break;
                    default: s = x.Text; break;
                }
                bool glue = x.IsOp(".") || x.IsOp("::") || (i > 0 && (t[i - 1].IsOp(".") || t[i - 1].IsOp("::")));
                if (sb.Length > 0 && !glue) sb.Append(' ');
                sb.Append(s);
            }
            return sb.ToString();
        }
    }
}
