/*
 * Orders units, or participants by the unit numbers they represent, by number rather than as text.
 * Each of the three Compare overloads takes a string from its two items and splits it at the slash
 * into a prefix number and a suffix number. It compares the prefixes first and uses the suffixes
 * only when the prefixes tie, and the direction chosen in the constructor reverses the order. Any
 * part that fails to parse becomes -1, so in ascending order it sorts ahead of every non-negative
 * number. The object overload serves callers that pass plain objects, and the generic overloads do
 * the same work for typed items.
 */
using System;
using System.Collections.Generic;
using System.Collections;
using System.ComponentModel;
using KnihovnaDatovychTridHlasovaniSVJ;

namespace HlasovaniSVJ
{
    public class JednotkyCustomSorting : IComparer, IComparer<Jednotka>, IComparer<Ucastnik>
    {
        /// <summary>
        /// This is fixed at construction. Descending swaps the operands of each comparison rather
        /// than negating the result.
        /// </summary>
        private ListSortDirection _direction;

        public JednotkyCustomSorting(ListSortDirection direction)
        {
            _direction = direction;
        }

        /// <summary>
        /// Any pair of objects is accepted. A pair that is not two Jednotka items or two Ucastnik
        /// items leaves both strings empty; each then parses to -1, and the pair compares as equal
        /// (0).
        /// </summary>
        public int Compare(object x, object y)
        {
            //číslo jednotky se bere dle toho, zda máme tabulku jednotky nebo vlastníci
            string cislojednotkyJ1 = string.Empty;
            string cislojednotkyJ2 = string.Empty;

            // Both items must have the same type, and the type test chooses which property
            // supplies the number.
            if (x is Jednotka && y is Jednotka)
            {
                cislojednotkyJ1 = (x as Jednotka).CisloJednotky;
                cislojednotkyJ2 = (y as Jednotka).CisloJednotky;
            }
            else if (x is Ucastnik && y is Ucastnik)
            {
                // The whole string is parsed as one number or as number/number; anything else
                // gives -1.
                cislojednotkyJ1 = (x as Ucastnik).ZastupovaneJednotkyString;
                cislojednotkyJ2 = (y as Ucastnik).ZastupovaneJednotkyString;
            }


            //rozdělím číslo jednotky na část před lomítkem a za lomítkem
            //0 - 14/5781  lze zde kromě lomítka zadat i ostré číslo jednotky

            int cislo1 = 0;
            // Prefixes default to 0, so two plain numbers are compared by their value alone.
            int cislo2 = 0;
            int cislojednotky1;
            int cislojednotky2;

            // When both strings contain a slash, a prefix and a suffix are taken from each.
            if (cislojednotkyJ1.Contains("/") && cislojednotkyJ2.Contains("/")) //dvě lomítka
            {
                // The text that GetUntilOrEmpty returns for "/" is parsed as the prefix, and a
                // failed parse gives -1.
                cislo1 = int.TryParse(cislojednotkyJ1.GetUntilOrEmpty("/"), out cislo1) ? cislo1 : -1;
                cislo2 = int.TryParse(cislojednotkyJ2.GetUntilOrEmpty("/"), out cislo2) ? cislo2 : -1;

                // Substring starts at the first slash and Replace then drops every slash, so
                // "14/5781" yields 5781 and "1/2/3" yields 23.
                cislojednotky1 = int.TryParse(cislojednotkyJ1.Substring(cislojednotkyJ1.IndexOf("/")).Replace("/", ""), out cislojednotky1) ? cislojednotky1 : -1;
                cislojednotky2 = int.TryParse(cislojednotkyJ2.Substring(cislojednotkyJ2.IndexOf("/")).Replace("/", ""), out cislojednotky2) ? cislojednotky2 : -1;
            }
            else if (cislojednotkyJ1.Contains("/") && !cislojednotkyJ2.Contains("/"))
            {
                // Only the first string has a slash, so the plain one gets -1 for both parts. In
                // ascending order it sorts before a slashed one whose prefix is 0 or more: "7"
                // comes before "14/5781".
                cislo1 = int.TryParse(cislojednotkyJ1.GetUntilOrEmpty("/"), out cislo1) ? cislo1 : -1;
                cislo2 = -1;

                cislojednotky1 = int.TryParse(cislojednotkyJ1.Substring(cislojednotkyJ1.IndexOf("/")).Replace("/", ""), out cislojednotky1) ? cislojednotky1 : -1;
                cislojednotky2 = -1;
            }

            else if (!cislojednotkyJ1.Contains("/") && cislojednotkyJ2.Contains("/"))
            {
                // This is the previous case with the two strings' roles swapped.
                cislo1 = -1;
                cislo2 = int.TryParse(cislojednotkyJ2.GetUntilOrEmpty("/"), out cislo2) ? cislo2 : -1;

                cislojednotky1 = -1;
                cislojednotky2 = int.TryParse(cislojednotkyJ2.Substring(cislojednotkyJ2.IndexOf("/")).Replace("/", ""), out cislojednotky2) ? cislojednotky2 : -1;

            }

            else //jednotka je celé číslo
            {
                // When neither string has a slash, the comparison is numeric, so "3" sorts before
                // "12" even though it would not as text.
                cislojednotky1 = int.TryParse(cislojednotkyJ1, out cislojednotky1) ? cislojednotky1 : -1;
                cislojednotky2 = int.TryParse(cislojednotkyJ2, out cislojednotky2) ? cislojednotky2 : -1;
            }




            if (_direction == ListSortDirection.Ascending)
            {
                // The prefix decides unless the prefixes are equal, and then the suffix decides.
                // For "14/100" against "14/5781", the prefixes tie and 100 < 5781, so the result
                // is negative and "14/100" comes first.
                return cislo1 == cislo2 ? cislojednotky1.CompareTo(cislojednotky2) : cislo1.CompareTo(cislo2);
            }
            else
            {
                // The same rule applies with the operands swapped, giving descending order.
                return cislo1 == cislo2 ? cislojednotky2.CompareTo(cislojednotky1) : cislo2.CompareTo(cislo1);
            }

        }

        /// <summary>
        /// Uses the same parsing and ordering as the object overload, for typed Jednotka lists. A
        /// null item or a null CisloJednotky throws at the first member access.
        /// </summary>
        public int Compare(Jednotka x, Jednotka y)
        {
            //číslo jednotky se bere dle toho, zda máme tabulku jednotky nebo vlastníci
            string cislojednotkyJ1 = string.Empty;
            string cislojednotkyJ2 = string.Empty;

            cislojednotkyJ1 = x.CisloJednotky;
            cislojednotkyJ2 = y.CisloJednotky;


            //rozdělím číslo jednotky na část před lomítkem a za lomítkem
            //0 - 14/5781  lze zde kromě lomítka zadat i ostré číslo jednotky

            int cislo1 = 0;
            int cislo2 = 0;
            int cislojednotky1;
            int cislojednotky2;

            // These are the same four slash cases as in the object overload.
            if (cislojednotkyJ1.Contains("/") && cislojednotkyJ2.Contains("/")) //dvě lomítka
            {
                cislo1 = int.TryParse(cislojednotkyJ1.GetUntilOrEmpty("/"), out cislo1) ? cislo1 : -1;
                cislo2 = int.TryParse(cislojednotkyJ2.GetUntilOrEmpty("/"), out cislo2) ? cislo2 : -1;

                cislojednotky1 = int.TryParse(cislojednotkyJ1.Substring(cislojednotkyJ1.IndexOf("/")).Replace("/", ""), out cislojednotky1) ? cislojednotky1 : -1;
                cislojednotky2 = int.TryParse(cislojednotkyJ2.Substring(cislojednotkyJ2.IndexOf("/")).Replace("/", ""), out cislojednotky2) ? cislojednotky2 : -1;
            }
            else if (cislojednotkyJ1.Contains("/") && !cislojednotkyJ2.Contains("/"))
            {
                cislo1 = int.TryParse(cislojednotkyJ1.GetUntilOrEmpty("/"), out cislo1) ? cislo1 : -1;
                cislo2 = -1;

                cislojednotky1 = int.TryParse(cislojednotkyJ1.Substring(cislojednotkyJ1.IndexOf("/")).Replace("/", ""), out cislojednotky1) ? cislojednotky1 : -1;
                cislojednotky2 = -1;
            }

            else if (!cislojednotkyJ1.Contains("/") && cislojednotkyJ2.Contains("/"))
            {
                cislo1 = -1;
                cislo2 = int.TryParse(cislojednotkyJ2.GetUntilOrEmpty("/"), out cislo2) ? cislo2 : -1;

                cislojednotky1 = -1;
                cislojednotky2 = int.TryParse(cislojednotkyJ2.Substring(cislojednotkyJ2.IndexOf("/")).Replace("/", ""), out cislojednotky2) ? cislojednotky2 : -1;

            }

            else //jednotka je celé číslo
            {
                cislojednotky1 = int.TryParse(cislojednotkyJ1, out cislojednotky1) ? cislojednotky1 : -1;
                cislojednotky2 = int.TryParse(cislojednotkyJ2, out cislojednotky2) ? cislojednotky2 : -1;
            }

            // Ties fall back to the suffix here as well.
            if (_direction == ListSortDirection.Ascending)
            {
                return cislo1 == cislo2 ? cislojednotky1.CompareTo(cislojednotky2) : cislo1.CompareTo(cislo2);
            }
            else
            {
                return cislo1 == cislo2 ? cislojednotky2.CompareTo(cislojednotky1) : cislo2.CompareTo(cislo1);
            }

        }

        /// <summary>
        /// Runs the same algorithm on ZastupovaneJednotkyString. There is no type test here, so any
        /// two participants are compared directly.
        /// </summary>
        public int Compare(Ucastnik x, Ucastnik y)
        {
            //číslo jednotky se bere dle toho, zda máme tabulku jednotky nebo vlastníci
            string cislojednotkyJ1 = string.Empty;
            string cislojednotkyJ2 = string.Empty;

    
            cislojednotkyJ1 = x.ZastupovaneJednotkyString;
            cislojednotkyJ2 = y.ZastupovaneJednotkyString;
            

            //rozdělím číslo jednotky na část před lomítkem a za lomítkem
            //0 - 14/5781  lze zde kromě lomítka zadat i ostré číslo jednotky

            int cislo1 = 0;
            int cislo2 = 0;
            int cislojednotky1;
            int cislojednotky2;

            // Each branch sets prefixes and suffixes exactly as in the other overloads.
            if (cislojednotkyJ1.Contains("/") && cislojednotkyJ2.Contains("/")) //dvě lomítka
            {
                cislo1 = int.TryParse(cislojednotkyJ1.GetUntilOrEmpty("/"), out cislo1) ? cislo1 : -1;
                cislo2 = int.TryParse(cislojednotkyJ2.GetUntilOrEmpty("/"), out cislo2) ? cislo2 : -1;

                cislojednotky1 = int.TryParse(cislojednotkyJ1.Substring(cislojednotkyJ1.IndexOf("/")).Replace("/", ""), out cislojednotky1) ? cislojednotky1 : -1;
                cislojednotky2 = int.TryParse(cislojednotkyJ2.Substring(cislojednotkyJ2.IndexOf("/")).Replace("/", ""), out cislojednotky2) ? cislojednotky2 : -1;
            }
            else if (cislojednotkyJ1.Contains("/") && !cislojednotkyJ2.Contains("/"))
            {
                cislo1 = int.TryParse(cislojednotkyJ1.GetUntilOrEmpty("/"), out cislo1) ? cislo1 : -1;
                cislo2 = -1;

                cislojednotky1 = int.TryParse(cislojednotkyJ1.Substring(cislojednotkyJ1.IndexOf("/")).Replace("/", ""), out cislojednotky1) ? cislojednotky1 : -1;
                cislojednotky2 = -1;
            }

            else if (!cislojednotkyJ1.Contains("/") && cislojednotkyJ2.Contains("/"))
            {
                cislo1 = -1;
                cislo2 = int.TryParse(cislojednotkyJ2.GetUntilOrEmpty("/"), out cislo2) ? cislo2 : -1;

                cislojednotky1 = -1;
                cislojednotky2 = int.TryParse(cislojednotkyJ2.Substring(cislojednotkyJ2.IndexOf("/")).Replace("/", ""), out cislojednotky2) ? cislojednotky2 : -1;

            }

            else //jednotka je celé číslo
            {
                cislojednotky1 = int.TryParse(cislojednotkyJ1, out cislojednotky1) ? cislojednotky1 : -1;
                cislojednotky2 = int.TryParse(cislojednotkyJ2, out cislojednotky2) ? cislojednotky2 : -1;
            }

            // Direction is applied in the same way as for units.
            if (_direction == ListSortDirection.Ascending)
            {
                return cislo1 == cislo2 ? cislojednotky1.CompareTo(cislojednotky2) : cislo1.CompareTo(cislo2);
            }
            else
            {
                return cislo1 == cislo2 ? cislojednotky2.CompareTo(cislojednotky1) : cislo2.CompareTo(cislo1);
            }

        }
    }
}
