using System;
using System.Windows;
using System.Xml.Serialization;
using System.ComponentModel;
using System.Runtime.CompilerServices;

namespace KnihovnaDatovychTridHlasovaniSVJ
{
    /// <summary>
    /// Zde je definována přiloha, která je ke schůzi připojena.
    /// </summary>
    public class Priloha : INotifyPropertyChanged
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
        /// <summary>
        /// IdPrilohy is XmlIgnore with a private setter, so it is never saved. Each load goes
        /// through the parameterless constructor and gets a fresh Guid.
        /// </summary>
        private string _nazevPrilohy = string.Empty;

        /// <summary>
        /// Unikátní id přílohy.
        /// </summary>
        [XmlIgnore]
        public Guid IdPrilohy { get; private set; }
        
        /// <summary>
        /// Název Přílohy
        /// </summary>
        public string NazevPrilohy
        {
            get { return _nazevPrilohy; }
            set
            {
                if (value != _nazevPrilohy)
                {
                    _nazevPrilohy = value;
                    NotifyPropertyChanged("NazevPrilohy");
                    FunkceAplikace.Nastav_Zmenu(true);
                }
            }
        }

        /// <summary>
        /// Cesta k souboru přílohy E-mailu
        /// </summary>
        public string Cesta { get; set; }

        /// <summary>
        /// Název souboru přílohy E-mailu
        /// </summary>
        public string Nazev { get; set; }

        /// <summary>
        /// Velikost přílohy E-mailu v kB
        /// </summary>
        public double Velikost { get; set; }

        /// <summary>
        /// Obsah souboru přílohy E-mailu
        /// </summary>
        public byte[] PrilohaByte { get; set; }

        #region Konstruktory
        /// <summary>
        /// Konstruktor
        /// </summary>
        public Priloha()
        {
            // Vygeneruj id přílohy
            IdPrilohy = Guid.NewGuid();
        }

        /// <summary>
        /// Keeps an id known from elsewhere. Use it when an attachment must keep its identity,
        /// because XML loading cannot restore the id.
        /// </summary>
        public Priloha(Guid idPrilohy)
        {
            // Nastav předané id přílohy
            IdPrilohy = idPrilohy;
        }
        #endregion
    }
}
