/*
 * Turns an Otazka.Kvorum value into true when its enum name contains "Pritomnych", and into false
 * for any other member.
 */
using KnihovnaDatovychTridHlasovaniSVJ;
using System;
using System.Globalization;
using System.Linq;
using System.Runtime.ExceptionServices;
using System.Windows.Data;

namespace HlasovaniSVJ
{
    // konvertuje zadaný uživatelem typ kvora na zobrazení hodnoty v procentech či decimálně
    class ZobrazeniProcentDleKvoraConverter : IValueConverter
    {
        public object Convert(object value, Type targetType, object parameter, CultureInfo culture)
        {
            // A value that is not an Otazka.Kvorum makes this cast throw.
            if (((Otazka.Kvorum)value).ToString().Contains("Pritomnych"))
            {
                return true;
            }
            else
            {
                return false;
            }
        }

        public object ConvertBack(object value, Type targetType, object parameter, CultureInfo culture)
        {
            // Conversion is one-way; converting back always throws.
            throw new NotImplementedException();
        }
    }
}
