/*
 * Shows a window that downloads an installer into the temp folder and then runs it. Pressing the
 * download button starts an asynchronous WebClient download into a fixed temp path stored in
 * localFileName, and the progress handler updates the bar and the byte counter as data arrives.
 * The completion handler reads that same path. It reports cancellation or an error, or it closes
 * the main window and starts the downloaded file. The cancel button is enabled only between the
 * start of the download and its completion, and it cancels through the shared client field.
 */
using System;
using System.IO;
using System.Net;
using System.Windows;
using System.Windows.Controls;
using System.ComponentModel;
using System.Diagnostics;

namespace HlasovaniSVJ
{
    /// <summary>
    /// Interakční logika pro Aktualizace.xaml
    /// </summary>
    public partial class Aktualizace : Window
    {
        /// <summary>
        /// Shared by the download, completion and cancel handlers, so cancelling acts on the
        /// download that is running.
        /// </summary>
        WebClient client = new WebClient();
        string localFileName = "";

        public Aktualizace()
        {
            InitializeComponent();
        }

        private void BtnStahni_Click(object sender, RoutedEventArgs e)
        {
            // The name is fixed, so each download overwrites the file left in the temp folder by
            // the one before.
            localFileName = Path.GetTempPath() + "InstalaceHlasovaniSVJ.msi";
            btnZrusitStahovani.IsEnabled = true;

            using (client)
            {
                try
                {
                    // Removing the handlers before adding them keeps exactly one subscription
                    // each, even after the button is clicked again.
                    client.DownloadProgressChanged -= Client_DownloadProgressChanged;
                    client.DownloadFileCompleted -= Client_DownloadFileCompleted;
                    client.DownloadProgressChanged += Client_DownloadProgressChanged;
                    client.DownloadFileCompleted += Client_DownloadFileCompleted;
                    // Only errors raised when the download starts land in the catch below;
                    // failures during the transfer arrive later through e.Error in the completion
                    // handler.
                    client.DownloadFileAsync(new Uri(@"https://updates.example/files/InstalaceHlasovaniSVJ.msi"), localFileName);
                }
                catch (Exception ex)
                {
                    MessageBox.Show("Aktualizaci programu se nepodařilo stáhnout, důvod: " + ex.Message);
                    btnZrusitStahovani.IsEnabled = false;
                }
            }
        }

        private void Client_DownloadFileCompleted(object sender, AsyncCompletedEventArgs e)
        {
            btnZrusitStahovani.IsEnabled = false;

            if (e.Cancelled)
            {
                MessageBox.Show("Stahování aktualizace programu bylo přerušeno!", "Upozornění", MessageBoxButton.OK, MessageBoxImage.Warning);
                return;
            }
            if (e.Error != null)
            {
                MessageBox.Show("Při stahování aktualizace došlo k nespecifikovanému problému!", "Upozornění", MessageBoxButton.OK, MessageBoxImage.Warning);
                return;
            }

            // The file is started only after the main window has been told to close.
            MessageBox.Show("Stahování aktualizace bylo dokončeno.\n\nAktualizace bude nainstalována po uložení rozpracované práce a ukončení programu.", "Informace", MessageBoxButton.OK, MessageBoxImage.Information);
            Application.Current.MainWindow.Close();
            Process.Start(localFileName);
        }

        private void Client_DownloadProgressChanged(object sender, DownloadProgressChangedEventArgs e)
        {
            downloadProgress.Value = e.ProgressPercentage;
            // When the server sends no length, TotalBytesToReceive is -1 and the text shows "-1
            // b".
            txtProgressInfo.Text = "Staženo: " + e.BytesReceived + " b / " + e.TotalBytesToReceive + " b (" + e.ProgressPercentage + " %)";
        }

        private void BtnZrusitStahovani_Click(object sender, RoutedEventArgs e)
        {
            client.CancelAsync();
        }
    }
}
