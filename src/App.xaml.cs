using System.Windows;

namespace VesmírnáBitva
{
    public partial class App : Application
    {
    }
}
