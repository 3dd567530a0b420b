/*
 * Carries a loyalty-card row with card number, client name, point balance and an optional expiry
 * date, adding no logic over the base selection class.
 */
using System;

namespace MileLio.Entities
{
    public class FidelizacionClienteSelectionData : EntitySelectionData<FidelizacionCliente>
    {
        public Int64 NumeroTarjeta
        {
            get;
            set;
        }

        public String Cliente
        {
            get;
            set;
        }

        public Decimal Puntos
        {
            get;
            set;
        }

        public DateTime? Vencimiento
        {
            get;
            set;
        }
    }
}
