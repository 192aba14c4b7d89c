/*
 * Runs a canvas shooter in a WPF window. A 30 ms dispatcher timer drives Tik, which lets enemy
 * ships in from a per-level queue, moves ships and bullets, resolves hits and moves to the next
 * level. The fields úroveň, fronta, tiky, body, životy and hraBěží are the state that NováHra,
 * Načíst, Tik, the key handler and Uložit share. Připravit resets the canvas both for a new level
 * and for a loaded game. Skončit stops the timer, after which keys and saving are ignored until
 * NováHra or Načíst starts a game again.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Runtime.Serialization.Formatters.Binary;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;
using System.Windows.Media;
using System.Windows.Threading;
using VesmírnáBitva.Objekty;

namespace VesmírnáBitva
{
    public partial class MainWindow : Window
    {
        /// <summary>
        /// The levels in the order they are played. The fourth and the last are boss levels.
        /// </summary>
        static readonly Úroveň[] úrovně =
        {
            new Úroveň(false, 40, new byte[] { 0, 0, 0, 1, 1, 1 }),
            new Úroveň(false, 35, new byte[] { 1, 1, 2, 2, 2, 3 }),
            new Úroveň(false, 30, new byte[] { 2, 3, 3, 4, 4, 4 }),
            new Úroveň(true, 1, new byte[] { 4 }),
            new Úroveň(false, 25, new byte[] { 5, 5, 6, 6, 7, 7 }),
            new Úroveň(false, 20, new byte[] { 6, 7, 8, 8, 9, 9 }),
            new Úroveň(true, 1, new byte[] { 9 })
        };

        /// <summary>
        /// The save sits in the user's application-data folder, and File.Create in Uložit
        /// overwrites any earlier save.
        /// </summary>
        static readonly string souborUložení = Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.ApplicationData), "VesmírnáBitva.sav");

        Random náhoda = new Random();
        DispatcherTimer časovač = new DispatcherTimer();
        Raketoplán raketoplán = new Raketoplán();
        /// <summary>
        /// Colours of the ships still to enter the current level; Tik dequeues one per spawn.
        /// </summary>
        Queue<byte> fronta = new Queue<byte>();
        /// <summary>
        /// Index into úrovně; the number shown to the player is one higher.
        /// </summary>
        int úroveň;
        int body;
        int životy;
        /// <summary>
        /// Ticks since the last spawn. It is not saved, so a loaded game starts counting again from
        /// zero.
        /// </summary>
        int tiky;
        /// <summary>
        /// Gates key input, saving and life loss; Skončit sets it false.
        /// </summary>
        bool hraBěží;

        public MainWindow()
        {
            InitializeComponent();
            // The upper bound of Next is exclusive, so 40 to 80 stars are scattered, and Připravit
            // keeps them across levels.
            for (int i = náhoda.Next(40, 81); i > 0; i--)
                Umístit(new Hvězda(), náhoda.NextDouble() * plátno.Width, náhoda.NextDouble() * plátno.Height);
            // At 30 ms per tick a Řídkost of 40 lets a ship in about every 1.2 seconds.
            časovač.Interval = TimeSpan.FromMilliseconds(30);
            časovač.Tick += Tik;
        }

        private void NováHra(object sender, RoutedEventArgs e)
        {
            body = 0;
            životy = 3;
            hraBěží = true;
            // Starting at index 0 also clears whatever a previous game left on the canvas.
            SpustitÚroveň(0);
            časovač.Start();
        }

        /// <summary>
        /// Clears the canvas of everything but the stars, then puts the shuttle back at the given
        /// place and lets the given colours wait for their turn.
        /// </summary>
        void Připravit(int číslo, IEnumerable<byte> nepřátelé, double raketoplánX)
        {
            úroveň = číslo;
            fronta = new Queue<byte>(nepřátelé);
            tiky = 0;
            // ToList takes a copy first, because removing from Children while enumerating it would
            // throw. The shuttle is removed too, so it can be added again below without already
            // having a parent.
            foreach (UIElement prvek in plátno.Children.OfType<UIElement>().Where(p => !(p is Hvězda)).ToList())
                plátno.Children.Remove(prvek);
            Umístit(raketoplán, raketoplánX, plátno.Height - raketoplán.Height);
        }

        void SpustitÚroveň(int číslo)
        {
            // Centres the shuttle; with a canvas 800 wide and a shuttle 50 wide its left edge goes
            // to 375.
            Připravit(číslo, úrovně[číslo].Nepřátelé, (plátno.Width - raketoplán.Width) / 2);
            // The level banner comes off after two seconds while play goes on underneath.
            OdebratPozději(ZobrazitZprávu("Úroveň " + (číslo + 1)), 2000);
            UkázatStav();
        }

        private void Uložit(object sender, RoutedEventArgs e)
        {
            // Nothing is saved once a game has ended or before one has started.
            if (!hraBěží)
                return;
            List<KeyValuePair<bool, Point>> střely = new List<KeyValuePair<bool, Point>>();
            foreach (Střela střela in plátno.Children.OfType<Střela>())
                střely.Add(new KeyValuePair<bool, Point>(střela.Nahoru, Poloha(střela)));
            // Ships are keyed by position and keep their remaining Životy, so a partly damaged
            // ship stays damaged after loading.
            Dictionary<Point, KeyValuePair<byte, byte>> lodě = new Dictionary<Point, KeyValuePair<byte, byte>>();
            foreach (NepřátelskáLoď loď in plátno.Children.OfType<NepřátelskáLoď>())
                lodě[Poloha(loď)] = new KeyValuePair<byte, byte>(loď.Úroveň, loď.Životy);
            // Only the shuttle's left edge is stored, because its top is always the bottom row set
            // by Připravit.
            UloženáHra hra = new UloženáHra((byte)úroveň, body, životy, Canvas.GetLeft(raketoplán), střely, fronta.ToList(), lodě, úrovně[úroveň].Boss);
            using (FileStream soubor = File.Create(souborUložení))
                new BinaryFormatter().Serialize(soubor, hra);
        }

        private void Načíst(object sender, RoutedEventArgs e)
        {
            if (!File.Exists(souborUložení))
            {
                MessageBox.Show("Žádná hra není uložena.", "Načíst");
                return;
            }
            UloženáHra hra;
            using (FileStream soubor = File.OpenRead(souborUložení))
                hra = (UloženáHra)new BinaryFormatter().Deserialize(soubor);
            body = hra.Body;
            životy = hra.Životy;
            // Připravit clears the canvas and restores the queue and the shuttle; no level banner
            // is shown on load.
            Připravit(hra.Úroveň, hra.Nepřátelé, hra.Raketoplán);
            foreach (KeyValuePair<bool, Point> střela in hra.Střely)
                Umístit(new Střela(střela.Key), střela.Value.X, střela.Value.Y);
            foreach (KeyValuePair<Point, KeyValuePair<byte, byte>> uložená in hra.ZobrazeníNepřátelé)
            {
                // Úroveň is one more than the colour.
                NepřátelskáLoď loď = new NepřátelskáLoď((byte)(uložená.Value.Key - 1), hra.Boss);
                Umístit(loď, uložená.Key.X, uložená.Key.Y);
                // Životy is set after construction and replaces the constructor's starting value,
                // so damage taken before saving carries over.
                loď.Životy = uložená.Value.Value;
            }
            hraBěží = true;
            UkázatStav();
            časovač.Start();
        }

        static Point Poloha(UIElement prvek)
        {
            return new Point(Canvas.GetLeft(prvek), Canvas.GetTop(prvek));
        }

        void Tik(object sender, EventArgs e)
        {
            // The increment of tiky only runs while ships are queued, so counting stops once the
            // last ship has entered. New ships appear at the top-left corner.
            if (fronta.Count > 0 && ++tiky >= úrovně[úroveň].Řídkost)
            {
                Umístit(new NepřátelskáLoď(fronta.Dequeue(), úrovně[úroveň].Boss), 0, 0);
                tiky = 0;
            }

            // ToList takes a copy because a ship that reaches the shuttle's row is removed inside
            // the loop.
            foreach (NepřátelskáLoď loď in plátno.Children.OfType<NepřátelskáLoď>().ToList())
            {
                // Směr 2 is right, 1 is left. At a side the ship turns and drops one row.
                double x = Canvas.GetLeft(loď) + (loď.Směr == 2 ? loď.Rychlost : -loď.Rychlost);
                // For example, with a canvas 800 wide, a ship 50 wide at 760 moving right at speed
                // 5 reaches 765; 815 exceeds 800, so it turns, is clamped to 750 and drops one
                // row.
                if (x < 0 || x + loď.Width > plátno.Width)
                {
                    loď.Směr = (byte)(loď.Směr == 2 ? 1 : 2);
                    x = Math.Max(0, Math.Min(x, plátno.Width - loď.Width));
                    Canvas.SetTop(loď, Canvas.GetTop(loď) + loď.Height);
                }
                Canvas.SetLeft(loď, x);
                // A ship whose bottom passes the shuttle's top costs a life instead of being shot.
                if (Canvas.GetTop(loď) + loď.Height > Canvas.GetTop(raketoplán))
                {
                    plátno.Children.Remove(loď);
                    ZtratitŽivot();
                }
                else if (náhoda.Next(100) == 0)
                {
                    Střela střela = new Střela(false);
                    Umístit(střela, x + (loď.Width - střela.Width) / 2, Canvas.GetTop(loď) + loď.Height);
                }
            }
            // ZtratitŽivot above may have ended the game; the bullet pass and the level check are
            // then skipped.
            if (!hraBěží)
                return;

            foreach (Střela střela in plátno.Children.OfType<Střela>().ToList())
            {
                // Player bullets rise 15 per tick and enemy bullets fall 10.
                double y = Canvas.GetTop(střela) + (střela.Nahoru ? -15 : 10);
                Canvas.SetTop(střela, y);
                střela.ZměnitBarvu();
                // A bullet is dropped once it is fully above the top or its top is below the
                // bottom.
                if (y + střela.Height < 0 || y > plátno.Height)
                {
                    plátno.Children.Remove(střela);
                }
                else if (střela.Nahoru)
                {
                    // Only the first overlapping ship is hit, and the bullet is used up on it.
                    NepřátelskáLoď zasažená = plátno.Children.OfType<NepřátelskáLoď>().FirstOrDefault(l => Srážka(střela, l));
                    if (zasažená == null)
                        continue;
                    plátno.Children.Remove(střela);
                    zasažená.Životy--;
                    if (zasažená.Životy == 0)
                    {
                        plátno.Children.Remove(zasažená);
                        Vybuchnout(zasažená);
                        // The score grows by the destroyed ship's Úroveň.
                        body += zasažená.Úroveň;
                        UkázatStav();
                    }
                }
                else if (Srážka(střela, raketoplán))
                {
                    plátno.Children.Remove(střela);
                    Vybuchnout(raketoplán);
                    ZtratitŽivot();
                    // Losing the last life stops the game, so the remaining bullets are left
                    // unmoved.
                    if (!hraBěží)
                        return;
                }
            }

            // A level ends only when the queue is empty and no ship is left on the canvas, whether
            // it was shot or lost at the bottom.
            if (fronta.Count == 0 && !plátno.Children.OfType<NepřátelskáLoď>().Any())
            {
                if (úroveň + 1 < úrovně.Length)
                    SpustitÚroveň(úroveň + 1);
                else
                    Skončit("Vítězství!");
            }
        }

        void ZtratitŽivot()
        {
            // The && short-circuits, so no life is taken once the game has stopped. At 1 life, a
            // hit drops it to 0 and ends the game.
            if (hraBěží && --životy == 0)
                Skončit("Konec hry");
            UkázatStav();
        }

        void Skončit(string zpráva)
        {
            hraBěží = false;
            časovač.Stop();
            // The end message is never scheduled for removal, so it stays until Připravit clears
            // the canvas.
            ZobrazitZprávu(zpráva);
        }

        void UkázatStav()
        {
            stav.Text = "Úroveň " + (úroveň + 1) + "    Body: " + body + "    Životy: " + životy;
        }

        private void Klávesa(object sender, KeyEventArgs e)
        {
            if (!hraBěží)
                return;
            double x = Canvas.GetLeft(raketoplán);
            if (e.Key == Key.Left)
                Canvas.SetLeft(raketoplán, Math.Max(0, x - 15));
            else if (e.Key == Key.Right)
                Canvas.SetLeft(raketoplán, Math.Min(plátno.Width - raketoplán.Width, x + 15));
            else if (e.Key == Key.Space)
            {
                Střela střela = new Střela();
                // The bullet is centred horizontally on the shuttle with its bottom at the
                // shuttle's top.
                Umístit(střela, x + (raketoplán.Width - střela.Width) / 2, Canvas.GetTop(raketoplán) - střela.Height);
            }
            else
                return;
            // Only the arrow keys and Space are marked handled; any other key returns early and
            // stays unhandled.
            e.Handled = true;
        }

        void Umístit(FrameworkElement prvek, double x, double y)
        {
            Canvas.SetLeft(prvek, x);
            Canvas.SetTop(prvek, y);
            plátno.Children.Add(prvek);
        }

        static bool Srážka(FrameworkElement a, FrameworkElement b)
        {
            // Tests for overlapping boxes with strict comparisons, so boxes that only touch don't
            // collide: a at left 0 and 10 wide against b at left 10 gives 10 < 10, which is false.
            return Canvas.GetLeft(a) < Canvas.GetLeft(b) + b.Width && Canvas.GetLeft(b) < Canvas.GetLeft(a) + a.Width
                && Canvas.GetTop(a) < Canvas.GetTop(b) + b.Height && Canvas.GetTop(b) < Canvas.GetTop(a) + a.Height;
        }

        void Vybuchnout(FrameworkElement kde)
        {
            Výbuch výbuch = new Výbuch();
            // The explosion is centred on the element and then removed after half a second.
            Umístit(výbuch, Canvas.GetLeft(kde) + (kde.Width - výbuch.Width) / 2, Canvas.GetTop(kde) + (kde.Height - výbuch.Height) / 2);
            OdebratPozději(výbuch, 500);
        }

        Text ZobrazitZprávu(string zpráva)
        {
            Text text = new Text(zpráva);
            text.Foreground = Brushes.White;
            text.FontSize = 48;
            text.Width = plátno.Width;
            text.HorizontalContentAlignment = HorizontalAlignment.Center;
            // The banner spans the full canvas width and sits 40 above the vertical middle.
            Umístit(text, 0, plátno.Height / 2 - 40);
            return text;
        }

        /// <summary>
        /// A one-shot timer takes the element off the canvas, the way NepřátelskáLoď restores its
        /// opacity.
        /// </summary>
        void OdebratPozději(UIElement prvek, int milisekundy)
        {
            // Each call makes its own timer, and stopping it in its first Tick makes it fire only
            // once.
            DispatcherTimer odpočet = new DispatcherTimer();
            odpočet.Interval = TimeSpan.FromMilliseconds(milisekundy);
            odpočet.Tick += delegate(object source, EventArgs e)
            {
                plátno.Children.Remove(prvek);
                odpočet.Stop();
            };
            odpočet.Start();
        }

        private void OtevřítNávod(object sender, RoutedEventArgs e)
        {
            new Návod { Owner = this }.ShowDialog();
        }

        private void OtevřítOHře(object sender, RoutedEventArgs e)
        {
            new OHře { Owner = this }.ShowDialog();
        }

        private void OtevřítVerzi(object sender, RoutedEventArgs e)
        {
            new Verze { Owner = this }.ShowDialog();
        }
    }
}
