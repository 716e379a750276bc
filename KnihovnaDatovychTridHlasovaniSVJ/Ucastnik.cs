/*
 * Represents a participant of a meeting: a person inherited from Osoba, plus a vote choice, the
 * units the participant represents, and the represented share as numerator, denominator and
 * percentage. A change of vote asks FunkceAplikace to recalculate every question and flags the
 * edit. ZastupovaneJednotkyString is rebuilt from the represented units on every read.
 */
using System;
using System.ComponentModel;
using System.Collections.ObjectModel;
using System.Xml.Serialization;
using System.Windows;
using System.Runtime.CompilerServices;
using System.Linq;

namespace KnihovnaDatovychTridHlasovaniSVJ
{
    public class Ucastnik : Osoba, INotifyPropertyChanged
    {
        #region Properties Changed
        /// <summary>
        /// This hides Osoba's PropertyChanged, and because the class lists INotifyPropertyChanged
        /// again, the interface maps to this event. The setters in this class raise it, while the
        /// inherited setters Jmeno, Bydliste, Email and Mobil raise Osoba's event instead.
        /// </summary>
        public event PropertyChangedEventHandler PropertyChanged;
        private void NotifyPropertyChanged([CallerMemberName]string propertyName = "")
        {
            if (PropertyChanged != null)
            {
                PropertyChanged(this, new PropertyChangedEventArgs(propertyName));
            }
        }
        #endregion


        private string _zastupovaneJednotkyString;

        /// <summary>
        /// A fresh Guid per instance; IDUcastnik exposes it with a plain get/set that raises no
        /// notification.
        /// </summary>
        private Guid idUcastnika = Guid.NewGuid();

        /// <summary>
        /// Zde je definován unikátní identifikátor účastníka schůze podle kterého je možné určit jednoznačně o jakou účastníka se jedná.
        /// </summary>
        public Guid IDUcastnik
        {
            get { return idUcastnika; }
            set { idUcastnika = value; }
        }

        [TypeConverter(typeof(EnumDescriptionTypeConverter))]
        public enum Hlasovani
        {
            /// <summary>
            /// ZdrzelSe comes first and so has the value 0, which makes it the vote of every new
            /// participant until JakHlasoval is set.
            /// </summary>
            [Description("Zdržel se")]
            ZdrzelSe,

            [Description("Pro")]
            Pro,

            [Description("Proti")]
            Proti,

        }

      
        private Ucastnik.Hlasovani _jakHlasoval;

        /// <summary>
        /// Zde je uloženo jak hlasoval účastník při hlasování na schůzi.
        /// </summary>
        public Ucastnik.Hlasovani JakHlasoval
        {
            get { return _jakHlasoval; }
            set 
            {
                if (value != _jakHlasoval)
                {
                    _jakHlasoval = value;
                    NotifyPropertyChanged("JakHlasoval");
                    // The recalculation covers all questions and runs before Nastav_Zmenu.
                    FunkceAplikace.UsnasenischopnostHlasovaniProcentaProVsechnyOtazky();
                    FunkceAplikace.Nastav_Zmenu(true);
                }
            }
        }

        #region Zastupované jednotky Účastníka

        // Seznam zastupovaných jednotek.

        /// <summary>
        /// Seznam jednotek která tento uživatel zastupuje, může kupříkladu zastupovat více uživatelů v případě manželů.
        /// Zastupovaný uživatel ale nemusí mít žádné zastupované jednotky.
        /// </summary>
        public ObservableCollection<Jednotka> ZastupovaneJednotky
        {
            // The setter swaps the collection without notifying anyone and without refreshing
            // ZastupovaneJednotkyString.
            get { return _Jednotky; }
            set { _Jednotky = value; }
        }

        private ObservableCollection<Jednotka> _Jednotky = new ObservableCollection<Jednotka>();

        /// <summary>
        /// Čísla zastupovaných jednotek jako text.
        /// </summary>
        public string ZastupovaneJednotkyString
        {
            get { return ZastupovaneJednotkySlovy(); }
            set
            {
                // Any assigned value is discarded: the setter recomputes the text and raises
                // PropertyChanged, so assigning is a way to make bindings re-read the list after
                // units change.
                _zastupovaneJednotkyString = ZastupovaneJednotkySlovy();
                NotifyPropertyChanged("ZastupovaneJednotkyString");
            }
        }

        /// <summary>
        /// Joins the unit numbers in collection order: units 3 and 12 give "3, 12", and an empty
        /// collection gives an empty string.
        /// </summary>
        private string ZastupovaneJednotkySlovy()
        {
            // Převede čísla zastupovaných jednotek na pole a spojí je funkcí Join.
            return String.Join(", ", ZastupovaneJednotky.Select(jednotka => jednotka.CisloJednotky).ToArray());
        }

        private int _podilZastupovanychJednotekCitatel;

        public int PodilZastupovanychJednotekCitatel
        {
            get { return _podilZastupovanychJednotekCitatel; }
            set
            {
                // The share properties raise PropertyChanged but do not call Nastav_Zmenu. They
                // start at 0, so a participant with no represented units holds 0/0 and 0 percent.
                if (value != _podilZastupovanychJednotekCitatel)
                {
                    _podilZastupovanychJednotekCitatel = value;
                    NotifyPropertyChanged("PodilZastupovanychJednotekCitatel");
                }
            }
        }

        private int _podilZastupovanychJednotekJmenovatel;

        public int PodilZastupovanychJednotekJmenovatel
        {
            get { return _podilZastupovanychJednotekJmenovatel; }
            set
            {
                if (value != _podilZastupovanychJednotekJmenovatel)
                {
                    _podilZastupovanychJednotekJmenovatel = value;
                    NotifyPropertyChanged("PodilZastupovanychJednotekJmenovatel");
                }
            }
        }

        private double _podilZastupovanychJednotekProcenta;
        public double PodilZastupovanychJednotekProcenta
        {
            get { return _podilZastupovanychJednotekProcenta; }
            set
            {
                if (value != _podilZastupovanychJednotekProcenta)
                {
                    _podilZastupovanychJednotekProcenta = value;
                    NotifyPropertyChanged("PodilZastupovanychJednotekProcenta");
                }
            }
        }

        #endregion

        #region Konstruktory
        /// <summary>
        /// Passes name and residence to Osoba's constructor, whose setters raise Osoba's event
        /// rather than this class's.
        /// </summary>
        public Ucastnik(string jmeno, string bydliste) : base (jmeno, bydliste)
        {
            
        }

        public Ucastnik()
        {
        }
        #endregion
    }

}
