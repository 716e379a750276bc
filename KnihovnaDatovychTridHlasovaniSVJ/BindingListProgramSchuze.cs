/*
 * Keeps each agenda item's BodProgramu equal to its one-based list position by renumbering the
 * whole list after every insert or removal.
 */
using System.ComponentModel;

namespace KnihovnaDatovychTridHlasovaniSVJ
{
    public class BindingListProgramSchuze<T> : BindingList<T> where T : BodProgramuSchuze
    {
        protected override void InsertItem(int index, T item)
        {
            base.InsertItem(index, item);
            PriraditBody();
        }

        protected override void RemoveItem(int index)
        {
            base.RemoveItem(index);
            PriraditBody();
        }

        private void PriraditBody()
        {
            // Only mismatched numbers are written, so items already in place raise no change.
            for (int i = 0; i < Count; i++)
                if (this[i].BodProgramu != i + 1) this[i].BodProgramu = i + 1;
        }
    }
}
