/*
 * Imports the units of a building and their co-owners from the Katastr nemovitostí service into
 * the meeting held by the main window, replacing whatever units that meeting had. After a login,
 * which creates two service clients with the same credentials and loads the user's XML "Výpis z
 * katastru" reports, there are three ways to get units. One is a new request by part of a
 * municipality and house number, which is saved as an XML file and parsed. Another is an existing
 * report picked by its id. The third is a previously saved XML file opened from disk. Each path
 * fills SeznamJednotek, then calls PrevestJednotkyDoHlasovani, sets JeImportDokoncen and closes
 * the window. Login state and both clients are static, so they outlive a window instance, which is
 * why the window logs out both on construction and on closing.
 */
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.ComponentModel;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Runtime.ExceptionServices;
using System.Security;
using System.ServiceModel.Security;
using System.Text.RegularExpressions;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Data;
using System.Windows.Input;
using System.Windows.Markup;
using System.Windows.Media;
using System.Xml;
using CUZK_Library;
using CUZK_Library.CiselnikReference;
using static CUZK_Library.DatoveTridyKatastru;
using KnihovnaDatovychTridHlasovaniSVJ;
using Microsoft.Win32;
using MainWindow = HlasovaniSVJ.MainWindow;

namespace HlasovaniSVJ
{
    /// <summary>
    /// Interakční logika pro ImportKatastruAPI.xaml
    /// </summary>
    public partial class ImportKatastruAPI
    {
        /// <summary>
        /// Read from the main window in the constructor; PrevestJednotkyDoHlasovani adds the
        /// imported units and clears question participants through this reference.
        /// </summary>
        private SVJschuze AktualniSchuze { get; set; }

        /// <summary>
        /// Static, so it is shared by every instance of the window; it is written only through
        /// ZmenaStavuPrihlaseni, and buttonPrihlaseni_Click reads it to choose between logging in
        /// and logging out.
        /// </summary>
        private static bool JePrihlaseno { get; set; }
        /// <summary>
        /// Reset to false by the constructor and set to true only after units have been written
        /// into the meeting, so code outside can read it after the window has closed.
        /// </summary>
        public static bool JeImportDokoncen { get; set; }

        /// <summary>
        /// Both clients are created together in Prihlaseni and set to null in Odhlaseni; the
        /// methods that use them assume a login has happened, and the tab control is enabled only
        /// after a successful login.
        /// </summary>
        private static SeznamKatastrNemovitosti HledaniSeznamKatastr { get; set; }
        private static ZiskatListVlastnictvi HledaniListVlastnictvi { get; set; }

        /// <summary>
        /// Each import path assigns a new collection here rather than adding to the old one, and
        /// PrevestJednotkyDoHlasovani then reads it.
        /// </summary>
        private ObservableCollection<JednotkaKatastr> SeznamJednotek { get; set; } = new ObservableCollection<JednotkaKatastr>();
        private ObservableCollection<SestavaKatastr> SeznamSestav { get; set; } = new ObservableCollection<SestavaKatastr>();

        public ImportKatastruAPI()
        {
            InitializeComponent();

            // Runs before anything else, because static state from an earlier window may still be
            // set; this clears it, empties the password box and disables the tab control.
            Odhlaseni();

            AktualniSchuze = ((MainWindow) Application.Current.MainWindow).Schuze;

            JeImportDokoncen = false;
        }

        private static void ZmenaStavuPrihlaseni(bool prihlaseno)
        {
            JePrihlaseno = prihlaseno;
        }

        /// <summary>
        /// Asks the service for the status of all reports, sorts them newest first by request date,
        /// and keeps only XML reports named "Výpis z katastru". A new collection is bound to the
        /// grid on every call.
        /// </summary>
        private void ZiskatSeznamSestav()
        {
            try
            {
                SeznamSestav = new ObservableCollection<SestavaKatastr>(
                    HledaniListVlastnictvi.StavSestav().OrderByDescending(a => a.datumPozadavku)
                        .Where(a => a.formatSestavy == "xml")
                        .Where(a => a.nazevSestavy == "Výpis z katastru"));

                dataGridSestavy.ItemsSource = SeznamSestav;
            }
            catch (Exception ex)
            {
                // Rethrows with the original stack trace so that the caller's handler decides what
                // happens; Prihlaseni logs out on failure.
                ExceptionDispatchInfo.Capture(ex).Throw();
            }
        }

        private void Prihlaseni()
        {
            try
            {
                // Both fields must be non-empty before any client is created or any request is
                // sent.
                if (textBoxUzivatelskeJmeno.Text.Length == 0 ||
                    textBoxHeslo.SecurePassword.Length == 0)
                {
                    MessageBox.Show("Přihlašovací jméno nebo heslo není vyplněno.",
                        "Přihlašování",
                        MessageBoxButton.OK,
                        MessageBoxImage.Hand,
                        MessageBoxResult.OK);
                    return;
                }

                // A rejected user name or password shows up as SecurityAccessDeniedException from
                // any call in this try block and is handled by the first catch.
                HledaniListVlastnictvi = new ZiskatListVlastnictvi(textBoxUzivatelskeJmeno.Text,
                    textBoxHeslo.SecurePassword);

                HledaniSeznamKatastr = new SeznamKatastrNemovitosti(textBoxUzivatelskeJmeno.Text,
                    textBoxHeslo.SecurePassword);

                ZiskatSeznamSestav();

                // The logged-in state is set only after the report list has loaded, so a failure
                // at any earlier step leaves the window logged out.
                ZmenaStavuPrihlaseni(true);

                buttonPrihlaseni.Content = "Odhlásit se";

                textBoxUzivatelskeJmeno.IsEnabled = false;
                textBoxHeslo.IsEnabled = false;
                imageShowHide.IsEnabled = false;

                tabControlKatastr.IsEnabled = true;
            }
            catch (SecurityAccessDeniedException)
            {
                // Logging out here drops the half-created clients and re-enables the credential
                // fields.
                Odhlaseni();
                MessageBox.Show("Nesprávně zadané přihlašovací jméno nebo heslo.",
                    "Přihlašovací údaje",
                    MessageBoxButton.OK,
                    MessageBoxImage.Hand,
                    MessageBoxResult.OK);
            }
            catch (Exception ex)
            {
                Odhlaseni();
                MessageBox.Show("Přihlášení se nezdařilo.",
                    "Přihlašování",
                    MessageBoxButton.OK,
                    MessageBoxImage.Exclamation,
                    MessageBoxResult.OK);

                // The message is shown first, and then the original exception is rethrown with its
                // stack trace to the click handler.
                ExceptionDispatchInfo.Capture(ex).Throw();
            }
        }

        private void Odhlaseni()
        {
            ZmenaStavuPrihlaseni(false);
            HledaniListVlastnictvi = null;
            HledaniSeznamKatastr = null;
            buttonPrihlaseni.Content = "Přihlásit se";

            textBoxHeslo.Clear();

            textBoxUzivatelskeJmeno.IsEnabled = true;
            textBoxHeslo.IsEnabled = true;
            imageShowHide.IsEnabled = true;

            tabControlKatastr.IsEnabled = false;

            dataGridSestavy.ItemsSource = null;
            dataGridObce.ItemsSource = null;

            dataGridSestavy.Items.Clear();
            dataGridObce.Items.Clear();
        }

        private void buttonPrihlaseni_Click(object sender,
            RoutedEventArgs e)
        {
            Mouse.OverrideCursor = Cursors.Wait;

            try
            {
                // Acts as a toggle: one click logs in, the next logs out, and the cursor is
                // restored in either case.
                if (!JePrihlaseno)
                {
                    Prihlaseni();

                    return;
                }

                if (JePrihlaseno) Odhlaseni();
            }
            finally
            {
                Mouse.OverrideCursor = null;
            }
        }

        private void ZiskatSeznamObci()
        {
            // At least two characters are required, so "P" is rejected while "Pr" goes to the
            // server.
            if (textBoxCastObce.Text.Length <= 1
               )
            {
                MessageBox.Show("Zadejte alespoň 2 znaky názvu části obce.",
                    "Část obce",
                    MessageBoxButton.OK,
                    MessageBoxImage.Exclamation,
                    MessageBoxResult.OK);
                textBoxCastObce.Focus();
                return;
            }

            var castiObci = HledaniSeznamKatastr.SeznamCastiObci(
                textBoxCastObce.Text,
                out ZpravaServeruType stavZpravyServeru,
                false);

            // A code other than "0" is a message from the server; a reply may carry none. The
            // returned list is still shown, even when the code is not "0".
            if (stavZpravyServeru != null && stavZpravyServeru.kod != "0")
            {
                MessageBox.Show(stavZpravyServeru.Value,
                    "Hlášení z Katastru nemovitostí",
                    MessageBoxButton.OK,
                    MessageBoxImage.Exclamation,
                    MessageBoxResult.OK);
            }

            dataGridObce.ItemsSource = castiObci;
        }

        /// <summary>
        /// Replaces every unit of the meeting with the contents of SeznamJednotek. Units and owners
        /// are rebuilt from the cadastre strings, so any owners or shares edited earlier are lost.
        /// </summary>
        private void PrevestJednotkyDoHlasovani()
        {
            // 1. Zrušit všechny jednotky z aktuální schůze a účast v otázce
            ((MainWindow) Application.Current.MainWindow).Schuze.Jednotky.Clear();
            // Participants are cleared because they refer to units that have just been removed.
            foreach (var otazka in AktualniSchuze.Otazky) otazka.Ucastnici.Clear();

            // 2. Přepsat jednotky do schůze
            foreach (var jednotkaKatastr in SeznamJednotek)
            {
                var jednotka = new Jednotka();
                // The number combines the house number and the unit number, so house "12" and unit
                // "5" give "12/5".
                jednotka.CisloJednotky = jednotkaKatastr.CisloPopisne + "/" + jednotkaKatastr.CisloJednotky;

                // The unit's share of the association is parsed with int.Parse, so non-numeric
                // text throws; unlike the owner shares below, there is no fallback value.
                jednotka.PodilnaSVJCitatel = int.Parse(jednotkaKatastr.PodilCitatel);
                jednotka.PodilnaSVJJmenovatel = int.Parse(jednotkaKatastr.PodilJmenovatel);

                jednotka.TypJednotky = jednotkaKatastr.ZpusobVyuziti;

                foreach (var vlastnikKatastr in jednotkaKatastr.SeznamSpoluvlastniku)
                {
                    var vlastnik = new Vlastnik();

                    // Parts are joined with single spaces and only the ends are trimmed. For
                    // example, surname "A", first name "B" and no titles give "A B", but an empty
                    // part in the middle leaves a double space.
                    vlastnik.Jmeno = (vlastnikKatastr.Prijmeni +
                                      " " + vlastnikKatastr.Jmeno +
                                      " " + vlastnikKatastr.TitulPred +
                                      " " + vlastnikKatastr.TitulZa)
                        .Trim();

                    // Trim removes outer whitespace and then Trim(',') removes outer commas, one
                    // pass each. Inner separators stay, so an empty town still leaves ", ," in the
                    // middle of the address.
                    vlastnik.Bydliste = (vlastnikKatastr.NazevUlice +
                                         " " + vlastnikKatastr.CisloDomovni +
                                         ", " + vlastnikKatastr.NazevObce +
                                         ", " + vlastnikKatastr.Psc +
                                         " " + vlastnikKatastr.DodaciPosta)
                        .Trim()
                        .Trim(',');

                    // A share that does not parse, including an empty one, becomes 1, so an owner
                    // with both parts missing is taken as holding 1/1 of the unit.
                    vlastnik.PodilnaJednotceCitatel = int.TryParse(vlastnikKatastr.PodilCitatel, out _)
                        ? int.Parse(vlastnikKatastr.PodilCitatel)
                        : 1;
                    vlastnik.PodilnaJednotceJmenovatel = int.TryParse(vlastnikKatastr.PodilJmenovatel, out _)
                        ? int.Parse(vlastnikKatastr.PodilJmenovatel)
                        : 1;

                    jednotka.VlastniciJednotky.Add(vlastnik);
                }

                AktualniSchuze.Jednotky.Add(jednotka);
            }
        }

        /// <summary>
        /// The check below validates the text box, not the cisloPopisne parameter, which the caller
        /// has already parsed from the same text.
        /// </summary>
        private void ZiskatListVlastnictvi(string kodCastiObce, ushort cisloPopisne)
        {
            try
            {
                if (!ushort.TryParse(textBoxCisloPopisne.Text,
                    out ushort _))
                {
                    MessageBox.Show("Číslo popisné nemá správný formát.",
                        "Číslo popisné",
                        MessageBoxButton.OK,
                        MessageBoxImage.Hand,
                        MessageBoxResult.OK);
                    return;
                }

                // An existing local file means this building was requested before; the user
                // confirms because the message says the new request is charged again. Answering No
                // empties SeznamJednotek and leaves the meeting untouched.
                if (SouborSestavyExistuje(kodCastiObce, cisloPopisne))
                    if (MessageBox.Show(
                            "Soubor sestavy pro danou stavbu již existuje. Při novém importu bude sestava opět zaúčtována. Přejete si i přesto sestavu znovu vygenerovat?",
                            "Upozornění",
                            MessageBoxButton.YesNo,
                            MessageBoxImage.Exclamation) == MessageBoxResult.No)
                    {
                        SeznamJednotek = new ObservableCollection<JednotkaKatastr>();

                        return;
                    }

                var prevodSestav = new PrevodXMLSestavy();
                // The XML is saved before it is parsed, so the file exists for
                // SouborSestavyExistuje and NacistXMLzeSouboru even when it turns out to hold no
                // units.
                var listVlastnictvi = HledaniListVlastnictvi.ListVlastnictviPresStavbu(kodCastiObce, cisloPopisne,
                    CUZK_Library.ZiskatListVlastnictvi.TypStavby.CisloPopisne);

                UlozitXMLdoSouboru(listVlastnictvi, kodCastiObce, cisloPopisne);

                SeznamJednotek =
                    new ObservableCollection<JednotkaKatastr>(prevodSestav.XmlNaKolekciJednotek(listVlastnictvi));

                // With no units the window stays open and the meeting is not changed.
                if (SeznamJednotek.Count == 0)
                {
                    MessageBox.Show("List vlastnictví neobsahuje žádné jednotky.",
                        "Jednotky",
                        MessageBoxButton.OK,
                        MessageBoxImage.Exclamation,
                        MessageBoxResult.OK);

                    return;
                }

                PrevestJednotkyDoHlasovani();

                JeImportDokoncen = true;

                // The flag has just been set to true, so this message always appears before the
                // window closes.
                if (JeImportDokoncen) MessageBox.Show("Import z katastru nemovitostí byl dokončen.", "Import dokončen", MessageBoxButton.OK, MessageBoxImage.Asterisk, MessageBoxResult.OK);

                Close();
            }
            catch (IndexOutOfRangeException ex)
            {
                // An IndexOutOfRangeException from the request or from parsing is reported to the
                // user as a building that was not found.
                MessageBox.Show("Podle zadaných údajů nebyla stavba nalezena.",
                    "Stavba",
                    MessageBoxButton.OK,
                    MessageBoxImage.Hand,
                    MessageBoxResult.OK);
                MainWindow.log.ErrorFormat("Podle zadaných údajů nebyla stavba nalezena: ({0})",
                    ex);
            }
            catch (Exception ex)
            {
                MessageBox.Show("Chyba při vytváření listu vlastnictví z katastru.",
                    "List vlastnictví",
                    MessageBoxButton.OK,
                    MessageBoxImage.Hand,
                    MessageBoxResult.OK);
                MainWindow.log.ErrorFormat("Chyba při vytváření listu vlastnictví z katastru: ({0})",
                    ex);
            }
        }

        private void buttonZiskatKodObce_Click(object sender, RoutedEventArgs e)
        {
            Mouse.OverrideCursor = Cursors.Wait;

            try
            {
                ZiskatSeznamObci();
            }
            finally
            {
                Mouse.OverrideCursor = null;
            }
        }

        private void stackPanelNacistImport_LayoutUpdated(object sender,
            EventArgs e)
        {
            // LayoutUpdated fires after layout passes, so the button states follow the selection
            // and text without separate change handlers. A new import needs a selected part of a
            // municipality and a non-empty house number, and loading needs a selected report.
            if (dataGridObce.Items.Count > 0 &&
                dataGridObce.SelectedIndex >= 0 &&
                textBoxCisloPopisne.Text.Length > 0)
            {
                buttonNovyImport.IsEnabled = true;
            }
            else
            {
                buttonNovyImport.IsEnabled = false;
            }

            if (dataGridSestavy.SelectedIndex >= 0)
            {
                buttonNacistImport.IsEnabled = true;
            }
            else
            {
                buttonNacistImport.IsEnabled = false;
            }
        }

        private void buttonNovyImport_Click(object sender, RoutedEventArgs e)
        {
            try
            {
                Mouse.OverrideCursor = Cursors.Wait;

                // The button is enabled only while a row is selected, so SelectedItem is expected
                // to be a CastObceKatastr here.
                var castObce = (CastObceKatastr) dataGridObce.SelectedItem;

                // ushort.Parse throws for text such as "70000", which is above 65535; that is
                // caught below, while ZiskatListVlastnictvi handles its own errors.
                ZiskatListVlastnictvi(castObce.KodCastiObce, ushort.Parse(textBoxCisloPopisne.Text));
            }
            catch (Exception ex)
            {
                MessageBox.Show("Chyba při vytváření nového importu.",
                    "Chyba",
                    MessageBoxButton.OK,
                    MessageBoxImage.Hand);
                MainWindow.log.ErrorFormat("Chyba při vytváření nového importu: ({0})",
                    ex);
            }
            finally
            {
                Mouse.OverrideCursor = null;
            }
        }

        private void buttonNacistImport_Click(object sender, RoutedEventArgs e)
        {
            var sestava = (SestavaKatastr) dataGridSestavy.SelectedItem;
            // The status is fetched again by id instead of being taken from the grid row, because
            // the report may have changed since the list was loaded.
            var stavSestavy = HledaniListVlastnictvi.StavSestav(sestava.idSestavy);

            // Only processed or charged reports pass. A processed report that has not been charged
            // yet also needs the user's confirmation.
            if (stavSestavy.stavSestavy != StavSestavy.Zpracovano &&
               stavSestavy.stavSestavy != StavSestavy.Zauctovano
               )
            {
                MessageBox.Show("Nelze zpracovat list vlastnictví sestavy, která není zpracována nebo zaúčtována.",
                    "Sestava",
                    MessageBoxButton.OK,
                    MessageBoxImage.Exclamation,
                    MessageBoxResult.OK);
                return;
            }

            if (stavSestavy.stavSestavy != StavSestavy.Zauctovano)
                if (MessageBox.Show(
                        "List vlastnictví sestavy Vám katastrem doposud nebyl zaúčtován. Přejete si pokračovat v importu?",
                        "Upozornění",
                        MessageBoxButton.YesNo,
                        MessageBoxImage.Exclamation) == MessageBoxResult.No)
                    return;

            if (stavSestavy.formatSestavy != "xml")
            {
                MessageBox.Show("List vlastnictví sestavy nemá správný formát XML.",
                    "Formát sestavy",
                    MessageBoxButton.OK,
                    MessageBoxImage.Exclamation,
                    MessageBoxResult.OK);
                return;
            }

            if (stavSestavy.pocetJednotek == 0)
            {
                MessageBox.Show("List vlastnictví sestavy neobsahuje žádné jednotky.",
                    "Prázdná sestava",
                    MessageBoxButton.OK,
                    MessageBoxImage.Exclamation,
                    MessageBoxResult.OK);
                return;
            }

            // Downloads the report itself, and its unit list becomes the import.
            var nactenaSestava = HledaniListVlastnictvi.VratSestavuPodleID(stavSestavy.idSestavy);

            SeznamJednotek = new ObservableCollection<JednotkaKatastr>(nactenaSestava.seznamJednotek);

            PrevestJednotkyDoHlasovani();
            JeImportDokoncen = true;

            Close();
        }

        private void dataGridSestavy_CopyingRowClipboardContent(object sender,
            DataGridRowClipboardEventArgs e)
        {
            // ClipboardRowContent is ordered by display position, so the DisplayIndex of the first
            // defined column finds its cell even after the columns are reordered; only that cell
            // is copied.
            var bunka = e.ClipboardRowContent[dataGridSestavy.Columns[0].DisplayIndex];
            e.ClipboardRowContent.Clear();
            e.ClipboardRowContent.Add(bunka);
        }

        private void buttonObnovitSestavy_Click(object sender, RoutedEventArgs e)
        {
            try
            {
                ZiskatSeznamSestav();
            }
            catch (Exception ex)
            {
                MessageBox.Show("Chyba při obnovení seznamu sestav.",
                    "Chyba",
                    MessageBoxButton.OK,
                    MessageBoxImage.Hand);
                MainWindow.log.ErrorFormat("Chyba při obnovení seznamu sestav: ({0})",
                    ex);
            }
        }

        private void TextBoxCiselnyVstup(object sender,
            TextCompositionEventArgs e)
        {
            var nonNumericRegEx = new Regex("[^0-9]+");

            // Setting Handled stops the text from being entered when it contains any non-digit, so
            // "7" is accepted and "7a" is rejected.
            e.Handled = nonNumericRegEx.IsMatch(e.Text);
        }

        private void FiltrIDSestavy_TextChanged(object sender,
            TextChangedEventArgs e)
        {
            var filtrTextBox = (TextBox) sender;
            var filter = filtrTextBox.Text;

            // After logout the grid has no ItemsSource, so there is nothing to filter.
            if (dataGridSestavy.ItemsSource == null)
                return;
            
                // The filter is set on the default view of the bound collection. It keeps reports
                // whose id starts with the typed text, so "12" keeps "123" and "1299"; an empty
                // box removes the filter.
                var cv = CollectionViewSource.GetDefaultView(dataGridSestavy.ItemsSource);
                if (filter == "")
                    cv.Filter = null;
                else
                    cv.Filter = sestavaFiltr => (sestavaFiltr as SestavaKatastr).idSestavy.StartsWith(filter);
            
        }

        private void UlozitXMLdoSouboru(XmlDocument xmlDocument,
            string kodCastiObce,
            ushort cisloPopisne)
        {
            var exeCesta = Path.GetDirectoryName(Assembly.GetExecutingAssembly().Location);

            // The name pattern must match SouborSestavyExistuje; for example, code "K" and house
            // number 12 give "K_cp12.xml", which overwrites any earlier file of that name.
            var nazevXML = kodCastiObce + "_cp" + cisloPopisne;

            Directory.CreateDirectory(exeCesta + "/Hlasovani_KatastrSestavy");
            xmlDocument.Save(exeCesta + "/Hlasovani_KatastrSestavy/" + nazevXML + ".xml");
        }

        internal void NacistXMLzeSouboru()
        {
            // Works only with a local file and uses neither client, so it does not depend on a
            // login.
            var exeCesta = Path.GetDirectoryName(Assembly.GetExecutingAssembly().Location);

            Directory.CreateDirectory(exeCesta + "/Hlasovani_KatastrSestavy");

            var dialog = new OpenFileDialog {DefaultExt = ".xml", Filter = "Sestava katastru |*.xml", Multiselect = false};

            dialog.InitialDirectory = exeCesta + "\\Hlasovani_KatastrSestavy";

            var result = dialog.ShowDialog();

            if (result == true)
            {
                var prevodSestav = new PrevodXMLSestavy();
                // With XmlResolver set to null, the document does not resolve external references
                // while loading.
                var xmlDocument = new XmlDocument {XmlResolver = null};

                xmlDocument.Load(dialog.FileName);

                SeznamJednotek = new ObservableCollection<JednotkaKatastr>(
                    prevodSestav.XmlNaKolekciJednotek(xmlDocument));

                // As with a new request, an empty result leaves the meeting unchanged and the
                // window open.
                if (SeznamJednotek.Count == 0)
                {
                    MessageBox.Show("List vlastnictví neobsahuje žádné jednotky.",
                        "Jednotky",
                        MessageBoxButton.OK,
                        MessageBoxImage.Exclamation,
                        MessageBoxResult.OK);

                    return;
                }

                PrevestJednotkyDoHlasovani();
                JeImportDokoncen = true;

                Close();
            }
        }

        private bool SouborSestavyExistuje(string kodCastiObce,
            ushort cisloPopisne)
        {
            // Builds the same "<code>_cp<number>.xml" name in the same folder as
            // UlozitXMLdoSouboru, so the two must change together.
            var nazevSouboru = kodCastiObce + "_cp" + cisloPopisne + ".xml";
            var exeCesta = Path.GetDirectoryName(Assembly.GetExecutingAssembly().Location);

            if (File.Exists(Path.Combine(exeCesta, "Hlasovani_KatastrSestavy", nazevSouboru))) return true;

            return false;
        }

        private void Window_Closing(object sender,
            CancelEventArgs e)
        {
            // Closing logs out, so the static clients and the login flag do not carry over to the
            // next window.
            Odhlaseni();
        }

        private void imageShowHide_PreviewMouseDown(object sender,
            MouseButtonEventArgs e)
        {
            // While the mouse button is held, the password is copied into a plain text box shown
            // in place of the password box; releasing the button hides it again and clears the
            // copy.
            imageShowHide.Source = FindResource("ImageHide") as ImageSource;
            textBoxZobrazeniHesla.Visibility = Visibility.Visible;
            textBoxHeslo.Visibility = Visibility.Hidden;
            textBoxZobrazeniHesla.Text = textBoxHeslo.Password;
        }

        private void imageShowHide_PreviewMouseUp(object sender,
            MouseButtonEventArgs e)
        {
            imageShowHide.Source = FindResource("ImageShow") as ImageSource;
            textBoxZobrazeniHesla.Visibility = Visibility.Hidden;
            textBoxHeslo.Visibility = Visibility.Visible;
            textBoxZobrazeniHesla.Text = string.Empty;
            textBoxHeslo.Focus();
        }
    }

    /// <summary>
    /// Helper string extensions; this file does not call them.
    /// </summary>
    public static class StringExtension
    {
        public static string RemoveNonNumeric(this string retezec)
        {
            // Removes every character that is not a digit, so "12a-3" becomes "123".
            var nonNumericRegEx = new Regex("[^\\d]");

            return nonNumericRegEx.Replace(retezec, "");
        }

        public static string GetUntilOrEmpty(this string text,
            string stopAt = "")
        {
            // Returns the text before the first occurrence of stopAt, so "ab/cd" with "/" gives
            // "ab". The result is empty for blank text, when stopAt is not found (-1), or when it
            // is at index 0, which includes the default empty stopAt.
            if (!string.IsNullOrWhiteSpace(text))
            {
                var charLocation = text.IndexOf(stopAt, StringComparison.Ordinal);

                if (charLocation > 0) return text.Substring(0, charLocation);
            }

            return string.Empty;
        }

        public static string GetFromOrEmpty(this string text,
            string startAt = "")
        {
            // Returns everything after the single character at the match position, so "ab/cd" with
            // "/" gives "cd", but "ab--cd" with "--" gives "-cd". As above, no match or a match at
            // index 0 gives an empty string.
            if (!string.IsNullOrWhiteSpace(text))
            {
                var charLocation = text.IndexOf(startAt, StringComparison.Ordinal);

                if (charLocation > 0) return text.Substring(charLocation + 1);
            }

            return string.Empty;
        }
    }
}
