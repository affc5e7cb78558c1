/*
 * Builds a 200-by-200 registration panel. On construction it reads a flag from an XML file to
 * choose between a registered and an unregistered display. After that, each edit of the code box
 * compares the text with a fixed code and updates the status label in green or red. Clicking the
 * hyperlink opens the vendor site in the default browser.
 */
using System;
using System.Windows;
using System.Windows.Controls;
using System.IO;
using System.Xml;
using System.Xml.XPath;
using System.Diagnostics;

namespace ZenveDex
{
    public partial class RgFrame : System.Windows.Controls.UserControl
    {
        /// <summary>
        /// Set true by LegalSetting when any /Leg/leg element holds the integer 1. It stays false
        /// otherwise, including when the file cannot be read.
        /// </summary>
        bool isLegal = false;
        private readonly string str = "XXXXXXXX";
        public RgFrame()
        {
            InitializeComponent();
            Width = 200;
            Height = 200;

            // Must run before the check below, which reads isLegal.
            LegalSetting();
            hp.Click += LoadOnSite;

            if (isLegal == true)
            {
                kodBx.IsReadOnly = true;
                kodBx.MaxLength = 20;
                kodBx.Text = "Регистрация успешна";
                legalBx.Foreground = System.Windows.Media.Brushes.Green;
                legalBx.Text = "Код принят!";
            }
            else
            {
                legalBx.Foreground = System.Windows.Media.Brushes.Red;
                legalBx.Text = "Код не принят!";
            }
            // Runs in both cases, so the box ends with MaxLength 8 even after the registered
            // branch set 20.
            kodBx.BorderThickness = new Thickness(0);
            kodBx.MaxLength = 8;
            kodBx.TextChanged += TextOnChanged;

        }

        private void LoadOnSite(object sender, EventArgs e)
        {
            hp.NavigateUri = new Uri("http://www.vendor.example");
            Process.Start("http://www.vendor.example");

        }

        private void TextOnChanged(object sender, EventArgs e)
        {
            // The comparison is exact and case-sensitive, so only this eight-character text turns
            // the label green.
            if (kodBx.Text == str)
            {
                legalBx.Foreground = System.Windows.Media.Brushes.Green;
                legalBx.Text = "Код принят!";
                Legal lgl = new Legal();
            }
            else
            {
                legalBx.Foreground = System.Windows.Media.Brushes.Red;
                legalBx.Text = "Код не верен!";
            }
        }

        void LegalSetting()
        {
            try
            {
                XPathDocument xmldoc;
                // With DTDs ignored and no resolver, external entities are not fetched while
                // parsing.
                XmlReaderSettings settings = new XmlReaderSettings { DtdProcessing = DtdProcessing.Ignore, XmlResolver = null };
                using (XmlReader reader = XmlReader.Create(@"C:\WINDOWS\leg.xml", settings))
                {
                    xmldoc = new XPathDocument(reader);
                }
                XPathNavigator nav = xmldoc.CreateNavigator();
                XPathNodeIterator it = nav.Select(@"/Leg/leg");
                it = nav.Select(@"/Leg/leg");
                while (it.MoveNext())
                {
                    // ValueAsInt throws on text that is not an integer, and the catch below then
                    // ends the scan with isLegal as set so far.
                    int z = it.Current.ValueAsInt;
                    if (z == 1)
                    {
                        isLegal = true;
                    }
                }
            }
            catch
            {
                // A missing file, malformed XML or bad value is swallowed, so the panel shows the
                // unregistered state.
                ;
            }
        }


    }
}
