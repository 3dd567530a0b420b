/*
 * Adds business rules and derived values to the promotion. Validate normalizes some fields, then
 * throws InvalidPropertyValueException naming the first property that breaks a rule. The derived
 * properties split PlanPagos interest among bank, company and customer, expose weekday
 * availability as maps, test the validity window against the local clock, and check a payment
 * amount against bounds that fall back to the plan's. Equals goes through IsEntityEqual and works
 * together with the key-based GetHashCode.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using MileLio.Commons.Exceptions.Validation;
using MileLio.Commons.Interfaces;
using MileLio.Commons.Utils;
using MileLio.Commons.Properties;

namespace MileLio.Entities
{
    public partial class PromocionFinanciera
    {
        /// <summary>
        /// Changes the entity as well as checking it: Nombre is trimmed, zero discounts become null
        /// and PorcentajeAbosrcionPromo is cleared when no discount remains. Comparisons with null
        /// operands are false in C#, so a null bound skips its check. New entities may start up to
        /// half a day in the past; for example, a start 13 hours ago is rejected.
        /// </summary>
        public void Validate()
        {
            // Sanitizo datos
            Nombre = Nombre.TrimOrEmpty();

            // Valido nombre
            if (string.IsNullOrEmpty(Nombre))
                throw new InvalidPropertyValueException(this, "Nombre");

            // Valido vigencia
            if (VigenciaDesde > VigenciaHasta)
                throw new InvalidPropertyValueException(this, "Vigencia");

            // Valido vigencia en nuevos
            if (this.IsNewEntity() && VigenciaDesde.AddDays(.5) < DateTime.Now)
                throw new InvalidPropertyValueException(this, "VigenciaDesde", VigenciaDesde, "> " + DateTime.Now);

            // Valido IFK
            if (IDPlanPagos == 0 && PlanPagos == null)
                throw new InvalidPropertyValueException(this, "PlanPagos");

            // Valido importe minimo y máximo
            if (ImporteDesde > ImporteHasta && ImporteHasta != null && ImporteDesde != null)
                throw new InvalidPropertyValueException(this, "ImporteHasta", ImporteHasta, " > " + ImporteDesde);

            // A null amount passes, because lifted comparisons with null give false.
            if (ImporteDesde < 0) throw new InvalidPropertyValueException(this, "ImporteDesde", ImporteDesde, ">= 0");
            if (ImporteHasta <= 0) throw new InvalidPropertyValueException(this, "ImporteHasta", ImporteHasta, "> 0");
            if (TopeReintegro <= 0) throw new InvalidPropertyValueException(this, "TopeReintegro", TopeReintegro, "> 0");


            //Valido % interes
            if (PorcentajeInteresAbsorcionBanco != null && PorcentajeInteresAbsorcionEmpresa == null)
                throw new InvalidPropertyValueException(this, "PorcentajeInteresAbsorcionEmpresa");
            // Together with the check above, this makes the two interest shares all or nothing.
            if (PorcentajeInteresAbsorcionEmpresa != null && PorcentajeInteresAbsorcionBanco == null)
                throw new InvalidPropertyValueException(this, "PorcentajeInteresAbsorcionBanco");

            // The range checks run only after both shares are known to be present or absent.
            if (PorcentajeInteresAbsorcionBanco < 0 || PorcentajeInteresAbsorcionBanco > 100)
                throw new InvalidPropertyValueException(this, "PorcentajeInteresAbsorcionBanco", PorcentajeInteresAbsorcionBanco, "[0..100]");
            if (PorcentajeInteresAbsorcionEmpresa < 0 || PorcentajeInteresAbsorcionEmpresa > 100)
                throw new InvalidPropertyValueException(this, "PorcentajeInteresAbsorcionEmpresa", PorcentajeInteresAbsorcionEmpresa, "[0..100]");
            // Each share can be within range while their sum is not. Example: bank 30 and company
            // 80 give a customer share of -10, and the message reports the sum 110.
            if (PorcentajeInteresAbsorcionCliente < 0)
                throw new InvalidPropertyValueException(this, "PorcentajeInteresAbsorcionCliente", PorcentajeInteresAbsorcionCliente, "Suma Absorción Intereses (" + (PorcentajeInteresAbsorcionBanco + PorcentajeInteresAbsorcionEmpresa) + ") <= 100%");

            // Valido descuento
            if (DescuentoEnFactura < 0 || DescuentoEnFactura > 100)
                throw new InvalidPropertyValueException(this, "DescuentoEnFactura", DescuentoEnFactura, "[0..100]");
            if (DescuentoEstadoCuenta < 0 || DescuentoEstadoCuenta > 100)
                throw new InvalidPropertyValueException(this, "DescuentoEstadoCuenta", DescuentoEstadoCuenta, "[0..100]");

            // Valido porcentaje de absorcion de promoción
            if (PorcentajeAbosrcionPromo < 0 || PorcentajeAbosrcionPromo > 100)
                throw new InvalidPropertyValueException(this, "PorcentajeAbosrcionPromo", PorcentajeAbosrcionPromo, "[0..100]");
            // Valido que el descuento no puede existir solo
            if (DescuentoEstadoCuenta == 0) DescuentoEstadoCuenta = null;
            // Zero counts as no discount before the exclusivity check, so 0 on invoice and 5 on
            // the statement is accepted.
            if (DescuentoEnFactura == 0) DescuentoEnFactura = null;
            if (DescuentoEstadoCuenta != null && DescuentoEnFactura != null)
                throw new InvalidPropertyValueException(this, "DescuentoEnFactura", DescuentoEnFactura, "No puede ingresar un descuento en factura y en estado de cuenta");
            // With no discount left, the promotion absorption percentage is meaningless and is
            // removed.
            if (DescuentoEnFactura == null && DescuentoEstadoCuenta == null) 
                PorcentajeAbosrcionPromo = null;

            // Valido que haya al menos un dia disponible
            if (!(DisponibleDomingo || DisponibleLunes || DisponibleMartes || DisponibleMiercoles || DisponibleJueves || DisponibleViernes || DisponibleSabado))
                throw new InvalidPropertyValueException(this, "Disponible");
        }

        /// <summary>
        /// A single composite constraint over Nombre, PlanPagos and VigenciaDesde, so two
        /// promotions may share a name if their plan or start date differs.
        /// </summary>
        public List<UniqueConstraint> GetUniqueKeyProperties()
        {
            var unaryUnique = new List<UniqueConstraint>
            {
                new UniqueConstraint<PromocionFinanciera>(null,
                    x => x.Nombre, x => x.PlanPagos, x => x.VigenciaDesde)
            };

            return unaryUnique;
        }

        /// <summary>
        /// Example: a 10 percent discount with PorcentajeAbosrcionPromo 40 gives 60 for the bank; a
        /// missing promotion share counts as 0, giving 100. With no positive discount the result is
        /// null.
        /// </summary>
        public double? PorcentajeAbosrcionPromoBanco
        {
            get
            {
                if (DescuentoEnFactura > 0 || DescuentoEstadoCuenta > 0)
                    return 100 - PorcentajeAbosrcionPromo.GetValueOrDefault();
                return null;
            }
        }

        /// <summary>
        /// Porcentaje de interes que absorbe el cliente
        /// </summary>
        public double PorcentajeInteresAbsorcionCliente
        {
            // Missing shares count as 0. Example: bank 30 and company 50 give 20; both null give
            // 100.
            get { return 100 - PorcentajeInteresAbsorcionBanco.GetValueOrDefault() - PorcentajeInteresAbsorcionEmpresa.GetValueOrDefault(); }
        }

        /// <summary>
        /// Cuanto es el interés que paga el cliente
        /// </summary>
        public double InteresPagaCliente
        {
            get
            {
                if (PlanPagos == null) return 0;
                // Without a bank share, the plan's own InteresPagaCliente is used. Otherwise the
                // plan interest is scaled by the customer share; for example, Interes 12 with 25
                // and 25 absorbed gives 12 * 50 / 100 = 6.
                return PorcentajeInteresAbsorcionBanco == null ? PlanPagos.InteresPagaCliente : PlanPagos.Interes * PorcentajeInteresAbsorcionCliente / 100;
            }
        }

        /// <summary>
        /// Builds a new map of all seven days on each read, so changes to the returned dictionary
        /// do not reach the entity.
        /// </summary>
        public Dictionary<DayOfWeek,bool> Disponible
        {
            get
            {
                var list = new Dictionary<DayOfWeek, bool>();
                list.Add(DayOfWeek.Sunday, DisponibleDomingo);
                list.Add(DayOfWeek.Monday, DisponibleLunes);
                list.Add(DayOfWeek.Tuesday, DisponibleMartes);
                list.Add(DayOfWeek.Wednesday, DisponibleMiercoles);
                list.Add(DayOfWeek.Thursday, DisponibleJueves);
                list.Add(DayOfWeek.Friday, DisponibleViernes);
                list.Add(DayOfWeek.Saturday, DisponibleSabado);
                return list;
            }
        }

        /// <summary>
        /// Devuelve solo los días disponibles.
        /// </summary>
        public Dictionary<DayOfWeek, bool> DisponibleTrue
        {
            // Holds only the enabled days, so every value in it is true; the keys are what callers
            // need.
            get
            {
                var list = new Dictionary<DayOfWeek, bool>();
                if (DisponibleDomingo) list.Add(DayOfWeek.Sunday, DisponibleDomingo);
                if (DisponibleLunes) list.Add(DayOfWeek.Monday, DisponibleLunes);
                if (DisponibleMartes) list.Add(DayOfWeek.Tuesday, DisponibleMartes);
                if (DisponibleMiercoles) list.Add(DayOfWeek.Wednesday, DisponibleMiercoles);
                if (DisponibleJueves) list.Add(DayOfWeek.Thursday, DisponibleJueves);
                if (DisponibleViernes) list.Add(DayOfWeek.Friday, DisponibleViernes);
                if (DisponibleSabado) list.Add(DayOfWeek.Saturday, DisponibleSabado);
                return list;
            }
        }

        /// <summary>
        /// Unsaved promotions without a plan show a resource text; otherwise the text is the plan's
        /// TarjetaCuotas followed by the name.
        /// </summary>
        public override string ToString()
        {
            return PlanPagos == null ? Messages.PromocionFinanciera_NuevaPromocion : string.Format("{0} {1}", PlanPagos.TarjetaCuotas, Nombre);
        }

        /// <summary>
        /// Goes through the IsEntityEqual helper, in step with the key-based GetHashCode.
        /// </summary>
        public override bool Equals(object o)
        {
            return this.IsEntityEqual(o);
        }

        /// <summary>
        /// Determina si el item está vigente hasta la fecha
        /// </summary>
        public bool IsVigente
        {
            // Both ends are inclusive and use the local clock. A start later than now makes it
            // false even if the end is open.
            get
            {
                bool vigenciaDesde = VigenciaDesde <= DateTime.Now;
                bool vigenciaHasta = VigenciaHasta.HasValue ? VigenciaHasta.Value >= DateTime.Now : true;
                return vigenciaDesde && vigenciaHasta;
            }
        }

        /// <summary>
        /// Está vigente a futuro
        /// </summary>
        public bool IsVigenteAFuturo
        {
            // Looks only at the end date, so a promotion that has not started yet but has no end,
            // or ends in the future, counts as valid ahead.
            get
            {
                return VigenciaHasta.HasValue ? VigenciaHasta.Value > DateTime.Now : true;
            }
        }

        /// <summary>
        /// Bounds come from the promotion, then the plan, then 0 or decimal.MaxValue. Example: own
        /// range 100..null with the plan's upper bound at 500 gives 100..500, and 500 itself is
        /// accepted because both ends are inclusive.
        /// </summary>
        public bool IsEnableForPay(decimal importePago)
        {
            decimal desde = ImporteDesde ?? this.PlanPagos.ImporteDesde ?? 0;
            decimal hasta = ImporteHasta ?? this.PlanPagos.ImporteHasta ?? decimal.MaxValue;
            return importePago >= desde && importePago <= hasta;
        }

        /// <summary>
        /// Has no DataMember, so under the class's DataContract it is not serialized and lives only
        /// in memory, as does IsUsed.
        /// </summary>
        public int CuotasAux { get; set; }

        public bool IsUsed { get; set; }

        /// <summary>
        /// Name joined to the start date, formatted by DateTime's default ToString for the current
        /// culture.
        /// </summary>
        public string NombreFechaVigenciaDesde
        {
            get { return string.Format("{0} / {1}", Nombre, VigenciaDesde); }
        }

        /// <summary>
        /// Importe que devuelve el interes a la empresa
        /// </summary>
        public double InteresAbsEmpresa
        {
            // Converts the company share into an amount of interest. Example: 25 percent of
            // Interes 12 gives 3; a null or 0 share gives 0.
            get
            {
                if (PorcentajeInteresAbsorcionEmpresa == null || PorcentajeInteresAbsorcionEmpresa == 0) return 0;
                return (double)PorcentajeInteresAbsorcionEmpresa * PlanPagos.Interes / 100;
            }
            set
            {
                // The inverse of the getter: setting 3 with Interes 12 stores 25. When Interes is
                // 0 or less, the assignment is ignored.
                if (PlanPagos.Interes > 0)
                {
                    PorcentajeInteresAbsorcionEmpresa = value * 100 / PlanPagos.Interes;
                }
            }
        }

        /// <summary>
        /// Importe que absorbe el banco
        /// </summary>
        public double InteresAbsBanco
        {
            // Same conversion for the bank share; setting it writes
            // PorcentajeInteresAbsorcionBanco, and nothing changes when the plan interest is not
            // positive.
            get
            {
                if (PorcentajeInteresAbsorcionBanco == null || PorcentajeInteresAbsorcionBanco == 0) return 0;
                return (double)PorcentajeInteresAbsorcionBanco * PlanPagos.Interes / 100;
            }
            set
            {
                if (PlanPagos.Interes > 0)
                {
                    PorcentajeInteresAbsorcionBanco = value * 100 / PlanPagos.Interes;
                }
            }
        }

        public string SucursalesAplicadasNames
        {
            // Branch names are sorted alphabetically, then combined by Flatten with the " | "
            // separator.
            get { return Sucursales.Select(x => x.Nombre).OrderBy(x=> x).ToList().Flatten(" | "); }
        }
    }
}
