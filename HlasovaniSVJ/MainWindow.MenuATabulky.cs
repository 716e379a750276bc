/*
 * Handles the main window's menu, toolbar and grid events for one meeting held in Schuze, which
 * has units (Jednotky) with their owners, resolutions (Otazky) and the participants of each
 * resolution. cmbOtazky.SelectedIndex is used throughout as an index into Schuze.Otazky. Each
 * event handler wraps its work in try/catch, shows an error box and logs the exception through
 * log. Helpers such as ZeSouboruDleVzoru, ZmenaOtazkyComboBox and PresunPolozekDatagrid instead
 * rethrow with ExceptionDispatchInfo, so the handler that called them reports the error. Most
 * handlers that change units or participants end by calling NastavDostupneJednotky to rebuild the
 * list of available units, and the filter handlers install predicates on the default collection
 * views of the participant and available-unit grids.
 */
using System;
using System.ComponentModel;
using System.Linq;
using System.Reflection;
using System.Runtime.ExceptionServices;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Data;
using System.Windows.Input;
using KnihovnaDatovychTridHlasovaniSVJ;
using System.Collections.ObjectModel;
using log4net;
using System.IO;

namespace HlasovaniSVJ
{
    /// <summary>
    /// Interakční logika pro MainWindow.xaml
    /// </summary>
    public partial class MainWindow : Window
    {
        #region Eventy

        #region Importy

        /// <summary>
        /// Implementující metoda events - metoda pro MenuItem importu ze souboru katastru
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void menuItemImportSouboruKatastr_Click(object sender, RoutedEventArgs e)
        {
            // The question is asked only when the meeting already holds units. With an empty unit
            // list the import starts at once, and answering No returns before any import object is
            // created.
            if (Schuze.Jednotky.Count > 0 &&
                MessageBox.Show("Při importu nových jednotek budou původní záznamy o jednotkách a hlasování vymazány. " +
                "Chcete pokračovat?", "Dotaz", MessageBoxButton.YesNo,
                MessageBoxImage.Question) == MessageBoxResult.No)
            {
                return;
            }

            try
            {
                // The import object is used here without being shown as a dialog.
                // NacistXMLzeSouboru does the loading, and the available units are rebuilt only if
                // it returns without throwing.
                var importTool = new ImportKatastruAPI();
                importTool.NacistXMLzeSouboru();

                NastavDostupneJednotky();
            }
            catch (Exception ex)
            {
                // The user sees only a general message, while the log receives the full exception
                // text. Nothing is rethrown, so the window stays usable after a failed import.
                MessageBox.Show("Chyba při importu ze souboru katastru nemovitostí.", "Chyba", MessageBoxButton.OK, MessageBoxImage.Hand);
                log.ErrorFormat("Chyba při importu ze souboru katastru nemovitostí: ({0})", ex);
            }
        }

        /// <summary>
        /// Otevřene přímého importu z katastru
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void MenuItem_Click_ImportKatastr(object sender, RoutedEventArgs e)
        {
            try
            {
                log.InfoFormat("Menu ({0})", sender);

                // Setting Owner ties the dialog to this window. ShowDialog blocks until the dialog
                // closes and then returns its nullable DialogResult.
                ImportKatastruAPI dlgImportKatastru = new ImportKatastruAPI();
                dlgImportKatastru.Owner = this;
                bool? vysledekImportu = dlgImportKatastru.ShowDialog();

                // The tab switch depends on two things read after the dialog closes: the returned
                // result and the static JeImportDokoncen flag. Index 1 is the second tab of
                // tabControlMainWindow.
                if (vysledekImportu == false && ImportKatastruAPI.JeImportDokoncen)    // pokud jsem v dialogu ImportKatastruAPI kliknul na Dokončit
                {
                    tabControlMainWindow.SelectedIndex = 1;
                }
            }
            catch (Exception ex)
            {
                MessageBox.Show("Chyba při otevření přímého importu z katastru nemovitostí.", "Chyba", MessageBoxButton.OK, MessageBoxImage.Hand);
                log.ErrorFormat("Chyba při otevření přímého importu z katastru nemovitostí: ({0})", ex);
            }
        }

        /// <summary>
        /// Otevření importu z vloženého textu výpisu z katastru
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void MenuItem_Click_ImportKatastrText(object sender, RoutedEventArgs e)
        {
            try
            {
                log.InfoFormat("Menu ({0})", sender);
                // The ShowDialog result is not checked. Whatever NoveJednotky and NoviVlastnici
                // hold after the dialog closes is added to the meeting.
                var importKatastr = new ImportKatastr { Owner = this };
                importKatastr.ShowDialog();

                // The pasted units are added to the meeting, each with its own copies of the
                // owners pasted beside them.
                foreach (Jednotka jednotka in importKatastr.NoveJednotky)
                {
                    foreach (Vlastnik vlastnik in importKatastr.NoviVlastnici)
                    {
                        // A new Vlastnik is built for every unit from the name, address and share
                        // numerator and denominator, so units never share an owner instance. For
                        // example, 2 pasted units and 3 pasted owners produce 6 Vlastnik objects,
                        // 3 in each unit.
                        jednotka.VlastniciJednotky.Add(new Vlastnik(vlastnik.Jmeno, vlastnik.Bydliste, vlastnik.PodilnaJednotceCitatel, vlastnik.PodilnaJednotceJmenovatel));
                    }
                    // The unit joins Schuze.Jednotky only after its owner list has been filled.
                    Schuze.Jednotky.Add(jednotka);
                }
                // This runs once after all pasted units have been added, not once per unit.
                NastavDostupneJednotky();
            }
            catch (Exception ex)
            {
                MessageBox.Show("Chyba při otevření importu z výpisu katastru nemovitostí.", "Chyba", MessageBoxButton.OK, MessageBoxImage.Hand);
                log.ErrorFormat("Chyba při otevření importu z výpisu katastru nemovitostí: ({0})", ex);
            }
        }

        #endregion

        #region Podkart

        /// <summary>
        /// Implementuje eventu pro přechod na kartu Hlasování
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void TabItem_Hlasovani(object sender, RoutedEventArgs e)
        {
            try
            {
                // The available units are rebuilt first, and then DejProgramUsneseni is called,
                // each time the Hlasování tab is entered.
                NastavDostupneJednotky();
                DejProgramUsneseni();
            }
            catch (Exception ex)
            {
                MessageBox.Show("Chyba při přepnutí na záložku Hlasování.", "Chyba", MessageBoxButton.OK, MessageBoxImage.Hand);
                log.ErrorFormat("Chyba při přepnutí na záložku Hlasování: ({0})", ex);
            }
        }

        #endregion

        #region Otázky a účastníci

        /// <summary>
        /// Implementuje eventu pro načtení účastníků z jednotek.
        /// Pokud jsou účastníci už načteni, účastníci jsou mazání a načítà se znova.
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void UcastniciZjednotek(object sender, RoutedEventArgs e)
        {
            try
            {
                // SelectedIndex is -1 when nothing is chosen. The bounds check below keeps the
                // index valid for Schuze.Otazky before any element is read.
                int index = cmbOtazky.SelectedIndex;

                if (cmbOtazky.SelectedIndex < 0 || cmbOtazky.SelectedIndex >= Schuze.Otazky.Count)
                {
                    MessageBox.Show("Nejprve vyberte usnesení.", "Chyba", MessageBoxButton.OK, MessageBoxImage.Hand);
                    return;
                }

                // Confirmation is needed only when the selected resolution already has
                // participants. An empty list is rebuilt without asking.
                if (Schuze.Otazky[index].Ucastnici.Count > 0 &&
                    MessageBox.Show("Při převzetí účasti z předchozího usnesení bude původní účast smazána. " +
                    "Chcete pokračovat?", "Dotaz", MessageBoxButton.YesNo,
                    MessageBoxImage.Question) == MessageBoxResult.No)
                {
                    return;
                }

                // The list is cleared before rebuilding, so the result holds only participants
                // derived from the units and never mixes in earlier entries.
                Schuze.Otazky[index].Ucastnici.Clear();

                foreach (Jednotka tJ in Schuze.Jednotky)
                {
                    // Only the first owner of each unit gets that unit in ZastupovaneJednotky.
                    // Every later owner becomes a participant with no units. For example, a unit
                    // with owners A, B and C yields A representing the unit, plus B and C with
                    // empty unit lists. A unit without owners yields no participant.
                    bool prvni = true;

                    foreach (Vlastnik tVJ in tJ.VlastniciJednotky)
                    {
                        if (prvni)
                        {
                            // A person who owns several units appears once per unit, because a new
                            // Ucastnik is created for each unit and no entries are merged by name.
                            Ucastnik tU = new Ucastnik();
                            tU.Jmeno = tVJ.Jmeno;
                            tU.Bydliste = tVJ.Bydliste;
                            tU.ZastupovaneJednotky.Add(tJ);

                            Schuze.Otazky[index].Ucastnici.Add(tU);
                            prvni = false;
                        }
                        else
                        {
                            Schuze.Otazky[index].Ucastnici.Add(new Ucastnik
                            {
                                Jmeno = tVJ.Jmeno,
                                Bydliste = tVJ.Bydliste
                            });
                        }
                    }
                }

                // Participants changed, so the available-unit list is recomputed against the new
                // participant list.
                NastavDostupneJednotky();
            }
            catch (Exception ex)
            {
                MessageBox.Show("Chyba při převzetí účasti z jednotek.", "Chyba", MessageBoxButton.OK, MessageBoxImage.Hand);
                log.ErrorFormat("Chyba při převzetí účasti z jednotek: ({0})", ex);
            }
        }

        /// <summary>
        /// Implementuje eventu pro načtení účastníků z účastníků předchozího usnesení.
        /// Pokud jsou účastníci už načteni, účastníci jsou mazány a načítají se znova.
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void UcastniciZPredchoziOtazky(object sender, RoutedEventArgs e)
        {
            try
            {
                // This uses the same selection and bounds check as UcastniciZjednotek. The index
                // must also be at least 1 because index - 1 is read below.
                int index = cmbOtazky.SelectedIndex;

                if (cmbOtazky.SelectedIndex < 0 || cmbOtazky.SelectedIndex >= Schuze.Otazky.Count)
                {
                    MessageBox.Show("Nejprve vyberte usnesení.", "Chyba", MessageBoxButton.OK, MessageBoxImage.Hand);
                    return;
                }

                // The first resolution has no predecessor whose participants could be copied, so
                // the user is told and nothing changes.
                if (index == 0)
                {
                    MessageBox.Show("Není co převzít! Jedná se o první usnesení.", "Chyba", MessageBoxButton.OK, MessageBoxImage.Hand);
                    return;
                }

                if (Schuze.Otazky[index].Ucastnici.Count > 0 &&
                    MessageBox.Show("Převzetím jednotek dojde k odstanění původního seznamu účastníků. " +
                    "Chcete pokračovat?", "Dotaz", MessageBoxButton.YesNo,
                    MessageBoxImage.Question) == MessageBoxResult.No)
                {
                    return;
                }

                // The current list is emptied after confirmation, so the copy replaces it
                // completely rather than appending.
                Schuze.Otazky[index].Ucastnici.Clear();

                // Each participant of the previous resolution becomes a new Ucastnik with the same
                // name and address. Its ZastupovaneJednotky gets the same Jednotka references, so
                // units are shared objects and are not cloned. Other participant properties, such
                // as JakHlasoval, are not copied and keep whatever a new Ucastnik starts with.
                foreach (Ucastnik tU in Schuze.Otazky[index - 1].Ucastnici)
                {
                    Ucastnik newUcastnik = new Ucastnik
                    {
                        Jmeno = tU.Jmeno,
                        Bydliste = tU.Bydliste,
                    };

                    foreach (Jednotka tJ in tU.ZastupovaneJednotky)
                    {
                        newUcastnik.ZastupovaneJednotky.Add(tJ);
                    }

                    Schuze.Otazky[index].Ucastnici.Add(newUcastnik);
                }

                NastavDostupneJednotky();
            }
            catch (Exception ex)
            {
                MessageBox.Show("Chyba při převzetí účasti z předchozího usnesení.", "Chyba", MessageBoxButton.OK, MessageBoxImage.Hand);
                log.ErrorFormat("Chyba při převzetí účasti z předchozího usnesení: ({0})", ex);
            }
        }

        /// <summary>
        /// Implementuje eventu pro otevření dialogu Rychlé hlasování
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void RychleHlasovani(object sender, RoutedEventArgs e)
        {
            try
            {
                // Items.Count reflects the grid's current view. An active name filter therefore
                // changes what this check counts.
                if (GridUcastnici.Items.Count <= 0)
                {
                    MessageBox.Show("Pro rychlé hlasování musí být přítomen alespoň jeden účastník.",
                        "Chyba", MessageBoxButton.OK, MessageBoxImage.Hand);
                    return;
                }

                // The cast succeeds only when the grid is bound to an
                // ObservableCollection<Ucastnik>. SourceCollection is the unfiltered source, so
                // the dialog receives every participant of the resolution, not only the rows
                // currently visible.
                ObservableCollection<Ucastnik> ucastnici = (ObservableCollection<Ucastnik>)GridUcastnici.Items.SourceCollection;

                RychleHlasovani dlgRychleHlasovani = new RychleHlasovani(ucastnici);
                dlgRychleHlasovani.Owner = this;
                dlgRychleHlasovani.ShowDialog();

                // A false result ends the handler without a refresh. Any other result rebuilds the
                // available units.
                if (dlgRychleHlasovani.DialogResult == false)
                {
                    return;
                }

                NastavDostupneJednotky();
            }
            catch (Exception ex)
            {
                MessageBox.Show("Chyba při rychlém hlasování.", "Chyba", MessageBoxButton.OK, MessageBoxImage.Hand);
                log.ErrorFormat("Chyba při rychlém hlasování: ({0})", ex);
            }
        }

        #endregion

        #region Soubory

        /// <summary>
        /// Implementuje eventu k načtení shromáždění dle vzoru
        /// </summary>
        private void ZeSouboruDleVzoru()
        {
            try
            {
                // The returned pair holds two loaded meetings. Item1 becomes the unit meeting and
                // Item2 the committee meeting. A null result means nothing was loaded, and the
                // current meeting stays as it is.
                Tuple<SVJschuze, SVJschuze> schuze = GetNacteneSoubory(string.Empty);

                if (schuze == null)
                {
                    return;
                }

                // Both loaded meetings are handed to PrevzitDleVzoru. The window's state is
                // replaced only when the dialog returns true.
                PrevzitDleVzoru dlg = new PrevzitDleVzoru(schuze.Item1, schuze.Item2);
                bool? ret = dlg.ShowDialog();

                if (ret == true)
                {
                    SchuzeJednotek = schuze.Item1;
                    SchuzeVyboru = schuze.Item2;

                    // JeHlasovaniVyboru decides which of the two loaded meetings becomes the
                    // active Schuze that the rest of the window works on.
                    if (JeHlasovaniVyboru)
                    {
                        Schuze = SchuzeVyboru;
                    }
                    else
                    {
                        Schuze = SchuzeJednotek;
                    }

                    NastavDostupneJednotky();

                    // The available-unit grid is rebound after NastavDostupneJednotky has rebuilt
                    // DostupneJednotky. The participant grid is emptied until a resolution is
                    // selected again.
                    GridDostupneJednotkyUcastniku.ItemsSource = DostupneJednotky;
                    GridUcastnici.ItemsSource = null;

                    // DataContext is set last, so the bindings read the new Schuze only after the
                    // state above is complete.
                    this.DataContext = Schuze;
                }
            }
            catch (Exception ex)
            {
                // Capture(ex).Throw() rethrows with the original stack trace, so the catch in
                // tbDleVzoru reports and logs the real failure point.
                ExceptionDispatchInfo.Capture(ex).Throw();
            }
        }

        #endregion

        #region Doplnění informací

        /// <summary>
        /// Implementuje eventu pro změnu vybrané otázky
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void Otazky_SelectionChanged(object sender, SelectionChangedEventArgs e)
        {
            try
            {
                // The work is shared with other callers through the public ZmenaOtazkyComboBox,
                // and this handler adds the error reporting.
                ZmenaOtazkyComboBox();
            }
            catch (Exception ex)
            {
                MessageBox.Show("Chyba při výběru usneseni.", "Chyba", MessageBoxButton.OK, MessageBoxImage.Hand);
                log.ErrorFormat("Chyba při výběru usnesení: ({0})", ex);
            }
        }

        /// <summary>
        /// vyřazení použítých jednotek
        /// </summary>
        public void ZmenaOtazkyComboBox()
        {
            try
            {
                int index = cmbOtazky.SelectedIndex;

                // With no resolution selected, the participant grid is unbound, but the available
                // units are still refreshed.
                if (index < 0)
                {
                    NastavDostupneJednotky();
                    GridUcastnici.ItemsSource = null;
                    return;
                }

                // An index past the end of Schuze.Otazky returns without touching the grid, which
                // keeps its previous binding.
                if (index >= Schuze.Otazky.Count)
                {
                    return;
                }

                // The grid binds directly to the resolution's own Ucastnici collection, so edits,
                // votes and filters in GridUcastnici act on that list.
                GridUcastnici.ItemsSource = Schuze.Otazky[index].Ucastnici;
                NastavDostupneJednotky();
            }
            catch (Exception ex)
            {
                // Exceptions are rethrown with their stack trace so that Otazky_SelectionChanged
                // can report them.
                ExceptionDispatchInfo.Capture(ex).Throw();
            }
        }

        #endregion

        #region Obecné

        /// <summary>
        /// Implementuje eventu pro vytvoření nového shromáždění
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void tbNovy(object sender, RoutedEventArgs e)
        {
            try
            {
                log.InfoFormat("Menu ({0})", sender);

                // With unsaved changes the user is asked first; Cancel leaves the meeting as it is.
                if (FunkceAplikace.DosloKeZmene)
                {
                    MessageBoxResult ret = MessageBox.Show("Chcete před načtením uložit provedené změny?", "Dotaz", MessageBoxButton.YesNoCancel,
                        MessageBoxImage.Question);

                    // Yes saves through UlozitJako before the reset, No resets without saving, and
                    // Cancel returns with the meeting unchanged.
                    if (ret == MessageBoxResult.Yes)
                    {
                        UlozitJako();
                        ProvedUvodniNastaveni();
                    }
                    else if (ret == MessageBoxResult.No)
                    {
                        ProvedUvodniNastaveni();
                    }
                    else
                    {
                        return;
                    }
                }
                else
                {
                    ProvedUvodniNastaveni();
                }

                ProvedUvodniNastaveni();

                // The new meeting is stored in SchuzeJednotek or SchuzeVyboru depending on
                // rbJednotky, and the other stored meeting is not touched.
                if (rbJednotky.IsChecked == true)
                {
                    SchuzeJednotek = Schuze;
                }
                else
                {
                    SchuzeVyboru = Schuze;
                }

                // The name of the association is taken from cmbNazevSVJ's selected value after the
                // meeting has been stored.
                Schuze.NazevSVJ = cmbNazevSVJ.SelectedValue.ToString();
            }
            catch (Exception ex)
            {
                MessageBox.Show("Chyba při vytvoření nového shromždění.", "Chyba", MessageBoxButton.OK, MessageBoxImage.Hand);
                log.ErrorFormat("Chyba při vytvoření nového shromždění: ({0})", ex);
            }
        }

        /// <summary>
        /// Implementuje eventu pro otevření shromáždění
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void tbOtevrit(object sender, RoutedEventArgs e)
        {
            try
            {
                log.InfoFormat("Menu ({0})", sender);

                // Otevrit receives an empty string here and a backup directory path in
                // tbOtevritZalohu.
                Otevrit("");
            }
            catch (Exception ex)
            {
                MessageBox.Show("Chyba při otevření shromáždění.", "Chyba", MessageBoxButton.OK, MessageBoxImage.Hand);
                log.ErrorFormat("Chyba při otevření shromáždění: ({0})", ex);
            }
        }

        /// <summary>
        /// Implementuje eventu pro otevření shromáždění
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void tbOtevritZalohu(object sender, RoutedEventArgs e)
        {
            try
            {
                // The backup folder is the HlasovaniSVJ_Zaloha subfolder of the directory
                // containing the running assembly, joined with a literal backslash.
                string directory = Path.GetDirectoryName(Assembly.GetExecutingAssembly().Location) + @"\HlasovaniSVJ_Zaloha";
                Otevrit(directory);
            }
            catch (Exception ex)
            {
                MessageBox.Show("Chyba při otevření shromáždění ze zálohy.", "Chyba", MessageBoxButton.OK, MessageBoxImage.Hand);
                log.ErrorFormat("Chyba při otevření shromáždění ze zálohy: ({0})", ex);
            }
        }

        /// <summary>
        /// Implementuje eventu pro otevření shromáždění/schůze ze souboru dle vzoru
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void tbDleVzoru(object sender, RoutedEventArgs e)
        {
            try
            {
                log.InfoFormat("Menu ({0})", sender);

                // This follows the same save prompt as tbNovy: Yes saves and then loads, No loads,
                // and Cancel leaves everything unchanged.
                if (FunkceAplikace.DosloKeZmene)
                {
                    MessageBoxResult ret = MessageBox.Show("Chcete před načtením uložit provedené změny?", "Dotaz", MessageBoxButton.YesNoCancel,
                        MessageBoxImage.Question);

                    if (ret == MessageBoxResult.Yes)
                    {
                        UlozitJako();
                        ZeSouboruDleVzoru();
                    }
                    else if (ret == MessageBoxResult.No)
                    {
                        ZeSouboruDleVzoru();
                    }
                    else
                    {
                        return;
                    }
                }
                else
                {
                    // Errors rethrown from ZeSouboruDleVzoru end up in the catch below.
                    ZeSouboruDleVzoru();
                }
            }
            catch (Exception ex)
            {
                MessageBox.Show("Chyba při převzetí shromáždění/schůze dle vzoru.", "Chyba", MessageBoxButton.OK, MessageBoxImage.Hand);
                log.ErrorFormat("Chyba při převzetí shromáždění/schůze dle vzoru: ({0})", ex);
            }
        }

        /// <summary>
        ///  Implementuje eventu pro volání uložení shromáždění pomocí dialogu
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void tbUlozitJako(object sender, RoutedEventArgs e)
        {
            try
            {
                log.InfoFormat("Menu ({0})", sender);

                // The actual saving happens in UlozitJako. This handler only logs the menu source
                // and reports errors.
                UlozitJako();
            }
            catch (Exception ex)
            {
                MessageBox.Show("Chyba při uložení shromáždění jako.", "Chyba", MessageBoxButton.OK, MessageBoxImage.Hand);
                log.ErrorFormat("Chyba při uložení shromáždění jako: ({0})", ex);
            }
        }

        /// <summary>
        /// Metoda přednastaví hodnoty u účastníka dle hodnoty tlačítka
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void OznacitVse(object sender, RoutedEventArgs e)
        {
            try
            {
                // The vote is chosen from the clicked button's Name, so the handler only works
                // when wired to Button controls named as in the switch.
                Button btn = sender as Button;

                // ZdrzelSe is the starting value, so any button name not listed in the switch sets
                // every participant to abstain.
                Ucastnik.Hlasovani jakHlasoval = Ucastnik.Hlasovani.ZdrzelSe;

                switch (btn.Name)
                {
                    case "VsePro":
                        jakHlasoval = Ucastnik.Hlasovani.Pro;
                        break;
                    case "VseProti":
                        jakHlasoval = Ucastnik.Hlasovani.Proti;
                        break;
                    case "VseZdrzelSe":
                        jakHlasoval = Ucastnik.Hlasovani.ZdrzelSe;
                        break;
                }

                int index = cmbOtazky.SelectedIndex;

                // Without a selected resolution there is no participant list to change.
                if (index < 0)
                {
                    return;
                }

                // Every participant of the selected resolution is updated, including rows hidden
                // by the name filter. A participant with no represented units always gets
                // ZdrzelSe. For example, pressing VsePro sets Pro only for those who hold at least
                // one unit.
                foreach (Ucastnik tU in Schuze.Otazky[index].Ucastnici)
                {
                    if (tU.ZastupovaneJednotky.Count > 0)
                    {
                        tU.JakHlasoval = jakHlasoval;
                    }
                    else
                    {
                        tU.JakHlasoval = Ucastnik.Hlasovani.ZdrzelSe;
                    }
                }
            }
            catch (Exception ex)
            {
                MessageBox.Show("Chyba při označení vše.", "Chyba", MessageBoxButton.OK, MessageBoxImage.Hand);
                log.ErrorFormat("Chyba při označení vše: ({0})", ex);
            }
        }

        /// <summary>
        /// Event zaškrtnutí účastníkovi pouze s jednotkami
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void ChkPouzesJednotkami_Checked(object sender, RoutedEventArgs e)
        {
            try
            {
                // Checking the box only turns off the grid's blank new-item row. Nothing else is
                // changed here.
                GridUcastnici.CanUserAddRows = false;
            }
            catch (Exception ex)
            {
                MessageBox.Show("Chyba při zaškrtnutí filtru účastníků pouze s jednotkami.", "Chyba", MessageBoxButton.OK, MessageBoxImage.Hand);
                log.ErrorFormat("Chyba při zaškrtnutí filtru účastníků pouze s jednotkami: ({0})", ex);
            }
        }

        /// <summary>
        /// Event odškrtnutí účastníkovi pouze s jednotkami
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void chkPouzesJednotkami_Unchecked(object sender, RoutedEventArgs e)
        {
            try
            {
                // Unchecking gives the participant grid its blank new-item row back.
                GridUcastnici.CanUserAddRows = true;
            }
            catch (Exception ex)
            {
                MessageBox.Show("Chyba při odškrtnutí filtru účastníků pouze s jednotkami.", "Chyba", MessageBoxButton.OK, MessageBoxImage.Hand);
                log.ErrorFormat("Chyba při odškrtnutí filtru účastníků pouze s jednotkami: ({0})", ex);
            }
        }

        #endregion

        #region Práce s mřížkami

        /// <summary>
        /// Metoda filtruje účastníky dle jména.
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void FiltrJmeno_TextChanged(object sender, TextChangedEventArgs e)
        {
            try
            {
                TextBox txbFilter = (TextBox)sender;
                string filter = txbFilter.Text;

                // With no resolution bound there is no view to filter.
                if (GridUcastnici.ItemsSource == null)
                {
                    return;
                }

                // GetDefaultView returns the view the grid itself displays, so the filter set here
                // changes which participants GridUcastnici shows.
                ICollectionView cv = CollectionViewSource.GetDefaultView(GridUcastnici.ItemsSource);

                if (filter == "")
                {
                    // Empty text removes the filter and shows every participant again.
                    cv.Filter = null;
                }
                else
                {
                    // The lambda captures this call's filter string, and each keystroke installs a
                    // new predicate. Matching is case-insensitive through ToUpper on both sides.
                    cv.Filter = o =>
                    {
                        Ucastnik p = o as Ucastnik;

                        // A leading '*' switches from prefix to substring matching, and TrimStart
                        // removes every leading star. For example, "*bc" matches "abcd" and "bcd",
                        // while "bc" matches only "bcd".
                        if (filter.StartsWith("*"))
                        {
                            return p.Jmeno.ToUpper().Contains(filter.TrimStart(new Char[] { '*' }).ToUpper());
                        }
                        else
                        {
                            return p.Jmeno.ToUpper().StartsWith(filter.ToUpper());
                        }
                    };
                }
            }
            catch (Exception ex)
            {
                MessageBox.Show("Chyba ve filtru jména účastníka.", "Chyba", MessageBoxButton.OK, MessageBoxImage.Hand);
                log.ErrorFormat("Chyba ve filtru jména účastníka: ({0})", ex);
            }
        }

        /// <summary>
        /// Event pro zadání hlasování pomocí klávesnice
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void GridUcastnici_PreviewKeyDown(object sender, KeyEventArgs e)
        {
            try
            {
                DataGrid dg = sender as DataGrid;
                // The grid's Items collection is read as IEditableCollectionView only to find out
                // whether a row is being edited.
                System.ComponentModel.IEditableCollectionView itemsSource = dg.Items;
                Ucastnik selectedUcastnik = dg.CurrentItem as Ucastnik;

                // CurrentItem can be null or the new-row placeholder. In either case the key is
                // left to the grid.
                if (!(selectedUcastnik is Ucastnik))
                {
                    return;
                }

                // While a cell is being edited, digits belong to the editor and must not change
                // the vote.
                if (itemsSource.IsEditingItem)
                {
                    return;
                }

                // Keys 1, 2 and 3, on either the main row or the numeric keypad, set Pro, Proti or
                // ZdrzelSe. Handled stops the digit from reaching the grid, and any other key
                // passes through unchanged.
                switch (e.Key)
                {
                    case Key.NumPad1:
                    case Key.D1:
                        selectedUcastnik.JakHlasoval = Ucastnik.Hlasovani.Pro;
                        e.Handled = true;
                        break;
                    case Key.NumPad2:
                    case Key.D2:
                        selectedUcastnik.JakHlasoval = Ucastnik.Hlasovani.Proti;
                        e.Handled = true;
                        break;
                    case Key.NumPad3:
                    case Key.D3:
                        selectedUcastnik.JakHlasoval = Ucastnik.Hlasovani.ZdrzelSe;
                        e.Handled = true;
                        break;
                }
            }
            catch (Exception ex)
            {
                MessageBox.Show("Chyba ve stisknutí klávesy v tabulce účastníků.", "Chyba", MessageBoxButton.OK, MessageBoxImage.Hand);
                log.ErrorFormat("Chyba ve stisknutí klávesy v tabulce účastníků: ({0})", ex);
            }
        }

        /// <summary>
        /// Event pro uzamčení nebo odemknutí mřížky jednotek a vlastníků jednotek
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void btnLock_Click(object sender, RoutedEventArgs e)
        {
            try
            {
                // The lock state is read from the button: content equal to the Lock resource means
                // the grids are editable now and get locked. The button then shows the Unlock
                // resource and a tooltip for the opposite action.
                if (btnLock.Content == FindResource("Lock"))
                {
                    GridJednotky.IsReadOnly = true;
                    GridVlastniciJednotky.IsReadOnly = true;
                    btnLock.Content = FindResource("Unlock");
                    btnLock.ToolTip = "Odemknout záznamy o jednotkách";
                }
                else
                {
                    GridJednotky.IsReadOnly = false;
                    GridVlastniciJednotky.IsReadOnly = false;

                    btnLock.Content = FindResource("Lock");
                    btnLock.ToolTip = "Uzamknout záznamy o jednotkách";
                }
            }
            catch (Exception ex)
            {
                MessageBox.Show("Chyba při uzamčení tabulky jednotek.", "Chyba", MessageBoxButton.OK, MessageBoxImage.Hand);
                log.ErrorFormat("Chyba při uzamčení tabulky jednotek: ({0})", ex);
            }
        }

        private void BodProgramuPresunPoziceDolu(object sender, RoutedEventArgs e)
        {
            try
            {
                // Tab 0 of tabControlProgramPrilohy is the meeting program and any other tab is
                // the attachment list. Only a program move is followed by PresunoutUsneseni.
                if (tabControlProgramPrilohy.SelectedIndex == 0)
                {
                    PresunPolozekDatagrid(GridProgramSchuze, true);
                    PresunoutUsneseni();
                }
                else
                {
                    PresunPolozekDatagrid(GridSeznamPriloh, true);
                }
            }
            catch (Exception ex)
            {
                MessageBox.Show("Chyba při přesunu bodu programu o pozici dolů.", "Chyba", MessageBoxButton.OK, MessageBoxImage.Hand);
                log.ErrorFormat("Chyba při přesunu bodu programu o pozici dolů: ({0})", ex);
            }
        }

        private void BodProgramuPresunPoziceNahoru(object sender, RoutedEventArgs e)
        {
            try
            {
                // This mirrors BodProgramuPresunPoziceDolu, with false meaning one row up.
                if (tabControlProgramPrilohy.SelectedIndex == 0)
                {
                    PresunPolozekDatagrid(GridProgramSchuze, false);
                    PresunoutUsneseni();
                }
                else
                {
                    PresunPolozekDatagrid(GridSeznamPriloh, false);
                }
            }
            catch (Exception ex)
            {
                MessageBox.Show("Chyba při přesunu bodu programu o pozici nahoru.", "Chyba", MessageBoxButton.OK, MessageBoxImage.Hand);
                log.ErrorFormat("Chyba při přesunu bodu programu o pozici nahoru: ({0})", ex);
            }
        }

        private void PresunoutUsneseni()
        {
            // Each resolution is inserted again at its own index, and the copy pushed to i + 1 is
            // removed. The order and contents end unchanged, but every position in Schuze.Otazky
            // is replaced once.
            for (int i = 0; i < Schuze.Otazky.Count; i++)
            {
                Schuze.Otazky.Insert(i, Schuze.Otazky[i]);
                Schuze.Otazky.RemoveAt(i + 1);
            }
        }

        private void UsneseniPresunPoziceDolu(object sender, RoutedEventArgs e)
        {
            try
            {
                // The combo's selected resolution is saved by reference and selected again after
                // the grid move, so the same resolution stays selected wherever it ends up.
                var selectedUsneseni = cmbOtazky.SelectedItem;
                PresunPolozekDatagrid(GridOtazky, true);
                cmbOtazky.SelectedItem = selectedUsneseni;
            }
            catch (Exception ex)
            {
                MessageBox.Show("Chyba při přesunu usnesení o pozici dolů.", "Chyba", MessageBoxButton.OK, MessageBoxImage.Hand);
                log.ErrorFormat("Chyba při přesunu usnesení o pozici dolů: ({0})", ex);
            }
        }

        private void UsneseniPresunPoziceNahoru(object sender, RoutedEventArgs e)
        {
            try
            {
                // This is the upward counterpart of UsneseniPresunPoziceDolu and keeps the same
                // selection in the same way.
                var selectedUsneseni = cmbOtazky.SelectedItem;
                PresunPolozekDatagrid(GridOtazky, false);
                cmbOtazky.SelectedItem = selectedUsneseni;
            }
            catch (Exception ex)
            {
                MessageBox.Show("Chyba při přesunu usnesení o pozici nahoru.", "Chyba", MessageBoxButton.OK, MessageBoxImage.Hand);
                log.ErrorFormat("Chyba při přesunu usnesení o pozici nahoru: ({0})", ex);
            }
        }

        private void PresunPolozekDatagrid(DataGrid dataGrid, bool posunDolu = true)
        {
            try
            {
                // The grid's ItemsSource must implement IBindingList, because the move and the
                // neighbour lookup index into it directly.
                IBindingList collectionView = (IBindingList)dataGrid.ItemsSource;
                var selectedItem = dataGrid.SelectedItem;

                // The WPF new-row placeholder's ToString is "{NewItemPlaceholder}". That row, like
                // no selection at all, cannot be moved.
                if (dataGrid.SelectedItem == null || dataGrid.SelectedItem.ToString() == "{NewItemPlaceholder}")
                {
                    MessageBox.Show("Nejprve vyberte řádek v tabulce.", "Chyba", MessageBoxButton.OK, MessageBoxImage.Hand);
                    return;
                }

                // A pending row edit is committed first, so the values being typed move together
                // with the item.
                dataGrid.CommitEdit(DataGridEditingUnit.Row, true);

                // The neighbour is index + 1 for down and index - 1 for up, or null at the edge.
                // For example, in 3 rows with index 2 selected, moving down gives 3 >= 3, so the
                // target is null and nothing moves.
                var target = posunDolu
                    ? (dataGrid.SelectedIndex + 1 >= collectionView.Count
                        ? null
                        : collectionView[dataGrid.SelectedIndex + 1])
                    : (dataGrid.SelectedIndex - 1 < 0
                        ? null
                        : collectionView[dataGrid.SelectedIndex - 1]);

                if (target == null)
                {
                    return;
                }

                // PresunPolozek.Presun moves the selected item relative to target inside the
                // source list.
                PresunPolozek.Presun(collectionView, selectedItem, target);

                // The item is selected and made current again by reference after the move, then
                // scrolled into view.
                dataGrid.SelectedItem = dataGrid.CurrentItem = selectedItem;
                dataGrid.ScrollIntoView(selectedItem);

                if (dataGrid.SelectedIndex > -1)
                {
                    // ContainerFromIndex returns null for a row that has not been generated yet,
                    // which is why focus is moved only when a row container exists.
                    DataGridRow row = (DataGridRow)dataGrid.ItemContainerGenerator.ContainerFromIndex(dataGrid.SelectedIndex);

                    if (row != null)
                    {
                        row.MoveFocus(new TraversalRequest(FocusNavigationDirection.Next));
                    }
                }
            }
            catch (Exception ex)
            {
                // Exceptions are rethrown with their stack trace so that the move handlers can
                // report them.
                ExceptionDispatchInfo.Capture(ex).Throw();
            }
        }

        private void FiltrJednotka_TextChanged(object sender, TextChangedEventArgs e)
        {
            try
            {
                TextBox txbFilter = (TextBox)sender;
                string filter = txbFilter.Text;
                // With no available units bound there is no view to filter.
                if (GridDostupneJednotkyUcastniku.ItemsSource == null)
                {
                    return;
                }
                ICollectionView cv = CollectionViewSource.GetDefaultView(GridDostupneJednotkyUcastniku.ItemsSource);
                if (filter == "")
                {
                    cv.Filter = null;
                }
                else
                {
                    // Unit numbers are matched by prefix only, case-insensitively, and there is no
                    // '*' form here. For example, "1" matches "12" and "105" but not "21".
                    cv.Filter = o =>
                    {
                        Jednotka p = o as Jednotka;
                        return p.CisloJednotky.ToUpper().StartsWith(filter.ToUpper());
                    };
                }
            }
            catch (Exception ex)
            {
                MessageBox.Show("Chyba ve filtru čísla jednotky.", "Chyba", MessageBoxButton.OK, MessageBoxImage.Hand);
                log.ErrorFormat("Chyba ve filtru čísla jednotky: ({0})", ex);
            }
        }

        private void FiltrVlastnikJednotky_TextChanged(object sender, TextChangedEventArgs e)
        {
            try
            {
                TextBox txbFilter = (TextBox)sender;
                // The text is stored in the filtrVlastnikJednotky field before the null check. The
                // predicate below reads that field rather than a local copy, so it always uses the
                // latest stored text.
                filtrVlastnikJednotky = txbFilter.Text;

                if (GridDostupneJednotkyUcastniku.ItemsSource == null)
                {
                    return;
                }

                // buttonPriraditVsechnyJednotky is enabled only while owner filter text is
                // present, and it keeps its state when the grid has no source.
                if (!string.IsNullOrEmpty(filtrVlastnikJednotky))
                {
                    buttonPriraditVsechnyJednotky.IsEnabled = true;
                }
                else
                {
                    buttonPriraditVsechnyJednotky.IsEnabled = false;
                }

                // This is the same view that FiltrJednotka_TextChanged filters. Each handler
                // replaces the other's predicate, so only the most recently edited filter is
                // active.
                ICollectionView cv = CollectionViewSource.GetDefaultView(GridDostupneJednotkyUcastniku.ItemsSource);
                if (filtrVlastnikJednotky == "")
                {              
                        cv.Filter = null;
                }
                else
                {
                    cv.Filter = o =>
                    {
                        Jednotka p = o as Jednotka;

                        // The same '*' rule as the participant name filter applies here, matched
                        // case-insensitively against the unit's SeznamVlastnikuJednotky text.
                        if (filtrVlastnikJednotky.StartsWith("*"))
                        {
                            return p.SeznamVlastnikuJednotky.ToUpper().Contains(filtrVlastnikJednotky.TrimStart(new Char[] { '*' }).ToUpper());
                        }
                        else
                        {
                            return p.SeznamVlastnikuJednotky.ToUpper().StartsWith(filtrVlastnikJednotky.ToUpper());
                        }
                    };
                }
            }
            catch (Exception ex)
            {
                MessageBox.Show("Chyba ve filtru jména vlastníka jednotky.", "Chyba", MessageBoxButton.OK, MessageBoxImage.Hand);
                log.ErrorFormat("Chyba ve filtru jména vlastníka jednotky: ({0})", ex);
            }
        }
        #endregion

        #endregion
    }
}
