/*
 * Adds validation, display text, equality, hashing and uniqueness rules to the product-type
 * entity. Validate normalises Nombre and Codigo before it checks them.
 */
using System;
using System.Collections.Generic;
using System.Linq.Expressions;

namespace MileLio.Entities
{
	public partial class TipoProducto
	{
        public override int GetHashCode()
        {
            // An ID above zero hashes to its value cast to int, so 42 gives 42; an entity whose ID
            // is still 0 uses the default object hash instead.
            return ID > 0 ? (int)ID : base.GetHashCode();
        }

        public void Validate()
        {
            // Trimming runs before the empty checks, so a name of only spaces becomes empty and
            // fails. Nombre is checked before Codigo, so Nombre's error is the one reported first.
            Nombre = Commons.Utils.StringUtils.TrimOrEmpty(Nombre);
            Codigo = Commons.Utils.StringUtils.TrimOrEmpty(Codigo);

            if (String.IsNullOrEmpty(Nombre))
                throw new Commons.Exceptions.Validation.InvalidPropertyValueException(this, "Nombre");
			
            if (String.IsNullOrEmpty(Codigo))
                throw new Commons.Exceptions.Validation.InvalidPropertyValueException(this, "Codigo");
	    }

	    public override string ToString()
	    {
	        return this.Codigo + " - " + this.Nombre;
	    }
	    
	    public List<Commons.Utils.UniqueConstraint> GetUniqueKeyProperties()
	    {
	        List<Commons.Utils.UniqueConstraint> uKeys = new List<Commons.Utils.UniqueConstraint>();
            // These are two separate single-property constraints, so Codigo and Nombre must each
            // be unique on their own, not only as a pair.
            uKeys.Add(new Commons.Utils.UniqueConstraint<TipoProducto>(null, x => x.Codigo));
	        uKeys.Add(new Commons.Utils.UniqueConstraint<TipoProducto>(null, x => x.Nombre));
	        return uKeys;
	    }

        public override bool Equals(object o)
        {
            return this.IsEntityEqual(o);
        }
	}
}
