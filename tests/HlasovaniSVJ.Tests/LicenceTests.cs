/*
 * Checks MyLicense.DoExtraValidation. A FULL licence is valid only when its UID equals this
 * machine's GenerateUID result; a TRIAL one is valid whatever its UID.
 */
using Licence;
using QLicense;
using Xunit;

namespace HlasovaniSVJ.Tests
{
    public class LicenceTests
    {
        [Fact]
        public void FullLicenceIsValidOnlyOnTheMachineItIsBoundTo()
        {
            var licence = new MyLicense { Type = LicenseTypes.FULL };
            // GenerateUID hashes the app name with the machine name, processor count and OS
            // platform, so this UID matches only the machine running the test.
            licence.UID = LicenseHandler.GenerateUID(licence.AppName);
            Assert.Equal(LicenseStatus.Valid, licence.DoExtraValidation(out string zprava));
            Assert.Equal(string.Empty, zprava);

            licence.UID = "JINY-POCITAC";
            Assert.Equal(LicenseStatus.Invalid, licence.DoExtraValidation(out zprava));
            Assert.Equal("Chybný licenční soubor!", zprava);

            var zkusebni = new MyLicense { Type = LicenseTypes.TRIAL, UID = "JINY-POCITAC" };
            Assert.Equal(LicenseStatus.Valid, zkusebni.DoExtraValidation(out zprava));
        }
    }
}
