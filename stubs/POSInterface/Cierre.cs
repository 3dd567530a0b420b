// Stand-in for the GEOITD POSInterface web service (not to be had here): a batch closed at the
// terminal, with the transactions it holds.
using System;
using System.Collections.Generic;

namespace POSInterface.AppWCF
{
    public class Cierre
    {
        public string PosId;
        public string Batch;
        public DateTime Fecha;
        public List<Transaccion> Transacciones;
    }
}
