using System.Windows;

namespace HlasovaniSVJ
{
    /// <summary>
    /// Interakční logika pro App.xaml: aplikace otevírá hlavní okno (StartupUri).
    /// </summary>
    public partial class App : Application
    {
    }
}
