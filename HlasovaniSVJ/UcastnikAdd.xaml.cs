/*
 * Builds a WPF dialog from a Jednotka: each owner's name is copied into a bindable row that has
 * two linked flags, participation and voting. The window binds to its own rows, and the button
 * closes it with a true dialog result so the rows can be read afterwards. Errors during setup are
 * shown to the user and logged.
 */
using KnihovnaDatovychTridHlasovaniSVJ;
using System;
using System.Collections.ObjectModel;
using System.ComponentModel;
using System.Runtime.CompilerServices;
using System.Windows;

namespace HlasovaniSVJ
{
    /// <summary>
    /// Interaction logic for UcastnikAdd.xaml
    /// </summary>
    public partial class UcastnikAdd : Window
    {
        Jednotka jednotka;

        public ObservableCollection<vlastnikJednotky> vlastniciJednotky { get; set; }
        public UcastnikAdd ( Jednotka jednotka )
        {
            try
            {
                InitializeComponent();
                this.jednotka = jednotka;

                // Each row starts with both flags false, in the same order as the unit's owners.
                vlastniciJednotky = new ObservableCollection<vlastnikJednotky>();
                foreach ( Vlastnik vlastnik in jednotka.VlastniciJednotky )
                {
                    vlastnikJednotky radek = new vlastnikJednotky();
                    radek.Jmeno = vlastnik.Jmeno;
                    vlastniciJednotky.Add( radek );
                }

                // Bindings resolve against this window, so XAML paths reach vlastniciJednotky
                // directly.
                this.DataContext = this;
            }
            catch ( Exception ex )
            {
                // On failure the window still exists, and its rows may be missing or only partly
                // filled.
                MessageBox.Show( "Chyba při vybírání účastníka.", "Chyba", MessageBoxButton.OK, MessageBoxImage.Error );
                MainWindow.log.ErrorFormat( "Chyba při vybírání účastníka: ({0})", ex );
            }
        }

        public class vlastnikJednotky : INotifyPropertyChanged
        {
            private bool _ucastnise;
            private bool _hlasuje;
            public string Jmeno { get; set; }


            public event PropertyChangedEventHandler PropertyChanged;
            public bool ucastnise
            {
                get { return _ucastnise; }
                set
                {
                    // Keeps the rule that a voter must participate: clearing participation first
                    // clears voting, which raises its own notification.
                    if ( value == false ) hlasuje = false;
                    _ucastnise = value;
                    NotifyPropertyChanged();
                }
            }
            private void NotifyPropertyChanged ( [CallerMemberName] string propertyName = "" )
            {
                if ( PropertyChanged != null ) PropertyChanged( this, new PropertyChangedEventArgs( propertyName ) );
            }
            public bool hlasuje
            {
                get { return _hlasuje; }
                set
                {
                    // Setting voting to true on a non-participant sets ucastnise first, so
                    // "ucastnise" is notified before "hlasuje". There is no loop, because each
                    // setter only calls the other for the opposite value.
                    if ( value == true ) ucastnise = true;
                    _hlasuje = value;
                    NotifyPropertyChanged();
                }
            }
        }

        private void CmdPresunout_Click ( object sender, RoutedEventArgs e )
        {
            // Marks the dialog as confirmed, which the caller of ShowDialog receives as true.
            this.DialogResult = true;
            this.Close();
        }
    }
}
