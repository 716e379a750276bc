// Replacement for the licence library QLicense (not served by any registry): only the members
// that Licence and HlasovaniSVJ call, written from those callers.
using System.Xml.Serialization;

namespace QLicense
{
    public enum LicenseTypes
    {
        FULL,
        TRIAL
    }

    public enum LicenseStatus
    {
        Undefined,
        Licensed,
        Valid,
        Invalid
    }

    /// <summary>
    /// Base of a licence: the derived class adds its own options and its extra validation.
    /// </summary>
    public abstract class LicenseEntity
    {
        protected LicenseEntity()
        {
        }

        [XmlIgnore]
        public string AppName { get; protected set; }

        public LicenseTypes Type { get; set; }

        public string UID { get; set; }

        public abstract LicenseStatus DoExtraValidation(out string validationMsg);
    }
}
