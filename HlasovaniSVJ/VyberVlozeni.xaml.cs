/*
 * A dialog lets the user pick one Otazka and previews its text. Choosing an item in the combo box
 * stores it in VybranaOtazka and has MainWindow.VlozeniUsneseni write it into the preview box. The
 * insert button closes the dialog with DialogResult true only once something is chosen, so after a
 * true result the caller reads VybranaOtazka.
 */
using System;
using System.Windows;
using System.Windows.Controls;
using KnihovnaDatovychTridHlasovaniSVJ;
using System.Windows.Documents;

namespace HlasovaniSVJ
{
    /// <summary>
    /// Interakční logika pro VyberVlozeni.xaml
    /// </summary>
    public partial class VyberVlozeni : Window
    {
        public Otazka VybranaOtazka { get; set; }

        public VyberVlozeni(SVJschuze svjSchuze)
        {
            InitializeComponent();
            // The meeting object becomes the data context for the window's XAML bindings.
            this.DataContext = svjSchuze;
        }

        private void buttonVlozitDoZapisu_Click(object sender, RoutedEventArgs e)
        {
            try
            {
                // nic nevybral
                if (VybranaOtazka == null)
                {
                    return;
                }

                // Setting DialogResult closes a window shown with ShowDialog. It throws if the
                // window was opened with Show, and the catch below reports that.
                DialogResult = true;
                this.Close();
            }
            catch (Exception ex)
            {
                MessageBox.Show("Chyba při vložení náhledu.", "Chyba", MessageBoxButton.OK, MessageBoxImage.Error);
                MainWindow.log.ErrorFormat("Chyba při vložení náhledu: ({0})", ex);
            }
        }

        private void comboBoxUsneseni_SelectionChanged(object sender, SelectionChangedEventArgs e)
        {
            try
            {
                // as yields null both for an empty selection and for an item that isn't an Otazka.
                VybranaOtazka = this.comboBoxUsneseni.SelectedItem as Otazka;

                MainWindow mv = (MainWindow)Application.Current.MainWindow;

                // ok, nic ve combo box nema
                if (VybranaOtazka == null)
                {
                    // A null selection returns before the clear, so the previous preview text
                    // stays visible.
                    return;
                }

                TextRange tr = new TextRange(richTextBoxNahledUsneseni.Document.ContentStart, richTextBoxNahledUsneseni.Document.ContentEnd);
                // The whole preview document is emptied so that no text from the previously chosen
                // item remains when VlozeniUsneseni writes the new one.
                tr.Text = "";

                // do textboxu to uloží
                mv.VlozeniUsneseni(richTextBoxNahledUsneseni, VybranaOtazka);
            }
            catch (Exception ex)
            {
                MessageBox.Show("Chyba při výběru usnesení.", "Chyba", MessageBoxButton.OK, MessageBoxImage.Error);
                MainWindow.log.ErrorFormat("Chyba při výběru usnesení: ({0})", ex);
            }
        }
    }
}
