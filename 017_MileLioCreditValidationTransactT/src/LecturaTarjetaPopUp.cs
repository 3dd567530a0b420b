using System.Windows;

namespace MileLio.CreditValidation.TransactT4WS
{
    /// <summary>
    /// Modal wait window shown while the terminal is polled; the worker's completion sets
    /// DialogResult, which ends ShowDialog.
    /// </summary>
    public partial class LecturaTarjetaPopUp : Window
    {
        public LecturaTarjetaPopUp()
        {
            InitializeComponent();
        }

        public void SetMessage(string text)
        {
            message.Text = text;
        }
    }
}
