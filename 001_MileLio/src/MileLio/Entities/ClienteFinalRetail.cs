using System;
using System.Linq;
using System.Collections.Generic;
using System.ComponentModel.DataAnnotations;
using System.Runtime.Serialization;
using MileLio.Commons.Utils;
using MileLio.Commons.Exceptions.Validation;
using MileLio.Commons;

/// <summary>
/// Any changes made to this file manually will be lost on next generation unless
/// the template file is modified.
/// </summary>
namespace MileLio.Entities
{
    [DataContract(IsReference=true)]
    public partial class ClienteFinalRetail : ClienteRetail
    {

        #region Primitive Properties

        #endregion

        #region Navigation Properties

        #endregion

        #region Object Overrides

        /// <summary>
	    /// Clears navigation properties
	    /// </summary>
	    protected override void ClearNavigationProperties()
        {
            #region Navigation Property Clear Code

            #endregion
            base.ClearNavigationProperties();
        }

        /// <summary>
        /// The following is the implementation of the method from the Object base class.
        /// This is used for MergePatterns like Self Tracking POCO, DTO’s, ForeignKey and Independent Associations.
        /// IF ID > 0 then hascode is composed by the ID return the hashcode of the object. 
        /// </summary>
        /// <returns>Hash code for the current object.</returns>
        public override int GetHashCode()
        {
            // Entities not yet saved have ID 0 and fall back to reference hashing; once a positive
            // ID exists, two instances with the same ID hash alike. IDs above int.MaxValue wrap in
            // the cast.
            if (ID > 0)
                return (int)ID;
            else
            return base.GetHashCode();
        }

        #endregion

        #region Methods

        /// <summary>
        /// Validates entity values
        /// </summary>
        public override void Validate ()
        {
            // Base rules run first, so their exceptions surface before any field of this class is
            // tidied.
            base.Validate();

            // Trimming runs before the emptiness checks below, so a value of only spaces becomes
            // empty and is rejected; the cleaned values are written back onto the entity.
            Nombre = StringUtils.FixTildesInvertidos(StringUtils.TrimOrEmpty(Nombre));
            Apellido = StringUtils.FixTildesInvertidos(StringUtils.TrimOrEmpty(Apellido));
            DocumentoIdentidad = StringUtils.FixTildesInvertidos(StringUtils.TrimOrEmpty(DocumentoIdentidad));

            // ToList takes a snapshot so accounts can be removed from CuentasSistExterno while
            // looping; removing while enumerating the live collection would throw.
            foreach(var x in CuentasSistExterno.ToList())
            {
            	if (x.IdentificadorExterno.IsNullOrWhiteSpace())
    				CuentasSistExterno.Remove(x);
            }

            if(string.IsNullOrEmpty(Nombre)){
                throw new InvalidPropertyValueException(this, "Nombre");
            }

            if(string.IsNullOrEmpty(Apellido)){
                throw new InvalidPropertyValueException(this, "Apellido");
            }

            if(string.IsNullOrEmpty(DocumentoIdentidad)){
                throw new InvalidPropertyValueException(this, "DocumentoIdentidad");
            }
            
            // Either the key or the loaded navigation is enough, so a new client can carry an
            // attached TipoDocIdentidad whose ID is not yet assigned.
            if(IDTipoDocIdentidad==0 && TipoDocIdentidad==null){
                throw new InvalidPropertyValueException(this, "TipoDocIdentidad");
            }
        }

        /// <summary>
	    /// Constraint detection for Unique Columns
	    /// </summary>
	    /// <returns>Returns collection of unique constraint properties</returns>
        public override List<UniqueConstraint> GetUniqueKeyProperties()
        {
            // Base constraints are kept and this one is appended, so uniqueness is checked on the
            // document number together with the document type.
            List<UniqueConstraint> retList = base.GetUniqueKeyProperties();

            // Simple Case
            retList.Add(new UniqueConstraint<ClienteFinalRetail >(
                StringUtils.FormatString(UniqueConstraints.ClienteFinalRetail_DocIdentidad, DocumentoIdentidad),
                p => p.DocumentoIdentidad,
                p => p.TipoDocIdentidad.IDTipoDocumentoIdentidad
            ));

            return retList;
        }
        #endregion
    }
}
