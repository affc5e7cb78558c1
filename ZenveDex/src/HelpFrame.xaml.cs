/*
 * Shows a help panel of fixed size, 200 by 200, whose hyperlink opens a web page when clicked.
 */
using System;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using System.Diagnostics;

namespace ZenveDex {
    /// Help frame

    public partial class HelpFrame : UserControl {
        public HelpFrame() {
            InitializeComponent();
            hp.Click += new RoutedEventHandler(LoadOnSite);

            this.Width = 200;
            this.Height = 200;
        }

        //Load from link in HelpFrame.xaml
        private void LoadOnSite(object sender, EventArgs e) {
            // The address is set on the link and also passed to Process.Start, which hands it to
            // the system's default handler.
            hp.NavigateUri = new Uri("http://www.clock-maker.example");
            Process.Start("http://www.clock-maker.example");
        }
    }
}
