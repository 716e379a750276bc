/*
 * Event handlers for the main window of a meeting-voting program. They react to menus, buttons,
 * grids, combo boxes and the rich-text minutes editor, and they read and change the shared meeting
 * objects (Schuze, SchuzeJednotek, SchuzeVyboru), the licence limits and the user settings.
 * Participant handlers add people to the question chosen in cmbOtazky and can copy that list to
 * every other question. Licence handlers accept a new SVJ only when its unit limit fits the units
 * already entered. Report handlers open report windows over Schuze. Most handlers catch every
 * exception, show a message box and write the exception to the log.
 */
using System;
using System.ComponentModel;
using System.Diagnostics;
using System.Linq;
using System.Windows;
using System.Windows.Input;
using System.Windows.Controls;
using System.Windows.Controls.Primitives;
using HlasovaniSVJ.sestavy;
using KnihovnaDatovychTridHlasovaniSVJ;
using HlasovaniSVJ.Properties;
using System.Runtime.ExceptionServices;
using System.Windows.Documents;
using System.Collections.ObjectModel;
using System.Xml.Serialization;

namespace HlasovaniSVJ
{
    public partial class MainWindow : Window
    { 

        /// <summary>
        /// Adds a participant for the unit selected in GridDostupneJednotkyUcastniku to the
        /// question selected in cmbOtazky. A unit with exactly one owner is added at once. A unit
        /// with several owners goes through the UcastnikAdd dialog, where each owner can be marked
        /// as present and, separately, as voting for the unit.
        /// </summary>
        private void BtnUcastnik_Click(object sender, RoutedEventArgs e)
        {
            try
            {
                Jednotka vybranaJednotka = GridDostupneJednotkyUcastniku.SelectedItem as Jednotka;
                var items = GridDostupneJednotkyUcastniku.Items.SortDescriptions;

                int indexAktualniOtazky = cmbOtazky.SelectedIndex;

                // The question index must point inside Schuze.Otazky; -1 means no question is
                // selected, and then nothing is added.
                if (cmbOtazky.SelectedIndex == -1 || cmbOtazky.SelectedIndex >= Schuze.Otazky.Count)
                {
                    return;
                }

                if (vybranaJednotka == null)
                {
                    return;
                }

                // With one owner, the participant's name is the unit's owner list text and the
                // address comes from that single owner.
                if (vybranaJednotka.VlastniciJednotky.Count == 1)
                {
                    Ucastnik ucastnik = new Ucastnik
                    {
                        Jmeno = vybranaJednotka.SeznamVlastnikuJednotky,
                        Bydliste = vybranaJednotka.VlastniciJednotky[0].Bydliste
                    };
                    ucastnik.ZastupovaneJednotky.Add(vybranaJednotka);
                    Schuze.Otazky[indexAktualniOtazky].Ucastnici.Add(ucastnik);
                }
                else
                {
                    // The dialog is owned by this window, so it stays in front of it. Only an
                    // explicit false result cancels the whole addition.
                    UcastnikAdd okno = new UcastnikAdd(vybranaJednotka);
                    okno.Owner = this;
                    if (okno.ShowDialog() == false)
                    {
                        return;
                    }

                    foreach (var vB in okno.vlastniciJednotky)
                    {
                        // An owner marked as present but not voting is still added to the
                        // question, but with no represented unit, so that person carries no votes
                        // for it.
                        if (vB.ucastnise)
                        {
                            // The address is found by name among all owners of all units in
                            // Schuze.Jednotky, and the first match wins. For example, a person who
                            // owns units 3 and 7 gets the address stored with whichever of those
                            // units comes first in the list. If no owner has that name, Bydliste
                            // is null.
                            var ucastnik = new Ucastnik { Jmeno = vB.Jmeno, Bydliste = Schuze.Jednotky.SelectMany(a => a.VlastniciJednotky, (a, b) => new { a, b }).Where(a => vB.Jmeno == a.b.Jmeno).Select(a => a.b.Bydliste).FirstOrDefault() };
                            if (vB.hlasuje)
                            {
                                ucastnik.ZastupovaneJednotky.Add(vybranaJednotka);
                            }

                            Schuze.Otazky[indexAktualniOtazky].Ucastnici.Add(ucastnik);
                        }
                    }

                }

                // Refreshes the list of units still available, so the newly represented unit is
                // shown accordingly.
                NastavDostupneJednotky();
            }
            catch (Exception ex)
            {
                MessageBox.Show("Chyba vybrání přítomného účastníka.", "Chyba", MessageBoxButton.OK, MessageBoxImage.Error);
                log.ErrorFormat("Chyba vybrání přítomného účastníka: ({0})", ex);
            }
        }

        /// <summary>
        /// Opens the unit list report over the current Schuze as a modeless window. The report
        /// handlers below follow the same pattern: construct, log, Show, and report any exception
        /// in a message box.
        /// </summary>
        private void MenuItem_SeznamJednotek_Click(object sender, RoutedEventArgs e)
        {
            try
            {
                var sestava = new sestavy.SeznamJednotek(Schuze);
                log.InfoFormat("Tisková sestava ({0})", sestava);
                sestava.Show();
            }
            catch (Exception ex)
            {
                MessageBox.Show("Chyba při otevření sestavy seznamu jednotek.", "Chyba", MessageBoxButton.OK, MessageBoxImage.Error);
                log.ErrorFormat("Chyba při otevření sestavy seznamu jednotek: ({0})", ex);
            }
        }

        private void MenuItem_SeznamBoduProgramu_Click(object sender, RoutedEventArgs e)
        {
            try
            {
                var sestava = new sestavy.SeznamBoduProgramu(Schuze);
                log.InfoFormat("Tisková sestava ({0})", sestava);
                sestava.Show();
            }
            catch (Exception ex)
            {
                MessageBox.Show("Chyba při otevření sestavy seznamu bodů programu.", "Chyba", MessageBoxButton.OK, MessageBoxImage.Error);
                log.ErrorFormat("Chyba při otevření sestavy seznamu bodů programu: ({0})", ex);
            }
        }

        private void MenuItem_SeznamOtazek_Click(object sender, RoutedEventArgs e)
        {
            try
            {
                var sestava = new sestavy.SeznamOtazek(Schuze);
                log.InfoFormat("Tisková sestava ({0})", sestava);
                sestava.Show();
            }
            catch (Exception ex)
            {
                MessageBox.Show("Chyba při otevření sestavy seznamu usnesení.", "Chyba", MessageBoxButton.OK, MessageBoxImage.Error);
                log.ErrorFormat("Chyba při otevření sestavy seznamu usnesení: ({0})", ex);
            }
        }

        private void MenuItem_HlasovaciListky_Click(object sender, RoutedEventArgs e)
        {
            try
            {
                // The same report pattern as the handlers above, for the voting ballots.
                var otevrHlasovaciListek = new sestavy.HlasovaciListky(Schuze);
                log.ErrorFormat("Tisková sestava ({0})", otevrHlasovaciListek);
                otevrHlasovaciListek.Show();
            }
            catch (Exception ex)
            {
                MessageBox.Show("Chyba při otevření sestavy hlasovacích lístků.", "Chyba", MessageBoxButton.OK, MessageBoxImage.Error);
                log.ErrorFormat("Chyba při otevření sestavy hlasovacích lístků: ({0})", ex);
            }
        }

        private void MenuItem_SeznamHlasovani_Click(object sender, RoutedEventArgs e)
        {
            // Opens the settings dialog for the voting report modally. It receives Schuze and the
            // flag that tells whether the voting is by the committee.
            new sestavy.SeznamHlasovaniNastaveni(Schuze, JeHlasovaniVyboru) { Owner = this }.ShowDialog();
        }

        private void MenuItem_PrezencniListina_Click(object sender, RoutedEventArgs e)
        {
            try
            {
                var sestava = new sestavy.PrezencniListina(Schuze);
                log.InfoFormat("Tisková sestava ({0})", sestava);
                sestava.Show();
            }
            catch (Exception ex)
            {
                MessageBox.Show("Chyba při otevření sestavy prezenční listiny.", "Chyba", MessageBoxButton.OK, MessageBoxImage.Error);
                log.ErrorFormat("Chyba při otevření sestavy prezenční listiny: ({0})", ex);
            }
        }

        private void MenuItem_Protokol_Click(object sender, RoutedEventArgs e)
        {
            try
            {
                var sestava = new sestavy.Protokol(Schuze);
                log.InfoFormat("Tisková sestava ({0})", sestava);
                sestava.Show();
            }
            catch (Exception ex)
            {
                MessageBox.Show("Chyba při otevření sestavy protokolu.", "Chyba", MessageBoxButton.OK, MessageBoxImage.Error);
                log.ErrorFormat("Chyba při otevření sestavy protokolu: ({0})", ex);
            }
        }

        private void MenuItem_Pozvanka_Click(object sender, RoutedEventArgs e)
        {
            try
            {
                // Unlike the other reports, the invitation settings window is built without the
                // meeting object and is owned by this window.
                var sestava = new sestavy.PozvankaNastaveni { Owner = this };
                log.InfoFormat("Tisková sestava ({0})", sestava);
                sestava.Show();
            }
            catch (Exception ex)
            {
                MessageBox.Show("Chyba při otevření sestavy pozvánky.", "Chyba", MessageBoxButton.OK, MessageBoxImage.Error);
                log.ErrorFormat("Chyba při otevření sestavy pozvánky: ({0})", ex);
            }
        }

        private void MenuItem_PlnaMocZastupce_Click(object sender, RoutedEventArgs e)
        {
            try
            {
                var otevrPlnouMoc = new sestavy.PlnaMocZastupce();
                log.InfoFormat("Tisková sestava ({0})", otevrPlnouMoc);
                otevrPlnouMoc.Show();
            }
            catch (Exception ex)
            {
                MessageBox.Show("Chyba při otevření sestavy plné moci.", "Chyba", MessageBoxButton.OK, MessageBoxImage.Error);
                log.ErrorFormat("Chyba při otevření sestavy plné moci: ({0})", ex);
            }
        }

        private void MenuItem_PerRollam_Click(object sender, RoutedEventArgs e)
        {
            try
            {
                // The per-rollam form settings open modally, so the main window waits until the
                // dialog is closed.
                var otevrHlasovaciForm = new sestavy.PerRollamNastaveni(Schuze);
                log.InfoFormat("Tisková sestava ({0})", otevrHlasovaciForm);
                otevrHlasovaciForm.Owner = this;
                otevrHlasovaciForm.ShowDialog();
            }
            catch (Exception ex)
            {
                MessageBox.Show("Chyba při otevření sestavy hlasovacího formuláře.", "Chyba", MessageBoxButton.OK, MessageBoxImage.Error);
                log.ErrorFormat("Chyba při otevření sestavy hlasovacího formuláře: ({0})", ex);
            }
        }

        private void Registrace_Click(object sender, RoutedEventArgs e)
        {
            try
            {
                log.InfoFormat("Menu ({0})", sender);
                // The registration window and the about window below open modally, owned by this
                // window.
                new Registrace { Owner = this }.ShowDialog();
            }
            catch (Exception ex)
            {
                MessageBox.Show("Chyba při otevření okna registrace.", "Chyba", MessageBoxButton.OK, MessageBoxImage.Error);
                log.ErrorFormat("Chyba při otevření okna registrace: ({0})", ex);
            }
        }

        private void Oprogramu_Click(object sender, RoutedEventArgs e)
        {
            try
            {
                log.InfoFormat("Menu ({0})", sender);
                new Oprogramu { Owner = this }.ShowDialog();
            }
            catch (Exception ex)
            {
                MessageBox.Show("Chyba při otevření okna o programu.", "Chyba", MessageBoxButton.OK, MessageBoxImage.Error);
                log.ErrorFormat("Chyba při otevření okna o programu: ({0})", ex);
            }
        }

        /// <summary>
        /// Runs when a different SVJ is chosen. If ZmenaLicenci refuses the new licence, the
        /// previously selected item is put back, which raises this handler again with the old
        /// licence.
        /// </summary>
        private void CmbNazevSVJ_SelectionChanged(object sender, SelectionChangedEventArgs e)
        {
            try
            {
                if (!ZmenaLicenci(cmbNazevSVJ.SelectedItem as LicenceSVJ))
                {
                    ((ComboBox)sender).SelectedItem = e.RemovedItems[0];
                }
            }
            catch (Exception ex)
            {
                MessageBox.Show("Chyba při změně licence SVJ.", "Chyba", MessageBoxButton.OK, MessageBoxImage.Error);
                log.ErrorFormat("Chyba při změně licence SVJ: ({0})", ex);
            }
        }

        /// <summary>
        /// Lets the user search the licence list in a dialog. Assigning the result to cmbNazevSVJ
        /// fires CmbNazevSVJ_SelectionChanged, so the unit-count check still applies to a licence
        /// found this way.
        /// </summary>
        private void ButtonVyhledacLicenci_Click(object sender, RoutedEventArgs e)
        {
            var okno = new VyhledavacLicenci(SeznamLicenci) { Owner = this };
            var vysledek = okno.ShowDialog();
            if (vysledek != true || okno.VybranaLicence == null)
            {
                return;
            }

            // A cancelled dialog, or one that returns no licence, leaves the current selection
            // untouched.
            cmbNazevSVJ.SelectedItem = okno.VybranaLicence;
        }

        /// <summary>
        /// Změní licenci
        /// </summary>
        private bool ZmenaLicenci(LicenceSVJ licence)
        {
            // Without a unit list there is nothing to compare against, and the change is refused.
            if (Schuze.Jednotky == null)
            {
                return false;
            }

            var maxPocet = licence.MaxPocetJednotek;
            // Both the meeting's units and the units of SchuzeJednotek must fit the new limit. For
            // example, with a limit of 50 and 60 units entered, the change is refused with a
            // warning.
            if (Schuze.Jednotky.Count > maxPocet || SchuzeJednotek.Jednotky.Count > maxPocet)
            {
                MessageBox.Show("SVJ nelze změnit. Počet jednotek ve vybrané licenci je nižší, než aktuální počet zadaných jednotek!", "Upozornění", MessageBoxButton.OK, MessageBoxImage.Warning);
                return false;
            }

            // Once accepted, the limit is copied into the global licence limits, and the SVJ name
            // is written to all three meeting objects so they stay consistent.
            Licence.Limity.MaxPocetJednotek = licence.MaxPocetJednotek;
            SchuzeJednotek.NazevSVJ = SchuzeVyboru.NazevSVJ = Schuze.NazevSVJ = licence.NazevSVJ;
            return true;
        }

        /// <summary>
        /// Asks about unsaved changes before the window closes. Yes saves through UlozitJako, and
        /// the window stays open if saving does not succeed. Cancel keeps the window open. No
        /// clears the change flag and lets the window close.
        /// </summary>
        private void Window_Closing(object sender, CancelEventArgs e)
        {
            try
            {
                if (FunkceAplikace.DosloKeZmene)
                {
                    MessageBoxResult result = MessageBox.Show("Chcete před ukončením programu uložit provedené změny?", "Dotaz", MessageBoxButton.YesNoCancel, MessageBoxImage.Question);

                    if (result == MessageBoxResult.Yes)
                    {
                        if (!UlozitJako())
                        {
                            e.Cancel = true;
                            return;
                        }
                    }
                    else if (result == MessageBoxResult.Cancel)
                    {
                        e.Cancel = true;
                        return;
                    }
                    else
                    {
                        FunkceAplikace.Nastav_Zmenu(false);
                    }
                }

                // The autosave timer is stopped only when closing goes ahead; every cancelled path
                // returns before this line.
                autosaveTimer.Stop();
            }
            catch (Exception ex)
            {
                MessageBox.Show("Chyba při zavírání okna.", "Chyba", MessageBoxButton.OK, MessageBoxImage.Error);
                log.ErrorFormat("Chyba při zavírání okna: ({0})", ex);
            }
        }

        private void VyukovaVidea_Click(object sender, RoutedEventArgs e)
        {
            try
            {
                log.InfoFormat("Menu ({0})", sender);
                // Hands the web address to the shell, which opens it in the default handler. The
                // same applies to the documentation link below.
                Process.Start("https://hlasovani.example/hlasovani-svj/vyukova-videa.html");
            }
            catch (Exception ex)
            {
                MessageBox.Show("Chyba při otevření odkazu.", "Chyba", MessageBoxButton.OK, MessageBoxImage.Error);
                log.ErrorFormat("Chyba při otevření odkazu: ({0})", ex);
            }
        }

        private void Dokumentace_Click(object sender, RoutedEventArgs e)
        {
            try
            {
                log.InfoFormat("Menu ({0})", sender);
                Process.Start("https://hlasovani.example/files/HlasovaniSVJ_help.pdf");
            }
            catch (Exception ex)
            {
                MessageBox.Show("Chyba při otevření dokumentace.", "Chyba", MessageBoxButton.OK, MessageBoxImage.Error);
                log.ErrorFormat("Chyba při otevření dokumentace: ({0})", ex);
            }
        }

        /// <summary>
        /// Moves the question selector to the next item. Changing SelectedIndex raises the combo
        /// box's own selection handling.
        /// </summary>
        private void BtnDalsiUsneseni_Click(object sender, RoutedEventArgs e)
        {
            try
            {
                if (cmbOtazky.SelectedIndex < cmbOtazky.Items.Count)
                {
                    cmbOtazky.SelectedIndex++;
                }
            }
            catch (Exception ex)
            {
                MessageBox.Show("Chyba při kliknutí na tlačítko dalšího usnesení.", "Chyba", MessageBoxButton.OK, MessageBoxImage.Error);
                log.ErrorFormat("Chyba při kliknutí na tlačítko dalšího usnesení: ({0})", ex);
            }
        }

        /// <summary>
        /// Copies the edited participant list to all questions, then switches the participation
        /// toggle off.
        /// </summary>
        private void buttonUpravaUcasti_Click(object sender, RoutedEventArgs e)
        {
            DokoncitUcast();
            toggleButtonUcast.IsChecked = false;
        }

        /// <summary>
        /// Uses the participant collection shown in GridUcastnici as the master list and rebuilds
        /// the participants of every other question from it. Each question gets new Ucastnik
        /// objects with the same name and address. The Jednotka objects are shared, not copied.
        /// </summary>
        private void DokoncitUcast()
        {
            ObservableCollection<Ucastnik> ucastniciTabulky = (ObservableCollection<Ucastnik>)GridUcastnici.ItemsSource;
            foreach (Otazka otazka in Schuze.Otazky)
            {
                // This comparison is by reference. The question whose Ucastnici is the grid's own
                // collection is skipped, because clearing that collection would empty the source
                // before it is copied.
                if (otazka.Ucastnici != ucastniciTabulky)
                {
                    // The target list is emptied first, so participants added earlier to other
                    // questions are replaced, not merged.
                    otazka.Ucastnici.Clear();
                    foreach (Ucastnik ucastnik in ucastniciTabulky)
                    {
                        Ucastnik novyUcastnik = new Ucastnik
                        {
                            Jmeno = ucastnik.Jmeno,
                            Bydliste = ucastnik.Bydliste
                        };

                        foreach (Jednotka jednotka in ucastnik.ZastupovaneJednotky)
                        {
                            novyUcastnik.ZastupovaneJednotky.Add(jednotka);
                        }
                        otazka.Ucastnici.Add(novyUcastnik);
                    }
                }
            }
        }

        /// <summary>
        /// Při stisknutí klávesy delete v tabulce programu smaže hodnotu z pole s odkazem
        /// </summary>
        private void GridProgramSchuze_PreviewKeyDown(object sender, KeyEventArgs e)
        {
            try
            {
                DataGrid dg = (DataGrid)sender;
                // Finds the row of the current item, so that a Delete pressed while a cell is
                // being edited still reaches the text editor.
                var cIndex = dg.Items.IndexOf(dg.CurrentItem);

                // ContainerFromIndex returns null for a row that is virtualised or not yet
                // generated; such a row is not being edited.
                var row = (DataGridRow)dg.ItemContainerGenerator.ContainerFromIndex(cIndex);
                // Only a Delete key outside row editing counts as removing a programme item.
                // e.Handled is left false, so the key still reaches the grid after this handler.
                if (e.Key == Key.Delete && row?.IsEditing != true)
                {
                    var bodProgramu = dg.CurrentCell.Item as BodProgramuSchuze;

                    if (bodProgramu == null)
                    {
                        return;
                    }

                    // Every question linked to the removed programme item is unlinked by setting
                    // its item id to Guid.Empty, so no question keeps pointing at an item that no
                    // longer exists.
                    foreach (Otazka otazka in Schuze.Otazky)
                    {
                        if (otazka.IdBoduProgramu == bodProgramu.IdProgramu)
                        {
                            otazka.IdBoduProgramu = Guid.Empty;
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                MessageBox.Show("Chyba při úprávě bodu programu.", "Chyba", MessageBoxButton.OK, MessageBoxImage.Error);
                log.ErrorFormat("Chyba při úprávě bodu programu: ({0})", ex);
            }
        }

        private void ButtonEditaceTextu_Click(object sender, RoutedEventArgs e)
        {
            try
            {
                EditovatTextControl();
            }
            catch (Exception ex)
            {
                MessageBox.Show("Chyba při editování textu.", "Chyba", MessageBoxButton.OK, MessageBoxImage.Error);
                log.ErrorFormat("Chyba při editování textu: ({0})", ex);
            }
        }

        /// <summary>
        /// Opens the larger text-editing dialog for whatever has keyboard focus. This can be a
        /// plain TextBox, a TextBox inside a grid cell, or a focused grid cell that shows a
        /// TextBlock. In each case focus is removed from the element's focus scope while the dialog
        /// runs and is then given back.
        /// </summary>
        private void EditovatTextControl()
        {
            // The focused element is captured before ClearFocus, because after clearing there is
            // nothing left to read.
            var focusedElement = Keyboard.FocusedElement;
            Keyboard.ClearFocus();
            if (focusedElement is TextBox textBox)
            {
                //Pokud je text box v dataGridu
                // A cell in edit mode has this text box itself as its content; it is edited below
                // like any other text box.
                if (textBox.Parent is DataGridCell grid && grid.Content != textBox)
                {
                    // A read-only cell is left unchanged, and no message is shown.
                    if (grid.IsReadOnly)
                    {
                        return;
                    }

                    FocusManager.SetFocusedElement(FocusManager.GetFocusScope(grid), null);
                    // Only an exact TextBlock is accepted, so a cell showing any other element
                    // type is skipped.
                    if (grid.Content.GetType() != typeof(TextBlock))
                    {
                        return;
                    }

                    var editText = grid.Content as TextBlock;
                    // Grid cells are always edited with multi-line input allowed, and the text
                    // block's tooltip becomes part of the dialog title.
                    editText.Text = EditovatText(editText.Text, true, editText.ToolTip);
                    FocusManager.SetFocusedElement(FocusManager.GetFocusScope(grid), grid);
                    return;
                }

                //Pokud je text box běžná aplikace
                FocusManager.SetFocusedElement(FocusManager.GetFocusScope(textBox), null);
                // A plain text box keeps its own AcceptsReturn setting, so single-line boxes get a
                // single-line editor.
                textBox.Text = EditovatText(textBox.Text, textBox.AcceptsReturn, textBox.ToolTip);


                FocusManager.SetFocusedElement(FocusManager.GetFocusScope(textBox), textBox);
                // After focus returns, the caret is placed after the last character of the new
                // text.
                textBox.CaretIndex = textBox.Text.Length;

                return;
            }

            if (focusedElement is DataGridCell focusDataGridCell)
            {
                if (focusDataGridCell.IsReadOnly)
                {
                    return;
                }

                //V textblocku musí být text
                if (focusDataGridCell.Content.GetType() != typeof(TextBlock))
                {
                    return;
                }

                // The placeholder row a DataGrid shows for adding a new item has no data object
                // behind it, so editing it is refused with a message.
                if (focusDataGridCell.DataContext.ToString() == "{DataGrid.NewItemPlaceholder}")
                {
                    MessageBox.Show("Nejprve vyberte pole s textem.", "Chyba", MessageBoxButton.OK, MessageBoxImage.Error);
                    return;
                }

                var editText = focusDataGridCell.Content as TextBlock;
                FocusManager.SetFocusedElement(FocusManager.GetFocusScope(focusDataGridCell), null);
                editText.Text = EditovatText(editText.Text, true, editText.ToolTip);
                FocusManager.SetFocusedElement(FocusManager.GetFocusScope(focusDataGridCell), focusDataGridCell);
                return;
            }
            // Reached when the focused element is neither a text box nor a grid cell.
            MessageBox.Show("Nejprve vyberte pole s textem.", "Chyba", MessageBoxButton.OK, MessageBoxImage.Error);
        }

        /// <summary>
        /// Otevře okno editace restovul controlu
        /// </summary>
        private string EditovatText(string puvodniText, bool acceptsReturn, object toolTip = null)
        {
            try
            {
                EditaceTextu dialog = new EditaceTextu(puvodniText, acceptsReturn);
                string toolTipTitle = toolTip == null ? string.Empty : " (" + toolTip.ToString() + ")";
                dialog.Title += toolTipTitle;
                dialog.Owner = this;
                if (dialog.ShowDialog() == false)
                {
                    return dialog.NovyText;
                }

                return "";
            }
            catch (Exception ex)
            {
                // Rethrows the caught exception with its original stack trace, so the caller's
                // catch block logs where the error really happened.
                ExceptionDispatchInfo.Capture(ex).Throw();
                throw;
            }
        }

        /// <summary>
        /// Stores the chosen grid font size in the application properties and saves a row height
        /// derived from it to the settings.
        /// </summary>
        private void comboBoxVelikostPisma_SelectionChanged(object sender, SelectionChangedEventArgs e)
        {
            try
            {
                Application.Current.Properties["DatagridVelikostPisma"] = comboBoxVelikostPisma.SelectedItem;

                //Datagrid uloží do prvku cmbboxu výšku řádku k textu. Ta je o cca 3 větší než velikost textu
                int velikostVysky = ((byte)Settings.Default["DatagridVelikostPisma"]) + 3;
                Settings.Default["ComboBoxVelikostRadku"] = velikostVysky;
                Settings.Default.Save();
            }
            catch (Exception ex)
            {
                MessageBox.Show("Chyba při nastavování velikosti písma.", "Chyba", MessageBoxButton.OK, MessageBoxImage.Error);
                log.ErrorFormat("Chyba při nastavování velikosti písma: ({0})", ex);
            }
        }

        /// <summary>
        /// When the minutes editor loads, it resets the font size box to 14 and applies the saved
        /// line spacing to the editor through the block line-height property.
        /// </summary>
        private void mainRTB_Loaded(object sender, RoutedEventArgs e)
        {
            try
            {
                cmbFontSize.Text = "14";
                Double lineHeight = Settings.Default.ZapisRadkovani;
                mainRTB.SetValue(Block.LineHeightProperty, lineHeight);
            }
            catch (Exception ex)
            {
                MessageBox.Show("Chyba při načítání editoru.", "Chyba", MessageBoxButton.OK, MessageBoxImage.Error);
                log.ErrorFormat("Chyba při načítání editoru: ({0})", ex);
            }
        }

        /// <summary>
        /// Every text change serialises the whole editor content with FormatRTFdoXML into the
        /// meeting minutes. The stored minutes therefore always match the editor, at the cost of
        /// one conversion per keystroke.
        /// </summary>
        private void mainRTB_TextChanged(object sender, TextChangedEventArgs e)
        {
            try
            {
                BindableRichTextBox rtb = (BindableRichTextBox)sender;
                Schuze.ZapisSchuze.FormatovanyTextZapisu = FormatRTFdoXML(rtb);
            }
            catch (Exception ex)
            {
                MessageBox.Show("Chyba při psaní do editoru.", "Chyba", MessageBoxButton.OK, MessageBoxImage.Error);
                log.ErrorFormat("Chyba při psaní do editoru: ({0})", ex);
            }
        }

        private void rtbEditor_SelectionChanged(object sender, RoutedEventArgs e)
        {
            try
            {
                // GetPropertyValue returns UnsetValue when the selection mixes formats; the toggle
                // buttons are then unchecked. Bold, italic and underline are each checked only
                // when the whole selection has that format.
                object hodnota = mainRTB.Selection.GetPropertyValue(Inline.FontWeightProperty);
                btnBold.IsChecked = (hodnota != DependencyProperty.UnsetValue) && (hodnota.Equals(System.Windows.FontWeights.Bold));

                hodnota = mainRTB.Selection.GetPropertyValue(Inline.FontStyleProperty);
                btnItalic.IsChecked = (hodnota != DependencyProperty.UnsetValue) && (hodnota.Equals(FontStyles.Italic));

                hodnota = mainRTB.Selection.GetPropertyValue(Inline.TextDecorationsProperty);
                btnUnderline.IsChecked = (hodnota != DependencyProperty.UnsetValue) && (hodnota.Equals(TextDecorations.Underline));
            }
            catch (Exception ex)
            {
                MessageBox.Show("Chyba při nastavování výběru hodnot editoru.", "Chyba", MessageBoxButton.OK, MessageBoxImage.Error);
                log.ErrorFormat("Chyba při nastavování výběru hodnot editoru: ({0})", ex);
            }
        }

        private void cmbFontSize_SelectionChanged(object sender, SelectionChangedEventArgs e)
        {
            try
            {
                // Applies the newly chosen size to the current selection, passing the item's text
                // as the value.
                mainRTB.Selection.ApplyPropertyValue(Inline.FontSizeProperty, e.AddedItems[0].ToString());
            }
            catch (Exception ex)
            {
                MessageBox.Show("Chyba při nastavování velikosti písma.", "Chyba", MessageBoxButton.OK, MessageBoxImage.Error);
                log.ErrorFormat("Chyba při nastavování velikosti písma: ({0})", ex);
            }
        }

        private void buttonHlasovyZaznam_Click(object sender, RoutedEventArgs e)
        {
            // Launches a packaged app by its application id through explorer's shell:appsFolder
            // path.
            string program = @"shell:appsFolder\Microsoft.WindowsSoundRecorder_8wekyb3d8bbwe!App";
            try
            {
                Process.Start("explorer.exe", program);
                log.Info("Spuštění Hlasového záznamu");
            }
            catch (Exception ex)
            {
                MessageBox.Show("Chyba při spuštění hlasového záznamu.", "Chyba", MessageBoxButton.OK, MessageBoxImage.Error);
                log.ErrorFormat("Chyba při spuštění hlasového záznamu: ({0})", ex);
            }
        }

        private void buttonImportDokumentuDoShromazdeni_Click(object sender, RoutedEventArgs e)
        {
            try
            {
                // Commits any pending row edit in the programme grid first, so the import dialog
                // works with the values the user has just typed.
                GridProgramSchuze.CommitEdit(DataGridEditingUnit.Row, true);

                new ImportDokumentuDoShromazdeni(Schuze) { Owner = this }.ShowDialog();

                // After the import dialog closes, whatever its result,
                // FunkceAplikace.UsnasenischopnostHlasovaniProcentaProVsechnyOtazky runs over all
                // questions.
                FunkceAplikace.UsnasenischopnostHlasovaniProcentaProVsechnyOtazky();
            }
            catch (Exception ex)
            {
                MessageBox.Show("Chyba při spuštění importu osnovy jednání.", "Chyba", MessageBoxButton.OK, MessageBoxImage.Error);
                log.ErrorFormat("Chyba při spuštění importu osnovy jednání: ({0})", ex);
            }
        }
    }
}
