/*
 * Builds tooltip text for a multi-binding whose second value is either a single Jednotka or an
 * ObservableCollection of them; the first value is not read. Convert wraps a single unit into a
 * one-item collection and passes it to JednotkyToolTipUpdate. That method writes a header line per
 * unit and an indented line per owner. Any other value type, an empty collection or an exception
 * gives null, and exceptions are also logged.
 */
using KnihovnaDatovychTridHlasovaniSVJ;
using System;
using System.Collections.ObjectModel;
using System.Globalization;
using System.Linq;
using System.Runtime.ExceptionServices;
using System.Text;
using System.Windows.Data;

namespace HlasovaniSVJ
{
    class ToolTipJednotkyConverter : IMultiValueConverter
    {
        // vytvoří tooltip pro seznam jednotek v místě, kde se jedna se o šablonu otázky
        // nebo
        // vytvoří tooltip pro seznam jednotek v místě odpovědí otázky
        public object Convert(object[] values, Type targetType, object parameter, CultureInfo culture)
        {
            try
            {
                ObservableCollection<Jednotka> jednotky;
                if (values[1] is Jednotka jednotka)
                {
                    jednotky = new ObservableCollection<Jednotka>
                    {
                        jednotka
                    };
                }
                else if (values[1] is ObservableCollection<Jednotka> kolekceJednotek)
                {
                    jednotky = kolekceJednotek;
                }
                else
                {
                    return null;
                }
                if (jednotky.Count > 0)
                {
                    return JednotkyToolTipUpdate(jednotky);
                }
                else
                {
                    return null;
                }
            }
            catch (Exception e)
            {
                MainWindow.log.ErrorFormat("Chyba při vytváření tooltipu pro jednotky: ({0})", e);
                return null;
            }
        }

        /// <summary>
        /// Only one-way binding is supported; converting back always throws.
        /// </summary>
        public object[] ConvertBack(object value, Type[] targetTypes, object parameter,
           CultureInfo culture)
        {
            throw new NotImplementedException();
        }

        public static object JednotkyToolTipUpdate(ObservableCollection<Jednotka> jednotky)
        {
            try
            {
                var tooltip = new StringBuilder();
                foreach (var item in jednotky)
                {
                    // A null entry fails this type test and ends the loop, so units after it are
                    // not listed.
                    if (item is Jednotka jednotka)
                    {
                        tooltip.Append("Číslo jednotky: ");
                        tooltip.Append(jednotka.CisloJednotky);
                        tooltip.Append(" - Podíl: ");
                        tooltip.Append(jednotka.PodilnaSVJCitatel);
                        tooltip.Append("/");
                        // Produces a header line such as "Číslo jednotky: 12 - Podíl: 120/10000".
                        tooltip.AppendLine(jednotka.PodilnaSVJJmenovatel.ToString());

                        foreach (var vlastnik in jednotka.VlastniciJednotky)
                        {
                            // Each owner line is indented by ten spaces under its unit header.
                            tooltip.Append(' ', 10);
                            tooltip.Append(vlastnik.Jmeno + ", ");
                            tooltip.Append(vlastnik.Bydliste);
                            // With a single owner the line ends after the residence. With several
                            // owners each line also shows that owner's share of the unit, for
                            // example "Eva, Brno - 1/2".
                            if (jednotka.VlastniciJednotky.Count == 1)
                            {
                                tooltip.AppendLine();
                            }
                            else
                            {
                                tooltip.Append(" - ");
                                tooltip.Append(vlastnik.PodilnaJednotceCitatel);
                                tooltip.Append("/");
                                tooltip.AppendLine(vlastnik.PodilnaJednotceJmenovatel.ToString());
                            }
                        }
                    }
                    else
                    {
                        break;
                    }
                }
                // The caller receives the StringBuilder itself rather than a string.
                return tooltip;
            }
            catch (Exception)
            {
                throw;
            }
        }
    }
}
