/*
 * Enemy ship control whose single barva byte, from 0 to 9, sets its fill colour, speed, level and
 * starting health. A boss gets ten times the health and a 200 by 200 size. Setting Životy redraws
 * a health bar and briefly dims the ship.
 */
using System;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Media;
using System.Windows.Shapes;
using System.Windows.Threading;

namespace VesmírnáBitva.Objekty
{
    public partial class NepřátelskáLoď : UserControl
    {
        /// <summary>
        /// Colour index from 0 to 9 that every derived value below switches on; values outside that
        /// range give a transparent fill and zero speed.
        /// </summary>
        byte barva;
        byte směr;
        byte životy;
        byte maxživoty;

        public NepřátelskáLoď(byte nováBarva, bool boss)
        {
            InitializeComponent();
            směr = 2;
            barva = nováBarva;
            // Expects five Path elements named prvek1 to prvek5 in the XAML, each given a brush
            // from NačístBarvu, which reads barva, so barva must be set first.
            for (int i = 1; i <= 5; i++)
                (this.FindName("prvek" + i) as Path).Fill = NačístBarvu();
            // Health is barva + 2, so barva 3 gives 5, or 50 for a boss; barva 9 as a boss gives
            // 110.
            životy = (byte)(barva + 2);
            if (boss)
                životy *= 10;
            // Fixed starting health, used as the denominator for the health bar width.
            maxživoty = životy;
            if (boss)
            {
                Width = 200;
                Height = 200;
            }
        }

        SolidColorBrush NačístBarvu()
        {
            Color vrátit = Colors.Transparent;
            switch (barva)
            {
                case 0:
                    vrátit = Colors.White;
                    break;
                case 1:
                    vrátit = Color.FromRgb(122, 122, 122);
                    break;
                case 2:
                    vrátit = Color.FromRgb(255, 127, 237);
                    break;
                case 3:
                    vrátit = Color.FromRgb(193, 0, 193);
                    break;
                case 4:
                    vrátit = Color.FromRgb(0, 93, 255);
                    break;
                case 5:
                    vrátit = Color.FromRgb(0, 205, 255);
                    break;
                case 6:
                    vrátit = Color.FromRgb(0, 170, 0);
                    break;
                case 7:
                    vrátit = Color.FromRgb(255, 240, 0);
                    break;
                case 8:
                    vrátit = Colors.Orange;
                    break;
                case 9:
                    vrátit = Color.FromRgb(205, 0, 0);
                    break;
            }
            return new SolidColorBrush(vrátit);
        }

        public double Rychlost
        {
            get
            {
                switch (barva)
                {
                    case 0: return 5.5;
                    case 1: return 6;
                    case 2: return 6.5;
                    case 3: return 7;
                    case 4: return 7.5;
                    case 5: return 8;
                    case 6: return 8.5;
                    case 7: return 9;
                    case 8: return 9.5;
                    case 9: return 10;
                    default: return 0;
                }
            }
        }

        public byte Směr
        {
            get { return směr; }
            set { směr = value; }
        }
        /// <summary>
        /// One-based level, so barva 0 is level 1.
        /// </summary>
        public byte Úroveň
        {
            get { return (byte)(barva + 1); }
        }
        public byte Životy
        {
            get { return životy; }
            set 
            { 
                životy = value;
                // The bar is 60 units wide at full health, so 3 of 6 lives gives 30.
                zobrazeníŽivotů.Width = ((double)životy / maxživoty) * 60;
                // Each change dims the ship to 20% opacity, and a one-shot timer restores full
                // opacity after 200 ms and then stops itself.
                Opacity = .2;
                DispatcherTimer časovač = new DispatcherTimer();
                časovač.Interval = TimeSpan.FromMilliseconds(200);
                časovač.Tick += delegate(object source, EventArgs e) 
                { Opacity = 1;
                    časovač.Stop(); };
                časovač.Start();
            }
        }
    }
}
