// Plain stand-in for the report viewer Microsoft.Reporting.WinForms (a renderer, not served by any
// registry): the local report and its data sources. It finds the embedded report definition and
// checks that every data set it names has a data source, failing as the real viewer does; it
// renders nothing.
using System;
using System.Collections.ObjectModel;
using System.IO;
using System.Linq;
using System.Text;
using System.Xml;

namespace Microsoft.Reporting.WinForms
{
    public delegate Stream CreateStreamCallback(string name, string extension, Encoding encoding, string mimeType, bool willSeek);

    public class LocalReport
    {
        private readonly RenderingExtension[] _rozsireni =
        {
            new RenderingExtension("PDF"), new RenderingExtension("IMAGE"),
            new RenderingExtension("EXCELOPENXML"), new RenderingExtension("WORDOPENXML")
        };

        /// <summary>
        /// Name of the report definition (.rdlc) embedded in a loaded assembly.
        /// </summary>
        public string ReportEmbeddedResource { get; set; }

        public ReportDataSourceCollection DataSources { get; } = new ReportDataSourceCollection();

        /// <summary>
        /// The same objects on every call, so a change made to one of them stays.
        /// </summary>
        public RenderingExtension[] ListRenderingExtensions()
        {
            return _rozsireni;
        }

        /// <summary>
        /// Checks the report as a render would, then renders no page: the callback is never called.
        /// </summary>
        public void Render(string format, string deviceInfo, CreateStreamCallback createStream, out Warning[] warnings)
        {
            Zkontrolovat(format);
            warnings = new Warning[0];
        }

        /// <summary>
        /// Checks the report as a render would and answers an empty document.
        /// </summary>
        public byte[] Render(string format)
        {
            Zkontrolovat(format);
            return new byte[0];
        }

        internal void Zkontrolovat(string format)
        {
            if (!_rozsireni.Any(a => a.Name.Equals(format, StringComparison.OrdinalIgnoreCase)))
            {
                throw new ArgumentOutOfRangeException(nameof(format), format, "Unknown rendering extension.");
            }
            Zkontrolovat();
        }

        /// <summary>
        /// Loads the definition named by ReportEmbeddedResource from the loaded assemblies and
        /// checks that each of its data sets has a data source of the same name.
        /// </summary>
        internal void Zkontrolovat()
        {
            Stream definice = string.IsNullOrEmpty(ReportEmbeddedResource) ? null : AppDomain.CurrentDomain.GetAssemblies()
                .Where(a => !a.IsDynamic).Select(a => a.GetManifestResourceStream(ReportEmbeddedResource)).FirstOrDefault(a => a != null);
            if (definice == null)
            {
                throw new InvalidOperationException("An error occurred during local report processing: the report definition '" + ReportEmbeddedResource + "' has not been found.");
            }

            var dokument = new XmlDocument();
            using (definice)
            {
                dokument.Load(definice);
            }
            foreach (XmlElement dataSet in dokument.GetElementsByTagName("DataSet", dokument.DocumentElement.NamespaceURI))
            {
                string nazev = dataSet.GetAttribute("Name");
                if (!DataSources.Any(a => a.Name == nazev))
                {
                    throw new InvalidOperationException("An error occurred during local report processing: no data source instance has been supplied for the data set '" + nazev + "'.");
                }
            }
        }
    }

    public class ReportDataSourceCollection : Collection<ReportDataSource>
    {
    }

    public class ReportDataSource
    {
        public ReportDataSource(string name, object value)
        {
            Name = name;
            Value = value;
        }

        public string Name { get; set; }

        public object Value { get; set; }
    }

    public sealed class RenderingExtension
    {
        // Read by nothing here: the program hides an extension from the export menu by setting
        // this field through reflection.
#pragma warning disable 0414
        private bool m_isVisible = true;
#pragma warning restore 0414

        internal RenderingExtension(string name)
        {
            Name = name;
        }

        public string Name { get; }
    }

    public sealed class Warning
    {
    }
}
