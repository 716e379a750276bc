/*
 * Shows the units of the meeting as a clickable map grouped by entrance, and lets the user change
 * who votes on a question and how they vote. Assigning KteraOtazka drives a full rebuild: it
 * chooses the available units, clears the grid and lists, collects the represented units, groups
 * all units into Vchod objects by the number parsed from each unit number, lays the entrances out
 * in grid columns, styles their buttons and may show a single-floor warning. A left click cycles a
 * participant's vote and repaints every button that shares that participant. A right click opens a
 * context menu that adds or removes one unit, all units of one participant, or a whole entrance
 * from the question's participants. After each such change the quorum is recalculated through
 * FunkceAplikace and the main window refreshes its available units.
 */
using KnihovnaDatovychTridHlasovaniSVJ;
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Linq;
using System.Reflection;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Documents;
using System.Windows.Input;
using System.Windows.Media;
using System.Windows.Shapes;

namespace HlasovaniSVJ
{
    /// <summary>
    /// Interaction logic for VizualizaceJednotek.xaml
    /// </summary>
    public partial class VizualizaceJednotek : Window
    {
        #region Deklarace

        /// <summary>
        /// Seznam všech jednotek v SVJ
        /// </summary>
        private ObservableCollection<Jednotka> SeznamVsechJednotek = new ObservableCollection<Jednotka>();

        /// <summary>
        /// Seznam jednotek, které jsou zastupované účastníky při usnesení
        /// </summary>
        private ObservableCollection<Jednotka> ZastupovaneJednotkyPriUneseni = new ObservableCollection<Jednotka>();

        /// <summary>
        /// Seznam jednotek, které jsou nezastupované účastníky při usnesení
        /// </summary>
        private ObservableCollection<Jednotka> NezastupovaneJednotkyPriUneseni = new ObservableCollection<Jednotka>();

        /// <summary>
        /// Seznam všech vchodů v budově
        /// </summary>
        private ObservableCollection<Vchod> SeznamVchodu = new ObservableCollection<Vchod>();

        /// <summary>
        /// Jednotky, které mohou hlasovat - zastupované účastníky
        /// </summary>
        private ObservableCollection<Jednotka> DostupneJednotky { get; set; } = new ObservableCollection<Jednotka>();

        /// <summary>
        /// Schůze SVJ, nastavení schůze (odkaz)
        /// </summary>
        private SVJschuze _schuze = null;
        /// <summary>
        /// Public meeting reference; the setter also writes the same object into the static
        /// FunkceAplikace.OdkazNaSchuzi, so code reading that static sees the meeting last assigned
        /// here.
        /// </summary>
        public SVJschuze Schuze
        {
            get => _schuze;
            set
            {
                _schuze = value;
                FunkceAplikace.OdkazNaSchuzi = value;
            }
        }
        /// <summary>
        /// Odkaz na hlavní okno, ke kterému patří
        /// </summary>
        private MainWindow MainWindowHlasovani = null;

        /// <summary>
        /// Počet vchodů v budově
        /// </summary>
        public int PocetVchodu { get; private set; }

        /// <summary>
        /// Vlastní otázka hlasování
        /// </summary>
        private Otazka _kteraOtazka = null;
        /// <summary>
        /// Assigning this property is the only path that rebuilds the map. The steps at the end of
        /// the setter run in a fixed order because each one reads state filled in by the step
        /// before it.
        /// </summary>
        public Otazka KteraOtazka
        {
            get => _kteraOtazka;
            set
            {
                // A null question comes from the constructor used by the settings window. A fresh
                // Otazka is used, and every unit in SeznamVsechJednotek is offered as available,
                // so that list must already be filled.
                if (value is null)  // Jedná se o "vlastní" otázku schůze
                {
                    _kteraOtazka = new Otazka();
                    // The units are appended to the existing DostupneJednotky collection; the
                    // collection object itself is not replaced on this path.
                    foreach (Jednotka jednotka in SeznamVsechJednotek)
                        DostupneJednotky.Add(jednotka);

                    // Pokud se jedná o vlastní otázku schůze, tak "toolBarUsneseni" skryji
                    toolBarUsneseni.Visibility = Visibility.Collapsed;
                }
                else
                {
                    _kteraOtazka = value;
                    // With a real question, this window takes the collection object that the main
                    // window's DostupneJednotky property holds at this moment, instead of building
                    // its own.
                    DostupneJednotky = MainWindowHlasovani.DostupneJednotky;
                }

                // Clearing must run first: the grid and entrance list are rebuilt from scratch on
                // every assignment, so switching questions would otherwise add a second map beside
                // the first.
                ProvestUvodniNastaveniVizualizace();
                // Fills the represented-unit list from the question's participants; VytvoritVchody
                // reads it in the next step.
                RoztrideniJednotek();
                // VytvoritVchody builds the entrance list and sets PocetVchodu; VytvoritMapuVchodu
                // loops over that count, so the order of these two calls matters.
                VytvoritVchody();
                VytvoritMapuVchodu();
                // Styling has to come after the map exists, because it walks the button list owned
                // by each Vchod.
                PridatStyl();
                // Runs last, after every entrance knows its floor count and unit list; any error
                // inside it is only logged.
                UpozorneniNaJednoPodlazi();
            }
        }

        /// <summary>
        /// Která jednotka byla kliknuta
        /// </summary>
        private ButtonJednotka VybraneTlacitko;

        /// <summary>
        /// Která střecha byla kliknuta
        /// </summary>
        private Strecha VybranaStrecha;

        #endregion

        #region Konstruktor

        /// <summary>
        /// Konstruktor (volá se z MainWindowHlasovani)
        /// </summary>
        /// <param name="mainWindowHlasovani"></param>
        public VizualizaceJednotek(MainWindow mainWindowHlasovani)
        {
            try
            {
                // Order matters here: MainWindowHlasovani must be set before the question, because
                // the setter's non-null branch reads MainWindowHlasovani.DostupneJednotky.
                // SeznamVsechJednotek must also be filled before KteraOtazka is assigned.
                InitializeComponent();

                MainWindowHlasovani = mainWindowHlasovani;
                // Goes through the Schuze setter, so the static FunkceAplikace.OdkazNaSchuzi is
                // updated too.
                Schuze = MainWindowHlasovani.Schuze;

                // Nejprve nastavím seznam všech jednotek
                SeznamVsechJednotek = new ObservableCollection<Jednotka>(Schuze.Jednotky);

                // Teprve poté nastavím konkrétní otázku - ovlivní se tím cesta
                KteraOtazka = MainWindowHlasovani.cmbOtazky.SelectedItem as Otazka;

                // Nastavím aktuální otázku do comboboxu
                cmbOtazky.SelectedItem = KteraOtazka;
            }
            catch (Exception ex)
            {
                // Rethrows the caught exception with its original stack trace kept, so the code
                // creating the window sees where construction failed. The same pattern in the
                // helpers below passes errors up to the event handlers, which report them.
                System.Runtime.ExceptionServices.ExceptionDispatchInfo.Capture(ex).Throw();
            }
        }

        /// <summary>
        /// Konstruktor (volá se z okna Nastavení)
        /// </summary>
        public VizualizaceJednotek(BindingListJednotky<Jednotka> jednotky)
        {
            // Constructor used by the settings window. MainWindowHlasovani and Schuze stay null,
            // so right clicks do nothing. The null question makes the map offer every unit and
            // hides toolBarUsneseni.
            try
            {
                InitializeComponent();

                // Nejprve nastavím seznam všech jednotek
                SeznamVsechJednotek = new ObservableCollection<Jednotka>(jednotky);

                // Nastavím konkrétní otázku - ovlivní se tím cesta
                KteraOtazka = null;

                // Nastavím aktuální otázku do comboboxu
                cmbOtazky.SelectedItem = KteraOtazka;

            }
            catch (Exception ex)
            {
                // Rethrows with the original stack trace to the code that created the window.
                System.Runtime.ExceptionServices.ExceptionDispatchInfo.Capture(ex).Throw();
            }
        }

        #endregion

        #region Metody

        /// <summary>
        /// Úvodní nastavení vizualizace - vyčistí se seznamy vchodů a jednotek i mřížka mapy
        /// </summary>
        public void ProvestUvodniNastaveniVizualizace()
        {
            // Resets the state shared by the rebuild steps and forgets the last clicked button,
            // which belonged to the discarded map.
            try
            {
                SeznamVchodu.Clear();
                ZastupovaneJednotkyPriUneseni.Clear();
                NezastupovaneJednotkyPriUneseni.Clear();
                VybraneTlacitko = null;

                // Removes all children and column definitions from the grid; row definitions are
                // left as they are.
                LayoutRoot.Children.Clear();
                LayoutRoot.ColumnDefinitions.Clear();
            }
            catch (Exception ex)
            {
                System.Runtime.ExceptionServices.ExceptionDispatchInfo.Capture(ex).Throw();
            }
        }

        /// <summary>
        /// Seznam zastupovaných účastníků, vytvořím z toho seznam zastupovaných jednotek při otázce
        /// </summary>
        private void RoztrideniJednotek()
        {
            try
            {
                // Flattens the units of every participant of the question into one list.
                // Duplicates are not filtered, so a unit listed under two participants appears
                // twice.
                foreach (Ucastnik ucastnik in KteraOtazka.Ucastnici)
                {
                    foreach (Jednotka jednotka in ucastnik.ZastupovaneJednotky)
                    {
                        ZastupovaneJednotkyPriUneseni.Add(jednotka);
                    }
                }

                // NezastupovaneJednotkyPriUneseni becomes the same collection object as
                // DostupneJednotky, not a filtered copy. VytvoritVchody therefore builds each
                // entrance's second list from the available units.
                NezastupovaneJednotkyPriUneseni = DostupneJednotky;
            }
            catch (Exception ex)
            {
                System.Runtime.ExceptionServices.ExceptionDispatchInfo.Capture(ex).Throw();
            }
        }

        /// <summary>
        /// Seznam všech vchodů (do seznamu vchodů se přidá vchod 1-n)
        /// </summary>
        private void VytvoritVchody()
        {
            try
            {
                // The entrance number of a unit is the text that GetUntilOrEmpty returns for "/"
                // on CisloJednotky, parsed as an int. Text that does not parse, including an empty
                // result, gives -1, so all such units share one entrance numbered -1.
                int CisloVchoduJednotky(Jednotka j) => int.TryParse(j.CisloJednotky.GetUntilOrEmpty("/"), out int result) ? result : -1;

                // Nejprve najdu, jaké čísla mají jednotky před lomítkem
                List<int> cislaVchodu = new List<int>();
                // Collects distinct entrance numbers in the order they are first seen; that order
                // becomes the left-to-right order of entrances on the map. For example, units with
                // numbers 2, 1, 2, 3 give [2, 1, 3].
                foreach (Jednotka jednotka in SeznamVsechJednotek)
                {
                    int cisloVchodu = CisloVchoduJednotky(jednotka);

                    if (!cislaVchodu.Any(a => a == cisloVchodu))
                    {
                        cislaVchodu.Add(cisloVchodu);
                    }
                }

                // Nyní projdu seznam jednotek a dám informace do vchodu
                foreach (int cisloVchodu in cislaVchodu)
                {
                    // For each entrance, three lists are filtered by the same number: represented
                    // units, available units and all units. A unit can appear in both of the first
                    // two lists.
                    ObservableCollection<Jednotka> seznamZastupovanychJednotekVeVchodu = new ObservableCollection<Jednotka>();
                    ObservableCollection<Jednotka> seznamNezastupovanychJednotekVeVchodu = new ObservableCollection<Jednotka>();
                    ObservableCollection<Jednotka> seznamVsechJednotekVeVchodu = new ObservableCollection<Jednotka>();

                    // Projdu, jaké jednotky jsou zastupované
                    foreach (Jednotka jednotka in ZastupovaneJednotkyPriUneseni)
                    {
                        if (CisloVchoduJednotky(jednotka) == cisloVchodu)
                        {
                            seznamZastupovanychJednotekVeVchodu.Add(jednotka);
                        }
                    }

                    // Projdu, jaké jednotky jsou nezastupované
                    foreach (Jednotka jednotka in NezastupovaneJednotkyPriUneseni)
                    {
                        if (CisloVchoduJednotky(jednotka) == cisloVchodu)
                        {
                            seznamNezastupovanychJednotekVeVchodu.Add(jednotka);
                        }
                    }

                    // Projdu seznam všech jednotek ve schůzi (zastupované i nezastupované jednotky)
                    foreach (Jednotka jednotka in SeznamVsechJednotek)
                    {
                        if (CisloVchoduJednotky(jednotka) == cisloVchodu)
                        {
                            seznamVsechJednotekVeVchodu.Add(jednotka);
                        }
                    }
                    // The Vchod receives the question and the three lists. Its map, roof and
                    // button list, which are read later, are properties of this object.
                    SeznamVchodu.Add(new Vchod(cisloVchodu, KteraOtazka, seznamZastupovanychJednotekVeVchodu, seznamNezastupovanychJednotekVeVchodu, seznamVsechJednotekVeVchodu));
                }

                // PocetVchodu equals the number of distinct entrance numbers; VytvoritMapuVchodu
                // depends on it.
                PocetVchodu = SeznamVchodu.Count;
            }
            catch (Exception ex)
            {
                System.Runtime.ExceptionServices.ExceptionDispatchInfo.Capture(ex).Throw();
            }
        }

        /// <summary>
        /// Vytvoří se mapa vchodu
        /// </summary>
        public void VytvoritMapuVchodu()
        {
            try
            {
                // Goes through entrances by index up to PocetVchodu, so VytvoritVchody must have
                // run since the last grid clear.
                for (int i = 0; i < PocetVchodu; i++)
                {
                    Vchod kteryVchod = SeznamVchodu[i];

                    // Vedle sebe vždy dám sloupce pro mezeru
                    LayoutRoot.ColumnDefinitions.Add(new ColumnDefinition());
                    // Each entrance adds a star-width column followed by a fixed 100-pixel gap
                    // column, so n entrances produce 2n columns.
                    LayoutRoot.ColumnDefinitions.Add(new ColumnDefinition() { Width = new GridLength(100), ToolTip = "Mezera" });

                    // Entrance i goes into column 2i; the i == 0 branch also gives 0. With three
                    // entrances they sit in columns 0, 2 and 4, and the gap columns are 1, 3 and
                    // 5.
                    int sloupec = i == 0 ? 0 : i * 2;

                    Grid.SetColumn(kteryVchod, sloupec);
                    // The Vchod's child is set to its own MapaVchodu before the Vchod is added to
                    // the grid.
                    kteryVchod.Child = kteryVchod.MapaVchodu;
                    LayoutRoot.Children.Add(kteryVchod);

                    // The roof goes into the same column as its entrance; no grid row is set for
                    // either element here.
                    Grid.SetColumn(kteryVchod.Strecha, sloupec);
                    LayoutRoot.Children.Add(kteryVchod.Strecha);
                }
            }
            catch (Exception ex)
            {
                System.Runtime.ExceptionServices.ExceptionDispatchInfo.Capture(ex).Throw();
            }
        }

        /// <summary>
        /// Přidám jediný styl tlačítkům
        /// </summary>
        public void PridatStyl()
        {
            try
            {
                // Every unit button in every entrance gets the same "SameBackgroundButton" style.
                // FindResource throws if the key is not found, and the rethrow passes that error
                // on.
                foreach (Vchod vchod in SeznamVchodu)
                {
                    foreach (ButtonJednotka buttonJednotka in vchod.SeznamVsechButtonJednotekVeVchodu)
                    {
                        buttonJednotka.Style = this.FindResource("SameBackgroundButton") as Style;
                    }
                }
            }
            catch (Exception ex)
            {
                System.Runtime.ExceptionServices.ExceptionDispatchInfo.Capture(ex).Throw();
            }
        }

        /// <summary>
        /// Upozornění na to, že jednotky ve vchodu jsou na jednom podlaží (nebo tak se to aspoň má)
        /// </summary>
        private void UpozorneniNaJednoPodlazi()
        {
            try
            {
                // The flag ends true only if every entrance has exactly one floor and more than
                // five units; the first entrance failing either test resets it and stops the loop.
                // With no entrances the loop never runs and no warning appears. For example,
                // entrances with (1 floor, 8 units) and (1, 6) give a warning; (1, 8) and (2, 8)
                // do not.
                bool jednopodlazi = false;

                foreach (Vchod vchod in SeznamVchodu)
                {
                    if (vchod.PocetPodlazi == 1 && vchod.SeznamVsechJednotekVeVchodu.Count > 5)
                    {
                        jednopodlazi = true;
                    }
                    else
                    {
                        jednopodlazi = false;
                        break;
                    }
                }

                if (jednopodlazi)
                {
                    MessageBox.Show("Jednotky se nachází na jednom podlaží.", "Upozornění", MessageBoxButton.OK, MessageBoxImage.Warning);
                }
            }
            catch (Exception ex)
            {
                // Errors are only logged here, unlike the rethrowing helpers, so a failure in this
                // warning does not abort the KteraOtazka setter.
                MainWindow.log.ErrorFormat("Chyba při vytvoření upozornění na jedno podlaží vchodu: ({0})", ex);
            }
        }

        #endregion

        #region Event

        /// <summary>
        /// Při kliknutí na scrollviewer při využití kolečka myši se přibližuje/oddaluje grid
        /// </summary>
        private void PriblizovaniOddalovani(object sender, MouseWheelEventArgs e)
        {
            try
            {
                // Any upward wheel turn (positive Delta) zooms in by 0.1 and any downward turn
                // zooms out by 0.1, whatever the size of the delta.
                GridZooming(e.Delta > 0 ? 0.1 : -0.1);
            }
            catch (Exception ex)
            {
                MainWindow.log.ErrorFormat("Chyba při přibližování/oddalování mapy jednotek: ({0})", ex);
            }
        }

        /// <summary>
        /// Nastavení posuvníku pro přibližování/oddalování gridu v závislosti na hodnotě posuvníku
        /// </summary>
        private void GridZooming(double krok)
        {
            try
            {
                // Rounding to two decimals keeps the step an exact ±0.1.
                krok = Math.Round(krok, 2);
                double hodnotaOddalena = 0.7;
                double hodnotaPriblizena = 4;
                // The step is applied only while both scale factors are within [0.7, 4]; the
                // clamps below then pull the result back into that range. For example, 3.95 + 0.1
                // = 4.05 is reset to 4, and a further zoom-in from 4 gives 4.1, which is clamped
                // to 4 again.
                if (LayoutRoot.LayoutTransform.Value.M11 >= hodnotaOddalena && LayoutRoot.LayoutTransform.Value.M22 >= hodnotaOddalena)
                {
                    if (LayoutRoot.LayoutTransform.Value.M11 <= hodnotaPriblizena && LayoutRoot.LayoutTransform.Value.M22 <= hodnotaPriblizena)
                    {
                        LayoutRoot.LayoutTransform = new ScaleTransform(LayoutRoot.LayoutTransform.Value.M11 + krok, LayoutRoot.LayoutTransform.Value.M22 + krok);
                    }
                }

                // Omezení min a max měřítka
                if (LayoutRoot.LayoutTransform.Value.M11 >= hodnotaPriblizena)
                {
                    // The upper clamp uses the same factor on both axes, so the scale stays
                    // uniform.
                    LayoutRoot.LayoutTransform = new ScaleTransform(hodnotaPriblizena, hodnotaPriblizena);
                }
                if (LayoutRoot.LayoutTransform.Value.M11 <= hodnotaOddalena)
                {
                    // The lower clamp: zooming out from 0.7 gives 0.6, which is reset to 0.7.
                    LayoutRoot.LayoutTransform = new ScaleTransform(hodnotaOddalena, hodnotaOddalena);
                }

                // Setting the slider raises its ValueChanged when the value differs. That handler
                // then sets an equal ScaleTransform, which keeps the slider and the grid in step.
                sliderZooming.Value = LayoutRoot.LayoutTransform.Value.M11;
            }
            catch (Exception ex)
            {
                System.Runtime.ExceptionServices.ExceptionDispatchInfo.Capture(ex).Throw();
            }
        }

        /// <summary>
        /// Změna hodnoty posuvníku
        /// </summary>
        private void sliderZooming_ValueChanged(object sender, RoutedPropertyChangedEventArgs<double> e)
        {
            try
            {
                // Guards against ValueChanged firing before LayoutRoot is assigned, for example
                // while the XAML is still loading.
                if (LayoutRoot == null) return;
                // The slider value becomes a uniform scale on both axes.
                LayoutRoot.LayoutTransform = new ScaleTransform(e.NewValue, e.NewValue);
            }
            catch (Exception ex)
            {
                MainWindow.log.ErrorFormat("Chyba při změně hodnoty posuvníku pro oddalování/přibližování: ({0})", ex);
            }
        }

        /// <summary>
        /// Nastavení, jak hlasuje účastník s více jednotkami
        /// </summary>
        private void Grid_PreviewMouseLeftButtonUp(object sender, MouseButtonEventArgs e)
        {
            try
            {
                // Pokud není kliknuté tlačítko, vracím se
                if (!(e.OriginalSource is ButtonJednotka)) return;

                // Only clicks whose OriginalSource is the ButtonJednotka itself get here. Clicks
                // whose original source is another element, such as a child inside the button, are
                // filtered out above.
                VybraneTlacitko = e.OriginalSource as ButtonJednotka;

                // Otočím stav - hlasuje pro|proti|zdržel se
                JakUcastnikHlasovalClick(VybraneTlacitko);

                // Překreslím všechny jednotky, které mají stejný odkaz na účastníka
                PrebarvitVsechnyButtony(VybraneTlacitko.UcastnikJednotky);
            }
            catch (Exception ex)
            {
                // Errors from the helpers end here: the user sees a message and the exception is
                // logged, and the window stays open.
                MessageBox.Show("Chyba při kliknutí v mapě jednotek.", "Chyba", MessageBoxButton.OK, MessageBoxImage.Error);
                MainWindow.log.ErrorFormat("Chyba při kliknutí v mapě jednotek: ({0})", ex);
            }
        }

        /// <summary>
        /// Překreslí všechny jednotky, když klepnu na jednu kvůli stejnému hlasování
        /// </summary>
        public void PrebarvitVsechnyButtony(Ucastnik ucastnikJednotky)
        {
            try
            {
                foreach (Vchod vchod in SeznamVchodu)
                {
                    foreach (ButtonJednotka button in vchod.SeznamVsechButtonJednotekVeVchodu)
                    {
                        // Buttons are matched by the participant they hold, so one click recolours
                        // every still-voting unit that the participant represents. Buttons that no
                        // longer vote are skipped.
                        if (button.JeAktivniHlasovat && ucastnikJednotky == button.UcastnikJednotky)
                            button.PrebarvitPodleHlasu();
                    }
                }
            }
            catch (Exception ex)
            {
                System.Runtime.ExceptionServices.ExceptionDispatchInfo.Capture(ex).Throw();
            }
        }

        /// <summary>
        /// Při kliknutí zjistím, jak vlastník jednotky hlasoval (proti, pro, zdržel se). <br/>
        /// Podle toho překliknu (pro => proti => zdržel se => pro) atd..
        /// </summary>
        private void JakUcastnikHlasovalClick(ButtonJednotka buttonJednotka)
        {
            try
            {
                // Pokud vlastník posílá plnou moc, tak se nemohou měnit údaje
                if (!buttonJednotka.JeAktivniHlasovat)
                    return;

                // The vote cycles Pro → Proti → ZdrzelSe → Pro; any other value of JakHlasoval is
                // left unchanged. For example, a participant on Proti with three units moves to
                // ZdrzelSe, and PrebarvitVsechnyButtony then recolours all three buttons.
                switch (buttonJednotka.UcastnikJednotky.JakHlasoval)
                {
                    case Ucastnik.Hlasovani.Pro:
                        buttonJednotka.UcastnikJednotky.JakHlasoval = Ucastnik.Hlasovani.Proti;
                        break;
                    case Ucastnik.Hlasovani.Proti:
                        buttonJednotka.UcastnikJednotky.JakHlasoval = Ucastnik.Hlasovani.ZdrzelSe;
                        break;
                    case Ucastnik.Hlasovani.ZdrzelSe:
                        buttonJednotka.UcastnikJednotky.JakHlasoval = Ucastnik.Hlasovani.Pro;
                        break;
                }
            }
            catch (Exception ex)
            {
                System.Runtime.ExceptionServices.ExceptionDispatchInfo.Capture(ex).Throw();
            }
        }

        /// <summary>
        /// Zpřístupnění context menu pro kliknutí pravého tlačítka myši v gridu.<br/>
        /// Je zpřístupněna změna nastavení jednotky - ponechání v hlasování|vyřazení z hlasování
        /// </summary>
        private void Grid_PreviewMouseRightButtonUp(object sender, MouseButtonEventArgs e)
        {
            // Every menu action below calls MainWindowHlasovani.NastavDostupneJednotky. This
            // return means no menu is offered when the window was opened without a main window.
            if (MainWindowHlasovani == null) return;

            try
            {
                // Pokud je kliknuté tlačítko
                if (e.Source is ButtonJednotka)
                {
                    // This handler tests e.Source, whereas the left-click handler tests
                    // OriginalSource. WPF adjusts e.Source, so a click inside a button's template
                    // still counts as a click on the button.
                    VybraneTlacitko = (ButtonJednotka)e.Source;

                    VytvoritContextMenuProButtony(VybraneTlacitko);
                    // The menu is rebuilt on every right click, so its items match the button's
                    // current JeAktivniHlasovat; it is then opened directly through IsOpen.
                    VybraneTlacitko.ContextMenu.IsOpen = true;
                }

                // Pokud je kliknuto na střechu
                else if (e.Source is Polygon)
                {
                    // The roof is cleared first, so if the lookup fails the menu handlers are not
                    // left holding a roof from an earlier click.
                    VybranaStrecha = null;

                    // FindParent walks up from the Polygon to the Strecha that contains it; a
                    // polygon outside any roof ends the handler.
                    Strecha _strecha = FunkceAplikace.FindParent<Strecha>((Polygon)e.Source);
                    if (_strecha == null)
                        return;

                    VybranaStrecha = _strecha;

                    VytvoritContextMenuProStrechy(VybranaStrecha);
                    VybranaStrecha.ContextMenu.IsOpen = true;
                }

                // Pokud je kliknuto na text
                else if (e.Source is Run)
                {
                    VybranaStrecha = null;

                    // A Run is a text element inside a TextBlock, so the TextBlock is found first
                    // to read its whole text.
                    TextBlock _textBlockparent = FunkceAplikace.FindParent<TextBlock>(((Run)e.Source).Parent);

                    // Pokud v textu není žádné číslo, vracím se
                    bool bylyNalezeny = _textBlockparent.Text.Any(char.IsDigit);
                    // Only text that contains at least one digit opens the roof menu; text without
                    // digits is ignored.
                    if (!bylyNalezeny)
                        return;

                    Strecha _strecha = FunkceAplikace.FindParent<Strecha>(_textBlockparent);
                    if (_strecha == null)
                        return;

                    VybranaStrecha = _strecha;

                    VytvoritContextMenuProStrechy(VybranaStrecha);
                    VybranaStrecha.ContextMenu.IsOpen = true;
                }

                // Pokud je kliknuto na střechu
                else if (e.Source is TextBlock)
                {
                    // Same handling as for a Run, but the TextBlock is the source itself, so no
                    // parent lookup is needed before the digit test.
                    VybranaStrecha = null;

                    TextBlock textBlock = (TextBlock)e.Source;

                    // Pokud v textu není žádné číslo, vracím se
                    bool bylyNalezeny = textBlock.Text.Any(char.IsDigit);
                    if (!bylyNalezeny)
                        return;

                    Strecha _strecha = FunkceAplikace.FindParent<Strecha>(textBlock);
                    if (_strecha == null)
                        return;

                    VybranaStrecha = _strecha;

                    VytvoritContextMenuProStrechy(VybranaStrecha);
                    VybranaStrecha.ContextMenu.IsOpen = true;
                }
            }
            catch (Exception ex)
            {
                // Errors are reported to the user and logged; the map stays usable.
                MessageBox.Show("Chyba při kliknutí pravým tlačítkem v mapě jednotek.", "Chyba", MessageBoxButton.OK, MessageBoxImage.Error);
                MainWindow.log.ErrorFormat("Chyba při kliknutí pravým tlačítkem v mapě jednotek: ({0})", ex);
            }
        }

        /// <summary>
        /// Vytvoří se context menu pro tlačítko (jednotku)
        /// </summary>
        private void VytvoritContextMenuProButtony(ButtonJednotka buttonJednotka)
        {
            try
            {
                ContextMenu kontextovaNabidka = new ContextMenu();
                // Lets the menu show even when the button is disabled, which matters for units
                // that are out of the vote.
                ContextMenuService.SetShowOnDisabled(buttonJednotka, true);

                // Jednotka je zastupovaná a chci jí vyřadit z hlasování
                if (buttonJednotka.JeAktivniHlasovat)
                {
                    // Vyřadit jednotku z hlasování
                    MenuItem menuItemVyraditJednotku = new MenuItem() { Name = "menuItemVyraditJednotku", Header = "Vyřadit jednotku z hlasování" };
                    // A voting unit offers two actions: remove this unit alone, or remove every
                    // unit its participant represents.
                    menuItemVyraditJednotku.Click += menuItemVyraditJednotku_Click;

                    // Vyřadit všechny zastupované jednotky účastníka
                    MenuItem menuItemVyraditVsechnyZastupovaneJednotky = new MenuItem() { Name = "menuItemVsechnyZastupovaneJednotky", Header = "Vyřadit všechny zastupované jednotky účastníka z hlasování" };
                    menuItemVyraditVsechnyZastupovaneJednotky.Click += menuItemVyraditVsechnyZastupovaneJednotky_Click;

                    kontextovaNabidka.Items.Add(menuItemVyraditJednotku);
                    kontextovaNabidka.Items.Add(menuItemVyraditVsechnyZastupovaneJednotky);
                }

                // Jednotka nemůže hlasovat a chci jí přidat do hlasování
                else
                {
                    // Zařadit jednotku do hlasování
                    MenuItem menuItemZaraditJednotku = new MenuItem();
                    // A unit that is not voting offers only one action: add it back to the vote.
                    menuItemZaraditJednotku.Name = "menuItemZaraditJednotku";
                    menuItemZaraditJednotku.Header = "Zařadit jednotku do hlasování";
                    menuItemZaraditJednotku.Click += menuItemZaraditJednotku_Click;

                    kontextovaNabidka.Items.Add(menuItemZaraditJednotku);
                }

                // PlacementTarget makes the menu open at the button. Assigning it as the button's
                // ContextMenu lets the right-click handler open it through IsOpen.
                kontextovaNabidka.PlacementTarget = buttonJednotka;
                buttonJednotka.ContextMenu = kontextovaNabidka;
            }
            catch (Exception ex)
            {
                System.Runtime.ExceptionServices.ExceptionDispatchInfo.Capture(ex).Throw();
            }
        }

        /// <summary>
        /// Vytvoří se context menu pro střechu
        /// </summary>
        private void VytvoritContextMenuProStrechy(Strecha strecha)
        {
            try
            {
                ContextMenu kontextovaNabidka = new ContextMenu();
                ContextMenuService.SetShowOnDisabled(strecha, true);

                // The roof's own JeAktivniHlasovat flag, which the two entrance handlers below
                // set, decides whether the roof offers to remove all units or to add them all.
                if (strecha.JeAktivniHlasovat)
                {
                    // Vyřadit všechny jednotky ve vchodu
                    MenuItem menuItemVyraditJednotkyVeVchodu = new MenuItem() { Name = "menuItemVyraditJednotkyVeVchodu", Header = "Vyřadit všechny jednotky ve vchodu z hlasování" };
                    menuItemVyraditJednotkyVeVchodu.Click += menuItemVyraditJednotkyVeVchodu_Click;
                    kontextovaNabidka.Items.Add(menuItemVyraditJednotkyVeVchodu);
                }
                else
                {
                    // Zařadit všechny jednotky ve vchodu do hlasování
                    MenuItem menuItemZaraditJednotkyVeVchodu = new MenuItem() { Name = "menuItemZaraditJednotkyVeVchodu", Header = "Zařadit všechny jednotky ve vchodu do hlasování" };
                    menuItemZaraditJednotkyVeVchodu.Click += menuItemZaraditJednotkyVeVchodu_Click;
                    kontextovaNabidka.Items.Add(menuItemZaraditJednotkyVeVchodu);
                }

                kontextovaNabidka.PlacementTarget = strecha;
                strecha.ContextMenu = kontextovaNabidka;
            }
            catch (Exception ex)
            {
                System.Runtime.ExceptionServices.ExceptionDispatchInfo.Capture(ex).Throw();
            }
        }

        /// <summary>
        /// Vyřazení všech jednotek ve vchodu pro hlasování
        /// </summary>
        private void menuItemVyraditJednotkyVeVchodu_Click(object sender, RoutedEventArgs e)
        {
            try
            {
                // Without a roof chosen by the latest right click there is nothing to act on.
                if (VybranaStrecha == null) return;

                // KeKterymuVchoduPatri links the roof back to the entrance whose buttons are
                // processed.
                Vchod vchod = VybranaStrecha.KeKterymuVchoduPatri;

                foreach (ButtonJednotka buttonJednotkaVeVchodu in vchod.SeznamVsechButtonJednotekVeVchodu)
                {
                    // Pokud hlasuje
                    if (buttonJednotkaVeVchodu.JeAktivniHlasovat)
                    {
                        // Each voting unit is switched off and detached from its participant. If
                        // this is the participant's only unit, the participant leaves the
                        // question; otherwise only this unit is taken from the participant's list.
                        // Example: participant P holds units A and B. For A, the count is 2, so A
                        // is removed from P; for B, the count is now 1, so P leaves the question.
                        buttonJednotkaVeVchodu.JeAktivniHlasovat = false;

                        // Odstranění účastníka hlasování pokud existuje a nezastupuje další jednotky,
                        // jinak mu tuto jednotku pouze odeberu
                        if (buttonJednotkaVeVchodu.UcastnikJednotky.ZastupovaneJednotky.Count == 1)
                            KteraOtazka.Ucastnici.Remove(buttonJednotkaVeVchodu.UcastnikJednotky);
                        else
                            buttonJednotkaVeVchodu.UcastnikJednotky.ZastupovaneJednotky.Remove(buttonJednotkaVeVchodu.KteraJednotka);

                        // The button then gets a new participant that represents only this unit,
                        // ready for a later re-add. This button no longer refers to the old
                        // participant.
                        VytvoreniUcastnika(buttonJednotkaVeVchodu);
                        // Moves the unit from the entrance's represented list to its
                        // non-represented list; the roof tooltip counts these lists.
                        vchod.ZastupovaneJednotkyVeVchodu.Remove(buttonJednotkaVeVchodu.KteraJednotka);
                        vchod.NezastupovaneJednotkyVeVchodu.Add(buttonJednotkaVeVchodu.KteraJednotka);
                    }
                }
                // After the loop the roof is marked as not voting. Quorum, the main window's
                // available units and the tooltip are then refreshed, the same closing sequence
                // used after every change in this window.
                VybranaStrecha.JeAktivniHlasovat = false;

                // Nastavení usnášeníschopnosti u jednotek
                FunkceAplikace.UsnasenischopnostHlasovaniProcenta(KteraOtazka);

                // Aktualizuji nastavení pro jednotky, které hlasují (do 'DostupneJednotky')
                MainWindowHlasovani.NastavDostupneJednotky();

                // Popisek pro střechu
                AktualizaceToolTipStrechy(vchod);
            }
            catch (Exception ex)
            {
                // Failures are shown and logged. Changes made before the failure stay in place.
                MessageBox.Show("Chyba při hromadném vyřazení jednotek z hlasování.", "Chyba", MessageBoxButton.OK, MessageBoxImage.Error);
                MainWindow.log.ErrorFormat("Chyba při hromadném vyřazení jednotek z hlasování: ({0})", ex);
            }
        }

        /// <summary>
        /// Zařazení všech jednotek ve vchodu do hlasování
        /// </summary>
        private void menuItemZaraditJednotkyVeVchodu_Click(object sender, RoutedEventArgs e)
        {
            try
            {
                if (VybranaStrecha == null) return;

                // Uses the entrance of the roof picked by the latest right click.
                Vchod vchod = VybranaStrecha.KeKterymuVchoduPatri;

                foreach (ButtonJednotka buttonJednotkaVeVchodu in vchod.SeznamVsechButtonJednotekVeVchodu)
                {
                    // Pokud nehlasuje a jedná se o jednotku s vlastníkem
                    if (!buttonJednotkaVeVchodu.JeAktivniHlasovat && buttonJednotkaVeVchodu.KteraJednotka.VlastniciJednotky.Count >= 1)
                    {
                        // Only units that are not voting and have at least one owner are added;
                        // units without owners stay out. The participant currently held by the
                        // button is added to the question as it is, with its current vote.
                        buttonJednotkaVeVchodu.JeAktivniHlasovat = true;

                        // Přidání účastníka do hlasování
                        KteraOtazka.Ucastnici.Add(buttonJednotkaVeVchodu.UcastnikJednotky);

                        // The unit moves back from the non-represented list to the represented
                        // list of its entrance.
                        vchod.ZastupovaneJednotkyVeVchodu.Add(buttonJednotkaVeVchodu.KteraJednotka);
                        vchod.NezastupovaneJednotkyVeVchodu.Remove(buttonJednotkaVeVchodu.KteraJednotka);
                    }
                }
                // Marks the roof as voting, so its next menu offers removal.
                VybranaStrecha.JeAktivniHlasovat = true;

                // Nastavení usnášeníschopnosti u jednotek
                FunkceAplikace.UsnasenischopnostHlasovaniProcenta(KteraOtazka);

                // Aktualizuji nastavení pro jednotky, které hlasují (do 'DostupneJednotky')
                MainWindowHlasovani.NastavDostupneJednotky();

                // Popisek pro střechu
                AktualizaceToolTipStrechy(vchod);
            }
            catch (Exception ex)
            {
                MessageBox.Show("Chyba při hromadném zařazení jednotek do hlasování.", "Chyba", MessageBoxButton.OK, MessageBoxImage.Error);
                MainWindow.log.ErrorFormat("Chyba při hromadném zařazení jednotek do hlasování: ({0})", ex);
            }
        }

        /// <summary>
        /// Vyřazení zastupované jednotky z hlasování
        /// </summary>
        private void menuItemVyraditJednotku_Click(object sender, RoutedEventArgs e)
        {
            try
            {
                // Removes the clicked unit from the vote, using the same detaching rule as the
                // entrance-wide removal. Example: if the participant represents two units,
                // removing one leaves the participant voting with the other.
                VybraneTlacitko.JeAktivniHlasovat = false;

                // Pokud je jednotka jediná, kterou účastník zastupuje, tak účastníka z hlasování odeberu
                if (VybraneTlacitko.UcastnikJednotky.ZastupovaneJednotky.Count == 1)
                {
                    KteraOtazka.Ucastnici.Remove(VybraneTlacitko.UcastnikJednotky);
                }

                // Jinak účastník ještě některé jednotky zastupuje, proto tuto jednotku pouze odeberu z něj
                else
                {
                    VybraneTlacitko.UcastnikJednotky.ZastupovaneJednotky.Remove(VybraneTlacitko.KteraJednotka);
                }
                // VytvoreniUcastnika reads VlastniciJednotky[0], so a unit without owners throws
                // here and the catch below reports it.
                VytvoreniUcastnika(VybraneTlacitko);

                // VeKterymVchode is the button's own entrance, so only that entrance's lists and
                // roof tooltip change.
                VybraneTlacitko.VeKterymVchode.ZastupovaneJednotkyVeVchodu.Remove(VybraneTlacitko.KteraJednotka);
                VybraneTlacitko.VeKterymVchode.NezastupovaneJednotkyVeVchodu.Add(VybraneTlacitko.KteraJednotka);

                // Nastavení usnášeníschopnosti u jednotek
                FunkceAplikace.UsnasenischopnostHlasovaniProcenta(KteraOtazka);

                // Aktualizuji nastavení pro jednotky, které hlasují (do 'DostupneJednotky')
                MainWindowHlasovani.NastavDostupneJednotky();

                // Popisek pro střechu
                AktualizaceToolTipStrechy(VybraneTlacitko.VeKterymVchode);
            }
            catch (Exception ex)
            {
                // Failures are shown and logged. Changes made before the failure stay in place.
                MessageBox.Show("Chyba při vyřazení zastupované jednotky z hlasování.", "Chyba", MessageBoxButton.OK, MessageBoxImage.Error);
                MainWindow.log.ErrorFormat("Chyba při vyřazení zastupované jednotky z hlasování: ({0})", ex);
            }
        }

        /// <summary>
        /// Vyřazení všech zastupovaných jednotek z hlasování
        /// </summary>
        private void menuItemVyraditVsechnyZastupovaneJednotky_Click(object sender, RoutedEventArgs e)
        {
            try
            {
                // The participant is captured before the loop because the clicked button is itself
                // among the matches. Once VytvoreniUcastnika replaces its UcastnikJednotky,
                // reading VybraneTlacitko again would no longer match the other units.
                Ucastnik ucastnikJednotky = VybraneTlacitko.UcastnikJednotky;
                foreach (Vchod vchod in SeznamVchodu)
                {
                    foreach (ButtonJednotka buttonJednotkaVeVchodu in vchod.SeznamVsechButtonJednotekVeVchodu)
                    {
                        // Matching does not check JeAktivniHlasovat: every button holding this
                        // participant is switched off and given its own new participant.
                        if (ucastnikJednotky == buttonJednotkaVeVchodu.UcastnikJednotky)
                        {
                            buttonJednotkaVeVchodu.JeAktivniHlasovat = false;
                            VytvoreniUcastnika(buttonJednotkaVeVchodu);
                            vchod.ZastupovaneJednotkyVeVchodu.Remove(buttonJednotkaVeVchodu.KteraJednotka);
                            vchod.NezastupovaneJednotkyVeVchodu.Add(buttonJednotkaVeVchodu.KteraJednotka);
                        }
                    }
                    // The tooltip is refreshed for every entrance, including entrances with no
                    // matching unit.
                    AktualizaceToolTipStrechy(vchod);
                }
                // The participant leaves the question once, after all of its units have been
                // detached.
                KteraOtazka.Ucastnici.Remove(ucastnikJednotky);

                // Nastavení usnášeníschopnosti u jednotek
                FunkceAplikace.UsnasenischopnostHlasovaniProcenta(KteraOtazka);

                // Aktualizuji nastavení pro jednotky, které hlasují (do 'DostupneJednotky')
                MainWindowHlasovani.NastavDostupneJednotky();
            }
            catch (Exception ex)
            {
                // Failures are shown and logged. Changes made before the failure stay in place.
                MessageBox.Show("Chyba při hromadném vyřazení zastupovaných jednotek z hlasování.", "Chyba", MessageBoxButton.OK, MessageBoxImage.Error);
                MainWindow.log.ErrorFormat("Chyba při hromadném vyřazení zastupovaných jednotek z hlasování: ({0})", ex);
            }
        }

        /// <summary>
        /// Zařazení jednotky do hlasování
        /// </summary>
        private void menuItemZaraditJednotku_Click(object sender, RoutedEventArgs e)
        {
            try
            {
                // Adding a single unit back also resets its participant's vote to Pro, then adds
                // that participant to the question.
                VybraneTlacitko.JeAktivniHlasovat = true;
                VybraneTlacitko.UcastnikJednotky.JakHlasoval = Ucastnik.Hlasovani.Pro;
                KteraOtazka.Ucastnici.Add(VybraneTlacitko.UcastnikJednotky);

                // Moves the unit back to the represented list of its entrance.
                VybraneTlacitko.VeKterymVchode.ZastupovaneJednotkyVeVchodu.Add(VybraneTlacitko.KteraJednotka);
                VybraneTlacitko.VeKterymVchode.NezastupovaneJednotkyVeVchodu.Remove(VybraneTlacitko.KteraJednotka);

                // Nastavení usnášeníschopnosti u jednotek
                FunkceAplikace.UsnasenischopnostHlasovaniProcenta(KteraOtazka);

                // Aktualizuji nastavení pro jednotky, které hlasují (do 'DostupneJednotky')
                MainWindowHlasovani.NastavDostupneJednotky();

                // Popisek pro střechu
                AktualizaceToolTipStrechy(VybraneTlacitko.VeKterymVchode);
            }
            catch (Exception ex)
            {
                // Failures are shown and logged. Changes made before the failure stay in place.
                MessageBox.Show("Chyba při zařazení jednotky do hlasování.", "Chyba", MessageBoxButton.OK, MessageBoxImage.Error);
                MainWindow.log.ErrorFormat("Chyba při zařazení jednotky do hlasování: ({0})", ex);
            }
        }

        /// <summary>
        /// Vytvoření účastníka s novými parametry
        /// </summary>
        private void VytvoreniUcastnika(ButtonJednotka proKterouJednotku)
        {
            try
            {
                // Builds a participant that represents only this unit, taking Jmeno and Bydliste
                // from the first owner in VlastniciJednotky. An empty owner list throws here, and
                // the rethrow passes the error to the calling handler.
                Ucastnik vlastník = new Ucastnik();
                vlastník.Jmeno = proKterouJednotku.KteraJednotka.VlastniciJednotky[0].Jmeno;
                vlastník.Bydliste = proKterouJednotku.KteraJednotka.VlastniciJednotky[0].Bydliste;
                vlastník.ZastupovaneJednotky.Add(proKterouJednotku.KteraJednotka);
                // Replaces the button's participant. Other buttons that held the old participant
                // are not changed by this call.
                proKterouJednotku.UcastnikJednotky = vlastník;
            }
            catch (Exception ex)
            {
                System.Runtime.ExceptionServices.ExceptionDispatchInfo.Capture(ex).Throw();
            }
        }

        /// <summary>
        /// Select comboboxu pro usnesení
        /// </summary>
        private void Otazky_SelectionChanged(object sender, SelectionChangedEventArgs e)
        {
            try
            {
                int index = cmbOtazky.SelectedIndex;
                // Skips the event raised when the constructor puts the current question into the
                // combobox, and the one raised when the selection is cleared (index -1).
                if (cmbOtazky.SelectedItem == KteraOtazka || index < 0) return;

                // The same index is applied to the main window's combobox and to Schuze.Otazky, so
                // this relies on both lists having the same order.
                MainWindowHlasovani.cmbOtazky.SelectedIndex = index;
                // Assigning KteraOtazka rebuilds the whole map for the newly selected question.
                KteraOtazka = Schuze.Otazky[index];

                // Nastavení usnášeníschopnosti u jednotek
                FunkceAplikace.UsnasenischopnostHlasovaniProcenta(KteraOtazka);
            }
            catch (Exception ex)
            {
                MessageBox.Show("Chyba při výběru usnesení.", "Chyba", MessageBoxButton.OK, MessageBoxImage.Error);
                MainWindow.log.ErrorFormat("Chyba při výběru usnesení: ({0})", ex);
            }
        }

        /// <summary>
        /// Aktualizuje se popisek pro střechu
        /// </summary>
        private void AktualizaceToolTipStrechy(Vchod veKterymVchodu)
        {
            try
            {
                // Builds a three-line tooltip: total, represented and non-represented units of the
                // entrance, read from the entrance's current lists.
                System.Text.StringBuilder sb = new System.Text.StringBuilder();
                sb.AppendLine("Celkový počet jednotek ve vchodu: " + veKterymVchodu.SeznamVsechJednotekVeVchodu.Count);
                sb.AppendLine("Počet zastupovaných jednotek ve vchodu: " + veKterymVchodu.ZastupovaneJednotkyVeVchodu.Count);
                sb.AppendLine("Počet nezastupovaných jednotek ve vchodu: " + veKterymVchodu.NezastupovaneJednotkyVeVchodu.Count);
                // The StringBuilder object itself becomes the tooltip; WPF shows its ToString
                // text.
                veKterymVchodu.Strecha.ToolTip = sb;
            }
            catch (Exception ex)
            {
                MessageBox.Show("Chyba při vytváření popisu pro střechy.", "Chyba", MessageBoxButton.OK, MessageBoxImage.Error);
                MainWindow.log.ErrorFormat("Chyba při vytváření popisu pro střechy: ({0})", ex);
            }
        }

        /// <summary>
        /// Button pro legendu
        /// </summary>
        private void buttonLgenda_Click(object sender, RoutedEventArgs e)
        {
            // The legend image path is built from the folder of the executing assembly, not the
            // working directory, and passed to Process.Start; a missing file or failed start is
            // shown and logged.
            try
            {
                // Otevření obrázku v programu
                System.Diagnostics.Process.Start(System.IO.Path.GetDirectoryName(Assembly.GetExecutingAssembly().Location) + @"\priklad\LegendaMapyJednotek.png");
            }
            catch (Exception ex)
            {
                MessageBox.Show("Chyba při otevření legendy pro mapu jednotek.", "Chyba", MessageBoxButton.OK, MessageBoxImage.Error);
                MainWindow.log.ErrorFormat("Chyba při otevření legendy pro mapu jednotek: ({0})", ex);
            }
        }
        #endregion
    }
}
