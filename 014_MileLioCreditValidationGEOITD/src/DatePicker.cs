using DevExpress.Xpf.Core;
using System;
using System.Windows;
using System.Windows.Input;
namespace MileLio.CreditValidation.GEOITD
{
    /// <summary>
    /// Interaction logic for DatePicker.xaml
    /// </summary>
    public partial class DatePicker : System.Windows.Controls.UserControl
    {
        /// <summary>
        /// Both dates stay at DateTime.MinValue until OK is clicked, so a window closed any other
        /// way leaves them unset.
        /// </summary>
        public DateTime StartDate { get; set; }
        public DateTime EndDate { get; set; }
        public DatePicker()
        {
            // set arrow cursor 
            this.Cursor = Cursors.Arrow;
            this.ForceCursor = true;
            // The named pickers exist only after InitializeComponent, so defaults must follow it.
            InitializeComponent();

            // set default value for start and end date
            startDatePicker.DateTime = DateTime.Now.AddDays(-1);
            endDatePicker.DateTime = DateTime.Now;
        }

        /// <summary>
        /// Save the value and close the popup
        /// </summary>
        private void Button_Click(object sender, System.Windows.RoutedEventArgs e)
        {
            // set values for start and end date
            StartDate = startDatePicker.DateTime;
            EndDate = endDatePicker.DateTime;
            // set to collapse the popup
            this.Visibility = System.Windows.Visibility.Collapsed;
            var window = this.Parent as System.Windows.Window;
            // Parent is only the direct logical parent, so the panel must be set straight as the
            // Window's content for this cast to find the window.
            window.Close();
        }
    }
}
