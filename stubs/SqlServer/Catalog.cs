// Stand-in for Microsoft SQL Server (a TDS server over PostgreSQL), used because SQL Server can't run here.
// The names of schema dbo (tables, views, columns, functions, table types), looked up case-insensitively as SQL
// Server's default collation does, and the dbo domains (tinyint, rowversion) of table columns.
using System;
using System.Collections.Generic;
using Npgsql;

namespace SqlServerStandIn
{
    class ColumnInfo { public string Name, Type, Domain; }

    class FuncArg { public string Name, Type; public char Mode; }   // mode i, o, b (inout), t (table column), v

    class FuncInfo
    {
        public string Name;
        public List<FuncArg> Args = new List<FuncArg>();
        public bool ReturnsSet;
        public string ReturnType;
    }

    class Catalog
    {
        static readonly Dictionary<string, Catalog> cache = new Dictionary<string, Catalog>(StringComparer.OrdinalIgnoreCase);
        static readonly StringComparer CI = StringComparer.OrdinalIgnoreCase;

        public readonly Dictionary<string, string> Tables = new Dictionary<string, string>(CI);      // tables and views
        public readonly Dictionary<string, Dictionary<string, ColumnInfo>> Columns = new Dictionary<string, Dictionary<string, ColumnInfo>>(CI);
        public readonly Dictionary<string, string> AllColumns = new Dictionary<string, string>(CI);
        public readonly Dictionary<string, string> Identity = new Dictionary<string, string>(CI);   // table -> identity column
        public readonly Dictionary<string, FuncInfo> Functions = new Dictionary<string, FuncInfo>(CI);
        public readonly Dictionary<string, List<ColumnInfo>> TableTypes = new Dictionary<string, List<ColumnInfo>>(CI);
        public readonly Dictionary<(uint, short), string> Domains = new Dictionary<(uint, short), string>();
        public readonly Dictionary<(uint, short), ColumnInfo> ByAttribute = new Dictionary<(uint, short), ColumnInfo>();
        public readonly HashSet<(uint, short)> IdentityAttributes = new HashSet<(uint, short)>();

        public static Catalog Get(NpgsqlConnection pg, string db)
        {
            lock (cache)
            {
                if (!cache.TryGetValue(db, out var c)) cache[db] = c = Load(pg);
                return c;
            }
        }

        /// <summary>After DDL the next lookup reloads.</summary>
        public static void Invalidate(string db) { lock (cache) cache.Remove(db); }

        static Catalog Load(NpgsqlConnection pg)
        {
            var c = new Catalog();
            const string rels = @"select c.oid, c.relname, c.relkind, a.attname, a.attnum, format_type(a.atttypid, a.atttypmod),
                    case when t.typtype = 'd' and tn.nspname = 'dbo' then t.typname end, a.attidentity
                from pg_class c join pg_namespace n on n.oid = c.relnamespace
                left join pg_attribute a on a.attrelid = c.oid and a.attnum > 0 and not a.attisdropped
                left join pg_type t on t.oid = a.atttypid left join pg_namespace tn on tn.oid = t.typnamespace
                where n.nspname = 'dbo' and c.relkind in ('r', 'v', 'm', 'p', 'f', 'c') order by c.oid, a.attnum";
            using (var cmd = new NpgsqlCommand(rels, pg))
            using (var r = cmd.ExecuteReader())
                while (r.Read())
                {
                    string table = r.GetString(1);
                    char kind = r.GetChar(2);
                    if (kind == 'c')
                    {
                        if (!c.TableTypes.TryGetValue(table, out var tt)) c.TableTypes[table] = tt = new List<ColumnInfo>();
                        if (!r.IsDBNull(3)) tt.Add(new ColumnInfo { Name = r.GetString(3), Type = r.GetString(5) });
                        continue;
                    }
                    c.Tables[table] = table;
                    if (!c.Columns.TryGetValue(table, out var cols)) c.Columns[table] = cols = new Dictionary<string, ColumnInfo>(CI);
                    if (r.IsDBNull(3)) continue;
                    var col = new ColumnInfo { Name = r.GetString(3), Type = r.GetString(5), Domain = r.IsDBNull(6) ? null : r.GetString(6) };
                    cols[col.Name] = col;
                    if (!c.AllColumns.ContainsKey(col.Name)) c.AllColumns[col.Name] = col.Name;
                    var key = (r.GetFieldValue<uint>(0), r.GetInt16(4));
                    c.ByAttribute[key] = col;
                    if (col.Domain != null) c.Domains[key] = col.Domain;
                    if (!r.IsDBNull(7) && r.GetChar(7) != '\0' && r.GetChar(7) != ' ') { c.Identity[table] = col.Name; c.IdentityAttributes.Add(key); }
                }
            const string funcs = @"select p.proname, coalesce(array_to_string(p.proargnames, ','), ''),
                    coalesce(array_to_string(p.proargmodes::text[], ','), ''),
                    array_to_string(array(select format_type(x, null) from unnest(coalesce(p.proallargtypes, p.proargtypes::oid[])) x), ','),
                    p.proretset, format_type(p.prorettype, null)
                from pg_proc p join pg_namespace n on n.oid = p.pronamespace where n.nspname = 'dbo'";
            using (var cmd = new NpgsqlCommand(funcs, pg))
            using (var r = cmd.ExecuteReader())
                while (r.Read())
                {
                    var f = new FuncInfo { Name = r.GetString(0), ReturnsSet = r.GetBoolean(4), ReturnType = r.GetString(5) };
                    var names = r.GetString(1).Split(',');
                    var modes = r.GetString(2).Split(',');
                    var types = r.GetString(3).Split(',');
                    if (types.Length == 1 && types[0] == "") types = new string[0];
                    for (int k = 0; k < types.Length; k++)
                        f.Args.Add(new FuncArg
                        {
                            Name = k < names.Length ? names[k] : "",
                            Type = types[k],
                            Mode = modes.Length > k && modes[k] != "" ? modes[k][0] : 'i'
                        });
                    c.Functions[f.Name] = f;
                }
            return c;
        }

        public ColumnInfo Column(string table, string column)
        {
            if (table != null && Columns.TryGetValue(table, out var cols) && cols.TryGetValue(column, out var ci)) return ci;
            return null;
        }
    }
}
