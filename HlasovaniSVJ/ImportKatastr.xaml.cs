/*
 * Turns pasted text into unit and owner records. The click handler reads both rich text boxes,
 * splits the unit numbers on commas and scans the owner text line by line. It then hides the input
 * controls and binds the two filled lists to their grids. Owner parsing keeps the current name,
 * address and share in fields between lines, so a share line and a name line can come in either
 * order before an owner is built.
 */
using System;
using System.ComponentModel;
using System.Text.RegularExpressions;
using KnihovnaDatovychTridHlasovaniSVJ;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Documents;

namespace HlasovaniSVJ
{
    public partial class ImportKatastr : Window
    {
        public BindingList<Jednotka> NoveJednotky
        {
            get
            {
                return _noveJednotky;
            }
        }
        /// <summary>
        /// The handler only appends to these lists and never clears them, so entries from an
        /// earlier run stay.
        /// </summary>
        private BindingList<Jednotka> _noveJednotky = new BindingList<Jednotka>();

        public BindingList<Vlastnik> NoviVlastnici
        {
            get
            {
                return _noviVlastnici;
            }
        }
        private BindingList<Vlastnik> _noviVlastnici = new BindingList<Vlastnik>();

        /// <summary>
        /// These values carry over from line to line. The share is reset only when a new share line
        /// is found, and the name and address only after an owner is added.
        /// </summary>
        private int CitatelVlastnika;
        private int JmenovatelVlastnika;
        string JmenoVlastnika = "";
        string AdresaVlastnika = "";

        public ImportKatastr()
        {
            InitializeComponent();
        }

        private void Button_Click(object sender, RoutedEventArgs e)
        {
            BoxJednotky.Visibility = Visibility.Hidden;
            BoxVlastnici.Visibility = Visibility.Hidden;
            lblJednotky.Visibility = Visibility.Hidden;
            lblVlastnici.Visibility = Visibility.Hidden;
            btnPokracovat.Visibility = Visibility.Hidden;

            GridNoveJednotky.Visibility = Visibility.Visible;
            GridNoviVlastnici.Visibility = Visibility.Visible;

            // Reading the whole document range gives the plain text that the checks below compare
            // with "\r\n".
            TextRange textRangeJednotky = new TextRange(BoxJednotky.Document.ContentStart, BoxJednotky.Document.ContentEnd);
            var jednotky = textRangeJednotky.Text;

            TextRange textRangeVlastnici = new TextRange(BoxVlastnici.Document.ContentStart, BoxVlastnici.Document.ContentEnd);
            var vlastnici = textRangeVlastnici.Text;

            string[] cislaJednotek = jednotky.Split(new Char[] { ',' });

            // Text that is nothing but a line break counts as empty input, and no units are added.
            if (jednotky != "\r\n")
            {
                foreach (string s in cislaJednotek)
                {
                     // Line breaks are removed before trimming, so "12\r\n" becomes "12". An empty
                     // piece, as from ",,", still gives a unit with an empty number.
                     NoveJednotky.Add(new Jednotka { CisloJednotky=s.Replace("\r\n","").Trim() });
                     
                }
            }

            if (vlastnici != "\r\n")
            {
                var seznam_vlastniku = Regex.Split(vlastnici, "\r\n");

                foreach (var vlastnik in seznam_vlastniku)
                {
                    // A share line holds digits, a slash and digits and is under 20 characters
                    // long. A longer line, such as an address containing "12/3", is not read as a
                    // share.
                    if (Regex.IsMatch(vlastnik, @"\d{1,12}[/]\d{1,12}") & vlastnik.Length < 20)
                    {

                        Match m = Regex.Match(vlastnik, @"\d{1,12}");
                        int counter = 1;
                        CitatelVlastnika = 0;
                        JmenovatelVlastnika = 0;

                        // Only the first two digit runs count: "1/2" gives numerator 1 and
                        // denominator 2, and any later runs are skipped.
                        while (m.Success)
                        {
                            if (counter == 1)
                            {
                                CitatelVlastnika = int.Parse(m.Value);
                            }
                            if (counter == 2)
                            {
                                JmenovatelVlastnika = int.Parse(m.Value);
                            }
                            counter++;
                            m = m.NextMatch();
                        }

                    }

                    // The first comma splits the name from the address. A comma at position 0, or
                    // no comma, leaves the previous name and address in place.
                    int index = vlastnik.IndexOf(",");
                    if (index > 0)
                    {
                        JmenoVlastnika = vlastnik.Substring(0, index).Trim();
                        AdresaVlastnika = vlastnik.Substring(index + 1).Trim();
                        // A name starting with "SJM" with nothing after the comma is cleared, so
                        // that line never becomes an owner by itself.
                        if (AdresaVlastnika.Length == 0 & JmenoVlastnika.StartsWith("SJM", StringComparison.Ordinal))
                        {
                            JmenoVlastnika = "";
                        }
                    }


                    // An owner is added once a positive denominator, a name and an address are all
                    // known. For example, "X, Street 1" followed by "1/2" adds one owner with
                    // share 1/2 while the second line is processed.
                    if (JmenovatelVlastnika > 0 & JmenoVlastnika.Length > 0 & AdresaVlastnika.Length > 0)
                    {
                        NoviVlastnici.Add(new Vlastnik(JmenoVlastnika, AdresaVlastnika, CitatelVlastnika, JmenovatelVlastnika));
                        JmenoVlastnika = "";
                        AdresaVlastnika = "";
                    }

                }
            }


            // The grids are bound only after both lists are filled.
            GridNoveJednotky.ItemsSource = NoveJednotky;
            GridNoviVlastnici.ItemsSource = NoviVlastnici;
        }
    }
}
