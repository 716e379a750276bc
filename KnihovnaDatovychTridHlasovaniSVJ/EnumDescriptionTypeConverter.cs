using System;
using System.ComponentModel;
using System.Globalization;

namespace KnihovnaDatovychTridHlasovaniSVJ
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
                return FunkceAplikace.GetEnumDescription(hodnota);
            }
            return base.ConvertTo(context, culture, value, destinationType);
        }
    }
}
