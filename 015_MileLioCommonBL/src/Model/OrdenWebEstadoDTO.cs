/*
 * Carries a web order's state, with its number, pickup branch and state text. It also holds a list
 * of line entries, each giving the origin and pickup branch and the state of one remito.
 */
using MileLio.Commons.Utils;
using System.Collections.Generic;

namespace MileLio.Common.BL.Model
{
    public class OrdenWebEstadoDTO
    {
        public OrdenWebEstadoDTO() { }

        public int tEstado { get; set; }
        public long IDOrdenWeb { get; set; }
        public long IDSucursalRetiro { get; set; }
        public string NroOrdenWeb { get; set; }
        public string EstadoOrdenWeb { get; set; }
        /// <summary>
        /// The constructor does not create it, so it stays null until assigned.
        /// </summary>
        public List<OrdenWebEstadoLineasDTO> LineasEstadoOrdenWeb { get; set; }
    }

    public class OrdenWebEstadoLineasDTO
    {
        public OrdenWebEstadoLineasDTO() { }

        public long IDSucursalOrigen { get; set; }
        public long IDSucursalRetiro { get; set; }
        public EstadoRemito EstadoRemito { get; set; }
        public long IDRemito { get; set; }
    }
}
