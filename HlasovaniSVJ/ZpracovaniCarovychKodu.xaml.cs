/*
 * Reads barcode lines that are typed, scanned or pasted into txtKody. Each line is matched to a
 * participant through the meeting code plus a unit number, and the participant's vote is set. In
 * the normal mode the vote comes from the selected radio button and is written to participants in
 * the collection passed to the constructor. In per rollam mode each code also carries a resolution
 * number and the vote itself, and the match is made among the participants of that resolution's
 * question. Lines that cannot be matched go to txtLog, and a message box reports whether any such
 * errors occurred.
 */
using System;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using System.ComponentModel;
using System.Runtime.CompilerServices;
using System.Collections.ObjectModel;
using KnihovnaDatovychTridHlasovaniSVJ;

namespace HlasovaniSVJ
{
    /// <summary>
    /// Interakční logika pro ZpracovaniCarovychKodu.xaml
    /// </summary>
    public partial class ZpracovaniCarovychKodu : Window, INotifyPropertyChanged
    {
        /// <summary>
        /// Taken from Application.Current.MainWindow in the constructor. It supplies Schuze, whose
        /// PerRollam, KodSchuze and Otazky drive both processing paths.
        /// </summary>
        private MainWindow hlavniOknoProgramu;
        /// <summary>
        /// Collection given by the caller. The normal mode changes JakHlasoval on the participant
        /// objects it holds.
        /// </summary>
        private ObservableCollection<Ucastnik> seznamUcastniku;
        /// <summary>
        /// Vote applied to every matched line in the normal mode. It starts as Pro, the radio
        /// buttons change it, and per rollam processing ignores it.
        /// </summary>
        private Ucastnik.Hlasovani jakHlasoval;
        /// <summary>
        /// Count of non-empty lines in txtKody, recomputed on every text change.
        /// </summary>
        private int pocetRadku;

        /// <summary>
        /// The cast of the main window throws if the application's main window is not a MainWindow.
        /// </summary>
        public ZpracovaniCarovychKodu(ObservableCollection<Ucastnik> ucastniciHlasovani)
        {
            InitializeComponent();

            this.hlavniOknoProgramu = (MainWindow)Application.Current.MainWindow;
            this.jakHlasoval = Ucastnik.Hlasovani.Pro;
            this.seznamUcastniku = ucastniciHlasovani;

            // Pokud je hlasování per rollam, skryje se možnost výběru Pro, proti, nebo zdržel se
            if (this.hlavniOknoProgramu.Schuze.PerRollam)
            {
                // Hidden rather than Collapsed, so the buttons' layout space stays reserved.
                gridRadioButtons.Visibility = Visibility.Hidden;

                this.Title += " Per Rollam";
            }
        }

        /// <summary>
        /// Maps the checked button's Name to a vote. An unknown name leaves the previous vote in
        /// place. Focus goes back to txtKody so that further scanner input lands there, and the
        /// null-conditional call skips this if txtKody does not exist yet.
        /// </summary>
        private void radioButtonHlasovani_Checked(object sender, RoutedEventArgs e)
        {
            try
            {
                // jak hlasoval
                switch ((sender as RadioButton).Name)
                {
                    case "radioButtonPro":
                        this.jakHlasoval = Ucastnik.Hlasovani.Pro;
                        break;
                    case "radioButtonProti":
                        this.jakHlasoval = Ucastnik.Hlasovani.Proti;
                        break;
                    case "radioButtonZdrzelSe":
                        this.jakHlasoval = Ucastnik.Hlasovani.ZdrzelSe;
                        break;
                    default:
                        break;
                }

                txtKody?.Focus();
            }
            catch (Exception ex)
            {
                MessageBox.Show("Chyba při výběru hlasu.", "Chyba", MessageBoxButton.OK, MessageBoxImage.Error);
                MainWindow.log.ErrorFormat("Chyba při výběru hlasu: ({0})", ex);
            }
        }


        #region INotify
        public event PropertyChangedEventHandler PropertyChanged;
        /// <summary>
        /// CallerMemberName fills in the calling member's name when no name is passed.
        /// </summary>
        private void NotifyPropertyChanged([CallerMemberName] string propertyName = "")
        {
            if (PropertyChanged != null)
            {
                PropertyChanged(this, new PropertyChangedEventArgs(propertyName));
            }
        }
        #endregion

        #region Okno
        private void Window_Loaded(object sender, RoutedEventArgs e)
        {
            //focus  
            txtKody.Focus();
        }
        #endregion

        #region ZpracovaniCarovychKodu
        /// <summary>
        /// Chooses the path from Schuze.PerRollam. An exception aborts processing midway, and votes
        /// already assigned before it stay assigned.
        /// </summary>
        private void BtnZpracovat_Click(object sender, RoutedEventArgs e)
        {
            try
            {
                if (this.hlavniOknoProgramu.Schuze.PerRollam)
                    this.ZpracovatPerRollam();
                else
                    this.Zpracovat();
            }
            catch (Exception ex)
            {
                MessageBox.Show("Chyba při zpracování čárových kódů.", "Chyba", MessageBoxButton.OK, MessageBoxImage.Error);
                MainWindow.log.ErrorFormat("Chyba při zpracování čárových kódů: ({0})", ex);
            }
        }

        private void Zpracovat()
        {
            txtLog.Clear();

            int pocetChybZpracovani = 0;

            // Splitting on Environment.NewLine only, so lines separated by a bare line feed stay
            // joined as one code.
            string[] kody = txtKody.Text.Split(new string[] { System.Environment.NewLine }, StringSplitOptions.None);

            for (int i = 0; i < kody.Length; i++)
            {
                var item = kody[i];

                // Only truly empty lines are skipped. A whitespace-only line is looked up and then
                // reported as not found.
                if (item != string.Empty)
                {
                    // The scanned line must equal this prefix plus a unit number exactly, with no
                    // trimming of the line. For example, KodSchuze 12 and CisloJednotky 5 need the
                    // line "12/5".
                    string cisloSchuze = Convert.ToString(hlavniOknoProgramu.Schuze.KodSchuze).Trim() + "/"; //pr. 6604/24, kdy v kodu je 24/660424/9999

                    // Pairs every participant with each represented unit and takes the first
                    // participant whose unit matches. DefaultIfEmpty(null).First() returns null
                    // instead of throwing when nothing matches, and with duplicate unit numbers
                    // the earliest participant in the collection wins.
                    Ucastnik vyhledaniUcastnika = this.seznamUcastniku.Where(x => x.ZastupovaneJednotky.Count > 0).SelectMany(a => a.ZastupovaneJednotky, (ucastnik, jednotka) => new { ucastnik, jednotka }).Where(a => cisloSchuze + a.jednotka.CisloJednotky == item).Select(a => a.ucastnik).DefaultIfEmpty(null).First();

                    if (vyhledaniUcastnika != null)
                    {
                        // Looks the participant up again by IDUcastnik in the same collection.
                        // Scanning a unit twice simply sets the vote again, and a later line
                        // overwrites an earlier one.
                        this.seznamUcastniku.FirstOrDefault(x => x.IDUcastnik == vyhledaniUcastnika.IDUcastnik).JakHlasoval = this.jakHlasoval;
                    }
                    else
                    {
                        txtLog.AppendText(item + " - jednotka pro tento kód shromáždění nebyla nalezena! \r\n");
                        pocetChybZpracovani++;
                    }

                }
            }

            if (pocetChybZpracovani > 0)
                MessageBox.Show("Zpracování čárových kódů bylo dokončeno. \r\nPři zpracování došlo k chybám, které si můžete zobrazit na záložce Chyby při zpracování čárových kódů.", "Imformace", MessageBoxButton.OK, MessageBoxImage.Warning);
            else
                MessageBox.Show("Zpracování čárových kódů bylo dokončeno.", "Imformace", MessageBoxButton.OK, MessageBoxImage.Information);
        }

        /// <summary>
        /// Each code is split on '/': the last segment is the vote, the one before it is the
        /// resolution number, and everything earlier is the meeting-and-unit key.
        /// </summary>
        private void ZpracovatPerRollam()
        {
            txtLog.Clear();

            int pocetChybZpracovani = 0;

            string[] kody = txtKody.Text.Split(new string[] { System.Environment.NewLine }, StringSplitOptions.None);

            foreach (var item in kody)
            {
                if (item != string.Empty)
                {
                    string[] polozky = item.Split('/');
                    // Drops the last two segments. For example, "12/5/3/1" gives the key "12/5",
                    // resolution 3 and vote "1". With fewer than two segments Take receives a
                    // non-positive count and yields an empty key.
                    string[] aBezUsneseni = polozky.Take(polozky.Count() - 2).ToArray();

                    string kodBezUsneseni = String.Join("/", aBezUsneseni);

                    int cisloUsneseni = 0;

                    int parsedValue;

                    // When parsing fails, the line is logged but processing continues with
                    // resolution 0. The lookup below then searches questions whose KodOtazky is 0,
                    // so one line can add two log entries.
                    if (polozky.Count() >= 2 && int.TryParse(polozky[polozky.Count() - 2], out parsedValue))
                    {
                        cisloUsneseni = parsedValue;
                    }
                    else
                    {
                        txtLog.AppendText(item + " - číslo usnesení v čárovém kódu nebylo nalezeno! \r\n");
                        pocetChybZpracovani++;
                    }

                    string cisloSchuze = Convert.ToString(hlavniOknoProgramu.Schuze.KodSchuze).Trim() + "/"; //pr. 6604/24, kdy v kodu je 24/660424/9999

                    // Searches only participants attached to questions whose KodOtazky equals the
                    // resolution number. The vote is set on that question's participant object,
                    // not on seznamUcastniku.
                    Ucastnik vyhledaniUcastnika = this.hlavniOknoProgramu.Schuze.Otazky.Where(otazka => otazka.KodOtazky == cisloUsneseni).SelectMany(otazka => otazka.Ucastnici, (otazka, ucastnik) => new { otazka, ucastnik }).Where(a => a.ucastnik.ZastupovaneJednotky.Count > 0).SelectMany(a => a.ucastnik.ZastupovaneJednotky, (a, jednotka) => new { a, jednotka }).Where(a => cisloSchuze + a.jednotka.CisloJednotky == kodBezUsneseni).Select(a => a.a.ucastnik).DefaultIfEmpty(null).First();

                    if (vyhledaniUcastnika != null)
                    {
                        // Only a last segment of exactly "1" means Pro. Any other value, including
                        // "0" or an empty segment, gives Proti, so ZdrzelSe never arises here.
                        Ucastnik.Hlasovani hlasPerRollam = item.Split('/').Last() == "1" ? Ucastnik.Hlasovani.Pro : Ucastnik.Hlasovani.Proti;

                        vyhledaniUcastnika.JakHlasoval = hlasPerRollam;
                    }
                    else
                    {
                        txtLog.AppendText(item + " - jednotka pro tento kód shromáždění nebyla nalezena! \r\n");
                        pocetChybZpracovani++;
                    }
                }
            }

            if (pocetChybZpracovani > 0)
                MessageBox.Show("Zpracování čárových kódů bylo dokončeno. \r\nPři zpracování došlo k chybám, které si můžete zobrazit na záložce Chyby při zpracování čárových kódů.", "Imformace", MessageBoxButton.OK, MessageBoxImage.Warning);
            else
                MessageBox.Show("Zpracování čárových kódů bylo dokončeno.", "Imformace", MessageBoxButton.OK, MessageBoxImage.Information);
        }

        /// <summary>
        /// Clears whichever tab is selected, and only after the answer Yes; No and Cancel both
        /// leave the text. If no tab item is selected, the null reference is caught and reported.
        /// </summary>
        private void BtnSmazat_Click(object sender, RoutedEventArgs e)
        {
            try
            {
                TabItem typTabItem = tab.SelectedItem as TabItem;

                if (typTabItem.Name == "tabKody")
                {
                    MessageBoxResult messageBox = MessageBox.Show("Chcete skutečně odstranit seznam načtených čárových kódů?", "Dotaz", MessageBoxButton.YesNoCancel, MessageBoxImage.Question);

                    if (messageBox == MessageBoxResult.Yes)
                    {
                        txtKody.Clear();
                        txtKody.Focus();
                    }

                }
                else
                {
                    MessageBoxResult messageBox = MessageBox.Show("Chcete skutečně odstranit seznam chyb při zpracování čárových kódů?", "Dotaz", MessageBoxButton.YesNoCancel, MessageBoxImage.Question);

                    if (messageBox == MessageBoxResult.Yes)
                    {
                        txtLog.Clear();
                        txtLog.Focus();
                    }
                }
            }
            catch (Exception ex)
            {
                MessageBox.Show("Chyba při smazání.", "Chyba", MessageBoxButton.OK, MessageBoxImage.Error);
                MainWindow.log.ErrorFormat("Chyba při smazání: ({0})", ex);
            }

        }

        private void TxtKody_TextChanged(object sender, TextChangedEventArgs e)
        {
            // Uses the same split as processing, so the displayed count matches the lines that
            // processing will attempt, including whitespace-only ones.
            string[] lines = (sender as TextBox).Text.Split(new string[] { System.Environment.NewLine }, StringSplitOptions.None);
            this.pocetRadku = lines.Where(x => !string.IsNullOrEmpty(x)).Count();

            this.txtPocet.Text = Convert.ToString(this.pocetRadku);
        }

        private void BtnBarCode_Click(object sender, RoutedEventArgs e)
        {
            try
            {
                // Opened modally with this window as owner, so it stays on top and blocks input
                // here until it is closed.
                OvladaniCtecek ovladaniCtecek = new OvladaniCtecek() { Owner = this };
                ovladaniCtecek.ShowDialog();
            }
            catch (Exception ex)
            {
                MessageBox.Show("Chyba při otevírání kódů pro ovládání čtečky.", "Chyba", MessageBoxButton.OK, MessageBoxImage.Error);
                MainWindow.log.ErrorFormat("Chyba při otevírání kódů pro ovládání čtečky: ({0})", ex);
            }
        }
        #endregion

        /// <summary>
        /// The hint text block is hidden while the expander is open and shown again when it
        /// collapses.
        /// </summary>
        private void Expander_Expanded(object sender, RoutedEventArgs e)
        {
            textBlockExpander.Visibility = Visibility.Hidden;
        }

        private void Expander_Collapsed(object sender, RoutedEventArgs e)
        {
            textBlockExpander.Visibility = Visibility.Visible;
        }
    }
}
