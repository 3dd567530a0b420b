// Stand-in for Microsoft SQL Server (a TDS server over PostgreSQL), used because SQL Server can't run here.
// SqlBulkCopy: its probe batch (SET FMTONLY ON select * ..., sp_tablecollations_100), then "insert bulk t (cols)"
// and a BULKLOAD message of COLMETADATA and ROW tokens, copied into the table with PostgreSQL's binary COPY.
using System;
using System.Collections.Generic;
using System.Linq;

namespace SqlServerStandIn
{
    partial class Session
    {
        string bulkTable;
        List<string> bulkColumns;

        /// <summary>insert bulk [dbo].[t] ([c1] type, [c2] type ...) [with (...)]: remembered for the BULKLOAD that follows.</summary>
        void InsertBulk(List<Token> t, Request rq)
        {
            int open = t.FindIndex(x => x.IsOp("("));
            var name = t.Skip(2).Take((open < 0 ? t.Count : open) - 2).Where(x => !x.IsOp(".")).Last().Text;
            bulkTable = Cat.Tables.TryGetValue(name, out var tb) ? tb : name;
            bulkColumns = new List<string>();
            if (open > 0)
                foreach (var def in Lexer.Args(t, open + 1, Lexer.Close(t, open)))
                    if (def.Count > 0) bulkColumns.Add(Cat.Column(bulkTable, def[0].Text)?.Name ?? def[0].Text);
            rq.StatementDone(0xC1, 0, false);
        }

        /// <summary>sp_tablecollations_100 N'[dbo].[t]': one row per column (colid, name, tds_collation, collation_name).</summary>
        void TableCollations(string table, Request rq)
        {
            // The schema part of the name is dropped and the query below looks only in dbo, unlike
            // SQL Server, which reads the table of the schema named. Every column's collation also
            // comes back null here, while SQL Server gives collations for character columns.
            var name = table.Split('.').Last().Trim('[', ']', '"');
            var sql = @"select a.attnum::integer as colid, a.attname::text as name, null::bytea as tds_collation, null::text as collation_name
                from pg_attribute a join pg_class c on c.oid = a.attrelid join pg_namespace n on n.oid = c.relnamespace
                where n.nspname = 'dbo' and lower(c.relname) = lower(@v_t) and a.attnum > 0 and not a.attisdropped order by a.attnum";
            rq.Vars["@t"] = new Var { Name = "@t", PgType = "text", Value = name };
            Guarded(rq, () =>
            {
                Query(new Rewritten { Sql = sql, Vars = { "@t" } }, rq, out var cols, out var rows, out _);
                WriteResult(rq, cols, rows);
                rq.StatementDone(0xC1, rows.Count, true);
            });
        }

        void BulkLoad(byte[] d, Request rq)
        {
            var r = new TdsReader(d);
            var types = new List<TdsType>();
            int rows = 0;
            if (bulkTable == null) { rq.Error(4804, 16, "BULKLOAD without a preceding insert bulk."); rq.Done(0xFD, 0x02, 0, 0); return; }
            // Rows always go into the dbo schema, whatever schema the insert bulk named, unlike
            // SQL Server, which loads the table of that schema.
            string copy = $"COPY \"dbo\".{Rewriter.Quote(bulkTable)} ({string.Join(", ", bulkColumns.Select(Rewriter.Quote))}) FROM STDIN (FORMAT BINARY)";
            Guarded(rq, () =>
            {
                using (var imp = pg.BeginBinaryImport(copy))
                {
                    while (!r.AtEnd)
                    {
                        byte tok = r.Byte();
                        if (tok == 0x81)
                        {
                            int n = r.UShort();
                            for (int i = 0; i < n; i++)
                            {
                                r.UInt(); r.UShort();
                                types.Add(TdsType.ReadTypeInfo(r));
                                r.BVarChar();
                            }
                        }
                        else if (tok == 0xD1)
                        {
                            imp.StartRow();
                            foreach (var type in types)
                            {
                                var v = type.Id == TdsType.DECIMALN || type.Id == TdsType.NUMERICN ? BulkDecimal(type, r) : type.ReadValue(r);
                                if (v is DBNull) { imp.WriteNull(); continue; }
                                var p = Parameter(new Var { Name = "x", Type = type, Value = v });
                                imp.Write(p.Value, p.NpgsqlDbType);
                            }
                            rows++;
                        }
                        else break;                  // DONE
                    }
                    imp.Complete();
                }
            });
            bulkTable = null;
            rowCount = rows;
            rq.Done(0xFD, rq.HadError ? 0x02 : 0x10, 0xC3, rows);
        }

        /// <summary>SqlBulkCopy writes a decimal as its sign and 16 bytes, whatever length byte precedes them.</summary>
        static object BulkDecimal(TdsType type, TdsReader r)
        {
            if (r.Byte() == 0) return DBNull.Value;
            bool pos = r.Byte() == 1;
            var mag = new System.Numerics.BigInteger(r.Bytes(16).Concat(new byte[] { 0 }).ToArray());
            return TdsType.ToDecimal(pos ? mag : -mag, type.Scale);
        }
    }
}
