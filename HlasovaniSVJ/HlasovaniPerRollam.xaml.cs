/*
 * Records per rollam votes for one participant at a time. The constructor takes the meeting and
 * lists each participant once, and only those who represent at least one unit. Two entries count
 * as the same participant when both the name and the unit string match. Selecting a participant in
 * the combo box rebuilds KolekceUsneseni, which holds one row for every question where that
 * participant appears. It then selects the first row. Votes from the buttons, the digit keys 1 to
 * 3 and the radio buttons are written through each row's UcastnikID. Numpad plus and minus move
 * through the participants in their sorted display order.
 */
using System;
using System.Collections.ObjectModel;
using System.ComponentModel;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;
using KnihovnaDatovychTridHlasovaniSVJ;

namespace HlasovaniSVJ
{
    /// <summary>
    /// Interakční logika pro HlasovaniPerRollam.xaml
    /// </summary>
    public partial class HlasovaniPerRollam : Window
    {
        public SVJschuze KteraSchuze { get; private set; }
        public ObservableCollection<Ucastnik> KolekceUcastniku { get; private set; } = new ObservableCollection<Ucastnik>();
        public ObservableCollection<UsnesesiID> KolekceUsneseni { get; private set; } = new ObservableCollection<UsnesesiID>();
        public Ucastnik VybranyUcastnik { get; private set; }

        public HlasovaniPerRollam()
        {
            InitializeComponent();
            // The XAML binds to the collections and properties of this window.
            DataContext = this;

            KteraSchuze = FunkceAplikace.OdkazNaSchuzi;
            VytvoreniSeznamuUcastniku();

            // Sorting acts on the view, so SelectedIndex and the plus/minus keys follow the order
            // shown and not the order in KolekceUcastniku.
            comboBoxUcastnik.Items.SortDescriptions.Add( new SortDescription("Jmeno", ListSortDirection.Ascending));
        }

        private void VytvoreniSeznamuUcastniku()
        {
            try
            {
                foreach (Otazka otazka in KteraSchuze.Otazky)
                {
                    foreach (Ucastnik ucastnik in otazka.Ucastnici)
                    {
                        // Keeps the first Ucastnik object found for each name and unit string
                        // pair, for example "Novák" with "12, 13" across three questions is added
                        // once.
                        if (ucastnik.ZastupovaneJednotky.Count > 0 && 
                            !KolekceUcastniku.Any( a => a.Jmeno == ucastnik.Jmeno && a.ZastupovaneJednotkyString == ucastnik.ZastupovaneJednotkyString))
                        {
                            KolekceUcastniku.Add(ucastnik);
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                MessageBox.Show("Chyba při vytváření sezanmu účastníků.", "Chyba", MessageBoxButton.OK, MessageBoxImage.Error);
                MainWindow.log.ErrorFormat("Chyba při vytváření sezanmu účastníků: ({0})", ex);
            }
        }
        private void VytvoreniSeznamuUsneseni()
        {
            try
            {
                // Clearing first means the list shows only the questions of the participant now
                // selected.
                KolekceUsneseni.Clear();

                foreach (Otazka otazka in KteraSchuze.Otazky)
                {
                    foreach (Ucastnik ucastnik in otazka.Ucastnici)
                    {
                        if (VybranyUcastnik.Jmeno == ucastnik.Jmeno && VybranyUcastnik.ZastupovaneJednotkyString == ucastnik.ZastupovaneJednotkyString)
                        {
                            // Each row pairs the question text with the Ucastnik object from that
                            // question, so a vote set on the row goes to that question's
                            // participant.
                            KolekceUsneseni.Add(new UsnesesiID(otazka, ucastnik));
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                MessageBox.Show("Chyba při vytváření sezanmu usnesení.", "Chyba", MessageBoxButton.OK, MessageBoxImage.Error);
                MainWindow.log.ErrorFormat("Chyba při vytváření sezanmu usnesení: ({0})", ex);
            }
        }

        /// <summary>
        /// Copies only the question code, text, approval method and agenda item id from the
        /// question, and adds the participant the vote belongs to.
        /// </summary>
        public class UsnesesiID : Otazka
        {
            public UsnesesiID(Otazka otazka, Ucastnik ucastnik)
            {
                KodOtazky = otazka.KodOtazky;
                TextOtazky = otazka.TextOtazky;
                JakSchvalit = otazka.JakSchvalit;
                IdBoduProgramu = otazka.IdBoduProgramu;

                UcastnikID = ucastnik;
            }
            public Ucastnik UcastnikID { get; private set; }
        }

        private void buttonDalsiUcastnik_Click(object sender, RoutedEventArgs e)
        {
            try
            {
                // Stays on the last participant and does not wrap around.
                if (comboBoxUcastnik.SelectedIndex < comboBoxUcastnik.Items.Count - 1)
                    comboBoxUcastnik.SelectedIndex++;
            }
            catch (Exception ex)
            {
                MessageBox.Show("Chyba při kliknutí na tlačítko dalšího usnesení.", "Chyba", MessageBoxButton.OK, MessageBoxImage.Error);
                MainWindow.log.ErrorFormat("Chyba při kliknutí na tlačítko dalšího usnesení: ({0})", ex);
            }
        }

        private void comboBoxUcastnik_SelectionChanged(object sender, SelectionChangedEventArgs e)
        {
            // Uses the item that has just been selected, rebuilds the resolution rows for it and
            // then selects the first row.
            VybranyUcastnik = (Ucastnik)e.AddedItems[0];
            VytvoreniSeznamuUsneseni();

            OznacitPrvniRadek();
        }

        private void OznacitPrvniRadek()
        {
            try
            {
                // Forces the rows to be generated, so that ContainerFromIndex can return a row
                // container.
                DataGridUsneseni.UpdateLayout();

                if (DataGridUsneseni.Items.Count > 0)
                {
                    DataGridUsneseni.ScrollIntoView(DataGridUsneseni.Items[0]);
                    DataGridRow rowContainer = DataGridUsneseni.ItemContainerGenerator.ContainerFromIndex(0) as DataGridRow;
                    if (rowContainer != null)
                    {
                        DataGridUsneseni.UpdateLayout();
                        DataGridUsneseni.SelectedIndex = 0;
                        // Moves keyboard focus into the first row, so the digit shortcuts apply to
                        // it straight away.
                        rowContainer.MoveFocus(new TraversalRequest(FocusNavigationDirection.First));
                    }
                }
            }
            catch (Exception ex)
            {
                MessageBox.Show("Chyba při označení prvního řádku.", "Chyba", MessageBoxButton.OK, MessageBoxImage.Error);
                MainWindow.log.ErrorFormat("Chyba při označení prvního řádku: ({0})", ex);
            }
        }

        private void OznacitVse(object sender, RoutedEventArgs e)
        {
            try
            {
                var btn = sender as Button;

                // A button with any other name leaves the vote at ZdrzelSe.
                Ucastnik.Hlasovani hlas = Ucastnik.Hlasovani.ZdrzelSe;

                switch (btn.Name)
                {
                    case "VsePro":
                        hlas = Ucastnik.Hlasovani.Pro;
                        break;
                    case "VseProti":
                        hlas = Ucastnik.Hlasovani.Proti;
                        break;
                    case "VseZdrzelSe":
                        hlas = Ucastnik.Hlasovani.ZdrzelSe;
                        break;
                }

                foreach (UsnesesiID hlasovani in KolekceUsneseni)
                {
                    if (hlasovani.UcastnikID != null)
                    {
                        // A participant who represents no units is always set to ZdrzelSe,
                        // whatever button was pressed.
                        if ((hlasovani.UcastnikID.ZastupovaneJednotky.Count > 0))
                            hlasovani.UcastnikID.JakHlasoval = hlas;
                        else
                            hlasovani.UcastnikID.JakHlasoval = Ucastnik.Hlasovani.ZdrzelSe;
                    }
                }
            }
            catch (Exception ex)
            {
                MessageBox.Show("Chyba při označení vše. Zkontrolujte si, zdali účastník je přítomen u všech usnesení.", "Chyba", MessageBoxButton.OK, MessageBoxImage.Error);
                MainWindow.log.ErrorFormat("Chyba při označení vše: ({0})", ex);
            }
        }

        private void DataGridUsneseni_PreviewKeyDown(object sender, KeyEventArgs e)
        {
            try
            {
                var dataGrid = sender as DataGrid;
                IEditableCollectionView itemsView = dataGrid.Items;

                var usneseni = dataGrid.CurrentItem as UsnesesiID;

                // Does nothing while a cell is being edited, so the digits can be typed into the
                // cell.
                if (usneseni == null || itemsView.IsEditingItem)
                    return;

                switch (e.Key)
                {
                    case Key.D1:
                    case Key.NumPad1:
                        usneseni.UcastnikID.JakHlasoval = Ucastnik.Hlasovani.Pro;
                        // Marking the key as handled stops the DataGrid from processing the same
                        // key as well.
                        e.Handled = true;
                        break;
                    case Key.D2:
                    case Key.NumPad2:
                        usneseni.UcastnikID.JakHlasoval = Ucastnik.Hlasovani.Proti;
                        e.Handled = true;
                        break;
                    case Key.D3:
                    case Key.NumPad3:
                        usneseni.UcastnikID.JakHlasoval = Ucastnik.Hlasovani.ZdrzelSe;
                        e.Handled = true;
                        break;
                }
            }
            catch (Exception ex)
            {
                MessageBox.Show("Chyba při stisknutí klávesy v tabulce usnesení.", "Chyba", MessageBoxButton.OK, MessageBoxImage.Error);
                MainWindow.log.ErrorFormat("Chyba při stisknutí klávesy v tabulce usnesení: ({0})", ex);
            }
        }

        private void radioButton_Click(object sender, RoutedEventArgs e)
        {
            try
            {
                var radioButton = (RadioButton)sender;

                if (radioButton.Name == "radioButtonJednotky")
                {
                    comboBoxUcastnik.Items.SortDescriptions.Clear();
                    comboBoxUcastnik.Items.SortDescriptions.Add(new SortDescription("ZastupovaneJednotkyString", ListSortDirection.Ascending));
                    // Refresh applies the new sort to the items shown at once.
                    comboBoxUcastnik.Items.Refresh();
                }
                else
                {
                    comboBoxUcastnik.Items.SortDescriptions.Clear();
                    comboBoxUcastnik.Items.SortDescriptions.Add(new SortDescription("Jmeno", ListSortDirection.Ascending));
                    comboBoxUcastnik.Items.Refresh();
                }
            }
            catch (Exception ex)
            {
                MessageBox.Show("Chyba při seřazení seznamu účastníků.", "Chyba", MessageBoxButton.OK, MessageBoxImage.Error);
                MainWindow.log.ErrorFormat("Chyba při seřazení seznamu účastníků: ({0})", ex);
            }
        }

        private void Window_PreviewKeyUp(object sender, KeyEventArgs e)
        {
            try
            {
                if (e.Key == Key.Add)
                {
                    // Limited to the last index. With 5 participants and index 4 selected, plus
                    // keeps index 4; with nothing selected (-1), plus selects index 0.
                    var novyIndex = comboBoxUcastnik.SelectedIndex + 1 > comboBoxUcastnik.Items.Count - 1 ? comboBoxUcastnik.Items.Count - 1 : comboBoxUcastnik.SelectedIndex + 1;

                    comboBoxUcastnik.SelectedIndex = novyIndex;
                }
                else if (e.Key == Key.Subtract)
                {
                    // Limited to 0. With nothing selected (-1) or with index 0, minus selects
                    // index 0.
                    var novyIndex = comboBoxUcastnik.SelectedIndex - 1 < 0 ? 0 : comboBoxUcastnik.SelectedIndex - 1;

                    comboBoxUcastnik.SelectedIndex = novyIndex;
                }
            }
            catch (Exception ex)
            {
                MessageBox.Show("Chyba při výběru účastníka klávesami.", "Chyba", MessageBoxButton.OK, MessageBoxImage.Error);
                MainWindow.log.ErrorFormat("Chyba při výběru účastníka klávesami: ({0})", ex);
            }
        }

        private void DataGridUsneseni_Loaded(object sender, RoutedEventArgs e)
        {
            // Selects the first row when the grid first appears, not only when the participant
            // changes.
            OznacitPrvniRadek();
        }
    }
}
