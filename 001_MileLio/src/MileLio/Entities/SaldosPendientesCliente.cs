/*
 * Pending balance of a client at a date in one currency.
 */
using System;

namespace MileLio.Entities
{
    public class SaldosPendientesCliente
    {
        public DateTime Fecha { get; set; }
        public string Moneda { get; set; }
        public decimal ImportePendiente {get;set;}
    }
}
