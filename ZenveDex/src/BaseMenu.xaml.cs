/*
 * Hosts a menu window with five items held in a fixed array. Choosing an item, by click or through
 * a public ...Present method, clears the left panel and, for most items, adds that item's frame.
 * It then raises EvntA with the item's enum value, sets the caption and recolours the items so
 * only the chosen one is Goldenrod. Array indexes and punctEm values are the same numbers, so
 * their orders must match. Only the int constructor fills the array and wires the close button,
 * the title bar drag and the item clicks, while gsInt and gsBrush work as a pair to highlight an
 * item from outside.
 */
using System;
using System.Windows;
using System.Windows.Media;
using Microsoft.Win32;


namespace ZenveDex
{
    /// <summary>
    /// Логика взаимодействия для Base.xaml
    /// </summary>
    public partial class BaseMenu : Window
    {
        /// <summary>
        /// Carries the chosen menu item to EvntA subscribers both as its numeric value (gsA) and as
        /// its name (gsStr); for example AlarmEm gives 1 and "AlarmEm".
        /// </summary>
        public class NewEventArg : EventArgs
        {
            int isA;
            string str;

            public NewEventArg(punctEm a)
            {
                isA = (int)a;
                str = a.ToString();
            }
            public string gsStr
            {
                get { return str; }
            }
            public int gsA
            {
                get { return isA; }
            }
        }

        /// <summary>
        /// Values 0 to 4 follow the order of arPm in the int constructor, so ScinEm matches
        /// scnPunct at index 0 and AboutEm matches abtPunct at index 4.
        /// </summary>
        public enum punctEm:int
        {
            ScinEm,
            AlarmEm,
            HelpEm,
            RegEm,
            AboutEm
        }

        public event EventHandler<NewEventArg> EvntA;

        public void OnEvnt(NewEventArg e)
        {
            // The null check makes raising with no subscribers do nothing; handlers run
            // synchronously before OnEvnt returns.
            if(EvntA != null) EvntA(this, e);
        }

        /// <summary>
        /// This constructor leaves arPm null and attaches no handlers, so the highlighting methods
        /// and item clicks depend on the int overload.
        /// </summary>
        public BaseMenu()
        {
            InitializeComponent();
        }        

        PunctMenu[] arPm;
        int pi;

        /// <summary>
        /// i picks the item shown as selected at start.
        /// </summary>
        public BaseMenu(int i)
        {
            InitializeComponent();
            arPm = new PunctMenu[5];
            arPm[0] = scnPunct;
            arPm[1] = alrmPunct;
            arPm[2] = hlpPunct;
            arPm[3] = regPunct;
            arPm[4] = abtPunct;
            // Runs only after arPm is filled, because PunctSineSet walks the array.
            PunctSineSet(i);
            closeButton.MouseLeftButtonDown += CloseOnBaseMenu;
            closeButton.MouseEnter += ColoredEOnCloseButton;
            closeButton.MouseLeave += ColoredLOnCloseButton;
            bar.MouseLeftButtonDown += BaseMenuOnMove;
            scnPunct.MouseLeftButtonDown += ScnOnDown;
            alrmPunct.MouseLeftButtonDown += AlrmOnDown;
            hlpPunct.MouseLeftButtonDown += HlpOnDown;
            regPunct.MouseLeftButtonDown += RegOnDown;
            abtPunct.MouseLeftButtonDown += AbtOnDown;
        }

        /// <summary>
        /// Colours item a Goldenrod when a equals i and every other item MidnightBlue; with i = 2
        /// only hlpPunct is highlighted, and an i outside 0 to 4 leaves all five MidnightBlue.
        /// </summary>
        void PunctSineSet(int i)
        {
            for (int a = 0; a < arPm.Length; a++)
            {
                if (i == a) arPm[a].gsBr = Brushes.Goldenrod;
                else arPm[a].gsBr = Brushes.MidnightBlue;
            }
        }

        void LightPunct()
        {
            foreach(PunctMenu pm in arPm)
            {
                pm.gsBr = Brushes.MidnightBlue;
            }
        }

        /// <summary>
        /// Resets every item and then highlights the item at index pi; br is not read, so the
        /// highlight is Goldenrod whatever brush is passed.
        /// </summary>
        void LightPunct(Brush br, int pi)
        {
            foreach (PunctMenu pm in arPm)
            {
                pm.gsBr = Brushes.MidnightBlue;
            }
            PunctSineSet(pi);
        }

        /// <summary>
        /// Only stores the index; nothing changes on screen until gsBrush is set, so set gsInt
        /// first.
        /// </summary>
        public int gsInt
        {
            set { pi = value; }
        }
        public Brush gsBrush
        {
            // Highlights the index last stored through gsInt, which is 0 if it was never set.
            set { LightPunct(value, pi); }
        }

        //==========Close====================
        void ColoredEOnCloseButton(object sender, EventArgs e)
        {
            // Alpha 100 out of 255 makes the hover tint semi-transparent.
            closebr.GradientStops[0].Color = Color.FromArgb(100, 255, 240, 240);
            this.closeClrPth.StrokeThickness = 1.5;
            this.closeClrPth.Stroke = Brushes.Yellow;
        }

        void ColoredLOnCloseButton(object sender, EventArgs e)
        {
            // The leave handler puts back the stroke and the gradient stop's colour.
            closebr.GradientStops[0].Color = Colors.Transparent;
            SolidColorBrush clrCrs = new SolidColorBrush(Color.FromArgb(255, 58, 58, 91));
            this.closeClrPth.StrokeThickness = 1.41;
            this.closeClrPth.Stroke = clrCrs;
        }

        void CloseOnBaseMenu(object sender, EventArgs e)
        {
            this.Close();
        }

        //============Move====================
        void BaseMenuOnMove(object sender, EventArgs e)
        {
            // DragMove needs the left button to be held, which is why it is attached to the bar's
            // MouseLeftButtonDown.
            DragMove();
        }

        //============1-click==================

        void ScnOnDown(object sender, EventArgs e)
        {
            //------------Panel_items---------
            lftPanel.Children.Clear();
            // EvntA subscribers run here, before the caption and colours below are set, so those
            // lines overwrite any caption a subscriber sets through gsTxt.
            AllEvent(punctEm.ScinEm);
            selectTxt.Text = "Скин";
            selectTxt.Foreground = Brushes.MidnightBlue;
            // Resetting all items before colouring the clicked one keeps exactly one item
            // Goldenrod.
            LightPunct();
            scnPunct.gsBr = Brushes.Goldenrod;
        }

        void AlrmOnDown(object sender, EventArgs e)
        {
            //------------Panel_items---------
            lftPanel.Children.Clear();
            lftPanel.Children.Add(new AlarmFrame());
            AllEvent(punctEm.AlarmEm);
            selectTxt.Text = "Будильник";
            selectTxt.Foreground = Brushes.MidnightBlue;
            LightPunct();
            alrmPunct.gsBr = Brushes.Goldenrod;
        }

        void HlpOnDown(object sender, EventArgs e)
        {
            //------------Panel_items---------
            lftPanel.Children.Clear();
            lftPanel.Children.Add(new HelpFrame());
            AllEvent(punctEm.HelpEm);
            selectTxt.Text = "Справка";
            selectTxt.Foreground = Brushes.MidnightBlue;
            LightPunct();
            hlpPunct.gsBr = Brushes.Goldenrod;
        }

        void RegOnDown(object sender, EventArgs e)
        {
            //------------Panel_items---------
            lftPanel.Children.Clear();
            lftPanel.Children.Add(new RgFrame());
            AllEvent(punctEm.RegEm);
            selectTxt.Text = "Регистрация";
            selectTxt.Foreground = Brushes.MidnightBlue;
            LightPunct();
            regPunct.gsBr = Brushes.Goldenrod;
        }

        void AbtOnDown(object sender, EventArgs e)
        {
            //------------Panel_items---------
            lftPanel.Children.Clear();
            lftPanel.Children.Add(new AboutFrame());
            AllEvent(punctEm.AboutEm);
            selectTxt.Text = "О программе";
            selectTxt.Foreground = Brushes.MidnightBlue;
            LightPunct();
            abtPunct.gsBr = Brushes.Goldenrod;
        }

        /// <summary>
        /// Does the same as the alarm item's click handler so code outside the window can select an
        /// item; each ...Present method mirrors its handler this way and also raises EvntA.
        /// </summary>
        public void AlarmPresent()
        {
            lftPanel.Children.Clear();
            lftPanel.Children.Add(new AlarmFrame());
            AllEvent(punctEm.AlarmEm);
            selectTxt.Text = "Будильник";
            selectTxt.Foreground = Brushes.MidnightBlue;
            LightPunct();
            alrmPunct.gsBr = Brushes.Goldenrod;
        }

        public void HelpPresent()
        {
            lftPanel.Children.Clear();
            lftPanel.Children.Add(new HelpFrame());
            AllEvent(punctEm.HelpEm);
            selectTxt.Text = "Справка";
            selectTxt.Foreground = Brushes.MidnightBlue;
            LightPunct();
            hlpPunct.gsBr = Brushes.Goldenrod;
        }

        public void RegPresent()
        {
            lftPanel.Children.Clear();
            lftPanel.Children.Add(new RgFrame());
            AllEvent(punctEm.RegEm);
            selectTxt.Text = "Регистрация";
            selectTxt.Foreground = Brushes.MidnightBlue;
            LightPunct();
            regPunct.gsBr = Brushes.Goldenrod;
        }

        public void AboutPresent()
        {
            lftPanel.Children.Clear();
            lftPanel.Children.Add(new AboutFrame());
            AllEvent(punctEm.AboutEm);
            selectTxt.Text = "О программе";
            selectTxt.Foreground = Brushes.MidnightBlue;
            LightPunct();
            abtPunct.gsBr = Brushes.Goldenrod;
        }

        void AllEvent(punctEm a)
        {
            NewEventArg arg = new NewEventArg(a);
            OnEvnt(arg);
        }

        /// <summary>
        /// Sets the caption without touching the panel, the item colours or EvntA.
        /// </summary>
        public string gsTxt
        {
            set
            {
                this.selectTxt.Text = value;
                this.selectTxt.Foreground = Brushes.MidnightBlue;
            }
        }
    }
}
