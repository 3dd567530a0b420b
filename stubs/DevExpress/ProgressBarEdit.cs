// Stand-in for the DevExpress WPF progress bar editor (used by the coupon reader windows): a plain WPF ProgressBar.
using System.Windows.Controls;

namespace DevExpress.Xpf.Editors
{
    public class ProgressBarEdit : ProgressBar { }
}
