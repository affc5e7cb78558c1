using System.Windows;
using System.Windows.Controls;

namespace ZenveDex
{
    /// <summary>
    /// Interaction logic for AlarmIcn.xaml
    /// </summary>
    public partial class AlarmIcn : UserControl
    {
        public AlarmIcn()
        {
            InitializeComponent();
        }
    }
}
