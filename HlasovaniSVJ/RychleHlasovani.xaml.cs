/*
 * Provides a WPF window for fast entry of votes, where a vote is chosen with radio buttons or the
 * 1, 2 and 3 keys and a unit number is typed and confirmed with Enter. The chosen vote is kept in
 * a field until a lookup runs. On Enter, the lookup finds the participant who represents that
 * unit, stores the vote on them and selects them in the main window's participant grid. The
 * participant list is passed in by reference, so the vote is written straight into objects the
 * caller already holds.
 */
using KnihovnaDatovychTridHlasovaniSVJ;
using System;
using System.Collections.ObjectModel;
using System.ComponentModel;
using System.Linq;
using System.Runtime.CompilerServices;
using System.Windows;
using System.Windows.Input;

namespace HlasovaniSVJ
{
    /// <summary>
    /// Interaction logic for RychleHlasovani.xaml
    /// </summary>
    public partial class RychleHlasovani : Window, INotifyPropertyChanged
    {
        private MainWindow hlavniOknoProgramu;
        private ObservableCollection<Ucastnik> seznamUcastniku;
        private Tuple<string, Ucastnik.Hlasovani> vybranyUcastnikHlasovani;
        /// <summary>
        /// Current vote. It keeps the enum's default value until a radio button is checked, and the
        /// lookup uses whatever value it holds at that moment.
        /// </summary>
        private Ucastnik.Hlasovani jakHlasoval;

        private bool _ucastnikNalezen;
        /// <summary>
        /// Records whether the last lookup found a participant. It raises PropertyChanged only when
        /// the value actually changes, so repeating the same result sends no notification.
        /// </summary>
        public bool UcastnikNalezen
        {
            get => this._ucastnikNalezen;
            set
            {
                if (value != this._ucastnikNalezen)
                {
                    this._ucastnikNalezen = value;
                    NotifyPropertyChanged();
                }
            }
        }

        public event System.ComponentModel.PropertyChangedEventHandler PropertyChanged;
        private void NotifyPropertyChanged([CallerMemberName] string propertyName = "")
        {
            PropertyChanged?.Invoke(this, new System.ComponentModel.PropertyChangedEventArgs(propertyName));
        }

        public RychleHlasovani(ObservableCollection<Ucastnik> ucastniciHlasovani)
        {
            try
            {
                this.InitializeComponent();
                // Throws InvalidCastException if the application's main window is not a
                // MainWindow.
                this.hlavniOknoProgramu = (MainWindow)Application.Current.MainWindow;
                this.seznamUcastniku = ucastniciHlasovani;
            }
            catch (System.Exception ex)
            {
                // Rethrows the exception with its original stack trace kept.
                System.Runtime.ExceptionServices.ExceptionDispatchInfo.Capture(ex).Throw();
            }
        }

        private void VratitHlasovani()
        {
            try
            {
                vybranyUcastnikHlasovani = new Tuple<string, Ucastnik.Hlasovani>(textBoxCisloJednotky.Text.Trim(), jakHlasoval);

                // Compares unit numbers with leading zeros removed, so typed "007" matches stored
                // "7". Participants are searched in list order and the first match wins.
                // DefaultIfEmpty makes First return null instead of throwing when nothing matches.
                Ucastnik vybranyUcastnik = seznamUcastniku.Where(ucastnik => (ucastnik.ZastupovaneJednotky.Count > 0)).SelectMany(ucastnik => ucastnik.ZastupovaneJednotky, (ucastnik, jednotka) => new { ucastnik, jednotka }).Where(a => (a.jednotka.CisloJednotky.TrimStart('0') == vybranyUcastnikHlasovani.Item1.TrimStart('0'))).Select(a => a.ucastnik).DefaultIfEmpty().First();
                // The result text is shown after every lookup. Any key pressed in the text box
                // hides it again.
                textBlockExistujeJednotka.Visibility = Visibility.Visible;
                if (vybranyUcastnik != null)
                {
                    this.UcastnikNalezen = true;

                    vybranyUcastnik.JakHlasoval = vybranyUcastnikHlasovani.Item2;

                    // Selecting the participant in the main grid shows which participant received
                    // the vote.
                    this.hlavniOknoProgramu.GridUcastnici.SelectedItem = vybranyUcastnik;
                    this.hlavniOknoProgramu.GridUcastnici.SelectedValue = vybranyUcastnik;
                }
                else
                {
                    this.UcastnikNalezen = false;
                }
                // Selects the typed number so the next unit number replaces it.
                textBoxCisloJednotky.SelectAll();
            }
            catch (System.Exception ex)
            {
                System.Runtime.ExceptionServices.ExceptionDispatchInfo.Capture(ex).Throw();
            }
        }

        private void radioButtonHlasovani_Checked(object sender, RoutedEventArgs e)
        {
            try
            {
                switch (((System.Windows.Controls.RadioButton)sender).Name)
                {
                    case "radioButtonPro":
                        this.jakHlasoval = Ucastnik.Hlasovani.Pro;
                        break;
                    case "radioButtonProti":
                        this.jakHlasoval = Ucastnik.Hlasovani.Proti;
                        break;
                    case "radioButtonZdrzelSe":
                        this.jakHlasoval = Ucastnik.Hlasovani.ZdrzelSe;
                        break;
                    // Any other sender leaves the previous vote unchanged.
                    default:
                        break;
                }
                // Guards against this handler running before InitializeComponent has assigned the
                // text box field.
                if (textBoxCisloJednotky != null)
                {
                    textBoxCisloJednotky.Focus();
                    textBoxCisloJednotky.SelectAll();
                }
            }
            catch (System.Exception ex)
            {
                System.Windows.MessageBox.Show("Chyba při výběru hlasu.", "Chyba", MessageBoxButton.OK, MessageBoxImage.Error);
                MainWindow.log.ErrorFormat("Chyba při výběru hlasu: ({0})", ex);
            }
        }

        private void Grid_KeyDown(object sender, KeyEventArgs e)
        {
            try
            {
                // Returns early when the text box has focus, so digits typed there go into the
                // unit number and do not switch the vote.
                if (textBoxCisloJednotky.IsKeyboardFocusWithin)
                    return;
                switch (e.Key)
                {
                    case Key.D1:
                    case Key.NumPad1:
                        this.radioButtonPro.IsChecked = true;
                        this.textBoxCisloJednotky.Focus();
                        // Marks the key as handled so the digit is not passed on to other
                        // controls.
                        e.Handled = true;
                        break;
                    case Key.D2:
                    case Key.NumPad2:
                        this.radioButtonProti.IsChecked = true;
                        this.textBoxCisloJednotky.Focus();
                        e.Handled = true;
                        break;
                    case Key.D3:
                    case Key.NumPad3:
                        this.radioButtonZdrzelSe.IsChecked = true;
                        this.textBoxCisloJednotky.Focus();
                        e.Handled = true;
                        break;
                    default:
                        break;
                }
            }
            catch (System.Exception ex)
            {
                System.Windows.MessageBox.Show("Chyba při stisku klávesy.", "Chyba", MessageBoxButton.OK, MessageBoxImage.Error);
                MainWindow.log.ErrorFormat("Chyba při stisku klávesy: ({0})", ex);
            }
        }

        private void Grid_Loaded(object sender, RoutedEventArgs e)
        {
            // Starting focus on a radio button keeps it out of the text box, so the 1, 2 and 3
            // shortcuts work at once.
            radioButtonPro.Focus();
        }

        private void textBoxCisloJednotky_PreviewKeyDown(object sender, KeyEventArgs e)
        {
            try
            {
                textBlockExistujeJednotka.Visibility = Visibility.Hidden;

                // A second keypad slash cuts the text back to end just after the first slash and
                // swallows the key. For example, "12/5" becomes "12/", ready for a new part after
                // the slash.
                if (e.Key == Key.Divide && ((System.Windows.Controls.TextBox)sender).Text.Contains("/"))
                {
                    var text = ((System.Windows.Controls.TextBox)sender).Text;
                    var index = text.IndexOf("/");

                    var result = text.Substring(0, index + 1);

                    ((System.Windows.Controls.TextBox)sender).Text = result;
                    ((System.Windows.Controls.TextBox)sender).SelectionStart = (text.IndexOf("/") + 2);
                    e.Handled = true;
                }

                // Enter runs the lookup with the current text and the current vote.
                if (e.Key == Key.Return)
                {

                    VratitHlasovani();
                }
            }
            catch (System.Exception ex)
            {
                System.Windows.MessageBox.Show("Chyba při psaní do textového pole čísla jednotky.", "Chyba", MessageBoxButton.OK, MessageBoxImage.Error);
                MainWindow.log.ErrorFormat("Chyba při psaní do textového pole čísla jednotky: ({0})", ex);
            }
        }
    }

    
}
