/*
 * Turns an enum value into display text for XAML bindings. The text is the Description of the
 * member's first custom attribute, or the member name when it has no attributes. Conversion back
 * is not supported and throws.
 */
using System;
using System.Windows.Data;
using System.ComponentModel;

namespace HlasovaniSVJ
{
    /// <summary>
    /// Třída pro vracení textu z enumu pro XAML.
    /// </summary>
    public class EnumToDescriptionConverter : IValueConverter
    {
        private string GetEnumDescription(Enum enumObj)
        {
            // Reads the attributes from the enum field that has the same name as the value.
            object[] attrs = enumObj.GetType().GetField(enumObj.ToString()).GetCustomAttributes(false);

            // A member with no attributes is shown by its name, for example Pro shows as "Pro".
            if (attrs.Length == 0)
                return enumObj.ToString();
            else
                return (attrs[0] as DescriptionAttribute).Description;
        }

        public object Convert(object value, Type targetType, object parameter, System.Globalization.CultureInfo culture)
        {
            Enum myEnum = (Enum)value;
            string description = GetEnumDescription(myEnum);
            return description;
        }
        public object ConvertBack(object value, Type targetType, object parameter, System.Globalization.CultureInfo culture)
        {
            throw new Exception("Nope.");
        }
    }
}
