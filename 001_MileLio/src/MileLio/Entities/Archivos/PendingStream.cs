/*
 * Pairs a Stream with a Ticks string in one mutable holder; this class never opens, reads or
 * disposes the stream.
 */
using System.IO;

namespace MileLio.Entities.Archivos {
    public class PendingStream {
        public Stream Stream {
            get;
            set;
        }

        public string Ticks {
            get;
            set;
        }

        public PendingStream(Stream pStream, string pTicks) {
            Stream = pStream;
            Ticks = pTicks;
        }
    }
}
