/*
 * Dialog window that focuses its close button on opening, closes through Zavřít, and has Odkaz
 * pass a fixed web address to Process.Start.
 */
using System.Windows;
using System.Windows.Controls;
using System.Diagnostics;

namespace VesmírnáBitva
{
    public partial class OHře : Window
    {
        public OHře()
        {
            InitializeComponent();

            zavřít.Focus();
        }

        private void Zavřít(object sender, RoutedEventArgs e)
        {
            Close();
        }

        private void Odkaz(object sender, RoutedEventArgs e)
        {
            Process.Start("http://www.author-site.example/vesmirna_bitva");
        }
    }
}
