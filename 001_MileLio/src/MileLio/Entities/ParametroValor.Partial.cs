/*
 * Gives ParametroValor its identity and display: equality goes through a shared entity helper, and
 * the string form is the Valor text.
 */
namespace MileLio.Entities
{
    using System;
    using System.Collections.Generic;
    using MileLio.Commons.Interfaces;
    using MileLio.Commons.Utils;

    public partial class ParametroValor : ISTAuditableEntity 
    {
        public override int GetHashCode()
        {

            // A positive ID becomes the hash, so two instances of the same saved row hash alike;
            // an ID of zero or less uses the base hash.
            if (this.ID > 0)
                return (int)this.ID;
            else
                return base.GetHashCode();
        }

        public void Validate()
        {
            throw new NotImplementedException();
        }

        public List<UniqueConstraint> GetUniqueKeyProperties()
        {
            throw new NotImplementedException();
        }

        public override string ToString()
        {
            return this.Valor;
        }

        public override bool Equals(object o)
        {
            return STEntityExtensions.IsEntityEqual(this, o);
        }
    }
}
