/*
 * A preview window shows a document in a RichTextBox, filled either by an action the caller
 * supplies or by loading RTF from a stream. Its insert button confirms by closing it with
 * DialogResult true. Errors while building the content are shown and logged, and the window is
 * still created, possibly empty.
 */
using System;
using System.Windows;
using System.Windows.Documents;
using System.Windows.Controls;
using System.IO;

namespace HlasovaniSVJ
{
    /// <summary>
    /// Interakční logika pro ZapisNahled.xaml
    /// </summary>
    public partial class ZapisNahled : Window
    {
        public ZapisNahled(Action<RichTextBox> action)
        {
            try
            {
                InitializeComponent();
                // The action runs after InitializeComponent, so the preview box exists when the
                // caller writes into it.
                action.Invoke(this.richTextBoxZapisNahled);

            }
            catch (Exception ex)
            {
                MessageBox.Show("Chyba při vytváření náhledu.", "Chyba", MessageBoxButton.OK, MessageBoxImage.Error);
                MainWindow.log.ErrorFormat("Chyba při vytváření náhledu: ({0})", ex);
            }
        }

        public ZapisNahled(FileStream textVlozeni)
        {
            try
            {
                InitializeComponent();
                TextRange tr = new TextRange(richTextBoxZapisNahled.Document.ContentStart, richTextBoxZapisNahled.Document.ContentEnd);
                // Loading into a range that spans the whole document replaces any existing
                // content. The stream is not closed here, so the caller keeps ownership of it.
                tr.Load(textVlozeni, DataFormats.Rtf);
            }
            catch (Exception ex)
            {
                MessageBox.Show("Chyba při vytváření náhledu.", "Chyba", MessageBoxButton.OK, MessageBoxImage.Error);
                MainWindow.log.ErrorFormat("Chyba při vytváření náhledu: ({0})", ex);
            }
        }

        private void buttonVlozitNahled_Click(object sender, RoutedEventArgs e)
        {
            try
            {
                // Setting DialogResult already closes a dialog and makes ShowDialog return true to
                // the caller.
                DialogResult = true;
                this.Close();
            }
            catch (Exception ex)
            {
                MessageBox.Show("Chyba při kliknutí na vložení.", "Chyba", MessageBoxButton.OK, MessageBoxImage.Error);
                MainWindow.log.ErrorFormat("Chyba při kliknutí na vložení: ({0})", ex);
            }
        }
    }
}
