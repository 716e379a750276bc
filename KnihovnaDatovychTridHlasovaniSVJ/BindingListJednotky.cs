/*
 * Keeps a binding list of units capped at Limity.MaxPocetJednotek by silently dropping inserts
 * once the cap is reached, with one warning box per overflow episode. The oznameno flag stops
 * repeated warnings, and a removal clears it. BeforeRemove lets subscribers see the unit before it
 * leaves the list.
 */
using Licence;
using System.ComponentModel;
using System.Windows;

namespace KnihovnaDatovychTridHlasovaniSVJ
{
    public class BindingListJednotky<T> : BindingList<T>
    {
        public delegate void myRemoveItemDelegate(Jednotka deletedItem);

        public bool oznameno { get; set; }

        public event myRemoveItemDelegate BeforeRemove;

        protected override void RemoveItem(int itemIndex)
		{
            // The cast gives null when T is not Jednotka, and subscribers get that null.
            var item = Items[itemIndex] as Jednotka;
            // Resetting here lets the next blocked insert warn again after the user has freed
            // space.
            if (Count <= Limity.MaxPocetJednotek) 
			{
                oznameno = false;
			}
            if (BeforeRemove != null)
            {
                BeforeRemove(item);
            }
            base.RemoveItem(itemIndex);    
        }

        protected override void InsertItem(int index, T item)
        {
            // With a cap of 100 and Count at 100, the insert is rejected, so Count never grows
            // past the cap through this method.
            if (Count > Limity.MaxPocetJednotek - 1) 
			{
                if (!oznameno) 
				{
                    UpozornitNaPrekroceni();
                    oznameno = true;

                }
                return;
			}
            base.InsertItem(index, item);
        }

        private static void UpozornitNaPrekroceni()
        {
            MessageBox.Show("Došlo k překročení maximálního počtu jednotek pro licenci. Nové jednotky nad rámec licence nemohou být přidány!", "Upozornění", MessageBoxButton.OK, MessageBoxImage.Warning);
        }
    }
}
