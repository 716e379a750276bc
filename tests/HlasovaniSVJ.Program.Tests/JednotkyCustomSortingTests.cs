/*
 * Tests JednotkyCustomSorting, the comparer that orders units, and participants through the units
 * they represent, by unit number. Serad turns each given number into a Jednotka, sorts them as
 * plain objects with the comparer's Compare, and returns the numbers in the order that results.
 */
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;
using KnihovnaDatovychTridHlasovaniSVJ;
using Xunit;

namespace HlasovaniSVJ.Tests
{
    public class JednotkyCustomSortingTests
    {
        private static List<string> Serad(ListSortDirection smer, params string[] cisla)
        {
            var jednotky = new List<object>(cisla.Select(c => new Jednotka(c, 1, 100)));
            // Stejně jako ListCollectionView.CustomSort v SortHandler: neobecné IComparer.
            jednotky.Sort(new JednotkyCustomSorting(smer).Compare);
            return jednotky.Cast<Jednotka>().Select(j => j.CisloJednotky).ToList();
        }

        [Fact]
        public void JednotkySeRadiCiselnePoDomuAPakPoJednotce()
        {
            // "1234/2" comes before "1234/10" because the part after the slash compares as a
            // number; as text "10" would sort first. Descending reverses the whole order, so
            // 1235/1 leads.
            Assert.Equal(new[] { "1234/2", "1234/10", "1235/1" },
                Serad(ListSortDirection.Ascending, "1234/10", "1235/1", "1234/2"));
            Assert.Equal(new[] { "1235/1", "1234/10", "1234/2" },
                Serad(ListSortDirection.Descending, "1234/10", "1235/1", "1234/2"));
        }

        [Fact]
        public void CelaCislaJsouPredCislySLomitkemARadiSeCiselne()
        {
            // "2" precedes "10" numerically, and both whole numbers precede "7/1" even though 7 is
            // smaller than 10.
            Assert.Equal(new[] { "2", "10", "7/1" },
                Serad(ListSortDirection.Ascending, "7/1", "10", "2"));
        }

        [Fact]
        public void UcastniciSeRadiPodleZastupovanychJednotek()
        {
            var prvni = new Ucastnik();
            prvni.ZastupovaneJednotky.Add(new Jednotka("1234/10", 1, 100));
            var druhy = new Ucastnik();
            druhy.ZastupovaneJednotky.Add(new Jednotka("1234/2", 1, 100));

            // The first participant represents 1234/10 and the second 1234/2, so a positive result
            // means the first sorts after the second in ascending order.
            Assert.True(new JednotkyCustomSorting(ListSortDirection.Ascending).Compare((object)prvni, druhy) > 0);
        }
    }
}
