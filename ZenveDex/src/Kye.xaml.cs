/*
 * Sets up a small always-on-top window kept off the taskbar, with a borderless text box kodBx that
 * takes at most eight typed characters.
 */
using System.Windows;
using System.Windows.Controls;
using Microsoft.Win32;

namespace ZenveDex
{
    /// <summary>
    /// Логика взаимодействия для Kye.xaml
    /// </summary>
    public partial class Kye : Window
    {
        public Kye()
        {
            InitializeComponent();
            Topmost = true;
            ShowInTaskbar = false;
            kodBx.BorderThickness = new Thickness(0);
            kodBx.MaxLength = 8 ;
        }

        
    }
}
