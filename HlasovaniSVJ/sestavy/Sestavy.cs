/*
 * Shows each printable report in a WPF window that hosts a WinForms report viewer. The abstract
 * Sestava builds the window. When the window loads, the subclass's Naplnit passes the viewer's
 * LocalReport and the settings stored at construction to one DataSestav method, and then the
 * viewer refreshes. The viewer's own printing is replaced: the report is exported to page streams,
 * whole or split into its documents, and handed to Tisknout. Pozvanka and PerRollam can also
 * render one owner's document to PDF bytes without a window.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Windows;
using System.Windows.Forms.Integration;
using KnihovnaDatovychTridHlasovaniSVJ;
using Microsoft.Reporting.WinForms;
using MessageBox = System.Windows.MessageBox;

namespace HlasovaniSVJ.sestavy
{
    /// <summary>
    /// Okno tiskové sestavy: BaseReportViewer ve WindowsFormsHost. Sestava se naplní až při
    /// zobrazení okna; tisk jde přes BaseReportViewer.Export a Tisknout.
    /// </summary>
    public abstract class Sestava : Window
    {
        /// <summary>
        /// Each window owns one viewer. The constructor hosts it and hooks its Print event, and
        /// Naplnit later fills its LocalReport.
        /// </summary>
        protected readonly BaseReportViewer reportViewer = new BaseReportViewer();

        /// <summary>
        /// Tisknout každý dokument sestavy (lístek, formulář) od nového listu.
        /// </summary>
        protected bool TisknoutJednotliveDokumenty { get; set; }

        /// <summary>
        /// Null for PlnaMocZastupce, which reads the global current meeting instead.
        /// </summary>
        protected readonly SVJschuze schuze;

        /// <summary>
        /// Filling is left to Loaded because subclass constructors set their own fields only after
        /// this base constructor returns. Calling Naplnit here would see those fields unset.
        /// </summary>
        protected Sestava(string titulek, SVJschuze schuze = null)
        {
            this.schuze = schuze;
            Title = titulek;
            Width = 900;
            Height = 700;
            Content = new WindowsFormsHost { Child = reportViewer };
            reportViewer.Print += ReportViewer_Print;
            Loaded += Sestava_Loaded;
        }

        protected abstract void Naplnit(LocalReport report);

        private void Sestava_Loaded(object sender, RoutedEventArgs e)
        {
            try
            {
                // If Naplnit throws, RefreshReport is skipped. The user gets a message and the
                // window stays open.
                Naplnit(reportViewer.LocalReport);
                reportViewer.RefreshReport();
            }
            catch (Exception ex)
            {
                MessageBox.Show("Chyba při přípravě tiskové sestavy.", "Chyba", MessageBoxButton.OK, MessageBoxImage.Error);
                MainWindow.log.ErrorFormat("Chyba při přípravě tiskové sestavy: ({0})", ex);
            }
        }

        private void ReportViewer_Print(object sender, ReportPrintEventArgs e)
        {
            // Tiskne se zde, vlastní tisk prohlížeče se nekoná.
            e.Cancel = true;
            try
            {
                var stranky = new List<Stream>();
                // Split mode exports each document from DataSestav.RozdelitNaDokumenty separately
                // and appends its pages in order, so every document starts on a new sheet.
                // Otherwise the whole report is exported at once. The second Export argument is
                // true only in split mode.
                if (TisknoutJednotliveDokumenty)
                {
                    foreach (LocalReport dokument in DataSestav.RozdelitNaDokumenty(reportViewer.LocalReport))
                    {
                        stranky.AddRange(reportViewer.Export(dokument, true));
                    }
                }
                else
                {
                    stranky.AddRange(reportViewer.Export(reportViewer.LocalReport, false));
                }
                // Tisknout receives the pages of all documents in one list, together with the
                // event arguments.
                reportViewer.Tisknout(stranky, e);
            }
            catch (Exception ex)
            {
                // Unlike the load error, the print message includes the exception text.
                MessageBox.Show("Chyba při tisku sestavy: " + ex.Message, "Chyba", MessageBoxButton.OK, MessageBoxImage.Error);
                MainWindow.log.ErrorFormat("Chyba při tisku sestavy: ({0})", ex);
            }
        }
    }

    /// <summary>
    /// This subclass and the ones after it up to Protokol only set the title and forward the
    /// meeting to the DataSestav method of the same name.
    /// </summary>
    public class SeznamJednotek : Sestava
    {
        public SeznamJednotek(SVJschuze schuze) : base("Seznam jednotek", schuze) { }

        protected override void Naplnit(LocalReport report) => DataSestav.SeznamJednotek(report, schuze);
    }

    public class SeznamBoduProgramu : Sestava
    {
        public SeznamBoduProgramu(SVJschuze schuze) : base("Seznam bodů programu", schuze) { }

        protected override void Naplnit(LocalReport report) => DataSestav.SeznamBoduProgramu(report, schuze);
    }

    public class SeznamOtazek : Sestava
    {
        public SeznamOtazek(SVJschuze schuze) : base("Seznam usnesení", schuze) { }

        protected override void Naplnit(LocalReport report) => DataSestav.SeznamOtazek(report, schuze);
    }

    public class HlasovaciListky : Sestava
    {
        public HlasovaciListky(SVJschuze schuze) : base("Hlasovací lístky", schuze) { }

        protected override void Naplnit(LocalReport report) => DataSestav.HlasovaciListky(report, schuze);
    }

    public class PrezencniListina : Sestava
    {
        public PrezencniListina(SVJschuze schuze) : base("Prezenční listina", schuze) { }

        protected override void Naplnit(LocalReport report) => DataSestav.PrezencniListina(report, schuze);
    }

    public class Protokol : Sestava
    {
        public Protokol(SVJschuze schuze) : base("Protokol o hlasování", schuze) { }

        protected override void Naplnit(LocalReport report) => DataSestav.Protokol(report, schuze);
    }

    public class SeznamHlasovani : Sestava
    {
        private readonly bool jeHlasovaniVyboru;
        private readonly Otazka otazka;
        private readonly RazeniPodle razeni;

        /// <summary>
        /// A null otazka lists every resolution; the settings window passes null when all
        /// resolutions are chosen.
        /// </summary>
        public SeznamHlasovani(SVJschuze schuze, bool jeHlasovaniVyboru, Otazka otazka, RazeniPodle razeni) : base("Seznam hlasování", schuze)
        {
            this.jeHlasovaniVyboru = jeHlasovaniVyboru;
            this.otazka = otazka;
            this.razeni = razeni;
        }

        protected override void Naplnit(LocalReport report) => DataSestav.SeznamHlasovani(report, schuze, jeHlasovaniVyboru, otazka, razeni);
    }

    public class HlasovaciListkySCarovymKodem : Sestava
    {
        private readonly int pocet;
        private readonly bool? proProti;

        /// <summary>
        /// pocet and proProti are kept only to be forwarded unchanged when the report is filled.
        /// </summary>
        public HlasovaciListkySCarovymKodem(SVJschuze schuze, int pocet, bool? proProti) : base("Hlasovací lístky s čárovým kódem", schuze)
        {
            this.pocet = pocet;
            this.proProti = proProti;
        }

        protected override void Naplnit(LocalReport report) => DataSestav.HlasovaciListkySCarovymKodem(report, schuze, pocet, proProti);
    }

    public class PlnaMocZastupce : Sestava
    {
        public PlnaMocZastupce() : base("Plná moc zástupce")
        {
        }

        /// <summary>
        /// The meeting is read when the window loads, not when it is created.
        /// </summary>
        protected override void Naplnit(LocalReport report) => DataSestav.PlnaMocZastupce(report, FunkceAplikace.OdkazNaSchuzi);
    }

    /// <summary>
    /// Pozvánka pro vlastníka, nebo pro všechny vlastníky (vlastnik null).
    /// </summary>
    public class Pozvanka : Sestava
    {
        private readonly PerRollamVlastnik vlastnik;

        public Pozvanka(SVJschuze schuze, PerRollamVlastnik vlastnik) : base("Pozvánka", schuze)
        {
            this.vlastnik = vlastnik;
        }

        protected override void Naplnit(LocalReport report) => DataSestav.Pozvanka(report, schuze, vlastnik);

        /// <summary>
        /// Pozvánka pro vlastníka jako PDF (příloha E-mailu).
        /// </summary>
        public byte[] VratitPDF(SVJschuze schuze, PerRollamVlastnik vlastnik)
        {
            // Works on a fresh LocalReport and on the arguments, not on the viewer or the instance
            // fields, so no window needs to be shown. The result is the rendered PDF file.
            var report = new LocalReport();
            DataSestav.Pozvanka(report, schuze, vlastnik);
            return report.Render("PDF");
        }
    }

    /// <summary>
    /// Hlasovací formulář per rollam pro vlastníka, nebo pro všechny vlastníky (vlastnik null).
    /// </summary>
    public class PerRollam : Sestava
    {
        private readonly PerRollamVlastnik vlastnik;
        private readonly bool tisknoutCaroveKody;
        private readonly bool seskupitJednotky;
        private readonly RazeniPodle razeni;

        public PerRollam(SVJschuze schuze, bool tisknoutJednuSestavu, bool tisknoutCaroveKody, bool seskupitJednotky, RazeniPodle razeniPodle) : base("Hlasovací formulář per rollam", schuze)
        {
            this.tisknoutCaroveKody = tisknoutCaroveKody;
            this.seskupitJednotky = seskupitJednotky;
            razeni = razeniPodle;
            // Each document goes on its own sheet unless one combined report is asked for.
            TisknoutJednotliveDokumenty = !tisknoutJednuSestavu;
        }

        /// <summary>
        /// Single-owner form: always printed per document, with units not grouped and sorted by
        /// owner names. vlastnik is set after the chained constructor, but still before Loaded
        /// fills the report.
        /// </summary>
        public PerRollam(SVJschuze schuze, PerRollamVlastnik vlastnik, bool tisknoutCaroveKody) : this(schuze, true, tisknoutCaroveKody, false, RazeniPodle.JmenVlastniku)
        {
            this.vlastnik = vlastnik;
        }

        protected override void Naplnit(LocalReport report) => DataSestav.PerRollam(report, schuze, vlastnik, tisknoutCaroveKody, seskupitJednotky, razeni);

        /// <summary>
        /// Formulář pro vlastníka jako PDF (příloha E-mailu).
        /// </summary>
        public byte[] VratitPDF(SVJschuze schuze, PerRollamVlastnik vlastnik, bool tisknoutCaroveKody)
        {
            var report = new LocalReport();
            // Uses the same fixed grouping and sorting as the single-owner constructor, so the PDF
            // matches what that window shows for the same owner.
            DataSestav.PerRollam(report, schuze, vlastnik, tisknoutCaroveKody, false, RazeniPodle.JmenVlastniku);
            return report.Render("PDF");
        }
    }
}
