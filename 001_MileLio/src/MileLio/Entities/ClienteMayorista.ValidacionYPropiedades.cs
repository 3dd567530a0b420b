/*
 * Adds hand-written members to the wholesale client entity. Validate trims and normalizes the
 * code, user name and password, then requires a code and a company reference. The other members
 * are a hash code taken from the ID and read-only helpers for the billing address, mobile phone
 * and credit currency symbol.
 */
using System.Windows;
using MileLio.Commons.Exceptions.Validation;
using MileLio.Commons.Interfaces;
using MileLio.Commons.Utils;
using System.Linq;
using System.Collections.Generic;


namespace MileLio.Entities
{
	public partial class ClienteMayorista
	{
		public override int GetHashCode()
		{
			// A positive ID is used as the hash, so ID 42 hashes to 42. Entities not yet saved (ID
			// 0 or less) fall back to the base class hash.
			return ID > 0 ? (int) ID: base.GetHashCode();
		}

        public string CantMaxMostrarStockStr { get; set; }

        public string Celular
        {
            // Null-conditional access yields null when either the company data or its contact is
            // missing, instead of throwing.
            get { return DatosEmpresa?.Contacto?.Celular; }
        }


		public ClienteMayorista()
		{
			// New instances start at delivery priority 100. The assignment goes through the
			// tracked property setter.
			PrioridadEntrega = 100;
		}

		public override void Validate()
		{
			base.Validate();
			
			// Normalization runs before the emptiness check, so a code made only of spaces becomes
			// empty and is rejected below.
			Codigo = StringUtils.TrimOrEmpty(Codigo).FixTildesInvertidos();
			NombreUsuario = StringUtils.TrimOrEmpty(NombreUsuario);
			Password = StringUtils.TrimOrEmpty(Password);
			
			if (string.IsNullOrEmpty(Codigo))
				throw new InvalidPropertyValueException(this, "Codigo");

			if(!this.ReferenceNulleableID(x=>x.Empresa).HasValue)
				throw new InvalidPropertyValueException(this, "Empresa");
		}

		public override List<UniqueConstraint> GetUniqueKeyProperties()
		{
			return base.GetUniqueKeyProperties();
		}

        public Direccion FirstDireccionFacturacion
        {
            get
            {
                // Prefers the first address typed Facturacion and otherwise takes the first
                // address of any type. Any() guarantees the fallback FirstOrDefault is not null.
                if (DatosEmpresa != null && DatosEmpresa.Direcciones.Any())
                {
                    DatosEmpresaDireccion dirFact = DatosEmpresa.Direcciones.Where(x => x.TipoDireccion == TipoDireccion.Facturacion).FirstOrDefault();
                    if (dirFact == null)
                        dirFact = DatosEmpresa.Direcciones.FirstOrDefault();
                    return dirFact.Direccion;
                }
                else
                    return null;
            }
        }

        public int? DiasParaCumpleanos
        {
            get
            {
                // Always returns null; nothing here computes days to a birthday.
                return null;
            }
        }

        public string CreditoMonedaSimbolo
        {
            get
            {
                // With no credit currency loaded, "?" is shown instead of a symbol.
                return (CreditoMoneda != null) ? CreditoMoneda.Simbolo : "?";
            }
        }
    }
}
