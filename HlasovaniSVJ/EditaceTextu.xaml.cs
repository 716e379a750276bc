/*
 * A dialog that edits a single piece of text. NovyText starts as the text passed in, so closing or
 * cancelling leaves the caller with the original. Confirming with the button or with Ctrl+Enter
 * stores the trimmed text and closes the window.
 */
using System;
using System.Runtime.ExceptionServices;
using System.Windows;
using System.Windows.Input;

namespace HlasovaniSVJ
{
    /// <summary>
    /// Interakční logika pro EditaceTextu.xaml
    /// </summary>
    public partial class EditaceTextu : Window
    {
        public string NovyText { get; private set; }

        /// <summary>
        /// acceptsReturn decides whether Enter adds a new line; Ctrl+Enter confirms in both modes.
        /// </summary>
        public EditaceTextu(string puvodniText, bool acceptsReturn)
        {
            try
            {
                InitializeComponent();
                textBoxEditaceTextu.AcceptsReturn = acceptsReturn;
                NovyText = puvodniText;
                textBoxEditaceTextu.Text = NovyText;

                textBoxEditaceTextu.Focus();
                // Puts the caret after the last character. A null puvodniText fails here, and the
                // exception is passed on to the caller.
                textBoxEditaceTextu.CaretIndex = NovyText.Length;
            }
            catch (Exception ex)
            {
                // Throws the caught exception again with its original stack trace, so the caller
                // sees where it came from.
                ExceptionDispatchInfo.Capture(ex).Throw();
            }
        }

        private void buttonPotvrditEditaci_Click(object sender, RoutedEventArgs e)
        {
            try
            {
                PotvrditEditaci();
            }
            catch (Exception ex)
            {
                MessageBox.Show("Chyba při potvrzení editace textu.", "Chyba", MessageBoxButton.OK, MessageBoxImage.Error);
                MainWindow.log.ErrorFormat("Chyba při potvrzení editace textu: ({0})", ex);
            }
        }

        private void PotvrditEditaci()
        {
            // Trim removes spaces and line breaks at both ends, for example "  abc\n" becomes
            // "abc".
            NovyText = textBoxEditaceTextu.Text.Trim();
            this.Close();
        }

        private void buttonZrusitEditaci_Click(object sender, RoutedEventArgs e)
        {
            try
            {
                this.Close();
            }
            catch (Exception ex)
            {
                MessageBox.Show("Chyba při zavření okna editace textu.", "Chyba", MessageBoxButton.OK, MessageBoxImage.Error);
                MainWindow.log.ErrorFormat("Chyba při zavření okna editace textu: ({0})", ex);
            }
        }

        private void Window_KeyUp(object sender, KeyEventArgs e)
        {
            // The check is for Control alone, so Ctrl+Shift+Enter does not confirm.
            if (Keyboard.Modifiers == ModifierKeys.Control && e.Key == Key.Return)
            {
                PotvrditEditaci();

                e.Handled = true;
            }
        }
    }
}
