/*
 * Collects the outcome of running promotions: the promotions applied and the messages to show. The
 * constructor starts both lists empty, so they are non-null until a caller replaces them.
 */
using System.Collections.Generic;
using MileLio.Entities;

namespace MileLio.Common.BL.ParamObjects
{
    public class EjecucionPromosResult
    {
        public EjecucionPromosResult()
        {
            PromocionesAplicadas = new List<PromocionEnGrupo>();
            AccionesAMostrar = new List<string>();
        }

        public List<PromocionEnGrupo> PromocionesAplicadas { get; set; }

        public List<string> AccionesAMostrar { get; set; }
    }
}
