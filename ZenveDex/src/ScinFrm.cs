/*
 * User control whose constructor only loads its XAML layout; it defines no other logic.
 */
using System.Windows;
using System.Windows.Controls;
using System.Windows.Media.Animation;

namespace ZenveDex
{
    /// <summary>
    /// Interaction logic for ScinFrm.xaml
    /// </summary>
    public partial class ScinFrm : UserControl
    {
        public ScinFrm()
        {
            InitializeComponent();
        }
    }
}
