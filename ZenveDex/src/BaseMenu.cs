/*
 * Hosts a settings window with five pages, sScin, sAlrm, sHlp, sReg and sAbout, and the Present
 * methods show one of them at a time. Moving a colour slider rebuilds a colour, previews it and
 * rewrites SolnebexColor.xml at once. The alarm button saves hour, minute, volume and sound path
 * to AlarmSet.xml, which Solnebex reads again after this window closes. Other windows subscribe to
 * EvntA: ScinOnLoad raises it with gsA 1, and OnTimerMethodN1 forwards a caller's value. Mode 0 in
 * the constructor opens the sScin page; any other mode leaves the page choice to the caller.
 */
using System;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Media;
using System.Xml.XPath;
using System.Xml;

namespace ZenveDex
{
    public partial class BaseMenu : Window
    {
        /// <summary>
        /// Last colour chosen, rebuilt from the three sliders on every change.
        /// </summary>
        private Color clr;
        //Класс события чтобы наше окно базового меню <<знало>> куда отправлять информацию о запуске подменю Styler иначе никак не получится связать окно Solnebex.cs и BaseMenu.cs
        public class NewEventArg : EventArgs
        {
            /// <summary>
            /// Solnebex treats 0 as a request to reload skin settings and any other value as a
            /// request to close its Styler window.
            /// </summary>
            public int gsA { get; set; }
        }
        public event EventHandler<NewEventArg> EvntA;
        //Виртуалный метод для вызова события
        public virtual void OnTimerMethodN1(NewEventArg e)
        {
            // Copy to a temporary variable to be thread-safe.
            EventHandler<NewEventArg> evntE = EvntA;
            // Subscribers get a fresh argument object with only gsA copied, never the caller's own
            // instance.
            if (evntE != null)
                evntE(this, new NewEventArg() { gsA = e.gsA });
        }
        //Конструктор
        public BaseMenu(int i)
        {
            InitializeComponent();
            // Any other value leaves the pages as the markup sets them, so callers such as
            // AlarmOnLoad call the matching Present method right after construction.
            if (i == 0)
            {
                ScinPresent();
            }

        }

        //Функции выбора цвета и сохранения его
        private void ColorOfRowOnChangedValue(object sender, RoutedPropertyChangedEventArgs<double> e)
        {
            ColorAssig();
        }
        /// <summary>
        /// Updates the preview and overwrites SolnebexColor.xml on every slider movement, so the
        /// last value is kept.
        /// </summary>
        private void ColorAssig()
        {
            // The casts truncate toward zero, so a slider at 127.9 gives a channel value of 127.
            clr = Color.FromRgb((byte)redCs.Val, (byte)greenCs.Val, (byte)bluCs.Val);
            cPrev.Background = new SolidColorBrush(clr);
            // Запись цвета окна в xml
            byte r = (byte)redCs.Val;
            byte g = (byte)greenCs.Val;
            byte b = (byte)bluCs.Val;
            XmlWriterSettings ws = new XmlWriterSettings();
            ws.Indent = true;
            ws.NewLineOnAttributes = true;
            // The relative name resolves against the current working directory, and each call
            // replaces the whole file.
            XmlWriter writer = XmlWriter.Create("SolnebexColor.xml", ws);
            writer.WriteStartDocument();
            writer.WriteStartElement("Color");
            writer.WriteElementString("Red", r.ToString());
            writer.WriteElementString("Green", g.ToString());
            writer.WriteElementString("Blue", b.ToString());
            writer.WriteEndElement();
            writer.WriteEndDocument();
            writer.Flush();
            writer.Close();
        }

        //Функции для обработки событий иконок
        private void MoonOnMD(object sender, RoutedEventArgs e)
        {
            // DragMove needs the left mouse button to be held down, so this handler only works
            // when it is attached to a left-button press.
            this.DragMove();
        }
        private void CrossOnMD(object sender, RoutedEventArgs e)
        {
            Close();
        }
        private void RowSecOnVal(object sender, RoutedPropertyChangedEventArgs<double> e)
        {
        }
        private void NumbOnChange(object sender, RoutedPropertyChangedEventArgs<double> e)
        {
        }

        //функиця тригера для обработки события в окне Solnebex.cs
        private void ScinOnLoad(object sender, RoutedEventArgs e)
        {
            // The value 1 makes Solnebex close its open Styler window; unlike OnTimerMethodN1,
            // this raises the event directly with a fixed value.
            int gsValue = 1;
            if (EvntA != null)
                EvntA(this, new NewEventArg() { gsA = gsValue });
        }

        //Функции обработки событий иконок
        private void Skn_MouseDown(object sender, RoutedEventArgs e)
        {
            ScinPresent();
        }

        /// <summary>
        /// Each Present method shows exactly one page and hides the tab for that page, leaving the
        /// other four tabs visible.
        /// </summary>
        private void ScinPresent()
        {
            sAlrm.Visibility = Visibility.Hidden;
            sHlp.Visibility = Visibility.Hidden;
            sReg.Visibility = Visibility.Hidden;
            sAbout.Visibility = Visibility.Hidden;
            sScin.Visibility = Visibility.Visible;
            Skn.Visibility = Visibility.Hidden;
            Alrm.Visibility = Visibility.Visible;
            Hlp.Visibility = Visibility.Visible;
            Reg.Visibility = Visibility.Visible;
            About.Visibility = Visibility.Visible;
        }

        private void Alrm_MouseDown(object sender, RoutedEventArgs e)
        {
            AlarmPresent();
        }

        /// <summary>
        /// Public so that a caller which constructs the menu with a non-zero mode can pick this
        /// page afterwards.
        /// </summary>
        public void AlarmPresent()
        {
            sScin.Visibility = Visibility.Hidden;
            sHlp.Visibility = Visibility.Hidden;
            sReg.Visibility = Visibility.Hidden;
            sAbout.Visibility = Visibility.Hidden;
            sAlrm.Visibility = Visibility.Visible;
            Skn.Visibility = Visibility.Visible;
            Alrm.Visibility = Visibility.Hidden;
            Hlp.Visibility = Visibility.Visible;
            Reg.Visibility = Visibility.Visible;
            About.Visibility = Visibility.Visible;
        }

        private void Help_MouseDown(object sender, RoutedEventArgs e)
        {
            HelpPresent();
        }

        public void HelpPresent()
        {
            sScin.Visibility = Visibility.Hidden;
            sAlrm.Visibility = Visibility.Hidden;
            sReg.Visibility = Visibility.Hidden;
            sAbout.Visibility = Visibility.Hidden;
            sHlp.Visibility = Visibility.Visible;
            Skn.Visibility = Visibility.Visible;
            Alrm.Visibility = Visibility.Visible;
            Hlp.Visibility = Visibility.Hidden;
            Reg.Visibility = Visibility.Visible;
            About.Visibility = Visibility.Visible;
        }

        private void Reg_MouseDown(object sender, RoutedEventArgs e)
        {
            RegPresent();
        }

        public void RegPresent()
        {
            sScin.Visibility = Visibility.Hidden;
            sAlrm.Visibility = Visibility.Hidden;
            sHlp.Visibility = Visibility.Hidden;
            sAbout.Visibility = Visibility.Hidden;
            sReg.Visibility = Visibility.Visible;
            Skn.Visibility = Visibility.Visible;
            Alrm.Visibility = Visibility.Visible;
            Hlp.Visibility = Visibility.Visible;
            Reg.Visibility = Visibility.Hidden;
            About.Visibility = Visibility.Visible;
        }

        private void About_MouseDown(object sender, RoutedEventArgs e)
        {
            AboutPresent();
        }

        public void AboutPresent()
        {
            sScin.Visibility = Visibility.Hidden;
            sAlrm.Visibility = Visibility.Hidden;
            sHlp.Visibility = Visibility.Hidden;
            sReg.Visibility = Visibility.Hidden;
            sAbout.Visibility = Visibility.Visible;
            Skn.Visibility = Visibility.Visible;
            Alrm.Visibility = Visibility.Visible;
            Hlp.Visibility = Visibility.Visible;
            Reg.Visibility = Visibility.Visible;
            About.Visibility = Visibility.Hidden;
        }

        //Функция сохранения настроек будильника
        private void AlarmOnMouse(object sender, RoutedEventArgs e)
        {
            // Slider values are kept as doubles here; Solnebex later reads Hor, Min and Vol back
            // with ValueAsInt.
            double alarmHour = alH.Val;
            double alarmMinute = alM.Val;
            double alarmVol = flVol.Val;
            Uri strP = sng.Pth;
            XmlWriterSettings xs = new XmlWriterSettings();
            xs.Indent = true;
            xs.NewLineOnAttributes = true;
            // Overwrites AlarmSet.xml whole; Solnebex reads it again on its next timer tick after
            // this menu has closed.
            XmlWriter writer = XmlWriter.Create("AlarmSet.xml", xs);
            writer.WriteStartDocument();
            writer.WriteStartElement("Alarm");
            // ToString uses the current culture, so a whole value such as 7 is written as 7, while
            // a fractional value cannot be read back as an int and stops Solnebex's reading at
            // that element.
            writer.WriteElementString("Hor",alarmHour.ToString());
            writer.WriteElementString("Min", alarmMinute.ToString());
            writer.WriteElementString("Vol",alarmVol.ToString());
            // With no sound chosen, strP is null and Pth is written empty.
            writer.WriteElementString("Pth", Convert.ToString(strP));
            writer.WriteEndElement();
            writer.WriteEndDocument();
            writer.Flush();
            writer.Close();
        }
    }
}
