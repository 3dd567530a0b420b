using System.Windows;
using System.Windows.Controls;
using System.Windows.Media.Animation;

namespace MileLio.Gadgets
{
    /// <summary>
    /// Bloque para momento en que carga el gadget.
    /// </summary>
    public partial class GadgetLoadingAnimationBlock : UserControl
    {
        /// <summary>
        /// One bar of the loading spinner; the parent rotates eighteen of these around a shared
        /// centre.
        /// </summary>
        public GadgetLoadingAnimationBlock()
        {
            // Required to initialize variables
            InitializeComponent();
        }
    }
}
