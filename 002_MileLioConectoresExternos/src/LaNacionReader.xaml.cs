/*
 * Modal dialog that reads a typed membership card number for one of two newspaper programs, chosen
 * by whether imagePais is visible. The constructor starts in LaNacion mode. Calling SetTipoPais
 * before RequestData switches to ElPais mode, which changes the system name, reader ID, logo and
 * the property set on the result. The key handler accepts or rejects the number on Return and
 * closes the window through DialogResult, after which Result holds the outcome.
 */
#pragma warning disable CS1591

namespace MileLio.ConectoresExternos
{
    using System;
    using System.Windows;
    using System.Windows.Controls;
    using System.Windows.Input;
    using System.Windows.Media.Animation;
    
    
    /// <summary>
    /// LaNacionReader
    /// </summary>
    public partial class LaNacionReader : System.Windows.Window, MileLio.Commons.Interfaces.IPropiedadExternaFacturaReader {

        private PropiedadExternaFacturaBasic resultado;

        public LaNacionReader()
        {
            this.InitializeComponent();
            // The visibility of imagePais doubles as the mode flag read by the key handler and by
            // Sistema, IDReader and ImageAdress.
            imagePais.Visibility = System.Windows.Visibility.Hidden;
            this.textBox1.Focus();
        }

        /// <summary>
        /// Takes effect only if called before the dialog is shown, and nothing switches back to
        /// LaNacion mode.
        /// </summary>
        public void SetTipoPais()
        {
            imagePais.Visibility = System.Windows.Visibility.Visible;
            imageNacion.Visibility = System.Windows.Visibility.Hidden;
        }

        private void textBox1_PreviewKeyDown(object sender,
                                             System.Windows.Input.KeyEventArgs e)
        {
            // Rebuilt on each key press with Autorizado false, so only an accepted Return leaves
            // it authorized.
            resultado = new PropiedadExternaFacturaBasic(1);
            if (e.Key == System.Windows.Input.Key.Return)
            {
                // Only numbers ending in "0" are accepted.
                if (textBox1.Text.EndsWith("0"))
                {
                    resultado.Autorizado = true;
                    resultado.Resultado = textBox1.Text;

                    if (imagePais.Visibility == Visibility.Visible)
                        resultado.Propiedad = "TarjetaValida";
                    else
                        resultado.Propiedad = textBox1.Text.Length > 4 ? "Tarj_Celeste" : "Tarj_Azul";

                    DialogResult = true;
                }
                else
                {
                    textBlockError.Visibility = System.Windows.Visibility.Visible;
                }
            }
            else
            {
                // Any other key hides the rejection message.
                textBlockError.Visibility = System.Windows.Visibility.Hidden;
            }
        }

        bool MileLio.Commons.Interfaces.IPropiedadExternaFacturaReader.RequestData()
        {
            return this.ShowDialog() == true;
        }

        string MileLio.Commons.Interfaces.IPropiedadExternaFacturaReader.Sistema
        {
            get
            {
                if (imagePais.Visibility == Visibility.Visible)
                    return "ElPais";
                return "LaNacion";
            }
        }

        long MileLio.Commons.Interfaces.IPropiedadExternaFacturaReader.IDReader
        {
            get
            {
                // Returns 3 for ElPais and 2 for LaNacion, matching Sistema.
                if (imagePais.Visibility == Visibility.Visible)
                    return 3;

                return 2;
            }
        }

        string MileLio.Commons.Interfaces.IPropiedadExternaFacturaReader.ImageAdress
        {
            get
            {
                if (imagePais.Visibility == Visibility.Visible)
                    return this.imagePais.Source?.ToString() ?? "";

                return this.imageNacion.Source?.ToString() ?? "";
            }
        }

        string MileLio.Commons.Interfaces.IPropiedadExternaFacturaReader.ConnectionData
        {
            get
            {
                throw new System.NotSupportedException();
            }
            set
            {
                throw new System.NotSupportedException();
            }
        }

        MileLio.Commons.Interfaces.IPropiedadExternaFactura MileLio.Commons.Interfaces.IPropiedadExternaFacturaReader.Result
        {
            get
            {
                return this.resultado;
            }
        }
    }
}
