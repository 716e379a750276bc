/*
 * Lets the user choose between an invitation for every owner and one for a single owner picked
 * from a list built from the current meeting. It then opens the Pozvanka report as a modal window
 * owned by this one. The filling and printing of the report happen in that window.
 */
using System;
using System.Linq;
using System.Windows;
using static KnihovnaDatovychTridHlasovaniSVJ.FunkceAplikace;

namespace HlasovaniSVJ.sestavy
{
    /// <summary>
    /// Volba, pro koho je pozvánka (všichni vlastníci nebo vybraný), pak pozvánka.
    /// </summary>
    public partial class PozvankaNastaveni : Window
    {
        public PozvankaNastaveni()
        {
            InitializeComponent();
            // Vytvoření vlastníků pro výběr nesmí označit schůzi za změněnou.
            bool zmena = DosloKeZmene;
            // One entry per owner per unit, each paired with its unit's number, so an owner of two
            // units is listed twice.
            comboBoxVlastnik.ItemsSource = OdkazNaSchuzi.Jednotky.SelectMany(a => a.VlastniciJednotky, (a, b) => new PerRollamVlastnik(a.CisloJednotky, b)).ToList();
            Nastav_Zmenu(zmena);
        }

        private void BtnNahled_Click(object sender, RoutedEventArgs e)
        {
            try
            {
                // A ticked all-owners box gives null, and so does no selection. Pozvanka takes
                // null as all owners.
                PerRollamVlastnik vlastnik = checkBoxVsichniVlastnici.IsChecked == true ? null : comboBoxVlastnik.SelectedItem as PerRollamVlastnik;
                var pozvanka = new Pozvanka(OdkazNaSchuzi, vlastnik) { Owner = this };
                MainWindow.log.InfoFormat("Tisková sestava ({0})", pozvanka);
                pozvanka.ShowDialog();
            }
            catch (Exception ex)
            {
                // Failures while filling the report are caught inside the report window itself, so
                // this path mainly covers building and showing it.
                MessageBox.Show("Chyba při otevření sestavy pozvánky.", "Chyba", MessageBoxButton.OK, MessageBoxImage.Error);
                MainWindow.log.ErrorFormat("Chyba při otevření sestavy pozvánky: ({0})", ex);
            }
        }

        private void BtnKonec_Click(object sender, RoutedEventArgs e)
        {
            Close();
        }
    }
}
