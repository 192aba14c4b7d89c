/*
 * User control whose constructor only loads its XAML layout.
 */
using System.Windows;
using System.Windows.Controls;

namespace VesmírnáBitva.Objekty
{
    public partial class BribevexCz : UserControl
    {
        public BribevexCz()
        {
            InitializeComponent();
        }
    }
}
