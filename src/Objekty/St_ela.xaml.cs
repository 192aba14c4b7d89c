/*
 * Bullet control that records its direction and toggles its fill between red and yellow on each
 * ZměnitBarvu call.
 */
using System.Windows;
using System.Windows.Controls;
using System.Windows.Media;

namespace VesmírnáBitva.Objekty
{
    public partial class Střela : UserControl
    {
        /// <summary>
        /// True when the next ZměnitBarvu call turns the fill red, false when it turns it yellow.
        /// </summary>
        bool barva;
        bool nahoru;

        public Střela(bool nahoru = true)
        {
            InitializeComponent();
            barva = true;
            this.nahoru = nahoru;
            if (!nahoru)
            {
                // Downward bullets shift the shape up 36 units inside the control.
                střela.Margin = new Thickness(0, -36, 0, 0);
            }
        }

        public void ZměnitBarvu()
        {
            if (barva)
            {
                střela.Fill = new SolidColorBrush(Colors.Red);
                barva = false;
            }
            else
            {
                střela.Fill = new SolidColorBrush(Colors.Yellow);
                barva = true;
            }
        }

        public bool Nahoru 
        { 
            get { return nahoru; } 
        }
    }
}
