using System;
using System.Collections.Generic;
using System.ComponentModel;

namespace HlasovaniSVJ
{
    public static class PresunPolozek
    {
        /// <summary>
        /// Swaps the positions of two items; does nothing if either is absent or both are the same
        /// item.
        /// </summary>
        public static void Presun<T>(this IBindingList collection, T obj1, T obj2)
        {
            if (!collection.Contains(obj1) || !collection.Contains(obj2))
            {
                return;
            }
            var indices = new List<int> { collection.IndexOf(obj1), collection.IndexOf(obj2) };
            if (indices[0] == indices[1])
            {
                return;
            }
            // Removing the higher index first keeps the lower index valid; inserting the lower
            // first keeps the higher index pointing at its original slot.
            indices.Sort();
            var objs = new List<object> { collection[indices[0]], collection[indices[1]] };
            collection.RemoveAt(indices[1]);
            collection.RemoveAt(indices[0]);
            collection.Insert(indices[0], objs[1]);
            collection.Insert(indices[1], objs[0]);
        }
    }
}
