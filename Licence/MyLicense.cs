using System;
using System.ComponentModel;
using System.Xml.Serialization;

using QLicense;

namespace Licence
{
	/// <summary>
	/// This class is what we use to fill with our license options.
	/// You can have as many or as little license options as you want.
	/// Extra validation can be performed in the "DoExtraValidation" method  
	/// </summary>
	public class MyLicense : LicenseEntity
	{
		/// <summary>
		/// Constructor.
		/// Set the app name here.
		/// </summary>
		public MyLicense() : base()
		{			
			// Changing this text changes the UID full licences are bound to.
			AppName = "Hlasování SVJ";
		}		
        
		/// <summary>
		/// All options are kept as strings, so the unit count and expiry date must be parsed by
		/// whoever uses them.
		/// </summary>
		[DisplayName("Maximální počet jednotek"), Category("License Options")]
		[XmlElement("MaximalniPocetJednotek")]
		[ShowInLicenseInfo(true, "Maximální počet jednotek", ShowInLicenseInfoAttribute.FormatType.STRING)]
		public string MaximalniPocetJednotek { get; set; }

        [DisplayName("Název SVJ"), Category("License Options")]
        [XmlElement("NazevSVJ")]
        [ShowInLicenseInfo(true, "Název SVJ", ShowInLicenseInfoAttribute.FormatType.STRING)]
        public string NazevSVJ { get; set; }

        [DisplayName("IČ SVJ"), Category("License Options")]
        [XmlElement("ICSVJ")]
        [ShowInLicenseInfo(true, "IČ SVJ", ShowInLicenseInfoAttribute.FormatType.STRING)]
        public string ICSVJ { get; set; }

        [DisplayName("Licence do"), Category("License Options")]
        [XmlElement("LicenceDo")]
        [ShowInLicenseInfo(true, "Licence do", ShowInLicenseInfoAttribute.FormatType.STRING)]
        public string LicenceDo { get; set; }
        



		/// <summary>
		/// Do Extra Validation against the license.
		/// This is executed during the verification phase.
		/// This is may be useful if you don't want to permit TRIAL licenses.
		/// </summary>
		/// <param name="validationMsg"></param>
		/// <returns></returns>
		public override LicenseStatus DoExtraValidation(out string validationMsg)
		{
			LicenseStatus status = LicenseStatus.Undefined;
			validationMsg = string.Empty;
			
			switch (Type)
			{
				case LicenseTypes.FULL:
					// Validate INSTALLATION licences to check if uid matches.
					// This is useful for when you want to restrict a Licence to only be valid on a specific machine.
					if (UID != LicenseHandler.GenerateUID(AppName))
					{
						validationMsg = "Chybný licenční soubor!";
						status = LicenseStatus.Invalid;
					}
					else
					{
						status = LicenseStatus.Valid;
					}
					break;
				case LicenseTypes.TRIAL:
					// Do Nothing
					status = LicenseStatus.Valid;
					break;
				// Any type other than FULL or TRIAL is rejected, so a new licence type must be
				// added here.
				default:
					validationMsg = "Chybná licence";
					status = LicenseStatus.Invalid;
					break;
			}

			return status;
		}
	}
}
