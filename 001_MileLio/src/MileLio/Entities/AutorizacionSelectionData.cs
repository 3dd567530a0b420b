/*
 * Holds an authorization record as display values and has no mapper of its own, so the caller
 * fills every property. EntityREF is the one computed value. Each time it is read, it joins an
 * optional invoice label, the entity's display name from Autorizacion.GetEntityDisplayName and the
 * entity ID into one reference string.
 */
using System;
using MileLio.Commons.Utils;

namespace MileLio.Entities
{
    public class AutorizacionSelectionData : EntitySelectionData<Autorizacion>
    {
        public String Entity
        {
            get;
            set;
        }

        public Int64 EntityID
        {
            get;
            set;
        }

        public DateTime Fecha
        {
            get;
            set;
        }

        public String UsuarioAutorizaAccion
        {
            get;
            set;
        }

        public String UsuarioAutorizaSistema
        {
            get;
            set;
        }

        public String TextoAutorizacion
        {
            get;
            set;
        }

        public String TextoAutorizacionUsuario
        {
            get;
            set;
        }

        public String Sucursal
        {
            get;
            set;
        }

        public String SerieInterna
        {
            get;
            set;
        }

        public Int64 NumeroInterno
        {
            get;
            set;
        }

        /// <summary>
        /// When SerieInterna is null the invoice part is null, and string concatenation treats that
        /// as empty, so the result begins with a space; for example, EntityID 42 gives "
        /// &lt;name&gt;(REF: 42)". No space separates the name from "(REF:".
        /// </summary>
        public String EntityREF
        {
            get
            {
                string serie = Autorizacion.GetEntityDisplayName(Entity);
                string extra = SerieInterna != null ? StringUtils.FormatString("Factura {0}-{1}", SerieInterna, NumeroInterno) : null;
                return extra + " " + serie + "(REF: " + EntityID.ToString() + ")";
            }
        }
        public Int32? POSNumero
        {
            get;
            set;
        }
        

        public EstadoAuditoriaAutorizacion EstadoAuditoriaAutorizacion
        {
            get;
            set;
        }

        public String ComentariosAuditoria
        {
            get;
            set;
        }
        public String NombreUsuarioAuditoria
        {
            get;
            set;
        }
    }
}
