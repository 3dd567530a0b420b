using System.Windows;

namespace MileLio.CreditValidation.GEOITD
{
    /// <summary>
    /// Modal wait window shown while the terminal is polled; the worker's completion sets
    /// DialogResult, which ends ShowDialog.
    /// </summary>
    public partial class ValidacionFinancieraPopup : Window
    {
        public ValidacionFinancieraPopup()
        {
            InitializeComponent();
        }

        public void SetMessage(string text)
        {
            message.Text = text;
        }
    }
}
