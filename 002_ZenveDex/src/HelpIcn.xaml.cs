using System.Windows;
using System.Windows.Controls;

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
    }
}
