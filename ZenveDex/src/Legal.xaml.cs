/*
 * Constructing this control writes C:\WINDOWS\leg.xml with a Leg root holding one leg element set
 * to stop, which is 1; Solnebex.LegalSetting reads that value at start and treats 1 as registered.
 */
using System.Windows;
using System.Windows.Controls;
using System.Xml;

namespace ZenveDex
{
    /// <summary>
    /// Interaction logic for Legal.xaml
    /// </summary>
    public partial class Legal : UserControl
    {

        int stop = 1;
        public Legal()
        {
            InitializeComponent();
            // Легализация копии 
            XmlWriterSettings ws = new XmlWriterSettings();
            ws.Indent = true;
            ws.NewLineOnAttributes = true;
            // XmlWriter.Create replaces any existing file, and the constructor does not catch a
            // failure to write there.
            XmlWriter writer = XmlWriter.Create("C:\\WINDOWS\\leg.xml", ws);
            writer.WriteStartDocument();
            writer.WriteStartElement("Leg");
            writer.WriteElementString("leg", stop.ToString());
            writer.WriteEndElement();
            writer.WriteEndDocument();
            writer.Flush();
            writer.Close();
        }
    }
}
