using System.Windows;
using System.Windows.Controls;
using System.Windows.Controls.Primitives;
using System.Windows.Media;
using System.Windows.Markup;


 namespace ScinLib {
  public partial class Numb : Canvas {
    public Numb()
          {
           InitializeComponent();
           // This shifts the canvas by half its 120x114 size, so the layout is centred on its
           // parent's origin.
           this.RenderTransform = new TranslateTransform(-60, -57);
           // The shadow copy is offset by one pixel to the lower right, beneath the coloured
           // digits.
           shadow.RenderTransform = new TranslateTransform(1, 1);
           TextColored(Colors.Black, Colors.White, Colors.Yellow, Colors.Tomato, new FontFamily("Times New roman"));
          }
    /// <summary>
    /// Only ak2 and ak3 are used, for the face digits. Shadow digits receive the font but keep
    /// their black foreground. ak0 and ak1 are not used.
    /// </summary>
    public void TextColored(Color ak0, Color ak1, Color ak2, Color ak3, FontFamily ff){
      LinearGradientBrush tb2lgb = new LinearGradientBrush(ak2, ak3, 90);
      tb3s.FontFamily = ff;
      tb6s.FontFamily = ff;
      tb9s.FontFamily = ff;
      tb12s.FontFamily = ff;
      tb3.FontFamily = ff;
      tb6.FontFamily = ff;
      tb9.FontFamily = ff;
      tb12.FontFamily = ff;
      tb3.Foreground = tb2lgb;
      tb6.Foreground = tb2lgb;
      tb9.Foreground = tb2lgb;
      tb12.Foreground = tb2lgb;
    }
  }  
}
