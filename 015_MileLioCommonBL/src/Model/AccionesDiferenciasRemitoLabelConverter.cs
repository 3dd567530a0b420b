/*
 * Supplies display labels for the remito difference actions to EnumLabelConverter through two
 * parallel arrays: Values lists six ArticuloRemito.AccionesDiferenciasRemito members, and labels
 * holds their resource strings at the same positions.
 */
using MileLio.Commons.Utils;

namespace MileLio.Common.BL.Model
{
    public class AccionesDiferenciasRemitoLabelConverter : EnumLabelConverter
    {
        /// <summary>
        /// Position i here pairs with position i in labels, so adding or reordering an action needs
        /// the same change in both arrays, or the labels shift onto the wrong action.
        /// </summary>
        public static readonly ArticuloRemito.AccionesDiferenciasRemito[] Values = 
            new ArticuloRemito.AccionesDiferenciasRemito[]
        {
            ArticuloRemito.AccionesDiferenciasRemito.GENERAR_ABONO_FALTA,
            ArticuloRemito.AccionesDiferenciasRemito.GENERAR_ABONO_Y_ENVIAR,
            ArticuloRemito.AccionesDiferenciasRemito.RECHAZAR_FALTA,
            ArticuloRemito.AccionesDiferenciasRemito.GENERAR_REMITO_SOBRA,
            ArticuloRemito.AccionesDiferenciasRemito.DEVOLVER_MERCADERIA,
            ArticuloRemito.AccionesDiferenciasRemito.RECHAZAR_SOBRANTE
        };

        private static readonly string[] labels = 
            new string[] 
        {
            MileLio.Commons.Properties.Enums.AccionesDiferenciasRemito_GENERAR_ABONO_FALTA,
            MileLio.Commons.Properties.Enums.AccionesDiferenciasRemito_GENERAR_ABONO_Y_ENVIAR,
            MileLio.Commons.Properties.Enums.AccionesDiferenciasRemito_RECHAZAR_FALTA,
            MileLio.Commons.Properties.Enums.AccionesDiferenciasRemito_GENERAR_REMITO_SOBRA,
            MileLio.Commons.Properties.Enums.AccionesDiferenciasRemito_DEVOLVER_MERCADERIA,
            MileLio.Commons.Properties.Enums.AccionesDiferenciasRemito_RECHAZAR_SOBRANTE
        };
        /// <summary>
        /// Returns the shared static array itself, so a caller that writes into it changes the
        /// labels seen by every instance.
        /// </summary>
        public override string[] Labels
        {
            get { return AccionesDiferenciasRemitoLabelConverter.labels; }
        }
    }
}
