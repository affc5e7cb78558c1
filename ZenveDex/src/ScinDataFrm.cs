/*
 * User control whose constructor only loads its XAML layout.
 */
using System.Windows;
using System.Windows.Controls;
using System.Windows.Media.Animation;

namespace ZenveDex
{
    public partial class ScinDataFrm : UserControl
    {
        public ScinDataFrm()
        {
            InitializeComponent();
        }
    }
}
