using System;
using System.ComponentModel;
using System.Globalization;
using System.Linq;
using System.Reflection;

namespace CUZK_Library
{
    /// <summary>
    /// Převádí hodnotu enumu na text jeho atributu Description (pro zobrazení v tabulkách a seznamech).
    /// </summary>
    public class EnumDescriptionTypeConverter : EnumConverter
    {
        public EnumDescriptionTypeConverter(Type type) : base(type)
        {
        }

        public override object ConvertTo(ITypeDescriptorContext context, CultureInfo culture, object value, Type destinationType)
        {
            if (destinationType == typeof(string) && value is Enum hodnota)
            {
                // Bez atributu Description zůstává název členu enumu.
                MemberInfo clen = hodnota.GetType().GetMember(hodnota.ToString()).FirstOrDefault();
                return clen?.GetCustomAttribute<DescriptionAttribute>()?.Description ?? hodnota.ToString();
            }
            return base.ConvertTo(context, culture, value, destinationType);
        }
    }
}
