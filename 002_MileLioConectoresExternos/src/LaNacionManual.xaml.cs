/*
 * Lets the operator pick a card type by hand instead of reading a card: one button records a
 * premium card, the other a standard club card. Both buttons go through SetResultado, which builds
 * an authorized result with "MANUAL" as its value and closes the dialog so RequestData returns
 * true. ImageAdress depends on which button was pressed, so it gives the matching logo only when
 * read after RequestData.
 */
namespace MileLio.ConectoresExternos
{
    using System;
    using System.Windows;
    using System.Windows.Controls;
    using System.Windows.Media.Animation;

    /// <summary>
    /// LaNacionManual
    /// </summary>
    public partial class LaNacionManual : System.Windows.Window, MileLio.Commons.Interfaces.IPropiedadExternaFacturaReader
    {
        /// <summary>
        /// Null until a button is clicked, so Result returns null if the dialog is closed without a
        /// choice.
        /// </summary>
        PropiedadExternaFacturaBasic resultado;

        public LaNacionManual()
        {
            this.InitializeComponent();
        }

        bool MileLio.Commons.Interfaces.IPropiedadExternaFacturaReader.RequestData()
        {
            return this.ShowDialog() == true;
        }

        string MileLio.Commons.Interfaces.IPropiedadExternaFacturaReader.Sistema
        {
            get
            {
                return "LaNacion";
            }
        }

        long MileLio.Commons.Interfaces.IPropiedadExternaFacturaReader.IDReader
        {
            get
            {
                return 2;
            }
        }

        string MileLio.Commons.Interfaces.IPropiedadExternaFacturaReader.ImageAdress
        {
            get
            {
                // Before any choice, or after the club button, the club image is reported.
                if (resultado != null && resultado.Propiedad == "Tarj_Azul")
                    return imgPremium.Source?.ToString() ?? "";
                else
                    return imgLN.Source?.ToString() ?? "";
            }
        }

        string MileLio.Commons.Interfaces.IPropiedadExternaFacturaReader.ConnectionData
        {
            get
            {
                throw new NotSupportedException();
            }
            set
            {
                throw new NotSupportedException();
            }
        }

        MileLio.Commons.Interfaces.IPropiedadExternaFactura MileLio.Commons.Interfaces.IPropiedadExternaFacturaReader.Result
        {
            get
            {
                return resultado;
            }
        }

        private void SetResultado(bool premium)
        {
            resultado = new PropiedadExternaFacturaBasic(1);
            resultado.Autorizado = true;
            // No card number is read, so the value only marks the entry as manual.
            resultado.Resultado = "MANUAL";
            // These are the same property names LaNacionReader sets for typed cards.
            resultado.Propiedad = premium ? "Tarj_Azul" : "Tarj_Celeste";
            // Closes the dialog and makes ShowDialog return true.
            DialogResult = true;
        }

        private void btnPremium_Click(object sender, RoutedEventArgs e)
        {
            SetResultado(true);
        }

        private void btnClubLN_Click(object sender, RoutedEventArgs e)
        {
            SetResultado(false);
        }
    }
}
