/*
 * Adds identity, sign, validation and display logic to the stock movement entity: hashing and
 * equality rest on the stored ID, CantidadSigno signs the quantity from the loaded movement type,
 * Validate checks that each required reference has either a key or an object, and ToString prefers
 * loaded objects, then keys, then a placeholder.
 */
using System.Collections.Generic;
using MileLio.Commons.Interfaces;
using MileLio.Commons.Exceptions;
using MileLio.Commons.Exceptions.Validation;
using MileLio.Commons.Utils;
using System.Data.Entity;

namespace MileLio.Entities
{
    partial class MovimientoStock : ISTAuditableEntity, ISTEntity
    {
        /// <summary>
        /// Unsaved entities (ID 0 or less) use the reference hash; saved ones use the ID, and an ID
        /// above int.MaxValue keeps only its low 32 bits in the cast.
        /// </summary>
        public override int GetHashCode()
        {
            if (ID <= 0)
                return base.GetHashCode();
            return (int)ID;
        }

        /// <summary>
        /// Si el movimiento es Salida devuelve su cantidad en negativo.
        /// </summary>
        public decimal CantidadSigno
        {
            get
            {
                if (TipoMovimiento == null)
                    throw new ErrorDeProgramacionException("No se puede llamar a CantidadSigno del MovimientoStock sin cargar el TipoMovimiento");

                // Any sign other than Signo.Positivo negates: Cantidad 3 gives -3.
                return TipoMovimiento.Signo == Signo.Positivo ? Cantidad : -Cantidad;
            }
        }
        public MovimientoStock() 
        {
            Auditado = false;
        }

        public void Validate()
        {
            if (IDTipoMovimiento == 0 && TipoMovimiento == null)
                throw new InvalidPropertyValueException(this, "TipoMovimiento");
            if (IDUbicacion == 0 && Ubicacion == null)
                throw new InvalidPropertyValueException(this, "Ubicacion");
            if (IDSKUEmpresa == 0 && SKUEmpresa == null)
                throw new InvalidPropertyValueException(this, "SKUEmpresa");
            // Sucursal has no navigation object here, so only a nonzero IDSucursal passes.
            if (IDSucursal == 0)
                throw new InvalidPropertyValueException(this, "Sucursal");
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
            // With nothing loaded, keys 7, 2 and 3 and Cantidad 5 give "[ID_SKU_EMP:7] Tipo_Mov:2
            // :5  @ ID_UBICACION: 3".
            return string.Format("[{0}] {1} :{2}  @ {3}",
                SKUEmpresa != null && SKUEmpresa.CodigoInterno != null ? SKUEmpresa.CodigoInterno.ToString() : IDSKUEmpresa != 0 ? "ID_SKU_EMP:" + IDSKUEmpresa.ToString() : "SIN SKU",
                TipoMovimiento != null ? TipoMovimiento.Nombre : IDTipoMovimiento != 0 ? "Tipo_Mov:" + IDTipoMovimiento.ToString() : "SIN TIPO MOVIMIENTO",
                Cantidad,
                Ubicacion != null ? Ubicacion.ToString() : IDUbicacion != 0 ? "ID_UBICACION: " + IDUbicacion.ToString() : "SIN UBICACION");
        }
    }
}
