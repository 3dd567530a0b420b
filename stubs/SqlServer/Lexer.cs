// Stand-in for Microsoft SQL Server (a TDS server over PostgreSQL), used because SQL Server can't run here.
// T-SQL tokens, and the split of a batch into statements (IF/ELSE, BEGIN/END blocks, DECLARE, SET, EXEC, transactions).
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;

namespace SqlServerStandIn
{
    enum Tk { Word, QIdent, Str, Num, Var, SysVar, Op, Raw }

    class Token
    {
        public Tk Kind;
        public string Text;     // identifier/string content without quotes; Raw = PostgreSQL text as is
        public Token(Tk k, string t) { Kind = k; Text = t; }
        public bool Is(string w) => (Kind == Tk.Word || Kind == Tk.Raw) && string.Equals(Text, w, StringComparison.OrdinalIgnoreCase);
        public bool IsOp(string o) => Kind == Tk.Op && Text == o;
        public bool IsName => Kind == Tk.QIdent || (Kind == Tk.Word && !Lexer.Keywords.Contains(Text));
        public override string ToString() => Kind == Tk.Str ? "'" + Text.Replace("'", "''") + "'" : Kind == Tk.QIdent ? "[" + Text + "]" : Text;
    }

    static class Lexer
    {
        public static readonly HashSet<string> Keywords = new HashSet<string>(StringComparer.OrdinalIgnoreCase)
        {
            "select", "from", "where", "and", "or", "not", "null", "is", "in", "as", "on", "join", "inner", "left", "right",
            "outer", "full", "cross", "apply", "group", "by", "order", "asc", "desc", "having", "union", "all", "distinct",
            "top", "case", "when", "then", "else", "end", "exists", "like", "escape", "between", "insert", "into", "values",
            "update", "set", "delete", "over", "partition", "cast", "convert", "default", "with", "begin", "commit",
            "rollback", "tran", "transaction", "if", "declare", "exec", "execute", "return", "print", "percent", "ties",
            "offset", "fetch", "rows", "row", "next", "only", "except", "intersect", "collate", "drop", "table", "create",
            "alter", "index", "truncate", "primary", "key", "foreign", "references", "constraint", "unique", "check",
            "identity", "output", "go", "while", "save", "work", "any", "some", "true", "false", "nocount", "limit",
            "lateral", "returning", "using", "interval", "view", "procedure", "proc", "function", "trigger", "rebuild",
            "reorganize", "to", "add", "column", "readonly", "nolock", "out", "ilike", "boolean"
        };

        public static List<Token> Lex(string s)
        {
            var t = new List<Token>();
            int i = 0, n = s.Length;
            while (i < n)
            {
                char c = s[i];
                if (char.IsWhiteSpace(c)) { i++; continue; }
                if (c == '-' && i + 1 < n && s[i + 1] == '-') { while (i < n && s[i] != '\n') i++; continue; }
                if (c == '/' && i + 1 < n && s[i + 1] == '*')
                {
                    int depth = 0;
                    do
                    {
                        if (i + 1 < n && s[i] == '/' && s[i + 1] == '*') { depth++; i += 2; }
                        else if (i + 1 < n && s[i] == '*' && s[i + 1] == '/') { depth--; i += 2; }
                        else i++;
                    } while (depth > 0 && i < n);
                    continue;
                }
                if ((c == 'N' || c == 'n') && i + 1 < n && s[i + 1] == '\'') { i++; c = '\''; }
                if (c == '\'')
                {
                    var sb = new StringBuilder();
                    i++;
                    // An unclosed quote ends the string at the end of the batch with no error,
                    // while SQL Server reports an unclosed quotation mark.
                    while (i < n)
                    {
                        if (s[i] == '\'') { if (i + 1 < n && s[i + 1] == '\'') { sb.Append('\''); i += 2; continue; } i++; break; }
                        sb.Append(s[i++]);
                    }
                    t.Add(new Token(Tk.Str, sb.ToString()));
                    continue;
                }
                // Double quotes always delimit identifiers, as under SQL Server's
                // QUOTED_IDENTIFIER ON. The OFF setting, where they delimit strings, is not
                // followed.
                if (c == '[' || c == '"')
                {
                    char close = c == '[' ? ']' : '"';
                    var sb = new StringBuilder();
                    i++;
                    while (i < n)
                    {
                        if (s[i] == close) { if (i + 1 < n && s[i + 1] == close) { sb.Append(close); i += 2; continue; } i++; break; }
                        sb.Append(s[i++]);
                    }
                    t.Add(new Token(Tk.QIdent, sb.ToString()));
                    continue;
                }
                if (char.IsDigit(c) || (c == '.' && i + 1 < n && char.IsDigit(s[i + 1])))
                {
                    int st = i;
                    if (c == '0' && i + 1 < n && (s[i + 1] == 'x' || s[i + 1] == 'X'))
                    {
                        i += 2;
                        while (i < n && Uri.IsHexDigit(s[i])) i++;
                        t.Add(new Token(Tk.Raw, "'\\x" + s.Substring(st + 2, i - st - 2) + "'::bytea"));
                        continue;
                    }
                    while (i < n && (char.IsDigit(s[i]) || s[i] == '.')) i++;
                    if (i < n && (s[i] == 'e' || s[i] == 'E') && i + 1 < n && (char.IsDigit(s[i + 1]) || s[i + 1] == '-' || s[i + 1] == '+'))
                    {
                        i += 2;
                        while (i < n && char.IsDigit(s[i])) i++;
                    }
                    t.Add(new Token(Tk.Num, s.Substring(st, i - st)));
                    continue;
                }
                if (c == '@')
                {
                    int st = i;
                    bool sys = i + 1 < n && s[i + 1] == '@';
                    i += sys ? 2 : 1;
                    while (i < n && IsIdentChar(s[i])) i++;
                    t.Add(new Token(sys ? Tk.SysVar : Tk.Var, s.Substring(st, i - st)));
                    continue;
                }
                if (char.IsLetter(c) || c == '_' || c == '#')
                {
                    int st = i;
                    while (i < n && IsIdentChar(s[i])) i++;
                    t.Add(new Token(Tk.Word, s.Substring(st, i - st)));
                    continue;
                }
                string two = i + 1 < n ? s.Substring(i, 2) : "";
                if (two == "<=" || two == ">=" || two == "<>" || two == "!=" || two == "!<" || two == "!>" || two == "||" || two == "::")
                {
                    t.Add(new Token(Tk.Op, two == "!=" ? "<>" : two == "!<" ? ">=" : two == "!>" ? "<=" : two));
                    i += 2;
                    continue;
                }
                t.Add(new Token(Tk.Op, c.ToString()));
                i++;
            }
            return t;
        }

        static bool IsIdentChar(char c) => char.IsLetterOrDigit(c) || c == '_' || c == '#' || c == '$';

        /// <summary>Index of the ')' matching the '(' at i.</summary>
        public static int Close(List<Token> t, int i)
        {
            int d = 0;
            for (int j = i; j < t.Count; j++)
            {
                if (t[j].IsOp("(")) d++;
                else if (t[j].IsOp(")") && --d == 0) return j;
            }
            return t.Count - 1;
        }

        /// <summary>Splits t[from..to) on top-level commas.</summary>
        public static List<List<Token>> Args(List<Token> t, int from, int to)
        {
            var r = new List<List<Token>>();
            var cur = new List<Token>();
            int d = 0;
            for (int j = from; j < to; j++)
            {
                if (t[j].IsOp("(")) d++;
                if (t[j].IsOp(")")) d--;
                if (d == 0 && t[j].IsOp(",")) { r.Add(cur); cur = new List<Token>(); continue; }
                cur.Add(t[j]);
            }
            if (cur.Count > 0 || r.Count > 0) r.Add(cur);
            return r;
        }
    }

    // ------------------------------------------------------------------ statements

    abstract class Stmt { }
    class SqlStmt : Stmt { public List<Token> Toks; }
    class IfStmt : Stmt { public List<Token> Cond; public Stmt Then, Else; }
    class BlockStmt : Stmt { public List<Stmt> Body = new List<Stmt>(); }
    class TranStmt : Stmt { public string Op; }                                   // begin, commit, rollback, save
    class DeclareStmt : Stmt { public List<(string Name, List<Token> Type, List<Token> Init)> Vars = new List<(string, List<Token>, List<Token>)>(); }
    class SetVarStmt : Stmt { public string Var; public List<Token> Expr; }
    class SetOptionStmt : Stmt { public List<Token> Toks; }
    class ExecStmt : Stmt { public List<Token> Toks; }
    class ReturnStmt : Stmt { }

    static class Parser
    {
        static readonly HashSet<string> Starters = new HashSet<string>(StringComparer.OrdinalIgnoreCase)
        { "select", "insert", "update", "delete", "if", "begin", "commit", "rollback", "declare", "set", "exec", "execute",
          "print", "return", "create", "drop", "alter", "truncate", "while", "save", "go", "else", "end" };

        public static List<Stmt> Parse(List<Token> t)
        {
            int i = 0;
            var r = new List<Stmt>();
            while (i < t.Count)
            {
                var s = One(t, ref i);
                if (s != null) r.Add(s);
            }
            return r;
        }

        static Stmt One(List<Token> t, ref int i)
        {
            while (i < t.Count && (t[i].IsOp(";") || t[i].Is("go"))) i++;
            if (i >= t.Count) return null;
            var k = t[i];
            if (k.Is("if"))
            {
                int st = ++i;
                i = End(t, st);
                var s = new IfStmt { Cond = t.GetRange(st, i - st) };
                s.Then = One(t, ref i);
                while (i < t.Count && t[i].IsOp(";")) i++;
                if (i < t.Count && t[i].Is("else")) { i++; s.Else = One(t, ref i); }
                return s;
            }
            if (k.Is("begin"))
            {
                if (i + 1 < t.Count && (t[i + 1].Is("tran") || t[i + 1].Is("transaction")))
                {
                    i += 2;
                    SkipName(t, ref i);
                    return new TranStmt { Op = "begin" };
                }
                // BEGIN TRY only consumes its two words, so the TRY body runs as ordinary
                // statements. An error in it does not pass control to a CATCH block as it does in
                // SQL Server.
                if (i + 1 < t.Count && t[i + 1].Is("try")) { i += 2; return new BlockStmt(); }
                i++;
                var b = new BlockStmt();
                while (i < t.Count && !t[i].Is("end"))
                {
                    var s = One(t, ref i);
                    if (s != null) b.Body.Add(s);
                    while (i < t.Count && t[i].IsOp(";")) i++;
                }
                i++;
                return b;
            }
            if (k.Is("commit") || k.Is("rollback") || k.Is("save"))
            {
                i++;
                if (i < t.Count && (t[i].Is("tran") || t[i].Is("transaction") || t[i].Is("work"))) i++;
                SkipName(t, ref i);
                return new TranStmt { Op = k.Text.ToLowerInvariant() };
            }
            if (k.Is("end")) { i++; return null; }      // stray END (e.g. END TRY)
            if (k.Is("return")) { i++; if (i < t.Count && !IsStarter(t[i])) i = End(t, i); return new ReturnStmt(); }
            if (k.Is("declare"))
            {
                int st = ++i;
                i = End(t, st);
                var d = new DeclareStmt();
                foreach (var a in Lexer.Args(t, st, i))
                {
                    if (a.Count == 0 || a[0].Kind != Tk.Var) continue;
                    int eq = a.FindIndex(x => x.IsOp("="));
                    var type = a.GetRange(1, (eq < 0 ? a.Count : eq) - 1);
                    if (type.Count > 0 && type[0].Is("as")) type.RemoveAt(0);
                    d.Vars.Add((a[0].Text, type, eq < 0 ? null : a.GetRange(eq + 1, a.Count - eq - 1)));
                }
                return d;
            }
            if (k.Is("set"))
            {
                int st = ++i;
                i = End(t, st);
                if (st < t.Count && t[st].Kind == Tk.Var && st + 1 < i && t[st + 1].IsOp("="))
                    return new SetVarStmt { Var = t[st].Text, Expr = t.GetRange(st + 2, i - st - 2) };
                return new SetOptionStmt { Toks = t.GetRange(st, i - st) };
            }
            if (k.Is("exec") || k.Is("execute"))
            {
                int st = ++i;
                i = End(t, st);
                return new ExecStmt { Toks = t.GetRange(st, i - st) };
            }
            {
                int st = i;
                i = End(t, i + 1, k);
                return new SqlStmt { Toks = t.GetRange(st, i - st) };
            }
        }

        static void SkipName(List<Token> t, ref int i)
        {
            if (i < t.Count && (t[i].IsName || t[i].Kind == Tk.Var) && !IsStarter(t[i])) i++;
        }

        static bool IsStarter(Token x) => x.Kind == Tk.Word && Starters.Contains(x.Text);

        /// <summary>
        /// End (exclusive) of the statement whose body starts at st: a ';', or a statement keyword at depth 0 that does
        /// not continue this statement (SELECT after INSERT/UNION, SET after UPDATE, ELSE/END of a CASE).
        /// </summary>
        static int End(List<Token> t, int st, Token head = null)
        {
            int d = 0, cases = 0;
            bool ddl = head != null && (head.Is("create") || head.Is("alter"));
            bool insert = head != null && head.Is("insert"), update = head != null && head.Is("update");
            bool sawSelectOrValues = false, sawSet = false;
            for (int j = st; j < t.Count; j++)
            {
                var x = t[j];
                if (x.IsOp("(")) { d++; continue; }
                if (x.IsOp(")")) { d--; continue; }
                if (d > 0) continue;
                if (x.IsOp(";")) return j;
                if (x.Kind != Tk.Word) continue;
                if (x.Is("case")) { cases++; continue; }
                if (x.Is("end") && cases > 0) { cases--; continue; }
                if (x.Is("else") && cases > 0) continue;
                if (ddl) { if (x.Is("go")) return j; continue; }
                if (!Starters.Contains(x.Text)) { if (x.Is("values")) sawSelectOrValues = true; continue; }
                var prev = j > 0 ? t[j - 1] : null;
                if (x.Is("select"))
                {
                    if (prev != null && (prev.Is("union") || prev.Is("all") || prev.Is("except") || prev.Is("intersect") || prev.IsOp("("))) continue;
                    if (insert && !sawSelectOrValues) { sawSelectOrValues = true; continue; }
                }
                if (x.Is("set") && update && !sawSet) { sawSet = true; continue; }
                return j;
            }
            return t.Count;
        }
    }
}
