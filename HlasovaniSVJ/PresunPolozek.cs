/*
 * Adds a Presun extension method to any IBindingList that swaps the positions of two items in
 * place.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;

namespace HlasovaniSVJ
{
    public static class PresunPolozek
    {
        public static void Presun<T>(this IBindingList collection, T item1, T item2)
        {
            // If either item is missing, or both arguments are the same item, the list is left
            // unchanged.
            if (!collection.Contains(item1) || !collection.Contains(item2))
            {
                return;
            }
            var indices = new List<int> { collection.IndexOf(item1), collection.IndexOf(item2) };
            if (indices[0] == indices[1])
            {
                return;
            }
            indices.Sort();
            var items = new List<object> { collection[indices[0]], collection[indices[1]] };
            // The higher index is removed first so the lower index stays valid. Swapping B and D
            // in [A,B,C,D] gives [A,C] after removal, then [A,D,C,B] after insertion.
            collection.RemoveAt(indices[1]);
            collection.RemoveAt(indices[0]);
            collection.Insert(indices[0], items[1]);
            collection.Insert(indices[1], items[0]);
        }
    }
}
