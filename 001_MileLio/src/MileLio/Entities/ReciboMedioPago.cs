/*
 * Holds one payment line of a receipt (Recibo): its amount, currency, exchange rate and payment
 * type, plus the data used only by cheques, cash, external payments, credit cards, loyalty cards
 * and vouchers. Every scalar setter records the old value in the ObjectChangeTracker and raises a
 * notification that marks the entity Modified, and every foreign-key setter drops a loaded
 * navigation whose key no longer matches. Navigation setters call the Fixup methods, which move
 * this line between the related entities' inverse collections, copy the related key into the
 * foreign key and keep the original-value bookkeeping. While DataContract deserialization runs,
 * IsDeserializing makes all of that rewiring stand still, and tracking is switched on once the
 * object is complete. Validate enforces the required data per payment type, and
 * CreateFromFacturaMedioPago builds a new line from an invoice payment line.
 */
using System;
using System.Collections.Generic;
using System.Collections.Specialized;
using System.ComponentModel;
using System.Runtime.Serialization;
using MileLio.Entities;

namespace MileLio.Entities
{
	    /// <summary>
	    /// Serialized with IsReference=true, so shared objects and cycles are written once and
	    /// restored as references. An example of such a cycle is this line, its Recibo, and that
	    /// receipt's MediosPago containing this line again. Without it, they would be duplicated or
	    /// would loop. The KnownType list names the related entity types that can appear in the
	    /// navigation properties and collections below.
	    /// </summary>
	    [DataContract(IsReference=true)]
	    [KnownType(typeof(Banco))]
	    [KnownType(typeof(FidelizacionCliente))]
	    [KnownType(typeof(Moneda))]
	    [KnownType(typeof(PlanPagos))]
	    [KnownType(typeof(PromocionFinanciera))]
	    [KnownType(typeof(Recibo))]
	    [KnownType(typeof(TipoMedioPago))]
	    [KnownType(typeof(Vale))]
	    [KnownType(typeof(Factura))]
	    [KnownType(typeof(CuponesConciliacion))]
	    [KnownType(typeof(ChequeRecibido))]
	public class ReciboMedioPago : MileLio.Commons.Interfaces.ISTEntity, MileLio.Commons.Interfaces.IFacturaMedioPago, IObjectWithChangeTracker, INotifyPropertyChanged, MileLio.Commons.Interfaces.ISTAuditableEntity
    {
		/// <summary>
		/// Delegates equality to IsEntityEqual. GetHashCode is overridden at the end of the class
		/// so that hashing and equality stay paired for use in collections.
		/// </summary>
		public override bool Equals(object obj)
		{
			return this.IsEntityEqual(obj);
		}

		/// <summary>
		/// Null-conditional access lets a partly loaded line still print: a missing Recibo, Moneda
		/// or TipoMedioPago contributes an empty string. For example, a line with only Monto 150
		/// set prints "  150 - ", with two leading spaces and nothing after the dash.
		/// </summary>
		public override string ToString()
		{
			return $"{this.Recibo?.ToString()} {this.Moneda?.ToString()} {this.Monto} - {this.TipoMedioPago?.Nombre}";
		}

		/// <summary>
		/// The checks run in a fixed order, and the first failure throws
		/// InvalidPropertyValueException naming the offending property, so one call reports only
		/// one problem. Each reference counts as present when either its key or its navigation is
		/// set. This lets a line pass before a fixup has copied a navigation's key into the
		/// matching foreign key.
		/// </summary>
		public void Validate()
		{
			// IDRecibo is a non-nullable long, so 0 is its unset value. The line still passes when
			// a Recibo navigation is attached while IDRecibo is 0.
			if (this.IDRecibo == 0 && this.Recibo == null)
				throw new MileLio.Commons.Exceptions.Validation.InvalidPropertyValueException(this, "Recibo");
			// For the nullable keys, both null and 0 count as missing. A type set only through the
			// navigation, with IDTipoMedioPago still null, is accepted.
			if (this.TipoMedioPago == null && (this.IDTipoMedioPago == null || this.IDTipoMedioPago == 0))
				throw new MileLio.Commons.Exceptions.Validation.InvalidPropertyValueException(this, "TipoMedioPago");
			// Loyalty-card lines (TipoMPago.Fidelizacion) are the one payment type exempt from the
			// currency requirement. This matches MonedaCodigo and MonedaSimbolo, which return an
			// empty string for that type.
			if ((this.IDMoneda == null || this.IDMoneda == 0) && this.Moneda == null && this.TipoMedioPago.TipoMPago != MileLio.Commons.Utils.TipoMPago.Fidelizacion)
				throw new MileLio.Commons.Exceptions.Validation.InvalidPropertyValueException(this, "Moneda");
			if (this.TipoMedioPago != null)
			{
				// The second value must be nonzero for every line whose payment type navigation is
				// loaded, loyalty lines included. Only an exact 0 is rejected; negative values
				// pass this check.
				if (this.ValorCotizacion == 0)
					throw new MileLio.Commons.Exceptions.Validation.InvalidPropertyValueException(this, "ValorCotizacion");
				// The switch has no default. Efectivo, EstadoExterno and any type not listed need
				// nothing beyond the checks above.
				switch ((MileLio.Commons.Utils.TipoMPago)this.TipoMedioPago.TipoMPago)
				{
					case MileLio.Commons.Utils.TipoMPago.Cheque:
						// Cheque lines need both a number and a series that are neither null,
						// empty nor whitespace. The issuing bank, date, holder and authorization
						// code are not checked here.
						if (MileLio.Commons.Utils.StringUtils.IsNullOrWhiteSpace(ChequeNumero))
							throw new MileLio.Commons.Exceptions.Validation.InvalidPropertyValueException(this, "ChequeNumero");
						if (MileLio.Commons.Utils.StringUtils.IsNullOrWhiteSpace(ChequeSerie))
							throw new MileLio.Commons.Exceptions.Validation.InvalidPropertyValueException(this, "ChequeSerie");
						break;
					case MileLio.Commons.Utils.TipoMPago.EstadoExterno:
						break;
					case MileLio.Commons.Utils.TipoMPago.Efectivo:
						break;
					case MileLio.Commons.Utils.TipoMPago.TarjetaCredito:
						// A null TarjetaCreditoNumero passes, because a lifted comparison with
						// null is false; only negative values fail. The failure is reported under
						// the name "Numero" together with the rejected value and the allowed range
						// "[>=0]".
						if (TarjetaCreditoNumero < 0)
							throw new MileLio.Commons.Exceptions.Validation.InvalidPropertyValueException(this, "Numero", TarjetaCreditoNumero, "[>=0]");
						// A card line must reference its payment plan, by key or by navigation.
						// TarjetaCreditoCuotas and the card name, code and debit flag are all read
						// through that plan.
						if ((this.TarjetaCreditoIDPlanPagos == null || this.TarjetaCreditoIDPlanPagos == 0) && TarjetaCreditoPlanPagos == null)
							throw new MileLio.Commons.Exceptions.Validation.InvalidPropertyValueException(this, "PlanPagos");
						break;
					case MileLio.Commons.Utils.TipoMPago.Fidelizacion:
						// Loyalty lines must identify the customer loyalty record, either by
						// TarjetaFidIDFidelizacionCliente or by the TarjetaFidFidelizacionCliente
						// navigation.
						if ((this.TarjetaFidIDFidelizacionCliente == null || this.TarjetaFidIDFidelizacionCliente == 0) && TarjetaFidFidelizacionCliente == null)
							throw new MileLio.Commons.Exceptions.Validation.InvalidPropertyValueException(this, "TarjetaFidFidelizacionCliente");
						break;
					case MileLio.Commons.Utils.TipoMPago.Vale:
						// Voucher lines need the voucher either by ValeIDDocumento or by the Vale
						// navigation. CreateFromFacturaMedioPago sets the navigation for a newly
						// created voucher and the key for a stored one.
						if ((this.ValeIDDocumento == null || this.ValeIDDocumento == 0) && this.Vale == null)
							throw new MileLio.Commons.Exceptions.Validation.InvalidPropertyValueException(this, "Vale");
						break;
				}
			}
		}	

        #region IUniqueConstraintBehavior
        /// <summary>
        /// Returns null rather than an empty list. Callers that enumerate unique-key definitions
        /// must treat null as "none declared" for this entity.
        /// </summary>
        public List<MileLio.Commons.Utils.UniqueConstraint> GetUniqueKeyProperties()
        {
            return null;
        }
        #endregion IUniqueConstraintBehavior

        #region Propiedades Calculadas
        /// <summary>
        /// TipoMedioPagoDesc and TipoMedioPagoCodigo are display shortcuts for the payment type.
        /// Like TipoMPago, they read through the TipoMedioPago navigation, so that object must be
        /// loaded; having only IDTipoMedioPago set is not enough.
        /// </summary>
        public string TipoMedioPagoDesc
        {
            get { return TipoMedioPago.Nombre; }
        }

        public string TipoMedioPagoCodigo
        {
            get { return TipoMedioPago.Codigo; }
        }

        /// <summary>
        /// Devuelve True si el medio de pago corresponde a una tarjeta de crédito. 
        /// </summary>
        public bool EsTarjetaCredito
        {
            // Compares through TipoMPago, so it depends on the payment type navigation rather than
            // on any card field being filled.
            get { return TipoMPago == MileLio.Commons.Utils.TipoMPago.TarjetaCredito; }
        }

        /// <summary>
        /// True for loyalty-card lines. MonedaCodigo, MonedaSimbolo and Validate treat that type as
        /// having no currency.
        /// </summary>
        public bool EsTarjetaFidelizacion
        {
            get { return TipoMPago == MileLio.Commons.Utils.TipoMPago.Fidelizacion; }
        }


        /// <summary>
        /// Loyalty lines get an empty code without Moneda being read. Every other type reads
        /// Moneda.Codigo, so the currency navigation has to be loaded for them.
        /// </summary>
        public string MonedaCodigo
        {
            get { return TipoMPago == MileLio.Commons.Utils.TipoMPago.Fidelizacion ? "" : Moneda.Codigo; }
        }

        public string MonedaSimbolo
        {
            // Follows the same empty-string rule for loyalty lines. An unloaded Moneda also yields
            // an empty symbol here instead of a value.
            get { return TipoMPago == MileLio.Commons.Utils.TipoMPago.Fidelizacion ? "" : Moneda == null ? "" : Moneda.Simbolo; }
        }

        #region Datos de tarjeta
        /// <summary>
        /// Devuelve el número de tarjeta para el caso de que el medio de pago corresponda a una tarjeta de crédito.
        /// </summary>
        public string NroTarjetaCredito
        {
            // Non-card lines get null and card lines get a string. Nullable<long>.ToString()
            // returns an empty string when there is no value, so a card line with no stored number
            // yields "". A stored 1234 yields "1234".
            get { return TipoMPago == MileLio.Commons.Utils.TipoMPago.TarjetaCredito ? TarjetaCreditoNumero.ToString() ?? "" : null; }
        }
        /// <summary>
        /// Builds a masked card number: the BIN left-padded with zeros to 6 characters, then six X
        /// characters, then the stored number left-padded with zeros to 4 digits. For example, BIN
        /// "123456" with TarjetaCreditoNumero 78 gives "123456XXXXXX0078", and a null BIN
        /// contributes "000000". PadLeft never truncates, so a longer BIN or a number with more
        /// than 4 digits makes the result longer than 16 characters. Non-card lines get null.
        /// </summary>
        public string NroTarjetaCreditoCompleto
        {
            get { return TipoMPago == MileLio.Commons.Utils.TipoMPago.TarjetaCredito ? (TarjetaCreditoBIN ?? "").PadLeft(6,'0') + "X".PadLeft(6, 'X') + (TarjetaCreditoNumero.ToString() ?? "").PadLeft(4,'0') : null; }
        }
        /// <summary>
        /// The getter hides the stored authorization for other payment types. The setter silently
        /// drops the value unless the line is currently a credit card line, so TipoMedioPago has to
        /// be set before this property.
        /// </summary>
        public string NroAutorizacion
        {
            get { return TipoMPago == MileLio.Commons.Utils.TipoMPago.TarjetaCredito ? TarjetaCreditoAutorizacion : null; }
            set { if (TipoMPago == MileLio.Commons.Utils.TipoMPago.TarjetaCredito) TarjetaCreditoAutorizacion = value; }
        }

        /// <summary>
        /// Card lines get the batch number as text; a null TarjetaCreditoLote gives "" through
        /// Nullable ToString(). Other types get null.
        /// </summary>
        public string Lote
        {
            get { return TipoMPago == MileLio.Commons.Utils.TipoMPago.TarjetaCredito ? TarjetaCreditoLote.ToString() ?? "" : null; }
        }

        /// <summary>
        /// This property and TitularTarjeta and NumeroTicket below expose the stored card fields
        /// only for card lines. They return null for every other type, even when the underlying
        /// fields hold data.
        /// </summary>
        public string NroDocumentoIdentidadCliente
        {
            get { return TipoMPago == MileLio.Commons.Utils.TipoMPago.TarjetaCredito ? TarjetaCreditoDocIdentidad : null; }
        }

        public string TitularTarjeta
        {
            get { return TipoMPago == MileLio.Commons.Utils.TipoMPago.TarjetaCredito ? TarjetaCreditoTitular : null; }
        }

        public string NumeroTicket
        {
            get { return TipoMPago == MileLio.Commons.Utils.TipoMPago.TarjetaCredito ? TarjetaCreditoNroTicket : null; }
        }

        /// <summary>
        /// Non-card lines get false. For card lines, the value follows
        /// TarjetaCreditoPlanPagos.TarjetaCredito.TipoTarjeta, so both the plan and its card must
        /// be loaded. It reads the card type from the plan, not from the stored
        /// tTarjetaCreditoTipoTarjeta behind TarjetaCreditoTipoTarjeta.
        /// </summary>
        public bool TarjetaCreditoEsDebito
        {
            get { return EsTarjetaCredito ? (TarjetaCreditoPlanPagos.TarjetaCredito.TipoTarjeta == MileLio.Commons.Utils.TipoTarjeta.Debito) : false; }
        }

        /// <summary>
        /// The card name and code come from the payment plan's card. For card lines,
        /// TarjetaCreditoPlanPagos and its TarjetaCredito must therefore be loaded; other types get
        /// null.
        /// </summary>
        public string TarjetaCreditoNombre
        {
            get { return EsTarjetaCredito ? TarjetaCreditoPlanPagos.TarjetaCredito.Nombre : null; }
        }
        public string TarjetaCreditoCodigo
        {
            get { return EsTarjetaCredito ? TarjetaCreditoPlanPagos.TarjetaCredito.Codigo : null; }
        }
        /// <summary>
        /// Card lines get the number of installments from the plan; every other type reports 0.
        /// </summary>
        public int TarjetaCreditoCuotas
        {
            get { return EsTarjetaCredito ? TarjetaCreditoPlanPagos.Cuotas : 0; }
        }
        /// <summary>
        /// Typed view over the stored int column tTarjetaCreditoTipoTarjeta. A null column reads as
        /// the enum member whose value is 0. The setter always stores a non-null int, so the column
        /// cannot be set back to null through this wrapper. Writing goes through the tracked raw
        /// property, so the change is recorded.
        /// </summary>
        public MileLio.Commons.Utils.TipoTarjeta TarjetaCreditoTipoTarjeta
        {
            get { return (MileLio.Commons.Utils.TipoTarjeta)(tTarjetaCreditoTipoTarjeta ?? 0); }
            set { tTarjetaCreditoTipoTarjeta = (int)value; }
        }
        #endregion

        /// <summary>
        /// Devuelve un [MileLio.Commons.Utils.TipoMPago] con el tipo de medio de pago.
        /// </summary>
        public MileLio.Commons.Utils.TipoMPago TipoMPago
        {
            // Most of the type-dependent members in this class branch on this value. It reads
            // TipoMPago from the navigation, so TipoMedioPago must be loaded whenever any of them
            // is used.
            get { return TipoMedioPago.TipoMPago; }
        }

        public bool EsVoucherManual
        {
            // Both flags must be exactly true; a null in either one makes this false.
            get { return TarjetaCreditoAutorizacionExterna == true && TarjetaCreditoAutorizacionManual == true; }
        }
        

        public string TipoAutorizacion
        {
            get 
            { 
                // Delegates to FacturaMedioPago.GetTipoVoucherTC, passing the two authorization
                // flags unchanged.
                return FacturaMedioPago.GetTipoVoucherTC(TarjetaCreditoAutorizacionExterna,TarjetaCreditoAutorizacionManual); 
            }
        }

        /// <summary>
        /// Maps the two nullable flags to a label. Only an explicit false for autorizacionExterna
        /// selects the first branch, and null falls into the second. Traces: (false, true) gives
        /// "Offline", (false, null) gives "Online", (true, true) or (null, true) gives "Voucher
        /// Manual", and (true, false) or (null, null) gives "Externo".
        /// </summary>
        public static string GetTipoVoucherTC(bool? autorizacionExterna, bool? autorizacionManual)
        {
            if (autorizacionExterna == false)
            {
                if (autorizacionManual == true)
                    return "Offline";
                return "Online";
            }
            else
            {
                if (autorizacionManual == true)
                    return "Voucher Manual";
                return "Externo";
            }
        }

        /// <summary>
        /// A plain auto-property without DataMember, so it is left out when this DataContract type
        /// is serialized. It has no change tracking or notification, and CreateFromFacturaMedioPago
        /// does not copy it.
        /// </summary>
        public string TarjetaCreditoNroDGI { get; set; }

        #endregion

        #region CopyConstructors


        /// <summary>
        /// Builds a new line, with ID 0, from an invoice payment line by copying the source's field
        /// values. Recibo, the key, RowVersion and the two child collections are not copied, so the
        /// caller still attaches the result to a receipt. With copyNavigations false, only keys are
        /// set for most references; TipoMedioPago and a cloned new Vale are assigned as navigations
        /// in both cases. Each navigation assignment runs its fixup, which adds the new line to the
        /// related entity's inverse collection.
        /// </summary>
        public static ReciboMedioPago CreateFromFacturaMedioPago(FacturaMedioPago x, bool copyNavigations)
        {
            ReciboMedioPago _new = new ReciboMedioPago();
            _new.Dato1 = x.Dato1;
            _new.Dato2 = x.Dato2;
            _new.Dato3 = x.Dato3;
            _new.Dato4 = x.Dato4;
            _new.Dato5 = x.Dato5;
            _new.Dato6 = x.Dato6;
            _new.FechaCreacion = x.FechaCreacion;
            _new.FechaModificacion = x.FechaModificacion;
            _new.UsrCreacion = x.UsrCreacion;
            _new.UsrModificacion = x.UsrModificacion;

            _new.ChequeCodigoAutorizacion = x.ChequeCodigoAutorizacion;
            _new.ChequeFecha = x.ChequeFecha;
            if (copyNavigations) _new.ChequeBanco = x.ChequeBanco;
            // The key comes from IDsHelper, given the source and a selector for its bank
            // navigation, and is written after the navigation. If both are set, the key setter
            // keeps ChequeBanco only while its IDBanco equals the assigned key; a different value
            // detaches the bank again.
            _new.IDChequeBanco = IDsHelper.ReferenceNulleableID<FacturaMedioPago, Banco>(x, y => y.ChequeBanco);

            _new.ChequeNumero = x.ChequeNumero;
            _new.ChequeSerie = x.ChequeSerie;
            _new.ChequeTitular = x.ChequeTitular;

            _new.EfectivoComentarios = x.EfectivoComentarios;

            _new.ExternoComentarios = x.ExternoComentarios;
            _new.ExternoNumero = x.ExternoNumero;
            _new.ExternoVencimiento = x.ExternoVencimiento;

            _new.TarjetaCreditoAutorizacionExterna = x.TarjetaCreditoAutorizacionExterna;
            _new.TarjetaCreditoAutorizacionManual = x.TarjetaCreditoAutorizacionManual;

            if (copyNavigations) _new.TarjetaCreditoBanco = x.TarjetaCreditoBanco;
            _new.TarjetaCreditoIDBanco = IDsHelper.ReferenceNulleableID<FacturaMedioPago, Banco>(x, y => y.TarjetaCreditoBanco);

            _new.TarjetaCreditoAutorizacion = x.TarjetaCreditoAutorizacion;

            _new.TarjetaCreditoDocIdentidad = x.TarjetaCreditoDocIdentidad;
            _new.TarjetaCreditoDocTransact = x.TarjetaCreditoDocTransact;
            _new.TarjetaCreditoEsDevolucion = x.TarjetaCreditoEsDevolucion;
            _new.TarjetaCreditoFechaCobro = x.TarjetaCreditoFechaCobro;
            _new.TarjetaCreditoFechaDevuelto = x.TarjetaCreditoFechaDevuelto;

            if (copyNavigations) _new.TarjetaCreditoPlanPagos = x.TarjetaCreditoPlanPagos;
            _new.TarjetaCreditoIDPlanPagos = IDsHelper.ReferenceNulleableID<FacturaMedioPago, PlanPagos>(x, y => y.TarjetaCreditoPlanPagos);

            _new.TarjetaCreditoIDTerminal = x.TarjetaCreditoIDTerminal;
            _new.TarjetaCreditoLecturaManual = x.TarjetaCreditoLecturaManual;

            _new.TarjetaCreditoLote = x.TarjetaCreditoLote;

            _new.TarjetaCreditoMontoAbsInteresBanco = x.TarjetaCreditoMontoAbsInteresBanco;
            _new.TarjetaCreditoMontoAbsInteresEmpresa = x.TarjetaCreditoMontoAbsInteresEmpresa;
            _new.TarjetaCreditoMontoArancel = x.TarjetaCreditoMontoArancel;
            _new.TarjetaCreditoMontoInteres = x.TarjetaCreditoMontoInteres;
            _new.TarjetaCreditoNroTicket = x.TarjetaCreditoNroTicket;
            _new.TarjetaCreditoNumero = x.TarjetaCreditoNumero;
            _new.TarjetaCreditoBIN = x.TarjetaCreditoBIN;

            _new.TarjetaCreditoCodComercio = x.TarjetaCreditoCodComercio;
            _new.TarjetaCreditoDevIVATexto = x.TarjetaCreditoDevIVATexto;
            _new.TarjetaCreditoMontoReintegroImp = x.TarjetaCreditoMontoReintegroImp;
            _new.TarjetaCreditoTextoReintegroImp = x.TarjetaCreditoTextoReintegroImp;
            _new.TarjetaCreditoTipoCuenta = x.TarjetaCreditoTipoCuenta;
            // Copied through the enum wrapper, so even a source value of 0 is stored as a non-null
            // int in tTarjetaCreditoTipoTarjeta.
            _new.TarjetaCreditoTipoTarjeta = x.TarjetaCreditoTipoTarjeta;
            _new.TarjetaCreditoTitular = x.TarjetaCreditoTitular;
            _new.TarjetaCreditoVencimiento = x.TarjetaCreditoVencimiento;

            _new.TarjetaCreditoMontoDtoFactura = x.TarjetaCreditoMontoDtoFactura;
            _new.TarjetaCreditoMontoDtoEstadoCta = x.TarjetaCreditoMontoDtoEstadoCta;

            if (copyNavigations) _new.TarjetaCreditoPromocionFinanciera = x.TarjetaCreditoPromocionFinanciera;
            // The promotion key prefers the ID of the source's loaded promotion and falls back to
            // the source's own key. That way it is filled even when copyNavigations is false. The
            // loyalty record below follows the same rule.
            if (x.TarjetaCreditoPromocionFinanciera != null)
                _new.TarjetaCreditoIDPromocion = x.TarjetaCreditoPromocionFinanciera.ID;
            else
                _new.TarjetaCreditoIDPromocion = x.IDTarjetaCreditoPromocion;

            if (copyNavigations) _new.TarjetaFidFidelizacionCliente = x.TarjetaFidFidelizacionCliente;
            if (x.TarjetaFidFidelizacionCliente != null)
                _new.TarjetaFidIDFidelizacionCliente = x.TarjetaFidFidelizacionCliente.ID;
            else
                _new.TarjetaFidIDFidelizacionCliente = x.TarjetaFidIDFidelizacionCliente;


            // Assigned unconditionally, so the copy carries the payment type navigation even when
            // copyNavigations is false. FixupTipoMedioPago then copies its IDTipoMedioPago into
            // the key. The later conditional assignment has no effect, because the setter ignores
            // an identical reference.
            _new.TipoMedioPago = x.TipoMedioPago;
            // Voucher data is copied only for voucher lines, judged by the source's type. Other
            // types leave Vale and ValeIDDocumento unset on the copy.
            if (x.TipoMPago == MileLio.Commons.Utils.TipoMPago.Vale) //Solo si es vale, me creo uno nuevo.
            {
                // When the source has both, its Vale takes precedence over its ValeTemp.
                Vale vale = x.Vale ?? x.ValeTemp;
                // A voucher that IsNewEntity reports as not yet stored is cloned, and the clone is
                // set as the navigation whatever copyNavigations says. The new line is therefore
                // linked to the object returned by Clone, not to the source's instance. FixupVale
                // then copies the clone's IDDocumento into ValeIDDocumento.
                if (vale != null && vale.IsNewEntity())
                {
                    Vale vale2 = vale.Clone(copyNavigations);
                    _new.Vale = vale2;
                }
                else
                {
                    // For a stored voucher, or when there is none, the key comes from the
                    // voucher's ID or else from the source's ValeIDDocumento. If neither exists,
                    // the key stays null and Validate will reject the voucher line.
                    _new.ValeIDDocumento = vale?.ID ?? x.ValeIDDocumento;
                    if (copyNavigations) _new.Vale = vale;
                }
            }

            _new.Descripcion = x.Descripcion;

            // Written after the navigation assignment above has already run FixupTipoMedioPago. If
            // the helper returns a value that differs from TipoMedioPago.IDTipoMedioPago, the key
            // setter clears the navigation.
            _new.IDTipoMedioPago = IDsHelper.ReferenceID<FacturaMedioPago, TipoMedioPago>(x, y => y.TipoMedioPago);
            if (copyNavigations) _new.TipoMedioPago = x.TipoMedioPago;

            _new.IDMoneda = IDsHelper.ReferenceNulleableID<FacturaMedioPago, Moneda>(x, y => y.Moneda);
            if (copyNavigations) _new.Moneda = x.Moneda;

            _new.Monto = x.Monto;
            // Monto and the second value are copied as they are. Validate later requires
            // ValorCotizacion to be nonzero whenever a payment type is loaded.
            _new.ValorCotizacion = x.ValorCotizacion;
            return _new;
        }
        #endregion //Copy Constructors

        #region Primitive Properties

        /// <summary>
        /// Read-only alias of the key, excluded from serialization so that the key is transmitted
        /// once, as IDReciboMedioPago. GetHashCode relies on it.
        /// </summary>
        [IgnoreDataMember]
        public long ID
        {
            get { return _iDReciboMedioPago; }
        }

        /// <summary>
        /// The static and instance forms give the same key property name and the same
        /// single-property flag. Generic code can therefore ask either the type or an instance.
        /// </summary>
        [DataMember]
        public static string StaticIDPropertyName { get { return "IDReciboMedioPago"; } }

        [IgnoreDataMember]
        public string IDPropertyName { get { return "IDReciboMedioPago"; } }

        [DataMember]
        public static bool StaticHasOnePropertyID { get { return true; } }

        [IgnoreDataMember]
        public bool HasOnePropertyID { get { return true; } }

        /// <summary>
        /// Primary key. While tracking is on, it may change only in the Added state, and any other
        /// state throws InvalidOperationException. Assigning the current value is a no-op and never
        /// throws. Unlike the other scalars, no original value is recorded for it.
        /// </summary>
        [DataMember]
        public long IDReciboMedioPago
        {
            get { return _iDReciboMedioPago; }
            set
            {
                if (_iDReciboMedioPago != value)
                {
                    if (ChangeTracker.ChangeTrackingEnabled && ChangeTracker.State != ObjectState.Added)
                    {
                        throw new InvalidOperationException("The property 'IDReciboMedioPago' is part of the object's key and cannot be changed. Changes to key properties can only be made when the object is not being tracked or is in the Added state.");
                    }
                    _iDReciboMedioPago = value;
                    OnPropertyChanged("IDReciboMedioPago");
                }
            }
        }
        private long _iDReciboMedioPago;

        /// <summary>
        /// Pattern shared by every scalar property below. An equal value is ignored. Otherwise the
        /// old value is recorded under the property's name before being overwritten, and
        /// OnPropertyChanged then marks the entity Modified (unless it is Added or Deleted) and
        /// notifies listeners.
        /// </summary>
        [DataMember]
        public decimal Monto
        {
            get { return _monto; }
            set
            {
                if (_monto != value)
                {
                    ChangeTracker.RecordOriginalValue("Monto", _monto);
                    _monto = value;
                    OnPropertyChanged("Monto");
                }
            }
        }
        private decimal _monto;

        /// <summary>
        /// Foreign key to the receipt. Outside deserialization, a loaded Recibo whose IDDocumento
        /// differs from the new key is detached first, which runs FixupRecibo and removes this line
        /// from that receipt's MediosPago. When FixupRecibo itself writes the key, the IDs already
        /// match, so the navigation is kept. During deserialization the navigation is left
        /// untouched.
        /// </summary>
        [DataMember]
        public long IDRecibo
        {
            get { return _iDRecibo; }
            set
            {
                if (_iDRecibo != value)
                {
                    ChangeTracker.RecordOriginalValue("IDRecibo", _iDRecibo);
                    if (!IsDeserializing)
                    {
                        if (Recibo != null && Recibo.IDDocumento != value)
                        {
                            Recibo = null;
                        }
                    }
                    _iDRecibo = value;
                    OnPropertyChanged("IDRecibo");
                }
            }
        }
        private long _iDRecibo;

        /// <summary>
        /// Follows the same key/navigation rule as IDRecibo for the currency: a loaded Moneda with
        /// a different IDMoneda is dropped, which takes this line out of that currency's
        /// Recibo_Medio_Pago collection. Null is allowed, but Validate accepts a missing currency
        /// only for loyalty lines.
        /// </summary>
        [DataMember]
        public long? IDMoneda
        {
            get { return _iDMoneda; }
            set
            {
                if (_iDMoneda != value)
                {
                    ChangeTracker.RecordOriginalValue("IDMoneda", _iDMoneda);
                    if (!IsDeserializing)
                    {
                        if (Moneda != null && Moneda.IDMoneda != value)
                        {
                            Moneda = null;
                        }
                    }
                    _iDMoneda = value;
                    OnPropertyChanged("IDMoneda");
                }
            }
        }
        private long? _iDMoneda;

        /// <summary>
        /// No range is enforced here. Validate requires it to be nonzero whenever TipoMedioPago is
        /// loaded, and the copy constructor takes it straight from the source line.
        /// </summary>
        [DataMember]
        public decimal ValorCotizacion
        {
            get { return _valorCotizacion; }
            set
            {
                if (_valorCotizacion != value)
                {
                    ChangeTracker.RecordOriginalValue("ValorCotizacion", _valorCotizacion);
                    _valorCotizacion = value;
                    OnPropertyChanged("ValorCotizacion");
                }
            }
        }
        private decimal _valorCotizacion;

        /// <summary>
        /// Nullable key of the payment type. A loaded TipoMedioPago with a different ID is cleared.
        /// TipoMPago and every member built on it then need the navigation to be loaded again
        /// before they can be read.
        /// </summary>
        [DataMember]
        public long? IDTipoMedioPago
        {
            get { return _iDTipoMedioPago; }
            set
            {
                if (_iDTipoMedioPago != value)
                {
                    ChangeTracker.RecordOriginalValue("IDTipoMedioPago", _iDTipoMedioPago);
                    if (!IsDeserializing)
                    {
                        if (TipoMedioPago != null && TipoMedioPago.IDTipoMedioPago != value)
                        {
                            TipoMedioPago = null;
                        }
                    }
                    _iDTipoMedioPago = value;
                    OnPropertyChanged("IDTipoMedioPago");
                }
            }
        }
        private long? _iDTipoMedioPago;

        [DataMember]
        public string Descripcion
        {
            get { return _descripcion; }
            set
            {
                if (_descripcion != value)
                {
                    ChangeTracker.RecordOriginalValue("Descripcion", _descripcion);
                    _descripcion = value;
                    OnPropertyChanged("Descripcion");
                }
            }
        }
        private string _descripcion;

        /// <summary>
        /// Of the cheque fields, Validate requires only ChequeNumero and ChequeSerie for cheque
        /// lines. The holder, date, bank and authorization code are optional.
        /// </summary>
        [DataMember]
        public string ChequeTitular
        {
            get { return _chequeTitular; }
            set
            {
                if (_chequeTitular != value)
                {
                    ChangeTracker.RecordOriginalValue("ChequeTitular", _chequeTitular);
                    _chequeTitular = value;
                    OnPropertyChanged("ChequeTitular");
                }
            }
        }
        private string _chequeTitular;

        [DataMember]
        public string ChequeNumero
        {
            get { return _chequeNumero; }
            set
            {
                if (_chequeNumero != value)
                {
                    ChangeTracker.RecordOriginalValue("ChequeNumero", _chequeNumero);
                    _chequeNumero = value;
                    OnPropertyChanged("ChequeNumero");
                }
            }
        }
        private string _chequeNumero;

        [DataMember]
        public string ChequeSerie
        {
            get { return _chequeSerie; }
            set
            {
                if (_chequeSerie != value)
                {
                    ChangeTracker.RecordOriginalValue("ChequeSerie", _chequeSerie);
                    _chequeSerie = value;
                    OnPropertyChanged("ChequeSerie");
                }
            }
        }
        private string _chequeSerie;

        /// <summary>
        /// Key of the cheque's bank. A loaded ChequeBanco with a different IDBanco is dropped and
        /// leaves that bank's Recibo_Medio_Pago1 collection. This is a separate inverse from
        /// Recibo_Medio_Pago, which the card bank uses.
        /// </summary>
        [DataMember]
        public long? IDChequeBanco
        {
            get { return _iDChequeBanco; }
            set
            {
                if (_iDChequeBanco != value)
                {
                    ChangeTracker.RecordOriginalValue("IDChequeBanco", _iDChequeBanco);
                    if (!IsDeserializing)
                    {
                        if (ChequeBanco != null && ChequeBanco.IDBanco != value)
                        {
                            ChequeBanco = null;
                        }
                    }
                    _iDChequeBanco = value;
                    OnPropertyChanged("IDChequeBanco");
                }
            }
        }
        private long? _iDChequeBanco;

        [DataMember]
        public DateTime? ChequeFecha
        {
            get { return _chequeFecha; }
            set
            {
                if (_chequeFecha != value)
                {
                    ChangeTracker.RecordOriginalValue("ChequeFecha", _chequeFecha);
                    _chequeFecha = value;
                    OnPropertyChanged("ChequeFecha");
                }
            }
        }
        private DateTime? _chequeFecha;

        [DataMember]
        public string ChequeCodigoAutorizacion
        {
            get { return _chequeCodigoAutorizacion; }
            set
            {
                if (_chequeCodigoAutorizacion != value)
                {
                    ChangeTracker.RecordOriginalValue("ChequeCodigoAutorizacion", _chequeCodigoAutorizacion);
                    _chequeCodigoAutorizacion = value;
                    OnPropertyChanged("ChequeCodigoAutorizacion");
                }
            }
        }
        private string _chequeCodigoAutorizacion;

        /// <summary>
        /// The cash and external-payment fields are only stored and tracked. Apart from the copy
        /// constructor, nothing in this class reads them or checks them against the payment type.
        /// </summary>
        [DataMember]
        public string EfectivoComentarios
        {
            get { return _efectivoComentarios; }
            set
            {
                if (_efectivoComentarios != value)
                {
                    ChangeTracker.RecordOriginalValue("EfectivoComentarios", _efectivoComentarios);
                    _efectivoComentarios = value;
                    OnPropertyChanged("EfectivoComentarios");
                }
            }
        }
        private string _efectivoComentarios;

        [DataMember]
        public string ExternoNumero
        {
            get { return _externoNumero; }
            set
            {
                if (_externoNumero != value)
                {
                    ChangeTracker.RecordOriginalValue("ExternoNumero", _externoNumero);
                    _externoNumero = value;
                    OnPropertyChanged("ExternoNumero");
                }
            }
        }
        private string _externoNumero;

        [DataMember]
        public DateTime? ExternoVencimiento
        {
            get { return _externoVencimiento; }
            set
            {
                if (_externoVencimiento != value)
                {
                    ChangeTracker.RecordOriginalValue("ExternoVencimiento", _externoVencimiento);
                    _externoVencimiento = value;
                    OnPropertyChanged("ExternoVencimiento");
                }
            }
        }
        private DateTime? _externoVencimiento;

        [DataMember]
        public string ExternoComentarios
        {
            get { return _externoComentarios; }
            set
            {
                if (_externoComentarios != value)
                {
                    ChangeTracker.RecordOriginalValue("ExternoComentarios", _externoComentarios);
                    _externoComentarios = value;
                    OnPropertyChanged("ExternoComentarios");
                }
            }
        }
        private string _externoComentarios;

        /// <summary>
        /// A loaded plan with a different IDPlanPagos is dropped. TarjetaCreditoEsDebito,
        /// TarjetaCreditoNombre, TarjetaCreditoCodigo and TarjetaCreditoCuotas read the navigation,
        /// so after changing only this key those members need the plan to be loaded again.
        /// </summary>
        [DataMember]
        public long? TarjetaCreditoIDPlanPagos
        {
            get { return _tarjetaCreditoIDPlanPagos; }
            set
            {
                if (_tarjetaCreditoIDPlanPagos != value)
                {
                    ChangeTracker.RecordOriginalValue("TarjetaCreditoIDPlanPagos", _tarjetaCreditoIDPlanPagos);
                    if (!IsDeserializing)
                    {
                        if (TarjetaCreditoPlanPagos != null && TarjetaCreditoPlanPagos.IDPlanPagos != value)
                        {
                            TarjetaCreditoPlanPagos = null;
                        }
                    }
                    _tarjetaCreditoIDPlanPagos = value;
                    OnPropertyChanged("TarjetaCreditoIDPlanPagos");
                }
            }
        }
        private long? _tarjetaCreditoIDPlanPagos;

        /// <summary>
        /// Card bank key. Its navigation is TarjetaCreditoBanco, whose inverse collection on Banco
        /// is Recibo_Medio_Pago; a mismatching loaded bank is dropped.
        /// </summary>
        [DataMember]
        public long? TarjetaCreditoIDBanco
        {
            get { return _tarjetaCreditoIDBanco; }
            set
            {
                if (_tarjetaCreditoIDBanco != value)
                {
                    ChangeTracker.RecordOriginalValue("TarjetaCreditoIDBanco", _tarjetaCreditoIDBanco);
                    if (!IsDeserializing)
                    {
                        if (TarjetaCreditoBanco != null && TarjetaCreditoBanco.IDBanco != value)
                        {
                            TarjetaCreditoBanco = null;
                        }
                    }
                    _tarjetaCreditoIDBanco = value;
                    OnPropertyChanged("TarjetaCreditoIDBanco");
                }
            }
        }
        private long? _tarjetaCreditoIDBanco;

        /// <summary>
        /// The stored authorization. NroAutorizacion reads and writes it only while the line is a
        /// credit card line.
        /// </summary>
        [DataMember]
        public string TarjetaCreditoAutorizacion
        {
            get { return _tarjetaCreditoAutorizacion; }
            set
            {
                if (_tarjetaCreditoAutorizacion != value)
                {
                    ChangeTracker.RecordOriginalValue("TarjetaCreditoAutorizacion", _tarjetaCreditoAutorizacion);
                    _tarjetaCreditoAutorizacion = value;
                    OnPropertyChanged("TarjetaCreditoAutorizacion");
                }
            }
        }
        private string _tarjetaCreditoAutorizacion;

        /// <summary>
        /// Together with TarjetaCreditoAutorizacionManual, this flag decides EsVoucherManual and
        /// TipoAutorizacion. Null behaves as a third state that GetTipoVoucherTC groups with true.
        /// </summary>
        [DataMember]
        public bool? TarjetaCreditoAutorizacionExterna
        {
            get { return _tarjetaCreditoAutorizacionExterna; }
            set
            {
                if (_tarjetaCreditoAutorizacionExterna != value)
                {
                    ChangeTracker.RecordOriginalValue("TarjetaCreditoAutorizacionExterna", _tarjetaCreditoAutorizacionExterna);
                    _tarjetaCreditoAutorizacionExterna = value;
                    OnPropertyChanged("TarjetaCreditoAutorizacionExterna");
                }
            }
        }
        private bool? _tarjetaCreditoAutorizacionExterna;

        [DataMember]
        public DateTime? TarjetaCreditoFechaCobro
        {
            get { return _tarjetaCreditoFechaCobro; }
            set
            {
                if (_tarjetaCreditoFechaCobro != value)
                {
                    ChangeTracker.RecordOriginalValue("TarjetaCreditoFechaCobro", _tarjetaCreditoFechaCobro);
                    _tarjetaCreditoFechaCobro = value;
                    OnPropertyChanged("TarjetaCreditoFechaCobro");
                }
            }
        }
        private DateTime? _tarjetaCreditoFechaCobro;

        /// <summary>
        /// Stored as a number, so leading zeros are lost. NroTarjetaCreditoCompleto pads it back to
        /// four digits, and Validate rejects negative values on card lines.
        /// </summary>
        [DataMember]
        public long? TarjetaCreditoNumero
        {
            get { return _tarjetaCreditoNumero; }
            set
            {
                if (_tarjetaCreditoNumero != value)
                {
                    ChangeTracker.RecordOriginalValue("TarjetaCreditoNumero", _tarjetaCreditoNumero);
                    _tarjetaCreditoNumero = value;
                    OnPropertyChanged("TarjetaCreditoNumero");
                }
            }
        }
        private long? _tarjetaCreditoNumero;

        /// <summary>
        /// Kept as text. NroTarjetaCreditoCompleto pads it on the left with zeros to six characters
        /// and never shortens it.
        /// </summary>
        [DataMember]
        public string TarjetaCreditoBIN
        {
            get { return _tarjetaCreditoBIN; }
            set
            {
                if (_tarjetaCreditoBIN != value)
                {
                    ChangeTracker.RecordOriginalValue("TarjetaCreditoBIN", _tarjetaCreditoBIN);
                    _tarjetaCreditoBIN = value;
                    OnPropertyChanged("TarjetaCreditoBIN");
                }
            }
        }
        private string _tarjetaCreditoBIN;

        /// <summary>
        /// Key for TarjetaCreditoPromocionFinanciera; a loaded promotion whose
        /// IDPromocionFinanciera differs is dropped. CreateFromFacturaMedioPago fills it even when
        /// navigations are not copied.
        /// </summary>
        [DataMember]
        public long? TarjetaCreditoIDPromocion
        {
            get { return _tarjetaCreditoIDPromocion; }
            set
            {
                if (_tarjetaCreditoIDPromocion != value)
                {
                    ChangeTracker.RecordOriginalValue("TarjetaCreditoIDPromocion", _tarjetaCreditoIDPromocion);
                    if (!IsDeserializing)
                    {
                        if (TarjetaCreditoPromocionFinanciera != null && TarjetaCreditoPromocionFinanciera.IDPromocionFinanciera != value)
                        {
                            TarjetaCreditoPromocionFinanciera = null;
                        }
                    }
                    _tarjetaCreditoIDPromocion = value;
                    OnPropertyChanged("TarjetaCreditoIDPromocion");
                }
            }
        }
        private long? _tarjetaCreditoIDPromocion;

        /// <summary>
        /// The interest, discount, fee and refund amounts that follow are nullable and only stored
        /// and tracked. No code in this class combines them with Monto or checks them.
        /// </summary>
        [DataMember]
        public decimal? TarjetaCreditoMontoInteres
        {
            get { return _tarjetaCreditoMontoInteres; }
            set
            {
                if (_tarjetaCreditoMontoInteres != value)
                {
                    ChangeTracker.RecordOriginalValue("TarjetaCreditoMontoInteres", _tarjetaCreditoMontoInteres);
                    _tarjetaCreditoMontoInteres = value;
                    OnPropertyChanged("TarjetaCreditoMontoInteres");
                }
            }
        }
        private decimal? _tarjetaCreditoMontoInteres;

        [DataMember]
        public decimal? TarjetaCreditoMontoAbsInteresEmpresa
        {
            get { return _tarjetaCreditoMontoAbsInteresEmpresa; }
            set
            {
                if (_tarjetaCreditoMontoAbsInteresEmpresa != value)
                {
                    ChangeTracker.RecordOriginalValue("TarjetaCreditoMontoAbsInteresEmpresa", _tarjetaCreditoMontoAbsInteresEmpresa);
                    _tarjetaCreditoMontoAbsInteresEmpresa = value;
                    OnPropertyChanged("TarjetaCreditoMontoAbsInteresEmpresa");
                }
            }
        }
        private decimal? _tarjetaCreditoMontoAbsInteresEmpresa;

        [DataMember]
        public decimal? TarjetaCreditoMontoAbsInteresBanco
        {
            get { return _tarjetaCreditoMontoAbsInteresBanco; }
            set
            {
                if (_tarjetaCreditoMontoAbsInteresBanco != value)
                {
                    ChangeTracker.RecordOriginalValue("TarjetaCreditoMontoAbsInteresBanco", _tarjetaCreditoMontoAbsInteresBanco);
                    _tarjetaCreditoMontoAbsInteresBanco = value;
                    OnPropertyChanged("TarjetaCreditoMontoAbsInteresBanco");
                }
            }
        }
        private decimal? _tarjetaCreditoMontoAbsInteresBanco;

        [DataMember]
        public decimal? TarjetaCreditoMontoDtoFactura
        {
            get { return _tarjetaCreditoMontoDtoFactura; }
            set
            {
                if (_tarjetaCreditoMontoDtoFactura != value)
                {
                    ChangeTracker.RecordOriginalValue("TarjetaCreditoMontoDtoFactura", _tarjetaCreditoMontoDtoFactura);
                    _tarjetaCreditoMontoDtoFactura = value;
                    OnPropertyChanged("TarjetaCreditoMontoDtoFactura");
                }
            }
        }
        private decimal? _tarjetaCreditoMontoDtoFactura;

        [DataMember]
        public decimal? TarjetaCreditoMontoDtoEstadoCta
        {
            get { return _tarjetaCreditoMontoDtoEstadoCta; }
            set
            {
                if (_tarjetaCreditoMontoDtoEstadoCta != value)
                {
                    ChangeTracker.RecordOriginalValue("TarjetaCreditoMontoDtoEstadoCta", _tarjetaCreditoMontoDtoEstadoCta);
                    _tarjetaCreditoMontoDtoEstadoCta = value;
                    OnPropertyChanged("TarjetaCreditoMontoDtoEstadoCta");
                }
            }
        }
        private decimal? _tarjetaCreditoMontoDtoEstadoCta;

        [DataMember]
        public decimal? TarjetaCreditoMontoArancel
        {
            get { return _tarjetaCreditoMontoArancel; }
            set
            {
                if (_tarjetaCreditoMontoArancel != value)
                {
                    ChangeTracker.RecordOriginalValue("TarjetaCreditoMontoArancel", _tarjetaCreditoMontoArancel);
                    _tarjetaCreditoMontoArancel = value;
                    OnPropertyChanged("TarjetaCreditoMontoArancel");
                }
            }
        }
        private decimal? _tarjetaCreditoMontoArancel;

        /// <summary>
        /// Batch number; Lote exposes it as text, and only for card lines.
        /// </summary>
        [DataMember]
        public int? TarjetaCreditoLote
        {
            get { return _tarjetaCreditoLote; }
            set
            {
                if (_tarjetaCreditoLote != value)
                {
                    ChangeTracker.RecordOriginalValue("TarjetaCreditoLote", _tarjetaCreditoLote);
                    _tarjetaCreditoLote = value;
                    OnPropertyChanged("TarjetaCreditoLote");
                }
            }
        }
        private int? _tarjetaCreditoLote;

        /// <summary>
        /// The holder, identity document and ticket number are exposed through TitularTarjeta,
        /// NroDocumentoIdentidadCliente and NumeroTicket for card lines only.
        /// </summary>
        [DataMember]
        public string TarjetaCreditoTitular
        {
            get { return _tarjetaCreditoTitular; }
            set
            {
                if (_tarjetaCreditoTitular != value)
                {
                    ChangeTracker.RecordOriginalValue("TarjetaCreditoTitular", _tarjetaCreditoTitular);
                    _tarjetaCreditoTitular = value;
                    OnPropertyChanged("TarjetaCreditoTitular");
                }
            }
        }
        private string _tarjetaCreditoTitular;

        [DataMember]
        public string TarjetaCreditoDocIdentidad
        {
            get { return _tarjetaCreditoDocIdentidad; }
            set
            {
                if (_tarjetaCreditoDocIdentidad != value)
                {
                    ChangeTracker.RecordOriginalValue("TarjetaCreditoDocIdentidad", _tarjetaCreditoDocIdentidad);
                    _tarjetaCreditoDocIdentidad = value;
                    OnPropertyChanged("TarjetaCreditoDocIdentidad");
                }
            }
        }
        private string _tarjetaCreditoDocIdentidad;

        [DataMember]
        public string TarjetaCreditoNroTicket
        {
            get { return _tarjetaCreditoNroTicket; }
            set
            {
                if (_tarjetaCreditoNroTicket != value)
                {
                    ChangeTracker.RecordOriginalValue("TarjetaCreditoNroTicket", _tarjetaCreditoNroTicket);
                    _tarjetaCreditoNroTicket = value;
                    OnPropertyChanged("TarjetaCreditoNroTicket");
                }
            }
        }
        private string _tarjetaCreditoNroTicket;

        [DataMember]
        public DateTime? TarjetaCreditoFechaDevuelto
        {
            get { return _tarjetaCreditoFechaDevuelto; }
            set
            {
                if (_tarjetaCreditoFechaDevuelto != value)
                {
                    ChangeTracker.RecordOriginalValue("TarjetaCreditoFechaDevuelto", _tarjetaCreditoFechaDevuelto);
                    _tarjetaCreditoFechaDevuelto = value;
                    OnPropertyChanged("TarjetaCreditoFechaDevuelto");
                }
            }
        }
        private DateTime? _tarjetaCreditoFechaDevuelto;

        /// <summary>
        /// Raw stored card type, for which TarjetaCreditoTipoTarjeta is the typed wrapper. The
        /// original value and the notification use this raw name, so listeners get no
        /// PropertyChanged under the wrapper's name.
        /// </summary>
        [DataMember]
        public int? tTarjetaCreditoTipoTarjeta
        {
            get { return _tTarjetaCreditoTipoTarjeta; }
            set
            {
                if (_tTarjetaCreditoTipoTarjeta != value)
                {
                    ChangeTracker.RecordOriginalValue("tTarjetaCreditoTipoTarjeta", _tTarjetaCreditoTipoTarjeta);
                    _tTarjetaCreditoTipoTarjeta = value;
                    OnPropertyChanged("tTarjetaCreditoTipoTarjeta");
                }
            }
        }
        private int? _tTarjetaCreditoTipoTarjeta;

        [DataMember]
        public bool? TarjetaCreditoAutorizacionManual
        {
            get { return _tarjetaCreditoAutorizacionManual; }
            set
            {
                if (_tarjetaCreditoAutorizacionManual != value)
                {
                    ChangeTracker.RecordOriginalValue("TarjetaCreditoAutorizacionManual", _tarjetaCreditoAutorizacionManual);
                    _tarjetaCreditoAutorizacionManual = value;
                    OnPropertyChanged("TarjetaCreditoAutorizacionManual");
                }
            }
        }
        private bool? _tarjetaCreditoAutorizacionManual;

        [DataMember]
        public bool? TarjetaCreditoLecturaManual
        {
            get { return _tarjetaCreditoLecturaManual; }
            set
            {
                if (_tarjetaCreditoLecturaManual != value)
                {
                    ChangeTracker.RecordOriginalValue("TarjetaCreditoLecturaManual", _tarjetaCreditoLecturaManual);
                    _tarjetaCreditoLecturaManual = value;
                    OnPropertyChanged("TarjetaCreditoLecturaManual");
                }
            }
        }
        private bool? _tarjetaCreditoLecturaManual;

        /// <summary>
        /// The expiry is kept as free text, unlike the DateTime? fields, so no date parsing or
        /// range check happens here.
        /// </summary>
        [DataMember]
        public string TarjetaCreditoVencimiento
        {
            get { return _tarjetaCreditoVencimiento; }
            set
            {
                if (_tarjetaCreditoVencimiento != value)
                {
                    ChangeTracker.RecordOriginalValue("TarjetaCreditoVencimiento", _tarjetaCreditoVencimiento);
                    _tarjetaCreditoVencimiento = value;
                    OnPropertyChanged("TarjetaCreditoVencimiento");
                }
            }
        }
        private string _tarjetaCreditoVencimiento;

        [DataMember]
        public string TarjetaCreditoIDTerminal
        {
            get { return _tarjetaCreditoIDTerminal; }
            set
            {
                if (_tarjetaCreditoIDTerminal != value)
                {
                    ChangeTracker.RecordOriginalValue("TarjetaCreditoIDTerminal", _tarjetaCreditoIDTerminal);
                    _tarjetaCreditoIDTerminal = value;
                    OnPropertyChanged("TarjetaCreditoIDTerminal");
                }
            }
        }
        private string _tarjetaCreditoIDTerminal;

        [DataMember]
        public bool? TarjetaCreditoEsDevolucion
        {
            get { return _tarjetaCreditoEsDevolucion; }
            set
            {
                if (_tarjetaCreditoEsDevolucion != value)
                {
                    ChangeTracker.RecordOriginalValue("TarjetaCreditoEsDevolucion", _tarjetaCreditoEsDevolucion);
                    _tarjetaCreditoEsDevolucion = value;
                    OnPropertyChanged("TarjetaCreditoEsDevolucion");
                }
            }
        }
        private bool? _tarjetaCreditoEsDevolucion;

        [DataMember]
        public string TarjetaCreditoCodComercio
        {
            get { return _tarjetaCreditoCodComercio; }
            set
            {
                if (_tarjetaCreditoCodComercio != value)
                {
                    ChangeTracker.RecordOriginalValue("TarjetaCreditoCodComercio", _tarjetaCreditoCodComercio);
                    _tarjetaCreditoCodComercio = value;
                    OnPropertyChanged("TarjetaCreditoCodComercio");
                }
            }
        }
        private string _tarjetaCreditoCodComercio;

        [DataMember]
        public string TarjetaCreditoDocTransact
        {
            get { return _tarjetaCreditoDocTransact; }
            set
            {
                if (_tarjetaCreditoDocTransact != value)
                {
                    ChangeTracker.RecordOriginalValue("TarjetaCreditoDocTransact", _tarjetaCreditoDocTransact);
                    _tarjetaCreditoDocTransact = value;
                    OnPropertyChanged("TarjetaCreditoDocTransact");
                }
            }
        }
        private string _tarjetaCreditoDocTransact;

        /// <summary>
        /// Key of the Factura behind DocDevolucionIVAPromo. A loaded document whose IDDocumento
        /// differs is dropped and leaves that invoice's RecibosMedioPagoDevIVA.
        /// CreateFromFacturaMedioPago does not set this key.
        /// </summary>
        [DataMember]
        public long? TarjetaCreditoIDDocDevolucionIVAPromo
        {
            get { return _tarjetaCreditoIDDocDevolucionIVAPromo; }
            set
            {
                if (_tarjetaCreditoIDDocDevolucionIVAPromo != value)
                {
                    ChangeTracker.RecordOriginalValue("TarjetaCreditoIDDocDevolucionIVAPromo", _tarjetaCreditoIDDocDevolucionIVAPromo);
                    if (!IsDeserializing)
                    {
                        if (DocDevolucionIVAPromo != null && DocDevolucionIVAPromo.IDDocumento != value)
                        {
                            DocDevolucionIVAPromo = null;
                        }
                    }
                    _tarjetaCreditoIDDocDevolucionIVAPromo = value;
                    OnPropertyChanged("TarjetaCreditoIDDocDevolucionIVAPromo");
                }
            }
        }
        private long? _tarjetaCreditoIDDocDevolucionIVAPromo;

        [DataMember]
        public decimal? TarjetaCreditoMontoReintegroImp
        {
            get { return _tarjetaCreditoMontoReintegroImp; }
            set
            {
                if (_tarjetaCreditoMontoReintegroImp != value)
                {
                    ChangeTracker.RecordOriginalValue("TarjetaCreditoMontoReintegroImp", _tarjetaCreditoMontoReintegroImp);
                    _tarjetaCreditoMontoReintegroImp = value;
                    OnPropertyChanged("TarjetaCreditoMontoReintegroImp");
                }
            }
        }
        private decimal? _tarjetaCreditoMontoReintegroImp;

        [DataMember]
        public string TarjetaCreditoTextoReintegroImp
        {
            get { return _tarjetaCreditoTextoReintegroImp; }
            set
            {
                if (_tarjetaCreditoTextoReintegroImp != value)
                {
                    ChangeTracker.RecordOriginalValue("TarjetaCreditoTextoReintegroImp", _tarjetaCreditoTextoReintegroImp);
                    _tarjetaCreditoTextoReintegroImp = value;
                    OnPropertyChanged("TarjetaCreditoTextoReintegroImp");
                }
            }
        }
        private string _tarjetaCreditoTextoReintegroImp;

        [DataMember]
        public string TarjetaCreditoDevIVATexto
        {
            get { return _tarjetaCreditoDevIVATexto; }
            set
            {
                if (_tarjetaCreditoDevIVATexto != value)
                {
                    ChangeTracker.RecordOriginalValue("TarjetaCreditoDevIVATexto", _tarjetaCreditoDevIVATexto);
                    _tarjetaCreditoDevIVATexto = value;
                    OnPropertyChanged("TarjetaCreditoDevIVATexto");
                }
            }
        }
        private string _tarjetaCreditoDevIVATexto;

        [DataMember]
        public string TarjetaCreditoTipoCuenta
        {
            get { return _tarjetaCreditoTipoCuenta; }
            set
            {
                if (_tarjetaCreditoTipoCuenta != value)
                {
                    ChangeTracker.RecordOriginalValue("TarjetaCreditoTipoCuenta", _tarjetaCreditoTipoCuenta);
                    _tarjetaCreditoTipoCuenta = value;
                    OnPropertyChanged("TarjetaCreditoTipoCuenta");
                }
            }
        }
        private string _tarjetaCreditoTipoCuenta;

        /// <summary>
        /// Loyalty record key, which Validate accepts in place of the navigation for loyalty lines.
        /// A loaded TarjetaFidFidelizacionCliente with a different IDFidelizacionCliente is
        /// dropped.
        /// </summary>
        [DataMember]
        public long? TarjetaFidIDFidelizacionCliente
        {
            get { return _tarjetaFidIDFidelizacionCliente; }
            set
            {
                if (_tarjetaFidIDFidelizacionCliente != value)
                {
                    ChangeTracker.RecordOriginalValue("TarjetaFidIDFidelizacionCliente", _tarjetaFidIDFidelizacionCliente);
                    if (!IsDeserializing)
                    {
                        if (TarjetaFidFidelizacionCliente != null && TarjetaFidFidelizacionCliente.IDFidelizacionCliente != value)
                        {
                            TarjetaFidFidelizacionCliente = null;
                        }
                    }
                    _tarjetaFidIDFidelizacionCliente = value;
                    OnPropertyChanged("TarjetaFidIDFidelizacionCliente");
                }
            }
        }
        private long? _tarjetaFidIDFidelizacionCliente;

        /// <summary>
        /// Voucher key. A loaded Vale with a different IDDocumento is dropped, which removes this
        /// line from that voucher's Recibo_Medio_Pago collection.
        /// </summary>
        [DataMember]
        public long? ValeIDDocumento
        {
            get { return _valeIDDocumento; }
            set
            {
                if (_valeIDDocumento != value)
                {
                    ChangeTracker.RecordOriginalValue("ValeIDDocumento", _valeIDDocumento);
                    if (!IsDeserializing)
                    {
                        if (Vale != null && Vale.IDDocumento != value)
                        {
                            Vale = null;
                        }
                    }
                    _valeIDDocumento = value;
                    OnPropertyChanged("ValeIDDocumento");
                }
            }
        }
        private long? _valeIDDocumento;

        /// <summary>
        /// The audit fields are plain tracked scalars. Within this class, only
        /// CreateFromFacturaMedioPago assigns them, copying them from the source line.
        /// </summary>
        [DataMember]
        public long UsrCreacion
        {
            get { return _usrCreacion; }
            set
            {
                if (_usrCreacion != value)
                {
                    ChangeTracker.RecordOriginalValue("UsrCreacion", _usrCreacion);
                    _usrCreacion = value;
                    OnPropertyChanged("UsrCreacion");
                }
            }
        }
        private long _usrCreacion;

        [DataMember]
        public DateTime FechaCreacion
        {
            get { return _fechaCreacion; }
            set
            {
                if (_fechaCreacion != value)
                {
                    ChangeTracker.RecordOriginalValue("FechaCreacion", _fechaCreacion);
                    _fechaCreacion = value;
                    OnPropertyChanged("FechaCreacion");
                }
            }
        }
        private DateTime _fechaCreacion;

        [DataMember]
        public long? UsrModificacion
        {
            get { return _usrModificacion; }
            set
            {
                if (_usrModificacion != value)
                {
                    ChangeTracker.RecordOriginalValue("UsrModificacion", _usrModificacion);
                    _usrModificacion = value;
                    OnPropertyChanged("UsrModificacion");
                }
            }
        }
        private long? _usrModificacion;

        [DataMember]
        public DateTime? FechaModificacion
        {
            get { return _fechaModificacion; }
            set
            {
                if (_fechaModificacion != value)
                {
                    ChangeTracker.RecordOriginalValue("FechaModificacion", _fechaModificacion);
                    _fechaModificacion = value;
                    OnPropertyChanged("FechaModificacion");
                }
            }
        }
        private DateTime? _fechaModificacion;

        /// <summary>
        /// Arrays are compared by reference. Assigning a different array with identical bytes
        /// therefore still counts as a change: the old array is recorded and the entity is marked
        /// Modified.
        /// </summary>
        [DataMember]
        public byte[] RowVersion
        {
            get { return _rowVersion; }
            set
            {
                if (_rowVersion != value)
                {
                    ChangeTracker.RecordOriginalValue("RowVersion", _rowVersion);
                    _rowVersion = value;
                    OnPropertyChanged("RowVersion");
                }
            }
        }
        private byte[] _rowVersion;

        /// <summary>
        /// Dato1 to Dato3 are doubles and Dato4 to Dato6 are strings. All six are copied by
        /// CreateFromFacturaMedioPago and are otherwise not read in this class.
        /// </summary>
        [DataMember]
        public double? Dato1
        {
            get { return _dato1; }
            set
            {
                if (_dato1 != value)
                {
                    ChangeTracker.RecordOriginalValue("Dato1", _dato1);
                    _dato1 = value;
                    OnPropertyChanged("Dato1");
                }
            }
        }
        private double? _dato1;

        [DataMember]
        public double? Dato2
        {
            get { return _dato2; }
            set
            {
                if (_dato2 != value)
                {
                    ChangeTracker.RecordOriginalValue("Dato2", _dato2);
                    _dato2 = value;
                    OnPropertyChanged("Dato2");
                }
            }
        }
        private double? _dato2;

        [DataMember]
        public double? Dato3
        {
            get { return _dato3; }
            set
            {
                if (_dato3 != value)
                {
                    ChangeTracker.RecordOriginalValue("Dato3", _dato3);
                    _dato3 = value;
                    OnPropertyChanged("Dato3");
                }
            }
        }
        private double? _dato3;

        [DataMember]
        public string Dato4
        {
            get { return _dato4; }
            set
            {
                if (_dato4 != value)
                {
                    ChangeTracker.RecordOriginalValue("Dato4", _dato4);
                    _dato4 = value;
                    OnPropertyChanged("Dato4");
                }
            }
        }
        private string _dato4;

        [DataMember]
        public string Dato5
        {
            get { return _dato5; }
            set
            {
                if (_dato5 != value)
                {
                    ChangeTracker.RecordOriginalValue("Dato5", _dato5);
                    _dato5 = value;
                    OnPropertyChanged("Dato5");
                }
            }
        }
        private string _dato5;

        [DataMember]
        public string Dato6
        {
            get { return _dato6; }
            set
            {
                if (_dato6 != value)
                {
                    ChangeTracker.RecordOriginalValue("Dato6", _dato6);
                    _dato6 = value;
                    OnPropertyChanged("Dato6");
                }
            }
        }
        private string _dato6;

        #endregion
        #region Navigation Properties

        /// <summary>
        /// Pattern shared by the reference navigations. Assigning the same reference is ignored.
        /// Under ManualPropertySet, only the field changes, with no fixup, key update or
        /// notification. Otherwise the previous value goes to the fixup, which moves this line
        /// between inverse collections and copies the key, and then PropertyChanged is raised. The
        /// entity becomes Modified through the key setter the fixup calls, and only when the key
        /// actually changes.
        /// </summary>
        [DataMember]
        public Banco TarjetaCreditoBanco
        {
            get { return _tarjetaCreditoBanco; }
            set
            {
                if (!ReferenceEquals(_tarjetaCreditoBanco, value))
                {
                    Banco previousValue = null;
                    // previousValue stays null on the manual path because no fixup will run to use
                    // it.
                    if (!ChangeTracker.ManualPropertySet) previousValue = _tarjetaCreditoBanco;
                    _tarjetaCreditoBanco = value;
                    if (!ChangeTracker.ManualPropertySet)
                    {
                        FixupTarjetaCreditoBanco(previousValue);
                        OnNavigationPropertyChanged("TarjetaCreditoBanco");
                    }
                }
            }
        }
        private Banco _tarjetaCreditoBanco;

        /// <summary>
        /// Cheque bank navigation. Its fixup uses the bank's Recibo_Medio_Pago1 collection, keeping
        /// cheque links apart from the card-bank links held in Recibo_Medio_Pago.
        /// </summary>
        [DataMember]
        public Banco ChequeBanco
        {
            get { return _chequeBanco; }
            set
            {
                if (!ReferenceEquals(_chequeBanco, value))
                {
                    Banco previousValue = null;
                    if (!ChangeTracker.ManualPropertySet) previousValue = _chequeBanco;
                    _chequeBanco = value;
                    if (!ChangeTracker.ManualPropertySet)
                    {
                        FixupChequeBanco(previousValue);
                        OnNavigationPropertyChanged("ChequeBanco");
                    }
                }
            }
        }
        private Banco _chequeBanco;

        [DataMember]
        public FidelizacionCliente TarjetaFidFidelizacionCliente
        {
            get { return _tarjetaFidFidelizacionCliente; }
            set
            {
                if (!ReferenceEquals(_tarjetaFidFidelizacionCliente, value))
                {
                    FidelizacionCliente previousValue = null;
                    if (!ChangeTracker.ManualPropertySet) previousValue = _tarjetaFidFidelizacionCliente;
                    _tarjetaFidFidelizacionCliente = value;
                    if (!ChangeTracker.ManualPropertySet)
                    {
                        FixupTarjetaFidFidelizacionCliente(previousValue);
                        OnNavigationPropertyChanged("TarjetaFidFidelizacionCliente");
                    }
                }
            }
        }
        private FidelizacionCliente _tarjetaFidFidelizacionCliente;

        /// <summary>
        /// Setting it to null runs FixupMoneda, which also sets IDMoneda to null. Assigning a
        /// currency copies its IDMoneda into the key.
        /// </summary>
        [DataMember]
        public Moneda Moneda
        {
            get { return _moneda; }
            set
            {
                if (!ReferenceEquals(_moneda, value))
                {
                    Moneda previousValue = null;
                    if (!ChangeTracker.ManualPropertySet) previousValue = _moneda;
                    _moneda = value;
                    if (!ChangeTracker.ManualPropertySet)
                    {
                        FixupMoneda(previousValue);
                        OnNavigationPropertyChanged("Moneda");
                    }
                }
            }
        }
        private Moneda _moneda;

        [DataMember]
        public PlanPagos TarjetaCreditoPlanPagos
        {
            get { return _tarjetaCreditoPlanPagos; }
            set
            {
                if (!ReferenceEquals(_tarjetaCreditoPlanPagos, value))
                {
                    PlanPagos previousValue = null;
                    if (!ChangeTracker.ManualPropertySet) previousValue = _tarjetaCreditoPlanPagos;
                    _tarjetaCreditoPlanPagos = value;
                    if (!ChangeTracker.ManualPropertySet)
                    {
                        FixupTarjetaCreditoPlanPagos(previousValue);
                        OnNavigationPropertyChanged("TarjetaCreditoPlanPagos");
                    }
                }
            }
        }
        private PlanPagos _tarjetaCreditoPlanPagos;

        [DataMember]
        public PromocionFinanciera TarjetaCreditoPromocionFinanciera
        {
            get { return _tarjetaCreditoPromocionFinanciera; }
            set
            {
                if (!ReferenceEquals(_tarjetaCreditoPromocionFinanciera, value))
                {
                    PromocionFinanciera previousValue = null;
                    if (!ChangeTracker.ManualPropertySet) previousValue = _tarjetaCreditoPromocionFinanciera;
                    _tarjetaCreditoPromocionFinanciera = value;
                    if (!ChangeTracker.ManualPropertySet)
                    {
                        FixupTarjetaCreditoPromocionFinanciera(previousValue);
                        OnNavigationPropertyChanged("TarjetaCreditoPromocionFinanciera");
                    }
                }
            }
        }
        private PromocionFinanciera _tarjetaCreditoPromocionFinanciera;

        /// <summary>
        /// Parent receipt. Assigning it adds this line to the receipt's MediosPago and copies
        /// IDDocumento into IDRecibo. Setting it to null removes the line from that collection but
        /// keeps IDRecibo, because FixupRecibo has no branch that clears the non-nullable key.
        /// </summary>
        [DataMember]
        public Recibo Recibo
        {
            get { return _recibo; }
            set
            {
                if (!ReferenceEquals(_recibo, value))
                {
                    Recibo previousValue = null;
                    if (!ChangeTracker.ManualPropertySet) previousValue = _recibo;
                    _recibo = value;
                    if (!ChangeTracker.ManualPropertySet)
                    {
                        FixupRecibo(previousValue);
                        OnNavigationPropertyChanged("Recibo");
                    }
                }
            }
        }
        private Recibo _recibo;

        /// <summary>
        /// FixupTipoMedioPago only syncs IDTipoMedioPago and the original value; no inverse
        /// collection on the payment type is maintained.
        /// </summary>
        [DataMember]
        public TipoMedioPago TipoMedioPago
        {
            get { return _tipoMedioPago; }
            set
            {
                if (!ReferenceEquals(_tipoMedioPago, value))
                {
                    TipoMedioPago previousValue = null;
                    if (!ChangeTracker.ManualPropertySet) previousValue = _tipoMedioPago;
                    _tipoMedioPago = value;
                    if (!ChangeTracker.ManualPropertySet)
                    {
                        FixupTipoMedioPago(previousValue);
                        OnNavigationPropertyChanged("TipoMedioPago");
                    }
                }
            }
        }
        private TipoMedioPago _tipoMedioPago;

        /// <summary>
        /// Voucher navigation, kept in step with ValeIDDocumento and with the voucher's
        /// Recibo_Medio_Pago collection.
        /// </summary>
        [DataMember]
        public Vale Vale
        {
            get { return _vale; }
            set
            {
                if (!ReferenceEquals(_vale, value))
                {
                    Vale previousValue = null;
                    if (!ChangeTracker.ManualPropertySet) previousValue = _vale;
                    _vale = value;
                    if (!ChangeTracker.ManualPropertySet)
                    {
                        FixupVale(previousValue);
                        OnNavigationPropertyChanged("Vale");
                    }
                }
            }
        }
        private Vale _vale;

        /// <summary>
        /// Invoice referenced by TarjetaCreditoIDDocDevolucionIVAPromo, kept in step with that key
        /// and with the invoice's RecibosMedioPagoDevIVA collection.
        /// </summary>
        [DataMember]
        public Factura DocDevolucionIVAPromo
        {
            get { return _docDevolucionIVAPromo; }
            set
            {
                if (!ReferenceEquals(_docDevolucionIVAPromo, value))
                {
                    Factura previousValue = null;
                    if (!ChangeTracker.ManualPropertySet) previousValue = _docDevolucionIVAPromo;
                    _docDevolucionIVAPromo = value;
                    if (!ChangeTracker.ManualPropertySet)
                    {
                        FixupDocDevolucionIVAPromo(previousValue);
                        OnNavigationPropertyChanged("DocDevolucionIVAPromo");
                    }
                }
            }
        }
        private Factura _docDevolucionIVAPromo;

        /// <summary>
        /// Created lazily with the fixup handler attached, so items added to it are linked back to
        /// this line. Replacing the whole collection detaches the handler from the old instance and
        /// attaches it to the new one. Items already inside an assigned collection are not fixed
        /// up, because no CollectionChanged fires for them.
        /// </summary>
        [DataMember]
        public TrackableCollection<CuponesConciliacion> CuponesConciliacion
        {
            get
            {
                if (_cuponesConciliacion == null)
                {
                    _cuponesConciliacion = new TrackableCollection<CuponesConciliacion>();
                    _cuponesConciliacion.CollectionChanged += FixupCuponesConciliacion;
                }
                return _cuponesConciliacion;
            }
            set
            {
                if (!ReferenceEquals(_cuponesConciliacion, value))
                {
                    // While tracking is on, a replacement is allowed only on the manual path; any
                    // other replacement throws.
                    if (ChangeTracker.ChangeTrackingEnabled && !ChangeTracker.ManualPropertySet)
                    {
                        throw new InvalidOperationException("Cannot set the FixupChangeTrackingCollection when ChangeTracking is enabled");
                    }

                    if (_cuponesConciliacion != null)
                    {
                        _cuponesConciliacion.CollectionChanged -= FixupCuponesConciliacion;
                    }
                    _cuponesConciliacion = value;
                    if (_cuponesConciliacion != null)
                    {
                        _cuponesConciliacion.CollectionChanged += FixupCuponesConciliacion;
                    }
                    if (!ChangeTracker.ManualPropertySet) OnNavigationPropertyChanged("CuponesConciliacion");
                }
            }
        }
        private TrackableCollection<CuponesConciliacion> _cuponesConciliacion;

        /// <summary>
        /// Same lazy creation and replacement rules as CuponesConciliacion. Its items point back to
        /// this line through ReciboMedioPagoRecepcion.
        /// </summary>
        [DataMember]
        public TrackableCollection<ChequeRecibido> Cheque_Recibido
        {
            get
            {
                if (_cheque_Recibido == null)
                {
                    _cheque_Recibido = new TrackableCollection<ChequeRecibido>();
                    _cheque_Recibido.CollectionChanged += FixupCheque_Recibido;
                }
                return _cheque_Recibido;
            }
            set
            {
                if (!ReferenceEquals(_cheque_Recibido, value))
                {
                    if (ChangeTracker.ChangeTrackingEnabled && !ChangeTracker.ManualPropertySet)
                    {
                        throw new InvalidOperationException("Cannot set the FixupChangeTrackingCollection when ChangeTracking is enabled");
                    }

                    if (_cheque_Recibido != null)
                    {
                        _cheque_Recibido.CollectionChanged -= FixupCheque_Recibido;
                    }
                    _cheque_Recibido = value;
                    if (_cheque_Recibido != null)
                    {
                        _cheque_Recibido.CollectionChanged += FixupCheque_Recibido;
                    }
                    if (!ChangeTracker.ManualPropertySet) OnNavigationPropertyChanged("Cheque_Recibido");
                }
            }
        }
        private TrackableCollection<ChequeRecibido> _cheque_Recibido;

        #endregion
        #region ChangeTracking

        /// <summary>
        /// Called by the scalar setters. An Unchanged or Modified entity becomes Modified, while
        /// Added and Deleted are kept, so a pending insert or delete is not turned into an update.
        /// The state change happens even when no listener is subscribed.
        /// </summary>
        protected virtual void OnPropertyChanged(String propertyName)
        {
            if (ChangeTracker.State != ObjectState.Added && ChangeTracker.State != ObjectState.Deleted)
            {
                ChangeTracker.State = ObjectState.Modified;
            }
            if (_propertyChanged != null)
            {
                _propertyChanged(this, new PropertyChangedEventArgs(propertyName));
            }
        }

        /// <summary>
        /// Navigation changes only notify listeners and leave the object state to the key setters
        /// that the fixups call.
        /// </summary>
        protected virtual void OnNavigationPropertyChanged(String propertyName)
        {
            if (_propertyChanged != null)
            {
                _propertyChanged(this, new PropertyChangedEventArgs(propertyName));
            }
        }

        /// <summary>
        /// Explicit interface implementation: listeners subscribe through INotifyPropertyChanged,
        /// and both notify methods raise the private event.
        /// </summary>
        event PropertyChangedEventHandler INotifyPropertyChanged.PropertyChanged
        {
            add { _propertyChanged += value; }
            remove { _propertyChanged -= value; }
        }
        private event PropertyChangedEventHandler _propertyChanged;

        /// <summary>
        /// Created on first access with the state handler attached, which is why every setter can
        /// use it without a null check. Assigning a tracker moves the HandleObjectStateChanging
        /// subscription from the old instance to the new one. Assigning null detaches it, and the
        /// next read creates a fresh tracker.
        /// </summary>
        [DataMember]
        public ObjectChangeTracker ChangeTracker
        {
            get
            {
                if (_changeTracker == null)
                {
                    _changeTracker = new ObjectChangeTracker();
                    _changeTracker.ObjectStateChanging += HandleObjectStateChanging;
                }
                return _changeTracker;
            }
            set
            {
                if (_changeTracker != null)
                {
                    _changeTracker.ObjectStateChanging -= HandleObjectStateChanging;
                }
                _changeTracker = value;
                if (_changeTracker != null)
                {
                    _changeTracker.ObjectStateChanging += HandleObjectStateChanging;
                }
            }
        }
        private ObjectChangeTracker _changeTracker;

        /// <summary>
        /// When this line is about to become Deleted, all its references are cleared so it leaves
        /// every related entity's inverse collection. Through the fixups, each nullable foreign key
        /// is set to null as well, while IDRecibo keeps its value.
        /// </summary>
        private void HandleObjectStateChanging(object sender, ObjectStateChangingEventArgs e)
        {
            if (e.NewState == ObjectState.Deleted)
            {
                ClearNavigationProperties();
            }
        }

        // This entity type is the dependent end in at least one association that performs cascade deletes.
        // This event handler will process notifications that occur when the principal end is deleted.
        internal void HandleCascadeDelete(object sender, ObjectStateChangingEventArgs e)
        {
            // Only a principal moving to Deleted affects this line; other state changes of the
            // principal are ignored.
            if (e.NewState == ObjectState.Deleted)
            {
                this.MarkAsDeleted();
            }
        }

        /// <summary>
        /// True only between OnDeserializingMethod and OnDeserializedMethod. While it is set, the
        /// key setters keep their navigations and every Fixup method returns at once, so a
        /// half-built graph is not rewired.
        /// </summary>
        protected bool IsDeserializing { get; private set; }

        /// <summary>
        /// DataContractSerializer calls this before any member of the object is read.
        /// </summary>
        [OnDeserializing]
        public void OnDeserializingMethod(StreamingContext context)
        {
            IsDeserializing = true;
        }

        /// <summary>
        /// Runs after all members are set. Tracking is switched on only now, so the values just
        /// read are not recorded as changes.
        /// </summary>
        [OnDeserialized]
        public void OnDeserializedMethod(StreamingContext context)
        {
            IsDeserializing = false;
            ChangeTracker.ChangeTrackingEnabled = true;
        }

        /// <summary>
        /// Sets each reference to null through its setter, so every fixup runs and removes this
        /// line from the related collections, and then empties both child collections.
        /// </summary>
        protected virtual void ClearNavigationProperties()
        {
            TarjetaCreditoBanco = null;
            ChequeBanco = null;
            TarjetaFidFidelizacionCliente = null;
            Moneda = null;
            TarjetaCreditoPlanPagos = null;
            TarjetaCreditoPromocionFinanciera = null;
            Recibo = null;
            TipoMedioPago = null;
            Vale = null;
            DocDevolucionIVAPromo = null;

            CuponesConciliacion.Clear();
            Cheque_Recibido.Clear();
        }

        #endregion
        #region Association Fixup

        /// <summary>
        /// Common shape of the reference fixups. First this line is detached from the previous
        /// entity's inverse collection and attached to the new one; the Contains checks prevent
        /// duplicates when the other side also adds this line. Then the key is synced. skipKeys
        /// lets a caller keep the key when the navigation becomes null, but the setters never pass
        /// it, so clearing a navigation also clears its key.
        /// </summary>
        private void FixupTarjetaCreditoBanco(Banco previousValue, bool skipKeys = false)
        {
            if (IsDeserializing)
            {
                return;
            }

            if (previousValue != null && previousValue.Recibo_Medio_Pago.Contains(this))
            {
                previousValue.Recibo_Medio_Pago.Remove(this);
            }

            if (TarjetaCreditoBanco != null)
            {
                if (!TarjetaCreditoBanco.Recibo_Medio_Pago.Contains(this))
                {
                    TarjetaCreditoBanco.Recibo_Medio_Pago.Add(this);
                }
                TarjetaCreditoIDBanco = TarjetaCreditoBanco.IDBanco;
            }
            else if (!skipKeys)
            {
                TarjetaCreditoIDBanco = null;
            }

            // Original-value bookkeeping. If the reference goes back to the recorded original, the
            // entry is removed, so the property no longer counts as changed; otherwise the
            // previous reference is recorded. For example, original bank A changed to B records A,
            // and setting A again finds A recorded and removes the entry. A newly attached entity
            // that is not yet tracked starts tracking, so edits made through the graph are
            // captured.
            if (ChangeTracker.ChangeTrackingEnabled)
            {
                if (ChangeTracker.OriginalValues.ContainsKey("TarjetaCreditoBanco")
                    && (ChangeTracker.OriginalValues["TarjetaCreditoBanco"] == TarjetaCreditoBanco))
                {
                    ChangeTracker.OriginalValues.Remove("TarjetaCreditoBanco");
                }
                else
                {
                    ChangeTracker.RecordOriginalValue("TarjetaCreditoBanco", previousValue);
                }
                if (TarjetaCreditoBanco != null && !TarjetaCreditoBanco.ChangeTracker.ChangeTrackingEnabled)
                {
                    TarjetaCreditoBanco.StartTracking();
                }
            }
        }

        /// <summary>
        /// Same steps as for the card bank, but against Recibo_Medio_Pago1, the bank's collection
        /// of cheque lines, and the IDChequeBanco key.
        /// </summary>
        private void FixupChequeBanco(Banco previousValue, bool skipKeys = false)
        {
            if (IsDeserializing)
            {
                return;
            }

            if (previousValue != null && previousValue.Recibo_Medio_Pago1.Contains(this))
            {
                previousValue.Recibo_Medio_Pago1.Remove(this);
            }

            if (ChequeBanco != null)
            {
                if (!ChequeBanco.Recibo_Medio_Pago1.Contains(this))
                {
                    ChequeBanco.Recibo_Medio_Pago1.Add(this);
                }
                IDChequeBanco = ChequeBanco.IDBanco;
            }
            else if (!skipKeys)
            {
                IDChequeBanco = null;
            }

            if (ChangeTracker.ChangeTrackingEnabled)
            {
                if (ChangeTracker.OriginalValues.ContainsKey("ChequeBanco")
                    && (ChangeTracker.OriginalValues["ChequeBanco"] == ChequeBanco))
                {
                    ChangeTracker.OriginalValues.Remove("ChequeBanco");
                }
                else
                {
                    ChangeTracker.RecordOriginalValue("ChequeBanco", previousValue);
                }
                if (ChequeBanco != null && !ChequeBanco.ChangeTracker.ChangeTrackingEnabled)
                {
                    ChequeBanco.StartTracking();
                }
            }
        }

        /// <summary>
        /// Maintains the loyalty record's Recibo_Medio_Pago collection and
        /// TarjetaFidIDFidelizacionCliente with the shared fixup steps.
        /// </summary>
        private void FixupTarjetaFidFidelizacionCliente(FidelizacionCliente previousValue, bool skipKeys = false)
        {
            if (IsDeserializing)
            {
                return;
            }

            if (previousValue != null && previousValue.Recibo_Medio_Pago.Contains(this))
            {
                previousValue.Recibo_Medio_Pago.Remove(this);
            }

            if (TarjetaFidFidelizacionCliente != null)
            {
                if (!TarjetaFidFidelizacionCliente.Recibo_Medio_Pago.Contains(this))
                {
                    TarjetaFidFidelizacionCliente.Recibo_Medio_Pago.Add(this);
                }
                TarjetaFidIDFidelizacionCliente = TarjetaFidFidelizacionCliente.IDFidelizacionCliente;
            }
            else if (!skipKeys)
            {
                TarjetaFidIDFidelizacionCliente = null;
            }

            if (ChangeTracker.ChangeTrackingEnabled)
            {
                if (ChangeTracker.OriginalValues.ContainsKey("TarjetaFidFidelizacionCliente")
                    && (ChangeTracker.OriginalValues["TarjetaFidFidelizacionCliente"] == TarjetaFidFidelizacionCliente))
                {
                    ChangeTracker.OriginalValues.Remove("TarjetaFidFidelizacionCliente");
                }
                else
                {
                    ChangeTracker.RecordOriginalValue("TarjetaFidFidelizacionCliente", previousValue);
                }
                if (TarjetaFidFidelizacionCliente != null && !TarjetaFidFidelizacionCliente.ChangeTracker.ChangeTrackingEnabled)
                {
                    TarjetaFidFidelizacionCliente.StartTracking();
                }
            }
        }

        /// <summary>
        /// Maintains the currency's Recibo_Medio_Pago collection and IDMoneda with the shared fixup
        /// steps.
        /// </summary>
        private void FixupMoneda(Moneda previousValue, bool skipKeys = false)
        {
            if (IsDeserializing)
            {
                return;
            }

            if (previousValue != null && previousValue.Recibo_Medio_Pago.Contains(this))
            {
                previousValue.Recibo_Medio_Pago.Remove(this);
            }

            if (Moneda != null)
            {
                if (!Moneda.Recibo_Medio_Pago.Contains(this))
                {
                    Moneda.Recibo_Medio_Pago.Add(this);
                }
                IDMoneda = Moneda.IDMoneda;
            }
            else if (!skipKeys)
            {
                IDMoneda = null;
            }

            if (ChangeTracker.ChangeTrackingEnabled)
            {
                if (ChangeTracker.OriginalValues.ContainsKey("Moneda")
                    && (ChangeTracker.OriginalValues["Moneda"] == Moneda))
                {
                    ChangeTracker.OriginalValues.Remove("Moneda");
                }
                else
                {
                    ChangeTracker.RecordOriginalValue("Moneda", previousValue);
                }
                if (Moneda != null && !Moneda.ChangeTracker.ChangeTrackingEnabled)
                {
                    Moneda.StartTracking();
                }
            }
        }

        /// <summary>
        /// Maintains the plan's Recibo_Medio_Pago collection and TarjetaCreditoIDPlanPagos with the
        /// shared fixup steps.
        /// </summary>
        private void FixupTarjetaCreditoPlanPagos(PlanPagos previousValue, bool skipKeys = false)
        {
            if (IsDeserializing)
            {
                return;
            }

            if (previousValue != null && previousValue.Recibo_Medio_Pago.Contains(this))
            {
                previousValue.Recibo_Medio_Pago.Remove(this);
            }

            if (TarjetaCreditoPlanPagos != null)
            {
                if (!TarjetaCreditoPlanPagos.Recibo_Medio_Pago.Contains(this))
                {
                    TarjetaCreditoPlanPagos.Recibo_Medio_Pago.Add(this);
                }
                TarjetaCreditoIDPlanPagos = TarjetaCreditoPlanPagos.IDPlanPagos;
            }
            else if (!skipKeys)
            {
                TarjetaCreditoIDPlanPagos = null;
            }

            if (ChangeTracker.ChangeTrackingEnabled)
            {
                if (ChangeTracker.OriginalValues.ContainsKey("TarjetaCreditoPlanPagos")
                    && (ChangeTracker.OriginalValues["TarjetaCreditoPlanPagos"] == TarjetaCreditoPlanPagos))
                {
                    ChangeTracker.OriginalValues.Remove("TarjetaCreditoPlanPagos");
                }
                else
                {
                    ChangeTracker.RecordOriginalValue("TarjetaCreditoPlanPagos", previousValue);
                }
                if (TarjetaCreditoPlanPagos != null && !TarjetaCreditoPlanPagos.ChangeTracker.ChangeTrackingEnabled)
                {
                    TarjetaCreditoPlanPagos.StartTracking();
                }
            }
        }

        /// <summary>
        /// Maintains the promotion's Recibo_Medio_Pago collection and TarjetaCreditoIDPromocion
        /// with the shared fixup steps.
        /// </summary>
        private void FixupTarjetaCreditoPromocionFinanciera(PromocionFinanciera previousValue, bool skipKeys = false)
        {
            if (IsDeserializing)
            {
                return;
            }

            if (previousValue != null && previousValue.Recibo_Medio_Pago.Contains(this))
            {
                previousValue.Recibo_Medio_Pago.Remove(this);
            }

            if (TarjetaCreditoPromocionFinanciera != null)
            {
                if (!TarjetaCreditoPromocionFinanciera.Recibo_Medio_Pago.Contains(this))
                {
                    TarjetaCreditoPromocionFinanciera.Recibo_Medio_Pago.Add(this);
                }
                TarjetaCreditoIDPromocion = TarjetaCreditoPromocionFinanciera.IDPromocionFinanciera;
            }
            else if (!skipKeys)
            {
                TarjetaCreditoIDPromocion = null;
            }

            if (ChangeTracker.ChangeTrackingEnabled)
            {
                if (ChangeTracker.OriginalValues.ContainsKey("TarjetaCreditoPromocionFinanciera")
                    && (ChangeTracker.OriginalValues["TarjetaCreditoPromocionFinanciera"] == TarjetaCreditoPromocionFinanciera))
                {
                    ChangeTracker.OriginalValues.Remove("TarjetaCreditoPromocionFinanciera");
                }
                else
                {
                    ChangeTracker.RecordOriginalValue("TarjetaCreditoPromocionFinanciera", previousValue);
                }
                if (TarjetaCreditoPromocionFinanciera != null && !TarjetaCreditoPromocionFinanciera.ChangeTracker.ChangeTrackingEnabled)
                {
                    TarjetaCreditoPromocionFinanciera.StartTracking();
                }
            }
        }

        /// <summary>
        /// Unlike the other reference fixups, this one has no skipKeys parameter and no else
        /// branch, so detaching the receipt leaves IDRecibo unchanged. The inverse collection is
        /// the receipt's MediosPago.
        /// </summary>
        private void FixupRecibo(Recibo previousValue)
        {
            if (IsDeserializing)
            {
                return;
            }

            if (previousValue != null && previousValue.MediosPago.Contains(this))
            {
                previousValue.MediosPago.Remove(this);
            }

            if (Recibo != null)
            {
                if (!Recibo.MediosPago.Contains(this))
                {
                    Recibo.MediosPago.Add(this);
                }
                IDRecibo = Recibo.IDDocumento;
            }

            if (ChangeTracker.ChangeTrackingEnabled)
            {
                if (ChangeTracker.OriginalValues.ContainsKey("Recibo")
                    && (ChangeTracker.OriginalValues["Recibo"] == Recibo))
                {
                    ChangeTracker.OriginalValues.Remove("Recibo");
                }
                else
                {
                    ChangeTracker.RecordOriginalValue("Recibo", previousValue);
                }
                if (Recibo != null && !Recibo.ChangeTracker.ChangeTrackingEnabled)
                {
                    Recibo.StartTracking();
                }
            }
        }

        /// <summary>
        /// Handles only the key and the original value; nothing is added to or removed from a
        /// collection on the payment type.
        /// </summary>
        private void FixupTipoMedioPago(TipoMedioPago previousValue, bool skipKeys = false)
        {
            if (IsDeserializing)
            {
                return;
            }

            if (TipoMedioPago != null)
            {
                IDTipoMedioPago = TipoMedioPago.IDTipoMedioPago;
            }
            else if (!skipKeys)
            {
                IDTipoMedioPago = null;
            }

            if (ChangeTracker.ChangeTrackingEnabled)
            {
                if (ChangeTracker.OriginalValues.ContainsKey("TipoMedioPago")
                    && (ChangeTracker.OriginalValues["TipoMedioPago"] == TipoMedioPago))
                {
                    ChangeTracker.OriginalValues.Remove("TipoMedioPago");
                }
                else
                {
                    ChangeTracker.RecordOriginalValue("TipoMedioPago", previousValue);
                }
                if (TipoMedioPago != null && !TipoMedioPago.ChangeTracker.ChangeTrackingEnabled)
                {
                    TipoMedioPago.StartTracking();
                }
            }
        }

        /// <summary>
        /// Maintains the voucher's Recibo_Medio_Pago collection and ValeIDDocumento with the shared
        /// fixup steps.
        /// </summary>
        private void FixupVale(Vale previousValue, bool skipKeys = false)
        {
            if (IsDeserializing)
            {
                return;
            }

            if (previousValue != null && previousValue.Recibo_Medio_Pago.Contains(this))
            {
                previousValue.Recibo_Medio_Pago.Remove(this);
            }

            if (Vale != null)
            {
                if (!Vale.Recibo_Medio_Pago.Contains(this))
                {
                    Vale.Recibo_Medio_Pago.Add(this);
                }
                ValeIDDocumento = Vale.IDDocumento;
            }
            else if (!skipKeys)
            {
                ValeIDDocumento = null;
            }

            if (ChangeTracker.ChangeTrackingEnabled)
            {
                if (ChangeTracker.OriginalValues.ContainsKey("Vale")
                    && (ChangeTracker.OriginalValues["Vale"] == Vale))
                {
                    ChangeTracker.OriginalValues.Remove("Vale");
                }
                else
                {
                    ChangeTracker.RecordOriginalValue("Vale", previousValue);
                }
                if (Vale != null && !Vale.ChangeTracker.ChangeTrackingEnabled)
                {
                    Vale.StartTracking();
                }
            }
        }

        /// <summary>
        /// Maintains the invoice's RecibosMedioPagoDevIVA collection and
        /// TarjetaCreditoIDDocDevolucionIVAPromo with the shared fixup steps.
        /// </summary>
        private void FixupDocDevolucionIVAPromo(Factura previousValue, bool skipKeys = false)
        {
            if (IsDeserializing)
            {
                return;
            }

            if (previousValue != null && previousValue.RecibosMedioPagoDevIVA.Contains(this))
            {
                previousValue.RecibosMedioPagoDevIVA.Remove(this);
            }

            if (DocDevolucionIVAPromo != null)
            {
                if (!DocDevolucionIVAPromo.RecibosMedioPagoDevIVA.Contains(this))
                {
                    DocDevolucionIVAPromo.RecibosMedioPagoDevIVA.Add(this);
                }
                TarjetaCreditoIDDocDevolucionIVAPromo = DocDevolucionIVAPromo.IDDocumento;
            }
            else if (!skipKeys)
            {
                TarjetaCreditoIDDocDevolucionIVAPromo = null;
            }

            if (ChangeTracker.ChangeTrackingEnabled)
            {
                if (ChangeTracker.OriginalValues.ContainsKey("DocDevolucionIVAPromo")
                    && (ChangeTracker.OriginalValues["DocDevolucionIVAPromo"] == DocDevolucionIVAPromo))
                {
                    ChangeTracker.OriginalValues.Remove("DocDevolucionIVAPromo");
                }
                else
                {
                    ChangeTracker.RecordOriginalValue("DocDevolucionIVAPromo", previousValue);
                }
                if (DocDevolucionIVAPromo != null && !DocDevolucionIVAPromo.ChangeTracker.ChangeTrackingEnabled)
                {
                    DocDevolucionIVAPromo.StartTracking();
                }
            }
        }

        /// <summary>
        /// Keeps the coupons' back-reference in step with this collection. Each added coupon gets
        /// its ReciboMedioPago pointed here, and a removed coupon is unlinked. With tracking on,
        /// each addition and removal is recorded under the collection's name.
        /// </summary>
        private void FixupCuponesConciliacion(object sender, NotifyCollectionChangedEventArgs e)
        {
            if (IsDeserializing)
            {
                return;
            }

            if (e.NewItems != null)
            {
                foreach (CuponesConciliacion item in e.NewItems)
                {
                    item.ReciboMedioPago = this;

                    // Tracking is started on the added item before the addition is recorded, so
                    // later edits made on the item are captured as well.
                    if (ChangeTracker.ChangeTrackingEnabled)
                    {
                        if (!item.ChangeTracker.ChangeTrackingEnabled)
                        {
                            item.StartTracking();
                        }
                        ChangeTracker.RecordAdditionToCollectionProperties("CuponesConciliacion", item);
                    }
                }
            }

            if (e.OldItems != null)
            {
                foreach (CuponesConciliacion item in e.OldItems)
                {
                    // The ReferenceEquals check leaves a coupon alone when it already points to
                    // another payment line, so moving a coupon between lines keeps its new owner.
                    if (ReferenceEquals(item.ReciboMedioPago, this))
                    {
                        item.ReciboMedioPago = null;
                    }

                    if (ChangeTracker.ChangeTrackingEnabled)
                    {
                        ChangeTracker.RecordRemovalFromCollectionProperties("CuponesConciliacion", item);
                    }
                }
            }
        }

        /// <summary>
        /// Same handling for received cheques, which link back through ReciboMedioPagoRecepcion.
        /// The ReferenceEquals check protects a cheque that was already moved to another line.
        /// </summary>
        private void FixupCheque_Recibido(object sender, NotifyCollectionChangedEventArgs e)
        {
            if (IsDeserializing)
            {
                return;
            }

            if (e.NewItems != null)
            {
                foreach (ChequeRecibido item in e.NewItems)
                {
                    item.ReciboMedioPagoRecepcion = this;

                    if (ChangeTracker.ChangeTrackingEnabled)
                    {
                        if (!item.ChangeTracker.ChangeTrackingEnabled)
                        {
                            item.StartTracking();
                        }
                        ChangeTracker.RecordAdditionToCollectionProperties("Cheque_Recibido", item);
                    }
                }
            }

            if (e.OldItems != null)
            {
                foreach (ChequeRecibido item in e.OldItems)
                {
                    if (ReferenceEquals(item.ReciboMedioPagoRecepcion, this))
                    {
                        item.ReciboMedioPagoRecepcion = null;
                    }

                    if (ChangeTracker.ChangeTrackingEnabled)
                    {
                        ChangeTracker.RecordRemovalFromCollectionProperties("Cheque_Recibido", item);
                    }
                }
            }
        }

        #endregion
		#region GetHashCode
		/// <summary>
		/// Stored lines hash by key, so ID 42 gives 42. The long is narrowed to int, which keeps
		/// only the low 32 bits in the default unchecked context. Lines with an ID of 0 or less use
		/// object identity hashing.
		/// </summary>
		public override int GetHashCode()
		{
			if (ID > 0) //Si no tiene ID, GetHashCode del objeto
				return (int)ID;
			else
				return base.GetHashCode();
		}
        #endregion

	}
}
