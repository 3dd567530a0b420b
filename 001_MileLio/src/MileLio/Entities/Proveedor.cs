/*
 * Checks a supplier before it is saved: it trims the name and code, then requires both of them and
 * a linked company data record. It also declares code and name as unique keys. Equality is
 * delegated to IsEntityEqual, and the hash code comes from the ID once that ID is positive.
 */
using System.Collections.Generic;
using MileLio.Commons.Exceptions.Validation;
using MileLio.Commons.Interfaces;
using MileLio.Commons.Utils;

namespace MileLio.Entities
{
    public partial class Proveedor
    {
        #region Validacion
        public void Validate()
        {
            // The value is assigned through the setter, so a trim that changes the text is
            // recorded as an original value and marks the entity Modified.
            this.Nombre = Nombre.TrimOrEmpty();
            this.Codigo = Codigo.TrimOrEmpty();
            if (string.IsNullOrEmpty(Nombre))
                throw new InvalidPropertyValueException(this, "Nombre");
            if (string.IsNullOrEmpty(Codigo))
                throw new InvalidPropertyValueException(this, "Codigo");
            // Either the key or the navigation object is enough. An attached DatosEmpresa whose
            // key is still 0 passes.
            if (IDDatosEmpresa == 0 && DatosEmpresa == null)
                throw new InvalidPropertyValueException(this, "DatosEmpresa");
        }
        
        public List<MileLio.Commons.Utils.UniqueConstraint> GetUniqueKeyProperties()
        {
            var constraints = new List<MileLio.Commons.Utils.UniqueConstraint>();
            // These are two separate constraints, so Codigo and Nombre must each be unique on
            // their own, not only as a pair.
            constraints.Add(new MileLio.Commons.Utils.UniqueConstraint<Proveedor>(
                null
                    , x => x.Codigo
            ));
            constraints.Add(new MileLio.Commons.Utils.UniqueConstraint<Proveedor>(
                null
                , x => x.Nombre
            ));
            return constraints;
        }
        public override bool Equals(object o)
        {
            return this.IsEntityEqual(o);
        }
        public override string ToString()
        {
            return Codigo + " - " + Nombre;
        }
        #endregion
    }
}

namespace MileLio.Entities
{
    public partial class Proveedor : ISTEntity
    {
        public override int GetHashCode()
        {
            // The cast keeps only the low 32 bits of the long ID, so 4294967297 hashes to 1.
            if (this.ID > 0) return (int)this.ID;
            else return base.GetHashCode();
        }
    }
}
