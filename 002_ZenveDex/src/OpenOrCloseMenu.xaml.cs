using System.Windows;
using System.Windows.Controls;

namespace ZenveDex
{
    /// <summary>
    /// Interaction logic for OpenOrCloseMenu.xaml
    /// </summary>
    public partial class OpenOrCloseMenu : UserControl
    {
        public OpenOrCloseMenu()
        {
            InitializeComponent();
        }
    }
}
