/*
 * Titles the window as the caller asks and navigates the browser to the path; new Uri needs an
 * absolute path.
 */
using System;
using System.Windows;

namespace HlasovaniSVJ
{
    /// <summary>
    /// Zobrazí místní soubor HTML.
    /// </summary>
    public partial class ProhlizecHTML : Window
    {
        public ProhlizecHTML(string adresaSouboru, string nazevOkna)
        {
            InitializeComponent();
            Title = nazevOkna;
            webBrowser.Navigate(new Uri(adresaSouboru));
        }
    }
}
