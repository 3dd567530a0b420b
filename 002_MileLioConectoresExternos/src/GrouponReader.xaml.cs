/*
 * Modal dialog that takes a typed voucher code and marks it authorized under the property
 * "PROMO_LV_65" when the code passes a suffix check. The key handler builds resultado and closes
 * the window through DialogResult. RequestData opens the window, and Result hands back whatever
 * the handler last built. No lookup is made: the only check is the code's final character.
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
    /// GrouponReader
    /// </summary>
    public partial class GrouponReader : System.Windows.Window, MileLio.Commons.Interfaces.IPropiedadExternaFacturaReader {

        private PropiedadExternaFacturaBasic resultado;

        public GrouponReader()
        {
            this.InitializeComponent();
            this.textBox1.Focus();
        }

        private void textBox1_PreviewKeyDown(object sender,
                                             System.Windows.Input.KeyEventArgs e)
        {
            // Replaced on every key press, so a non-Return key leaves an unauthorized result until
            // Return is pressed on an accepted code.
            resultado = new PropiedadExternaFacturaBasic(2);
            if (e.Key == System.Windows.Input.Key.Return)
            {
                // Only codes ending in "9" pass: "12349" is accepted, while "12345" and an empty
                // box are rejected.
                if (textBox1.Text.EndsWith("9"))
                {
                    resultado.Autorizado = true;
                    // The raw typed code becomes the result value.
                    resultado.Resultado = textBox1.Text;
                    resultado.Propiedad = "PROMO_LV_65";
                    DialogResult = true;
                }
                else
                {
                    textBlockError.Visibility = System.Windows.Visibility.Visible;
                }
            }
            else
            {
                // Any other key clears the error shown after a rejected code.
                textBlockError.Visibility = System.Windows.Visibility.Hidden;
            }
        }
        
        bool MileLio.Commons.Interfaces.IPropiedadExternaFacturaReader.RequestData()
        {
            // Yields false when the window is closed without an accepted code.
            return this.ShowDialog() == true;
        }
        
        string MileLio.Commons.Interfaces.IPropiedadExternaFacturaReader.Sistema
        {
            get
            {
                return "Groupon";
            }
        }
        
        long MileLio.Commons.Interfaces.IPropiedadExternaFacturaReader.IDReader
        {
            get
            {
                // Reports reader ID 1; the result built in the key handler carries ID 2.
                return 1;
            }
        }
        
        string MileLio.Commons.Interfaces.IPropiedadExternaFacturaReader.ImageAdress
        {
            get
            {
                return this.image1.Source?.ToString() ?? "";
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
