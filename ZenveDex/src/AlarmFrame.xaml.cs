/*
 * Implements an alarm-setting panel: four digit indicators take an HH:MM time from a click on the
 * clock and then key presses, a slider sets playback volume and lights a row of speaker rays, and
 * a file dialog picks an mp3 or wav sound. The hour, minute, volume (as tenths) and sound path are
 * kept in AlarmSet.xml. The constructor loads that file before it attaches any event handler, and
 * both the set and reset buttons write the file back. One MediaPlayer is shared by the preview
 * toggle and the volume slider, and it is closed when the control unloads.
 */
using System;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;
using System.Windows.Media;
using System.Windows.Shapes;
using System.Xml.XPath;
using System.Media;
using Microsoft.Win32;
using System.IO;
using System.Windows.Threading;

namespace ZenveDex {
    /// Alarm frame

    public partial class AlarmFrame : UserControl {
        ///Declarations of basic variables
        OpenFileDialog dlg;
        /// <summary>
        /// Location of the sound passed to MediaPlayer.Open; it is set from the dialog or from the
        /// saved Pth value.
        /// </summary>
        Uri pthSnd;
        /// <summary>
        /// One player serves both the preview toggle and volume changes, so moving the slider
        /// changes the loudness of a sound that is already playing.
        /// </summary>
        MediaPlayer mp;
        /// <summary>
        /// The four digit indicators in order: hour tens, hour units, minute tens, minute units.
        /// KeyMeOnIndicators and the reset loops rely on this order.
        /// </summary>
        Indicator[] arind;

        /// <summary>
        /// Shows the volume next to the slider; it is created in code rather than markup and placed
        /// by a translate transform.
        /// </summary>
        System.Windows.Controls.Label lbvol;
        /// <summary>
        /// Path string written as Pth on save; pthSnd is built from the same value.
        /// </summary>
        string sndFile;
        /// <summary>
        /// Slider value at the previous change, used to tell whether the volume went up or down.
        /// </summary>
        double lastVol;
        /// <summary>
        /// Digit of the last key press, taken as the key's offset from D0; keys other than D0 to D9
        /// give values outside 0 to 9.
        /// </summary>
        int num;
        /// <summary>
        /// Hour and minute from the last set, or -1 each after a reset; saved as Hor and Min.
        /// </summary>
        int hor;
        int min;
        /// <summary>
        /// Runs from 0 to 4; at 4 all digits are entered and the next key clears them.
        /// </summary>
        int b; //index of the indicator being entered
        /// <summary>
        /// True when the hour tens digit is 2, which holds the hour units digit to 0 to 3.
        /// </summary>
        bool isBigger2;
        bool isDin = false; //clicked - changed Din-Dout(see in function:DinOnDown)
        bool isUpDown; //state measure volume - up down
        bool isPrim; //method was started

        public AlarmFrame() {
            InitializeComponent();

            // The label, the indicator array and the player are created before ReadSettingAlarm,
            // because that method writes to all three.
            lbvol = new Label();
            lbvol.Content = "";
            mom.Children.Add(lbvol);
            lbvol.RenderTransform = new TranslateTransform(260, 185);

            dlg = new OpenFileDialog();
            dlg.Filter = "(*.mp3)|*.mp3|(*.wav)|*.wav";
            dlg.RestoreDirectory = true;
            mp = new MediaPlayer();

            arind = new Indicator[4];
            arind[0] = i1;
            arind[1] = i2;
            arind[2] = i3;
            arind[3] = i4;

            // Settings are read before handlers are attached, so setting the slider here raises no
            // ValOnChange; ReadSettingAlarm updates the label, the volume and the rays itself.
            ReadSettingAlarm();

            // Makes the clock area focusable so that it can receive KeyDown.
            clockBase.Focusable = true;

            // The chosen file is taken through FileOk, not from the ShowDialog return value.
            dlg.FileOk += new System.ComponentModel.CancelEventHandler(FileOkOnDlg);

            // A click on the clock area restarts digit entry; key presses then fill the indicators
            // one at a time.
            clockBase.MouseLeftButtonDown += new MouseButtonEventHandler(TakeMeOnIndicators);
            clockBase.KeyDown += new KeyEventHandler(KeyMeOnIndicators);

            val.ValueChanged += new RoutedPropertyChangedEventHandler<double>(ValOnChange);
            din.MouseLeftButtonDown += new MouseButtonEventHandler(DinOnDown);
            pathBt.MouseLeftButtonDown += new MouseButtonEventHandler(PathBtOnDown);
            pathBt.MouseEnter += new MouseEventHandler(PathBtOnEnt);
            pathBt.MouseLeave += new MouseEventHandler(PathBtOnLv);

            primBt.MouseLeftButtonDown += new MouseButtonEventHandler(PrimBtOnClick);
            primBt.MouseEnter += new MouseEventHandler(PrimBtOnEnt);
            primBt.MouseLeave += new MouseEventHandler(PrimBtOnLv);

            sbrosBt.MouseLeftButtonDown += new MouseButtonEventHandler(SbrosBtOnClick);
            sbrosBt.MouseEnter += new MouseEventHandler(SbrosBtOnEnt);
            sbrosBt.MouseLeave += new MouseEventHandler(SbrosBtOnLv);

            // Unloading closes the player; no other resource is released here.
            this.Unloaded += new RoutedEventHandler(ThisOnUnLoad);
        }

        ///Function - playing sound
        void playSnd() {
            // The file is opened again on every play, so the most recently chosen sound is the one
            // used.
            mp.Open(pthSnd);
            mp.Play();
        }

        ///Function - direction the speaker rays
        void DirectionVol(bool isUpDown) {
            // Rays run k, j, h, g, f, er, d, c, bn, a from lowest to highest, and each band 0.1
            // wide starting at 0.05 maps to a ray count. Going up lights every ray up to the band;
            // going down hides the rays above it. For example, at 0.42 going up, k, j, h and g are
            // lit; at 0.42 going down, g through a are hidden and k, j, h stay lit. Values below
            // 0.05 match no band and change nothing.
            if (isUpDown == true) {
                //0.05 0.10
                if (val.Value >= 0.05 && val.Value < 0.15) {
                    k.Opacity = 1;
                }
                //0.15 0.20
                else if (val.Value >= 0.15 && val.Value < 0.25) {
                    k.Opacity = 1;
                    j.Opacity = 1;
                }
                //0.25 0.30
                else if (val.Value >= 0.25 && val.Value < 0.35) {
                    k.Opacity = 1;
                    j.Opacity = 1;
                    h.Opacity = 1;
                }
                //0.35 0.40
                else if (val.Value >= 0.35 && val.Value < 0.45) {
                    k.Opacity = 1;
                    j.Opacity = 1;
                    h.Opacity = 1;
                    g.Opacity = 1;
                }
                //0.45 0.50
                else if (val.Value >= 0.45 && val.Value < 0.55) {
                    k.Opacity = 1;
                    j.Opacity = 1;
                    h.Opacity = 1;
                    g.Opacity = 1;
                    f.Opacity = 1;
                }
                //0.55 0.60
                else if (val.Value >= 0.55 && val.Value < 0.65) {
                    k.Opacity = 1;
                    j.Opacity = 1;
                    h.Opacity = 1;
                    g.Opacity = 1;
                    f.Opacity = 1;
                    er.Opacity = 1;
                }
                //0.65 0.70
                else if (val.Value >= 0.65 && val.Value < 0.75) {
                    k.Opacity = 1;
                    j.Opacity = 1;
                    h.Opacity = 1;
                    g.Opacity = 1;
                    f.Opacity = 1;
                    er.Opacity = 1;
                    d.Opacity = 1;
                }
                //0.75 0.80
                else if (val.Value >= 0.75 && val.Value < 0.85) {
                    k.Opacity = 1;
                    j.Opacity = 1;
                    h.Opacity = 1;
                    g.Opacity = 1;
                    f.Opacity = 1;
                    er.Opacity = 1;
                    d.Opacity = 1;
                    c.Opacity = 1;
                }
                //0.85 0.90
                else if (val.Value >= 0.85 && val.Value < 0.95) {
                    k.Opacity = 1;
                    j.Opacity = 1;
                    h.Opacity = 1;
                    g.Opacity = 1;
                    f.Opacity = 1;
                    er.Opacity = 1;
                    d.Opacity = 1;
                    c.Opacity = 1;
                    bn.Opacity = 1;
                }
                //0.95 1
                else if (val.Value >= 0.95 && val.Value <= 1) {
                    k.Opacity = 1;
                    j.Opacity = 1;
                    h.Opacity = 1;
                    g.Opacity = 1;
                    f.Opacity = 1;
                    er.Opacity = 1;
                    d.Opacity = 1;
                    c.Opacity = 1;
                    bn.Opacity = 1;
                    a.Opacity = 1;
                }
            }
            else if (isUpDown == false) {
                //0.05 0.10
                if (val.Value >= 0.05 && val.Value < 0.15) {
                    // In the lowest band going down, all ten rays are hidden, k included.
                    k.Opacity = 0;
                    j.Opacity = 0;
                    h.Opacity = 0;
                    g.Opacity = 0;
                    f.Opacity = 0;
                    er.Opacity = 0;
                    d.Opacity = 0;
                    c.Opacity = 0;
                    bn.Opacity = 0;
                    a.Opacity = 0;
                }
                //0.15 0.20
                else if (val.Value >= 0.15 && val.Value < 0.25) {
                    j.Opacity = 0;
                    h.Opacity = 0;
                    g.Opacity = 0;
                    f.Opacity = 0;
                    er.Opacity = 0;
                    d.Opacity = 0;
                    c.Opacity = 0;
                    bn.Opacity = 0;
                    a.Opacity = 0;
                }
                //0.25 0.30
                else if (val.Value >= 0.25 && val.Value < 0.35) {
                    h.Opacity = 0;
                    g.Opacity = 0;
                    f.Opacity = 0;
                    er.Opacity = 0;
                    d.Opacity = 0;
                    c.Opacity = 0;
                    bn.Opacity = 0;
                    a.Opacity = 0;
                }
                //0.35 0.40
                else if (val.Value >= 0.35 && val.Value < 0.45) {
                    g.Opacity = 0;
                    f.Opacity = 0;
                    er.Opacity = 0;
                    d.Opacity = 0;
                    c.Opacity = 0;
                    bn.Opacity = 0;
                    a.Opacity = 0;
                }
                //0.45 0.50
                else if (val.Value >= 0.45 && val.Value < 0.55) {
                    f.Opacity = 0;
                    er.Opacity = 0;
                    d.Opacity = 0;
                    c.Opacity = 0;
                    bn.Opacity = 0;
                    a.Opacity = 0;
                }
                //0.55 0.60
                else if (val.Value >= 0.55 && val.Value < 0.65) {
                    er.Opacity = 0;
                    d.Opacity = 0;
                    c.Opacity = 0;
                    bn.Opacity = 0;
                    a.Opacity = 0;
                }
                //0.65 0.70
                else if (val.Value >= 0.65 && val.Value < 0.75) {
                    d.Opacity = 0;
                    c.Opacity = 0;
                    bn.Opacity = 0;
                    a.Opacity = 0;
                }
                //0.75 0.80
                else if (val.Value >= 0.75 && val.Value < 0.85) {
                    c.Opacity = 0;
                    bn.Opacity = 0;
                    a.Opacity = 0;
                }
                //0.85 0.90
                else if (val.Value >= 0.85 && val.Value < 0.95) {
                    bn.Opacity = 0;
                    a.Opacity = 0;
                }
                //0.95 1
                else if (val.Value >= 0.95 && val.Value <= 1) {
                    // In the top band going down, only the top ray goes out.
                    a.Opacity = 0;
                }
            }
        }

        ///Function - recall fire ray
        void FireVol(int fi) {
            // Lights the first fi rays in the same order DirectionVol uses; fi is the saved volume
            // in tenths, so 5 lights k through f. Values outside 1 to 10 light none, and this
            // method hides no ray.
            if (fi == 1) {
                k.Opacity = 1;
            }
            else if (fi == 2) {
                k.Opacity = 1;
                j.Opacity = 1;
            }
            else if (fi == 3) {
                k.Opacity = 1;
                j.Opacity = 1;
                h.Opacity = 1;
            }
            else if (fi == 4) {
                k.Opacity = 1;
                j.Opacity = 1;
                h.Opacity = 1;
                g.Opacity = 1;
            }
            else if (fi == 5) {
                k.Opacity = 1;
                j.Opacity = 1;
                h.Opacity = 1;
                g.Opacity = 1;
                f.Opacity = 1;
            }
            else if (fi == 6) {
                k.Opacity = 1;
                j.Opacity = 1;
                h.Opacity = 1;
                g.Opacity = 1;
                f.Opacity = 1;
                er.Opacity = 1;
            }
            else if (fi == 7) {
                k.Opacity = 1;
                j.Opacity = 1;
                h.Opacity = 1;
                g.Opacity = 1;
                f.Opacity = 1;
                er.Opacity = 1;
                d.Opacity = 1;
            }
            else if (fi == 8) {
                k.Opacity = 1;
                j.Opacity = 1;
                h.Opacity = 1;
                g.Opacity = 1;
                f.Opacity = 1;
                er.Opacity = 1;
                d.Opacity = 1;
                c.Opacity = 1;
            }
            else if (fi == 9) {
                k.Opacity = 1;
                j.Opacity = 1;
                h.Opacity = 1;
                g.Opacity = 1;
                f.Opacity = 1;
                er.Opacity = 1;
                d.Opacity = 1;
                c.Opacity = 1;
                bn.Opacity = 1;
            }
            else if (fi == 10) {
                k.Opacity = 1;
                j.Opacity = 1;
                h.Opacity = 1;
                g.Opacity = 1;
                f.Opacity = 1;
                er.Opacity = 1;
                d.Opacity = 1;
                c.Opacity = 1;
                bn.Opacity = 1;
                a.Opacity = 1;
            }
        }

        ///Function - initial fire in indicator
        void FireInd() {
            // One red brush is shared by all four indicators; focus then moves to the first
            // indicator, where entry restarts.
            SolidColorBrush sfire = new SolidColorBrush(Colors.Red);
            i1.gsClrInd = sfire;
            i2.gsClrInd = sfire;
            i3.gsClrInd = sfire;
            i4.gsClrInd = sfire;
            i1.Focus();
        }

        ///Function - Focus/Unfocus in value
        void FocUnFocInd(int b) {
            // Indicator b gets the thick stroke and the focus, and the others get the thin stroke;
            // a b outside 0 to 3 thins all four and focuses none.
            for (int i = 0; i < arind.Length; i++) {
                if (i == b) {
                    arind[i].gsStrokeInd = 0.6;
                    arind[i].Focus();
                }
                else {
                    arind[i].gsStrokeInd = 0.30;
                }
            }
        }

        ///Information unloaded
        private void ThisOnUnLoad(object sender, EventArgs e) { //unload mediaplayer
            mp.Close();
        }

        ///Function - changing Value
        private void ValOnChange(object sender, EventArgs e) {
            // The label rounds up to one decimal, so a value of 0.42 shows as 0.5.
            lbvol.Content = Math.Ceiling(val.Value * 10) / 10;
            // The volume applies at once, including to a preview that is already playing.
            mp.Volume = val.Value;
            //isUp
            if (lastVol < val.Value) {
                isUpDown = true;
            }
            //isDown
            else if (lastVol > val.Value) {
                isUpDown = false;
            }

            // When the value is unchanged, isUpDown keeps its last direction; before the first
            // change it is false.
            DirectionVol(isUpDown);
            // Remembered so the next change can be compared against it for direction; it starts at
            // the loaded volume, or 0.
            lastVol = val.Value;
        }

        ///Condition in din
        private void DinOnDown(object sender, EventArgs e) {
            // Toggles a preview: the first click shows outValue and plays the sound, and the next
            // click hides it and stops playback.
            if (isDin == false) {
                outValue.Opacity = 1;
                isDin = true;
                playSnd();
                }
            else if (isDin == true) {
                outValue.Opacity = 0;
                isDin = false;
                mp.Stop();
                }

            
            }

        ///Method FileOkOnDlg()
        private void FileOkOnDlg(object sender, EventArgs e) {
            // FileOk fires only when a file was accepted. sndFile is also the value written to Pth
            // on save.
            sndFile = dlg.FileName;
            // Shows the chosen path in the gray also used when a saved path is loaded.
            pathSound.Text = sndFile;
            pathSound.Foreground = System.Windows.Media.Brushes.DimGray;
            // Uri needs an absolute path, which the dialog's full file name provides.
            pthSnd = new Uri(sndFile);
        }

        ///Button call Method FileOpenOnDialog
        private void PathBtOnDown(object sender, EventArgs e) {
            // Blocks until the dialog closes; the chosen file arrives through FileOkOnDlg.
            dlg.ShowDialog();
        }

        ///Changing colors in Path
        private void PathBtOnEnt(object sender, EventArgs e) {
            // Hovering moves the middle gradient stop from 0.6 to 0.5, and leaving restores it.
            ptBr.GradientStops[1].Offset = 0.5;
        }

        ///Changing colors in Path
        private void PathBtOnLv(object sender, EventArgs e) {
            ptBr.GradientStops[1].Offset = 0.6;
        }

        ///Changing colors in Prim
        private void PrimBtOnEnt(object sender, EventArgs e) {
            // Same hover shading as the path button, applied to the set button's brush.
            prBr.GradientStops[1].Offset = 0.5;
        }

        ///Changing colors in Prim
        private void PrimBtOnLv(object sender, EventArgs e) {
            prBr.GradientStops[1].Offset = 0.6;
        }

        private void PrimBtOnClick(object sender, EventArgs e) {
            // Hour and minute are rebuilt from the digits; for example, indicators 2, 3, 0, 5 give
            // hor 23 and min 5.
            hor = (i1.gsDigit * 10) + (i2.gsDigit);
            min = (i3.gsDigit * 10) + (i4.gsDigit);

            isPrim = true;

            // Saving also stores the current volume and sound path.
            SaveSettingAlarm();
        }

        ///Changing colors in Sbros
        private void SbrosBtOnEnt(object sender, EventArgs e) {
            // Same hover shading as the other buttons, applied to the reset button's brush.
            sbBr.GradientStops[1].Offset = 0.5;
        }

        ///Changing colors in Sbros
        private void SbrosBtOnLv(object sender, EventArgs e) {
            sbBr.GradientStops[1].Offset = 0.6;
        }

        ///Discharge of Indicators
        private void SbrosBtOnClick(object sender, EventArgs e) {
            // Reset zeroes the digits, clears the fill and stores -1 for hour and minute;
            // ReadSettingAlarm shows -1 as cleared indicators.
            foreach (Indicator i in arind) {
                i.gsDigit = 0;
                i.gsClrIndFill = System.Windows.Media.Brushes.Transparent;
            }
            hor = -1;
            min = -1;
            SaveSettingAlarm();
        }

        ///IndClearOnTake in FireInd
        private void TakeMeOnIndicators(object sender, EventArgs e) {
            // Entry restarts at the hour tens digit.
            b = 0;
            foreach (Indicator i in arind) {
                i.gsDigit = 0;
                i.gsClrIndFill = System.Windows.Media.Brushes.Transparent;
            }
            FireInd();
        }

        ///Conditions in entering values in Indicators
        private void KeyMeOnIndicators(object sender, KeyEventArgs e) {
            // Top-row digit keys map to 0 to 9; numeric keypad keys come after D9, so they give
            // values above 9.
            num = e.Key - Key.D0;
            // While a digit is awaited, other keys are ignored and the same position waits.
            if (b < 4 && (num < 0 || num > 9)) {
                return;
            }
            // Hour tens digit: 0 or 1 leaves the units free, and 2 limits the units to 0 to 3.
            // Digits 3 to 9 are not taken and entry stays at this position.
            if (b == 0) {
                if (num < 2) {
                    i1.gsDigit = num;
                    b++;
                    isBigger2 = false;
                }
                else if (num == 2) {
                    isBigger2 = true;
                    i1.gsDigit = num;
                    b++;
                }
                else if (num > 3 || num < 0) {
                    isBigger2 = false;
                }
            }
            else if (b == 1) {
                // Hour units digit: any digit is taken after 0 or 1. After 2, digits 0 to 3 are
                // taken, 4 resets both hour digits to 0 so 24 becomes 00, and 5 to 9 are ignored
                // without advancing.
                i2.Focus();
                if (isBigger2 == false) {
                    i2.gsDigit = num;
                }
                else if (isBigger2 == true) {
                    if (num < 4) {
                        i2.gsDigit = num;
                    }
                    else if (num == 4) {
                        i1.gsClrIndFill = System.Windows.Media.Brushes.Transparent;
                        i1.gsDigit = 0;
                        i2.gsDigit = 0;
                    }
                    else if (num > 4 || num < 0) {
                        return;
                    }
                }
                // Reached after a digit is set or after the 24 reset, so entry moves on to the
                // minutes in both cases.
                b++;
            }
            else if (b == 2) {
                // Minute tens digit takes 0 to 5; larger digits are ignored and the position
                // waits.
                i3.Focus();
                if (num < 6) {
                    i3.gsDigit = num;
                }
                else if (num > 5) {
                    return;
                }
                b++;
            }
            else if (b == 3) {
                i4.Focus();
                // Minute units take any digit, 0 to 9.
                i4.gsDigit = num;
                b++;
            }
            else if (b > 3) {
                // Once all four digits are entered, the next key of any kind clears them and
                // restarts at the first position; that key itself is not entered.
                foreach (Indicator i in arind) {
                    i.gsDigit = 0;
                    i.gsClrIndFill = System.Windows.Media.Brushes.Transparent;
                }
                b = 0;
                i1.Focus();
            }
        }

        ///Function - save
        public void SaveSettingAlarm() {
            // Volume is stored as tenths rounded up, so 0.42 becomes 5; reading divides by 10, so
            // the reloaded level can be higher than the slider was.
            int vl = Convert.ToInt32(Math.Ceiling(val.Value * 10));
            ///saving
            System.Xml.XmlWriterSettings set = new System.Xml.XmlWriterSettings();
            set.Indent = true;
            set.NewLineOnAttributes = true;
            // The file name is relative, so the file goes to the process's current directory, and
            // XmlWriter.Create replaces any existing file.
            System.Xml.XmlWriter xw = System.Xml.XmlWriter.Create("AlarmSet.xml", set);
            xw.WriteStartDocument();
            xw.WriteStartElement("Alarm");
            xw.WriteElementString("Hor", Convert.ToString(hor));
            xw.WriteElementString("Min", Convert.ToString(min));
            xw.WriteElementString("Vol", Convert.ToString(vl));
            // Pth holds the path as last set; Hor and Min hold -1 after a reset.
            xw.WriteElementString("Pth", sndFile);
            xw.WriteEndElement();
            xw.WriteEndDocument();
            xw.Flush();
            xw.Close();
        }

        ///Function - read
        public void ReadSettingAlarm() {
            // Any failure, such as a missing or malformed file, is swallowed by the empty catch;
            // values read before the failure stay applied, and the rest keep their defaults.
            try {
                XPathDocument doc = new XPathDocument("AlarmSet.xml");
                XPathNavigator nav = doc.CreateNavigator();
                // Each element is read by its own XPath select, so a missing element only skips
                // its own block.
                XPathNodeIterator it = nav.Select("/Alarm/Hor");
                while (it.MoveNext()) {
                    int hr; int hu;
                    int ho = it.Current.ValueAsInt;
                    // A value of -1 from a reset clears all four indicators, the minutes included.
                    if (ho == -1) {
                        foreach (Indicator i in arind) {
                            i.gsDigit = 0;
                            i.gsClrIndFill = System.Windows.Media.Brushes.Transparent;
                        }
                    }
                    else {
                        // Splits a two-digit hour into tens and units; for example, 17 gives 1 and
                        // 7.
                        hr = ho / 10;
                        hu = ho - (hr * 10);
                        i1.gsDigit = hr;
                        i2.gsDigit = hu;
                    }
                }
                it = nav.Select("/Alarm/Min");
                while (it.MoveNext()) {
                    int mr; int mu;
                    int mi = it.Current.ValueAsInt;
                    if (mi == -1) {
                        foreach (Indicator i in arind) {
                            i.gsDigit = 0;
                            i.gsClrIndFill = System.Windows.Media.Brushes.Transparent;
                        }
                    }
                    else {
                        // Same split for the minute; for example, 5 gives 0 and 5.
                        mr = mi / 10;
                        mu = mi - (mr * 10);
                        i3.gsDigit = mr;
                        i4.gsDigit = mu;
                    }
                }

                it = nav.Select("/Alarm/Vol");
                while (it.MoveNext()) {
                    int vo = it.Current.ValueAsInt;
                    // Vol holds tenths, so 5 gives 0.5.
                    val.Value = vo / 10.0;
                    // The next slider move is measured against the loaded volume.
                    lastVol = val.Value;
                    // The label and volume are set here because ValOnChange is not attached yet
                    // when this runs from the constructor; the label shows the value without the
                    // rounding step.
                    lbvol.Content = val.Value;
                    mp.Volume = val.Value;
                    // Lights one ray per tenth; for example, 5 rays for 0.5.
                    FireVol(vo);
                }
                it = nav.Select("/Alarm/Pth");
                while (it.MoveNext()) {
                    // The element text becomes the path; Uri needs it to be absolute, and
                    // otherwise the exception ends the read through the catch.
                    sndFile = it.Current.ToString();
                    pathSound.Text = sndFile;
                    pathSound.Foreground = System.Windows.Media.Brushes.DimGray;
                    pthSnd = new Uri(sndFile);
                }
            }
            catch {
            }
        }
    }
}
