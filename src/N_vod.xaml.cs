/*
 * Dialog window that moves keyboard focus to its close button on opening and closes when that
 * button is used.
 */
using System.Windows;
using System.Windows.Controls;

namespace VesmírnáBitva
{
    public partial class Návod : Window
    {
        public Návod()
        {
            InitializeComponent();

            zavřít.Focus();
        }

        private void Zavřít(object sender, RoutedEventArgs e)
        {
            Close();
        }
    }
}
