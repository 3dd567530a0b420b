/*
 * Gives ChequeRecibido key-based hashing, equality through IsEntityEqual, and text forms built
 * from its holder, series and number.
 */
using System.Data;
using UniqueConstraint = MileLio.Commons.Utils.UniqueConstraint;
using System.Data.Entity;
using System.Collections.Generic;
using MileLio.Commons.Utils;
using MileLio.Commons.Interfaces;
using System.Linq.Expressions;

namespace MileLio.Entities
{
    public partial class ChequeRecibido
    {

        public override int GetHashCode()
        {
            // A saved key such as 42 hashes to 42; a key of zero or below falls back to the object
            // hash.
            if (this.ID > 0)
                return (int)this.ID;
            else
                return base.GetHashCode();
        }

        public void Validate()
        {
        }

        public List<UniqueConstraint> GetUniqueKeyProperties()
        {
            return null;
        }

        public override bool Equals(object o)
        {
            return this.IsEntityEqual(o);
        }

        public override string ToString()
        {
            return ChequeTitular + " " + ChequeNumero;
        }

        public string SerieYNroInterno
        {
            get
            {
                // Series "A" and number "123" give "A123"; a null part adds nothing.
                return ChequeSerie + ChequeNumero;
            }
        }
    }

}
