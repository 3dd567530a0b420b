/*
 * Adds to Orden a typed TipoOrden view of tTipoOrden, a validation rule, equality and a string
 * form.
 */
using MileLio.Commons.Utils;
using System.Collections.Generic;

namespace MileLio.Entities
{
	public partial class Orden
	{
	    public TipoOrden TipoOrden
	    {
	        get { return (TipoOrden) this.tTipoOrden; }
	        set { this.tTipoOrden = (int) value; }
	    }

	    public void Validate()
	    {
	        // An order must reference a Proveedor or a Cliente; when neither yields an ID,
	        // Validate throws ValidationException.
	        if (!this.ReferenceNulleableID(x => x.Proveedor).HasValue && !this.ReferenceNulleableID(x => x.Cliente).HasValue)
	            throw new Commons.Exceptions.Validation.ValidationException(this, "La Orden debe tener un Proveedor o un Cliente");
	    }

	    public List<UniqueConstraint> GetUniqueKeyProperties()
	    {
	        return null;
	    }

	    public override bool Equals(object o)
	    {
	        return STEntityExtensions.IsEntityEqual(this, o);
	    }

	    public override string ToString()
	    {
	        return this.ID.ToString();
	    }
	}
}
