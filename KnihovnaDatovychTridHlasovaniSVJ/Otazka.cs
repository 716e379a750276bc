/*
 * Represents one question voted on at a meeting: its text, its code, the agenda item it belongs
 * to, the required quorum, the start and end of voting, and the participants who vote on it. It
 * has two kinds of properties. Edited ones raise PropertyChanged and report the edit through
 * FunkceAplikace.Nastav_Zmenu(true). Result ones are marked [XmlIgnore] and only raise
 * PropertyChanged; they cover attendance, the shares for, against and abstaining, and the quorate
 * and approved flags. Nothing in this class computes the results; it asks FunkceAplikace to
 * recalculate them when the participant list or the quorum rule changes.
 */
using System;
using System.ComponentModel;
using System.Collections.ObjectModel;
using System.Xml.Serialization;
using System.Windows;
using System.Runtime.CompilerServices;

namespace KnihovnaDatovychTridHlasovaniSVJ

{
    public class Otazka : INotifyPropertyChanged
    {
        #region Properties Changed
        public event PropertyChangedEventHandler PropertyChanged;
        private void NotifyPropertyChanged([CallerMemberName]string propertyName = "")
        {
            if (PropertyChanged != null)
            {
                PropertyChanged(this, new PropertyChangedEventArgs(propertyName));
            }
        }
        #endregion
        // Položky otázky
        private string _textOtazky = string.Empty;
        /// <summary>
        /// Defaults to the first enum member, PulPritomnych, for a new question.
        /// </summary>
        private Kvorum _jakschvalit;
        private int _kodOtazky;
        /// <summary>
        /// Starts as Guid.Empty until an agenda item's id is assigned.
        /// </summary>
        private Guid _idBoduProgramu = Guid.Empty;
        /// <summary>
        /// The attendance and vote results are stored as doubles, whether they hold counts or
        /// percentages.
        /// </summary>
        private double _u_pritomno;
        /// <summary>
        /// The U_ fields hold attendance and the quorum outcome, and the H_ fields hold the vote
        /// shares; all of them back [XmlIgnore] properties.
        /// </summary>
        private double _u_nepritomno;
        private double _u_pritomnoProcent;
        private double _u_nepritomnoProcent;
        private double _h_proZpritomnych;
        private double _h_proZeVsech;
        private double _h_protiZpritomnych;
        private double _h_protiZeVsech;
        private double _h_zdrzelZpritomnych;
        private double _h_zdrzelZeVsech;
        /// <summary>
        /// Both start false, so a question counts as neither quorate nor approved until a
        /// recalculation sets them.
        /// </summary>
        private bool _u_usnasenischopna;
        private bool _u_schvaleno;
        private bool _nehlasovano;
        /// <summary>
        /// Both timestamps start at default(DateTime), that is DateTime.MinValue, until they are
        /// set.
        /// </summary>
        private DateTime _zacatek;
        private DateTime _konec;


        /// <summary>
        /// Text Otázky
        /// </summary>
        public string TextOtazky
        {
            get { return _textOtazky; }
            set
            {
                // Strings are compared by value, so an unchanged text neither notifies nor flags a
                // change.
                if (value != _textOtazky)
                {
                    _textOtazky = value;
                    NotifyPropertyChanged("TextOtazky");
                    FunkceAplikace.Nastav_Zmenu(true);
                }
            }       
         }

        /// <summary>
        /// Kód Otázky
        /// </summary>
        public int KodOtazky
        {
            get { return _kodOtazky; }
            set
            {
                // KodOtazky starts at 0 for a new question.
                if (value != _kodOtazky)
                {
                    _kodOtazky = value;
                    NotifyPropertyChanged("KodOtazky");
                    FunkceAplikace.Nastav_Zmenu(true);
                }
            }
        }

        /// <summary>
        /// GUID Bodu programu, ke kterému otázka vztažena 
        /// </summary>
        public Guid IdBoduProgramu
        {
            get { return _idBoduProgramu; }
            set
            {
                // Guid != compares values, so reassigning the same id raises nothing.
                if (value != _idBoduProgramu)
                {
                    _idBoduProgramu = value;
                    NotifyPropertyChanged("IdBoduProgramu");
                    FunkceAplikace.Nastav_Zmenu(true);
                }
            }
        }

        /// <summary>
        /// Kvorum potřebné ke schválení návrhu rozhodnutí.
        /// </summary>
        [TypeConverter(typeof(EnumDescriptionTypeConverter))]
        public enum Kvorum
        {
            /// <summary>
            /// The Description attributes carry the display texts used with the
            /// EnumDescriptionTypeConverter named on the enum. Member order fixes the numeric
            /// values, starting with PulPritomnych as 0, so reordering the members changes the
            /// default of JakSchvalit.
            /// </summary>
            [Description(">50 % z přítomných")]
            PulPritomnych,
            [Description(">50 % ze všech")]
            PulVsech,
            [Description("Tři pětiny z přítomných")]
            TriPetinyPritomnych,
            [Description("Tři pětiny ze všech")]
            TriPetinyVsech,
            [Description("Dvě třetiny z přítomných")]
            DveTretinyPritomnych,
            [Description("Dvě třetiny ze všech")]
            DveTretinyVsech,
            [Description("75 % z přítomných")]
            TriCtvrtePritomnych,
            [Description("75 % ze všech")]
            TriCtvrteVsech,
            [Description("80 % z přítomných")]
            CtyriPetinyPritomnych,
            [Description("80 % ze všech")]
            CtyriPetinyVsech,
            [Description("100 % ze všech")]
            Vsichni,
            [Description("Pouze na vědomí")]
            PouzeNaVedomi
        }

       
        /// <summary>
        /// Počet Přítomných vlastníků
        /// </summary>
        [XmlIgnore]
        public double U_pritomno
        {
            get { return _u_pritomno; }
            set
            {
                // Result setters notify but do not call Nastav_Zmenu, so a recalculation is not
                // reported as an edit. [XmlIgnore] keeps these values out of XML, so a newly
                // created or loaded question holds 0 here until it is recalculated.
                if (value != _u_pritomno)
                {
                    _u_pritomno = value;
                    NotifyPropertyChanged("U_pritomno");
                }
            }
        }

        /// <summary>
        /// Počet Nepřítomných vlastníků
        /// </summary>
        [XmlIgnore]
        public double U_nepritomno
        {
            get { return _u_nepritomno; }
            set
            {
                if (value != _u_nepritomno)
                {
                    _u_nepritomno = value;
                    NotifyPropertyChanged("U_nepritomno");
                }
            }
        }

        /// <summary>
        /// Procento Přítomných vlastníků
        /// </summary>
        [XmlIgnore]
        public double U_pritomnoProcent
        {
            get { return _u_pritomnoProcent; }
            set
            {
                if (value != _u_pritomnoProcent)
                {
                    _u_pritomnoProcent = value;
                    NotifyPropertyChanged("U_pritomnoProcent");
                }
            }
        }

        /// <summary>
        /// Procento Nepřítomných vlastníků
        /// </summary>
        [XmlIgnore]
        public double U_nepritomnoProcent
        {
            get { return _u_nepritomnoProcent; }
            set
            {
                if (value != _u_nepritomnoProcent)
                {
                    _u_nepritomnoProcent = value;
                    NotifyPropertyChanged("U_nepritomnoProcent");
                }
            }
        }

        /// <summary>
        /// Procento pro návrh z přítomných vlastníků
        /// </summary>
        [XmlIgnore]
        public double H_proZpritomnych
        {
            get { return _h_proZpritomnych; }
            set
            {
                // double != compares exactly, so a recalculated value that differs only in the
                // last bit still notifies. NaN never equals itself, so assigning NaN notifies
                // every time.
                if (value != _h_proZpritomnych)
                {
                    _h_proZpritomnych = value;
                    NotifyPropertyChanged("H_proZpritomnych");
                }
            }
        }

        /// <summary>
        /// Plocenta pro návrh ze všech vlastníků
        /// </summary>
        [XmlIgnore]
        public double H_proZeVsech
        {
            get { return _h_proZeVsech; }
            set
            {
                if (value != _h_proZeVsech)
                {
                    _h_proZeVsech = value;
                    NotifyPropertyChanged("H_proZeVsech");
                }
            }
        }

        /// <summary>
        /// Procenta proti návrhu z přítomných vlastníků
        /// </summary>
        [XmlIgnore]
        public double H_protiZpritomnych
        {
            get { return _h_protiZpritomnych; }
            set
            {
                if (value != _h_protiZpritomnych)
                {
                    _h_protiZpritomnych = value;
                    NotifyPropertyChanged("H_protiZpritomnych");
                }
            }
        }

        /// <summary>
        /// Procenta proti návrhu ze všech vlastníků
        /// </summary>
        [XmlIgnore]
        public double H_protiZeVsech
        {
            get { return _h_protiZeVsech; }
            set
            {
                if (value != _h_protiZeVsech)
                {
                    _h_protiZeVsech = value;
                    NotifyPropertyChanged("H_protiZeVsech");
                }
            }
        }

        /// <summary>
        /// Procenta zdržel se návrhu z přítomných vlastníků
        /// </summary>
        [XmlIgnore]
        public double H_zdrzelZpritomnych
        {
            get { return _h_zdrzelZpritomnych; }
            set
            {
                if (value != _h_zdrzelZpritomnych)
                {
                    _h_zdrzelZpritomnych = value;
                    NotifyPropertyChanged("H_zdrzelZpritomnych");
                }
            }
        }

        /// <summary>
        /// Procenta zdržel se návrhu ze všech vlastníků
        /// </summary>
        [XmlIgnore]
        public double H_zdrzelZeVsech
        {
            get { return _h_zdrzelZeVsech; }
            set
            {
                if (value != _h_zdrzelZeVsech)
                {
                    _h_zdrzelZeVsech = value;
                    NotifyPropertyChanged("H_zdrzelZeVsech");
                }
            }
        }

        /// <summary>
        /// Je usnášeníschopná (True/False)
        /// </summary>
        [XmlIgnore]
        public bool U_usnasenischopna
        {
            // Like the other results, this defaults to false for a new question.
            get { return _u_usnasenischopna; }
            set
            {
                if (value != _u_usnasenischopna)
                {
                    _u_usnasenischopna = value;
                    NotifyPropertyChanged("U_usnasenischopna");
                }
            }
        }

        /// <summary>
        /// Je odsouhlaseno (True/False)
        /// </summary>
        [XmlIgnore]
        public bool U_schvaleno
        {
            get { return _u_schvaleno; }
            set
            {
                if (value != _u_schvaleno)
                {
                    _u_schvaleno = value;
                    NotifyPropertyChanged("U_schvaleno");
                }
            }
        }

        /// <summary>
        /// Nehlasovat o návrhu (True/False)
        /// </summary>
        public bool Nehlasovano
        {
            // Unlike the result flags above, Nehlasovano is persisted and flags a change.
            get { return _nehlasovano; }
            set
            {
                if (value != _nehlasovano)
                {
                    _nehlasovano = value;
                    NotifyPropertyChanged("Nehlasovano");
                    FunkceAplikace.Nastav_Zmenu(true);
                }
            }
        }

        /// <summary>
        /// Jak schválit
        /// </summary>
        public Kvorum JakSchvalit
        {
            get { return _jakschvalit; }
            set
            {
                // Changing the quorum rule recalculates every question, not only this one.
                if (value != _jakschvalit)
                {
                    _jakschvalit = value;
                    NotifyPropertyChanged("JakSchvalit");
                    // Nastav_Zmenu runs before the recalculation, so the edit is flagged even if
                    // the recalculation throws.
                    FunkceAplikace.Nastav_Zmenu(true);
                    FunkceAplikace.UsnasenischopnostHlasovaniProcentaProVsechnyOtazky();
                }
            }
        }

        /// <summary>
        /// Začátek hlasování.
        /// </summary>
        public DateTime Zacatek
        {
            get { return _zacatek; }
            set
            {
                // DateTime != compares ticks, so only an actual change of time is reported.
                if (value != _zacatek)
                {
                    _zacatek = value;
                    NotifyPropertyChanged("Zacatek");
                    FunkceAplikace.Nastav_Zmenu(true);
                }
            }
        }

        /// <summary>
        /// Konec hlasování
        /// </summary>
        public DateTime Konec
        {
            get { return _konec; }
            set
            {
                if (value != _konec)
                {
                    _konec = value;
                    NotifyPropertyChanged("Konec");
                    FunkceAplikace.Nastav_Zmenu(true);
                }
            }
        }

        #region Otázka - vlastníci
        //Kolekce účastníků
        private ObservableCollection<Ucastnik> _Ucastnici = new ObservableCollection<Ucastnik>();
        /// <summary>
        /// Účastníci hlasování o otázce
        /// </summary>
        public ObservableCollection<Ucastnik> Ucastnici
        {
            // The setter swaps the collection without notifying anyone.
            get { return _Ucastnici; }
            set { _Ucastnici = value; }
        }

        //Konstruktor
        public Otazka()
        {
            // The handler is subscribed to the collection created by the field initializer. A
            // collection assigned later through the Ucastnici setter does not get it, so changes
            // to that collection trigger no recalculation.
            Ucastnici.CollectionChanged += Ucastnici_CollectionChanged;
        }

        /// <summary>
        /// Runs when participants are added, removed, replaced, moved or cleared, and recalculates
        /// only this question. Edits to a participant's own properties do not raise
        /// CollectionChanged.
        /// </summary>
        private void Ucastnici_CollectionChanged(object sender, System.Collections.Specialized.NotifyCollectionChangedEventArgs e)
        {
            // Přepočítej usnášeníschopnost při změně účastníků
            try
            {
                // Every exception from the recalculation is swallowed, so a failed recalculation
                // never reaches the code that changed the collection.
                FunkceAplikace.UsnasenischopnostHlasovaniProcenta(this);
            }
            catch
            {
            }
        }
        #endregion
    }
}
