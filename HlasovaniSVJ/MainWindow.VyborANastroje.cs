/*
 * Partial MainWindow logic for switching between committee-meeting and assembly voting, turning
 * committee member names into voting units, creating counter-proposals, expanding and collapsing
 * the agenda tree, applying fonts in a rich text box, and opening helper dialogs. Event handlers
 * wrap their work in try/catch, show a Czech message box and log the exception through log. Helper
 * methods rethrow with ExceptionDispatchInfo so that the calling handler does the reporting. The
 * handlers share window state: Schuze (the active meeting), SchuzeVyboru, SchuzeJednotek,
 * JeHlasovaniVyboru and vybrany_ucastnik. Many of them finish by calling NastavDostupneJednotky so
 * the list of available units reflects the change.
 */
using CUZK_Library;
using HlasovaniSVJ.sestavy;
using KnihovnaDatovychTridHlasovaniSVJ;
using log4net;
using MailKit.Net.Smtp;
using MailKit.Security;
using Microsoft.Win32;
using MimeKit;
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.ComponentModel;
using System.Diagnostics;
using System.IO;
using System.IO.Packaging;
using System.Linq;
using System.Net.Http;
using System.Net.Mail;
using System.Net.NetworkInformation;
using System.Printing;
using System.Reflection;
using System.Runtime.ExceptionServices;
using System.ServiceModel;
using System.Text.RegularExpressions;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Documents;
using System.Windows.Input;
using System.Windows.Media;
using System.Windows.Threading;

namespace HlasovaniSVJ
{
    /// <summary>
    /// Interaction logic for MainWindow.xaml
    /// </summary>
    public partial class MainWindow : Window
    {
        /// <summary>
        /// Leaving committee mode clears the flag and stores it in the PosledneOtevrenyVybor
        /// setting, so the mode chosen last is kept. Save writes the setting straight away rather
        /// than at exit.
        /// </summary>
        private void rbVybor_Unchecked(object sender, RoutedEventArgs e)
        {
            try
            {
                JeHlasovaniVyboru = false;
                Properties.Settings.Default["PosledneOtevrenyVybor"] = JeHlasovaniVyboru;
                Properties.Settings.Default.Save();
            }
            catch (Exception ex)
            {
                MessageBox.Show("Chyba při přepnutí z typu hlasování schůze výboru.", "Chyba", MessageBoxButton.OK, MessageBoxImage.Error);
                log.ErrorFormat("Chyba při přepnutí z typu hlasování schůze výboru: ({0})", ex);
            }
        }
        

        /// <summary>
        /// Switching to assembly mode stores the current meeting as SchuzeVyboru, then calls
        /// ProvedUvodniNastaveni. The four officer names of SchuzeVyboru are carried over into
        /// SchuzeJednotek, and that becomes the active meeting.
        /// </summary>
        private void rbJednotky_Checked(object sender, RoutedEventArgs e)
        {
            try
            {
                SchuzeVyboru = this.Schuze;
                ProvedUvodniNastaveni();
                // The chair, vice-chair, member and verifier names are read into a local array at
                // this point, before focus is cleared and the tab is reset. This snapshot, not
                // values read later, is what gets copied into SchuzeJednotek below.
                var pomScuzeVyboruUdaje = new string[]
                {
                    SchuzeVyboru.Predseda,
                    SchuzeVyboru.Mistopredseda,
                    SchuzeVyboru.Clenvyboru,
                    SchuzeVyboru.Overovatel
                };
                // Focus is removed both from the window's logical focus scope and from the
                // keyboard, so no editor keeps focus across the switch of meeting.
                FocusManager.SetFocusedElement(FocusManager.GetFocusScope(this), null);
                Keyboard.ClearFocus();
                // The tab control goes back to its first tab.
                this.tabControlMainWindow.SelectedIndex = 0;

                SchuzeJednotek.Predseda = pomScuzeVyboruUdaje[0];
                SchuzeJednotek.Mistopredseda = pomScuzeVyboruUdaje[1];
                SchuzeJednotek.Clenvyboru = pomScuzeVyboruUdaje[2];
                SchuzeJednotek.Overovatel = pomScuzeVyboruUdaje[3];
                // Schuze and the DataContext both point at SchuzeJednotek afterwards, so every
                // binding on the window shows the assembly's data.
                this.Schuze = SchuzeJednotek;
                this.DataContext = this.SchuzeJednotek;


                // In assembly mode, the first column of the participants grid and the first two
                // columns of the available-units grid are made visible.
                this.GridUcastnici.Columns[0].Visibility = System.Windows.Visibility.Visible;
                this.GridDostupneJednotkyUcastniku.Columns[0].Visibility = System.Windows.Visibility.Visible;
                this.GridDostupneJednotkyUcastniku.Columns[1].Visibility = System.Windows.Visibility.Visible;
            }
            catch (Exception ex)
            {
                MessageBox.Show("Chyba při přepnutí na typ hlasování shromáždění SVJ.", "Chyba", MessageBoxButton.OK, MessageBoxImage.Error);
                log.ErrorFormat("Chyba při přepnutí na typ hlasování shromáždění SVJ: ({0})", ex);
            }
        }

        /// <summary>
        /// LostFocus is a bubbling routed event, so this runs whenever any element inside the tab
        /// loses focus, not only the tab itself. In committee mode each time rebuilds the units
        /// from the member names and refreshes the available units.
        /// </summary>
        private void tabItemOShromazdeni_LostFocus(object sender, RoutedEventArgs e)
        {
            try
            {
                if (this.JeHlasovaniVyboru)
                {
                    this.PrevestVyborNaJednotky();
                    this.NastavDostupneJednotky();
                }
            }
            catch (Exception ex)
            {
                MessageBox.Show("Chyba při přepnutí záložky popisu o SVJ.", "Chyba", MessageBoxButton.OK, MessageBoxImage.Error);
                log.ErrorFormat("Chyba při přepnutí záložky popisu o SVJ: ({0})", ex);
            }
        }

        /// <summary>
        /// Převede jména členů výboru na jednotky
        /// </summary>
        private void PrevestVyborNaJednotky()
        {
            try
            {
                // The chair field is taken as one name. The vice-chair and member fields are split
                // on newline or semicolon and trimmed, so one field can list several people; for
                // example "A; B\nC" gives three names A, B and C.
                List<string> predsedavsechna = new List<string>();
                List<string> mistopredsedavsechna = new List<string>();
                List<string> clenovevyboruvsechna = new List<string>();

                if (!String.IsNullOrWhiteSpace(this.SchuzeVyboru.Predseda))
                {
                    predsedavsechna.Add(this.SchuzeVyboru.Predseda);
                }
                if (!String.IsNullOrWhiteSpace(this.SchuzeVyboru.Mistopredseda))
                {
                    mistopredsedavsechna = this.SchuzeVyboru.Mistopredseda.Split('\n', ';').Select(x => x.Trim()).ToList();
                }
                if (!String.IsNullOrWhiteSpace(this.SchuzeVyboru.Clenvyboru))
                {
                    clenovevyboruvsechna = this.SchuzeVyboru.Clenvyboru.Split('\n', ';').Select(x => x.Trim()).ToList();
                }

                // The names are joined in the order chair, vice-chairs, members. This count drives
                // the unit list and the share denominator of any new unit.
                List<string> seznamClenuVyboru = new List<string>();
                seznamClenuVyboru.AddRange(predsedavsechna);
                seznamClenuVyboru.AddRange(mistopredsedavsechna);
                seznamClenuVyboru.AddRange(clenovevyboruvsechna);

                // Empty entries, such as the one left by a trailing ";" or a blank line, are
                // removed. The loop runs backwards so that RemoveAt does not shift the indices
                // still to be visited.
                for (int i = seznamClenuVyboru.Count - 1; i >= 0; i--)
                {
                    if (String.IsNullOrWhiteSpace(seznamClenuVyboru[i]))
                    {
                        seznamClenuVyboru.RemoveAt(i);
                    }
                }

                // Pokud některý člen výboru nemá jednotku, pak pro něj vytvoří novou jednotku
                // Each committee member missing from the units becomes a new unit with a
                // single owner holding the whole share (1/1). A name matches only when it
                // equals the first owner of an existing unit exactly, so extra spacing or
                // different case in the name list creates a duplicate unit.
                seznamClenuVyboru.Where(n => !(from jednotka in this.SchuzeVyboru.Jednotky select jednotka.VlastniciJednotky[0].Jmeno).Contains(n)).ToList()
                    .ForEach(x => this.SchuzeVyboru.Jednotky.Add(new Jednotka(this.SchuzeVyboru.Jednotky.Count.ToString(), 1, seznamClenuVyboru.Count)
                    {
                        VlastniciJednotky = new BindingList<Vlastnik>
                        {
                            new Vlastnik
                            {
                                Jmeno = x,
                                PodilnaJednotceCitatel = 1,
                                PodilnaJednotceJmenovatel = 1
                            }
                        }
                    }));
                // Pokud je více jednotek než členů výboru, pak odebere jednotku
                if (this.SchuzeVyboru.Jednotky.Count > seznamClenuVyboru.Count)
                {
                    // The units to drop are those whose first owner's name is no longer in the
                    // name list. They are gathered with ToList before any removal, so the
                    // collection is not changed while its query is still being enumerated.
                    Schuze.Jednotky.Where(n => !(from clen in seznamClenuVyboru select clen).Contains(n.VlastniciJednotky[0].Jmeno)).ToList()
                        .ForEach(x => this.SchuzeVyboru.Jednotky.Remove(x));
                }
                // updatuju indexy jednotek, protože se pak mohli stát nekonzistentními
                foreach (var item in this.SchuzeVyboru.Jednotky)
                {
                    // Each unit number is reset to the unit's zero-based position as a string. For
                    // example, if the unit at index 1 of three is removed, the unit numbered "2"
                    // becomes "1".
                    if (item.CisloJednotky != this.SchuzeVyboru.Jednotky.IndexOf(item).ToString())
                    {
                        item.CisloJednotky = this.SchuzeVyboru.Jednotky.IndexOf(item).ToString();
                    }
                    // Every unit's SVJ share denominator becomes the total unit count. With three
                    // units, each unit created above therefore holds 1/3.
                    item.PodilnaSVJJmenovatel = this.SchuzeVyboru.Jednotky.Count;
                }

                // Both grids are forced to re-measure so the changed unit list shows at once.
                this.GridDostupneJednotkyUcastniku.UpdateLayout();
                this.GridUcastnici.UpdateLayout();
            }
            catch (Exception ex)
            {
                // The exception is rethrown with its original stack trace, and the calling handler
                // shows and logs it.
                ExceptionDispatchInfo.Capture(ex).Throw();
            }
        }

        /// <summary>
        /// A counter-proposal needs a selected question in GridOtazky; without one the user gets an
        /// error and nothing changes.
        /// </summary>
        private void buttonProtinavrh_Click(object sender, RoutedEventArgs e)
        {
            try
            {
                if (!(this.GridOtazky.SelectedItem is Otazka))
                {
                    MessageBox.Show("Nejprve vyberte usnesení.", "Chyba", MessageBoxButton.OK, MessageBoxImage.Error);
                    return;
                }

                Otazka originalniotazka = this.GridOtazky.SelectedItem as Otazka;
                Otazka novaotazka = this.PridaniProtinavrhu(originalniotazka);

                // The new question goes directly after the original. For example, if the original
                // is at index 2, the counter-proposal takes index 3 and the later questions move
                // down by one.
                this.Schuze.Otazky.Insert(this.Schuze.Otazky.IndexOf(originalniotazka) + 1, novaotazka);
                // Selecting the new question and making it current moves editing onto it straight
                // away.
                this.GridOtazky.SelectedItem = novaotazka;
                this.GridOtazky.CurrentItem = novaotazka;
            }
            catch (Exception ex)
            {
                MessageBox.Show("Chyba při vytvoření protinávrhu.", "Chyba", MessageBoxButton.OK, MessageBoxImage.Error);
                log.ErrorFormat("Chyba při vytvoření protinávrhu: ({0})", ex);
            }
        }

        /// <summary>
        /// Přidání protinávrhu
        /// </summary>
        /// <param name="otazka">původní otázka</param>
        /// <returns>otázka s protinávrhem</returns>
        public Otazka PridaniProtinavrhu(Otazka otazka)
        {
            try
            {
                // Only the approval rule and the agenda-point id are copied, so the
                // counter-proposal sits under the same agenda point and is approved the same way.
                // All other properties keep the defaults of a new Otazka.
                Otazka novaotazka = new Otazka
                {
                    JakSchvalit = otazka.JakSchvalit,
                    IdBoduProgramu = otazka.IdBoduProgramu
                };
                // The "Protinávrh: " prefix is added only once. A counter-proposal to a
                // counter-proposal keeps the text as it is instead of doubling the prefix.
                if (otazka.TextOtazky.StartsWith("Protinávrh: "))
                {
                    novaotazka.TextOtazky = otazka.TextOtazky;
                }
                else
                {
                    novaotazka.TextOtazky = "Protinávrh: " + otazka.TextOtazky;
                }

                return novaotazka;
            }
            catch (Exception ex)
            {
                ExceptionDispatchInfo.Capture(ex).Throw();
                throw;
            }
        }

        /// <summary>
        /// Only selecting a question, not an agenda point, syncs the question combo box and
        /// refreshes the available units.
        /// </summary>
        private void trvProgram_SelectedItemChanged(object sender, RoutedPropertyChangedEventArgs<object> e)
        {
            try
            {
                if (e.NewValue is Otazka)
                {
                    var pomOtazka = e.NewValue as Otazka;
                    this.cmbOtazky.SelectedItem = pomOtazka;
                    this.NastavDostupneJednotky();
                }
            }
            catch (Exception ex)
            {
                MessageBox.Show("Chyba při výběru usnesení.", "Chyba", MessageBoxButton.OK, MessageBoxImage.Error);
                log.ErrorFormat("Chyba při výběru usnesení: ({0})", ex);
            }
        }

        /// <summary>
        /// Marking the request handled stops the tree from scrolling an item into view when it is
        /// selected or focused, so the view does not jump.
        /// </summary>
        private void TreeViewItem_RequestBringIntoView(object sender, RequestBringIntoViewEventArgs e)
        {
            try
            {
                e.Handled = true;
            }
            catch (Exception ex)
            {
                MessageBox.Show("Chyba při výběru položky.", "Chyba", MessageBoxButton.OK, MessageBoxImage.Error);
                log.ErrorFormat("Chyba při výběru položky: ({0})", ex);
            }
        }

        private void Window_SizeChanged(object sender, SizeChangedEventArgs e)
        {
            try
            {
                // The committee grid may be at most the window height minus 345 pixels; a
                // 900-pixel window gives 555. If the window is shorter than 345 pixels, the
                // negative value is rejected by WPF and the error message is shown.
                this.gridVybor.MaxHeight = e.NewSize.Height - 345;
            }
            catch (Exception ex)
            {
                MessageBox.Show("Chyba při změně velikosti okna výboru.", "Chyba", MessageBoxButton.OK, MessageBoxImage.Error);
                log.ErrorFormat("Chyba při změně velikosti okna výboru: ({0})", ex);
            }
        }
        

        /// <summary>
        /// Nastavení daného fonntu
        /// </summary>
        /// <param name="target">Cíl</param>
        /// <param name="value">Hodnota</param>
        public static void NastavitFontFamily(RichTextBox target, FontFamily value)
        {
            // A null target does nothing. A non-empty selection gets the font directly, while an
            // empty selection prepares the caret position so that new text gets the font.
            try
            {
                if (target == null) return;
                if (target.Selection != null)
                {
                    if (target.Selection.IsEmpty)
                    {
                        // When the selection is empty and there is no paragraph, a new paragraph
                        // carries the font so the next text typed gets it. Inside a paragraph, an
                        // empty Run is inserted at the caret and the caret is moved into that run.
                        if (target.Selection.Start.Paragraph == null)
                        {
                            var para = new Paragraph();
                            para.FontFamily = value;
                            target.Document.Blocks.Add(para);
                        }
                        else
                        {
                            TextPointer curCaret = target.CaretPosition;
                            // The search finds the block that strictly contains the caret. With
                            // the caret exactly at a block's content start or end, no block
                            // matches and nothing is inserted.
                            Block curBlock = target.Document.Blocks.Where(x => x.ContentStart.CompareTo(curCaret) == -1 && x.ContentEnd.CompareTo(curCaret) == 1).FirstOrDefault();
                            if (curBlock != null)
                            {
                                // This Run constructor inserts the empty run at the caret
                                // position. Moving the caret into the run makes the next typed
                                // text take the run's font.
                                var run = new Run(String.Empty, curCaret);
                                run.FontFamily = value;
                                target.CaretPosition = run.ContentStart;
                            }
                        }
                    }
                    else
                    {
                        TextRange textRange = new TextRange(target.Selection.Start, target.Selection.End);
                        textRange.ApplyPropertyValue(TextElement.FontFamilyProperty, value);
                    }
                }
                // Focus goes back to the text box, so typing can continue after the font was
                // chosen elsewhere.
                target.Focus();
            }
            catch (Exception ex)
            {
                ExceptionDispatchInfo.Capture(ex).Throw();
            }
        }

        private void RychlaKontrola_Click(object sender, RoutedEventArgs e)
        {
            try
            {
                RychlaKontrola rychla_kontrola = new RychlaKontrola();
                rychla_kontrola.Owner = this;
                rychla_kontrola.ShowDialog();

                // An unset DialogResult reads as false after the dialog closes, so rows are
                // highlighted only when the dialog explicitly set true.
                if (rychla_kontrola.DialogResult == false)
                {
                    return;
                }
                this.tabControlMainWindow.SelectedItem = this.tabItemJednotky;
                this.GridJednotky.UpdateLayout();
                // Each row is scrolled into view before its container is requested, because a
                // virtualized grid creates row containers only for visible rows. Rows whose
                // container is still missing are skipped.
                foreach (object item in this.GridJednotky.ItemsSource)
                {

                    this.GridJednotky.ScrollIntoView(item);
                    DataGridRow radekJednotky = this.GridJednotky.ItemContainerGenerator.ContainerFromItem(item) as DataGridRow;
                    if (radekJednotky != null)
                    {
                        if (rychla_kontrola.JednotkyNaOpravu.Contains(item))
                        {
                            // Units flagged by the check are shown in orange-red. All other rows
                            // are set back to white, which clears the highlight from any earlier
                            // check.
                            radekJednotky.Background = Brushes.OrangeRed;
                        }
                        else
                        {
                            radekJednotky.Background = Brushes.White;
                        }
                    }
                }
                // The count shown is the number of flagged units, including any whose row could
                // not be coloured.
                MessageBox.Show("Počet nalezených návrhů na opravu: " + rychla_kontrola.JednotkyNaOpravu.Count, "Rychlá kontrola", MessageBoxButton.OK, MessageBoxImage.Information);
                
            }
            catch (Exception ex)
            {
                MessageBox.Show("Chyba v okně rychlé kontrole podílů.", "Chyba", MessageBoxButton.OK, MessageBoxImage.Error);
                log.ErrorFormat("Chyba v okně rychlé kontrole podílů: ({0})", ex);
            }
        }

        private void buttonVizualizaceJednotek_Click(object sender, RoutedEventArgs e)
        {
            try
            {
                // With exactly one question and nothing selected, that question is selected.
                if (this.Schuze.Otazky.Count == 1 && this.cmbOtazky.SelectedIndex < 0)
                {
                    // With exactly one question and nothing selected in the combo box, that
                    // question is selected before the map opens.
                    this.cmbOtazky.SelectedIndex = 0;
                }
                VizualizaceJednotek vizualizace_jednotek;
                // From the units tab the map gets only the unit collection; from any other tab it
                // gets the whole window.
                if (this.tabItemJednotky.IsSelected)
                {
                    vizualizace_jednotek = new VizualizaceJednotek(this.Schuze.Jednotky);
                }
                else
                {
                    vizualizace_jednotek = new VizualizaceJednotek(this);

                }
                vizualizace_jednotek.Owner = this;
                vizualizace_jednotek.ShowDialog();
                // The available units are refreshed whatever the dialog's result was.
                this.NastavDostupneJednotky();
            }
            catch (Exception ex)
            {
                MessageBox.Show("Chyba v okně mapě jednotek.", "Chyba", MessageBoxButton.OK, MessageBoxImage.Error);
                log.ErrorFormat("Chyba v okně mapě jednotek: ({0})", ex);
            }
        }

        /// <summary>
        /// Zobrazení vybraných legislativních ustanovení
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void Legislativa_Click(object sender, RoutedEventArgs e)
        {
            try
            {
                // The HTML page is loaded from an html folder next to the executing assembly.
                var path = Path.GetDirectoryName(Assembly.GetExecutingAssembly().Location);
                string legislativa_cesta = path + @"\html\legislativa.html";
                string nazev_okna = "Vybraná legislativní ustanovení";
                ProhlizecHTML_Otevrit(legislativa_cesta, nazev_okna);
            }
            catch (Exception ex)
            {
                MessageBox.Show("Chyba při otevření legislativy.", "Chyba", MessageBoxButton.OK, MessageBoxImage.Error);
                log.ErrorFormat("Chyba při otevření legislativy: ({0})", ex);
            }
        }
        
        public static void ProhlizecHTML_Otevrit(string AdresaSouboru, string NazevOknaProhlizece)
        {
            try
            {

                // The viewer opens as a modal dialog, and any error is rethrown for the calling
                // handler to report.
                ProhlizecHTML prohlizec = new ProhlizecHTML(AdresaSouboru, NazevOknaProhlizece);
                prohlizec.ShowDialog();
                if (prohlizec.DialogResult == false)
                {
                    return;
                }
            }
            catch (Exception ex)
            {
                ExceptionDispatchInfo.Capture(ex).Throw();
            }
        }

        private void TabItem_Jednotky(object sender, RoutedEventArgs e)
        {
            try
            {
                // Opening the units tab selects the first unit when nothing is selected and the
                // grid has rows.
                if (this.GridJednotky.SelectedItem == null && this.GridJednotky.Items.Count > 0)
                {
                    this.GridJednotky.SelectedItem = this.GridJednotky.Items[0];
                }
            }
            catch (Exception ex)
            {
                MessageBox.Show("Chyba při otevření záložky jednotek.", "Chyba", MessageBoxButton.OK, MessageBoxImage.Error);
                log.ErrorFormat("Chyba při otevření záložky jednotek: ({0})", ex);
            }
        }

        private void buttonRozbalitProgram_Click(object sender, RoutedEventArgs e)
        {
            try
            {
                // Only top-level agenda items that already have a container are handled. ExpandAll
                // first opens their realized children, and then the item itself is expanded.
                foreach (var item in this.trvProgram.Items)
                {
                    var treeViewItem = this.trvProgram.ItemContainerGenerator.ContainerFromItem(item) as TreeViewItem;
                    if (treeViewItem != null)
                    {
                        ExpandAll(treeViewItem, true);
                        treeViewItem.IsExpanded = true;
                    }
                }
            }
            catch (Exception ex)
            {
                MessageBox.Show("Chyba při rozbalení bodů programu.", "Chyba", MessageBoxButton.OK, MessageBoxImage.Error);
                log.ErrorFormat("Chyba při rozbalení bodů programu: ({0})", ex);
            }
        }

        /// <summary>
        /// ExpandAll walks the tree depth first and sets IsExpanded on every TreeViewItem it finds.
        /// Items without a generated container are skipped, which can include children of collapsed
        /// nodes.
        /// </summary>
        private void ExpandAll(ItemsControl items, bool expand)
        {
            try
            {
                foreach (object polozka in items.Items)
                {
                    ItemsControl childControl = items.ItemContainerGenerator.ContainerFromItem(polozka) as ItemsControl;
                    if (childControl != null)
                        ExpandAll(childControl, expand);
                    TreeViewItem item = childControl as TreeViewItem;
                    if (item != null)
                        item.IsExpanded = expand;
                }
            }
            catch (Exception ex)
            {
                ExceptionDispatchInfo.Capture(ex).Throw();
            }
        }

        private void buttonZabalitProgram_Click(object sender, RoutedEventArgs e)
        {
            try
            {
                // Collapsing mirrors expanding: the realized children are collapsed first, then
                // each top-level item.
                foreach (var item in this.trvProgram.Items)
                {
                    var treeViewItem = this.trvProgram.ItemContainerGenerator.ContainerFromItem(item) as TreeViewItem;
                    if (treeViewItem != null)
                    {
                        ExpandAll(treeViewItem, false);
                        treeViewItem.IsExpanded = false;
                    }
                }
            }
            catch (Exception ex)
            {
                MessageBox.Show("Chyba při zabalení bodů programu.", "Chyba", MessageBoxButton.OK, MessageBoxImage.Error);
                log.ErrorFormat("Chyba při zabalení bodů programu: ({0})", ex);
            }
        }

        private void Metodika_Click(object sender, RoutedEventArgs e)
        {
            try
            {
                // The menu item that sent the click is logged, and the methodology document is
                // then opened through the shell's default handler for the address.
                log.InfoFormat("Menu ({0})", sender);
                Process.Start("https://vendor.example/files/HlasovaniSVJ_metodika.pdf");
            }
            catch (Exception ex)
            {
                MessageBox.Show("Chyba při otevření metodiky.", "Chyba", MessageBoxButton.OK, MessageBoxImage.Error);
                log.ErrorFormat("Chyba při otevření metodiky: ({0})", ex);
            }
        }

        private void MenuItemHlasovaciListkySCarovymKodem_Click(object sender, RoutedEventArgs e)
        {
            try
            {
                // The ballot settings window gets the active meeting, so its ballots reflect the
                // current mode.
                Window hlasovaci_listky_nastaveni = new HlasovaniSVJ.sestavy.HlasovaciListkySCarovymKodemNastaveni(this.Schuze);
                log.InfoFormat("Tisková sestava ({0})", hlasovaci_listky_nastaveni);
                hlasovaci_listky_nastaveni.Owner = this;
                hlasovaci_listky_nastaveni.ShowDialog();
            }
            catch (Exception ex)
            {
                MessageBox.Show("Chyba při otevření sestavy hlasovacích lístků s čárovým kódem.", "Chyba", MessageBoxButton.OK, MessageBoxImage.Error);
                log.ErrorFormat("Chyba při otevření sestavy hlasovacích lístků s čárovým kódem: ({0})", ex);
            }
        }

        private void BtnBarCode_Click(object sender, RoutedEventArgs e)
        {
            try
            {
                // Barcode voting needs at least one participant in the grid.
                if (this.GridUcastnici.Items.Count <= 0)
                {
                    MessageBox.Show("Na hlasování nejsou přítomní účastníci.", "Chyba", MessageBoxButton.OK, MessageBoxImage.Error);
                    return;
                }
                // The dialog receives the grid's own source collection, not a copy, so its changes
                // act on the participants directly. A source of any other collection type fails
                // the cast and is reported as an error.
                ZpracovaniCarovychKodu barCodeInput = new ZpracovaniCarovychKodu((ObservableCollection<Ucastnik>)this.GridUcastnici.Items.SourceCollection);
                barCodeInput.Owner = this;
                barCodeInput.ShowDialog();
                // When the dialog ends with false, for example closed without confirming, the
                // available units are not refreshed.
                if (barCodeInput.DialogResult == false)
                {
                    return;
                }
                this.NastavDostupneJednotky();
            }
            catch (Exception ex)
            {
                MessageBox.Show("Chyba při otevření hlasování pomocí čárových kódů.", "Chyba", MessageBoxButton.OK, MessageBoxImage.Error);
                log.ErrorFormat("Chyba při otevření hlasování pomocí čárových kódů: ({0})", ex);
            }
        }

        private void buttonHlasovaniPerRollam_Click(object sender, RoutedEventArgs e)
        {
            try
            {
                HlasovaniPerRollam hlasovani_per_rollam = new HlasovaniPerRollam();
                hlasovani_per_rollam.Owner = this;
                hlasovani_per_rollam.ShowDialog();
                if (hlasovani_per_rollam.DialogResult == false)
                {
                    return;
                }
                // The available units are refreshed only after the per rollam dialog ends with a
                // result other than false.
                this.NastavDostupneJednotky();
            }
            catch (Exception ex)
            {
                MessageBox.Show("Chyba při otevření hlasování Per Rollam.", "Chyba", MessageBoxButton.OK, MessageBoxImage.Error);
                log.ErrorFormat("Chyba při otevření hlasování Per Rollam: ({0})", ex);
            }
        }

        /// <summary>
        /// Přehled změn v programu
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void Whatsnew_Click(object sender, RoutedEventArgs e)
        {
            try
            {
                var path = Path.GetDirectoryName(Assembly.GetExecutingAssembly().Location);
                // The change overview is loaded from the same html folder next to the assembly as
                // the legislation page.
                string roadmapa_cesta = path + @"\html\whatsnew.html";
                string nazev_okna = "Přehled změn v programu";
                ProhlizecHTML_Otevrit(roadmapa_cesta, nazev_okna);
            }
            catch (Exception ex)
            {
                MessageBox.Show("Chyba při otevření novinek v programu.", "Chyba", MessageBoxButton.OK, MessageBoxImage.Error);
                log.ErrorFormat("Chyba při otevření novinek v programu: ({0})", ex);
            }
        }

        private void smazaniFiltru_Click(object sender, RoutedEventArgs e)
        {
            try
            {
                // The owner-name filter box is looked up by name inside the available-units grid.
                // Clearing its text removes the filter.
                TextBox textBoxFiltrVlastnikJednotky = FunkceAplikace.FindChild<TextBox>(this.GridDostupneJednotkyUcastniku, "textBoxFiltrVlastnikJednotky");
                textBoxFiltrVlastnikJednotky.Text = string.Empty;

            }
            catch (Exception ex)
            {
                MessageBox.Show("Chyba při smazání filtru jména vlastníka jednotky.", "Chyba", MessageBoxButton.OK, MessageBoxImage.Error);
                log.ErrorFormat("Chyba při smazání filtru jména vlastníka jednotky: ({0})", ex);
            }
        }
               
        private void buttonPridaniJmenaDoFiltru_Click(object sender, RoutedEventArgs e)
        {
            try
            {
                // A participant must be selected before their name can be copied into the owner
                // filter.
                if (this.vybrany_ucastnik == null)
                {
                    MessageBox.Show("Nejprve vyberte účastníka hlasování.", "Chyba", MessageBoxButton.OK, MessageBoxImage.Error);
                    return;
                }
                TextBox textBoxFiltrVlastnikJednotky = FunkceAplikace.FindChild<TextBox>(this.GridDostupneJednotkyUcastniku, "textBoxFiltrVlastnikJednotky");
                textBoxFiltrVlastnikJednotky.Text = this.vybrany_ucastnik.Jmeno;
            }
            catch (Exception ex)
            {
                MessageBox.Show("Chyba při přidání jména účastníka do filtru vlastníka.", "Chyba", MessageBoxButton.OK, MessageBoxImage.Error);
                log.ErrorFormat("Chyba při přidání jména účastníka do filtru vlastníka: ({0})", ex);
            }
        }

        private void buttonPriraditVsechnyJednotky_Click(object sender, RoutedEventArgs e)
        {
            try
            {
                if (this.vybrany_ucastnik == null)
                {
                    return;
                }
                if (this.GridDostupneJednotkyUcastniku.Items.Count < 1)
                {
                    return;
                }
                // DataGrid.Items is the grid's filtered view, so only the units that pass the
                // current owner filter are assigned. For example, with a participant's name in the
                // filter, only that owner's units are added.
                foreach (Jednotka jednotka in this.GridDostupneJednotkyUcastniku.Items)
                {
                    this.vybrany_ucastnik.ZastupovaneJednotky.Add(jednotka);
                }
                // Refreshing after the loop removes the newly assigned units from the available
                // list.
                this.NastavDostupneJednotky();
                // The quorum is recalculated for the selected question, if one is selected.
                if (this.cmbOtazky.SelectedIndex < 0) return;
                // The quorum is recomputed for the question at the combo box's index in
                // Schuze.Otazky, which relies on both having the same order.
                FunkceAplikace.UsnasenischopnostHlasovaniProcenta(this.Schuze.Otazky[this.cmbOtazky.SelectedIndex]);

            }
            catch (Exception ex)
            {
                MessageBox.Show("Chyba při přidání vybraných jednotek účastníkovi.", "Chyba", MessageBoxButton.OK, MessageBoxImage.Error);
                log.ErrorFormat("Chyba při přidání vybraných jednotek účastníkovi: ({0})", ex);
            }
        }
        
        private void OdeslaniPozvanek_Click(object sender, RoutedEventArgs e)
        {
            try
            {
                // This checks only that some network interface is up, not that a mail server can
                // be reached.
                if (!NetworkInterface.GetIsNetworkAvailable())
                {
                    MessageBox.Show("Internetové připojení není dostupné.", "Chyba", MessageBoxButton.OK, MessageBoxImage.Error);
                    return;
                }

                // Invitations need at least one unit with owners; otherwise the email dialog is
                // not opened.
                if (this.Schuze.Jednotky.Count < 1)
                {
                    MessageBox.Show("Nejsou vyplněné žádné jednotky s vlastníky.", "Chyba", MessageBoxButton.OK, MessageBoxImage.Error);
                    return;
                }

                HlasovaniSVJ.sestavy.EmailPrihlaseni odesilac_emailu = new HlasovaniSVJ.sestavy.EmailPrihlaseni();
                odesilac_emailu.Owner = this;
                odesilac_emailu.ShowDialog();

            }
            catch (Exception ex)
            {
                MessageBox.Show("Chyba při otevření okna odeslání pozvánek E-mailem.", "Chyba", MessageBoxButton.OK, MessageBoxImage.Error);
                log.ErrorFormat("Chyba při otevření okna odeslání pozvánek E-mailem: ({0})", ex);
            }
        }

        private void Epodpora_Click(object sender, RoutedEventArgs e)
        {
            try
            {
                var directory = Path.GetDirectoryName(Assembly.GetExecutingAssembly().Location);
                // The remote-support program is started from the folder that holds the
                // application's assembly.
                string epodpora = directory + @"\Vendor-E-podpora-SUPPORT_ID.exe";
                Process.Start(epodpora);
            }
            catch (Exception ex)
            {
                MessageBox.Show("Chyba při otevření E-podpory (TeamViewer).", "Chyba", MessageBoxButton.OK, MessageBoxImage.Error);
                log.ErrorFormat("Chyba při otevření E-podpory (TeamViewer): ({0})", ex);
            }
        }

        private void txtZacatek_LostKeyboardFocus(object sender, KeyboardFocusChangedEventArgs e)
        {
            // The text is written to its bound property as soon as keyboard focus leaves the box,
            // rather than waiting for the binding's own trigger.
            this.txtZacatek.GetBindingExpression(TextBox.TextProperty).UpdateSource();
        }

        private void txtKonec_LostKeyboardFocus(object sender, KeyboardFocusChangedEventArgs e)
        {
            this.txtKonec.GetBindingExpression(TextBox.TextProperty).UpdateSource();
        }

        /// <summary>
        /// The command bound to this handler can always run.
        /// </summary>
        private void CommandBinding_CanExecute_1(object sender, CanExecuteRoutedEventArgs e)
        {
            e.CanExecute = true;
        }
    }
}
