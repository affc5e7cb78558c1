/*
 * Provides the styling panel, with five bars for scale, opacity, red, green and blue, and a button
 * with hover and press feedback. On creation it fills the colour bars from BrushesForScin.xml,
 * first writing the default document to that file if reading fails.
 */
using System;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Controls.Primitives;
using System.Windows.Markup;
using System.Windows.Threading;
using System.Windows.Media;
using System.Xml.XPath;
using System.Xml;


namespace ScinLib {
  public partial class SettingSkinWindow : Canvas{
    /// <summary>
    /// Receive the saved scale parts; DizFrame fills ScaleBar itself.
    /// </summary>
    int wholeScale, fractionScale;
    public SettingSkinWindow(){
      InitializeComponent();
      primBut.MouseEnter += PrimBtOnEnt;
      primBut.MouseLeave += PrimBtOnLv;
      primBut.MouseDown += PrimBtOnDown;
      primBut.MouseUp += PrimBtOnUp;
      // Squashes each bar to half height while keeping its width.
      ScaleBar.RenderTransform = new ScaleTransform(1, 0.5);
      OpacityBar.RenderTransform = new ScaleTransform(1, 0.5);
      RedBar.RenderTransform = new ScaleTransform(1, 0.5);
      GreenBar.RenderTransform = new ScaleTransform(1, 0.5);
      BlueBar.RenderTransform = new ScaleTransform(1, 0.5);
      // Runs before any owner attaches ValueChanged handlers, so these values repaint no clock.
      LoadXMLsetting();
    }
    
    void PrimBtOnDown(object sender, EventArgs e){
      // While the button is pressed, a translucent yellow wash with alpha 50 of 255 covers it.
      SolidColorBrush scb = new SolidColorBrush(Color.FromArgb(50, 255, 255, 0)); 
      plenka.Fill = scb;
    }
    void PrimBtOnUp(object sender, EventArgs e){
      plenka.Fill = Brushes.Transparent;
    }
    void PrimBtOnEnt(object sender, EventArgs e){
      // Hover shifts the middle gradient stop to 0.4, and leaving restores 0.56.
      lgb.GradientStops[1].Offset = 0.4;
    }
    void PrimBtOnLv(object sender, EventArgs e){
      lgb.GradientStops[1].Offset = 0.56;
    }
//==========  Загружаем настройки Цвета и Начальные размеры  ==========//
    public void LoadXMLsetting(){
      // Any read or parse failure writes the default document and reloads; each while loop keeps
      // the last matching element.
      try{  
      XPathDocument xpd =new XPathDocument("BrushesForScin.xml");
      XPathNavigator xpn = xpd.CreateNavigator();
      XPathNodeIterator xpni = xpn.Select("/Brush/Stop/hScl");
                while (xpni.MoveNext()) wholeScale = xpni.Current.ValueAsInt;
            xpni = xpn.Select("/Brush/Stop/lScl");
                while (xpni.MoveNext()) fractionScale = xpni.Current.ValueAsInt;    
            xpni = xpn.Select("/Brush/Stop/Ak");
                while (xpni.MoveNext()) OpacityBar.Value = (byte)xpni.Current.ValueAsInt;    
            xpni = xpn.Select("/Brush/Stop/Rk");
                while (xpni.MoveNext()) RedBar.Value = (byte)xpni.Current.ValueAsInt;    
            xpni = xpn.Select("/Brush/Stop/Gk");
                while (xpni.MoveNext()) GreenBar.Value = (byte)xpni.Current.ValueAsInt;    
            xpni = xpn.Select("/Brush/Stop/Bk");
                while (xpni.MoveNext()) BlueBar.Value = (byte)xpni.Current.ValueAsInt;    
      }catch{
        XmlDocument xd = new XmlDocument();
        string xdstr = "<Brush><Stop><Ak>255</Ak><Rk>84</Rk><Gk>2</Gk><Bk>224</Bk><hScl>0</hScl><lScl>6000</lScl></Stop></Brush>";
        xd.LoadXml(xdstr);
        xd.Save("BrushesForScin.xml");
        LoadXMLsetting();
        }
    }
  }
}
