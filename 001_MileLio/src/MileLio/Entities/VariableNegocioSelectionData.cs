/*
 * Business variable row with its company and its latest value, stored as a date, a number or text.
 */
using System;

namespace MileLio.Entities
{
    public class VariableNegocioSelectionData : EntitySelectionData<VariableNegocio>
    {
        public string Nombre { get; set; }
        public string Empresa { get; set; }
        public long IDEmpresa { get; set; }
        public DateTime? UltimoValorFecha { get; set; }
        public string UltimoValorStr { get; set; }
        public decimal? UltimoValorNum { get; set; }
        public object LastValue
        {
            get
            {
                // Precedence is date, then number, then text. Only one kind is returned, and the
                // result is null when all three are empty.
                if (this.UltimoValorFecha.HasValue)
                    return this.UltimoValorFecha;
                else if (this.UltimoValorNum.HasValue)
                    return this.UltimoValorNum;
                else
                    return this.UltimoValorStr;
            }
        }
        public object ActualValue { get; set; }
        public string Promociones { get; set; }
    }
}
