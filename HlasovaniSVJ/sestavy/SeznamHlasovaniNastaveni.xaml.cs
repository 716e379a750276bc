/*
 * Takes the voting-list options for one meeting: every resolution or one picked from its Otazky,
 * plus the sort order. It then opens SeznamHlasovani with them as a modal window owned by this
 * one. jeHlasovaniVyboru only passes through.
 */
using System;
using System.Windows;
using KnihovnaDatovychTridHlasovaniSVJ;

namespace HlasovaniSVJ.sestavy
{
    /// <summary>
    /// Volby seznamu hlasování (všechna usnesení nebo vybrané, řazení), pak seznam hlasování.
    /// </summary>
    public partial class SeznamHlasovaniNastaveni : Window
    {
        private readonly SVJschuze schuze;
        private readonly bool jeHlasovaniVyboru;

        public SeznamHlasovaniNastaveni(SVJschuze schuze, bool jeHlasovaniVyboru)
        {
            InitializeComponent();
            this.schuze = schuze;
            this.jeHlasovaniVyboru = jeHlasovaniVyboru;
            comboBoxUsneseni.ItemsSource = schuze.Otazky;
        }

        private void BtnNahled_Click(object sender, RoutedEventArgs e)
        {
            try
            {
                // Bez vybraného usnesení se vypíšou všechna.
                Otazka otazka = checkBoxVsechnaUsneseni.IsChecked == true ? null : comboBoxUsneseni.SelectedItem as Otazka;
                // Only a checked number button sorts by unit numbers. Anything else, including no
                // button checked, sorts by owner names.
                RazeniPodle razeni = RadioButtonCislo.IsChecked == true ? RazeniPodle.CiselJednotek : RazeniPodle.JmenVlastniku;
                var seznamHlasovani = new SeznamHlasovani(schuze, jeHlasovaniVyboru, otazka, razeni) { Owner = this };
                MainWindow.log.InfoFormat("Tisková sestava ({0})", seznamHlasovani);
                seznamHlasovani.ShowDialog();
            }
            catch (Exception ex)
            {
                // Failures while filling the report are caught inside the report window itself, so
                // this path mainly covers building and showing it.
                MessageBox.Show("Chyba při otevření sestavy seznamu hlasování.", "Chyba", MessageBoxButton.OK, MessageBoxImage.Error);
                MainWindow.log.ErrorFormat("Chyba při otevření sestavy seznamu hlasování: ({0})", ex);
            }
        }
    }
}
