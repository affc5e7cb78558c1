using System.Windows;
using System.Windows.Controls;

namespace ZenveDex
{
    /// <summary>
    /// Interaction logic for OpenOrCloseMenu.xaml
    /// </summary>
    public partial class OpenOrCloseMenu : UserControl
    {
        /// <summary>
        /// Only loads its markup; the class itself holds no logic.
        /// </summary>
        public OpenOrCloseMenu()
        {
            InitializeComponent();
        }
    }
}
