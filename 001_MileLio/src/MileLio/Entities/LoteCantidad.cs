/*
 * A lot name paired with a quantity, where equality and hashing depend only on the lot name.
 */
using System;

namespace MileLio.Entities
{
    public class LoteCantidad
    {
        public String Lote { get; set; }
        public double Cantidad { get; set; }
        public LoteCantidad()
        {
            Lote = "";
            Cantidad = 0;
        }
        /// <summary>
        /// Same non-null Lote means equal whatever the Cantidad; a null Lote or a non-LoteCantidad
        /// argument falls back to reference equality.
        /// </summary>
        public override bool Equals(object obj)
        {
            LoteCantidad lc = obj as LoteCantidad;
            if (lc == null || Lote == null)
                return this == obj;
            else
                return Lote.Equals(lc.Lote);
        }
        /// <summary>
        /// Hashes on Lote to match Equals, so hash-based collections treat two entries for one lot
        /// as duplicates.
        /// </summary>
        public override int GetHashCode()
        {
            if (Lote == null)
                return base.GetHashCode();
            else
                return Lote.GetHashCode();
        }
    }
}
