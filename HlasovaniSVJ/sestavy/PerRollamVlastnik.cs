/*
 * Wraps an existing owner record for per-rollam voting by copying its name, address, contact and
 * share fields through the base constructor. It also tags the record with the unit it represents
 * and a new identifier, and raises change notifications when its selection flag changes.
 */
using KnihovnaDatovychTridHlasovaniSVJ;
using System;

namespace HlasovaniSVJ.sestavy
{
    public class PerRollamVlastnik : KnihovnaDatovychTridHlasovaniSVJ.Vlastnik, System.ComponentModel.INotifyPropertyChanged
    {
        private bool _jeVybran;

        /// <summary>
        /// The passed owner must not be null, because its properties are read before the body runs.
        /// </summary>
        public PerRollamVlastnik(string zastupujeJednotku, Vlastnik vlastnik) : base(vlastnik.Jmeno, vlastnik.Bydliste, vlastnik.Email, vlastnik.Mobil, vlastnik.PodilnaJednotceCitatel, vlastnik.PodilnaJednotceJmenovatel)
        {
            ZastupujeJednotku = zastupujeJednotku;
            // Each wrapper gets a fresh Guid, so two wrappers of the same owner have different
            // ids.
            IdVlastnika = Guid.NewGuid();
        }
        public bool JeVybran
        {
            get
            {
                return _jeVybran;
            }

            set
            {
                // Assigning the same value raises no event.
                if (_jeVybran != value)
                {
                    _jeVybran = value;
                    NotifyPropertyChanged("JeVybran");
                }
            }
        }

        public Guid IdVlastnika { get; private set; }
        public string ZastupujeJednotku { get; set; }

        public event System.ComponentModel.PropertyChangedEventHandler PropertyChanged;
        private void NotifyPropertyChanged([System.Runtime.CompilerServices.CallerMemberName] String propertyName = "")
        {
            // With no subscribers, nothing is raised.
            if (PropertyChanged != null)
            {
                PropertyChanged(this, new System.ComponentModel.PropertyChangedEventArgs(propertyName));
            }
        }
    }
}
