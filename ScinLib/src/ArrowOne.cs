/*
 * Holds the clock hands that DizFrame places in its arrow layer and rotates.
 */
using System.Windows;
using System.Windows.Controls;
using System.Windows.Controls.Primitives;
using System.Windows.Markup;

namespace ScinLib {
  public partial class ArrowOne : Canvas {
    public ArrowOne()
          {
           InitializeComponent();
          }
  }
}
