/*
 * Window that gives the zavřít element keyboard focus on opening and closes itself from the Zavřít
 * event handler.
 */
using System.Windows;

namespace VesmírnáBitva
{
    /// <summary>
    /// Interakční logika pro Verze.xaml
    /// </summary>
    public partial class Verze : Window
    {
        public Verze()
        {
            InitializeComponent();
            // Must follow InitializeComponent, which creates zavřít.
            zavřít.Focus();
        }

        private void Zavřít(object sender, RoutedEventArgs e)
        {
            Close();
        }
    }
}
