/*
 * Holds one meeting of the association: its header data, the units of the building, the questions,
 * the agenda, the attachments and the minutes. The header data are the names, place, date and
 * time, the per rollam and substitute-meeting flags, and the officers, and their setters raise
 * PropertyChanged and report edits through FunkceAplikace.Nastav_Zmenu(true). The constructor
 * wires the unit list so that each ListChanged recomputes the association's total share and then
 * the percentages of all questions. It also hands a unit that is about to be removed, together
 * with this meeting, to FunkceAplikace.SmazaniJednotkyZeSeznamuZastupovanychJednotek. Switching
 * the substitute-meeting flag recalculates each question as well.
 */
using System;
using System.ComponentModel;
using System.Xml.Serialization;
using System.Xml.Schema;
using System.Windows;
using System.Windows.Threading;
using System.Runtime.CompilerServices;

namespace KnihovnaDatovychTridHlasovaniSVJ
{
    public class SVJschuze : INotifyPropertyChanged
    {
        #region Properties Changed
        public event PropertyChangedEventHandler PropertyChanged;
        /// <summary>
        /// Raised only when a handler is attached; every setter in this class passes the property
        /// name explicitly.
        /// </summary>
        private void NotifyPropertyChanged([CallerMemberName]string propertyName = "")
        {
            if (PropertyChanged != null)
            {
                PropertyChanged(this, new PropertyChangedEventArgs(propertyName));
            }
        }
        #endregion
        // Položky Schůze
        private DateTime _datumKonani;
        /// <summary>
        /// Set to the current time of day when the object is created, while the constructor sets
        /// the date to today at midnight.
        /// </summary>
        private TimeSpan _casKonani = DateTime.Now.TimeOfDay;
        private bool _perRollam;
        private bool _nahradniShromazdeni;
        private int _kodSchuze;
        /// <summary>
        /// The total share as a fraction, kept alongside the text in _podilyCelkem; all three are
        /// derived from Jednotky and are not edited directly.
        /// </summary>
        private long _podilyCelkemCitatel;
        private long _podilyCelkemJmenovatel;
        private string _nazevSVJ = string.Empty;
        private string _nazevSchuze = string.Empty;
        private string _mistoKonani = string.Empty;
        private string _podilyCelkem = string.Empty;
        /// <summary>
        /// The four officer names start as null rather than as empty strings.
        /// </summary>
        private string _predseda;
        private string _overovatel;
        private string _mistopredseda;
        private string _clenvyboru;
        /// <summary>
        /// Marked [XmlIgnore] through IDSchuze, so XmlSerializer neither writes nor reads it, and
        /// an instance it creates keeps the new Guid from this initializer.
        /// </summary>
        private Guid idSchuze = Guid.NewGuid();

        /// <summary>
        /// Zde je definován unikátní identifikátor schůze podle kterého je možné určit jednoznačně o jakou schůzi se jedná.
        /// </summary>
        [XmlIgnore]
        public Guid IDSchuze
        {
            get { return idSchuze; }
            set { idSchuze = value; }
        }

        #region Kolekce v objektu schůze
        /// <summary>
        /// Seznam jednotek v domě pro který se schůze koná. 
        /// </summary>
        public BindingListJednotky<Jednotka> Jednotky { get; set; } = new BindingListJednotky<Jednotka>();

        /// <summary>
        /// Body programu schůze, nad kterými se hlasuje.
        /// </summary>
        public BindingList<Otazka> Otazky { get; set; } = new BindingList<Otazka>();

        /// <summary>
        /// Program schůze.
        /// </summary>
        public BindingListProgramSchuze<BodProgramuSchuze> ProgramSchuze { get; set; } = new BindingListProgramSchuze<BodProgramuSchuze>();

        /// <summary>
        /// Kolekce příloh schůze.
        /// </summary>
        public BindingList<Priloha> SeznamPriloh { get; set; } = new BindingList<Priloha>();
        #endregion

        #region Konstruktory
        /// <summary>
        /// DatumKonani's setter has no equality check, so building a meeting always raises
        /// PropertyChanged and calls Nastav_Zmenu(true). The handlers are attached to the lists
        /// created by the property initializers; lists assigned later through the setters carry no
        /// handlers.
        /// </summary>
        public SVJschuze()
        {
            // Inicializace zapisu schuze
            ZapisSchuze = new ZapisSchuze();
            // Nastaví datum konání schůze podle dnešního data.
            DatumKonani = DateTime.Today;


           

            // Pokud se změní kolekce jednotek, přepočítá se celkový podíl.
            Jednotky.ListChanged += Jednotky_ListChanged;
            // BeforeRemove hands over the unit being removed.
            Jednotky.BeforeRemove += SmazaniJednotkyZeZastupovanychJednotek;
        }

        /// <summary>
        /// Uses two separate try blocks, so a failed total-share calculation does not stop the
        /// question recalculation that follows.
        /// </summary>
        private void Jednotky_ListChanged(object sender, System.ComponentModel.ListChangedEventArgs e)
        {
            try
            {
                // Přepočítej celkový podíl za SVJ
                Tuple <string, long, long> celkovyPodil = FunkceAplikace.Celkem_podil_za_SVJ(this);
                // Celkem_podil_za_SVJ returns the total as text plus numerator and denominator.
                // Each part goes through its own setter, so only the parts that changed raise a
                // notification.
                PodilyCelkem = celkovyPodil.Item1;
                PodilyCelkemCitatel = celkovyPodil.Item2;
                PodilyCelkemJmenovatel = celkovyPodil.Item3;
            }
            catch (Exception)
            {
                // When the calculation throws, the text shows an error message and the fraction
                // becomes 0/1; the denominator stays non-zero, so the fraction reads as zero.
                PodilyCelkem = "Nelze vypočítat";
                PodilyCelkemCitatel = 0;
                PodilyCelkemJmenovatel = 1;
            }
           
            


            // Every exception is swallowed here, so a failing question recalculation never makes a
            // change to the unit list fail.
            try
            {
                // Přepočítej usnášeníschopnost pro všechny body programu
                FunkceAplikace.UsnasenischopnostHlasovaniProcentaProVsechnyOtazky();
            }
            catch
            {
            }
        }

        private void SmazaniJednotkyZeZastupovanychJednotek(Jednotka deletedItem)
        {
            // Passes the unit and this meeting to FunkceAplikace without any exception handling,
            // so a failure goes back to whoever raised BeforeRemove.
            FunkceAplikace.SmazaniJednotkyZeSeznamuZastupovanychJednotek(deletedItem, this);
        }
        #endregion

        #region Zapis Schuzu

        /// <summary>
        /// Zápis schůze
        /// </summary>
        public ZapisSchuze ZapisSchuze { get; set; }
        
        /// <summary>
        /// Název společenství
        /// </summary>
        public string NazevSVJ
        {
            get { return _nazevSVJ; }
            set
            {
                if (value != _nazevSVJ)
                {
                    _nazevSVJ = value;
                    NotifyPropertyChanged("NazevSVJ");
                    FunkceAplikace.Nastav_Zmenu(true);
                }
            }
        }


        /// <summary>
        /// Název schůze
        /// </summary>
        public string NazevSchuze
        {
            get { return _nazevSchuze; }
            set
            {
                if (value != _nazevSchuze)
                {
                    _nazevSchuze = value;
                    NotifyPropertyChanged("NazevSchuze");
                    FunkceAplikace.Nastav_Zmenu(true);
                }
            }
        }

        /// <summary>
        /// Místo konání schůze
        /// </summary>
        public string MistoKonani
        {
            get { return _mistoKonani; }
            set
            {
                if (value != _mistoKonani)
                {
                    _mistoKonani = value;
                    NotifyPropertyChanged("MistoKonani");
                    FunkceAplikace.Nastav_Zmenu(true);
                }
            }
        }

        /// <summary>
        /// Datum konání schůze.
        /// </summary>
        public DateTime DatumKonani
        {
            get { return _datumKonani; }
            set
            {
                // Unlike the other setters, this one has no equality check, so assigning the same
                // date still notifies and flags a change.
                _datumKonani = value;
                NotifyPropertyChanged("DatumKonani");
                FunkceAplikace.Nastav_Zmenu(true);
            }
        }

        public TimeSpan CasKonani
        {
            get { return _casKonani; }
            set
            {
                if (value != _casKonani)
                {
                    _casKonani = value;
                    NotifyPropertyChanged("CasKonani");
                    FunkceAplikace.Nastav_Zmenu(true);
                }
            }
        }

        /// <summary>
        /// Zda se jedná o hlasování per rollam
        /// </summary>
        public bool PerRollam
        {
            get { return _perRollam; }
            set
            {
                // Unlike NahradniShromazdeni, changing PerRollam triggers no recalculation here.
                if (value != _perRollam)
                {
                    _perRollam = value;
                    NotifyPropertyChanged("PerRollam");
                    FunkceAplikace.Nastav_Zmenu(true);
                }
            }
        }

        /// <summary>
        /// Zda se jedná o náhradní shromáždění
        /// </summary>
        public bool NahradniShromazdeni
        {
            get { return _nahradniShromazdeni; }
            set
            {
                if (value != _nahradniShromazdeni)
                {
                    _nahradniShromazdeni = value;
                    NotifyPropertyChanged("NahradniShromazdeni");
                    FunkceAplikace.Nastav_Zmenu(true);
                    // Přepočítej usnášeníschopnost pro všechny body programu
                    foreach (Otazka otazka in Otazky)
                    {
                        // Recalculates each question directly, without the try/catch used in
                        // Jednotky_ListChanged. An error therefore reaches the caller of this
                        // setter after the flag and the notification have already been set.
                        FunkceAplikace.UsnasenischopnostHlasovaniProcenta(otazka);
                    }
                }
            }
        }

        /// <summary>
        /// Kód schůze
        /// </summary>
        public int KodSchuze
        {
            get { return _kodSchuze; }
            set
            {
                if (value != _kodSchuze)
                {
                    _kodSchuze = value;
                    NotifyPropertyChanged("KodSchuze");
                    FunkceAplikace.Nastav_Zmenu(true);
                }
            }
        }

        /// <summary>
        /// Celkový podíl v procentech, který by měl dosáhnout 100%.
        /// Vypočítá se vždy když se změní nějaká jednotka.
        /// </summary>
        [XmlIgnore]
        public string PodilyCelkem
        {
            get { return _podilyCelkem; }
            set
            {
                // These derived totals still call Nastav_Zmenu, so recomputing them after a unit
                // change also flags the meeting as changed.
                if (value != _podilyCelkem)
                {
                    _podilyCelkem = value;
                    NotifyPropertyChanged("PodilyCelkem");
                    FunkceAplikace.Nastav_Zmenu(true);
                }
            }
        }

        /// <summary>
        /// Čitatel celkového podílu za SVJ.
        /// </summary>
        [XmlIgnore]
        public long PodilyCelkemCitatel
        {
            get { return _podilyCelkemCitatel; }
            set
            {
                if (value != _podilyCelkemCitatel)
                {
                    _podilyCelkemCitatel = value;
                    NotifyPropertyChanged("PodilyCelkemCitatel");
                    FunkceAplikace.Nastav_Zmenu(true);
                }
            }
        }

        /// <summary>
        /// Jmenovatel celkového podílu za SVJ.
        /// </summary>
        [XmlIgnore]
        public long PodilyCelkemJmenovatel
        {
            get { return _podilyCelkemJmenovatel; }
            set
            {
                if (value != _podilyCelkemJmenovatel)
                {
                    _podilyCelkemJmenovatel = value;
                    NotifyPropertyChanged("PodilyCelkemJmenovatel");
                    FunkceAplikace.Nastav_Zmenu(true);
                }
            }
        }
        /// <summary>
        /// Předseda schůze
        /// </summary>
        public string Predseda
        {
            get { return _predseda; }
            set
            {
                // A null start value counts as different from any string, including an empty one,
                // so the first assignment always notifies.
                if (value != _predseda)
                {
                    _predseda = value;
                    NotifyPropertyChanged("Predseda");
                    FunkceAplikace.Nastav_Zmenu(true);
                }
            }
        }

        public string Overovatel
        {
            get { return _overovatel; }
            set
            {
                if (value != _overovatel)
                {
                    _overovatel = value;
                    NotifyPropertyChanged("Overovatel");
                    FunkceAplikace.Nastav_Zmenu(true);
                }
            }
        }

        public string Mistopredseda
        {
            get { return _mistopredseda; }
            set
            {
                if (value != _mistopredseda)
                {
                    _mistopredseda = value;
                    NotifyPropertyChanged("Mistopredseda");
                    FunkceAplikace.Nastav_Zmenu(true);
                }
            }
        }

        public string Clenvyboru
        {
            get { return _clenvyboru; }
            set
            {
                if (value != _clenvyboru)
                {
                    _clenvyboru = value;
                    NotifyPropertyChanged("Clenvyboru");
                    FunkceAplikace.Nastav_Zmenu(true);
                }
            }
        }
        #endregion

    }
}
