/*
 * Draws an analog clock face whose hands follow the system time and whose colour, opacity and
 * scale come from BrushesForScin.xml in the working directory. A 500 ms dispatcher timer rotates
 * the hour, minute and second hands of the ArrowOne child. Loading the frame restarts the timer,
 * and unloading stops it and writes the current look back to the file. The int constructor also
 * builds a SettingSkinWindow panel whose five bars feed ColorOnSetting, which copies the bar
 * values into the stop fields, the scale and both gradient brushes. Those fields are the state
 * shared by the loader, the bar handler and the saver, so whatever was applied last is what gets
 * saved.
 */
using System;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Controls.Primitives;
using System.Windows.Markup;
using System.Windows.Threading;
using System.Windows.Media;
using System.Windows.Input;
using System.Xml;
using System.Xml.XPath;

namespace ScinLib {
  public partial class DizFrame : Canvas {
    /// <summary>
    /// Holds only the last frame made by CreateEx or CreateExW; this instance keeps its own hands
    /// and settings.
    /// </summary>
    DizFrame df;
    /// <summary>
    /// Borderless transparent host window for the styling panel; only SettingScin builds it, so it
    /// is null in a frame made by the parameterless constructor.
    /// </summary>
    Window wnd;
    /// <summary>
    /// pivot is 107, half of the 214 frame, and is the centre of every hand rotation.
    /// </summary>
    int pivot = 107, positionMove = 16, fractionScale, wholeScale;
    /// <summary>
    /// Alpha, red, green and blue of the body colour, shared by loading, the bar handler and
    /// saving.
    /// </summary>
    byte stopAk, stopRk, stopGk, stopBk;
    /// <summary>
    /// Uniform scale applied to xCnv; it stays 1 until a load or a bar change replaces it.
    /// </summary>
    double scale = 1;
    DateTime dateTm;
    /// <summary>
    /// Ticks every 500 ms, twice per second, so the second hand moves at most half a second after
    /// the clock's second changes.
    /// </summary>
    DispatcherTimer dt;
    /// <summary>
    /// Styling panel, null unless the int constructor ran; LoadBarXMLsetting and ColorOnSetting
    /// dereference it.
    /// </summary>
    SettingSkinWindow ssw;
    Numb nb;
    ArrowOne ao;
    public DizFrame(){
     InitializeComponent();
     nb = new Numb();
     numb.Children.Add(nb);
     // Shrinks the numeral layer to 80 percent inside the face.
     numb.RenderTransform = new ScaleTransform(0.8, 0.8);
     ao = new ArrowOne();
     arrowBase.Children.Add(ao);
     dt = new DispatcherTimer();
     dt.Interval = TimeSpan.FromMilliseconds(500);
     dt.Tick += MechanicsOnArrow;
     dt.Start();
     this.Unloaded += ThisOnUnload;
     this.Loaded += ThisOnLoad;
     // Applies the saved colour and scale, or writes and applies defaults when the file cannot be
     // read.
     LoadStopXMLsetting();
    }
    /// <summary>
    /// Builds the same frame as the parameterless constructor, together with its styling panel.
    /// </summary>
    public DizFrame(int i){
     this.InitializeComponent();
     nb = new Numb();
     numb.Children.Add(nb);
     numb.RenderTransform = new ScaleTransform(0.8, 0.8);
     ao = new ArrowOne();
     arrowBase.Children.Add(ao);
     dt = new DispatcherTimer();
     dt.Interval = TimeSpan.FromMilliseconds(500);
     dt.Tick += MechanicsOnArrow;
     dt.Start();
     this.Unloaded += ThisOnUnload;
     this.Loaded += ThisOnLoad;
     // SettingScin must run first because it creates ssw, which LoadBarXMLsetting writes into;
     // both loads below repeat the ones SettingScin already made.
     SettingScin();
     LoadBarXMLsetting();
     // Runs last so the fields and brushes end on the file's values, even after bar events changed
     // them during LoadBarXMLsetting.
     LoadStopXMLsetting();
    }

    /// <summary>
    /// Returns a new, separate clock without a styling panel and keeps it in df.
    /// </summary>
    public Canvas CreateEx(){
      df = new DizFrame();
      return df;
    }
    /// <summary>
    /// Like CreateEx, but the new clock also builds its styling panel.
    /// </summary>
    public Canvas CreateExW(int i){
      df = new DizFrame(i);
      return df;
    }
    /// <summary>
    /// Exposes the centerPoint canvas from the markup to callers.
    /// </summary>
    public Canvas CenterMoved(){
      return centerPoint;
    }
    private int PositionMoved(){
      return positionMove;
    }  
//==========  Сохраняем настройки Цвета и Размера  ==========//
    private void SaveXMLsetting(){
      // The scale is stored as integer and fraction parts. For example, 1.2345 gives hScl 1 and
      // lScl 2345. The fraction is rounded to the fourth decimal.
      wholeScale = (int) Math.Truncate(scale);
      fractionScale = (int) Math.Round((scale - wholeScale) * 10000);
    XmlWriterSettings xws = new XmlWriterSettings();
              xws.Indent = true;
              xws.NewLineOnAttributes = true;
    // Overwrites the file in the working directory on each save; the written layout is the one the
    // loaders read back by XPath.
    XmlWriter XmlWrt = XmlWriter.Create("BrushesForScin.xml", xws);
              XmlWrt.WriteStartDocument();
              XmlWrt.WriteStartElement("Brush");
              XmlWrt.WriteStartElement("Stop");
              XmlWrt.WriteElementString("Ak", stopAk.ToString());
              XmlWrt.WriteElementString("Rk", stopRk.ToString());
              XmlWrt.WriteElementString("Gk", stopGk.ToString());
              XmlWrt.WriteElementString("Bk", stopBk.ToString());
              XmlWrt.WriteElementString("hScl", wholeScale.ToString());
              XmlWrt.WriteElementString("lScl", fractionScale.ToString());
              XmlWrt.WriteEndElement();
              XmlWrt.WriteEndElement();
              XmlWrt.WriteEndDocument();
              XmlWrt.Flush();
              XmlWrt.Close();
    }
//==========  Загружаем настройки Цвета и Размера  ==========//
    private void LoadStopXMLsetting(){
      // Any failure, such as a missing file, bad XML or a non-integer value, lands in the catch,
      // which writes the defaults and reloads.
      try{  
      XPathDocument xpd =new XPathDocument("BrushesForScin.xml");
      XPathNavigator xpn = xpd.CreateNavigator();
      // Each while loop keeps the last matching element; a missing element leaves the field's
      // previous value.
      XPathNodeIterator xpni = xpn.Select("/Brush/Stop/hScl");
                while (xpni.MoveNext()) wholeScale = xpni.Current.ValueAsInt;
            xpni = xpn.Select("/Brush/Stop/lScl");
                while (xpni.MoveNext()) fractionScale = xpni.Current.ValueAsInt;    
            xpni = xpn.Select("/Brush/Stop/Ak");
                while (xpni.MoveNext()) stopAk = (byte)xpni.Current.ValueAsInt;    
            xpni = xpn.Select("/Brush/Stop/Rk");
                while (xpni.MoveNext()) stopRk = (byte)xpni.Current.ValueAsInt;    
            xpni = xpn.Select("/Brush/Stop/Gk");
                while (xpni.MoveNext()) stopGk = (byte)xpni.Current.ValueAsInt;    
            xpni = xpn.Select("/Brush/Stop/Bk");
                while (xpni.MoveNext()) stopBk = (byte)xpni.Current.ValueAsInt;    
      }catch{
        XmlDocument xd = new XmlDocument();
        // Default look: opaque, colour 84, 2, 224, and scale 0 + 6000 / 10000 = 0.6.
        string xdstr = "<Brush><Stop><Ak>255</Ak><Rk>84</Rk><Gk>2</Gk><Bk>224</Bk><hScl>0</hScl><lScl>6000</lScl></Stop></Brush>";
        xd.LoadXml(xdstr);
        xd.Save("BrushesForScin.xml");
        // After this nested call returns, the outer call also goes on to apply the same values
        // below.
        LoadStopXMLsetting();
        }
      // Rebuilds the scale from its two parts; for example, hScl 1 and lScl 2500 give 1.25.
      scale = wholeScale + fractionScale / 10000d;
      xCnv.RenderTransform = new ScaleTransform(scale, scale);
      // The numeral brush keeps fixed near-white tones and takes only the alpha from the settings.
      numberBrush.GradientStops[0].Color = Color.FromArgb(stopAk, 230,231,232);
      numberBrush.GradientStops[1].Color = Color.FromArgb(stopAk, 242,243,243);
      numberBrush.GradientStops[2].Color = Color.FromArgb(stopAk, 255,255,255);
      // The body brush alternates white at stops 0 and 2 with the chosen colour at stops 1, 3 and
      // 4, all with the same alpha.
      bodyBrush.GradientStops[0].Color = Color.FromArgb(stopAk, 255,255,255);
      bodyBrush.GradientStops[1].Color = Color.FromArgb(stopAk, stopRk, stopGk, stopBk);
      bodyBrush.GradientStops[2].Color = Color.FromArgb(stopAk, 255,255,255);
      bodyBrush.GradientStops[3].Color = Color.FromArgb(stopAk, stopRk, stopGk, stopBk);
      bodyBrush.GradientStops[4].Color = Color.FromArgb(stopAk, stopRk, stopGk, stopBk);
    }
    /// <summary>
    /// Moves the saved values into the panel's bars; it needs ssw, so it can run only after
    /// SettingScin has created it.
    /// </summary>
    private void LoadBarXMLsetting(){
      try{  
      XPathDocument xpd =new XPathDocument("BrushesForScin.xml");
      XPathNavigator xpn = xpd.CreateNavigator();
      XPathNodeIterator xpni = xpn.Select("/Brush/Stop/hScl");
                while (xpni.MoveNext()) wholeScale = xpni.Current.ValueAsInt;
            xpni = xpn.Select("/Brush/Stop/lScl");
                while (xpni.MoveNext()) fractionScale = xpni.Current.ValueAsInt;
    // Because the bar handlers are attached before this runs, each bar whose value changes raises
    // ColorOnSetting, which copies all bars, including ones not loaded yet, into the fields.
    ssw.ScaleBar.Value = wholeScale + fractionScale / 10000d;   
            xpni = xpn.Select("/Brush/Stop/Ak");
                while (xpni.MoveNext()) ssw.OpacityBar.Value = (byte)xpni.Current.ValueAsInt;    
            xpni = xpn.Select("/Brush/Stop/Rk");
                while (xpni.MoveNext()) ssw.RedBar.Value = (byte)xpni.Current.ValueAsInt;    
            xpni = xpn.Select("/Brush/Stop/Gk");
                while (xpni.MoveNext()) ssw.GreenBar.Value = (byte)xpni.Current.ValueAsInt;    
            xpni = xpn.Select("/Brush/Stop/Bk");
                while (xpni.MoveNext()) ssw.BlueBar.Value = (byte)xpni.Current.ValueAsInt;    
      }catch{
        XmlDocument xd = new XmlDocument();
        string xdstr = "<Brush><Stop><Ak>255</Ak><Rk>84</Rk><Gk>2</Gk><Bk>224</Bk><hScl>0</hScl><lScl>6000</lScl></Stop></Brush>";
        xd.LoadXml(xdstr);
        xd.Save("BrushesForScin.xml");
        // Retries on the freshly written defaults.
        LoadBarXMLsetting();
        }
    }
  
//==========  Устанавливаем панельку настроек Цвета и Размера  ==========//
    private void SettingScin(){
        // The window is borderless and transparent, so only the panel's own drawing shows.
        wnd = new Window();
        wnd.AllowsTransparency = true;
        wnd.WindowStyle = WindowStyle.None;
        wnd.Background = Brushes.Transparent;
        wnd.Title = "Styler";
      ssw = new SettingSkinWindow();
      // Pressing the panel's button saves the current look; the panel's own handler on the same
      // event only tints the button.
      ssw.primBut.MouseDown += PrimBtOnDown;
      ssw.RenderTransform = new ScaleTransform(1.5, 1.5);
      ssw.RedBar.ValueChanged += ColorOnSetting;
      ssw.GreenBar.ValueChanged += ColorOnSetting;
      ssw.BlueBar.ValueChanged += ColorOnSetting;
      ssw.OpacityBar.ValueChanged += ColorOnSetting;
      // Every bar, scale included, goes to one handler that reapplies the full look.
      ssw.ScaleBar.ValueChanged += ColorOnSetting;
      // Bars are loaded first and fields second, so the final state matches the file.
      LoadBarXMLsetting();
      LoadStopXMLsetting();
      wnd.Content = ssw;
    }
    void PrimBtOnDown(object sender, MouseButtonEventArgs e){      
      SaveXMLsetting();
    }
//========== Механика Стрелок часов ==========//    
    void MechanicsOnArrow(object sender, EventArgs e){
       dateTm = DateTime.Now;
       // The hour angle is 30 degrees per hour plus 7.5 degrees per full quarter hour; at 14:40 it
       // is 14 * 30 + 15 = 435 degrees, the same as 75, between 2 and 3.
       Double hngl = dateTm.Hour * 30;
       // The minute and second hands move 6 degrees per unit, jumping in whole steps.
       Double mngl = dateTm.Minute * 6;
       Double sngl = dateTm.Second * 6;
       if ((dateTm.Minute >= 15) && (dateTm.Minute < 30)) hngl = hngl + 7.5;
       if ((dateTm.Minute >= 30) && (dateTm.Minute < 45)) hngl = hngl + 15;
       if (dateTm.Minute >= 45) hngl = hngl + 22.5;
       // Each hand turns about the point (107, 107), and the new transform on each tick replaces
       // the previous one.
       ao.HourArrow.RenderTransform = new RotateTransform(hngl, pivot, pivot);
       ao.MinuteArrow.RenderTransform = new RotateTransform(mngl, pivot, pivot);
       ao.SecondArrow.RenderTransform = new RotateTransform(sngl, pivot, pivot);
    }
    /// <summary>
    /// Reads the five bars into the shared fields and repaints at once; the values reach the file
    /// only on the button press or on unload.
    /// </summary>
    void ColorOnSetting(object sender, EventArgs e){
      stopAk = (byte) ssw.OpacityBar.Value;
      stopRk = (byte) ssw.RedBar.Value;
      stopGk = (byte) ssw.GreenBar.Value;
      stopBk = (byte) ssw.BlueBar.Value;
      scale = ssw.ScaleBar.Value;
      // Scales the whole face uniformly by the bar value.
      xCnv.RenderTransform = new ScaleTransform(ssw.ScaleBar.Value, ssw.ScaleBar.Value);
      numberBrush.GradientStops[0].Color = Color.FromArgb((byte) ssw.OpacityBar.Value, 230,231,232);
      numberBrush.GradientStops[1].Color = Color.FromArgb((byte) ssw.OpacityBar.Value, 242,243,243);
      numberBrush.GradientStops[2].Color = Color.FromArgb((byte) ssw.OpacityBar.Value, 255,255,255);
      bodyBrush.GradientStops[0].Color = Color.FromArgb((byte) ssw.OpacityBar.Value, 255,255,255);
      bodyBrush.GradientStops[1].Color = Color.FromArgb((byte) ssw.OpacityBar.Value, (byte) ssw.RedBar.Value, 
                                                                       (byte) ssw.GreenBar.Value, (byte) ssw.BlueBar.Value);
      bodyBrush.GradientStops[2].Color = Color.FromArgb((byte) ssw.OpacityBar.Value, 255,255,255);
      bodyBrush.GradientStops[3].Color = Color.FromArgb((byte) ssw.OpacityBar.Value, (byte) ssw.RedBar.Value, 
                                                                       (byte) ssw.GreenBar.Value, (byte) ssw.BlueBar.Value);
      bodyBrush.GradientStops[4].Color = Color.FromArgb((byte) ssw.OpacityBar.Value, (byte) ssw.RedBar.Value, 
                                                                       (byte) ssw.GreenBar.Value, (byte) ssw.BlueBar.Value);
    }
    void ThisOnUnload(object sender, EventArgs e){
      // On unload the current look is saved. This works even without a styling panel, because it
      // reads fields only. The hands' timer stops until the frame is loaded again.
      dt.Stop();
      SaveXMLsetting();
    }
    void ThisOnLoad(object sender, EventArgs e){
      // Restarts the hands after an unload stopped them.
      dt.Start();
    }
  }
}
