// Stand-in for the DevExpress WPF editors (not to be had here): the date and progress editors the
// project's XAML places, as plain WPF controls with the members the code calls.
using System;
using System.Windows.Controls;

namespace DevExpress.Xpf.Editors
{
    public class DateEdit : DatePicker
    {
        public DateTime DateTime
        {
            get { return SelectedDate ?? default(DateTime); }
            set { SelectedDate = value; }
        }
    }

    public class ProgressBarEdit : ProgressBar { }
}
