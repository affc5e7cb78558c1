/*
 * An icon control whose double constructor scales it by scl on both axes; a RenderTransform
 * changes how it is drawn but not the size used in layout.
 */
using System.Windows;
using System.Windows.Controls;
using System.Windows.Media;

namespace ZenveDex
{
    /// <summary>
    /// Логика взаимодействия для ScinIcn.xaml
    /// </summary>
    public partial class ScinIcn : UserControl
    {
        public ScinIcn()
        {
            InitializeComponent();
        }

        public ScinIcn(double scl)
        {
            InitializeComponent();
            this.RenderTransform = new ScaleTransform(scl,scl);
        }

        
    }
}
