/*
 * A fixed-size 70 by 35 menu item with a 5-unit margin; gsTxt writes the same label to namePunct
 * and namePunctSh.
 */
using System.Windows.Controls;
using System.Windows.Media;

namespace ZenveDex
{
    /// <summary>
    /// Логика взаимодействия для punctmenu.xaml
    /// </summary>
    public partial class PunctMenu : UserControl
    {
        public PunctMenu()
        {
            InitializeComponent();
            this.Width = 70;
            this.Height = 35;
            this.Margin = new System.Windows.Thickness(5);
        }

        public string gsTxt
        { set { namePunct.Text = value; namePunctSh.Text = value;} }

        /// <summary>
        /// Recolours only namePunct, so namePunctSh keeps its own colour; BaseMenu uses this to
        /// mark the selected item.
        /// </summary>
        public Brush gsBr
        { set { namePunct.Foreground = value; } }

    }
}
