/*
 * Runs the main voting window: it loads licences, checks for a newer release and manages two
 * meetings, SchuzeJednotek and SchuzeVyboru, one of which is the current Schuze bound through
 * DataContext. The constructor configures logging, ticks rbVybor or rbJednotky from a saved
 * setting, fills the licence combo box and then runs the update check. The update check posts the
 * licence IDs, so licences must be loaded first. ProvedUvodniNastaveni creates a fresh meeting,
 * publishes it through the Schuze setter and rebuilds the available-unit grid and program tree
 * from it. A background timer saves both meetings periodically, and the Per Rollam and
 * replacement-meeting check boxes block each other.
 */
using Microsoft.Win32;
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.IO;
using System.Linq;
using System.Printing;
using System.Reflection;
using System.Threading.Tasks;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Data;
using System.Windows.Documents;
using System.Windows.Input;
using System.Windows.Threading;
using System.Xml;
using System.Net.Http;
using KnihovnaDatovychTridHlasovaniSVJ;
using log4net;
using System.ComponentModel;
using System.Windows.Controls.Primitives;
using System.Runtime.ExceptionServices;
using QLicense;
using Licence;
using GenCode128;
using System.Security.Authentication;
using System.Net.NetworkInformation;

namespace HlasovaniSVJ
{
    public partial class MainWindow : Window
    {
        /// <summary>
        /// Backing field for the current meeting; assign through Schuze so the shared reference in
        /// FunkceAplikace stays in step.
        /// </summary>
        private SVJschuze _schuze;

        public SVJschuze Schuze
        {
            get { return _schuze; }
            // Every assignment also replaces FunkceAplikace.OdkazNaSchuzi, so code elsewhere that
            // reads that static reference sees the new meeting.
            set
            {
                _schuze = value;
                FunkceAplikace.OdkazNaSchuzi = value;
            }
        }

        /// <summary>
        /// The two slots below hold one meeting per voting mode; ProvedUvodniNastaveni fills
        /// whichever is empty, and the autosave writes both.
        /// </summary>
        private SVJschuze _schuzeJednotek;
        public SVJschuze SchuzeJednotek
        {
            get { return _schuzeJednotek; }
            set { _schuzeJednotek = value; }
        }

        private SVJschuze _schuzeVyboru;
        public SVJschuze SchuzeVyboru
        {
            get { return _schuzeVyboru; }
            set { _schuzeVyboru = value; }
        }

        /// <summary>
        /// Decides which slot, SchuzeJednotek or SchuzeVyboru, a newly created meeting is stored in
        /// by ProvedUvodniNastaveni.
        /// </summary>
        public bool JeHlasovaniVyboru = false;
        public string filtrVlastnikJednotky { get; set; } 
        /// <summary>
        /// Replaced with a new collection on every NastavDostupneJednotky call, so the grid must be
        /// rebound each time rather than relying on the old instance.
        /// </summary>
        public ObservableCollection<Jednotka> DostupneJednotky;
        public int MaxPocetJednotek { get; set; }
        /// <summary>
        /// Source of the random KodSchuze values given to each newly created meeting.
        /// </summary>
        public Nahodne_cislo GeneratorCisel = new Nahodne_cislo();
        public ObservableCollection<LicenceSVJ> SeznamLicenci = new ObservableCollection<LicenceSVJ>();
        /// <summary>
        /// Rebuilt as a new collection by DejProgramUsneseni, which rebinds trvProgram to it.
        /// </summary>
        public ObservableCollection<ProgramSchuzeVcetneUsneseni> ProgramUsneseni = new ObservableCollection<ProgramSchuzeVcetneUsneseni>();
        /// <summary>
        /// This DispatcherTimer constructor starts the timer at once, during field initialisation,
        /// and runs the static AutomatickeUkladani callback on the UI dispatcher at each interval.
        /// </summary>
        readonly DispatcherTimer autosaveTimer = new DispatcherTimer(TimeSpan.FromMinutes(AutomatickeUlozeniMinuty), DispatcherPriority.Background, AutomatickeUkladani, Application.Current.Dispatcher);
        /// <summary>
        /// One logger for the whole window, named after the declaring type; log4net is configured
        /// at the start of the constructor.
        /// </summary>
        public static readonly ILog log = LogManager.GetLogger(System.Reflection.MethodBase.GetCurrentMethod().DeclaringType);
        private Ucastnik vybrany_ucastnik;
        ProgressWindow progressWindow;
        BackgroundWorker backgroundWorker;
        /// <summary>
        /// A single shared client for all update posts, kept static so repeated checks reuse it.
        /// </summary>
        private static readonly HttpClient httpClient = new HttpClient();

        public MainWindow()
        {
            // Configure log4net from the application config before any code in the constructor can
            // log.
            log4net.Config.XmlConfigurator.Configure();
            InitializeComponent();
            Version verze = Assembly.GetExecutingAssembly().GetName().Version;
            Title += " " + verze.ToString(verze.Revision == 0 ? 3 : 4);
            // obnov hlasování podle rolí (vytvoří schůzi, kterou pak NactiLicence pojmenuje)
            if ((bool)Properties.Settings.Default["PosledneOtevrenyVybor"]) rbVybor.IsChecked = true;
            else rbJednotky.IsChecked = true;

            // Must run after the radio button has produced Schuze, because it writes the selected
            // licence name into Schuze.NazevSVJ.
            NactiLicence();
            // Runs after NactiLicence because the usage post sends the IDs of the loaded licences.
            Check4Updates();            

            // pokud je pouze Demo licence, skryj možnost výběru licencí
            if (SeznamLicenci.Count < 2)
                buttonVyhledacLicenci.Visibility = System.Windows.Visibility.Collapsed;

            // umožni vypnutí řazení
            GridDostupneJednotkyUcastniku.Sorting += SortHandler;
            // All three grids share one sorting handler.
            GridJednotkyUcastniku.Sorting += SortHandler;
            GridUcastnici.Sorting += SortHandler;

            // Registered last, so it catches unhandled exceptions from anywhere in the process
            // after the window is set up.
            AppDomain.CurrentDomain.UnhandledException += CurrentDomain_UnhandledException;
        }

        private void Window_KeyUp(object sender, KeyEventArgs e)
        {
            // Modifiers must equal Control exactly, so Ctrl+Shift+E or Ctrl+Alt+E does not trigger
            // the edit.
            if (Keyboard.Modifiers == ModifierKeys.Control && e.Key == Key.E)
            {
                EditovatTextControl();
                // Marks the key as handled so the shortcut is not processed further.
                e.Handled = true;
            }
        }

        /// <summary>
        /// Logs the exception and writes its stack trace to the Windows Application event log; an
        /// AppDomain handler can only record the failure, not stop the process from terminating.
        /// </summary>
        private static void CurrentDomain_UnhandledException(object sender, UnhandledExceptionEventArgs ex)
        {
            Exception e = ex.ExceptionObject as Exception;
            log.ErrorFormat("Neznámá výjimka: ({0})", e);
            if (e.StackTrace != null)
                System.Diagnostics.EventLog.WriteEntry("Application", e.StackTrace, System.Diagnostics.EventLogEntryType.Error);
        }

        // zkontroluje aktualizaci na serveru
        private void Check4Updates()
        {
            // Any failure here, including network or XML errors, is only logged, so startup
            // continues without the update menu.
            try
            {
                // Skips the check entirely when no network interface is up.
                if (!NetworkInterface.GetIsNetworkAvailable())
                    return;

                // zajistí navázání šifrovaného spojení s webem
                System.Net.ServicePointManager.SecurityProtocol |= System.Net.SecurityProtocolType.Tls11 | System.Net.SecurityProtocolType.Tls12;

                XmlDocument xmlVersion = new XmlDocument();
                xmlVersion.Load("https://vendor.example/files/hlasovanisvj.xml");
                // TryParse leaves a part at 0 when its node text is not a number, so a malformed
                // entry compares as an older server version.
                int.TryParse(xmlVersion.SelectSingleNode("//currentVersion/major").InnerText, out int majorUpdVersion);
                int.TryParse(xmlVersion.SelectSingleNode("//currentVersion/minor").InnerText, out int minorUpdVersion);
                int.TryParse(xmlVersion.SelectSingleNode("//currentVersion/build").InnerText, out int buildUpdVersion);

                // The local version comes from the file version of the executable, not the
                // assembly version shown in the title.
                string appPath = Assembly.GetExecutingAssembly().Location;
                System.Diagnostics.FileVersionInfo appversion = System.Diagnostics.FileVersionInfo.GetVersionInfo(appPath);
                int majorAppVersion = appversion.FileMajorPart;
                int minorAppVersion = appversion.FileMinorPart;
                int buildAppVersion = appversion.FileBuildPart;

                Version localVersion = new Version(majorAppVersion, minorAppVersion, buildAppVersion);
                Version serverVersion = new Version(majorUpdVersion, minorUpdVersion, buildUpdVersion);

                // odešli data
                HttpPost(localVersion, serverVersion);

                // Version.CompareTo yields -1, 0 or 1, which the cases map directly; only an older
                // local build changes the UI.
                switch (localVersion.CompareTo(serverVersion))
                {
                    case 0: //the versions are equal
                        break;
                    case -1: //localVersion is older
                        // Example: local 1.4.2 against server 1.5.0 gives -1, so a bold menu item
                        // is appended to hlavniMenu to open the update dialog.
                        System.Windows.Controls.MenuItem aktuMenu = new System.Windows.Controls.MenuItem();
                        aktuMenu.Header = "K dispozici je nová verze programu!";
                        aktuMenu.FontWeight = FontWeights.Bold;
                        aktuMenu.Click += AktuMenu_Click;
                        hlavniMenu.Items.Add(aktuMenu);
                        break;
                    case 1: //localVersion is newer
                        break;
                }
            }
            catch (Exception ex) { log.ErrorFormat("Chyba při zkontrolování aktualizace: ({0})", ex); }
        }

        // odeslání dotazu na server
        private async Task HttpPost(Version appVersion, Version updVersion)
        {
            try
            {
                // The machine UID and the comma-joined ICSVJ values of every loaded licence are
                // sent with both versions.
                string uid = LicenseHandler.GenerateUID("Hlasování SVJ");
                string icsvj = string.Join(",", SeznamLicenci.Select(a => (a.ICSVJ)));

                // The JSON body is built by string concatenation, so the values are inserted
                // without escaping.
                var content = new StringContent("{ \"appversion\": \"" + appVersion.ToString() + "\", \"updversion\": \"" + updVersion.ToString() + "\", \"uid\": \"" + uid + "\", \"icsvj\": \"" + icsvj + "\" }", System.Text.Encoding.UTF8, "application/json");
                // With a debugger attached the data goes to a local endpoint, otherwise to the
                // public site; in both cases the response is ignored.
                if (System.Diagnostics.Debugger.IsAttached)
                {
                    log.Info("Navazování s localhostem...");
                    var response = await httpClient.PostAsync("https://localhost:44363/api/hlasovani", content);
                    log.Info("Navázáno s localhostem");
                }
                else
                {
                    log.Info("Navazování s webem...");
                    var response = await httpClient.PostAsync("https://www.vendor.example/api/hlasovani", content);
                    log.Info("Navázáno s webem");
                }
            }
            catch (Exception ex) { log.ErrorFormat("Chyba při navázání spojení se serverem: ({0})", ex); }
            finally
            {
                // Runs after success or failure and cancels any request still pending on the
                // shared client.
                httpClient.CancelPendingRequests();
            }
        }

        private void AktuMenu_Click(object sender, RoutedEventArgs e)
        {
            try
            {
                // Opened modally and owned by this window, so it stays on top and blocks the main
                // window until closed.
                Window window = new Aktualizace()
                {
                    Owner = this
                };

                window.ShowDialog();
            }
            catch (Exception ex)
            {
                MessageBox.Show("Chyba při otevření aktualizace programu.", "Chyba", MessageBoxButton.OK, MessageBoxImage.Error);
                log.ErrorFormat("Chyba při otevření aktualizace programu: ({0})", ex);
            }
        }

        // nacteni dat
        private void NactiLicence()
        {
            // Any failure, including a missing certificate resource, a non-numeric unit limit or a
            // null Schuze, aborts loading with a message box and a log entry.
            try
            {
                // Zajisteni vstupnich parametru
                string aplikacniAdresar = Path.GetDirectoryName(Assembly.GetExecutingAssembly().Location);
                string nazevSouboruLicence = string.Empty;

                string adresarZeSouboremLicenci = aplikacniAdresar + "\\Licence\\";
                // Creates the Licence folder next to the executable if it is missing, so the
                // search below never fails for lack of a folder.
                Directory.CreateDirectory(adresarZeSouboremLicenci);

                // seznam licencí ve složce \Licence s koncovkou .lic
                DirectoryInfo info = new DirectoryInfo(adresarZeSouboremLicenci);
                // Matches files named license*.lic in the folder and all its subfolders.
                FileInfo[] soubory = info.GetFiles("license*.lic", SearchOption.AllDirectories);

                MyLicense dataZLicence = null;
                const string nazevLicencnihoSouboru = "HlasovaniSVJ.LicenseVerify.cer";

                // Nacteni ulozeneho verifikacniho certifikatu
                byte[] cert_pub;
                Assembly ass = Assembly.GetExecutingAssembly();
                using (var stream = new MemoryStream())
                {
                    // The public certificate used to verify licence signatures is an embedded
                    // resource of this assembly.
                    ass.GetManifestResourceStream(nazevLicencnihoSouboru).CopyTo(stream);
                    cert_pub = stream.ToArray();
                }

                // inicializace vstupních hodnot
                //Nahrani XML hodnot
                foreach (FileInfo fi in soubory)
                {
                    LicenseStatus status = LicenseStatus.Undefined;
                    string licenseErrorMessage = string.Empty;
                    nazevSouboruLicence = adresarZeSouboremLicenci + fi.Name;

                    if (File.Exists(nazevSouboruLicence))
                    {
                        // Each file is checked against the embedded certificate; status reports
                        // whether it verified.
                        dataZLicence = (MyLicense)LicenseHandler.ParseLicenseFromBASE64String(typeof(MyLicense), File.ReadAllText(nazevSouboruLicence), cert_pub, out status, out licenseErrorMessage);

                        // Only licences that verify are listed; other statuses are skipped without
                        // a message.
                        if (status == LicenseStatus.Licensed) //=1
                        {
                            SeznamLicenci.Add(new LicenceSVJ()
                            {
                                NazevSVJ = dataZLicence.NazevSVJ,
                                ICSVJ = dataZLicence.ICSVJ,
                                MaxPocetJednotek = Int32.Parse(dataZLicence.MaximalniPocetJednotek)
                            });
                        }
                    }
                }

                // With no valid licence, a single demo entry limited to 5 units is used, so the
                // list is never empty.
                if (SeznamLicenci.Count == 0)
                {
                    SeznamLicenci.Add(new LicenceSVJ()
                    {
                        NazevSVJ = "DEMO SVJ do 5 jednotek",
                        ICSVJ = "1234567890",
                        MaxPocetJednotek = 5
                    });
                }
                
                cmbNazevSVJ.ItemsSource = SeznamLicenci;
                cmbNazevSVJ.DisplayMemberPath = "NazevSVJ";
                cmbNazevSVJ.SelectedValuePath = "NazevSVJ";
                // Selects the first licence and copies its name into the current meeting; with
                // this count below 2 the constructor hides the licence picker.
                cmbNazevSVJ.SelectedIndex = 0;
                Schuze.NazevSVJ = cmbNazevSVJ.SelectedValue.ToString();
            }
            catch (Exception ex)
            {
                MessageBox.Show("Chyba při načtení licencí.", "Chyba", MessageBoxButton.OK, MessageBoxImage.Error);
                log.ErrorFormat("Chyba při načtení licencí: ({0})", ex);
            }
        }

        // provede nastavení po startu a nastavuje filtry, hodnoty atd pro objekty v aplikaci
        private void ProvedUvodniNastaveni()
        {
            // Any exception is rethrown to the caller with its original stack trace.
            try
            {
                // Clears the shared reference before the new meeting is assigned through the
                // Schuze setter.
                FunkceAplikace.OdkazNaSchuzi = null;

                Schuze = new SVJschuze();
                Schuze.KodSchuze = GeneratorCisel.VratNahodneCislo();
                // The meeting is new, so the available units and program tree are rebuilt from it
                // rather than from the previous meeting.
                NastavDostupneJednotky();
                GridDostupneJednotkyUcastniku.ItemsSource = DostupneJednotky;
                DejProgramUsneseni();
                GridUcastnici.ItemsSource = null;
                // Clearing the owner filter means the next NastavDostupneJednotky call shows every
                // available unit.
                filtrVlastnikJednotky = "";

                // The new meeting fills the slot for the current voting mode only when that slot
                // is still empty; an existing meeting in that slot is kept.
                if (SchuzeJednotek == null && !JeHlasovaniVyboru) SchuzeJednotek = Schuze;
                if (SchuzeVyboru == null && JeHlasovaniVyboru) SchuzeVyboru = Schuze;

                // After these checks both slots always hold a meeting, each with its own random
                // code, so the autosave always has two meetings to write.
                if (SchuzeVyboru == null)
                {
                    SchuzeVyboru = new SVJschuze();
                    SchuzeVyboru.KodSchuze = GeneratorCisel.VratNahodneCislo();
                }
                
                if (SchuzeJednotek == null)
                {
                    SchuzeJednotek = new SVJschuze();
                    SchuzeJednotek.KodSchuze = GeneratorCisel.VratNahodneCislo();
                }

                // Window bindings now resolve against the new current meeting.
                DataContext = Schuze;
            }
            catch (Exception ex)
            {
                ExceptionDispatchInfo.Capture(ex).Throw();
            }
        }

        //kód na vygenerování programu vč. usnesení
        private void DejProgramUsneseni()
        {
            // Errors are only logged, leaving the tree with whatever it showed before.
            try
            {
                ProgramUsneseni = new ObservableCollection<ProgramSchuzeVcetneUsneseni>();
                bool neexistujeProgram = false;
                List<Otazka> listVybranychOtazek = new List<Otazka>();

                // Questions with an empty program ID are gathered into one group.
                foreach (Otazka o in Schuze.Otazky)
                {
                    //najdi všechny otázky, které nemají nastavený správný bod programu
                    if (o.IdBoduProgramu == Guid.Empty)
                    {
                        listVybranychOtazek.Add(o);
                        neexistujeProgram = true;
                    }
                }

                //pokud existují nějaké otázky bez odpovídajícího bodu programu, přidej je tam
                if (neexistujeProgram) ProgramUsneseni.Add(new ProgramSchuzeVcetneUsneseni() { TextProgramu = "Nezařazeno", NazevProgramu = "Nezařazeno", otazky = listVybranychOtazek });

                //proiteruj všechny body programu
                foreach (BodProgramuSchuze b in Schuze.ProgramSchuze)
                {
                    List<Otazka> listOtazek = new List<Otazka>();

                    //prohledej všechny otázky a najdi jejich body programu
                    foreach (Otazka otazka in Schuze.Otazky)
                    {
                        //přidej do tohohle bodu programu ty otázky, jejichž IdProgramu se shoduje
                        if (otazka.IdBoduProgramu == b.IdProgramu) listOtazek.Add(otazka);
                    }
                    
                    // Example: questions Q1 with an empty ID and Q2 and Q3 pointing to point A
                    // give two entries, "Nezařazeno" with Q1, then A with Q2 and Q3.
                    ProgramUsneseni.Add(new ProgramSchuzeVcetneUsneseni() { TextProgramu = b.TextProgramu, NazevProgramu = b.NazevProgramu, BodProgramu = b.BodProgramu, otazky = listOtazek });
                }

                trvProgram.ItemsSource = ProgramUsneseni;
            }
            catch (Exception ex) { log.ErrorFormat("Chyba ve funkci DejProgramUsneseni(): ({0})", ex); }
        }

        //nastavení dostupných jednotek pro kontrolu
        public void NastavDostupneJednotky()
        {
            // Exceptions are rethrown to the caller with their original stack trace.
            try
            {
                DostupneJednotky = new ObservableCollection<Jednotka>();
                
                //pokud není vybrána žádná otázka, dostupných jednotek je 0
                if (cmbOtazky.SelectedIndex < 0 || Schuze.Otazky.Count == 0) 
                {
                    GridDostupneJednotkyUcastniku.ItemsSource = DostupneJednotky;
                    return;
                }

                // pokud je vybraná otázka > otázek v cmb, reset
                if (cmbOtazky.SelectedIndex >= Schuze.Otazky.Count) cmbOtazky.SelectedIndex = 0;

                // zapamatuj řazení neomezených jednotek
                var sortCisloJednotky = ((DataGridColumn)GridDostupneJednotkyUcastniku.FindName("DostupneJednotkyCisloJednotky")).SortDirection;
                var sortVlastnik = ((DataGridColumn)GridDostupneJednotkyUcastniku.FindName("DostupneJednotkyVlastnikJednotky")).SortDirection;
                
                //pokud existuji jednotky, naplň je do DostupneJednotky
                foreach (Jednotka j in Schuze.Jednotky)
                {
                    DostupneJednotky.Add(j);
                }

                //projeď všechny jednotky všech účastníků vybrané otázky a ubírej je z možností na výběr
                foreach (Ucastnik u in Schuze.Otazky[cmbOtazky.SelectedIndex].Ucastnici)
                {
                    foreach (Jednotka j in u.ZastupovaneJednotky)
                    {
                        // Remove does nothing if the unit was already removed, so a unit listed by
                        // two participants causes no error.
                        DostupneJednotky.Remove(j);
                    }
                }

                // toto je potřeba kvůli naplnění vlastníků jednotek, ty jsou v druhé otázce/bodu
                foreach (Otazka o in Schuze.Otazky)
                {
                    foreach (Ucastnik u in o.Ucastnici)
                    {
                        // Assigning the property to itself re-runs its setter for every
                        // participant of every question.
                        u.ZastupovaneJednotkyString = u.ZastupovaneJednotkyString;

                        // The tuple carries the percentage, numerator and denominator of the
                        // represented share; the last two are cast to int.
                        var podil = FunkceAplikace.CelkemPodilZastupovanychJednotek(u);
                        u.PodilZastupovanychJednotekProcenta = podil.Item1;
                        u.PodilZastupovanychJednotekCitatel = (int)podil.Item2;
                        u.PodilZastupovanychJednotekJmenovatel = (int)podil.Item3;

                        // pokud neuložena nějaká jednotka, neuloží se jakHlasoval, tím pádem se přičte do nezodpovězeno
                        if (u.ZastupovaneJednotky.Count < 1) u.JakHlasoval = Ucastnik.Hlasovani.ZdrzelSe;
                    }
                }
                
                GridDostupneJednotkyUcastniku.ItemsSource = DostupneJednotky;

                //filtrování sloupce názvu jednotky
                ICollectionView dataView = CollectionViewSource.GetDefaultView(DostupneJednotky);
                
                // An empty filter removes filtering; otherwise the owners text is matched as a
                // case-insensitive substring, so "nov" matches "Novák".
                if (filtrVlastnikJednotky == "") {
                    dataView.Filter = null;
                } else {
                    dataView.Filter = o => (o as Jednotka).SeznamVlastnikuJednotky.ToUpper().Contains(filtrVlastnikJednotky.ToUpper());
                }
                
                //načti řazení neomezených jednotek
                if (sortCisloJednotky != null)
                {
                    ((DataGridColumn)GridDostupneJednotkyUcastniku.FindName("DostupneJednotkyCisloJednotky")).SortDirection = sortCisloJednotky;
                    GridDostupneJednotkyUcastniku.Items.SortDescriptions.Add(new SortDescription("CisloJednotky", (ListSortDirection)sortCisloJednotky));

                }
                else if (sortVlastnik != null)
                {
                    ((DataGridColumn)GridDostupneJednotkyUcastniku.FindName("DostupneJednotkyVlastnikJednotky")).SortDirection = sortVlastnik;
                    GridDostupneJednotkyUcastniku.Items.SortDescriptions.Add(new SortDescription("SeznamVlastnikuJednotky", (ListSortDirection)sortVlastnik));
                }
            }
            catch (Exception ex)
            {
                ExceptionDispatchInfo.Capture(ex).Throw();
            }
        }

        /// <summary>
        /// Static because it serves as the timer callback, so both meetings are read through
        /// Application.Current.MainWindow.
        /// </summary>
        static void AutomatickeUkladani(Object sender, EventArgs e)
        {
            try
            {
                SVJschuze schuzeJednotky = ((MainWindow)System.Windows.Application.Current.MainWindow).SchuzeJednotek;
                SVJschuze schuzeVyboru = ((MainWindow)System.Windows.Application.Current.MainWindow).SchuzeVyboru;
                // Both meetings are saved together on every tick, whichever one is currently
                // shown.
                FunkceAplikace.Ulozit_do_souboru(schuzeJednotky, schuzeVyboru, false);
                log.InfoFormat("Úspěšně proběhlo automatické uložení.");
            }
            catch (Exception ex) { log.ErrorFormat("Chyba při automatickém uložení: ({0})", ex.Message); }
        }

        //při ztratí focusu datepicker provede změnu proměnné
        private void Datepickerlostfocus(object sender, RoutedEventArgs e)
        {
            try
            {
                // A cleared date picker resets the meeting date to today instead of leaving it
                // empty.
                if (DatePickerDatumKonani.SelectedDate == null)
                {
                    Schuze.DatumKonani = DateTime.Today;
                }
                else
                {
                    Schuze.DatumKonani = (DateTime)DatePickerDatumKonani.SelectedDate;
                }
            }
            catch (Exception ex)
            {
                MessageBox.Show("Nebylo možné nastavit datum konání.", "Chyba", MessageBoxButton.OK, MessageBoxImage.Error);
                log.ErrorFormat("Nebylo možné nastavit datum konání: ({0})", ex.Message);
                // The meeting date falls back to today after an error as well.
                Schuze.DatumKonani = DateTime.Today;
            }
        }

        // při zvolení shromáždění per rollam zkontroluj, jestli nemá nahodnýShromazdeni zvolené, pokud ano, odškrtni ho
        private void chkBoxPerRollam_Checked(object sender, RoutedEventArgs e)
        {
            CheckBox checkBox = (CheckBox)sender;
            try
            {
                // Unticks Per Rollam if a replacement meeting is already chosen; setting IsChecked
                // to false raises Unchecked, not Checked, so this handler does not run again.
                if (checkBoxNahradniShromazdeni.IsChecked == true)
                {
                    checkBox.IsChecked = false;
                    MessageBox.Show("Pro zvolení Per Rollam je nutné zrušit náhradní shromáždění", "Chyba", MessageBoxButton.OK, MessageBoxImage.Error);
                }

                else if (Schuze.Otazky.Select(a => a).Where(a => FunkceAplikace.GetEnumDescription(a.JakSchvalit).Contains("přítom")).Count() > 0)
                {
                    checkBox.IsChecked = false;
                    MessageBox.Show("Pro zvolení shromáždění Per Rollam je nutné u všech usnesení vybrat kvórum: \"hlasování ze všech\".", "Chyba", MessageBoxButton.OK, MessageBoxImage.Error);
                }                
            }
            catch (Exception ex)
            {
                MessageBox.Show("Nebylo možné zvolit shromáždění Per Rollam.", "Chyba", MessageBoxButton.OK, MessageBoxImage.Error);
                log.ErrorFormat("Nebylo možné zvolit shromáždění Per Rollam: ({0})", ex.Message);
            }
        }

        // pokud je zvoleno Per Rollam, nelze zvolit Náhradní shromáždění
        private void checkBoxNahradniShromazdeni_Checked(object sender, RoutedEventArgs e)
        {
            CheckBox checkBoxNahradni = (CheckBox)sender;
            try
            {
                // The reverse check of chkBoxPerRollam_Checked: a replacement meeting cannot be
                // ticked while Per Rollam is ticked.
                if (chkBoxPerRollam.IsChecked == true)
                {                
                    checkBoxNahradni.IsChecked = false;

                    MessageBox.Show("Pro zvolení náhradního shromáždění je nutné zrušit Per Rollam.", "Chyba", MessageBoxButton.OK, MessageBoxImage.Error);
                }                
            }
            catch (Exception ex)
            {
                MessageBox.Show("Nebylo možné zvolit náhradní shromáždění.", "Chyba", MessageBoxButton.OK, MessageBoxImage.Error);
                log.ErrorFormat("Nebylo možné zvolit náhradní shromáždění: ({0})", ex.Message);
            }
        }
    }
}
