using System.ComponentModel;
using System.Runtime.CompilerServices;

namespace KnihovnaDatovychTridHlasovaniSVJ
{
    /// <summary>
    /// Owner of a unit with a fractional share of it, for example 1/2 for one of two equal
    /// co-owners.
    /// </summary>
    public class Vlastnik : Osoba
    {
        #region Properties Changed
        /// <summary>
        /// This event hides Osoba's. Only Osoba implements INotifyPropertyChanged, so the share
        /// setters here raise Osoba's event too, for listeners through the interface.
        /// </summary>
        public event PropertyChangedEventHandler PropertyChanged;
        private void NotifyPropertyChanged([CallerMemberName]string propertyName = "")
        {
            if (PropertyChanged != null)
            {
                PropertyChanged(this, new PropertyChangedEventArgs(propertyName));
            }
            base.NotifyPropertyChanged(propertyName);
        }
        #endregion
        
        // Položky Vlastníka
        private int _podilnaJednotceCitatel;
        /// <summary>
        /// Both start at 0, so an owner made with the parameterless constructor holds the fraction
        /// 0/0 until set.
        /// </summary>
        private int _podilnaJednotceJmenovatel;

        /// <summary>
        /// Čitatel - to je ta vyšší polovina zlomku. Podíl, který vlastní vlastník v jednotce.
        /// </summary>
        public int PodilnaJednotceCitatel
        {
            get { return _podilnaJednotceCitatel; }
            set
            {
                if (value != _podilnaJednotceCitatel)
                {
                    _podilnaJednotceCitatel = value;
                    NotifyPropertyChanged("PodilnaJednotceCitatel");
                    FunkceAplikace.Nastav_Zmenu(true);
                }
            }
        }

        /// <summary>
        /// Jmenovatel - to je ta nižší polovina zlomku. Podíl, který vlastní vlastník v jednotce.
        /// </summary>
        public int PodilnaJednotceJmenovatel
        {
            get { return _podilnaJednotceJmenovatel; }
            set
            {
                if (value != _podilnaJednotceJmenovatel)
                {
                    _podilnaJednotceJmenovatel = value;
                    NotifyPropertyChanged("PodilnaJednotceJmenovatel");
                    FunkceAplikace.Nastav_Zmenu(true);
                }
            }
        }

        #region Konstruktory
        public Vlastnik(string jmeno, string bydliste, string email, string mobil, int citatel, int jmenovatel) : base (jmeno, bydliste, email, mobil)
        {
            // Stored as given, with no check of the denominator. Assigning through the properties
            // marks the data unsaved whenever a value is non-zero.
            this.PodilnaJednotceCitatel = citatel;
            this.PodilnaJednotceJmenovatel = jmenovatel;

        }

        public Vlastnik(string jmeno, string bydliste, int citatel, int jmenovatel) : base (jmeno, bydliste)
        {
            this.PodilnaJednotceCitatel = citatel;
            this.PodilnaJednotceJmenovatel = jmenovatel;

        }


        public Vlastnik()
        { }
        #endregion 
    }
}
