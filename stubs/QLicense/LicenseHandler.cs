// Replacement for the licence library QLicense (not served by any registry): verifies a licence
// file (Base64 text of an XML document signed with the vendor's key) against the certificate the
// program passes in. It makes no licence and holds no key.
using System;
using System.Security.Cryptography;
using System.Security.Cryptography.X509Certificates;
using System.Security.Cryptography.Xml;
using System.Text;
using System.Xml;
using System.Xml.Serialization;

namespace QLicense
{
    public static class LicenseHandler
    {
        /// <summary>
        /// An id of this machine and application, the one a FULL licence is bound to.
        /// </summary>
        public static string GenerateUID(string appName)
        {
            string zdroj = appName + "|" + Environment.MachineName + "|" + Environment.ProcessorCount + "|" + Environment.OSVersion.Platform;
            using (SHA256 sha = SHA256.Create())
            {
                byte[] hash = sha.ComputeHash(Encoding.UTF8.GetBytes(zdroj));
                return BitConverter.ToString(hash, 0, 16).Replace("-", string.Empty);
            }
        }

        /// <summary>
        /// Decodes and verifies a licence. A licence whose signature holds and whose own validation
        /// answers Valid comes back as Licensed; any other comes back Invalid with a message.
        /// </summary>
        public static LicenseEntity ParseLicenseFromBASE64String(Type licenseObjType, string licenseString, byte[] certPubKeyData, out LicenseStatus licStatus, out string validationMsg)
        {
            licStatus = LicenseStatus.Invalid;
            validationMsg = string.Empty;

            if (string.IsNullOrWhiteSpace(licenseString))
            {
                validationMsg = "The licence is empty.";
                return null;
            }

            try
            {
                XmlDocument xmlDoc = new XmlDocument { PreserveWhitespace = true };
                xmlDoc.LoadXml(Encoding.UTF8.GetString(Convert.FromBase64String(licenseString.Trim())));

                X509Certificate2 cert = new X509Certificate2(certPubKeyData);
                XmlNodeList podpisy = xmlDoc.GetElementsByTagName("Signature", SignedXml.XmlDsigNamespaceUrl);
                if (podpisy.Count != 1)
                {
                    validationMsg = "The licence is not signed.";
                    return null;
                }

                SignedXml signedXml = new SignedXml(xmlDoc);
                signedXml.LoadXml((XmlElement)podpisy[0]);
                if (!signedXml.CheckSignature(cert, true))
                {
                    validationMsg = "The licence signature is not valid.";
                    return null;
                }

                LicenseEntity licence;
                using (XmlNodeReader reader = new XmlNodeReader(xmlDoc.DocumentElement))
                {
                    licence = (LicenseEntity)new XmlSerializer(licenseObjType).Deserialize(reader);
                }

                LicenseStatus stav = licence.DoExtraValidation(out validationMsg);
                licStatus = stav == LicenseStatus.Valid ? LicenseStatus.Licensed : LicenseStatus.Invalid;
                return licence;
            }
            catch (Exception ex)
            {
                licStatus = LicenseStatus.Invalid;
                validationMsg = "The licence could not be read: " + ex.Message;
                return null;
            }
        }
    }
}
