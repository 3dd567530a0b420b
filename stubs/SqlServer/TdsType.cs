// Stand-in for Microsoft SQL Server (a TDS server over PostgreSQL), used because SQL Server can't run here.
// TDS TYPE_INFO and values: decoded from RPC parameters, encoded in COLMETADATA/ROW and RETURNVALUE.
using System;
using System.Collections.Generic;
using System.Numerics;
using System.Text;

namespace SqlServerStandIn
{
    class TdsType
    {
        public const byte INT1 = 0x30, BIT = 0x32, INT2 = 0x34, INT4 = 0x38, DATETIM4 = 0x3A, FLT4 = 0x3B, MONEY = 0x3C,
            DATETIME = 0x3D, FLT8 = 0x3E, MONEY4 = 0x7A, INT8 = 0x7F, GUID = 0x24, INTN = 0x26, DECIMALN = 0x6A,
            NUMERICN = 0x6C, BITN = 0x68, FLTN = 0x6D, MONEYN = 0x6E, DATETIMN = 0x6F, DATEN = 0x28, TIMEN = 0x29,
            DATETIME2N = 0x2A, DATETIMEOFFSETN = 0x2B, BIGVARBIN = 0xA5, BIGVARCHR = 0xA7, BIGBINARY = 0xAD,
            BIGCHAR = 0xAF, NVARCHAR = 0xE7, NCHAR = 0xEF, TVP = 0xF3, TEXT = 0x23, NTEXT = 0x63, IMAGE = 0x22;

        /// <summary>Latin1_General_CI_AS-like collation the login announces (LCID 0x0409).</summary>
        public static readonly byte[] DefaultCollation = { 0x09, 0x04, 0xD0, 0x00, 0x34 };
        static readonly DateTime Base1900 = new DateTime(1900, 1, 1);

        public byte Id;
        public int MaxLen;          // length byte/u16 of TYPE_INFO; 0xFFFF = max (PLP)
        public byte Precision, Scale;
        public byte[] Collation = DefaultCollation;
        public string TvpTypeName;  // schema-less table type name
        public List<TdsType> TvpColumns;

        public bool Plp => MaxLen == 0xFFFF && (Id == NVARCHAR || Id == BIGVARBIN || Id == BIGVARCHR);

        public static TdsType Int(int len) => new TdsType { Id = INTN, MaxLen = len };
        public static TdsType NVarChar(bool max) => new TdsType { Id = NVARCHAR, MaxLen = max ? 0xFFFF : 8000 };
        public static TdsType VarBinary(bool max) => new TdsType { Id = BIGVARBIN, MaxLen = max ? 0xFFFF : 8000 };
        public static TdsType Decimal(int p, int s) => new TdsType { Id = DECIMALN, MaxLen = DecimalLen(p), Precision = (byte)p, Scale = (byte)s };
        static int DecimalLen(int p) => p <= 9 ? 5 : p <= 19 ? 9 : p <= 28 ? 13 : 17;

        /// <summary>SQL type name as in a declaration (for variables and TVP columns).</summary>
        public string SqlName
        {
            get
            {
                switch (Id)
                {
                    case INT1: return "tinyint";
                    case INT2: return "smallint";
                    case INT4: return "int";
                    case INT8: return "bigint";
                    case INTN: return MaxLen == 1 ? "tinyint" : MaxLen == 2 ? "smallint" : MaxLen == 8 ? "bigint" : "int";
                    case BIT: case BITN: return "bit";
                    case FLT4: return "real";
                    case FLT8: return "float";
                    case FLTN: return MaxLen == 4 ? "real" : "float";
                    // smallmoney (MONEY4, or MONEYN of length 4) is declared as money here, while
                    // SQL Server names it smallmoney.
                    case MONEY: case MONEY4: case MONEYN: return "money";
                    case DECIMALN: case NUMERICN: return $"decimal({Precision},{Scale})";
                    case GUID: return "uniqueidentifier";
                    case DATEN: return "date";
                    case TIMEN: return "time";
                    case DATETIM4: case DATETIME: case DATETIMN: case DATETIME2N: return "datetime2";
                    case DATETIMEOFFSETN: return "datetimeoffset";
                    // binary(n) and varbinary(n) both become varbinary(max), and the default below
                    // turns character types such as char, varchar, nchar and text into
                    // nvarchar(max), while SQL Server keeps each declared type and length.
                    case BIGVARBIN: case BIGBINARY: return "varbinary(max)";
                    default: return "nvarchar(max)";
                }
            }
        }

        // ---------------------------------------------------------------- decoding (RPC parameters)

        public static TdsType ReadTypeInfo(TdsReader r)
        {
            var t = new TdsType { Id = r.Byte() };
            switch (t.Id)
            {
                case INT1: case BIT: case INT2: case INT4: case INT8: case FLT4: case FLT8: case MONEY: case MONEY4:
                case DATETIME: case DATETIM4: case DATEN:
                    break;
                case INTN: case BITN: case FLTN: case MONEYN: case DATETIMN: case GUID:
                    t.MaxLen = r.Byte();
                    break;
                case DECIMALN: case NUMERICN:
                    t.MaxLen = r.Byte(); t.Precision = r.Byte(); t.Scale = r.Byte();
                    break;
                case TIMEN: case DATETIME2N: case DATETIMEOFFSETN:
                    t.Scale = r.Byte();
                    break;
                case BIGVARBIN: case BIGBINARY:
                    t.MaxLen = r.UShort();
                    break;
                case BIGVARCHR: case BIGCHAR: case NVARCHAR: case NCHAR:
                    t.MaxLen = r.UShort(); t.Collation = r.Bytes(5);
                    break;
                case TEXT: case NTEXT: case IMAGE:
                    t.MaxLen = r.Int();
                    if (t.Id != IMAGE) t.Collation = r.Bytes(5);
                    break;
                case TVP:
                    r.BVarChar();                       // database
                    r.BVarChar();                       // schema
                    t.TvpTypeName = r.BVarChar();
                    t.TvpColumns = new List<TdsType>();
                    int n = r.UShort();
                    if (n != 0xFFFF)
                        for (int i = 0; i < n; i++)
                        {
                            r.UInt(); r.UShort();           // user type, flags
                            t.TvpColumns.Add(ReadTypeInfo(r));
                            r.BVarChar();                   // name (empty)
                        }
                    while (r.Peek() != 0)                   // TVP_ORDER_UNIQUE / TVP_COLUMN_ORDERING
                    {
                        byte tok = r.Byte();
                        int cnt = r.UShort();
                        r.Pos += tok == 0x10 ? cnt * 3 : cnt * 2;
                    }
                    r.Byte();
                    break;
                default:
                    // Other TYPE_INFO tokens, such as xml, sql_variant or CLR UDT parameters,
                    // throw here, while SQL Server accepts them in RPC calls.
                    throw new NotSupportedException($"TDS type 0x{t.Id:X2} is not supported by the stand-in");
            }
            return t;
        }

        /// <summary>Reads one value; DBNull for NULL. TVP values come as a list of rows.</summary>
        public object ReadValue(TdsReader r)
        {
            switch (Id)
            {
                case INT1: return r.Byte();
                case BIT: return r.Byte() != 0;
                case INT2: return (short)r.UShort();
                case INT4: return r.Int();
                case INT8: return r.Long();
                case FLT4: return (double)BitConverter.ToSingle(r.Bytes(4), 0);
                case FLT8: return BitConverter.ToDouble(r.Bytes(8), 0);
                case MONEY: return ReadMoney(r, 8);
                case MONEY4: return ReadMoney(r, 4);
                case DATETIME: return ReadDateTime(r, 8);
                case DATETIM4: return ReadDateTime(r, 4);
                case TVP: return ReadTvpRows(r);
                case TEXT: case NTEXT: case IMAGE:
                    {
                        int n = r.Int();
                        if (n < 0) return DBNull.Value;
                        var b = r.Bytes(n);
                        // Non-Unicode text is decoded with code page 1252 here and in FromBytes,
                        // whatever collation was read with it, while SQL Server takes the code
                        // page from the collation.
                        return Id == IMAGE ? (object)b : Id == NTEXT ? Encoding.Unicode.GetString(b) : Encoding.GetEncoding(1252).GetString(b);
                    }
            }
            if (Plp)
            {
                ulong total = r.ULong();
                if (total == ulong.MaxValue) return DBNull.Value;
                var buf = new List<byte>();
                for (uint chunk = r.UInt(); chunk != 0; chunk = r.UInt())
                    buf.AddRange(r.Bytes((int)chunk));
                return FromBytes(buf.ToArray());
            }
            int len;
            switch (Id)
            {
                case BIGVARBIN: case BIGBINARY: case BIGVARCHR: case BIGCHAR: case NVARCHAR: case NCHAR:
                    len = r.UShort();
                    if (len == 0xFFFF) return DBNull.Value;
                    return FromBytes(r.Bytes(len));
            }
            len = r.Byte();
            if (len == 0) return DBNull.Value;
            switch (Id)
            {
                case INTN:
                    return len == 1 ? (object)r.Byte() : len == 2 ? (short)r.UShort() : len == 4 ? (object)r.Int() : r.Long();
                case BITN: return r.Byte() != 0;
                case FLTN: return len == 4 ? (double)BitConverter.ToSingle(r.Bytes(4), 0) : BitConverter.ToDouble(r.Bytes(8), 0);
                case MONEYN: return ReadMoney(r, len);
                case DATETIMN: return ReadDateTime(r, len);
                case GUID: return new Guid(r.Bytes(16));
                case DECIMALN: case NUMERICN:
                    {
                        bool pos = r.Byte() == 1;
                        var mag = new BigInteger(Concat(r.Bytes(len - 1), new byte[] { 0 }));
                        return ToDecimal(pos ? mag : -mag, Scale);
                    }
                case DATEN: return ReadDate(r);
                case TIMEN: return new TimeSpan(ReadTime(r, len));
                case DATETIME2N:
                    {
                        long ticks = ReadTime(r, len - 3);
                        return ReadDate(r).AddTicks(ticks);
                    }
                case DATETIMEOFFSETN:
                    {
                        long ticks = ReadTime(r, len - 5);
                        var utc = ReadDate(r).AddTicks(ticks);
                        short off = (short)r.UShort();
                        // The stored UTC time plus the offset in minutes comes back as a plain
                        // DateTime, so the offset itself is dropped (10:00 at +120 gives 12:00),
                        // while SQL Server keeps it as a datetimeoffset.
                        return utc.AddMinutes(off);
                    }
            }
            throw new NotSupportedException($"TDS type 0x{Id:X2}");
        }

        object FromBytes(byte[] b)
        {
            if (Id == NVARCHAR || Id == NCHAR) return Encoding.Unicode.GetString(b);
            if (Id == BIGVARCHR || Id == BIGCHAR) return Encoding.GetEncoding(1252).GetString(b);
            return b;
        }

        List<object[]> ReadTvpRows(TdsReader r)
        {
            var rows = new List<object[]>();
            while (r.Byte() == 0x01)
            {
                var row = new object[TvpColumns.Count];
                for (int i = 0; i < row.Length; i++)
                    row[i] = TvpColumns[i].ReadValue(r);
                rows.Add(row);
            }
            return rows;
        }

        static byte[] Concat(byte[] a, byte[] b) { var c = new byte[a.Length + b.Length]; a.CopyTo(c, 0); b.CopyTo(c, a.Length); return c; }

        static decimal ReadMoney(TdsReader r, int len)
        {
            long v = len == 4 ? r.Int() : ((long)r.Int() << 32) | r.UInt();
            return v / 10000m;
        }

        static DateTime ReadDateTime(TdsReader r, int len)
        {
            if (len == 4)
            {
                int days = r.UShort(), mins = r.UShort();
                return Base1900.AddDays(days).AddMinutes(mins);
            }
            int d = r.Int();
            uint t = r.UInt();
            return Base1900.AddDays(d).AddMilliseconds(Math.Round(t * 10 / 3.0));
        }

        long ReadTime(TdsReader r, int n)
        {
            long v = 0;
            for (int i = 0; i < n; i++) v |= (long)r.Byte() << (8 * i);
            for (int i = Scale; i < 7; i++) v *= 10;
            return v;
        }

        static DateTime ReadDate(TdsReader r)
        {
            int days = r.Byte() | (r.Byte() << 8) | (r.Byte() << 16);
            return DateTime.MinValue.AddDays(days);
        }

        public static decimal ToDecimal(BigInteger unscaled, int scale)
        {
            bool neg = unscaled.Sign < 0;
            var mag = BigInteger.Abs(unscaled);
            // SQL Server's decimal keeps up to 38 digits, but System.Decimal holds a 96-bit
            // magnitude, so long values lose their lowest digits here: each pass divides by 10 and
            // lowers the scale by one until ToByteArray gives at most 13 bytes or the scale is 0.
            while (mag.ToByteArray().Length > 13 && scale > 0) { mag = BigInteger.Divide(mag, 10); scale--; }
            var b = mag.ToByteArray();
            var w = new byte[12];
            Array.Copy(b, w, Math.Min(12, b.Length));
            return new decimal(BitConverter.ToInt32(w, 0), BitConverter.ToInt32(w, 4), BitConverter.ToInt32(w, 8), neg, (byte)scale);
        }

        // ---------------------------------------------------------------- encoding (results, output parameters)

        public void WriteTypeInfo(TdsWriter w)
        {
            w.Byte(Id);
            switch (Id)
            {
                case INTN: case BITN: case FLTN: case MONEYN: case DATETIMN: case GUID:
                    w.Byte(MaxLen); break;
                case DECIMALN: case NUMERICN:
                    w.Byte(DecimalLen(Precision)).Byte(Precision).Byte(Scale); break;
                case TIMEN: case DATETIME2N: case DATETIMEOFFSETN:
                    w.Byte(Scale); break;
                case BIGVARBIN: case BIGBINARY:
                    w.UShort(MaxLen); break;
                case BIGVARCHR: case BIGCHAR: case NVARCHAR: case NCHAR:
                    w.UShort(MaxLen).Bytes(Collation); break;
                case DATEN: break;
                // Fixed-length types such as INT4, INT8 or FLT8, and text and TVP types, can't be
                // described in results here and throw, while SQL Server sends fixed-length types
                // in COLMETADATA.
                default: throw new NotSupportedException($"TDS type 0x{Id:X2} as a result");
            }
        }

        /// <summary>Writes a value in this type (TYPE_VARBYTE), converting from what PostgreSQL gave.</summary>
        public void WriteValue(TdsWriter w, object v)
        {
            bool isNull = v == null || v is DBNull;
            if (Id == NVARCHAR || Id == NCHAR || Id == BIGVARCHR || Id == BIGCHAR || Id == BIGVARBIN || Id == BIGBINARY)
            {
                byte[] b = null;
                if (!isNull)
                {
                    if (Id == BIGVARBIN || Id == BIGBINARY) b = v as byte[] ?? (v is Guid g ? g.ToByteArray() : Encoding.Unicode.GetBytes(Text(v)));
                    else if (Id == NVARCHAR || Id == NCHAR) b = Encoding.Unicode.GetBytes(Text(v));
                    else b = Encoding.GetEncoding(1252).GetBytes(Text(v));
                }
                if (Plp)
                {
                    if (isNull) { w.Long(-1); return; }
                    w.Long(b.Length);
                    if (b.Length > 0) { w.Int(b.Length); w.Bytes(b); }
                    w.Int(0);
                    return;
                }
                if (isNull) { w.UShort(0xFFFF); return; }
                if (Id == BIGBINARY && b.Length < MaxLen) Array.Resize(ref b, MaxLen);
                w.UShort(b.Length).Bytes(b);
                return;
            }
            if (isNull) { w.Byte(0); return; }
            switch (Id)
            {
                case INTN:
                    w.Byte(MaxLen);
                    long l = Convert.ToInt64(v is bool bb ? (bb ? 1 : 0) : v);
                    if (MaxLen == 1) w.Byte((byte)l);
                    else if (MaxLen == 2) w.UShort((ushort)l);
                    else if (MaxLen == 4) w.Int((int)l);
                    else w.Long(l);
                    return;
                case BITN:
                    w.Byte(1).Byte(v is bool bo ? (bo ? 1 : 0) : Convert.ToInt64(v) != 0 ? 1 : 0);
                    return;
                case FLTN:
                    if (MaxLen == 4) w.Byte(4).Bytes(BitConverter.GetBytes(Convert.ToSingle(v)));
                    else w.Byte(8).Bytes(BitConverter.GetBytes(Convert.ToDouble(v)));
                    return;
                case MONEYN:
                    {
                        long m = (long)Math.Round(Convert.ToDecimal(v) * 10000m);
                        if (MaxLen == 4) w.Byte(4).Int((int)m);
                        else w.Byte(8).Int((int)(m >> 32)).Int((int)m);
                        return;
                    }
                case DECIMALN: case NUMERICN:
                    {
                        decimal d = Math.Round(Convert.ToDecimal(v), Scale, MidpointRounding.AwayFromZero);
                        int[] bits = decimal.GetBits(d);
                        int sc = (bits[3] >> 16) & 0xFF;
                        var mag = new BigInteger((uint)bits[0]) | (new BigInteger((uint)bits[1]) << 32) | (new BigInteger((uint)bits[2]) << 64);
                        for (; sc < Scale; sc++) mag *= 10;
                        int len = DecimalLen(Precision);
                        var raw = new byte[len - 1];
                        var mb = mag.ToByteArray();
                        Array.Copy(mb, raw, Math.Min(mb.Length, raw.Length));
                        w.Byte(len).Byte(d < 0 ? 0 : 1).Bytes(raw);
                        return;
                    }
                case GUID:
                    w.Byte(16).Bytes(v is Guid gu ? gu.ToByteArray() : Guid.Parse(Text(v)).ToByteArray());
                    return;
                case DATETIMN:
                    {
                        var dt = ToDateTime(v);
                        int days = (dt.Date - Base1900).Days;
                        uint t = (uint)Math.Round(dt.TimeOfDay.TotalMilliseconds * 0.3);
                        w.Byte(8).Int(days).Int((int)t);
                        return;
                    }
                case DATEN:
                    w.Byte(3); WriteDate(w, ToDateTime(v));
                    return;
                case TIMEN:
                    {
                        var ts = v is TimeSpan span ? span : ToDateTime(v).TimeOfDay;
                        int n = TimeLen(); w.Byte(n); WriteTime(w, ts.Ticks, n);
                        return;
                    }
                case DATETIME2N:
                    {
                        var dt = ToDateTime(v);
                        int n = TimeLen(); w.Byte(n + 3); WriteTime(w, dt.TimeOfDay.Ticks, n); WriteDate(w, dt);
                        return;
                    }
                case DATETIMEOFFSETN:
                    {
                        var dt = ToDateTime(v);
                        // Every datetimeoffset is written with an offset of 0 minutes, after
                        // ToDateTime turns a DateTimeOffset into local time, while SQL Server
                        // sends the value's UTC time with its own offset.
                        int n = TimeLen(); w.Byte(n + 5); WriteTime(w, dt.TimeOfDay.Ticks, n); WriteDate(w, dt); w.UShort(0);
                        return;
                    }
            }
            throw new NotSupportedException($"TDS type 0x{Id:X2} as a result");
        }

        int TimeLen() => Scale <= 2 ? 3 : Scale <= 4 ? 4 : 5;

        void WriteTime(TdsWriter w, long ticks, int n)
        {
            for (int i = Scale; i < 7; i++) ticks /= 10;
            for (int i = 0; i < n; i++) w.Byte((int)(ticks >> (8 * i)) & 0xFF);
        }

        static void WriteDate(TdsWriter w, DateTime dt)
        {
            int days = (dt.Date - DateTime.MinValue).Days;
            w.Byte(days & 0xFF).Byte((days >> 8) & 0xFF).Byte((days >> 16) & 0xFF);
        }

        static DateTime ToDateTime(object v)
        {
            if (v is DateTime d) return d;
            if (v is DateTimeOffset o) return o.LocalDateTime;
            return Convert.ToDateTime(v, System.Globalization.CultureInfo.InvariantCulture);
        }

        static string Text(object v)
        {
            if (v is string s) return s;
            if (v is bool b) return b ? "1" : "0";
            if (v is IFormattable f) return f.ToString(null, System.Globalization.CultureInfo.InvariantCulture);
            return v.ToString();
        }
    }
}
