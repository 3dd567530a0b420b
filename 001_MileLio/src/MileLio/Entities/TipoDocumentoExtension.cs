/*
 * Adds constructor defaults, typed enum views over the stored integer columns, flags derived from
 * Modo, validation and unique-key rules, and identity members to TipoDocumento.
 */
using System;
using System.Collections.Generic;
using MileLio.Commons.Utils;
using System.Data.Objects;
using MileLio.Commons.Exceptions;
using MileLio.Commons.Exceptions.Validation;
using System.Linq.Expressions;
using MileLio.Commons.Interfaces;

namespace MileLio.Entities
{
    public partial class TipoDocumento
    {
        /// <summary>
        /// Defaults pass through the tracked setters; those equal to field defaults record nothing.
        /// MueveStock true makes Validate fail until both stock references are set.
        /// </summary>
        public TipoDocumento()
            : base()
        {
            Tipo = TipoDoc.FACTURA;
            ModoImpresion = ModoImpresion.Formulario;
            MueveStock = true;
            AdmiteCancelacion = false;
            CalculaImpuestos = false;
            GeneraAsiento = false;
            Ventas = true;
            EsContado = false;
            CantViasImprimir = 1;
            CantLineasFormulario = 0;
        }

        public TipoDoc Tipo
        {
            get { return (TipoDoc)tTipo; }
            set { tTipo = (int)value; }
        }

        public ModoImpresion ModoImpresion
        {
            get { return (ModoImpresion)tModoImpresion; }
            set { tModoImpresion = (int)value; }
        }

        public Boolean ImpresionEnRollo { get { return CantLineasFormulario == 0; } }

        public ModoTipoDocumento Modo
        {
            get { return (ModoTipoDocumento)tModo; }
            set { tModo = (int)value; }
        }

        /// <summary>
        /// True for Remito, ExpoRemitoRepo and ExpoRemito; setting true writes Remito and false
        /// writes Legal, so either assignment replaces an Expo mode.
        /// </summary>
        public Boolean Manual
        {
            get { return Modo == ModoTipoDocumento.Remito || Modo == ModoTipoDocumento.ExpoRemitoRepo || Modo == ModoTipoDocumento.ExpoRemito; }
            set
            {
                if (value) Modo = ModoTipoDocumento.Remito;
                else Modo = ModoTipoDocumento.Legal;
            }
        }
        
        public Boolean ImprimirDocumentoInterno { get { return ModoImpresion != ModoImpresion.NO_IMPRIME; } }

        public Boolean EsExpo { get { return Modo == ModoTipoDocumento.Expo || Modo == ModoTipoDocumento.ExpoRemito || Modo == ModoTipoDocumento.ExpoRemitoRepo; } }

        public Boolean Fiscal { get { return Modo == ModoTipoDocumento.Fiscal; } }
        public Boolean EsCFE { get { return ModoEsCFE(Modo); } }

        /// <summary>
        /// Counts the three Expo modes as CFE too, so EsExpo and EsCFE are both true for
        /// ExpoRemito.
        /// </summary>
        public static Boolean ModoEsCFE(ModoTipoDocumento Modo)
        {
            return Modo == ModoTipoDocumento.CFE || Modo == ModoTipoDocumento.ExpoRemitoRepo || Modo == ModoTipoDocumento.Expo || Modo == ModoTipoDocumento.ExpoRemito;
        }


        public CondicionIVA CondicionIVA
        {
            get { return (CondicionIVA)tCondicionIVA; }
            set { tCondicionIVA = (int)value; }
        }

        #region ISTEntity

        /// <summary>
        /// Trims three strings, then throws InvalidPropertyValueException on the first failed rule.
        /// </summary>
        public void Validate()
        {
            Nombre = MileLio.Commons.Utils.StringUtils.TrimOrEmpty(Nombre);
            Codigo = MileLio.Commons.Utils.StringUtils.TrimOrEmpty(Codigo);
            Prefijo = MileLio.Commons.Utils.StringUtils.TrimOrEmpty(Prefijo);
            if (String.IsNullOrEmpty(Nombre)) throw new InvalidPropertyValueException(this, "Nombre");
            if (String.IsNullOrEmpty(Codigo)) throw new InvalidPropertyValueException(this, "Codigo");
            if (String.IsNullOrEmpty(Prefijo)) throw new InvalidPropertyValueException(this, "Prefijo");
            if (CantViasImprimir < 0 || CantViasImprimir > 20) throw new InvalidPropertyValueException(this, "CantViasImprimir", CantViasImprimir, "[0..20]");
            // If either stock reference lacks an ID, MueveStock must be false.
            if (!IDsHelper.ReferenceNulleableID<TipoDocumento, TipoMovimientoStock>(this, x => x.TipoMovimientoStockEntrada).HasValue || !IDsHelper.ReferenceNulleableID<TipoDocumento, TipoMovimientoStock>(this, x => x.TipoMovimientoStockSalida).HasValue)
            {
                if (MueveStock) throw new InvalidPropertyValueException(this, "MueveStock", MueveStock, "[FALSE]");
            }
            if (Modo == ModoTipoDocumento.Remito && CantLineasFormulario == 0) throw new InvalidPropertyValueException(this, "CantLineasFormulario", CantLineasFormulario, "[>0]");

            if (this.Tipo == TipoDoc.FACTURA && this.EsContado)
                if (!IDsHelper.ReferenceNulleableID<TipoDocumento, TipoMovimientoCaja>(this, x => x.TipoMovimientoCaja).HasValue)
                    throw new InvalidPropertyValueException(this, "TipoMovimientoCaja");
            
        }

        public List<UniqueConstraint> GetUniqueKeyProperties()
        {
            List<UniqueConstraint> lUniqueProperties = new List<UniqueConstraint>();
            lUniqueProperties.Add(new UniqueConstraint<TipoDocumento>(null, x => x.Codigo));
            lUniqueProperties.Add(new UniqueConstraint<TipoDocumento>(null, x => x.Nombre));
            lUniqueProperties.Add(new UniqueConstraint<TipoDocumento>(null, x => x.Prefijo));
            return lUniqueProperties;
        }

        #endregion

        #region Equality

        public override bool Equals(Object obj)
        {
            return this.IsEntityEqual(obj);
        }

        /// <summary>
        /// Saved entities hash by ID: ID 42 gives 42; ID 0 uses the object hash.
        /// </summary>
        public override int GetHashCode()
        {
            if (ID > 0)
                return (int)ID;
            else
                return base.GetHashCode();
        }

        #endregion

        public override string ToString()
        {
            return Nombre;
        }

        public TipoDocumentoRemitoDestino TipoDocumentoRemitoDestino
        {
            // A null tTipoDocDestino reads as NoEspecificado.
            get { return (TipoDocumentoRemitoDestino)(tTipoDocDestino.HasValue ? tTipoDocDestino.Value : (int)TipoDocumentoRemitoDestino.NoEspecificado); }
            set { tTipoDocDestino = (int)value; }
        }

        public Boolean EsCredito
        {
            get
            {
                return !EsContado;
            }
            
        }
    }
}
