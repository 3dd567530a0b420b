using System;

namespace MileLio.Commons.Utils
{
    /// <summary>
    /// Clase para el manejo de estados de los rangos de CAE
    /// </summary>
    public class EstadoCAE
    {
        /// <summary>
        /// Cantidad de CAI disponibles para ser utilizados 
        /// </summary>
        public int cant { get; set; }
        /// <summary>
        /// Porcentaje de CAE disponibles 
        /// </summary>
        public int porcentaje
        {
            get
            {
                if (TotalCaes == 0)
                    return 0;
                // Integer division truncates the percentage: 7 of 80 gives 8.75, reported as 8. A
                // zero total gives 0, so alert is raised.
                return (int)(((double)this.cant / (double)this.TotalCaes) * 100);
            }
        }
        /// <summary>
        /// Fecha de vencimiento del rango CAE
        /// </summary>
        public DateTime Vencimiento { get; set; }
        /// <summary>
        /// Constructor.
        /// Inicializa el valor Vencimiento en una fecha lejana (10 años), esto es para los rangos CAE anulados por que no tienen fecha de vencimiento y si bajaba la cantidad de CAEs
        /// no activaba la validación de su vencimiento...
        /// </summary>
        public EstadoCAE()
        {
            // Any assigned Vencimiento replaces this default.
            Vencimiento = DateTime.Today.AddYears(10);
        }

        /// <summary>
        /// Alerta si el total es menor al 10% o si le restan menos de 15 días para vencer 
        /// </summary>
        public bool alert { get { return porcentaje < 10 || DiasParaVencimiento < 15; } }

        /// <summary>
        /// Cantidad de dias que faltan para que el rango CAE venza
        /// </summary>
        public int DiasParaVencimiento
        {
            // The day count is truncated toward zero and turns negative once the range has
            // expired. Any negative value also raises alert.
            get { return (int)(Vencimiento - DateTime.Today).TotalDays; }
        }


        /// <summary>
        /// Total Caes disponibles para ser utilizados 
        /// </summary>
        public int TotalCaes { get; set; }

        /// <summary>
        /// CFE que contiene el CAE
        /// </summary>
        public short TipoCFE { get; set; }

    }
}
