/*
 * Extends the WinForms ReportViewer so that its zoom percentage is saved in application settings
 * and two OpenXML export formats are hidden. Export renders a LocalReport into EMF pages, one
 * MemoryStream each, collected through the CreateStream callback. When the page count is odd and
 * the caller asks for it, Export renders a second embedded report into the same list. Tisknout
 * prints such a stream list: its PrintPage handler draws one metafile per call and advances a
 * shared page index. ZkontrolovatZapsatSoubor writes bytes only after an exclusive open of the
 * path succeeds.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Drawing.Imaging;
using System.Drawing.Printing;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Runtime.ExceptionServices;
using System.Text;
using System.Windows;
using Microsoft.Reporting.WinForms;
using static KnihovnaDatovychTridHlasovaniSVJ.FunkceAplikace;
using MessageBox = System.Windows.MessageBox;
using Settings = HlasovaniSVJ.Properties.Settings;

namespace HlasovaniSVJ.sestavy
{
    public class BaseReportViewer : ReportViewer
    {
        public BaseReportViewer()
        {
            // Subscribing in the constructor makes every zoom change, from any instance, overwrite
            // the one saved value.
            ZoomChange += BaseReportViewer_ZoomChange;
        }

        void BaseReportViewer_ZoomChange(object sender, ZoomChangeEventArgs e)
        {
            // OnLoad unboxes this setting with an int cast, so only int values may be stored under
            // ReportZoom.
            Settings.Default["ReportZoom"] = e.ZoomPercent;            
            Settings.Default.Save();
        }
        protected override void OnLoad(EventArgs e)
        {
            string[] formaty = { "EXCELOPENXML", "WORDOPENXML" };
            // GetField returns null when the named private field does not exist, and the SetValue
            // call would then throw NullReferenceException.
            var vystup = LocalReport.ListRenderingExtensions().ToList().Find(x => x.Name.Equals(formaty[0], StringComparison.CurrentCultureIgnoreCase));
            if (vystup != null)
            {
                vystup.GetType().GetField("m_isVisible", BindingFlags.NonPublic | BindingFlags.Instance).SetValue(vystup, false);
            }
            vystup = LocalReport.ListRenderingExtensions().ToList().Find(x => x.Name.Equals(formaty[1], StringComparison.CurrentCultureIgnoreCase));
            if (vystup != null)
            {
                vystup.GetType().GetField("m_isVisible", BindingFlags.NonPublic | BindingFlags.Instance).SetValue(vystup, false);
            }
            ZoomMode = ZoomMode.Percent;
            ZoomPercent = (int)Settings.Default["ReportZoom"];
            base.OnLoad(e);
        }
        private int m_currentPageIndex;
        private List<Stream> m_streams;

        public List<Stream> Export(LocalReport report, bool pridatPrazdnyMezistranky)
        {
            try
            {

                // Each call starts a new list and counter, so a list returned by an earlier call
                // keeps its streams.
                m_streams = new List<Stream>();
                _kolikStreamu = 0;
                // The report is switched to another embedded resource below, and the name saved
                // here restores it before returning.
                string origReportEmbResource = report.ReportEmbeddedResource;
                string deviceInfo = @"<DeviceInfo>
                <OutputFormat>EMF</OutputFormat>
                <PageWidth>21cm</PageWidth>
                <PageHeight>29.7cm</PageHeight>
                <MarginTop>1cm</MarginTop>
                <MarginLeft>1.75cm</MarginLeft>
                <MarginRight>1cm</MarginRight>
                <MarginBottom>1cm</MarginBottom>
            </DeviceInfo>";
                // CreateStream is called once for every stream the renderer needs, which for EMF
                // output is one stream per page.
                report.Render("Image", deviceInfo, CreateStream, out Warning[] warnings);
                // Example: a 3-page report leaves _kolikStreamu at 3, which is odd, so with the
                // flag set the second report's pages are appended after those 3.
                if ((_kolikStreamu % 2 != 0) & pridatPrazdnyMezistranky)
                {
                    report.ReportEmbeddedResource = "HlasovaniSVJ.reporty.PrazdnyReport.rdlc";
                    report.Render("Image", deviceInfo, CreateStream, out warnings);

                }
                // Rendering leaves each stream at its end, and the Metafile constructor in
                // PrintPage reads from the current position.
                foreach (Stream stream in m_streams)
                    stream.Position = 0;
                report.ReportEmbeddedResource = origReportEmbResource;
                return m_streams;
            }
            catch (Exception e)
            {
                // Rethrowing through ExceptionDispatchInfo keeps the original stack trace; the
                // plain throw after it is never reached.
                ExceptionDispatchInfo.Capture(e).Throw();
                throw;
            }
        }

        /// <summary>
        /// Each call appends a new MemoryStream and ignores the name, extension, encoding and MIME
        /// arguments.
        /// </summary>
        Stream CreateStream(string name, string fileNameExtension, Encoding encoding, string mimeType, bool willSeek)
        {
            Stream stream = new MemoryStream();
            m_streams.Add(stream);
            _kolikStreamu++;

            return stream;
        }

        public void Tisknout(List<Stream> seznamDokumentu, ReportPrintEventArgs ev)
        {
            try
            {
                SeznamDokumentu = seznamDokumentu;

                if (SeznamDokumentu == null || SeznamDokumentu.Count == 0)
                {
                    throw new Exception("Seznam dokumentů k tisku je prázdný.");
                }

                // The printer settings come from the viewer's print event, and IsValid is false
                // when the named printer cannot be found.
                PrintDocument pd = new PrintDocument { PrinterSettings = ev.PrinterSettings };
                if (!pd.PrinterSettings.IsValid)
                {
                    throw new Exception("Nebylo možné najít výchozí tiskárnu.");
                }

                // The lambda passes the list as the sender, but PrintPage reads the
                // SeznamDokumentu field instead. The index is reset before Print because Print
                // raises PrintPage once per page.
                pd.PrintPage += (sender, args) => PrintPage(SeznamDokumentu, args);
                m_currentPageIndex = 0;
                pd.Print();
            }
            catch (Exception e)
            {
                ExceptionDispatchInfo.Capture(e).Throw();
                throw;
            }
        }
        void PrintPage(object sender, PrintPageEventArgs ev)
        {
            Metafile pageImage = new Metafile(SeznamDokumentu[m_currentPageIndex]);
            // The Graphics origin sits at the printable-area corner. Subtracting the hard margins
            // moves the rectangle to the sheet's physical edge. Example: with HardMarginX 18 and
            // Left 0, drawing starts at x = -18, in hundredths of an inch.
            Rectangle adjustedRect = new Rectangle(
                ev.PageBounds.Left - (int)ev.PageSettings.HardMarginX,
                ev.PageBounds.Top - (int)ev.PageSettings.HardMarginY,
                ev.PageBounds.Width,
                ev.PageBounds.Height);
            ev.Graphics.FillRectangle(Brushes.White, adjustedRect);
            ev.Graphics.DrawImage(pageImage, adjustedRect);
            pageImage.Dispose();
            m_currentPageIndex++;
            // Example: with 4 streams, the fourth call sets the index to 4, and 4 < 4 is false, so
            // printing ends.
            ev.HasMorePages = m_currentPageIndex < SeznamDokumentu.Count;
        }

        private bool IsFileLocked(string path)
        {
            try
            {
                // OpenOrCreate creates an empty file when the path does not exist. Exclusive
                // sharing fails with a sharing or lock violation when another process holds the
                // file open; any other IO error passes on to the caller.
                using (FileStream stream = File.Open(path, FileMode.OpenOrCreate, FileAccess.ReadWrite, FileShare.None))
                {
                    stream.Close();
                }
            }
            catch (IOException ex) when ((ex.HResult & 0xFFFF) == 32 || (ex.HResult & 0xFFFF) == 33)
            {
                return true;
            }

            //file is not locked
            return false;
        }

        public void ZkontrolovatZapsatSoubor(string path, Byte[] bytes)
        {
            // If the path did not exist, IsFileLocked has already created an empty file, and
            // WriteAllBytes then overwrites it.
            if (IsFileLocked(path) == false)
            {
                File.WriteAllBytes(path, bytes);
            }
            else
            {
                // Nothing is written in this case; the user sees a message instead of an
                // exception.
                MessageBox.Show("Soubor nebylo možné uložit, protože je momentálně otevřen. Název souboru: " + path, "Chyba", MessageBoxButton.OK, MessageBoxImage.Hand);
            }
        }
        List<Stream> SeznamDokumentu;
        int _kolikStreamu;
    }
}
