using System;
using System.Windows.Controls;
using System.Windows.Data;
using System.Windows.Documents;

namespace HlasovaniSVJ
{
    /// <summary>
    /// Slouží ke konverzi FlowDocument z XML.
    /// </summary>
    class RTFConverter : IValueConverter
    {
        /// <summary>
        /// Slouží ke konverzi FlowDocument z XML.
        /// </summary>
        public object Convert(object value, Type targetType, object parameter,
                System.Globalization.CultureInfo culture)
        {
            // Null, non-string and empty values all give an empty document, so the bound view
            // always gets a document.
            if (value is string && (string)value != string.Empty)
            {
                return FormatXMLdoRTF((string)value);
            }
            else
            {
                return new FlowDocument();
            }
        }

        /// <summary>
        /// Metoda formátuje ukládanou hodnotu XAML na dokument.
        /// </summary>
        private FlowDocument FormatXMLdoRTF(string xamlString)
        {
            try
            {
                // The markup must have a Section as its root element, because only that section's
                // blocks are carried into the document.
                Section root = System.Windows.Markup.XamlReader.Load(System.Xml.XmlReader.Create(new System.IO.StringReader(xamlString))) as Section;

                FlowDocument flowDocument = new FlowDocument();

                // Adding a block to the new document moves it out of the section, so the count
                // drops on every pass and the loop ends once the section is empty.
                while (root.Blocks.Count > 0)
                {
                    flowDocument.Blocks.Add(root.Blocks.FirstBlock);
                }
                return flowDocument;
            }
            catch (Exception ex)
            {
                // mistake in definition - can not load it
                System.Runtime.ExceptionServices.ExceptionDispatchInfo.Capture(ex).Throw();
                throw;
            }
        }
        /// <summary>
        /// Vrací hodnotu beze změny.
        /// </summary>
        public object ConvertBack(object value, Type targetType, object parameter,
            System.Globalization.CultureInfo culture)
        {
            // Edited documents are passed back unchanged.
            return value;
        }
    }
}
