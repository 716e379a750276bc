/*
 * Models one unit of the building: its number, its share of the whole association as a
 * numerator/denominator pair, its type, its floor and its owners in a BindingList. The scalar
 * setters share one pattern: on a real change they raise PropertyChanged and report the edit
 * through FunkceAplikace.Nastav_Zmenu(true). SeznamVlastnikuJednotky is rebuilt from the owner
 * list on every read, so it always matches the current owners.
 */
using System;
using System.Windows;
using System.ComponentModel;
using System.Xml.Serialization;
using System.Runtime.CompilerServices;

namespace KnihovnaDatovychTridHlasovaniSVJ
{
    public class Jednotka : INotifyPropertyChanged
    {
        public System.Guid IDJednotka
        {
            get { return idJednotky; }
            set { idJednotky = value; }
        }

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
        #region Vlastnosti
        // Položky jednotky
        private string _cisloJednotky = string.Empty;
        /// <summary>
        /// Both share parts start at 1, so an untouched unit holds the share 1/1.
        /// </summary>
        private int _podilnaSVJCitatel = 1;
        private int _podilnaSVJJmenovatel = 1;
        private string _typJednotky = string.Empty;
        private string _podlaziJednotky = string.Empty;
        /// <summary>
        /// A new Guid per instance; IDJednotka exposes it with a plain get/set that raises no
        /// notification and flags no change.
        /// </summary>
        private Guid idJednotky = Guid.NewGuid();

        /// <summary>
        /// Číslo jednotky
        /// </summary>
        public string CisloJednotky
        {
            get { return _cisloJednotky; }
            set
            {
                if (value != _cisloJednotky)
                {
                    _cisloJednotky = value;
                    NotifyPropertyChanged("CisloJednotky");
                    FunkceAplikace.Nastav_Zmenu(true);
                }
            }
        }

        /// <summary>
        /// Celá čísla, která dohromady tvoří poměr vlastnického podílu v SVJ k celému domu
        /// </summary>
        public int PodilnaSVJCitatel
        {
            get { return _podilnaSVJCitatel; }
            set
            {
                if (value != _podilnaSVJCitatel)
                {
                    _podilnaSVJCitatel = value;
                    NotifyPropertyChanged("PodilnaSVJCitatel");
                    FunkceAplikace.Nastav_Zmenu(true);
                }
            }
        }

        public int PodilnaSVJJmenovatel
        {
            get { return _podilnaSVJJmenovatel; }
            set
            {
                if (value != _podilnaSVJJmenovatel)
                {
                    _podilnaSVJJmenovatel = value;
                    NotifyPropertyChanged("PodilnaSVJJmenovatel");
                    FunkceAplikace.Nastav_Zmenu(true);
                }
            }
        }

        /// <summary>
        /// Typ jednotky (byt, nebytový prostor, garáž)
        /// </summary>
        public string TypJednotky
        {
            get { return _typJednotky; }
            set
            {
                if (value != _typJednotky)
                {
                    _typJednotky = value;
                    NotifyPropertyChanged("TypJednotky");
                    FunkceAplikace.Nastav_Zmenu(true);
                }
            }
        }

        public string PodlaziJednotky
        {
            get { return _podlaziJednotky; }
            set
            {
                if (value != _podlaziJednotky)
                {
                    _podlaziJednotky = value;
                    NotifyPropertyChanged("PodlaziJednotky");
                    FunkceAplikace.Nastav_Zmenu(true);
                }
            }
        }

        /// <summary>
        /// Read-only and computed by VyjmenujVlastnikyJednotky on every get; no code here raises
        /// PropertyChanged for it when owners are added, removed or renamed.
        /// </summary>
        public string SeznamVlastnikuJednotky
        {
            get { return VyjmenujVlastnikyJednotky(); }
        }


        #region BindingList
        private BindingList<Vlastnik> _Vlastnici = new BindingList<Vlastnik>();
        /// <summary>
        /// The setter swaps the whole list without raising PropertyChanged or flagging a change.
        /// </summary>
        public BindingList<Vlastnik> VlastniciJednotky
        {
            get { return _Vlastnici; }
            set { _Vlastnici = value; }
        }
        #endregion
        

        #endregion

        #region Konstruktory
        /// <summary>
        /// Goes through the property setters, so notification and Nastav_Zmenu fire only for fields
        /// that actually change: new Jednotka("5", 1, 1) reports CisloJednotky but neither share
        /// part, because both already equal 1.
        /// </summary>
        public Jednotka(string CisloJednotky, int PodilnaSVJCitatel, int PodilnaSVJJmenovatel)
        {
            this.CisloJednotky = CisloJednotky;
            this.PodilnaSVJCitatel = PodilnaSVJCitatel;
            this.PodilnaSVJJmenovatel = PodilnaSVJJmenovatel;
        }

        /// <summary>
        /// A public parameterless constructor, which XmlSerializer needs in order to create the
        /// type; all fields keep their initial values.
        /// </summary>
        public Jednotka()
        {

        }
        #endregion

        #region Metody
        /// <summary>
        /// Metoda, která vyjmenuje majitele/spoluvlastníky jednotky
        /// </summary>
        /// <returns></returns>
        private string VyjmenujVlastnikyJednotky()
        {
            // Builds the text by concatenation: owners named A and B give "A, B", and no owners
            // give an empty string. A separator is added only once the text is non-empty, so a
            // leading owner with an empty name adds neither text nor comma.
            string sezznam_vlastniku = string.Empty;
            foreach (Vlastnik vlastnik in VlastniciJednotky)
            {
                if (sezznam_vlastniku.Length == 0)
                {
                    sezznam_vlastniku = vlastnik.Jmeno;
                }
                else
                {
                    sezznam_vlastniku += ", ";
                    sezznam_vlastniku += vlastnik.Jmeno;
                }
            }

            return sezznam_vlastniku;
        }
        #endregion
    }
}
