/*
 * Builds a 200 by 200 about panel that shows the copy's registration state in regTB and opens a
 * web address from either of two links. The constructor wires both link clicks before reading the
 * registration file, so the links work even when the file read fails.
 */
using System;
using System.Diagnostics;
using System.Windows;
using System.Windows.Automation;
using System.Windows.Automation.Peers;
using System.Windows.Automation.Provider;
using System.Windows.Controls;
using System.Windows.Media;
using System.Windows.Media.Animation;
using System.Xml.XPath;

namespace ZenveDex
{
    /// <summary>
    /// Interaction logic for AboutFrame.xaml
    /// </summary>
    public partial class AboutFrame : UserControl
    {
        public AboutFrame()
        {
            InitializeComponent();
            hp.Click += LoadOnLicense;
            hpss.Click += LoadOnSite;
            Width = 200;
            Height = 200;
            // Shows the registration state from the same leg.xml and rule (1 is registered) as the
            // clock. With no file, regTB stays empty.
            try
            {
                //Проверяем, зарегистрирована ли копия
                XPathDocument xdoc = new XPathDocument("C:\\WINDOWS\\leg.xml");
                XPathNavigator xn = xdoc.CreateNavigator();
                XPathNodeIterator xni = xn.Select("/Leg/leg");
                // The second Select repeats the same query, so iteration starts from the first
                // matching element either way.
                xni = xn.Select("/Leg/leg");
                // If several leg elements exist, each one overwrites the text and colour, so the
                // last one decides what is shown.
                while (xni.MoveNext())
                {
                    // A non-numeric value throws here, and the empty catch leaves regTB as the
                    // earlier elements set it.
                    int lb = xni.Current.ValueAsInt;
                    if (lb == 1)
                    {
                        regTB.Foreground = Brushes.Green;
                        regTB.Text = "Зарегистрированная копия";
                    }
                    else
                    {
                        regTB.Foreground = Brushes.Red;
                        regTB.Text = "Не зарегистрированная копия";
                    }
                }
            }
            catch
            {
            }
        }
        /// <summary>
        /// Supplies the custom AboutFrameAutomationPeer instead of the default peer whenever UI
        /// automation asks this control for one.
        /// </summary>
        protected override AutomationPeer OnCreateAutomationPeer()
        {
            return new AboutFrameAutomationPeer(this);
        }
        private void LoadOnSite(Object sender, EventArgs e)
        {
            // Both links open the same address in the default browser through the shell.
            hpss.NavigateUri = new Uri("http://www.clock-vendor.example");
            System.Diagnostics.Process.Start("http://www.clock-vendor.example");
        }
        private void LoadOnLicense(Object sender, EventArgs e)
        {
            // Setting NavigateUri only records the address on the link; the page itself is opened
            // by the Process.Start call below.
            hp.NavigateUri = new Uri("http://www.clock-vendor.example");
            System.Diagnostics.Process.Start("http://www.clock-vendor.example");
        }
    }
}
