using System.IO;
using System.Xml;
using System.Xml.Serialization;

namespace KnihovnaDatovychTridHlasovaniSVJ
{
    /// <summary>
    /// Metody pro serializaci a deserializaci.
    /// </summary>
    public static class Serializer
    {
        /// <summary>
        /// Deserializuje načtený XML soubor pomocí předaného typu objektu.
        /// </summary>
        /// <typeparam name="T">Template</typeparam>
        /// <param name="input">Text pro deserializaci</param>
        /// <returns>Deserializovaný objekt, adresa paměti</returns>
        public static T Deserialize<T>(string input) where T : class
        {
            XmlSerializer ser = new XmlSerializer(typeof(T));
            // A DOCTYPE in the input makes reading throw, and with no resolver no external
            // resource is fetched.
            XmlReaderSettings settings = new XmlReaderSettings { DtdProcessing = DtdProcessing.Prohibit, XmlResolver = null };

            using (StringReader sr = new StringReader(input))
            using (XmlReader xr = XmlReader.Create(sr, settings))
            {
                // Malformed XML, or a root element that does not match T, raises
                // InvalidOperationException.
                return (T)ser.Deserialize(xr);
            }
        }

        /// <summary>
        /// Serializuje předaný objekt do stringu v XML.
        /// </summary>
        /// <typeparam name="T">Odkaz na typ serializovaného objektu.</typeparam>
        /// <param name="obj">Tento objekt bude převeden do textu XML.</param>
        /// <returns></returns>
        internal static string Serialize<T>(T obj)
        {
            using (StringWriter sw = new StringWriter())
            {
                // Uses the runtime type of obj rather than T, so a derived object is written with
                // its own members. A null obj throws here.
                XmlSerializer xsSubmit = new XmlSerializer(obj.GetType());
                xsSubmit.Serialize(sw, obj);
                // StringWriter reports UTF-16, so the XML declaration says encoding="utf-16".
                return sw.ToString();
            }
        }
    }
}
