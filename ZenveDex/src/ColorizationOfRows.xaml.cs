/*
 * Declares the two delegate types that SliderControl uses to pass its slider events on, and the
 * code-behind of a user control whose constructor only loads its XAML.
 */
using System.Windows;
using System.Windows.Controls;

namespace ZenveDex
{
    public delegate void ValChangeHandler(object sender, RoutedEventArgs e);
    public delegate void ValueChangedEventHandler(object sender, RoutedPropertyChangedEventArgs<double> e);
    /// <summary>
    /// Interaction logic for ColorizationOfRows.xaml
    /// </summary>
    public partial class ColorizationOfRows : UserControl
    {
        public ColorizationOfRows()
        {
            InitializeComponent();
        }

    }
}
