using System.Windows;
using System.Windows.Controls;

namespace ZenveDex
{
    /// <summary>
    /// Interaction logic for ScinIcn.xaml
    /// </summary>
    public partial class ScinIcn : UserControl
    {
        public ScinIcn()
        {
            InitializeComponent();
            
        }
    }
}
