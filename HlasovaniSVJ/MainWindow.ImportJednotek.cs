/*
 * Holds the main window's handlers for the unit, participant and resolution grids and the quorum
 * drop-down, plus opening, saving-as and importing units from an XML or semicolon-separated file.
 * The shared state is Schuze (the meeting being edited), SchuzeJednotek and SchuzeVyboru, and the
 * participant in vybrany_ucastnik. Most handlers change that state and then call
 * NastavDostupneJednotky, and some recompute through
 * FunkceAplikace.UsnasenischopnostHlasovaniProcenta for the resolution chosen in cmbOtazky. UI
 * handlers catch their own exceptions, show a Czech message box and log. Otevrit, CSVNaJednotky
 * and OdebratJednotkuUcastnikovi instead rethrow through ExceptionDispatchInfo, so the calling
 * handler reports the error with its original stack trace.
 */
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.ComponentModel;
using System.Data;
using System.Drawing;
using System.Drawing.Printing;
using System.IO;
using System.Linq;
using System.Net.Http;
using System.Printing;
using System.Reflection;
using System.Resources;
using System.Runtime.ExceptionServices;
using System.Runtime.Remoting.Messaging;
using System.ServiceModel;
using System.Text;
using System.Text.RegularExpressions;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Media;
using Microsoft.Reporting.WinForms;
using System.ComponentModel.DataAnnotations;
using KnihovnaDatovychTridHlasovaniSVJ;
using log4net;
using log4net.Appender;
using log4net.Repository.Hierarchy;
using Microsoft.Win32;
using System.Xml.Linq;
using System.Xml.Serialization;

namespace HlasovaniSVJ
{
    /// <summary>
    /// Interaction logic for MainWindow.xaml
    /// </summary>
    public partial class MainWindow : Window
    {
        /// <summary>
        /// For a per rollam meeting, each quorum option whose enum name contains "Pritom" has its
        /// container disabled and collapsed. Otherwise every container is enabled and shown again,
        /// so switching the mode and reopening the list restores the hidden options. Containers
        /// that have not been generated come back as null and are skipped.
        /// </summary>
        private void comboBoxKvorum_OnDropDownOpened(object sender, EventArgs e)
        {
            try
            {
                var comboBox = (System.Windows.Controls.ComboBox)sender;
                if (Schuze.PerRollam)
                {
                    foreach (var item in comboBox.Items)
                    {
                        Otazka.Kvorum kvorum = (Otazka.Kvorum)item;
                        if (kvorum.ToString().Contains("Pritom"))
                        {
                            // Forces the drop-down to lay out and generate its item containers;
                            // otherwise ContainerFromItem can return null and the option would
                            // stay selectable.
                            comboBox.UpdateLayout();
                            var listItem = (ComboBoxItem)comboBox.ItemContainerGenerator.ContainerFromItem(item);
                            if (listItem != null)
                            {
                                listItem.IsEnabled = false;
                                listItem.Visibility = System.Windows.Visibility.Collapsed;
                            }
                        }
                    }
                }
                else
                {
                    foreach (var item in comboBox.Items)
                    {
                        // No UpdateLayout is done on this branch, so items without a generated
                        // container keep whatever state they had.
                        var listItem = (ComboBoxItem)comboBox.ItemContainerGenerator.ContainerFromItem(item);
                        if (listItem != null)
                        {
                            listItem.IsEnabled = true;
                            listItem.Visibility = System.Windows.Visibility.Visible;
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                System.Windows.MessageBox.Show("Při výběru kvóra došlo k chybě.", "Chyba", MessageBoxButton.OK, MessageBoxImage.Error);
                log.ErrorFormat("Při výběru kvóra došlo k chybě: ({0})", ex.Message);
            }
        }

        private void comboBoxKvorum_Loaded(object sender, RoutedEventArgs e)
        {
            try
            {
                var comboBox = (System.Windows.Controls.ComboBox)sender;
                // Opening and immediately closing the drop-down makes WPF generate the item
                // containers, so the first DropDownOpened can already find and hide them.
                comboBox.IsDropDownOpen = true;
                comboBox.IsDropDownOpen = false;
                // Removing the handler before adding it keeps it attached only once, even if
                // Loaded fires more than once for the same combo box.
                comboBox.DropDownOpened -= comboBoxKvorum_OnDropDownOpened;
                comboBox.DropDownOpened += comboBoxKvorum_OnDropDownOpened;
            }
            catch (Exception ex)
            {
                System.Windows.MessageBox.Show("Při načítání nabídky kvót došlo k chybě.", "Chyba", MessageBoxButton.OK, MessageBoxImage.Error);
                log.ErrorFormat("Při načítání nabídky kvót došlo k chybě: ({0})", ex.Message);
            }
        }

        /// <summary>
        /// Runs as each resolution row is prepared. Rows whose item is not an Otazka, such as the
        /// DataGrid's new-item placeholder, are left alone. For example, with existing codes 1, 2
        /// and 5, a new row gets code 6.
        /// </summary>
        private void GridOtazky_LoadingRow(object sender, System.Windows.Controls.DataGridRowEventArgs e)
        {
            try
            {
                var otazka = e.Row.Item as Otazka;

                if (otazka == null) return;

                // A new row (no code yet) gets a code one above the current maximum. Max throws if
                // there are no resolutions, and the message box is then shown.
                if (otazka.KodOtazky == 0) otazka.KodOtazky = Schuze.Otazky.Max(a => a.KodOtazky) + 1;
                if (Schuze.PerRollam)
                {
                    // In a vote in writing a default quorum based on those present is not allowed,
                    // so it falls back to PulVsech.
                    if (otazka.JakSchvalit.ToString().Contains("Pritom"))
                    {
                        otazka.JakSchvalit = Otazka.Kvorum.PulVsech;
                    }
                }
            }
            catch (Exception ex)
            {
                System.Windows.MessageBox.Show("Při vytvoření nového usnesení došlo k chybě.", "Chyba", MessageBoxButton.OK, MessageBoxImage.Error);
                log.ErrorFormat("Při vytvoření nového usnesení došlo k chybě: ({0})", ex.Message);
            }
        }

        //Vygeneruje nový kód pro schůzi
        private void BtnKodSchuze_Click(object sender, System.Windows.RoutedEventArgs e)
        {
            try
            {
                // The previous meeting code is replaced with no check or confirmation. The new
                // value is logged so it can be traced later.
                Schuze.KodSchuze = GeneratorCisel.VratNahodneCislo();
                log.InfoFormat("Stisk tlačítka pro generování čísel ({0})", Schuze.KodSchuze);
            }
            catch (Exception ex)
            {
                System.Windows.MessageBox.Show("Chyba při kliknutí na tlačítko vygenerování nového kódu.", "Chyba", MessageBoxButton.OK, MessageBoxImage.Error);
                log.ErrorFormat("Chyba při kliknutí na tlačítko vygenerování nového kódu: ({0})", ex.Message);
            }
        }

        private void GridJednotky_CleanUpVirtualizedItem(object sender, CleanUpVirtualizedItemEventArgs e)
        {
            // It prevents it from being recycled and show a different color than your preference.
            try
            {
                var dataGridRow = e.UIElement as DataGridRow;
                // This is a reference comparison with the shared Brushes.OrangeRed instance. A row
                // painted with a different brush object of the same colour does not match, so it
                // can still be recycled.
                if (dataGridRow != null)
                    if (dataGridRow.Background == System.Windows.Media.Brushes.OrangeRed)
                        e.Cancel = true;
            }
            catch (Exception ex)
            {
                System.Windows.MessageBox.Show("Chyba při barevném označení jednotek.", "Chyba", MessageBoxButton.OK, MessageBoxImage.Error);
                log.ErrorFormat("Chyba při barevném označení jednotek: ({0})", ex.Message);
            }

        }

        private void ZmenaVybranehoRadkuJednotek(object sender, SelectionChangedEventArgs e)
        {
            try
            {
                var selectedItem = ((DataGrid)sender).SelectedItem as Jednotka;
                // The container is looked up before selectedItem is checked. A row that is not
                // currently generated yields null and is ignored by the reset at the end.
                var row = GridJednotky.ItemContainerGenerator.ContainerFromItem(selectedItem) as DataGridRow;               
                if (selectedItem != null)
                {
                    // The owners grid is made visible only here. Clearing the selection empties
                    // the list and relabels it but leaves the grid visible.
                    GridVlastniciJednotky.Visibility = System.Windows.Visibility.Visible;
                    lblVlastniciJednotky.Text = "Vlastníci jednotky: " + selectedItem.CisloJednotky;
                    GridVlastniciJednotky.ItemsSource = selectedItem.VlastniciJednotky;
                }
                else
                {
                    lblVlastniciJednotky.Text = "Vlastníci jednotky";
                    GridVlastniciJednotky.ItemsSource = null;
                }
                if (selectedItem != null)
                {
                    // Unlike the participant handler, NastavDostupneJednotky runs here only when a
                    // unit is selected.
                    NastavDostupneJednotky();
                }
                // Resetting the selected row to white removes an OrangeRed highlight. That also
                // lets GridJednotky_CleanUpVirtualizedItem recycle the row again.
                if (row != null && row.Background != System.Windows.Media.Brushes.White) row.Background = System.Windows.Media.Brushes.White;
            }
            catch (Exception ex)
            {
                System.Windows.MessageBox.Show("Chyba při změně vybraného řádku jednotek.", "Chyba", MessageBoxButton.OK, MessageBoxImage.Error);
                log.ErrorFormat("Chyba při změně vybraného řádku jednotek: ({0})", ex.Message);
            }
        }

        private void ZmenaVybranehoRadkuUcastniku(object sender, SelectionChangedEventArgs e)
        {
            try
            {
                // vybrany_ucastnik is the state later read by PriraditJednotkuUcastnikovi and
                // OdebratJednotkuUcastnikovi. A null selection disables both of them.
                vybrany_ucastnik = ((DataGrid)sender).SelectedItem as Ucastnik;
                if (vybrany_ucastnik != null)
                {
                    GridJednotkyUcastniku.Visibility = System.Windows.Visibility.Visible;
                    GridJednotkyUcastniku.ItemsSource = vybrany_ucastnik.ZastupovaneJednotky;
                }
                else
                {
                    GridJednotkyUcastniku.ItemsSource = null;
                }
                // This runs even when the selection was cleared, so the available-units view is
                // refreshed in both cases.
                NastavDostupneJednotky();
            }
            catch (Exception ex)
            {
                System.Windows.MessageBox.Show("Chyba při změně vybraného řádku účastníka.", "Chyba", MessageBoxButton.OK, MessageBoxImage.Error);
                log.ErrorFormat("Chyba při změně vybraného řádku účastníka: ({0})", ex.Message);
            }
        }

        private void ZmenaVybranehoRadkuOtazek(object sender, SelectionChangedEventArgs e)
        {
            try
            {
                var selectedItem = ((DataGrid)sender).SelectedItem as Otazka;
                // Clearing the resolution selection triggers no recomputation.
                if (selectedItem != null)
                {
                    FunkceAplikace.UsnasenischopnostHlasovaniProcenta(selectedItem);
                }
            }
            catch (Exception ex)
            {
                System.Windows.MessageBox.Show("Chyba při změně vybraného řádku usnesení.", "Chyba", MessageBoxButton.OK, MessageBoxImage.Error);
                log.ErrorFormat("Chyba při změně vybraného řádku usnesení: ({0})", ex.Message);
            }
        }
        /// <summary>
        /// Reads the SVJ name and the parsed document doc from the file at cesta, then loads both
        /// meetings from that same document. Item1 becomes the units' meeting and Item2 the
        /// committee's, as Otevrit assigns them. The name must match a licence exactly, since
        /// Equals is ordinal and case-sensitive. With no match the combo box selection is left
        /// unchanged.
        /// </summary>
        private Tuple<SVJschuze, SVJschuze> GetNacteneSoubory(string cesta = "")
        {
            var nazevSVJ = FunkceAplikace.GetNazevSVJ(cesta, out var doc);
            var licence = SeznamLicenci.FirstOrDefault(a => a.NazevSVJ.Equals(nazevSVJ));
            if (licence != null)
            {
                // If the licence is not among the combo items, IndexOf returns -1 and the combo
                // box selection is cleared.
                cmbNazevSVJ.SelectedIndex = cmbNazevSVJ.Items.IndexOf(licence);
            }
            return FunkceAplikace.Nacist_ze_souboru(doc, cesta);
        }
        private void Otevrit(string cesta = "")
        {
            try
            {
                var jednotkyVyborAJednotky = GetNacteneSoubory(cesta);
                // When loading returns null the current meetings are kept. DejProgramUsneseni
                // still runs and DataContext is still reassigned.
                if (jednotkyVyborAJednotky != null)
                {
                    SchuzeJednotek = jednotkyVyborAJednotky.Item1;
                    SchuzeVyboru = jednotkyVyborAJednotky.Item2;
                    // Schuze always points at one of the two loaded meetings, and
                    // JeHlasovaniVyboru picks which one is edited.
                    if (JeHlasovaniVyboru)
                    {
                        Schuze = jednotkyVyborAJednotky.Item2;
                    }
                    else
                    {
                        Schuze = jednotkyVyborAJednotky.Item1;
                    }
                }
                DejProgramUsneseni();
                // Reassigning DataContext after Schuze changes is what rebinds the window's
                // controls to the loaded meeting.
                this.DataContext = Schuze;
            }
            catch (Exception ex)
            {
                ExceptionDispatchInfo.Capture(ex).Throw();
            }

        }

        // Ulozit soubor pod novym názvem 
        public bool UlozitJako()
        {
            try
            {
                // Both meetings are saved together in one call, with true passed for the save-as
                // path. The change flag is reset only when the save reports success. A false
                // result returns false and leaves the flag as it was.
                var ulozeno = FunkceAplikace.Ulozit_do_souboru(SchuzeJednotek, SchuzeVyboru, true);
                if (ulozeno)
                {
                    FunkceAplikace.Nastav_Zmenu(false);
                    return true;
                }
                return false;
            }
            catch (Exception ex)
            {
                System.Windows.MessageBox.Show("Chyba při uložení dat.", "Chyba", MessageBoxButton.OK, MessageBoxImage.Error);
                log.ErrorFormat("Chyba při uložení jako: ({0})", ex);
                return false;
            }
        }

        private void ImportZeSouboruSSB()
        {
            // The overwrite prompt appears only when units already exist, so an empty meeting is
            // imported without asking.
            if (Schuze.Jednotky.Count > 0)
            {
                var result = System.Windows.MessageBox.Show("Při importu nových jednotek budou původní záznamy o jednotkách a hlasování vymazány. Chcete pokračovat?", "Dotaz", MessageBoxButton.YesNo, MessageBoxImage.Question);
                if (result == MessageBoxResult.No) return;
            }

            OpenFileDialog opf = new OpenFileDialog();
            opf.DefaultExt = ".xml";
            opf.Filter = "XML dokumenty (.xml)|*.xml";
            // Closing the dialog without a file returns before anything is cleared.
            if (opf.ShowDialog() != true) { return; }

            try
            {
                // Every '&' is escaped before parsing so raw ampersands in names do not break the
                // XML. An entity already written as &amp; becomes &amp;amp; and is read back as
                // the literal text &amp;. Parsing happens before anything is cleared, so a parse
                // error leaves the current data untouched.
                var svjImport = Serializer.Deserialize<SVJschuze>(File.ReadAllText(opf.FileName).Replace("&", "&amp;"));
                // The list is copied with ToList so that removing items from the live collection
                // does not invalidate the enumerator.
                foreach (var jednotka in Schuze.Jednotky.ToList())
                {
                    Schuze.Jednotky.Remove(jednotka);
                }
                // Each resolution's participant list is emptied as well, matching the warning that
                // voting records are deleted along with the units.
                foreach (var otazka in Schuze.Otazky)
                {
                    foreach (var ucastnik in otazka.Ucastnici.ToList())
                    {
                        otazka.Ucastnici.Remove(ucastnik);
                    }
                }

                // Only the imported units are taken over; the rest of the deserialised meeting is
                // discarded.
                foreach (var jednotka in svjImport.Jednotky)
                {
                    Schuze.Jednotky.Add(jednotka);
                }

                NastavDostupneJednotky();

            }
            catch (Exception ex)
            {
                System.Windows.MessageBox.Show("Chyba při importu ze souboru SSB.", "Chyba", MessageBoxButton.OK, MessageBoxImage.Error);
                log.ErrorFormat("Chyba při importu ze souboru SSB: ({0})", ex);
            }
        }

        private void ImportZeSouboruCSV(object sender, System.Windows.RoutedEventArgs e)
        {
            if (Schuze.Jednotky.Count > 0)
            {
                var result = System.Windows.MessageBox.Show("Při importu nových jednotek budou původní záznamy o jednotkách a hlasování vymazány. Chcete pokračovat?", "Dotaz", MessageBoxButton.YesNo, MessageBoxImage.Question);
                if (result == MessageBoxResult.No) return;
            }

            OpenFileDialog opf = new OpenFileDialog();
            opf.DefaultExt = ".csv";
            opf.Filter = "Dokumenty (*.csv,*.txt)|*.csv;*.txt";
            // As in the XML import, cancelling the dialog returns before any data is cleared.
            if (opf.ShowDialog() != true) { return; }

            try
            {
                CSVNaJednotky(opf.FileName);
                NastavDostupneJednotky();
            }
            catch (Exception ex)
            {
                System.Windows.MessageBox.Show("Chyba při importu ze souboru CSV.", "Chyba", MessageBoxButton.OK, MessageBoxImage.Error);
                log.ErrorFormat("Chyba při importu ze souboru CSV: ({0})", ex);
            }
        }
        //Nahrání jednotek za CSV souboru
        public void CSVNaJednotky(string fileName)
        {
            try
            {
                string[] inputData = null;
                // The file is read with the system ANSI code page (Encoding.Default), so a UTF-8
                // export with non-ASCII names would be misread; any extension other than ".txt" (in
                // any case) is read as ".csv".
                if (string.Equals(Path.GetExtension(fileName), ".txt", StringComparison.OrdinalIgnoreCase))
                {
                    // ChangeExtension with the extension the path already has leaves the chosen
                    // path unchanged.
                    inputData = File.ReadAllLines(Path.ChangeExtension(fileName, ".txt"), System.Text.Encoding.Default);
                }
                else
                {
                    // For an extension other than .txt, the path is rewritten to the same name
                    // ending in .csv. That sibling file is read, and File.ReadAllLines throws if
                    // it does not exist.
                    inputData = File.ReadAllLines(Path.ChangeExtension(fileName, ".csv"), System.Text.Encoding.Default);
                }

                // Clearing happens only after the whole file has been read, so a missing file
                // keeps the old data. A bad line later on aborts the loop and leaves only the
                // units imported before it.
                Schuze.Jednotky.Clear();
                foreach (var otazka in Schuze.Otazky)
                {
                    otazka.Ucastnici.Clear();
                }

                foreach (var radek in inputData)
                {
                    // Rows are routed by field count: six or more fields go to the newer layout,
                    // two to five to the older one. A line with no ';', including a blank line, is
                    // skipped. For example, '12;100/5000;byt;2;Owner Name, Town;1/2' has six
                    // fields and goes to NovyImportCsv.
                    var data = radek.Split(';');
                    if (data.Length > 5)
                    {
                        NovyImportCsv(data);
                    }
                    else if (data.Length > 1)
                    {
                        StaryImportCsv(data);
                    }
                }
            }
            catch (Exception e)
            {
                ExceptionDispatchInfo.Capture(e).Throw();
            }
        }

        /// <summary>
        /// Field 0 is the unit number and field 1 its share as numerator/denominator. Field 2 goes
        /// to TypJednotky, field 3 to PodlaziJednotky, field 4 holds 'name, address' and field 5
        /// the owner's share. An empty unit number marks a co-owner line, which is appended to the
        /// last unit added; Last throws if no unit exists yet.
        /// </summary>
        private void NovyImportCsv(string[] data)
        {
            // The split stops at the first comma, so 'Name, Street 1, Town' gives the name 'Name'
            // and the address 'Street 1, Town'. Text with no comma gives an empty address.
            var spoluvlastniciData = data[4].Split(new[] { "," }, 2, StringSplitOptions.None);
            string jmeno = spoluvlastniciData[0].Trim();
            string adresaTrvale = spoluvlastniciData.Length == 2 ? spoluvlastniciData[1].Trim() : string.Empty;
            // An empty share defaults to 1/1, and '1/2' gives soc = {1, 2}. A share without '/'
            // leaves one element, so soc[1] throws, and int.Parse throws on any non-number.
            var soc = !string.IsNullOrEmpty(data[5]) ? data[5].Split('/')?.Select(int.Parse).ToArray() : new[] { 1, 1 };
            // The last field counts as an e-mail only if it contains '@'. With exactly six fields
            // that last field is the share itself, so no e-mail is set.
            var email = data.Last().Contains("@") ? data.Last() : string.Empty;
            if (string.IsNullOrEmpty(data[0]))
            {
                var vlastnici = Schuze.Jednotky.Last().VlastniciJednotky;
                vlastnici.Add(new Vlastnik() { Jmeno = jmeno, Bydliste = adresaTrvale, PodilnaJednotceCitatel = soc[0], PodilnaJednotceJmenovatel = soc[1], Email = email });
                return;
            }

            // For '100/5000' the constructor receives numerator 100 and denominator 5000.
            var podilJednotky = data[1].Split('/')?.Select(int.Parse).ToArray();
            var j = new Jednotka(data[0], podilJednotky[0], podilJednotky[1])
            {
                TypJednotky = data[2],
                PodlaziJednotky = data[3],                
            };

            // In this layout the SJM marker and the names are in field 4. Both spouses get the
            // same address, share and e-mail, and the second name is cut at the first comma.
            if (data[4].Contains("SJM"))
            {
                // For 'SJM A a B, Town' the first owner is 'A' (prefix removed, text before ' a ')
                // and the second is 'B' (text after ' a ', cut at the comma). Both get the address
                // 'Town'. If ' a ' is missing, index 1 does not exist and the line throws.
                j.VlastniciJednotky = new BindingList<Vlastnik>()
                {
                    new Vlastnik(){Jmeno = data[4].Replace("SJM ", "").Split(new string[]{" a "}, 2, StringSplitOptions.None)[0], Bydliste = adresaTrvale, PodilnaJednotceCitatel = soc[0], PodilnaJednotceJmenovatel = soc[1], Email = email},
                    new Vlastnik(){Jmeno = data[4].Split(new string[]{" a "}, 2, StringSplitOptions.None)[1].Split(new char[]{','})[0], Bydliste = adresaTrvale, PodilnaJednotceCitatel = soc[0], PodilnaJednotceJmenovatel = soc[1], Email = email},
                };
            }
            else
            {
                // A sole owner receives the row's whole share soc and the row's e-mail.
                j.VlastniciJednotky = new BindingList<Vlastnik>()
                {
                    new Vlastnik(){Jmeno = jmeno, Bydliste = adresaTrvale, PodilnaJednotceCitatel = soc[0], PodilnaJednotceJmenovatel = soc[1], Email = email},
                };
            }

            Schuze.Jednotky.Add(j);
        }
        /// <summary>
        /// Older layout without a floor field: field 0 is the unit number, 1 the unit share, 2 the
        /// type, 3 'name, address' and 4 the owner share, with empty meaning 1/1. No e-mail is
        /// read. Field 3 must contain a comma because the address is taken from index 1 of the
        /// split. A row with fewer than five fields reaches a missing index and throws, ending the
        /// import.
        /// </summary>
        private void StaryImportCsv(string[] data)
        {
            if (string.IsNullOrEmpty(data[0]))
            {
                var vlastnici = Schuze.Jednotky.Last().VlastniciJednotky;
                Vlastnik spol = new Vlastnik();
                spol.Jmeno = data[3].Split(new[] { "," }, 2, StringSplitOptions.None)[0];
                spol.Bydliste = data[3].Split(new[] { "," }, 2, StringSplitOptions.None)[1].Trim();
                // The share is split twice, once for the numerator and once for the denominator.
                // '2/3' gives 2 and 3, and an empty field gives 1 and 1.
                spol.PodilnaJednotceCitatel = string.IsNullOrEmpty(data[4]) ? 1 : int.Parse(data[4].Split('/')[0]);
                spol.PodilnaJednotceJmenovatel = string.IsNullOrEmpty(data[4]) ? 1 : int.Parse(data[4].Split('/')[1]);
                vlastnici.Add(spol);
                return;
            }

            // Both spouses get the same address, taken after the first comma of field 3, and the
            // same share. Names are split on ' a ' as in the newer layout.
            if (data[3].Contains("SJM"))
            {
                var j = new Jednotka(data[0], int.Parse(data[1].Split('/')[0]), int.Parse(data[1].Split('/')[1])) { TypJednotky = data[2] };
                j.VlastniciJednotky = new BindingList<Vlastnik>()
                {
                    new Vlastnik(){Jmeno = data[3].Replace("SJM ", "").Split(new string[]{" a "}, 2, StringSplitOptions.None)[0], Bydliste = data[3].Split(new[] { "," }, 2, StringSplitOptions.None)[1].Trim(), PodilnaJednotceCitatel = string.IsNullOrEmpty(data[4])? 1 : int.Parse(data[4].Split('/')[0]), PodilnaJednotceJmenovatel = string.IsNullOrEmpty(data[4])? 1 : int.Parse(data[4].Split('/')[1])},
                    new Vlastnik(){Jmeno = data[3].Split(new string[]{" a "}, 2, StringSplitOptions.None)[1].Split(new char[]{','})[0], Bydliste = data[3].Split(new[] { "," }, 2, StringSplitOptions.None)[1].Trim(), PodilnaJednotceCitatel = string.IsNullOrEmpty(data[4])? 1 :int.Parse(data[4].Split('/')[0]), PodilnaJednotceJmenovatel = string.IsNullOrEmpty(data[4])? 1 : int.Parse(data[4].Split('/')[1])},
                };
                Schuze.Jednotky.Add(j);
            }
            else
            {
                var j = new Jednotka(data[0], int.Parse(data[1].Split('/')[0]), int.Parse(data[1].Split('/')[1])) { TypJednotky = data[2] };
                j.VlastniciJednotky = new BindingList<Vlastnik>()
                {
                    new Vlastnik(){Jmeno = data[3].Split(new[] { "," }, 2, StringSplitOptions.None)[0], Bydliste = data[3].Split(new[] { "," }, 2, StringSplitOptions.None)[1].Trim(), PodilnaJednotceCitatel = string.IsNullOrEmpty(data[4])? 1 : int.Parse(data[4].Split('/')[0]), PodilnaJednotceJmenovatel = string.IsNullOrEmpty(data[4])? 1 : int.Parse(data[4].Split('/')[1])}
                };
                Schuze.Jednotky.Add(j);
            }
        }

        private void MenuItem_Konec_Click(object sender, RoutedEventArgs e)
        {
            try
            {
                // This closes Application.Current.MainWindow rather than this window; the two are
                // the same only while this window is the application's main window.
                System.Windows.Application.Current.MainWindow.Close();
            }
            catch (Exception ex)
            {
                System.Windows.MessageBox.Show("Chyba při kliknutí na ukončení programu.", "Chyba", MessageBoxButton.OK, MessageBoxImage.Error);
                log.ErrorFormat("Chyba při kliknutí na ukončení programu: ({0})", ex);
            }
        }

        /// <summary>
        /// Adds the unit selected in GridDostupneJednotkyUcastniku to the selected participant's
        /// represented units, then refreshes with NastavDostupneJednotky. Nothing happens unless
        /// both a participant and a unit are selected.
        /// </summary>
        private void PriraditJednotkuUcastnikovi(object sender, System.Windows.RoutedEventArgs e)
        {
            try
            {
                if (vybrany_ucastnik == null) return;

                var vybranaJednotka = GridDostupneJednotkyUcastniku.SelectedItem as Jednotka;
                if (vybranaJednotka == null) return;

                vybrany_ucastnik.ZastupovaneJednotky.Add(vybranaJednotka);
                NastavDostupneJednotky();
                // cmbOtazky.SelectedIndex is used directly as an index into Schuze.Otazky, so both
                // must list the resolutions in the same order. With no selection (-1) the
                // recomputation is skipped.
                if (cmbOtazky.SelectedIndex < 0) return;
                FunkceAplikace.UsnasenischopnostHlasovaniProcenta(Schuze.Otazky[cmbOtazky.SelectedIndex]);
            }
            catch (Exception ex)
            {
                System.Windows.MessageBox.Show("Chyba při přiřazení jednotky účastníkovi.", "Chyba", MessageBoxButton.OK, MessageBoxImage.Error);
                log.ErrorFormat("Chyba při přiřazení jednotky účastníkovi: ({0})", ex);
            }
        }

        private void OdebratJednotkuUcastnikovi(object sender, System.Windows.RoutedEventArgs e)
        {
            try
            {
                // Errors from the public method are rethrown there and reported here with a
                // message box and a log entry.
                OdebratJednotkuUcastnikovi();
            }
            catch (Exception ex)
            {
                System.Windows.MessageBox.Show("Chyba při odebrání jednotky účastníkovi.", "Chyba", MessageBoxButton.OK, MessageBoxImage.Error);
                log.ErrorFormat("Chyba při odebrání jednotky účastníkovi: ({0})", ex);
            }
        }
        /// <summary>
        /// Mirror of PriraditJednotkuUcastnikovi: removes the unit selected in
        /// GridJednotkyUcastniku from vybrany_ucastnik, refreshes, and recomputes for the chosen
        /// resolution. Remove on a unit that is not in the list does nothing.
        /// </summary>
        public void OdebratJednotkuUcastnikovi()
        {
            try
            {
                if (vybrany_ucastnik == null) return;

                var vybranaJednotka = GridJednotkyUcastniku.SelectedItem as Jednotka;
                if (vybranaJednotka == null) return;

                vybrany_ucastnik.ZastupovaneJednotky.Remove(vybranaJednotka);
                NastavDostupneJednotky();
                if (cmbOtazky.SelectedIndex < 0) return;
                FunkceAplikace.UsnasenischopnostHlasovaniProcenta(Schuze.Otazky[cmbOtazky.SelectedIndex]);
            }
            catch (Exception e)
            {
                ExceptionDispatchInfo.Capture(e).Throw();
            }
        }

        private void ImportJednotek(object sender, RoutedEventArgs e)
        {
            try
            {
                log.InfoFormat("Menu ({0})", sender);
                // ImportZeSouboruSSB reports its own parse and import errors. This catch covers
                // only failures outside its try, such as the prompt or the file dialog.
                ImportZeSouboruSSB();
            }
            catch (Exception ex)
            {
                System.Windows.MessageBox.Show("Chyba při importu ze souboru SSB.", "Chyba", MessageBoxButton.OK, MessageBoxImage.Error);
                log.ErrorFormat("Chyba při importu ze souboru SSB: ({0})", ex);
            }
        }
    }
}
