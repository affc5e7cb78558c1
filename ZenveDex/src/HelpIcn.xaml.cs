/*
 * A user control loaded from its markup, with an optional constructor that scales it evenly on
 * both axes.
 */
using System.Windows;
using System.Windows.Controls;
using System.Windows.Media;

namespace ZenveDex
{
    /// <summary>
    /// Interaction logic for HelpIcn.xaml
    /// </summary>
    public partial class HelpIcn : UserControl
    {
        public HelpIcn()
        {
            InitializeComponent();
        }

        public HelpIcn(double scl)
        {
            InitializeComponent();
            // RenderTransform scales only the drawing, so layout still reserves the unscaled size;
            // 0.5 halves it visually.
            RenderTransform = new ScaleTransform(scl, scl);
        }
    }
}
