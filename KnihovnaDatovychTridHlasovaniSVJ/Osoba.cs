/*
 * Abstract base for people in the program, holding name, residence, e-mail and mobile number with
 * change notification; Ucastnik and Vlastnik derive from it. Each setter raises PropertyChanged
 * and then calls FunkceAplikace.Nastav_Zmenu(true), but only when the value really changes.
 */
using System.ComponentModel;
using System.Runtime.CompilerServices;
using System.Windows;

namespace KnihovnaDatovychTridHlasovaniSVJ
{
    public abstract class Osoba : INotifyPropertyChanged
    {
        #region Properties Changed
        /// <summary>
        /// The setters of this class always raise this event; a subclass that declares its own
        /// PropertyChanged hides it but does not replace it.
        /// </summary>
        public event PropertyChangedEventHandler PropertyChanged;
        /// <summary>
        /// Derived classes raise this event for their own fields too.
        /// </summary>
        protected void NotifyPropertyChanged([CallerMemberName]string propertyName = "")
        {
            if (PropertyChanged != null)
            {
                PropertyChanged(this, new PropertyChangedEventArgs(propertyName));
            }
        }
        #endregion

        #region Vlastnosti
        // Položky Osoby
        private string _jmeno = string.Empty;
        private string _bydliste = string.Empty;
        private string _email = string.Empty;
        private string _mobil = string.Empty;

        /// <summary>
        /// Assigns through the setters, so each argument that differs from the empty-string default
        /// raises a notification and flags a change, while an empty argument reports nothing.
        /// </summary>
        public Osoba(string jmeno, string bydliste)
        {
            this.Jmeno = jmeno;
            this.Bydliste = bydliste;
        }

        /// <summary>
        /// Follows the same path as the two-argument constructor, extended to e-mail and mobile.
        /// </summary>
        public Osoba(string jmeno, string bydliste, string email, string mobil)
        {
            this.Jmeno = jmeno;
            this.Bydliste = bydliste;
            this.Email = email;
            this.Mobil = mobil;
        }

        /// <summary>
        /// Leaves all four strings empty and reports nothing.
        /// </summary>
        public Osoba()
        {
        }

        public string Jmeno
        {
            get { return _jmeno; }
            set
            {
                // String != compares contents, so assigning an equal string again raises no event
                // and flags nothing.
                if (value != _jmeno)
                {
                    _jmeno = value;
                    NotifyPropertyChanged("Jmeno");
                    FunkceAplikace.Nastav_Zmenu(true);
                }
            }
        }

        public string Bydliste
        {
            get { return _bydliste; }
            set
            {
                if (value != _bydliste)
                {
                    _bydliste = value;
                    NotifyPropertyChanged("Bydliste");
                    FunkceAplikace.Nastav_Zmenu(true);
                }
            }
        }

        public string Email
        {
            get { return _email; }
            set
            {
                if (value != _email)
                {
                    _email = value;
                    NotifyPropertyChanged("Email");
                    FunkceAplikace.Nastav_Zmenu(true);
                }
            }
        }

        public string Mobil
        {
            get { return _mobil; }
            set
            {
                if (value != _mobil)
                {
                    _mobil = value;
                    NotifyPropertyChanged("Mobil");
                    FunkceAplikace.Nastav_Zmenu(true);
                }
            }
        }
        #endregion
    }
}
