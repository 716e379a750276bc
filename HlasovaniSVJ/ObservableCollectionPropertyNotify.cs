using System.Collections.ObjectModel;
using System.Collections.Specialized;
using System.ComponentModel;

namespace HlasovaniSVJ
{
    /// <summary>
    /// ObservableCollection, která předává dál i PropertyChanged svých položek (např. JeVybran)
    /// jako svůj PropertyChanged. Změna položky tak nepřijde jako přidání ani odebrání v
    /// CollectionChanged.
    /// </summary>
    public class ObservableCollectionPropertyNotify<T> : ObservableCollection<T> where T : INotifyPropertyChanged
    {
        protected override void OnCollectionChanged(NotifyCollectionChangedEventArgs e)
        {
            if (e.OldItems != null)
            {
                foreach (T polozka in e.OldItems)
                {
                    polozka.PropertyChanged -= Polozka_PropertyChanged;
                }
            }

            if (e.NewItems != null)
            {
                foreach (T polozka in e.NewItems)
                {
                    polozka.PropertyChanged += Polozka_PropertyChanged;
                }
            }

            base.OnCollectionChanged(e);
        }

        protected override void ClearItems()
        {
            // Reset nenese odebrané položky, proto se odhlásí zde.
            foreach (T polozka in Items)
            {
                polozka.PropertyChanged -= Polozka_PropertyChanged;
            }

            base.ClearItems();
        }

        private void Polozka_PropertyChanged(object sender, PropertyChangedEventArgs e)
        {
            OnPropertyChanged(e);
        }
    }
}
