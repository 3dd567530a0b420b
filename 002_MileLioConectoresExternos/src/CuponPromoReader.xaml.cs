/*
 * Asks the cashier for a promotional coupon code in a modal window and looks it up through the
 * branch facade. When the coupon is unused and not expired, it returns the coupon's discount
 * percentage as the reader result and reserves the coupon. Callers use
 * IPropiedadExternaFacturaReader: RequestData shows the dialog, the key handler fills resultado
 * and closes the window by setting DialogResult, and Result is read afterwards. The two error
 * texts are toggled so at most one is visible, and both are hidden again on the next non-Return
 * key.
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
    /// CuponPromoReader
    /// </summary>
    public partial class CuponPromoReader : System.Windows.Window, MileLio.Commons.Interfaces.IPropiedadExternaFacturaReader {

        /// <summary>
        /// Supplied by the constructor and used both to find the coupon and to reserve it.
        /// </summary>
        private MileLio.Branch.BL.BranchFacade Facade;

        private PropiedadExternaFacturaBasic resultado;

        public CuponPromoReader(MileLio.Branch.BL.BranchFacade facade)
        {
            this.Facade = facade;
            this.InitializeComponent();
            this.textBox1.Focus();
        }

        private void textBox1_PreviewKeyDown(object sender,
                                             System.Windows.Input.KeyEventArgs e)
        {
            // Every key press, not only Return, replaces the result with a fresh one whose
            // Autorizado is false, so only the accepted-coupon branch leaves an authorized result.
            resultado = new PropiedadExternaFacturaBasic(6);
            if (e.Key == System.Windows.Input.Key.Return)
            {
                MileLio.Entities.CuponPromo cuponPromo = Facade.ObtenerCuponPromo(textBox1.Text);
                // A coupon that is not found and one that already has a use date both fall to the
                // generic error below.
                if (cuponPromo != null && !cuponPromo.FechaUso.HasValue)
                {
                    // The coupon is valid through its expiration day inclusive; a coupon with no
                    // expiration date is treated as expired.
                    if (cuponPromo.Vencimiento.HasValue &&
                        cuponPromo.Vencimiento >= System.DateTime.Today)
                    {
                        resultado.Autorizado = true;
                        // For example, a ValorDto of 15 gives "15%".
                        resultado.Resultado = cuponPromo.ValorDto.ToString() + "%";
                        resultado.Propiedad = "CUPON_DTO";
                        // Setting DialogResult closes the dialog and makes ShowDialog return true,
                        // but the handler keeps running, so the reservation below happens after
                        // the window is told to close.
                        DialogResult = true;
                        Facade.ReservarCupon(MileLio.Entities.IDsHelper.GetEntityID<MileLio.Entities.CuponPromo>(cuponPromo));
                    }
                    else
                    {
                        textBlockError.Visibility = System.Windows.Visibility.Hidden;
                        textBlockErrorVto.Visibility = System.Windows.Visibility.Visible;
                    }
                }
                else
                {
                    textBlockErrorVto.Visibility = System.Windows.Visibility.Hidden;
                    textBlockError.Visibility = System.Windows.Visibility.Visible;
                }
            }
            else
            {
                textBlockError.Visibility = System.Windows.Visibility.Hidden;
                textBlockErrorVto.Visibility = System.Windows.Visibility.Hidden;
            }
        }
        
        /// <summary>
        /// ShowDialog returns a nullable bool; closing the window any other way yields false here.
        /// </summary>
        bool MileLio.Commons.Interfaces.IPropiedadExternaFacturaReader.RequestData()
        {
            return this.ShowDialog() == true;
        }
        
        string MileLio.Commons.Interfaces.IPropiedadExternaFacturaReader.Sistema
        {
            get
            {
                return "mileLio";
            }
        }
        
        long MileLio.Commons.Interfaces.IPropiedadExternaFacturaReader.IDReader
        {
            get
            {
                return 6;
            }
        }
        
        string MileLio.Commons.Interfaces.IPropiedadExternaFacturaReader.ImageAdress
        {
            get
            {
                // Yields an empty string when the image has no source.
                return this.imageCuadrado.Source?.ToString() ?? "";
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
