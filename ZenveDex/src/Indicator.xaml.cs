/*
 * Draws one digit on a seven-segment display made of the shapes i1 to i7: setting gsDigit stores
 * the number and fills the segments that digit needs with Tomato. Drawing only adds fill, so
 * gsClrIndFill, which fills all seven segments with one brush and sets a 0.3 stroke, serves as the
 * reset before a new digit. gsClrInd and gsStrokeInd style the segment outlines. Because
 * gsClrIndFill overwrites the stroke thickness, a custom thickness has to be set after it.
 */
using System.Windows;
using System.Windows.Controls;
using System.Windows.Media;

namespace ZenveDex
{
    /// <summary>
    /// Логика взаимодействия для Indicator.xaml
    /// </summary>
    public partial class Indicator : UserControl
    {
        public Indicator()
        {
            InitializeComponent();
            // Lets the control take keyboard focus.
            this.Focusable =true;
        }

        /// <summary>
        /// Starts at 0, but nothing is drawn until gsDigit is set.
        /// </summary>
        int digit = 0;

        /// <summary>
        /// Segments are only ever filled here, never cleared, so the parameter is ignored and the
        /// digit comes from the field. Unlit segments must be reset (for example through
        /// gsClrIndFill) before a new digit is drawn, or the old segments stay lit.
        /// </summary>
        public void Visualisation(int i)
        {
            SolidColorBrush br;
            // A new brush is made on each call and shared by all segments lit in that call.
            br = new SolidColorBrush(Colors.Tomato);

            if (digit == 0)
            {
                i1.Fill = br;
                i2.Fill = br;
                i3.Fill = br;
                i4.Fill = br;
                i5.Fill = br;
                i7.Fill = br;
            }

            else if (digit == 1)
            {
                // For example, digit 1 lights only i1 and i2; a digit outside 0 to 9 matches no
                // branch and fills nothing.
                i1.Fill = br;
                i2.Fill = br;
            }

            else if (digit == 2)
            {
                i1.Fill = br;
                i3.Fill = br;
                i5.Fill = br;
                i6.Fill = br;
                i7.Fill = br;
            }

            else if (digit == 3)
            {
                i1.Fill = br;
                i2.Fill = br;
                i3.Fill = br;
                i6.Fill = br;
                i7.Fill = br;
            }

            else if (digit == 4)
            {
                i1.Fill = br;
                i2.Fill = br;
                i4.Fill = br;
                i6.Fill = br;
            }

            else if (digit == 5)
            {
                i2.Fill = br;
                i3.Fill = br;
                i4.Fill = br;
                i6.Fill = br;
                i7.Fill = br;
            }

            else if (digit == 6)
            {
                i2.Fill = br;
                i3.Fill = br;
                i4.Fill = br;
                i5.Fill = br;
                i6.Fill = br;
                i7.Fill = br;
            }

            else if (digit == 7)
            {
                i1.Fill = br;
                i2.Fill = br;
                i3.Fill = br;
            }

            else if (digit == 8)
            {
                i1.Fill = br;
                i2.Fill = br;
                i3.Fill = br;
                i4.Fill = br;
                i5.Fill = br;
                i6.Fill = br;
                i7.Fill = br;
            }

            else if (digit == 9)
            {
                i1.Fill = br;
                i2.Fill = br;
                i3.Fill = br;
                i4.Fill = br;
                i6.Fill = br;
                i7.Fill = br;
            }
        }

        public Brush gsClrInd
        {
            set
            {
                i1.Stroke = value;
                i2.Stroke = value;
                i3.Stroke = value;
                i4.Stroke = value;
                i5.Stroke = value;
                i6.Stroke = value;
                i7.Stroke = value;
            }
        }
        public Brush gsClrIndFill
        {
            set
            {
                // Thickness is reset to 0.3 along with the fill, overriding any earlier
                // gsStrokeInd value.
                i1.StrokeThickness = 0.3;
                i2.StrokeThickness = 0.3;
                i3.StrokeThickness = 0.3;
                i4.StrokeThickness = 0.3;
                i5.StrokeThickness = 0.3;
                i6.StrokeThickness = 0.3;
                i7.StrokeThickness = 0.3;
                i1.Fill = value;
                i2.Fill = value;
                i3.Fill = value;
                i4.Fill = value;
                i5.Fill = value;
                i6.Fill = value;
                i7.Fill = value;
            }
        }

      

        /// <summary>
        /// Applies to all seven outlines and lasts until the next gsClrIndFill.
        /// </summary>
        public double gsStrokeInd
        {
            set
            {
                i1.StrokeThickness = value;
                i2.StrokeThickness = value;
                i3.StrokeThickness = value;
                i4.StrokeThickness = value;
                i5.StrokeThickness = value;
                i6.StrokeThickness = value;
                i7.StrokeThickness = value;
            }
        }
        public int gsDigit
        {
            get { return digit; }
            // Stores the digit first and then draws it, so Visualisation reads the new value.
            set { Visualisation(digit = value); }
        }
    }
}
