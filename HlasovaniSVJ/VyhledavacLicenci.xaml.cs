/*
 * Shows the licence list, narrows it by search text and returns the chosen licence through
 * VybranaLicence with DialogResult true, or DialogResult false on cancel. Filtering hides grid
 * rows instead of changing the collection passed in.
 */
using System;
using System.Collections.ObjectModel;
using System.Linq;
using System.Windows;
using System.Windows.Controls;

namespace HlasovaniSVJ
{
    public partial class VyhledavacLicenci : Window
    {
        public ObservableCollection<MainWindow.LicenceSVJ> seznamLicenci { get; private set; }
        public MainWindow.LicenceSVJ VybranaLicence { get; private set; }

        public VyhledavacLicenci(ObservableCollection<MainWindow.LicenceSVJ> seznamLicenci)
        {
            // The list is assigned before InitializeComponent so the bindings created there
            // already see it.
            this.DataContext = this;
            this.seznamLicenci = seznamLicenci;
            InitializeComponent();
        }

        private void ButtonZrusit_Click(object sender, RoutedEventArgs e)
        {
            DialogResult = false;
            Close();
        }

        private void ButtonVybrat_Click(object sender, RoutedEventArgs e)
        {
            // With no row selected this is null, while DialogResult is still true.
            VybranaLicence = datagridSeznamLicenci.SelectedItem as MainWindow.LicenceSVJ;
            DialogResult = true;
            this.Close();
        }

        private void textBoxVyhledavani_TextChanged(object sender, TextChangedEventArgs e)
        {
            // když se změní filtrovací text v prohledávači licencí, dojde k filtrování seznamu
            FiltrovatSeznam(((TextBox)sender).Text);
        }

        private void FiltrovatSeznam(string filtrovaciVyraz)
        {
            string vyraz = filtrovaciVyraz.ToLower();
            // A licence matches when its lowercased name contains the lowercased text, or when
            // ICSVJ contains that text as is. An empty text matches every licence.
            var odpovidajiciLicence = seznamLicenci
                .Where(a => a.NazevSVJ.ToLower().Contains(vyraz) || a.ICSVJ.Contains(vyraz));
            // nastavit nevybranou položku, která nebude viditelná při skrytí
            datagridSeznamLicenci.SelectedItem = null;
            foreach (var item in datagridSeznamLicenci.Items)
            {
                // Only rows that currently have a generated container are shown or hidden.
                if (datagridSeznamLicenci.ItemContainerGenerator.ContainerFromItem(item) is DataGridRow row)
                {
                    row.Visibility = odpovidajiciLicence.Any(a => a == item) ? Visibility.Visible : Visibility.Collapsed;
                }
            }                   
        }
    }
}
