/*
 * Holds one imported daily-plan row: branch, date, sales including VAT, profit, and nine pairs of
 * category code and category value. The numbered methods let callers loop over the category slots
 * by position (1 to 9) instead of naming each property. Any position outside that range throws a
 * programming-error exception.
 */
using System;

namespace MileLio.Entities
{
    /// <summary>
    /// Clase que representa en si al la entidada PLAN DIARIO.
    /// Puede que al mismo tiempo se use como SelectionData.
    /// </summary>
    public class ImportPlanDiarioSelectionData : EntitySelectionData<SKUEmpresa>
    {
        /// <summary>
        /// Sets nothing, so every string slot starts as null and the numeric and date fields start
        /// at their defaults.
        /// </summary>
        public ImportPlanDiarioSelectionData()
        {
            
        }

        //Campos del Plan Diario
        public string NombreSucursal { get; set; }
        public string CodigoSucursal { get; set; }
        public DateTime Fecha { get; set; }
        public decimal VentaIvaIncl { get; set; }
        public decimal Ganancia { get; set; }

        /// <summary>
        /// Category code slots, addressed by position through GetCodCategoria and
        /// SetCodCategoriaPorOrden.
        /// </summary>
        public string COD_CAT_PLAN_1 { get; set; }
        public string COD_CAT_PLAN_2 { get; set; }
        public string COD_CAT_PLAN_3 { get; set; }
        public string COD_CAT_PLAN_4 { get; set; }
        public string COD_CAT_PLAN_5 { get; set; }
        public string COD_CAT_PLAN_6 { get; set; }
        public string COD_CAT_PLAN_7 { get; set; }
        public string COD_CAT_PLAN_8 { get; set; }
        public string COD_CAT_PLAN_9 { get; set; }

        /// <summary>
        /// Category value slots paired with the codes of the same number, written through
        /// SetValCategoriaPorOrden.
        /// </summary>
        public string VAL_CAT_PLAN_1 { get; set; }
        public string VAL_CAT_PLAN_2 { get; set; }
        public string VAL_CAT_PLAN_3 { get; set; }
        public string VAL_CAT_PLAN_4 { get; set; }
        public string VAL_CAT_PLAN_5 { get; set; }
        public string VAL_CAT_PLAN_6 { get; set; }
        public string VAL_CAT_PLAN_7 { get; set; }
        public string VAL_CAT_PLAN_8 { get; set; }
        public string VAL_CAT_PLAN_9 { get; set; }

        /// <summary>
        /// Maps the 1-based position to its code property. For example, orden 3 returns
        /// COD_CAT_PLAN_3, which may be null if it was never set.
        /// </summary>
        public string GetCodCategoria(int orden)
        {
            switch (orden)
            {
                case 1: return this.COD_CAT_PLAN_1;
                case 2: return this.COD_CAT_PLAN_2;
                case 3: return this.COD_CAT_PLAN_3;
                case 4: return this.COD_CAT_PLAN_4;
                case 5: return this.COD_CAT_PLAN_5;
                case 6: return this.COD_CAT_PLAN_6;
                case 7: return this.COD_CAT_PLAN_7;
                case 8: return this.COD_CAT_PLAN_8;
                case 9: return this.COD_CAT_PLAN_9;
                default:
                    // Positions such as 0 or 10 end here, so callers must stay within 1 to 9.
                    throw new Commons.Exceptions.ErrorDeProgramacionException(Commons.Utils.StringUtils.FormatString("No se encontró la el código de valor de categoría con orden {0}", orden));
            }
        }

        /// <summary>
        /// Writes the value slot at the given position. For example, orden 2 with "X" sets
        /// VAL_CAT_PLAN_2 to "X". Out-of-range positions throw and leave every slot unchanged.
        /// </summary>
        public void SetValCategoriaPorOrden(int orden, string codigo)
        {
            switch (orden)
            {
                case 1: this.VAL_CAT_PLAN_1 = codigo; break;
                case 2: this.VAL_CAT_PLAN_2 = codigo; break;
                case 3: this.VAL_CAT_PLAN_3 = codigo; break;
                case 4: this.VAL_CAT_PLAN_4 = codigo; break;
                case 5: this.VAL_CAT_PLAN_5 = codigo; break;
                case 6: this.VAL_CAT_PLAN_6 = codigo; break;
                case 7: this.VAL_CAT_PLAN_7 = codigo; break;
                case 8: this.VAL_CAT_PLAN_8 = codigo; break;
                case 9: this.VAL_CAT_PLAN_9 = codigo; break;
                default:
                    throw new Commons.Exceptions.ErrorDeProgramacionException(Commons.Utils.StringUtils.FormatString("El plan de venta no sporta el orden {0}", orden));
            }
        }
        /// <summary>
        /// Same position mapping as SetValCategoriaPorOrden, but it writes the code slots. Using
        /// the same orden in both methods fills a matching code/value pair.
        /// </summary>
        public void SetCodCategoriaPorOrden(int orden, string codigo)
        {
            switch (orden)
            {
                case 1: this.COD_CAT_PLAN_1 = codigo; break;
                case 2: this.COD_CAT_PLAN_2 = codigo; break;
                case 3: this.COD_CAT_PLAN_3 = codigo; break;
                case 4: this.COD_CAT_PLAN_4 = codigo; break;
                case 5: this.COD_CAT_PLAN_5 = codigo; break;
                case 6: this.COD_CAT_PLAN_6 = codigo; break;
                case 7: this.COD_CAT_PLAN_7 = codigo; break;
                case 8: this.COD_CAT_PLAN_8 = codigo; break;
                case 9: this.COD_CAT_PLAN_9 = codigo; break;
                default:
                    throw new Commons.Exceptions.ErrorDeProgramacionException(Commons.Utils.StringUtils.FormatString("El plan de venta no sporta el orden {0}", orden));
            }
        }
    }
}
