// Stand-in for Microsoft SQL Server (a TDS server over PostgreSQL), used because SQL Server can't run here.
// TDS packets over a plain TCP stream or over one session of the MARS session multiplexer (SMP, "SMUX").
using System;
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.IO;
using System.Threading;

namespace SqlServerStandIn
{
    class TdsMessage
    {
        public byte Type;
        public byte Status;     // status of the first packet (0x08 = reset connection)
        public byte[] Data;
    }

    /// <summary>A byte stream carrying TDS packets; reads whole messages, writes them split into packets.</summary>
    abstract class Channel
    {
        /// <summary>
        /// Every message is split at this fixed size, SQL Server's default, even when the login
        /// asks for another packet size, which SQL Server would switch to.
        /// </summary>
        const int PacketSize = 4096;

        /// <summary>Reads exactly n bytes; false at the end of the stream.</summary>
        protected abstract bool ReadExact(byte[] buf, int off, int n);
        protected abstract void WritePacket(byte[] packet, int len);

        public TdsMessage Read(byte[] firstHeader = null)
        {
            var body = new MemoryStream();
            var msg = new TdsMessage();
            bool first = true;
            while (true)
            {
                var h = first && firstHeader != null ? firstHeader : new byte[8];
                if (!(first && firstHeader != null) && !ReadExact(h, 0, 8)) return null;
                int len = (h[2] << 8) | h[3];
                var b = new byte[len - 8];
                if (!ReadExact(b, 0, b.Length)) return null;
                body.Write(b, 0, b.Length);
                if (first) { msg.Type = h[0]; msg.Status = h[1]; first = false; }
                if ((h[1] & 0x01) != 0) break;
            }
            msg.Data = body.ToArray();
            return msg;
        }

        public void Write(byte type, byte[] payload)
        {
            int off = 0;
            byte id = 1;
            do
            {
                int n = Math.Min(PacketSize - 8, payload.Length - off);
                var p = new byte[n + 8];
                p[0] = type;
                p[1] = (byte)(off + n >= payload.Length ? 1 : 0);
                p[2] = (byte)((n + 8) >> 8); p[3] = (byte)(n + 8);
                // Bytes 4 and 5 (the SPID) and byte 7 stay zero here, whereas SQL Server puts the
                // connection's server process id in the SPID bytes.
                p[6] = id++;
                Buffer.BlockCopy(payload, off, p, 8, n);
                WritePacket(p, p.Length);
                off += n;
            } while (off < payload.Length);
        }
    }

    class PlainChannel : Channel
    {
        readonly Stream s;
        public PlainChannel(Stream s) { this.s = s; }

        protected override bool ReadExact(byte[] buf, int off, int n) => ReadFully(s, buf, off, n);
        protected override void WritePacket(byte[] p, int len) { s.Write(p, 0, len); }

        /// <summary>Reads the next 8 bytes: a TDS packet header, or the start of an SMP header (0x53).</summary>
        public byte[] ReadHeader()
        {
            var h = new byte[8];
            return ReadFully(s, h, 0, 8) ? h : null;
        }

        public static bool ReadFully(Stream s, byte[] buf, int off, int n)
        {
            while (n > 0)
            {
                int r;
                try { r = s.Read(buf, off, n); } catch (IOException) { return false; } catch (ObjectDisposedException) { return false; }
                if (r <= 0) return false;
                off += r; n -= r;
            }
            return true;
        }
    }

    /// <summary>
    /// The session multiplexer MARS puts under TDS: 16-byte headers (SMID 0x53, flags SYN 1 / ACK 2 / FIN 4 / DATA 8,
    /// session id, length, sequence number, window). Each SYN opens a session that gets its own worker.
    /// </summary>
    class SmpMux
    {
        readonly Stream tcp;
        readonly object writeLock = new object();
        readonly Dictionary<ushort, SmpSession> sessions = new Dictionary<ushort, SmpSession>();
        readonly Action<SmpSession> start;
        readonly Action<Channel> attention;

        public SmpMux(Stream tcp, Action<SmpSession> start, Action<Channel> attention) { this.tcp = tcp; this.start = start; this.attention = attention; }

        public void Run(byte[] first8)
        {
            var h = new byte[16];
            Buffer.BlockCopy(first8, 0, h, 0, 8);
            bool have = PlainChannel.ReadFully(tcp, h, 8, 8);
            while (have)
            {
                byte flags = h[1];
                ushort sid = BitConverter.ToUInt16(h, 2);
                int len = BitConverter.ToInt32(h, 4);
                uint wnd = BitConverter.ToUInt32(h, 12);
                byte[] data = new byte[len - 16];
                if (data.Length > 0 && !PlainChannel.ReadFully(tcp, data, 0, data.Length)) break;
                SmpSession ses;
                lock (sessions) sessions.TryGetValue(sid, out ses);
                if ((flags & 0x01) != 0)
                {
                    ses = new SmpSession(this, sid, wnd);
                    lock (sessions) sessions[sid] = ses;
                    start(ses);
                }
                else if (ses != null)
                {
                    ses.Window(wnd);
                    if ((flags & 0x08) != 0)
                    {
                        if (data.Length >= 8 && data[0] == 0x06) attention(ses);     // a TDS attention packet
                        ses.Receive(data);
                    }
                    if ((flags & 0x04) != 0)
                    {
                        ses.Close();
                        lock (sessions) sessions.Remove(sid);
                    }
                }
                have = PlainChannel.ReadFully(tcp, h, 0, 16);
            }
            lock (sessions)
                foreach (var s in sessions.Values) s.Close();
        }

        public void Send(ushort sid, byte flags, uint seq, uint wnd, byte[] payload, int len)
        {
            var p = new byte[16 + len];
            p[0] = 0x53; p[1] = flags;
            BitConverter.GetBytes(sid).CopyTo(p, 2);
            BitConverter.GetBytes(16 + len).CopyTo(p, 4);
            BitConverter.GetBytes(seq).CopyTo(p, 8);
            BitConverter.GetBytes(wnd).CopyTo(p, 12);
            if (len > 0) Buffer.BlockCopy(payload, 0, p, 16, len);
            lock (writeLock)
            {
                try { tcp.Write(p, 0, p.Length); } catch (IOException) { } catch (ObjectDisposedException) { }
            }
        }
    }

    class SmpSession : Channel
    {
        readonly SmpMux mux;
        readonly ushort sid;
        readonly BlockingCollection<byte[]> incoming = new BlockingCollection<byte[]>();
        byte[] cur = new byte[0];
        int curPos;
        uint sendSeq;           // next DATA sequence number we send
        uint peerWindow;        // the client lets us send while sendSeq < peerWindow
        uint received;          // DATA packets received
        bool closed;

        public SmpSession(SmpMux mux, ushort sid, uint wnd) { this.mux = mux; this.sid = sid; peerWindow = wnd; }

        public void Window(uint wnd)
        {
            lock (this) { if (wnd > peerWindow) { peerWindow = wnd; Monitor.PulseAll(this); } }
        }

        public void Receive(byte[] data)
        {
            uint seq, wnd;
            lock (this) { received++; seq = sendSeq == 0 ? 0 : sendSeq - 1; wnd = received + 4; }
            incoming.Add(data);
            mux.Send(sid, 0x02, seq, wnd, null, 0);
        }

        public void Close()
        {
            lock (this) { closed = true; Monitor.PulseAll(this); }
            incoming.CompleteAdding();
        }

        protected override bool ReadExact(byte[] buf, int off, int n)
        {
            while (n > 0)
            {
                if (curPos >= cur.Length)
                {
                    if (!incoming.TryTake(out cur, Timeout.Infinite)) return false;
                    curPos = 0;
                    continue;
                }
                int k = Math.Min(n, cur.Length - curPos);
                Buffer.BlockCopy(cur, curPos, buf, off, k);
                curPos += k; off += k; n -= k;
            }
            return true;
        }

        protected override void WritePacket(byte[] p, int len)
        {
            uint seq, wnd;
            lock (this)
            {
                while (sendSeq >= peerWindow && !closed) Monitor.Wait(this);
                if (closed) return;
                seq = sendSeq++;
                wnd = received + 4;
            }
            mux.Send(sid, 0x08, seq, wnd, p, len);
        }
    }
}
