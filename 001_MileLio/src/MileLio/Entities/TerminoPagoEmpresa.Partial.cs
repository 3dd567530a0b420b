/*
 * Adds validation, equality and display text to the entity that pairs an Empresa with a
 * TerminoPago. Validate rejects the pair when either side lacks a positive key, reading the key
 * from the loaded reference when there is one and from the stored ID otherwise. Equality is
 * delegated to STEntityExtensions.IsEntityEqual.
 */
using System;
using System.Collections.Generic;
using System.Runtime.Serialization;

namespace MileLio.Entities
{
    [KnownType(typeof(MileLio.Entities.Empresa))]
    [KnownType(typeof(MileLio.Entities.TerminoPago))]
    public partial class TerminoPagoEmpresa : Commons.Interfaces.ISTEntity, System.ComponentModel.INotifyPropertyChanged, Commons.Interfaces.ISTAuditableEntity
    {
        void Commons.Interfaces.ISTEntity.Validate()
        {
            if ((this.Empresa == null ? this.IDEmpresa : this.Empresa.IDEmpresa) <= 0)
                throw new MileLio.Commons.Exceptions.Validation.InvalidPropertyValueException(this, "Empresa");

            if ((this.TerminoPago == null ? this.IDTerminoPago : this.TerminoPago.IDTerminoPago) <= 0)
                throw new MileLio.Commons.Exceptions.Validation.InvalidPropertyValueException(this, "TerminoPago");
        }

        List<Commons.Utils.UniqueConstraint> Commons.Interfaces.ISTEntity.GetUniqueKeyProperties()
        {
            return null;
        }


        public override Boolean Equals(Object o)
        {
            return STEntityExtensions.IsEntityEqual(this, o);
        }

        public override string ToString()
        {
            // With both references null this yields " - "; a missing side only leaves its half
            // empty.
            return TerminoPago?.ToString() + " - " + Empresa?.ToString();
        }
    }
}
