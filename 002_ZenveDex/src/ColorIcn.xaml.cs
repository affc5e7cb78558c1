using System.Windows;
using System.Windows.Controls;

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
    }
}
