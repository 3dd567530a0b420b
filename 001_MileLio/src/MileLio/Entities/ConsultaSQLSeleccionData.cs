/*
 * Describes a saved SQL query for listing and picking, with its authorized roles, grouping, flags
 * and views. Two values are derived on read: whether the query counts as system-internal, and
 * whether it counts as new.
 */
using System;
using System.Collections.Generic;

namespace MileLio.Entities
{
    public class ConsultaSQLSeleccionData : EntitySelectionData<ConsultaSQL>
    {
        public string Nombre { get; set; }
        public IEnumerable<long> RolesAutorizados { get; set; }
        public string Grupo { get; set; }
        public string SubGrupo { get; set; }
        public bool HabilitadaSales { get; set; }
        public string Descripcion { get; set; }
        public bool EsPrincipal { get; set; }
        public bool EsReadonly { get; set; }
        public bool EsInternoSistema {
            // True whenever the internal ID has a value; since IDInternoR2B shares that value,
            // setting either property marks the query as internal.
            get { return this.IDInternoSYVAZO.HasValue; } }
        public DateTime FechaCreacion { get; set; }
        public bool IsNewConsultaSQL
        {
            get
            {
                // Creation date plus 30 days, compared with today. Created 10 days ago gives true;
                // created 30 days ago gives false.
                return FechaCreacion.AddDays(30) > DateTime.Today;
            }
        }

        public IEnumerable<ConsultaSQLViewSelectionData> Views { get; set; }
        public int? IDInternoSYVAZO { get; set; }
        /// <summary>
        /// Alias with no storage of its own: reads and writes go straight to IDInternoSYVAZO.
        /// </summary>
        public int? IDInternoR2B { get { return IDInternoSYVAZO; } set { IDInternoSYVAZO = value; } }
    }
}
