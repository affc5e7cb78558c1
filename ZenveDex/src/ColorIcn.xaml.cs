/*
 * Defines a user control for a color icon that can be built at its natural size or uniformly
 * scaled by a given factor.
 */
using System.Windows;
using System.Windows.Controls;
using System.Windows.Media;

namespace ZenveDex
{
    /// <summary>
    /// Interaction logic for ColorIcn.xaml
    /// </summary>
    public partial class ColorIcn : UserControl
    {
        public ColorIcn()
        {
            InitializeComponent();
        }

        /// <summary>
        /// The same factor on both axes keeps the aspect ratio, so 0.5 draws the icon at half size.
        /// </summary>
        public ColorIcn(double scl)
        {
            InitializeComponent();
            RenderTransform = new ScaleTransform(scl, scl);
        }
    }
}
