/*
 * User control used as one icon of the hover menu; the second constructor scales it the same on
 * both axes, e.g. scl 0.5 draws it at half size.
 */
using System.Windows;
using System.Windows.Controls;
using System.Windows.Media;

namespace ZenveDex
{
    /// <summary>
    /// Interaction logic for RegIcn.xaml
    /// </summary>
    public partial class RegIcn : UserControl
    {
        public RegIcn()
        {
            InitializeComponent();
        }
        public RegIcn(double scl)
        {
            InitializeComponent();
            // Solnebex builds this icon with the first constructor and sets its RenderTransform
            // itself.
            RenderTransform = new ScaleTransform(scl,scl);
        }
    }
}
