/*
 * Applies a template to the two meetings passed in by the caller. It clears, in place, each part
 * whose checkbox is unchecked, using the same choices for both meetings. On success the dialog
 * returns true; on any exception the user gets a message and the error is logged.
 */
using System;
using System.Windows;
using KnihovnaDatovychTridHlasovaniSVJ;

namespace HlasovaniSVJ
{
    /// <summary>
    /// Převzetí shromáždění dle vzoru: ze schůzí načtených ze souboru vzoru ponechá vybrané části,
    /// ostatní vyprázdní; účast a hlasy vzoru nepřebírá.
    /// </summary>
    public partial class PrevzitDleVzoru : Window
    {
        private readonly SVJschuze schuzeJednotek;
        private readonly SVJschuze schuzeVyboru;

        public PrevzitDleVzoru(SVJschuze schuzeJednotek, SVJschuze schuzeVyboru)
        {
            InitializeComponent();
            this.schuzeJednotek = schuzeJednotek;
            this.schuzeVyboru = schuzeVyboru;
        }

        private void BtnPrevzit_Click(object sender, RoutedEventArgs e)
        {
            try
            {
                Prevzit(schuzeJednotek);
                // An exception in either call skips the rest, so DialogResult is not set and the
                // dialog stays open.
                Prevzit(schuzeVyboru);
                DialogResult = true;
            }
            catch (Exception ex)
            {
                MessageBox.Show("Chyba při převzetí dle vzoru.", "Chyba", MessageBoxButton.OK, MessageBoxImage.Error);
                MainWindow.log.ErrorFormat("Chyba při převzetí dle vzoru: ({0})", ex);
            }
        }

        private void Prevzit(SVJschuze schuze)
        {
            foreach (Otazka otazka in schuze.Otazky)
            {
                // Participants are cleared before the program check, so they go even when the
                // questions are kept.
                otazka.Ucastnici.Clear();
            }

            // IsChecked is bool?, and != true treats both unchecked and indeterminate (null) as
            // dropping that part.
            if (checkBoxJednotky.IsChecked != true)
            {
                schuze.Jednotky.Clear();
            }

            if (checkBoxProgram.IsChecked != true)
            {
                schuze.Otazky.Clear();
                schuze.ProgramSchuze.Clear();
            }

            if (checkBoxPrilohy.IsChecked != true)
            {
                schuze.SeznamPriloh.Clear();
            }

            if (checkBoxZapis.IsChecked != true)
            {
                schuze.ZapisSchuze = new ZapisSchuze();
            }
        }
    }
}
