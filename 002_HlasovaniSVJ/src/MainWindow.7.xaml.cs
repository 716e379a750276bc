using System.Net.Http;
using System.Windows;

namespace HlasovaniSVJ
{
    public partial class MainWindow : Window
    {
        /// <summary>
        /// Logger named after the declaring type, so log entries from this window carry its full
        /// type name.
        /// </summary>
        public static readonly log4net.ILog log = log4net.LogManager.GetLogger(System.Reflection.MethodBase.GetCurrentMethod().DeclaringType);
        /// <summary>
        /// Autosave interval in minutes; defaults to 5 until something assigns it.
        /// </summary>
        public static int AutomatickeUlozeniMinuty { get; set; } = 5;
        private static readonly HttpClient httpClient = new HttpClient();

        public class LicenceSVJ
        {

            public string NazevSVJ { get; set; }
            public int MaxPocetJednotek { get; set; }
            public string ICSVJ { get; set; }
        }
    }
}
