/*
 * Code-behind for the loading animation GadgetBase places in the container grid during each
 * refresh.
 */
using System.Windows;
using System.Windows.Controls;
using System.Windows.Media.Animation;

namespace MileLio.Gadgets
{
    public partial class GadgetLoadingAnimation : UserControl
    {
        public GadgetLoadingAnimation()
        {
            // Required to initialize variables
            InitializeComponent();
        }
    }
}
