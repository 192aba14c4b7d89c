/*
 * User control that shows a string passed to its constructor.
 */
using System.Windows;
using System.Windows.Controls;

namespace VesmírnáBitva.Objekty
{
    /// <summary>
    /// Interakční logika pro Text.xaml
    /// </summary>
    public partial class Text : UserControl
    {
        public Text(string zobrazit)
        {
            InitializeComponent();

            // Appends rather than replaces, so any text already set in the markup stays in front
            // of the given string.
            text.Text += zobrazit;
        }
    }
}
