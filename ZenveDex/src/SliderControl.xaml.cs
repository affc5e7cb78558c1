using System.Windows;
using System.Windows.Controls;

namespace ZenveDex
{
    /// <summary>
    /// Interaction logic for SliderControl.xaml
    /// </summary>
    public partial class SliderControl : UserControl
    {
        public event ValChangeHandler OnValChangedEvent;
        public event ValueChangedEventHandler OnSldValueChangedEvent;

        public SliderControl()
        {
            InitializeComponent();
        }

        //Функции тригерры обработки ивентов в родительского класса для проброса событий
        private void Sld_PreviewMouseUp(object sender, RoutedEventArgs e)
        {
            if (OnValChangedEvent != null)
            {
                OnValChangedEvent(this, e);
            }
        }
        private void Sld_ValueChanged(object sender, RoutedPropertyChangedEventArgs<double> e)
        {
            if (OnSldValueChangedEvent != null)
            {
                OnSldValueChangedEvent(this, e);
            }
        }
        //Функци обработки ивентов дочернего класса обработка корутировки значения слайдера
        public void InfOnSldValueChanged(object sender, RoutedPropertyChangedEventArgs<double> e)
        {
            inf.Text = sld.Value.ToString();    
        }
    }
}
