/*
 * Adds behaviour to the SKUEmpresa entity: it forwards category lookups to its SKU, compares
 * instances, and supplies the validation rules and unique-key declaration that ISTEntity exposes,
 * plus ordering and a display string. Equals prefers the surrogate key. For instances not yet
 * keyed it falls back to SKU plus Empresa, each taken by ID or by object.
 */
using System;
using System.Collections.Generic;
using System.Data.Entity;
using System.Linq;
using System.Linq.Expressions;
using MileLio.Commons.Exceptions;
using MileLio.Commons.Exceptions.Validation;
using MileLio.Commons.Interfaces;
using MileLio.Commons.Properties;
using MileLio.Commons.Utils;

namespace MileLio.Entities
{
    /// <summary>
    /// Articulo que se vende con cierto precio por cierta empresa
    /// </summary>
    public partial class SKUEmpresa : ISTAuditableEntity, ISTEntity, IComparable
    {
        #region Constructors

        private bool _activeForReplication = true;
        /// <summary>
        /// Both assignments equal the fields' starting values, so each setter returns early. No
        /// original value is recorded, the entity is not marked Modified, and the change tracker is
        /// not even created.
        /// </summary>
        public SKUEmpresa()
        {
            this.EsSaldo = false;
            this.ActiveForReplication = true;
        }

        #endregion

        #region Methods

        /// <summary>
        /// Needs the SKU object itself. An entity with IDSKU set but SKU not loaded still throws,
        /// and the same holds for the overload below.
        /// </summary>
        public ValorCategoria GetValorCategoria(CategoriaProducto categoria)
        {
            if(this.SKU == null)
                throw new ErrorDeProgramacionException("SKU = null");

            return SKU.GetValorCategoria(categoria);
        }

        public ValorCategoria GetValorCategoria(EntityID<CategoriaProducto> categoria)
        {
            if(this.SKU == null)
                throw new ErrorDeProgramacionException("SKU = null");

            return SKU.GetValorCategoria(categoria);
        }


        /// <summary>
        /// Two keyed instances compare by ID alone. Otherwise each side uses its IDSKU when
        /// positive, else its SKU object, and the same for Empresa. A boxed long equals only
        /// another long, so if this side has IDSKU 7 and the other only a loaded SKU, the result is
        /// false.
        /// </summary>
        public override bool Equals(object o)
        {
            if(!(o is SKUEmpresa))
                return false;
            if(o == null)
                return false;

            var anObj = (SKUEmpresa)o;

            if(anObj.ID > 0 && this.ID > 0)
                return this.ID == anObj.ID;
            else
            {
                var thisSKU = this.IDSKU > 0 ? (object)this.IDSKU : this.SKU;
                var theOtherSKU = anObj.IDSKU > 0 ? (object)anObj.IDSKU : (object)anObj.SKU;

                var thisEmpresa = this.IDEmpresa > 0 ? (object)this.IDEmpresa : (object)this.Empresa;
                var theOtherEmpresa = anObj.IDEmpresa > 0 ? (object)anObj.IDEmpresa : (object)anObj.Empresa;

                return thisSKU != null && thisSKU.Equals(theOtherSKU) && thisEmpresa != null && thisEmpresa.Equals(theOtherEmpresa);
            }
        }

        /// <summary>
        /// Checks run in order and the first failure throws. Each required relation must be set by
        /// ID or by object, and no component may be this entity. PacksMayorista must be at least 1,
        /// though null passes because a lifted comparison with null is false. At most one barcode
        /// may be internal: two EsInterno codes count 2 and throw.
        /// </summary>
        void ISTEntity.Validate()
        {
            if(this.IDSKU == 0 && this.SKU == null)
                throw new InvalidPropertyValueException(this, "SKU");
            if(this.IDEmpresa == 0 && this.Empresa == null)
                throw new InvalidPropertyValueException(this, "Empresa");
            if(this.IDUnidadStock == 0 && this.UnidadStock == null)
                throw new InvalidPropertyValueException(this, "UnidadStock");
            if(this.IDUnidadVentas == 0 && this.UnidadVentas == null)
                throw new InvalidPropertyValueException(this, "UnidadVentas");

            var ComponenteRecursivo = this.Componentes.Where(s => s.Componente.Equals(this)).FirstOrDefault();
            if(ComponenteRecursivo != null)
                throw new InvalidPropertyValueException(this, "Componentes", "Artículo Recursivo");

            if(this.PacksMayorista < 1)
                throw new InvalidPropertyValueException(this, "PacksMayorista", ">0");

            int cantidadCodigosInternos = 0;
            foreach(var codigo in this.CodigosBarras)
            {
                if(codigo.EsInterno)
                    cantidadCodigosInternos++;
            }

            if(cantidadCodigosInternos > 1)
                throw new ValidationException(this, Messages.SKUEmpresa_AlreadyHasCodigoInterno);
        }

        /// <summary>
        /// Declares one uniqueness rule over the combination of SKU, Empresa and Calidad.
        /// </summary>
        List<UniqueConstraint> ISTEntity.GetUniqueKeyProperties()
        {
            var result = new List<UniqueConstraint>();

            result.Add(new UniqueConstraint<SKUEmpresa>(null, x => x.SKU, x => x.Empresa, x => x.Calidad));

            return result;
        }

        public override string ToString()
        {
            return this.Nombre;
        }

        #endregion

        /// <summary>
        /// Orders by IDSKUEmpresa. A null or non-SKUEmpresa argument returns -1, which places this
        /// instance first.
        /// </summary>
        public int CompareTo(object obj)
        {
            var anObj = obj as SKUEmpresa;
            if(anObj != null)
                return this.IDSKUEmpresa.CompareTo(anObj.IDSKUEmpresa);
            else
                return -1;
        }

        /// <summary>
        /// Null becomes 1, the same floor that Validate enforces for a set value.
        /// </summary>
        public int PackMayoristaOUnoSiEsNUll
        {
            get
            {
                return PacksMayorista.HasValue ? PacksMayorista.Value : 1;
            }
        }
    }
}
