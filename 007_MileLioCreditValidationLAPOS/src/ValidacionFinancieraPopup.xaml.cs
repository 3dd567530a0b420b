/*
 * Popup content showing the amount, installments and an offline marker during a terminal
 * operation; DoQuery calls SetOnline again whenever it switches modes.
 */
using System.Windows;
using System.Windows.Controls;

namespace MileLio.CreditValidation.LAPOS
{
    public partial class ValidacionFinancieraPopup : UserControl
    {
        public ValidacionFinancieraPopup(string codigoMoneda, decimal monto, int cuotas, bool online)
        {
            InitializeComponent();
            // Format "0,0.00" groups thousands and keeps at least two integer digits: 1234.5 shows
            // as "1,234.50" and 5 as "05.00", with culture separators.
            this.txtMonto.Text = string.Format("{0} {1:0,0.00}", codigoMoneda, monto);
            this.txtCuotas.Text = cuotas.ToString();
            SetOnline(online);
        }

        public void SetOnline(bool online)
        {
            this.txtOffLine.Visibility = online ? Visibility.Collapsed : Visibility.Visible;
            this.txtOffLine.UpdateLayout();
            this.UpdateLayout();
        }

        private void UserControl_Loaded(object sender, RoutedEventArgs e)
        {

        }
    }
}
