/*
 * Displays an alarm icon defined in markup, with optional uniform scaling.
 */
using System.Windows;
using System.Windows.Controls;
using System.Windows.Media;

namespace ZenveDex {
    public partial class AlarmIcn : UserControl {
        public AlarmIcn() {
            InitializeComponent();
        }
        /// <summary>
        /// Scales both axes by scl.
        /// </summary>
        public AlarmIcn(double scl) {
            InitializeComponent();
            RenderTransform = new ScaleTransform(scl, scl);
        }
    }
}
