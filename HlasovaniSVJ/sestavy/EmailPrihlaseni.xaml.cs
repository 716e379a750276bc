/*
 * Runs a WPF window that mails each selected unit owner of the current meeting a personal PDF,
 * plus any shared attachments. The PDF is an invitation, or a voting form for a per-rollam
 * meeting. Mail goes through a preset or hand-entered SMTP server and can be S/MIME-signed with a
 * certificate from the user's store. The constructor builds the owner list once; the filter check
 * boxes move records into an exclusion list, and that list's change handler takes them out of the
 * main list or puts them back, while the selection check boxes keep a count capped by
 * MaximalniDavka. Sending starts in buttonOdeslat_Click, because KontrolaSMTP fills the static
 * sender, password and server that the BackgroundWorker reads; the worker builds and sends each
 * message on the UI dispatcher, pauses Prodleva seconds on its own thread, reports a running count
 * and writes problems to the error tab. Login name, SMTP fields, subject and body are saved to the
 * user settings as they change.
 */
namespace HlasovaniSVJ.sestavy
{
    using HlasovaniSVJ;
    using HlasovaniSVJ.Properties;
    using KnihovnaDatovychTridHlasovaniSVJ;
    using Microsoft.Win32;
    using MimeKit.Cryptography;
    using MimeKit.Utils;
    using MimeKit;
    using System;
    using System.Collections.Generic;
    using System.Collections.ObjectModel;
    using System.Collections.Specialized;
    using System.ComponentModel;
    using System.Data;
    using System.IO;
    using System.Linq;
    using System.Security.Cryptography.X509Certificates;
    using X509KeyUsageFlags = System.Security.Cryptography.X509Certificates.X509KeyUsageFlags;
    using System.Windows;
    using System.Windows.Controls;
    using System.Windows.Input;
    using MailKit.Net.Smtp;
    using System.Threading;
    using System.Runtime.ExceptionServices;

    /// <summary>
    /// Interaction logic for EmailPrihlaseni.xaml
    /// </summary>
    public partial class EmailPrihlaseni : Window, INotifyPropertyChanged
    {
        /// <summary>
        /// Proměnná jestli je nastaveno automatické SMTP podle E-mailové domény
        /// </summary>
        private bool _jeNastavenoAutomatickeSMTP = true;

        /// <summary>
        /// Shared by all instances and loaded once, when the class is first used, from the saved
        /// JmenoEmail setting; the PrihlasovaciJmeno setter keeps the field and the setting in
        /// step.
        /// </summary>
        private static string _prihlasovaciJmeno = (string)Properties.Settings.Default["JmenoEmail"];

        /// <summary>
        /// Vybraný certifikát pro podpis E-mailů
        /// </summary>
        private X509Certificate2 _certifikat;

        /// <summary>
        /// Maximální dávka účastníků
        /// </summary>
        private int _maximalniDavka = 100;

        /// <summary>
        /// Prodleva v sekundách při odesílání hromadného E-mailu vlastníkům
        /// </summary>
        private int _prodleva = 2;

        /// <summary>
        /// Proměnná pro počet vybraných vlastníků
        /// </summary>
        private int _pocetVybranychVlastniku = 0;

        /// <summary>
        /// Progress okno
        /// </summary>
        private ProgressWindow progressWindow;

        /// <summary>
        /// BackgroundWorker
        /// </summary>
        private BackgroundWorker backgroundWorker;

        /// <summary>
        /// Událost pro OnPropertyChanged
        /// </summary>
        public event PropertyChangedEventHandler PropertyChanged;

        /// <summary>
        /// Událost pro OnPropertyChanged
        /// </summary>
        /// <param name="propertyName">string</param>
        private void NotifyPropertyChanged([System.Runtime.CompilerServices.CallerMemberName] string propertyName = "")
        {
            // Raises PropertyChanged so bound controls reread the named property; with no
            // subscriber nothing happens.
            if (PropertyChanged != null)
            {
                PropertyChanged(this, new PropertyChangedEventArgs(propertyName));
            }
        }

        /// <summary>
        /// Celková velikost příloh
        /// </summary>
        public string CelkovaVelikostPriloh
        {
            // Sums the rounded per-file kilobyte sizes, so files counted as 2, 0 and 5 kB show "7
            // kB" and an empty list shows "0 kB". OnCollectionChanged_CelkovaVelikostPriloh
            // re-announces it whenever attachments are added or removed.
            get { return SeznamPriloh.Sum(a => a.Velikost).ToString() + " kB"; }
        }

        /// <summary>
        /// Vybraný vlastník
        /// </summary>
        public PerRollamVlastnik VybranyVlastnik { get; set; }

        /// <summary>
        /// Seznam všech SMTP serverů
        /// </summary>
        public ObservableCollection<SmtpServer> SmtpServers { get; private set; } = new ObservableCollection<SmtpServer>();

        /// <summary>
        /// Proměnná jestli je nastaveno automatické SMTP podle E-mailové domény
        /// </summary>
        public bool JeNastavenoAutomatickeSMTP
        {
            get { return _jeNastavenoAutomatickeSMTP; }
            // Set only by buttonNastaveniSMTP_Click to switch to manual entry; KontrolaSMTP reads
            // the flag to decide which fields to validate and how to build the server.
            private set
            {
                _jeNastavenoAutomatickeSMTP = value;
                NotifyPropertyChanged("JeNastavenoAutomatickeSMTP");
            }
        }

        /// <summary>
        /// Odesilatel E-mailu
        /// </summary>
        public static string EmailOdesilatele { get; private set; }

        /// <summary>
        /// Prihlašovací jméno E-mailový účet
        /// </summary>
        public static string PrihlasovaciJmeno
        {
            get
            {
                return _prihlasovaciJmeno;
            }
            set
            {
                // Only a real change touches storage: the value goes to the application-wide
                // property bag and the user settings, and Save writes the settings at once so the
                // name is remembered next time.
                if (_prihlasovaciJmeno != value)
                {
                    _prihlasovaciJmeno = value;
                    Application.Current.Properties["JmenoEmail"] = value;
                    Settings.Default["JmenoEmail"] = value;
                    Settings.Default.Save();
                }
            }
        }

        /// <summary>
        /// Prihlašovací heslo E-mailový účet
        /// </summary>
        public static string PrihlasovaciHeslo { get; private set; }

        /// <summary>
        /// SMTP server
        /// </summary>
        public static SmtpServer VybranySMTP { get; private set; }

        /// <summary>
        /// Maximální dávka vlastníků
        /// </summary>
        public int MaximalniDavka
        {
            get { return _maximalniDavka; }
            set
            {
                // Refuses a limit below the number of owners already selected: with 50 selected,
                // setting 40 shows the error and keeps the old limit, so the current selection
                // stays within it.
                if (PocetVybranychVlastniku > value)
                {
                    System.Windows.MessageBox.Show("Počet vybraných účastníků na záložce E-maily vlastníků překračuje maximální limit.", "Chyba", MessageBoxButton.OK, MessageBoxImage.Error);
                    return;
                }

                _maximalniDavka = value;
                NotifyPropertyChanged("MaximalniDavka");
            }
        }

        /// <summary>
        /// Prodleva v sekundách při odesílání hromadného E-mailu vlastníkům
        /// </summary>
        public int Prodleva
        {
            // Read by the worker as whole seconds in Thread.Sleep(Prodleva * 1000) after each sent
            // message, so 2 gives a two-second pause and 0 none.
            get { return _prodleva; }
            set { _prodleva = value; }
        }

        /// <summary>
        /// Počet vybraných vlastníků
        /// </summary>
        public int PocetVybranychVlastniku
        {
            get { return _pocetVybranychVlastniku; }
            // Changed only by the selection check box handlers; the notification updates the UI,
            // and the value is what MaximalniDavka and the progress display compare against.
            private set
            {
                _pocetVybranychVlastniku = value;
                NotifyPropertyChanged("PocetVybranychVlastniku");
            }
        }
        /// <summary>
        /// Kterou schůzi právě zpracováváme
        /// </summary>
        public SVJschuze KteraSchuze { get; private set; } = FunkceAplikace.OdkazNaSchuzi;

        /// <summary>
        /// Seznam vlastníků na E-mailech vlastníků
        /// </summary>
        public ObservableCollectionPropertyNotify<PerRollamVlastnik> SeznamVlastniku { get; private set; } = new ObservableCollectionPropertyNotify<PerRollamVlastnik>();

        /// <summary>
        /// Seznam vyřazených vlastníků E-mailů vlastníků
        /// </summary>
        ObservableCollectionPropertyNotify<PerRollamVlastnik> VyrazeniVlastnici = new ObservableCollectionPropertyNotify<PerRollamVlastnik>();

        /// <summary>
        /// Seznam příloh k odeslání e-mailu
        /// </summary>
        public ObservableCollection<Priloha> SeznamPriloh { get; private set; } = new ObservableCollection<Priloha>();

        /// <summary>
        /// Passed to PerRollam both when rendering the per-rollam PDF for mail and for the preview;
        /// invitations do not use it.
        /// </summary>
        public bool TisknoutCaroveKody { get; set; }



        /// <summary>
        /// Konstruktor
        /// </summary>
        public EmailPrihlaseni()
        {
            InitializeComponent();

            // The exclusion list and attachment list handlers are attached right after the XAML
            // loads, before any user action can change those collections.
            VyrazeniVlastnici.CollectionChanged += new NotifyCollectionChangedEventHandler(OnCollectionChanged_VyrazeniVlastnici);
            SeznamPriloh.CollectionChanged += new NotifyCollectionChangedEventHandler(OnCollectionChanged_CelkovaVelikostPriloh);

            // Preset servers: Seznam uses port 465 for TLS on connect, the others 587, where the
            // worker's Auto socket option negotiates STARTTLS. SmtpDomeny lists the address
            // suffixes of each provider, and the name "Seznam" is compared in the worker to choose
            // which login to send.
            SmtpServers.Add(new SmtpServer { SmtpNazev = "Seznam", SmtpAddress = "smtp.seznam.cz", SmtpPort = 465, SmtpImage = this.TryFindResource("imageSeznamCZ"), SmtpDomeny = { "@seznam.cz", "@email.cz", "@post.cz", "@spoluzaci.cz", "@stream.cz", "@firmy.cz" } });
            SmtpServers.Add(new SmtpServer { SmtpNazev = "Outlook", SmtpAddress = "smtp.office365.com", SmtpPort = 587, SmtpImage = this.TryFindResource("imageOutlook"), SmtpDomeny = { "@outlook.cz", "@outlook.com", "@hotmail.com", "@live.com" } });
            SmtpServers.Add(new SmtpServer { SmtpNazev = "Gmail", SmtpAddress = "smtp.gmail.com", SmtpPort = 587, SmtpImage = this.TryFindResource("imageGmail"), SmtpDomeny = { "@gmail.com" } });
            // Fills SeznamVlastniku from the current meeting; a failure there is shown and logged
            // and leaves the list partly or wholly empty.
            VytvoritSeznamVlastniku();
        }


        /// <summary>
        /// Změna v seznamu exportovaných příloh v E-mailu
        /// </summary>
        protected void OnCollectionChanged_CelkovaVelikostPriloh(object sender, NotifyCollectionChangedEventArgs args)
        {
            NotifyPropertyChanged("CelkovaVelikostPriloh");
        }

        #region SeznamVlastnikuEmaily

        /// <summary>
        /// Metoda pro vytvoření seznamu vlastníků
        /// </summary>
        private void VytvoritSeznamVlastniku()
        {
            try
            {
                // Flattens units into one record per owner per unit: a unit with two owners yields
                // two records, and an owner of two units appears twice, each record with its own
                // unit number.
                var vlastnici = KteraSchuze.Jednotky.SelectMany(a => a.VlastniciJednotky, (a, b) => new PerRollamVlastnik(a.CisloJednotky, b));
                foreach (var vlastnik in vlastnici)
                {
                    SeznamVlastniku.Add(vlastnik);
                }
            }
            catch (Exception ex)
            {
                System.Windows.MessageBox.Show("Chyba při vytvoření seznamu vlastníků.", "Chyba", MessageBoxButton.OK, MessageBoxImage.Error);
                MainWindow.log.ErrorFormat("Chyba při vytvoření seznamu vlastníků: ({0})", ex);
            }
        }

        #endregion

        #region SeznamVyrazenychEmaily
        /// <summary>
        /// Událost pro změny v seznamu vyřazených vlastníků
        /// </summary>
        private void OnCollectionChanged_VyrazeniVlastnici(object sender, NotifyCollectionChangedEventArgs e)
        {
            // Records added to the exclusion list are deselected and taken out of the main list;
            // if one was the selected row, VybranyVlastnik is cleared so it no longer points at a
            // hidden record.
            if (e.NewItems != null)
            {
                foreach (PerRollamVlastnik item in e.NewItems)
                {
                    item.JeVybran = false;
                    if (item == VybranyVlastnik)
                    {
                        VybranyVlastnik = null;
                    }
                    SeznamVlastniku.Remove(item);
                }
            }

            // Records removed from the exclusion list go back to the end of the main list, not to
            // their earlier position, and stay unselected.
            if (e.OldItems != null)
            {
                foreach (PerRollamVlastnik item in e.OldItems)
                {
                    SeznamVlastniku.Add(item);
                }
            }
        }
        #endregion

        #region ButtonEventy
        /// <summary>
        /// Událost pro tlačítko Odeslat E-mail
        /// </summary>
        private void buttonOdeslat_Click(object sender, RoutedEventArgs e)
        {
            try
            {
                // KontrolaSMTP validates the form and sets the static sender, password and
                // VybranySMTP that the worker reads, so it must run first. In automatic mode
                // VybranySMTP comes from the server combo box and can still be null; that case
                // also sends the user back to the settings tab.
                if (!KontrolaSMTP() || VybranySMTP == null)
                {
                    tabItemNastaveni.IsSelected = true;
                    return;
                }

                // The question wording follows the meeting type, matching the PDF the worker will
                // attach.
                if (!KteraSchuze.PerRollam)
                {
                    if (System.Windows.MessageBox.Show("Přejete si hromadně odeslat pozvánky vlastníkům jednotek přes E-mail?", "Dotaz", MessageBoxButton.YesNo, MessageBoxImage.Question) == MessageBoxResult.No)
                    {
                        return;
                    }
                }
                else
                {
                    if (System.Windows.MessageBox.Show("Přejete si hromadně odeslat hlasovací formuláře vlastníkům jednotek přes E-mail?", "Dotaz", MessageBoxButton.YesNo, MessageBoxImage.Question) == MessageBoxResult.No)
                    {
                        return;
                    }
                }
                // Starts the worker and returns at once; the error tab opens straight away and
                // fills in as messages arrive.
                OdeslatVlastnikumEmaily();
                tabItemChybovaHlaseni.IsEnabled = true;
                tabItemChybovaHlaseni.IsSelected = true;
            }
            catch (Exception ex)
            {
                System.Windows.MessageBox.Show("Chyba při odeslání E-mailů.", "Chyba", MessageBoxButton.OK, MessageBoxImage.Error);
                MainWindow.log.ErrorFormat("Chyba při odeslání E-mailů: ({0})", ex);
            }
        }

        private bool KontrolaSMTP()
        {
            try
            {
                // Cleared first so a failed check cannot leave a server from an earlier attempt in
                // place.
                VybranySMTP = null;

                if (string.IsNullOrEmpty(textBoxJmeno.Text) || string.IsNullOrEmpty(passwordBoxHeslo.Password))
                {
                    System.Windows.MessageBox.Show("Přihlašovací jméno nebo heslo není vyplněno!", "Chyba", MessageBoxButton.OK, MessageBoxImage.Error);
                    return false;
                }

                if (JeNastavenoAutomatickeSMTP)
                {
                    if (comboBoxDomena.SelectedItem == null)
                    {
                        System.Windows.MessageBox.Show("E-mailová doména není vybrána!", "Chyba", MessageBoxButton.OK, MessageBoxImage.Error);
                        comboBoxDomena.Focus();
                        return false;
                    }

                    EmailOdesilatele = textBoxJmeno.Text.Trim() + ((string)comboBoxDomena.SelectedItem).Trim();
                    VybranySMTP = (SmtpServer)comboBoxVyberSMTP.SelectedItem;
                }
                else
                {
                    // Manual mode needs address, port and sender address. The port must parse as
                    // Int32, so "587" passes and "58a" is rejected before Int32.Parse runs. The
                    // custom server is named "Custom", so the worker logs in with the login name
                    // rather than the sender address.
                    if (string.IsNullOrEmpty(textBoxAdresaSMTP.Text) || string.IsNullOrEmpty(textBoxPortSMTP.Text))
                    {
                        System.Windows.MessageBox.Show("SMTP adresa nebo port není vyplněno!", "Chyba", MessageBoxButton.OK, MessageBoxImage.Error);
                        return false;
                    }

                    if (string.IsNullOrEmpty(textBoxEmailSMTP.Text))
                    {
                        System.Windows.MessageBox.Show("E-mailová adresa není vyplněna!", "Chyba", MessageBoxButton.OK, MessageBoxImage.Error);
                        textBoxEmailSMTP.Focus();
                        return false;
                    }

                    if (!Int32.TryParse(textBoxPortSMTP.Text.Trim(), out _))
                    {
                        System.Windows.MessageBox.Show("SMTP port obsahuje neplatný znak!", "Chyba", MessageBoxButton.OK, MessageBoxImage.Error);
                        textBoxPortSMTP.Focus();
                        return false;
                    }

                    EmailOdesilatele = textBoxEmailSMTP.Text;
                    VybranySMTP = new SmtpServer { SmtpAddress = textBoxAdresaSMTP.Text.Trim(), SmtpPort = Int32.Parse(textBoxPortSMTP.Text.Trim()), SmtpNazev = "Custom" };
                }

                // Stored only after every check has passed.
                PrihlasovaciHeslo = passwordBoxHeslo.Password;
                return true;
            }
            catch (Exception ex)
            {
                System.Windows.MessageBox.Show("SMTP port obsahuje neplatný znak!", "Chyba", MessageBoxButton.OK, MessageBoxImage.Error);
                MainWindow.log.ErrorFormat("SMTP port obsahuje neplatný znak!: ({0})", ex);
                VybranySMTP = null;
                return false;
            }
        }

        private void OdeslatVlastnikumEmaily() 
        {
            // The progress bar counts messages, not percent: its maximum is the selected count and
            // the worker reports how many have been sent so far.
            progressWindow = new ProgressWindow
            {
                Title = !KteraSchuze.PerRollam ? "Odesílání pozvánek" : "Odesílání hlasovacích formulářů"
            };
            progressWindow.progressBarNacitani.Maximum = PocetVybranychVlastniku;
            progressWindow.Show();
            
            using (backgroundWorker = new BackgroundWorker())
            {
                backgroundWorker.WorkerSupportsCancellation = true;
                backgroundWorker.WorkerReportsProgress = true;
                backgroundWorker.DoWork += new DoWorkEventHandler(backgroundWorker_OdesilaniEmailu);
                backgroundWorker.ProgressChanged += new ProgressChangedEventHandler(backgroundWorker_ProgressChanged);
                backgroundWorker.RunWorkerCompleted += new RunWorkerCompletedEventHandler(backgroundWorker_RunWorkerCompleted);
                // The wait cursor stays until backgroundWorker_RunWorkerCompleted clears it.
                Mouse.OverrideCursor = Cursors.Wait;
                backgroundWorker.RunWorkerAsync();
            }
        }

        private void backgroundWorker_OdesilaniEmailu(object sender, DoWorkEventArgs e)
        {
            // The worker thread only loops, sleeps and reports. Every control access, the SMTP
            // session and each message run through Dispatcher.Invoke on the UI thread, because the
            // PDFs come from the Pozvanka and PerRollam windows and the texts come from text
            // boxes.
            BackgroundWorker backgroundWorker = (BackgroundWorker)sender;
            SmtpClient client = new SmtpClient();
            int pocitadlo = 0;
            PerRollam perRollam = null;
            Pozvanka pozvanka = null;
            byte[] priloha = null;
            BodyBuilder obsahMailu = null;

            try
            {
                // Earlier output is cleared, so the success line at the end appears only when this
                // run wrote nothing else.
                textBoxChybovaHlaseni.Dispatcher.Invoke(() => textBoxChybovaHlaseni.Text = string.Empty);
                this.Dispatcher.Invoke(() =>
                {
                    client.CheckCertificateRevocation = false; //https://github.com/jstedfast/MailKit/issues/691
                    // With SecureSocketOptions.Auto, MailKit uses TLS on connect for port 465 and
                    // STARTTLS when the server offers it on other ports.
                    client.Connect(VybranySMTP.SmtpAddress, VybranySMTP.SmtpPort, MailKit.Security.SecureSocketOptions.Auto);

                    // Seznam accounts log in with the full sender address; the other presets and
                    // the custom server log in with PrihlasovaciJmeno.
                    if (VybranySMTP.SmtpNazev == "Seznam")
                    {
                        client.Authenticate(EmailOdesilatele, PrihlasovaciHeslo);
                    }
                    else
                    {
                        client.Authenticate(PrihlasovaciJmeno, PrihlasovaciHeslo);
                    }
                });

                // ToList takes a snapshot, so changes to the bound list during sending cannot
                // break the loop. Only selected owners are handled, and cancellation is checked
                // before each one.
                foreach (var vlastnik in SeznamVlastniku.ToList())
                {
                    if (vlastnik.JeVybran)
                    {
                        if (backgroundWorker.CancellationPending)
                        {
                            e.Cancel = true;
                            return;
                        }

                        // A missing or malformed address is written out with unit and name, and
                        // the owner is skipped without adding to the progress count or pausing.
                        if (string.IsNullOrEmpty(vlastnik.Email))
                        {
                            textBoxChybovaHlaseni.Dispatcher.Invoke(() => textBoxChybovaHlaseni.Text += "৹" + (vlastnik.ZastupujeJednotku) + " - " + vlastnik.Jmeno + " - Nevyplněný E-mail vlastníka." + Environment.NewLine);
                            continue;
                        }

                        if (!System.Text.RegularExpressions.Regex.IsMatch(vlastnik.Email, @"^[a-zA-Z0-9_.+-]+@[a-zA-Z0-9-]+\.[a-zA-Z0-9-.]+$"))
                        {
                            textBoxChybovaHlaseni.Dispatcher.Invoke(() => textBoxChybovaHlaseni.Text += "৹" + (vlastnik.ZastupujeJednotku) + " - " + vlastnik.Jmeno + " - E-mail vlastníka neobsahuje E-mailovou doménu." + Environment.NewLine);
                            continue;
                        }

                        this.Dispatcher.Invoke(() =>
                        {
                            //Vytvořím soubor E-mailu
                            obsahMailu = new BodyBuilder();
                            // A fresh BodyBuilder per owner keeps one owner's PDF out of the next
                            // message. The PDF window is created only to render this owner's
                            // document and is closed right after.
                            MimeEntity data = null;
                            obsahMailu.TextBody = textBoxObsahZpravy.Text;

                            if (!KteraSchuze.PerRollam)
                            {
                                pozvanka = new Pozvanka(KteraSchuze, null);
                                priloha = pozvanka.VratitPDF(KteraSchuze, vlastnik);
                                pozvanka.Close();
                                data = obsahMailu.Attachments.Add("Pozvanka.pdf", priloha);
                            }
                            else
                            {
                                perRollam = new PerRollam(KteraSchuze, null, TisknoutCaroveKody);
                                priloha = perRollam.VratitPDF(KteraSchuze, vlastnik, TisknoutCaroveKody);
                                perRollam.Close();
                                data = obsahMailu.Attachments.Add("Hlasovaci_formular.pdf", priloha);
                            }

                            // Shared attachments use the bytes read when they were picked, but
                            // only while the file still exists at its path; a file deleted since
                            // then is left out without a message.
                            foreach (Priloha prilohaSoubor in SeznamPriloh)
                            {
                                if (File.Exists(prilohaSoubor.Cesta))
                                {
                                    data = obsahMailu.Attachments.Add(prilohaSoubor.Nazev, prilohaSoubor.PrilohaByte);
                                }
                            }
                            // data holds the attachment added last, either the owner's PDF or the
                            // last shared file, and only that part gets a generated Content-Id.
                            data.ContentId = MimeUtils.GenerateMessageId();

                            // This return leaves only the dispatched block: the message is not
                            // sent, the count and pause still run, and the check at the top of the
                            // next selected owner ends the run with e.Cancel set.
                            if (backgroundWorker.CancellationPending)
                            {
                                e.Cancel = true;
                                return;
                            }

                            // With no certificate loaded the message goes out unsigned; otherwise
                            // it is S/MIME signed with that certificate.
                            if (_certifikat == null)
                            {
                                OdeslatEmail(EmailOdesilatele, vlastnik.Email, client, textBoxPredmetZpravy.Text, obsahMailu);
                            }
                            else
                            {
                                OdeslatEmailSigned(EmailOdesilatele, vlastnik.Email, client, textBoxPredmetZpravy.Text, obsahMailu, _certifikat);
                            }
                        });

                        // Counts every selected owner that reached the send step; the pause runs
                        // on the worker thread so the window stays responsive.
                        pocitadlo++;
                        backgroundWorker.ReportProgress(pocitadlo);
                        Thread.Sleep(Prodleva * 1000);
                    }
                }

                textBoxChybovaHlaseni.Dispatcher.Invoke(() =>
                {
                    if (string.IsNullOrEmpty(textBoxChybovaHlaseni.Text))
                    {
                        textBoxChybovaHlaseni.Text = "৹Odeslání E-mailů bylo úspěšné.";
                    }
                });
            }
            catch (System.Net.Sockets.SocketException ex)
            {
                // This catch and the ones below sit outside the loop, so one such error ends the
                // whole run and owners after the failing one get no mail. A socket error is
                // reported as an SMTP server that could not be found.
                textBoxChybovaHlaseni.Dispatcher.Invoke(() => textBoxChybovaHlaseni.Text += "৹Adresa SMTP serveru nebyla nalezena!" + Environment.NewLine);
                MainWindow.log.Error(ex);
            }
            catch (MailKit.Security.AuthenticationException ex)
            {
                textBoxChybovaHlaseni.Dispatcher.Invoke(() => textBoxChybovaHlaseni.Text += "৹Přihlášení k účtu se nezdařilo!" + Environment.NewLine);
                MainWindow.log.Error(ex);
            }
            catch (MailKit.Net.Smtp.SmtpCommandException ex)
            {
                // Recognised by the status text "5.1.7 Invalid address" in the server reply; other
                // SMTP command errors show the server's message as it is.
                if (ex.Message.Contains("5.1.7 Invalid address"))
                {
                    textBoxChybovaHlaseni.Dispatcher.Invoke(() => textBoxChybovaHlaseni.Text += "৹E-mailová adresa nebyla nalezena!" + Environment.NewLine);
                }
                else
                {
                    textBoxChybovaHlaseni.Dispatcher.Invoke(() => textBoxChybovaHlaseni.Text += "৹" + ex.Message + Environment.NewLine);
                }
                MainWindow.log.Error(ex);
            }
            catch (Exception ex)
            {
                textBoxChybovaHlaseni.Dispatcher.Invoke(() => textBoxChybovaHlaseni.Text += "৹" + ex.Message + Environment.NewLine);
                MainWindow.log.ErrorFormat("Chyba odesílání E-mailů: ({0})", ex);
            }
            finally
            {
                // Runs after success, error or cancellation; Disconnect(true) sends QUIT before
                // the socket closes.
                client.Disconnect(true);
                client.Dispose();
            }
        }

        /// <summary>
        /// Událost pro konec zpracování v background workeru
        /// </summary>
        private void backgroundWorker_RunWorkerCompleted(object sender, RunWorkerCompletedEventArgs e)
        {
            // Runs on the UI thread. The bar is reset so a later run starts from zero; e.Cancelled
            // is true when the worker set e.Cancel.
            progressWindow.Close();
            progressWindow.progressBarNacitani.Value = 0;
            Mouse.OverrideCursor = null;

            if (e.Cancelled)
            {
                textBoxChybovaHlaseni.Dispatcher.Invoke(() => textBoxChybovaHlaseni.Text += "৹Odesílání E-mailů bylo přerušeno." + Environment.NewLine);
            }
        }

        /// <summary>
        /// Událost pro průběh progressu v progressbaru background workeru
        /// </summary>
        private void backgroundWorker_ProgressChanged(object sender, ProgressChangedEventArgs e)
        {
            // e.ProgressPercentage carries the count of sent messages, e.g. 7 of 20 shows "7/20".
            // The progress window's JeProgressZavren flag is read only here, after each message,
            // and turns into a cancellation request.
            progressWindow.progressBarNacitani.Value = e.ProgressPercentage;
            progressWindow.textBlockStatus.Text = e.ProgressPercentage.ToString() + "/" + PocetVybranychVlastniku.ToString();

            if (progressWindow.JeProgressZavren)
            {
                backgroundWorker.CancelAsync();
            }
        }

        /// <summary>
        /// Metoda pro odeslaní E-mailu přes SMTP server
        /// </summary>
        /// <param name="emailOdesilatele">E-mail odesílatele</param>
        /// <param name="emailPrijemce">E-mail příjemce</param>
        /// <param name="client">SmtpClient</param>
        /// <param name="predmet">Předmět zprávy</param>
        /// <param name="obsahMailu">Obsah zprávy</param>
        public static void OdeslatEmail(string emailOdesilatele, string emailPrijemce, SmtpClient client, string predmet, BodyBuilder obsahMailu)
        {
            try
            {
                // Builds a single-recipient message with empty display names; the caller owns the
                // connected client and its lifetime.
                var message = new MimeMessage();
                message.From.Add(new MailboxAddress("", emailOdesilatele));
                message.To.Add(new MailboxAddress("", emailPrijemce));
                message.Subject = predmet;
                message.Body = obsahMailu.ToMessageBody();
                client.Send(message);
            }
            catch (Exception ex)
            {
                // Rethrows with the original stack trace so the worker's type-specific catches see
                // the MailKit or socket exception unchanged.
                ExceptionDispatchInfo.Capture(ex).Throw();
                throw;
            }
        }

        /// <summary>
        /// Metoda pro odeslaní podepsaného E-mailu přes SMTP server
        /// </summary>
        /// <param name="emailOdesilatele">E-mail odesílatele</param>
        /// <param name="emailPrijemce">E-mail příjemce</param>
        /// <param name="client">SmtpClient</param>
        /// <param name="predmet">Předmět zprávy</param>
        /// <param name="obsahMailu">Obsah zprávy</param>
        /// <param name="certifikat">Certifikát</param>
        public static void OdeslatEmailSigned(string emailOdesilatele, string emailPrijemce, SmtpClient client, string predmet, BodyBuilder obsahMailu, X509Certificate2 certifikat)
        {
            try
            {
                // The signer identifies the certificate by issuer and serial number and needs its
                // private key; the in-memory TemporarySecureMimeContext is only needed to produce
                // the signature and is disposed before sending.
                var signer = new CmsSigner(certifikat, SubjectIdentifierType.IssuerAndSerialNumber);

                var message = new MimeMessage();
                message.From.Add(new MailboxAddress("", emailOdesilatele));
                message.To.Add(new MailboxAddress("", emailPrijemce));
                message.Subject = predmet;
                using (var ctx = new TemporarySecureMimeContext())
                {
                    message.Body = MultipartSigned.Create(ctx, signer, obsahMailu.ToMessageBody());
                }
                client.Send(message);
            }
            catch (Exception ex) when (!(ex is MailKit.CommandException || ex is MailKit.ProtocolException || ex is IOException))
            {
                // A signing failure becomes an ArgumentException, which the worker reports
                // through its general catch with this message. Connection and SMTP errors during
                // Send pass on unchanged to the worker's type-specific catches.
                throw new ArgumentException("Byl zvolen neplatný certifikát: " + ex.Message);
            }
        }

        /// <summary>
        /// Textbox AdresaSMTP - odchod z textboxu
        /// </summary>
        private void textBoxAdresaSMTP_LostFocus(object sender, RoutedEventArgs e)
        {
            // Saved on leaving the box, both to the application-wide property bag and to the user
            // settings, so the manual SMTP address comes back next time; the port and email boxes
            // below do the same under their own keys.
            var textbox = (TextBox)sender;
            Application.Current.Properties["AdresaSMTP"] = textbox.Text;
            Settings.Default["AdresaSMTP"] = textbox.Text;
            Settings.Default.Save();
        }

        /// <summary>
        /// Textbox PortSMTP - odchod z textboxu
        /// </summary>
        private void textBoxPortSMTP_LostFocus(object sender, RoutedEventArgs e)
        {
            var textbox = (TextBox)sender;
            Application.Current.Properties["PortSMTP"] = textbox.Text;
            Settings.Default["PortSMTP"] = textbox.Text;
            Settings.Default.Save();
        }

        /// <summary>
        /// Textbox EmailSMTP - odchod z textboxu
        /// </summary>
        private void textBoxEmailSMTP_LostFocus(object sender, RoutedEventArgs e)
        {
            var textbox = (TextBox)sender;
            Application.Current.Properties["EmailSMTP"] = textbox.Text;
            Settings.Default["EmailSMTP"] = textbox.Text;
            Settings.Default.Save();
        }

        /// <summary>
        /// ukládá se obsah do ukazatele <c>Application.Current.Properties</c>
        /// </summary>
        private void textBoxObsahZpravy_LostFocus(object sender, RoutedEventArgs e)
        {
            // The body is saved under a key for the meeting type, so invitation and per-rollam
            // texts are kept apart.
            var textbox = (TextBox)sender;
            if (KteraSchuze.PerRollam)
            {
                Application.Current.Properties["ObsahZpravyPerRollam"] = textbox.Text;
                Settings.Default["ObsahZpravyPerRollam"] = textbox.Text;
            }
            else
            {
                Application.Current.Properties["ObsahZpravyPozvanka"] = textbox.Text;
                Settings.Default["ObsahZpravyPozvanka"] = textbox.Text;
            }
            Settings.Default.Save();
        }

        /// <summary>
        /// ukládá se obsah do ukazatele <c>Application.Current.Properties</c>
        /// </summary>
        private void textBoxPredmetZpravy_LostFocus(object sender, RoutedEventArgs e)
        {
            // Same split by meeting type, for the subject.
            var textbox = (TextBox)sender;
            if (KteraSchuze.PerRollam)
            {
                Application.Current.Properties["PredmetZpravyPerRollam"] = textbox.Text;
                Settings.Default["PredmetZpravyPerRollam"] = textbox.Text;
            }
            else
            {
                Application.Current.Properties["PredmetZpravyPozvanka"] = textbox.Text;
                Settings.Default["PredmetZpravyPozvanka"] = textbox.Text;
            }
            Settings.Default.Save();
        }

        /// <summary>
        /// Událost povoluje zadání jen čísel do TextBoxu
        /// </summary>
        private void NumberValidationTextBox(object sender, TextCompositionEventArgs e)
        {
            TextBox textbox = (TextBox)sender;
            System.Text.RegularExpressions.Regex regex = new System.Text.RegularExpressions.Regex("[^0-9]+");

            // Blocks any typed input containing a non-digit: "5" is accepted, "a" or "-" is
            // rejected. Input with empty text replaces the box content with "0".
            if (!string.IsNullOrEmpty(e.Text))
            {
                e.Handled = regex.IsMatch(e.Text);
            }
            else
            {
                textbox.Text = "0";
                e.Handled = true;
            }
        }

        /// <summary>
        /// Událost tlačítka na ruční nastavení SMTP
        /// </summary>
        private void buttonNastaveniSMTP_Click(object sender, RoutedEventArgs e)
        {
            // Switches the form to manual SMTP entry, which changes how KontrolaSMTP validates the
            // fields and builds the server.
            JeNastavenoAutomatickeSMTP = false;
        }

        /// <summary>
        /// Jednoduchý posun vpřed v záložkách
        /// </summary>
        private void buttonPokracovat_Click(object sender, RoutedEventArgs e)
        {
            try
            {
                // Moves to the next tab and enables it, so tabs unlock in order as the user
                // continues.
                int posun = tabControlEmail.SelectedIndex;
                tabControlEmail.SelectedIndex = posun + 1;
                TabItem zalozka = (TabItem)tabControlEmail.SelectedItem;
                zalozka.IsEnabled = true;
            }
            catch (Exception ex)
            {
                System.Windows.MessageBox.Show("Chyba při pokračování.", "Chyba", MessageBoxButton.OK, MessageBoxImage.Error);
                MainWindow.log.ErrorFormat("Chyba při pokračování: ({0})", ex);
            }
        }

        /// <summary>
        /// Událost pro tlačítko načíst certifikát
        /// </summary>
        private void buttonNacistCertifikat_Click(object sender, RoutedEventArgs e)
        {
            Button button = (Button)sender;
            // A null result, from cancelling the picker or an unusable certificate, also drops any
            // earlier certificate, so later sends go out unsigned.
            _certifikat = OtevreniCertifikatu();

            if (_certifikat != null)
            {
                button.SetResourceReference(Control.StyleProperty, "HyperlinkLikeButton");
                button.VerticalAlignment = VerticalAlignment.Center;
                button.VerticalContentAlignment = VerticalAlignment.Center;
                // Shows name, issuer and subject; Trim removes separators left by an empty part,
                // e.g. an empty FriendlyName turns ", CN=A, CN=B" into "CN=A, CN=B".
                button.Content = string.Format("{0}, {1}, {2}", _certifikat.FriendlyName, _certifikat.Issuer, _certifikat.Subject).Trim(',', ' ');
            }
            else
            {
                // Restores the default style and the original button text.
                button.ClearValue(StyleProperty);
                button.Content = "Načíst certifikát z úložiště";
                button.UpdateDefaultStyle();
            }
        }

        /// <summary>
        /// Metoda pro otevření certifikátu z úložiště
        /// </summary>
        private X509Certificate2 OtevreniCertifikatu()
        {
            // This constructor opens the personal ("My") store of the current user.
            // OpenExistingOnly fails instead of creating a missing store.
            X509Store store = new X509Store(StoreLocation.CurrentUser);
            store.Open(OpenFlags.OpenExistingOnly);

            // Shows the Windows certificate picker over the whole store; the store can be closed
            // right after, since the returned collection holds the chosen certificate.
            X509Certificate2Collection certificateSelected = X509Certificate2UI.SelectFromCollection(store.Certificates, "Výběr E-mailového certifikátu", "Vyberte certifikát ze seznamu pro digitální podpis E-mailů.", X509SelectionFlag.SingleSelection);
            store.Close();

            if (certificateSelected.Count > 0)
            {
                bool pouzitelnost = false;
                // Accepted only when a Key Usage extension grants DigitalSignature and Verify
                // succeeds, which checks the chain and validity under the system policy; a
                // certificate without a Key Usage extension is rejected. Cancelling the picker
                // returns null with no message.
                foreach (var extension in certificateSelected[0].Extensions)
                {
                    if ((extension is X509KeyUsageExtension ext) && ext.KeyUsages.HasFlag(X509KeyUsageFlags.DigitalSignature) && certificateSelected[0].Verify())
                    {
                        pouzitelnost = true;
                    }
                }
                if (pouzitelnost)
                {
                    return certificateSelected[0];
                }
                else
                {
                    System.Windows.MessageBox.Show("Certifikát není platný! Zkontrolujte si prosím dobu platnosti certifikátu a zdali způsob použití je určen pro elektronický podpis.", "Chyba", MessageBoxButton.OK, MessageBoxImage.Error);
                    return null;
                }
            }
            return null;
        }

        /// <summary>
        /// Událost pro tlačítko přidej přílohu
        /// </summary>
        private void buttonPridatPrilohu_Click(object sender, RoutedEventArgs e)
        {
            // Each picked file is read whole into memory now. Its size is kept as rounded
            // kilobytes: 1,536 bytes is 1.5 and rounds to 2, while 2,560 bytes is 2.5 and rounds
            // to the even 2. Picking the same file twice adds it twice.
            var dialog = new OpenFileDialog { Multiselect = true };

            if (dialog.ShowDialog(this) == true)
            {
                foreach (var file in dialog.FileNames)
                {
                    Priloha priloha = new Priloha
                    {
                        Cesta = file,
                        Nazev = Path.GetFileName(file),
                        Velikost = Math.Round(new FileInfo(file).Length / 1024F),
                        PrilohaByte = File.ReadAllBytes(file)
                    };
                    SeznamPriloh.Add(priloha);
                }
            }
        }

        /// <summary>
        /// Událost otevření náhledu přílohy vlastníka
        /// </summary>
        private void buttonPrilohaVlastnika_Click(object sender, RoutedEventArgs e)
        {
            try
            {
                // Opens a modal preview of the PDF for VybranyVlastnik, using the same window type
                // the worker renders for this meeting.
                Window window;
                if (KteraSchuze.PerRollam)
                {
                    window = new PerRollam(KteraSchuze, VybranyVlastnik, TisknoutCaroveKody);
                }
                else
                {
                    window = new Pozvanka(KteraSchuze, VybranyVlastnik);
                }
                MainWindow.log.InfoFormat("Tisková sestava ({0})", window);
                window.Owner = this;
                window.ShowDialog();
            }
            catch (Exception ex)
            {
                System.Windows.MessageBox.Show("Chyba při otevření přílohy vlastníka.", "Chyba", MessageBoxButton.OK, MessageBoxImage.Error);
                MainWindow.log.ErrorFormat("Chyba při otevření přílohy vlastníka: ({0})", ex);
            }
        }

        /// <summary>
        /// Zapnuté filtrování prázdných E-mailů
        /// </summary>
        private void checkBoxNevyplneny_Checked(object sender, RoutedEventArgs e)
        {
            try
            {
                // Moves every owner with a blank or whitespace email to the exclusion list; ToList
                // is needed because each move removes the owner from SeznamVlastniku while it is
                // being read.
                foreach (var vlastnik in SeznamVlastniku.Where(a => string.IsNullOrWhiteSpace(a.Email)).ToList())
                {
                    VyrazeniVlastnici.Add(vlastnik);
                }
            }
            catch (Exception ex)
            {
                System.Windows.MessageBox.Show("Chyba při zapnutí filtrování.", "Chyba", MessageBoxButton.OK, MessageBoxImage.Error);
                MainWindow.log.ErrorFormat("Chyba při zapnutí filtrování: ({0})", ex);
            }
        }

        /// <summary>
        /// Vypnuté filtrování prázdných E-mailů
        /// </summary>
        private void checkBoxNevyplneny_Unchecked(object sender, RoutedEventArgs e)
        {
            try
            {
                // Returns only blank-email records; records excluded by the duplicate filter all
                // have an address, so the two filters undo independently.
                foreach (var vlastnik in VyrazeniVlastnici.Where(a => string.IsNullOrWhiteSpace(a.Email)).ToList())
                {
                    VyrazeniVlastnici.Remove(vlastnik);
                }
            }
            catch (Exception ex)
            {
                System.Windows.MessageBox.Show("Chyba při vypnutí filtrování.", "Chyba", MessageBoxButton.OK, MessageBoxImage.Error);
                MainWindow.log.ErrorFormat("Chyba při vypnutí filtrování: ({0})", ex);
            }
        }

        /// <summary>
        /// Zapnuté filtrování duplicitních E-mailů
        /// </summary>
        private void checkBoxDuplicitni_Checked(object sender, RoutedEventArgs e)
        {
            try
            {
                // Groups non-blank addresses by email and unit and excludes every record after the
                // first of a group: three records with the same address for one unit leave one,
                // while the same address on two different units leaves both.
                foreach (var vlastnik in SeznamVlastniku.Where(a => !string.IsNullOrWhiteSpace(a.Email)).GroupBy(a => new { a.Email, a.ZastupujeJednotku }).Where(g => g.Count() > 1).SelectMany(g => g.Skip(1)).ToList())
                {
                    VyrazeniVlastnici.Add(vlastnik);
                }
            }
            catch (Exception ex)
            {
                System.Windows.MessageBox.Show("Chyba při zapnutí filtrování.", "Chyba", MessageBoxButton.OK, MessageBoxImage.Error);
                MainWindow.log.ErrorFormat("Chyba při zapnutí filtrování: ({0})", ex);
            }
        }


        /// <summary>
        /// Vypnuté filtrování duplicitních E-mailů
        /// </summary>
        private void checkBoxDuplicitni_Unchecked(object sender, RoutedEventArgs e)
        {
            try
            {
                // Returns every excluded record that has an address, which are exactly the ones
                // the duplicate filter moved.
                foreach (var vlastnik in VyrazeniVlastnici.Where(a => !string.IsNullOrWhiteSpace(a.Email)).ToList())
                {
                    VyrazeniVlastnici.Remove(vlastnik);
                }
            }
            catch (Exception ex)
            {
                System.Windows.MessageBox.Show("Chyba při vypnutí filtrování.", "Chyba", MessageBoxButton.OK, MessageBoxImage.Error);
                MainWindow.log.ErrorFormat("Chyba při vypnutí filtrování: ({0})", ex);
            }
        }

        /// <summary>
        /// Zobrazení hesla [PreviewMouseButtonDown]
        /// </summary>
        private void imageShowHide_PreviewMouseDown(object sender, MouseButtonEventArgs e)
        {
            // Shows the password in plain text only while the mouse button is held; the plain copy
            // is cleared on release.
            imageShowHide.Source = this.FindResource("ImageHide") as System.Windows.Media.ImageSource;
            textBoxZobrazeniHesla.Visibility = Visibility.Visible;
            passwordBoxHeslo.Visibility = Visibility.Collapsed;
            textBoxZobrazeniHesla.Text = passwordBoxHeslo.Password;
        }

        /// <summary>
        /// Schování hesla [PreviewMouseButtonUp]
        /// </summary>
        private void imageShowHide_PreviewMouseUp(object sender, MouseButtonEventArgs e)
        {
            imageShowHide.Source = this.FindResource("ImageShow") as System.Windows.Media.ImageSource;
            textBoxZobrazeniHesla.Visibility = Visibility.Collapsed;
            passwordBoxHeslo.Visibility = Visibility.Visible;
            textBoxZobrazeniHesla.Text = string.Empty;
            passwordBoxHeslo.Focus();
        }
        #endregion

        #region buttonVybratMenu

        /// <summary>
        /// Událost tlačítka Vybrat
        /// </summary>
        private void buttonVybrat_Click(object sender, RoutedEventArgs e)
        {
            Button button = (Button)sender;
            // Opens the button's context menu on a normal click.
            button.ContextMenu.IsOpen = true;
        }

        /// <summary>
        /// Událost pro vybrání všech vlastníků
        /// </summary>
        private void menuItemVybratVse_Click(object sender, RoutedEventArgs e)
        {
            // All is used only to run the setter on every owner; the lambda always returns true so
            // no item stops the pass.
            SeznamVlastniku.All(a => { a.JeVybran = true; return true; });
        }

        /// <summary>
        /// Událost pro vybrání prvního zaznamu od vlastníka
        /// </summary>
        private void menuItemVybratPrvni_Click(object sender, RoutedEventArgs e)
        {
            // Selects the first record of each unit number, so a unit with several owners gets a
            // single mail.
            SeznamVlastniku.GroupBy(a => a.ZastupujeJednotku).Select(a => a.First()).All(a => { a.JeVybran = true; return true; });
        }

        /// <summary>
        /// Událost pro CheckBox Vybrat
        /// </summary>
        private void checkBoxVybrat_Checked(object sender, RoutedEventArgs e)
        {
            // The count is raised before the limit check: with MaximalniDavka 100 and 100 already
            // selected, the next check makes it 101 and that owner is deselected again. The
            // counter is lowered only in checkBoxVybrat_Unchecked.
            PocetVybranychVlastniku++;
            if (PocetVybranychVlastniku > MaximalniDavka)
            {
                PerRollamVlastnik vlastnik = ((CheckBox)e.Source).DataContext as PerRollamVlastnik;
                if (vlastnik == null)
                {
                    return;
                }

                vlastnik.JeVybran = false;
                e.Handled = true;
            }
        }

        /// <summary>
        /// Událost pro CheckBox Vybrat
        /// </summary>
        private void checkBoxVybrat_Unchecked(object sender, RoutedEventArgs e)
        {
            --PocetVybranychVlastniku;
        }

        #endregion
    }
}
