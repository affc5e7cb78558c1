using System.Windows;
using System.Windows.Controls;
using System.Windows.Media.Animation;
using Microsoft.Win32;

namespace ZenveDex
{
    /// <summary>
    /// Логика взаимодействия для OpenOrCloseMenu.xaml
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
