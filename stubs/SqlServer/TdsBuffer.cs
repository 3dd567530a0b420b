// Stand-in for Microsoft SQL Server (a TDS server over PostgreSQL), used because SQL Server can't run here.
// Little-endian reading and writing of TDS message bodies.
using System;
using System.IO;
using System.Text;

namespace SqlServerStandIn
{
    /// <summary>
    /// Reads and writes little-endian integers and UTF-16 strings with byte or ushort length
    /// prefixes counted in characters; PatchUShort fills in a length after the body is written.
    /// </summary>
    class TdsReader
    {
        public readonly byte[] Data;
        public int Pos;

        public TdsReader(byte[] data, int pos = 0) { Data = data; Pos = pos; }

        public bool AtEnd => Pos >= Data.Length;
        public byte Byte() => Data[Pos++];
        public byte Peek() => Data[Pos];
        public ushort UShort() { var v = BitConverter.ToUInt16(Data, Pos); Pos += 2; return v; }
        public int Int() { var v = BitConverter.ToInt32(Data, Pos); Pos += 4; return v; }
        public uint UInt() { var v = BitConverter.ToUInt32(Data, Pos); Pos += 4; return v; }
        public long Long() { var v = BitConverter.ToInt64(Data, Pos); Pos += 8; return v; }
        public ulong ULong() { var v = BitConverter.ToUInt64(Data, Pos); Pos += 8; return v; }

        public byte[] Bytes(int n)
        {
            var b = new byte[n];
            Buffer.BlockCopy(Data, Pos, b, 0, n);
            Pos += n;
            return b;
        }

        public string Unicode(int chars) { var s = Encoding.Unicode.GetString(Data, Pos, chars * 2); Pos += chars * 2; return s; }
        public string BVarChar() => Unicode(Byte());
        public string USVarChar() => Unicode(UShort());
    }

    class TdsWriter
    {
        readonly MemoryStream ms = new MemoryStream();

        public int Length => (int)ms.Length;
        public byte[] ToArray() => ms.ToArray();

        public TdsWriter Byte(int b) { ms.WriteByte((byte)b); return this; }
        public TdsWriter UShort(int v) { ms.WriteByte((byte)v); ms.WriteByte((byte)(v >> 8)); return this; }
        public TdsWriter Int(int v) { Bytes(BitConverter.GetBytes(v)); return this; }
        public TdsWriter Long(long v) { Bytes(BitConverter.GetBytes(v)); return this; }
        public TdsWriter Bytes(byte[] b) { ms.Write(b, 0, b.Length); return this; }
        public TdsWriter Bytes(byte[] b, int off, int n) { ms.Write(b, off, n); return this; }
        public TdsWriter Unicode(string s) { return Bytes(Encoding.Unicode.GetBytes(s ?? "")); }
        public TdsWriter BVarChar(string s) { s = s ?? ""; Byte(s.Length); return Unicode(s); }
        public TdsWriter USVarChar(string s) { s = s ?? ""; UShort(s.Length); return Unicode(s); }

        /// <summary>Overwrites a u16 at an earlier position (token lengths).</summary>
        public void PatchUShort(int pos, int v)
        {
            long end = ms.Position;
            ms.Position = pos;
            UShort(v);
            ms.Position = end;
        }
    }
}
