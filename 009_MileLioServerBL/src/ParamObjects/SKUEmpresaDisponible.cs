/*
 * Holds availability figures for one company SKU, with stock, price text and a map from an integer
 * key to incoming, outgoing and available quantities. AreAllZero tells whether every mapped entry
 * has all three quantities at zero.
 */
using MileLio.Entities;
using System;
using System.Collections.Generic;

namespace MileLio.Server.BL.ParamObjects
{
    public class SKUEmpresaDisponible
    {
        public SKUEmpresaSelectionData SKUEmpresa { get; set; }
        public double StockActual { get; set; }
        public String Precio { get; set; }
        public Dictionary<int, DisponibleCant> Disponible { get; set; }

        public SKUEmpresaDisponible()
        {
            Disponible = new Dictionary<int, DisponibleCant>();
        }

        /// <summary>
        /// Returns true for an empty map as well. The comparison is an exact equality on doubles,
        /// so a tiny nonzero leftover counts as nonzero.
        /// </summary>
        public bool AreAllZero()
        {
            foreach(KeyValuePair<int, DisponibleCant> entry in this.Disponible)
            {
                if (0 != entry.Value.Disponible || 0 != entry.Value.Entradas || 0 != entry.Value.Salidas)
                    return false;
            }
            return true;
        }
    }

    public class DisponibleCant
    {
        public double Entradas { get; set; }
        public double Salidas { get; set; }
        public double Disponible { get; set; }

        public DisponibleCant(double entradas, double salidas, double disponible)
        {
            Entradas = entradas;
            Salidas = salidas;
            Disponible = disponible;
        }
    }
}
