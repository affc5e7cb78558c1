/*
 * Runs a frameless desktop window whose face is a Canvas built by reflection from a separately
 * loaded skin library, with a hover menu of five icons, a one-second alarm check, two tray icons
 * and XML files that keep the window position and alarm settings. The constructor restores the
 * saved position, checks the registration value in leg.xml and, when that is not 1, a run counter
 * in lim.xml, then either opens a key window or calls InitAll. InitAll starts both timers, builds
 * the face and menu, reads the alarm settings and creates the tray icons. Menu icons open one
 * BaseMenu window at a time, and the isBaseMenu and wasBaseMenuOpen flags, refreshed by scanning
 * Application.Current.Windows by title, make the alarm timer reread AlarmSet.xml once that window
 * closes.
 */
using System;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;
using System.Windows.Media;
using System.Windows.Media.Animation;
using System.Windows.Threading;
using System.Xml.XPath;
using System.Xml;
using System.Reflection;
using System.Linq;
using System.IO;


namespace ZenveDex
{
    public partial class Solnebex : Window
    {
        //Объекты меню
        private BaseMenu bm;
        private ColorIcn clr;
        private HelpIcn hlp;
        private RegIcn reg;
        private AlarmIcn arm;
        private ScinIcn scn;
        private OpenOrCloseMenu ocm;
        private MediaPlayer mp;
        /// <summary>
        /// Styler window bound by LoadSettingScin; isWd records that it has been set, and
        /// BaseOnMove and PunctOnLoad use it.
        /// </summary>
        private Window wd;

        //Объекты скена часов
        private Canvas cnv;
        /// <summary>
        /// Skin library loaded by name from scinAssemblyName; the clock face comes from it through
        /// reflection.
        /// </summary>
        private Assembly scinAssembly;
        /// <summary>
        /// DizFrame type from the skin library and, in obj, the instance whose CreateEx or
        /// CreateExW method builds the Canvas for the face.
        /// </summary>
        private Type dizFrameType;
        private DispatcherTimer alarmTimer;
        private DispatcherTimer restoreTimer;
        private object obj;
        /// <summary>
        /// Sound the alarm plays, read from the Pth element of AlarmSet.xml.
        /// </summary>
        private Uri alarmStrPth;
        private DateTime dt;
        /// <summary>
        /// Key-entry window shown in place of InitAll when the run count is out of range;
        /// TextOnChanged reads its kodBx.
        /// </summary>
        private Kye k;

        //Глобальные переменные 
        private double vlm;
        /// <summary>
        /// Alarm hour and minute from AlarmSet.xml; a stored -1 is not copied into these, so they
        /// keep their previous values.
        /// </summary>
        private int alarmHor;
        private int alarmMin;
        /// <summary>
        /// wasBaseMenuOpen marks that the base menu was seen open, so the alarm settings are read
        /// again once it closes.
        /// </summary>
        private bool isOpenStyler, isOpenSpeed, isBaseMenu, isWd, isPlayer, isAlarm, wasBaseMenuOpen;
        //NotifyIcon для трея
        private System.Windows.Forms.NotifyIcon nfSi, nfArm;

        // сохраняем количество запусков программы
        int cntLimit = 0;
        // Имя сборки скина, признак легализации и лимит запусков
        private string scinAssemblyName = "ScinRLib";
        /// <summary>
        /// Starts true, so a start on which leg.xml cannot be read keeps it true; LegalSetting
        /// changes it only when it reads a leg value.
        /// </summary>
        bool isLegal = true;
        /// <summary>
        /// Run count written to lim.xml when that file cannot be read.
        /// </summary>
        int lim = 10;

        /// <summary>
        /// WPF needs its UI thread to be a single-threaded apartment.
        /// </summary>
        [STAThread]
        static void Main()
        {
            System.Windows.Application a = new System.Windows.Application();
            // With OnMainWindowClose, closing this window ends the application, including the
            // closes from TextOnChanged and the main tray icon.
            a.ShutdownMode = ShutdownMode.OnMainWindowClose;
            Solnebex sf = new Solnebex();
            sf.Title = "Solnebex Window";
            a.Run(sf);
        }

        public Solnebex()
        {
            InitializeComponent();
            // Runs before the registration check, so the saved position applies whichever path the
            // constructor takes.
            LoadRes();
            Topmost = false;
            LegalSetting();
            if (!isLegal)
            {

                LimitFix();
                // Trace: lim.xml holding 10 gives cntLimit 9 and InitAll; holding 0 gives -1 and
                // the key window. When lim.xml cannot be read, cntLimit stays 0 and InitAll runs.
                if (cntLimit < 0 || cntLimit > 10)
                {
                    k = new Kye();
                    k.Show();
                    // Each text change compares the whole box with the key, and the key window's
                    // close button saves the position and closes.
                    k.kodBx.TextChanged += new TextChangedEventHandler(TextOnChanged);
                    k.CloseBtn.MouseLeftButtonDown += new MouseButtonEventHandler(CloseAllOnMD);
                }
                else
                {
                    InitAll();
                }
            }
            else {
                InitAll();
            }
        }

        //Проверка на легализацию
        private void LegalSetting()
        {
            // Reads every /Leg/leg value in turn, so with several elements the last one decides; 1
            // means registered and any other integer does not. A missing file or a non-integer
            // value falls to the catch, which writes leg 0, so that start keeps isLegal true and
            // the next start reads 0.
            try
            {
                XPathDocument xdoc = new XPathDocument("c:\\WINDOWS\\leg.xml");
                XPathNavigator xn = xdoc.CreateNavigator();
                XPathNodeIterator xni = xn.Select("/Leg/leg");
                xni = xn.Select("/Leg/leg");
                while (xni.MoveNext())
                {
                    int lb = xni.Current.ValueAsInt;
                    if (lb == 1)
                    {
                        isLegal = true;
                    }
                    else
                    {
                        isLegal = false;
                    }
                }
            }
            catch
            {
                int i = 0;
                XmlWriterSettings xs = new XmlWriterSettings();
                xs.Indent = true;
                xs.NewLineOnAttributes = true;
                XmlWriter writer = XmlWriter.Create("c:\\WINDOWS\\leg.xml", xs);
                writer.WriteStartDocument();
                writer.WriteStartElement("Leg");
                writer.WriteElementString("leg", i.ToString());
                writer.WriteEndElement();
                writer.WriteEndDocument();
                writer.Flush();
                writer.Close();
            }
        }

        //Определяем количество запусков программы
        private void LimitFix()
        {
            // Each call reads /Lim/lim, lowers it by one and writes it back through LimitCount, so
            // the stored value counts down over starts, e.g. 10, 9, 8. If reading fails the file
            // is created holding lim and cntLimit keeps 0; an error in that write is swallowed.
            try
            {
                XPathDocument xdoc = new XPathDocument("C:\\WINDOWS\\lim.xml");
                XPathNavigator xn = xdoc.CreateNavigator();
                XPathNodeIterator xni = xn.Select("/Lim/lim");
                xni = xn.Select("/Lim/lim");
                while (xni.MoveNext())
                {
                    cntLimit = xni.Current.ValueAsInt;
                    cntLimit = cntLimit - 1;
                    LimitCount(cntLimit);
                }
            }
            catch
            {
                try
                {
                    XmlWriterSettings ws = new XmlWriterSettings();
                    ws.Indent = true;
                    ws.NewLineOnAttributes = true;
                    XmlWriter writer = XmlWriter.Create("C:\\WINDOWS\\lim.xml", ws);
                    writer.WriteStartDocument();
                    writer.WriteStartElement("Lim");
                    writer.WriteElementString("lim", lim.ToString());
                    writer.WriteEndElement();
                    writer.WriteEndDocument();
                    writer.Flush();
                    writer.Close();
                }
                catch
                { }
            }
        }

        //Сохраняем количество запусков
        private void LimitCount(int c)
        {
            // Overwrites lim.xml with c; a write error is swallowed and the file keeps its old
            // value.
            try
            {
                XmlWriterSettings ws = new XmlWriterSettings();
                ws.Indent = true;
                ws.NewLineOnAttributes = true;
                XmlWriter writer = XmlWriter.Create("C:\\WINDOWS\\lim.xml", ws);
                writer.WriteStartDocument();
                writer.WriteStartElement("Lim");
                writer.WriteElementString("lim", c.ToString());
                writer.WriteEndElement();
                writer.WriteEndDocument();
                writer.Flush();
                writer.Close();
            }
            catch
            { }
        }
        
        //Инициализация программы
        private void InitAll()
        {
            //Устанавливаем настройки окна
            ShowInTaskbar = false;
            // Disposing the tray icons on close takes them out of the notification area.
            Closed += new EventHandler(ThisOnExit);
            WindowState = WindowState.Normal;
            //Создаем два системных таймера
            alarmTimer = new DispatcherTimer();
            // One-second tick; the alarm check below fires on the first tick in the alarm minute.
            alarmTimer.Interval = new TimeSpan(0, 0, 1);
            alarmTimer.Tick += new EventHandler(AlarmTimerOnTick);
            alarmTimer.Start();
            restoreTimer = new DispatcherTimer();
            // Hourly tick for RestoreTimerOnTick.
            restoreTimer.Interval = new TimeSpan(1, 0, 0);
            restoreTimer.Tick += new EventHandler(RestoreTimerOnTick);
            restoreTimer.Start();
            //Подгружаем сборку для отображения скина сборка размещена исполняемым файлом
            scinAssembly = Assembly.Load(scinAssemblyName);
            // Assembly.Load takes a display name, so the skin library is found by the runtime's
            // normal probing, such as the application folder; CreateInstance needs DizFrame to
            // have a public parameterless constructor.
            dizFrameType = scinAssembly.GetType("ScinLib.DizFrame");
            obj = Activator.CreateInstance(dizFrameType);
            MethodInfo mi = dizFrameType.GetMethod("CreateEx");
            // CreateEx is invoked with no arguments and its return value becomes the face;
            // LoadSettingScin later rebuilds the face with CreateExW.
            cnv = mi.Invoke(obj, null) as Canvas;
            //Создаем меню
            InitSpeedMenu(cnv);
            //Вставляем предварительно созданный скин в окно
            spl.Children.Add(cnv);
            //Подгружаем настрйки будильника
            ReadSettingAlarm();
            //Создаем и выводим NotifyIcon для будильника в трей при запуске будильника не активен
            nfArm = new System.Windows.Forms.NotifyIcon();
            // Both icon files load from paths relative to the current directory.
            nfArm.Icon = new System.Drawing.Icon("col.ico");
            // Numbers are joined without padding, e.g. hour 7 and minute 5 show as 7:5.
            nfArm.Text = "Будильник установлен на: " + alarmHor + ":" + alarmMin;
            // The alarm icon is shown only if ReadSettingAlarm found an alarm, and clicking it
            // clears the alarm.
            if (isAlarm)
            {
                nfArm.Visible = true;
            }
            nfArm.MouseClick += new System.Windows.Forms.MouseEventHandler(NfarmOnClick);
            nfSi = new System.Windows.Forms.NotifyIcon();
            nfSi.Icon = new System.Drawing.Icon("SolnebexIcon.ico");
            nfSi.Visible = true;
            // Clicking the main tray icon closes the window and, with OnMainWindowClose, the
            // application.
            nfSi.MouseClick += new System.Windows.Forms.MouseEventHandler(NfsiOnClick);
            //Перетаскивание окна
            cnv.MouseLeftButtonDown += new MouseButtonEventHandler(DragClockOnMouse);
        }

        //проверка для загрузки возможные значения isBaseMenu == true/false  isBaseMenu == true это значит что базовое меню вызвано пользователем
        private void OpenOrCloseBaseMenu()
        {
            // Matches windows only by Title, so any window titled BaseMenu counts. isBaseMenu is
            // recomputed on each call, while wasBaseMenuOpen is only set here and is cleared by
            // AlarmTimerOnTick after it rereads the alarm file.
            isBaseMenu = false;
            foreach (Window s in Application.Current.Windows)
                if (s.Title == "BaseMenu")
                {
                    isBaseMenu = true;
                    wasBaseMenuOpen = true;
                }
        }

        //Устновка настроек скина
        private void LoadSettingScin()
        {
            //Проверка вызвано ли подменю Styler isOpenStyler == true означает что подменю Styler уже вызвано 
            OpenOrCloseStyler();
            //если подменю не вызвано подгружаем сборку с возможностью менять настройки скина
            if (!isOpenStyler)
            {
                // Replaces the current face with one from CreateExW(1); the menu and drag handler
                // are attached again because they belonged to the old canvas.
                spl.Children.Clear();
                scinAssembly = Assembly.Load(scinAssemblyName);
                dizFrameType = scinAssembly.GetType("ScinLib.DizFrame");
                obj = Activator.CreateInstance(dizFrameType);
                MethodInfo mi = dizFrameType.GetMethod("CreateExW");
                cnv = mi.Invoke(obj, new object[] { 1 }) as Canvas;
                InitSpeedMenu(cnv);
                spl.Children.Add(cnv);
                cnv.MouseLeftButtonDown += new MouseButtonEventHandler(DragClockOnMouse);
                isOpenStyler = true;
                ReadSettingAlarm();
            }
            //Если подменю Styler открыто то привязываем его к базовому меню
            foreach (Window s in Application.Current.Windows)
                if (s.Title == "Styler")
                {
                    // Binds each window titled Styler to the base menu: owned by bm it stays above
                    // it, placed 150 right and 85 down from bm, the same offset BaseOnMove keeps.
                    isWd = true;
                    wd = s;
                    wd.ShowInTaskbar = false;
                    wd.Height = 300;
                    wd.Width = 380;
                    wd.Owner = bm;
                    wd.Left = bm.Left + 150;
                    wd.Top = bm.Top + 85;
                    wd.Show();
                }
        }

        //Проверка на вызова подменю Styler
        private void OpenOrCloseStyler()
        {
            // Recomputed on each LoadSettingScin call, so the face is rebuilt again whenever no
            // window titled Styler exists.
            isOpenStyler = false;
            foreach (Window c in Application.Current.Windows)
                if (c.Title == "Styler")
                {
                    isOpenStyler = true;
                }
        }

        //Функция создания и запуска меню в левом нижнем углу
        private void InitSpeedMenu(Canvas cnv)
        {
            // The previous button and leave handler go first, so they don't pile up on each hover.
            cnv.Children.Remove(ocm);
            // A new button and five new icons are made on every call, so each hover in OcmOnME
            // works on fresh controls.
            ocm = new OpenOrCloseMenu();
            cnv.Children.Add(ocm);
            clr = new ColorIcn();
            hlp = new HelpIcn();
            reg = new RegIcn();
            arm = new AlarmIcn();
            scn = new ScinIcn();
            // Scale 0 keeps the icons invisible until OcmOnME shows them.
            ScaleMenu(0);
            ocm.mom.Children.Add(clr);
            ocm.mom.Children.Add(hlp);
            ocm.mom.Children.Add(reg);
            ocm.mom.Children.Add(arm);
            ocm.mom.Children.Add(scn);
            ocm.openPth.MouseEnter += new System.Windows.Input.MouseEventHandler(OcmOnME);
            // A left click on the menu button saves the position and closes the window.
            ocm.openPth.MouseLeftButtonDown += new MouseButtonEventHandler(CloseAllOnMD);
            MouseLeave -= new System.Windows.Input.MouseEventHandler(OcmOnML);
            MouseLeave += new System.Windows.Input.MouseEventHandler(OcmOnML);
            clr.MouseDown += new MouseButtonEventHandler(ScinOnSetting);
            hlp.MouseDown += new MouseButtonEventHandler(HelpOnLoad);
            reg.MouseDown += new MouseButtonEventHandler(RegOnLoad);
            arm.MouseDown += new MouseButtonEventHandler(AlarmOnLoad);
            scn.MouseDown += new MouseButtonEventHandler(AboutOnLoad);
        }

        //Функция масштабирования меню
        private void ScaleMenu(double i)
        {
            // Replaces each icon's RenderTransform; AnimationMenu replaces it again with a
            // TranslateTransform, so this scale lasts only until the icon is animated.
            clr.RenderTransform = new ScaleTransform(i, i);
            hlp.RenderTransform = new ScaleTransform(i, i);
            reg.RenderTransform = new ScaleTransform(i, i);
            arm.RenderTransform = new ScaleTransform(i, i);
            scn.RenderTransform = new ScaleTransform(i, i);
        }

        //Анимация иконок меню
        private void AnimationMenu(UserControl uc, int startX, int startY, int finX, int finY)
        {
            //Добавляем контроллер имен
            NameScope.SetNameScope(this, new NameScope());
            //Анимация смещения иконок по осям X и Y 
            TranslateTransform att = new TranslateTransform();
            // A new NameScope is set on the window on each call, so registering ATT again raises
            // no duplicate-name error, and each storyboard resolves ATT to the transform made in
            // its own call.
            RegisterName("ATT", att);
            uc.RenderTransform = att;
            // A straight one-segment path from start to finish; two animations read X and Y from
            // it over the same 0.4 s, e.g. clr goes from (0,0) to (0,-60), straight up.
            PathFigure pFig = new PathFigure();
            pFig.StartPoint = new Point(startX, startY);
            LineSegment lineSeg = new LineSegment();
            lineSeg.Point = new Point(finX, finY);
            PathSegmentCollection myPathSegmentCollection = new PathSegmentCollection();
            myPathSegmentCollection.Add(lineSeg);
            pFig.Segments = myPathSegmentCollection;
            PathFigureCollection myPathFigureCollection = new PathFigureCollection();
            myPathFigureCollection.Add(pFig);
            PathGeometry myPathGeometry = new PathGeometry();
            myPathGeometry.Figures = myPathFigureCollection;
            DoubleAnimationUsingPath myDoubleAnimationX = new DoubleAnimationUsingPath();
            myDoubleAnimationX.PathGeometry = myPathGeometry;
            myDoubleAnimationX.Duration = TimeSpan.FromSeconds(0.4);
            myDoubleAnimationX.Source = PathAnimationSource.X;
            Storyboard.SetTargetName(myDoubleAnimationX, "ATT");
            Storyboard.SetTargetProperty(myDoubleAnimationX, new PropertyPath(TranslateTransform.XProperty));
            DoubleAnimationUsingPath myDoubleAnimationY = new DoubleAnimationUsingPath();
            myDoubleAnimationY.PathGeometry = myPathGeometry;
            myDoubleAnimationY.Duration = TimeSpan.FromSeconds(0.4);
            myDoubleAnimationY.Source = PathAnimationSource.Y;
            Storyboard.SetTargetName(myDoubleAnimationY, "ATT");
            Storyboard.SetTargetProperty(myDoubleAnimationY, new PropertyPath(TranslateTransform.YProperty));
            Storyboard pathAnimationStoryboard = new Storyboard();
            pathAnimationStoryboard.Children.Add(myDoubleAnimationX);
            pathAnimationStoryboard.Children.Add(myDoubleAnimationY);
            // Begin with this as the containing object looks up ATT in the window's current name
            // scope.
            pathAnimationStoryboard.Begin(this);
        }

        //Функция проверки кода регистрации
        private void TextOnChanged(object sender, EventArgs e)
        {
            string sKeySoft = "REGISTRATION_KEY_PLACEHOLDER";
            if (k.kodBx.Text == sKeySoft)
            {
                // Constructing Legal writes leg.xml with 1, so the next start treats the copy as
                // registered; closing this window then ends the application.
                Legal nav = new Legal();
                this.Close();
            } 
        }

        //Функции обработки событий NotifyIcon
        private void NfarmOnClick(Object sender, EventArgs e)
        {

            // Turns the alarm off at once and saves that to AlarmSet.xml with Hor and Min -1, Vol
            // 5 and no path. ReadSettingAlarm and AlarmTimerOnTick then read -1 as no alarm, and a
            // player already started is closed on the next tick.
            isAlarm = false;
            nfArm.Visible = false;
            int vol = 5;
            alarmHor = -1;
            alarmMin = -1;
            XmlWriterSettings xs = new XmlWriterSettings();
            xs.Indent = true;
            xs.NewLineOnAttributes = true;
            XmlWriter writer = XmlWriter.Create("AlarmSet.xml", xs);
            writer.WriteStartDocument();
            writer.WriteStartElement("Alarm");
            writer.WriteElementString("Hor", alarmHor.ToString());
            writer.WriteElementString("Min", alarmMin.ToString());
            writer.WriteElementString("Vol", vol.ToString());
            // Pth is written with no content; when it is read back, new Uri throws on the empty
            // string, and the catch there ends the read after Hor, Min and Vol are set.
            writer.WriteElementString("Pth", null);
            writer.WriteEndElement();
            writer.WriteEndDocument();
            writer.Flush();
            writer.Close();
        }
        
        private void NfsiOnClick(Object sender, EventArgs e)
        {
            Close();
        }

        //Функция обработки Windows Event(проверка на закрытия окна) закрываем NotifyIcon при закрытии окна часов
        private void ThisOnExit(Object sender, EventArgs e)
        {
            nfSi.Dispose();
            nfArm.Dispose();
        }

        //Функции обработчики событий контейнра меню
        private void OcmOnME(object sender, RoutedEventArgs e)
        {
            // isBaseMenu holds the result of the last window scan; isOpenSpeed keeps repeated
            // MouseEnter events from rebuilding the menu while it is out.
            if (!isBaseMenu && !isOpenSpeed)
            {
                InitSpeedMenu(cnv);
                ScaleMenu(1);
                // Offsets fan the icons out: clr 60 up, hlp and reg down to the right and left,
                // scn and arm right and left and slightly up.
                AnimationMenu(clr, 0, 0, 0, -60);
                AnimationMenu(hlp, 0, 0, 35, 50);
                AnimationMenu(reg, 0, 0, -35, 50);
                AnimationMenu(arm, 0, 0, -55, -15);
                AnimationMenu(scn, 0, 0, 55, -15);
                isOpenSpeed = true;
            }
        }

        private void OcmOnML(object sender, RoutedEventArgs e)
        {
            if (isOpenSpeed)
            {
                // Mirrors the opening offsets; the icons are then cleared from ocm.mom, and
                // OcmOnME makes new ones on the next hover.
                AnimationMenu(clr, 0, -60, 0, 0);
                AnimationMenu(hlp, 35, 50, 0, 0);
                AnimationMenu(reg, -35, 50, 0, 0);
                AnimationMenu(arm, -55, -15, 0, 0);
                AnimationMenu(scn, 55, -15, 0, 0);
                isOpenSpeed = false;
                ocm.mom.Children.Clear();
            }
        }

        //Перетаскивание окна 
        private void DragClockOnMouse(Object sender, RoutedEventArgs e)
        {
            // DragMove needs the left button down, which holds because this runs from
            // MouseLeftButtonDown.
            this.DragMove();
        }

        //Функция выхода и сохранения позции окна
        private void CloseAllOnMD(object sender, RoutedEventArgs e)
        {
            // Saves first, since Close can end the application.
            SetPos();
            Close();
        }

        //Просчет позиции окна и записи установка метода записи
        private void SetPos()
        {
            // Left and Top are truncated to int, e.g. 120.7 becomes 120; Set.xml is a relative
            // path, so it goes to the current directory.
            int x = (int)Left;
            int y = (int)Top;
            XmlWriterSettings ws = new XmlWriterSettings();
            ws.Indent = true;
            ws.NewLineOnAttributes = true;
            XmlWriter writer = XmlWriter.Create("Set.xml", ws);
            writer.WriteStartDocument();
            writer.WriteStartElement("Set");
            writer.WriteElementString("xi", x.ToString());
            writer.WriteElementString("yi", y.ToString());
            writer.WriteEndElement();
            writer.WriteEndDocument();
            writer.Flush();
            writer.Close();
        }

        //Подгрузка сохраненной позиции окна
        private void LoadRes()
        {
            // The last xi and the last yi win, and a missing element leaves 0. A missing file or a
            // non-integer value falls to the catch, which writes the current Left and Top so the
            // next start finds the file.
            int x = 0;
            int y = 0;
            try
            {
                XPathDocument xdoc = new XPathDocument("Set.xml");
                XPathNavigator xn = xdoc.CreateNavigator();
                XPathNodeIterator xni = xn.Select("/Set/xi");
                while (xni.MoveNext())
                {
                    x = xni.Current.ValueAsInt;
                }
                xni = xn.Select("/Set/yi");
                while (xni.MoveNext())
                {
                    y = xni.Current.ValueAsInt;
                }
                Left = x;
                Top = y;
            }
            catch
            {
                SetPos();
            }
        }

        //Функции обработки событий иконок
        private void ScinOnSetting(object sender, RoutedEventArgs e)
        {
            //Вызов подменю Styler при вызове базового меню если базовое меню еще не открыто
            OpenOrCloseBaseMenu();
            // The scan just done decides whether a base menu exists, so only one is open at a
            // time; this variant also follows its moves with BaseOnMove and brings up Styler
            // through LoadSettingScin.
            if (!isBaseMenu)
            {
                bm = new BaseMenu(0);
                bm.Show();
                bm.EvntA += new EventHandler<BaseMenu.NewEventArg>(PunctOnLoad);
                bm.LocationChanged += new EventHandler(BaseOnMove);
                isBaseMenu = true;
                LoadSettingScin();
                bm.gsTxt = "Скин";
            }
        }

        private void AlarmOnLoad(object sender, RoutedEventArgs e)
        {
            OpenOrCloseBaseMenu();
            if (!isBaseMenu)
            {
                ocm.mom.Children.Clear();
                // Each of these handlers clears the hover icons and opens BaseMenu with its own
                // index and matching Present call; ScinOnSetting uses index 0.
                bm = new BaseMenu(1);
                bm.AlarmPresent();
                bm.EvntA += new EventHandler<BaseMenu.NewEventArg>(PunctOnLoad);
                bm.Show();
                isBaseMenu = true;
            }
        }

        private void HelpOnLoad(object sender, RoutedEventArgs e)
        {
            OpenOrCloseBaseMenu();
            if (!isBaseMenu)
            {
                ocm.mom.Children.Clear();
                bm = new BaseMenu(2);
                bm.HelpPresent();
                bm.Show();
                bm.EvntA += new EventHandler<BaseMenu.NewEventArg>(PunctOnLoad);
                isBaseMenu = true;
            }
        }

        private void RegOnLoad(object sender, RoutedEventArgs e)
        {
            OpenOrCloseBaseMenu();
            if (!isBaseMenu)
            {
                ocm.mom.Children.Clear();
                bm = new BaseMenu(3);
                bm.RegPresent();
                bm.Show();
                bm.EvntA += new EventHandler<BaseMenu.NewEventArg>(PunctOnLoad);
                isBaseMenu = true;
            }
        }

        private void AboutOnLoad(object sender, RoutedEventArgs e)
        {
            OpenOrCloseBaseMenu();
            if (!isBaseMenu)
            {
                ocm.mom.Children.Clear();
                bm = new BaseMenu(4);
                bm.AboutPresent();
                bm.EvntA += new EventHandler<BaseMenu.NewEventArg>(PunctOnLoad);
                bm.Show();
                isBaseMenu = true;
            }
        }

        //Перемещение подменю Styler вместе с базовым меню
        private void BaseOnMove(object sender, EventArgs e)
        {
            // Keeps Styler at the offset LoadSettingScin gave it, reading wd as that method set
            // it.
            wd.Left = bm.Left + 150;
            wd.Top = bm.Top + 85;
        }

        //Функция для обработки таймера отвечает за обработку будильника
        private void AlarmTimerOnTick(object sender, EventArgs e)
        {
            // Refreshes both base-menu flags every second.
            OpenOrCloseBaseMenu();
            //Если будильник установлен то обрабатываем данные полученные в настройках будильника записываем вновь полученные данные в NotifyIcon
            if (wasBaseMenuOpen && !isBaseMenu)
            {
                // Runs once after the base menu closes, to pick up settings saved while it was
                // open. Here Hor -1 hides the alarm tray icon and Min alone decides isAlarm.
                try
                {
                    XPathDocument xdoc = new XPathDocument("AlarmSet.xml");
                    XPathNavigator xn = xdoc.CreateNavigator();
                    XPathNodeIterator xni = xn.Select("/Alarm/Hor");
                    while (xni.MoveNext())
                    {
                        int h = xni.Current.ValueAsInt;
                        if (h == -1)
                        {
                            nfArm.Visible = false;
                        }
                        else
                        {
                            nfArm.Visible = true;
                            alarmHor = h;
                        }
                    }
                    xni = xn.Select("/Alarm/Min");
                    while (xni.MoveNext())
                    {
                        int m = xni.Current.ValueAsInt;
                        if (m == -1)
                        {
                            isAlarm = false;
                        }
                        else
                        {
                            alarmMin = m;
                            isAlarm = true;
                        }
                    }
                    xni = xn.Select("/Alarm/Vol");
                    while (xni.MoveNext())
                    {
                        // Vol from 0 to 10 maps onto MediaPlayer's 0 to 1 volume, e.g. 7 gives
                        // 0.7.
                        double v = xni.Current.ValueAsInt;
                        vlm = v / 10.0;
                    }
                    xni = xn.Select("/Alarm/Pth");
                    while (xni.MoveNext())
                    {
                        alarmStrPth = new Uri(xni.Current.ToString());
                    }
                }
                catch
                { }
                nfArm.Text = "Будильник установлен на: " + alarmHor + ":" + alarmMin;
                // Cleared so the file is reread once per close, not every second.
                wasBaseMenuOpen = false;
            }
            if (isAlarm)
            {
                // pt is the previous tick, so the alarm fires once, on the first tick in its minute,
                // whichever second that tick lands on.
                DateTime pt = dt;
                dt = DateTime.Now;
                // Example: for an alarm at 7:30, ticks at 7:29:59 and 7:30:00 fire once, and the
                // tick at 7:30:01 has pt already at 7:30 and skips.
                if (dt.Hour == alarmHor && dt.Minute == alarmMin && (pt.Hour != alarmHor || pt.Minute != alarmMin))
                {
                    isPlayer = true;
                    // A new player is made for each firing and stored in mp; isPlayer marks that
                    // mp exists, for the stop branch below.
                    mp = new MediaPlayer();
                    mp.Volume = vlm;
                    mp.Open(alarmStrPth);
                    mp.Play();
                }
            }
            else if (!isAlarm && isPlayer)
            {
                // Once isAlarm is cleared, e.g. by a click on the alarm tray icon, the player is
                // closed on the following tick.
                mp.Close();
            }
        }

        //Функция для обработки таймера отвечает за восстановления состояния окна в норму
        private void RestoreTimerOnTick(object sender, EventArgs e)
        {
            // Both state changes happen in the same tick, once an hour.
            WindowState = WindowState.Minimized;
            WindowState = WindowState.Normal;
           
        }

        //Метод для установки настроек будильника при запуске программы
        public void ReadSettingAlarm()
        {
            // isAlarm ends as the Min element sets it, since Min is read after Hor: Hor 7 with Min
            // -1 gives false, and Hor -1 with Min 30 gives true with alarmHor unchanged. A read
            // error stops at the failing element and keeps the values set before it.
            try
            {
                XPathDocument xdoc = new XPathDocument("AlarmSet.xml");
                XPathNavigator xn = xdoc.CreateNavigator();
                XPathNodeIterator xni = xn.Select("/Alarm/Hor");
                while (xni.MoveNext())
                {
                    int h = xni.Current.ValueAsInt;
                    if (h == -1)
                    {
                        isAlarm = false;
                    }
                    else
                    {
                        alarmHor = h;
                        isAlarm = true;
                    }
                }
                xni = xn.Select("/Alarm/Min");
                while (xni.MoveNext())
                {
                    int m = xni.Current.ValueAsInt;
                    if (m == -1)
                    {
                        isAlarm = false;
                    }
                    else
                    {
                        alarmMin = m;
                        isAlarm = true;
                    }
                }
                xni = xn.Select("/Alarm/Vol");
                while (xni.MoveNext())
                {
                    int v = xni.Current.ValueAsInt;
                    vlm = v / 10.0;
                }
                xni = xn.Select("/Alarm/Pth");
                while (xni.MoveNext())
                {
                    // Pth must hold an absolute URI or path that the Uri constructor accepts; an
                    // empty value throws into the catch.
                    alarmStrPth = new Uri(xni.Current.ToString());
                }
            }
            catch
            { }
        }

        //Функция обработки ивента загрузки подменю Styler в базовом меню
        private void PunctOnLoad(object sender, BaseMenu.NewEventArg e)
        {
            // gsA 0 asks for Styler: the move handler is hooked again and LoadSettingScin rebuilds
            // the face and binds Styler. Any other value closes Styler if one was ever bound, as
            // isWd records.
            if (e.gsA != 0)
            {
                if (isWd)
                {
                    wd.Close();
                }
            }
            else if (e.gsA == 0)
            {
                // The move handler is taken off first, so BaseOnMove runs once per move.
                bm.LocationChanged -= new EventHandler(BaseOnMove);
                bm.LocationChanged += new EventHandler(BaseOnMove);
                LoadSettingScin();
            }
        }
    }
}
