/*
 * A WPF button stands for one unit in the voting view, showing three things. Its background shows
 * how the owning participant voted. A grey diagonal line crosses it when the unit can't vote, and
 * a centred text shows the unit number. Its content is one Grid, which PreskrtnutiTlacitka
 * rebuilds on every size change and on each assignment to JeAktivniHlasovat. Setting
 * UcastnikJednotky recolours the button and rewrites its tooltip, while setting JeAktivniHlasovat
 * recolours it and redraws the line.
 */
using KnihovnaDatovychTridHlasovaniSVJ;
using System;
using System.ComponentModel;
using System.Runtime.CompilerServices;
using System.Runtime.ExceptionServices;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Media;
using System.Windows.Shapes;

namespace HlasovaniSVJ
{
    class ButtonJednotka : Button
    {
        private string _cisloJednotky;
        private Ucastnik _ucastnikJednotky;

        // Která jednotka je to tlačítko
        public Jednotka KteraJednotka;

        // Číslo jednotky zobrazené na tlačítku
        public string CisloJednotky
        {
            get
            {
                return _cisloJednotky;
            }
            set
            {
                // Setting the number doesn't redraw anything: the TextBlock copies it only when
                // PreskrtnutiTlacitka rebuilds the grid, that is on a size change or an assignment
                // to JeAktivniHlasovat.
                if (value != _cisloJednotky)
                {
                    _cisloJednotky = value;

                }
            }
        }


        // Který účastník který jednotku vlastní
        public Ucastnik UcastnikJednotky
        {
            get
            {
                return _ucastnikJednotky;
            }
            set
            {
                // Only a different participant object triggers the repaint, the tooltip rebuild
                // and the change notification; assigning the same object again does nothing.
                if (value != _ucastnikJednotky)
                {
                    _ucastnikJednotky = value;
                    // Obarveni podle toho jak ucastnik hlasoval
                    PrebarvitPodleHlasu();

                    // tooltip nastaveni
                    this.ToolTip = "Zastupované jednotky:" + Environment.NewLine + ToolTipJednotkyConverter.JednotkyToolTipUpdate(this.UcastnikJednotky.ZastupovaneJednotky);
                    NotifyPropertyChanged();
                }
            }
        }

        // Ve kterém vchodu se nachazi tenhle button
        public Vchod VeKterymVchode { get; set; }


        /// <summary>
        /// Raised by the UcastnikJednotky and PrepocitanyCitatel setters, with the property name
        /// filled in by CallerMemberName in NotifyPropertyChanged.
        /// </summary>
        public event PropertyChangedEventHandler PropertyChanged;

        public int PodlaziJednotky { get; set; }

        //*******************
        // Pocitadlo prepocitaneho citatele
        private double _prepocitanyCitatel;

        public double PrepocitanyCitatel
        {
            get
            {
                return _prepocitanyCitatel;
            }
            set
            {
                // Exact double comparison, so any different value, however small the difference,
                // is stored and announced.
                if (value != _prepocitanyCitatel)
                {
                    _prepocitanyCitatel = value;
                    NotifyPropertyChanged();
                }
            }
        }

        //*****************
        // Jestli se jednotka ma zapocitat do hlasovani, nebo nemůže hlasovat
        public static readonly DependencyProperty JeAktivniHlasovatProperty =
            DependencyProperty.Register(nameof(JeAktivniHlasovat), typeof(bool), typeof(ButtonJednotka),
                new PropertyMetadata(true));

        /// <summary>
        /// The metadata default is true, so a new button starts active. Only assignments through
        /// this wrapper repaint and redraw; a value placed on the dependency property by a binding,
        /// a style or a direct SetValue skips this setter.
        /// </summary>
        public bool JeAktivniHlasovat
        {
            get { return (bool)GetValue(JeAktivniHlasovatProperty); }
            set
            {
                // Po nastavení znovu obarvit pozadí a překreslit přeškrtnutí
                SetValue(JeAktivniHlasovatProperty, value);
                // SetValue comes first so that PrebarvitPodleHlasu and PreskrtnutiTlacitka read
                // the new value.
                PrebarvitPodleHlasu();
                this.PreskrtnutiTlacitka();
            }
        }

        #region Obarveni butonu podle toho jak zastupce hlasuje 

        /// <summary>
        /// An inactive button gets the system control colour whatever the vote. An active one is
        /// coloured by JakHlasoval of UcastnikJednotky, which therefore has to be set before an
        /// active button is repainted.
        /// </summary>
        public void PrebarvitPodleHlasu()
        {
            try
            {
                // Podle properties jestli muze hlasovat zmenit jeho barvu
                if (this.JeAktivniHlasovat == false)
                {
                    this.Background = SystemColors.ControlBrush;
                    return;
                }

                // Barvy pro buttony
                switch (this.UcastnikJednotky.JakHlasoval)
                {
                    case Ucastnik.Hlasovani.Pro:
                        this.Background = System.Windows.Media.Brushes.GreenYellow;
                        break;
                    case Ucastnik.Hlasovani.Proti:
                        this.Background = System.Windows.Media.Brushes.Red;
                        break;
                    case Ucastnik.Hlasovani.ZdrzelSe:
                        this.Background = SystemColors.ControlBrush;
                        break;
                    // když nemá žádný z podporovaných parametrů tak tlačítko nebude hlasovat
                    default:
                        // An unrecognised vote makes the unit inactive. The setter calls this
                        // method again, which now takes the early return and paints the control
                        // colour, then draws the cross-out line, so the recursion stops after one
                        // level.
                        this.JeAktivniHlasovat = false;
                        break;
                }
            }
            catch (Exception e)
            {
                // Rethrows the same exception with its original stack trace, so for the caller the
                // failure looks as if this try block were absent.
                ExceptionDispatchInfo.Capture(e).Throw();
            }
        }

        #endregion

        public ButtonJednotka(Jednotka kteraJednotka)
        {
            try
            {
                this.KteraJednotka = kteraJednotka;
                // Fixed size 100 by 60; PreskrtnutiTlacitka uses these Width and Height values as
                // the end point of the diagonal line.
                this.Height = 60;
                this.Width = 100;
                this.FontSize = 20;
                this.FontWeight = FontWeights.Bold;
                // PomocnyGrid is created by its field initializer before this body runs, so it
                // exists here; it stays empty until the first SizeChanged, which the first layout
                // pass raises.
                this.AddChild(PomocnyGrid);
                this.SizeChanged += buttonTlacitko_SizeChanged;
            }
            catch (Exception e)
            {
                ExceptionDispatchInfo.Capture(e).Throw();
            }
        }
        #region Skrtnuti co nehlasuje

        // Přidání diagonální čáry na button pro vyjádření, že jednotka nedostává hlasovací lístek, nebo nemá možnost hlasovat
        private Grid PomocnyGrid = new Grid();

        /// <summary>
        /// A layout event has no caller to pass an error to, so failures are shown to the user and
        /// logged instead of rethrown.
        /// </summary>
        private void buttonTlacitko_SizeChanged(object sender, SizeChangedEventArgs e)
        {
            try
            {
                this.PreskrtnutiTlacitka();
            }
            catch (Exception ex)
            {
                MessageBox.Show("Chyba při přeškrtnutí tlačítka.", "Chyba", MessageBoxButton.OK, MessageBoxImage.Error);
                MainWindow.log.ErrorFormat("Chyba při přeškrtnutí tlačítka: ({0})", ex);
            }
        }

        private void PreskrtnutiTlacitka()
        {
            try
            {
                // Clearing first means each rebuild leaves exactly one line and one TextBlock in
                // the grid.
                PomocnyGrid.Children.Clear();
                Line preskrtnuti;

                if (JeAktivniHlasovat)
                {
                    // X2 and Y2 keep their default 0, so the line runs from the bottom-right
                    // corner to the top-left, here from (100, 60) to (0, 0). An active unit keeps
                    // the line, but hidden, so the grid has the same children in both states.
                    preskrtnuti = new Line()
                    {
                        X1 = this.Width,
                        Y1 = this.Height,
                        Stroke = Brushes.Gray,
                        Visibility = Visibility.Hidden
                    };
                }

                else
                {
                    preskrtnuti = new Line()
                    {
                        X1 = this.Width,
                        Y1 = this.Height,
                        Stroke = Brushes.Gray
                    };
                };

                // Both children share the grid's single cell and later children draw on top, so
                // the line goes in first and the number stays readable over it.
                PomocnyGrid.Children.Add(preskrtnuti);

                TextBlock pomocne = new TextBlock()
                {
                    HorizontalAlignment = HorizontalAlignment.Center,
                    VerticalAlignment = VerticalAlignment.Center,
                    Text = this.CisloJednotky,
                };
                PomocnyGrid.Children.Add(pomocne);
            }
            catch (Exception e)
            {
                ExceptionDispatchInfo.Capture(e).Throw();
            }
        }

        #endregion

        private void NotifyPropertyChanged([CallerMemberName] string propertyName = "") => PropertyChanged?.Invoke(this, new PropertyChangedEventArgs(propertyName));
    }
}
