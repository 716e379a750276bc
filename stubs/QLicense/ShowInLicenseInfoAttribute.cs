// Replacement for the licence library QLicense (not served by any registry): marks an option
// that a licence viewer lists.
using System;

namespace QLicense
{
    [AttributeUsage(AttributeTargets.Property)]
    public class ShowInLicenseInfoAttribute : Attribute
    {
        public enum FormatType
        {
            STRING
        }

        public ShowInLicenseInfoAttribute(bool showInLicenseInfo, string displayAs, FormatType dataFormatType)
        {
            ShowInLicenseInfo = showInLicenseInfo;
            DisplayAs = displayAs;
            DataFormatType = dataFormatType;
        }

        public bool ShowInLicenseInfo { get; }

        public string DisplayAs { get; }

        public FormatType DataFormatType { get; }
    }
}
