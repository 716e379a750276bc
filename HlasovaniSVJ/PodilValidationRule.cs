/*
 * Checks a share value entered through a binding: it must parse as an integer that is at least 1.
 */
using System.Globalization;
using System.Windows.Controls;

namespace HlasovaniSVJ
{
    public class PodilValidationRule : ValidationRule
    {
        public override ValidationResult Validate(object value, CultureInfo cultureInfo)
        {
            // A null value passes. "0" or "-3" fail the range check, and "1,5" fails to parse.
            if (value != null)
            {
                int myValue = 0;
                if (!int.TryParse(value.ToString(), out myValue))
                {
                    return new ValidationResult(false, "Špatný formát hodnoty podílu.");
                }
                if (myValue <= 0)
                {
                    return new ValidationResult(false, "Podíl nemůže být menší než 1.");
                }
            }
            return new ValidationResult(true, null);
        }
    }
}
