/*
 * Declares a static integer property that starts at 5 and a nested data class with two string
 * properties and one integer property, with no logic.
 */
using System.Net.Http;
using System.Windows;

namespace HlasovaniSVJ
{
    public partial class MainWindow : Window
    {
        public static int AutomatickeUlozeniMinuty { get; set; } = 5;

        public class LicenceSVJ
        {

            public string NazevSVJ { get; set; }
            public int MaxPocetJednotek { get; set; }
            public string ICSVJ { get; set; }
        }
    }
}
