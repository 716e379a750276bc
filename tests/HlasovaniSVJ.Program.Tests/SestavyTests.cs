using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;
using HlasovaniSVJ.sestavy;
using KnihovnaDatovychTridHlasovaniSVJ;
using Licence;
using Microsoft.Reporting.WinForms;
using Xunit;

// The report code shares static state (FunkceAplikace.DosloKeZmene, Limity.MaxPocetJednotek).
[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace HlasovaniSVJ.Tests
{
    public class SestavyTests
    {
        public SestavyTests()
        {
            // The cap is static, and xUnit makes a new instance for every test, so each test
            // starts with it at 5; the two units built here stay within it.
            Limity.MaxPocetJednotek = 5;
        }

        /// <summary>Two units, an agenda point and a resolution with one participant.</summary>
        private static SVJschuze Schuze()
        {
            var schuze = new SVJschuze { NazevSVJ = "SVJ Dům", NazevSchuze = "Shromáždění", KodSchuze = 24 };
            // The units are added as 1234/10 and then 1234/5, so sorting by unit number has to
            // move 1234/5 first: 5 is below 10 as a number, though "10" precedes "5" as text.
            foreach (string cislo in new[] { "1234/10", "1234/5" })
            {
                var jednotka = new Jednotka(cislo, 1, 2);
                jednotka.VlastniciJednotky.Add(new Vlastnik("Vlastník " + cislo, "Praha", 1, 1));
                schuze.Jednotky.Add(jednotka);
            }
            var bod = new BodProgramuSchuze { NazevProgramu = "Střecha" };
            schuze.ProgramSchuze.Add(bod);
            var otazka = new Otazka { KodOtazky = 3, TextOtazky = "Oprava střechy", IdBoduProgramu = bod.IdProgramu };
            schuze.Otazky.Add(otazka);
            var ucastnik = new Ucastnik("Vlastník 1234/5", "Praha") { JakHlasoval = Ucastnik.Hlasovani.Pro };
            // The participant represents the second unit, 1234/5, and votes Pro.
            ucastnik.ZastupovaneJednotky.Add(schuze.Jednotky[1]);
            otazka.Ucastnici.Add(ucastnik);
            return schuze;
        }

        private static List<RadekSestavy> Radky(LocalReport report, string zdroj)
        {
            // Single fails when the report has no source of that name, or more than one; the cast
            // fails if the stored value is not a list of RadekSestavy.
            return (List<RadekSestavy>)report.DataSources.Single(a => a.Name == zdroj).Value;
        }

        [Fact]
        public void BarcodesCarryTheCodesThatBarcodeProcessingReadsBack()
        {
            SVJschuze schuze = Schuze();

            // Per rollam, sorted by unit number: "KodSchuze/CisloJednotky/KodOtazky/1" is Pro, ".../2" Proti.
            var report = new LocalReport();
            // Fills the per-rollam forms sorted by unit numbers, so the row for 1234/5 comes
            // before the row for 1234/10.
            DataSestav.PerRollam(report, schuze, null, true, false, RazeniPodle.CiselJednotek);
            // Throws if the definition is missing or a data set it names has no source; the
            // returned document is empty.
            report.Render("PDF");
            List<RadekSestavy> formulare = Radky(report, "Formulare");
            // Meeting 24, unit 1234/5 and question 3 give "24/1234/5/3/1" for Pro; KodProti ends
            // in "/2" instead.
            Assert.Equal(new[] { "24/1234/5/3/1", "24/1234/10/3/1" }, formulare.Select(a => a.Kod));
            Assert.Equal(new[] { "24/1234/5/3/2", "24/1234/10/3/2" }, formulare.Select(a => a.KodProti));
            Assert.All(formulare, a => Assert.NotEmpty(a.CarovyKod));
            // Two documents, as many as the two form rows.
            Assert.Equal(2, DataSestav.RozdelitNaDokumenty(report).Count);

            // Ballots: "KodSchuze/CisloJednotky", the given number for each unit, a Pro and a Proti one.
            DataSestav.HlasovaciListkySCarovymKodem(report, schuze, 2, true);
            report.Render("PDF");
            List<RadekSestavy> listky = Radky(report, "Listky");
            // Two copies for each unit, each as a Pro and a Proti ballot, for two units: 2 × 2 × 2
            // = 8 rows.
            Assert.Equal(8, listky.Count);
            // Distinct keeps the order of first occurrence, so the first PRO row of the unit comes
            // before its first PROTI row.
            Assert.Equal(new[] { "PRO", "PROTI" }, listky.Where(a => a.Kod == "24/1234/5").Select(a => a.Hlas).Distinct());
        }

        [Fact]
        public void EveryReportFindsItsDefinitionAndGetsEveryDataSetItReads()
        {
            SVJschuze schuze = Schuze();
            // Clears the static change flag, so the last assertion shows that filling and
            // rendering the reports did not set it.
            FunkceAplikace.Nastav_Zmenu(false);
            // Each action fills its own new report. The last one only names a definition, so it
            // passes only if that definition names no data set.
            var naplneni = new List<Action<LocalReport>>
            {
                r => DataSestav.SeznamJednotek(r, schuze), r => DataSestav.SeznamBoduProgramu(r, schuze), r => DataSestav.SeznamOtazek(r, schuze),
                r => DataSestav.HlasovaciListky(r, schuze), r => DataSestav.PrezencniListina(r, schuze), r => DataSestav.Protokol(r, schuze),
                r => DataSestav.SeznamHlasovani(r, schuze, false, null, RazeniPodle.JmenVlastniku), r => DataSestav.Pozvanka(r, schuze, null),
                r => DataSestav.PlnaMocZastupce(r, schuze),
                r => r.ReportEmbeddedResource = "HlasovaniSVJ.reporty.PrazdnyReport.rdlc"
            };
            foreach (Action<LocalReport> naplnit in naplneni)
            {
                var report = new LocalReport();
                naplnit(report);
                // "Image" matches the stub's "IMAGE" extension because the lookup ignores case.
                // The null device info and callback are never used.
                report.Render("Image", null, null, out _);
            }

            var otazky = new LocalReport();
            DataSestav.SeznamOtazek(otazky, schuze);
            // Assert.Single returns the only element and fails on zero or several; the meeting has
            // one question.
            SQLotazky usneseni = Assert.Single((List<SQLotazky>)otazky.DataSources.Single(a => a.Name == "Otazky").Value);
            // The question sets no quorum kind, so this is the description of its default kind.
            // The agenda point's name is found through IdBoduProgramu.
            Assert.Equal(">50 % z přítomných", usneseni.KvorumDescription);
            Assert.Equal("Střecha", usneseni.NazevProgramu);
            // A report does not change the meeting.
            Assert.False(FunkceAplikace.DosloKeZmene);
        }

        [Fact]
        public void OwnerSelectionIsPassedOnWithoutComingBackAsAddOrRemove()
        {
            // Checks that the collection passes on an item's PropertyChanged through its own
            // PropertyChanged without raising CollectionChanged, and that it stops doing so once
            // the item is removed.
            var seznam = new ObservableCollectionPropertyNotify<PerRollamVlastnik>();
            var vlastnik = new PerRollamVlastnik("1", new Vlastnik("Jan Novák", "Praha", 1, 1));
            seznam.Add(vlastnik);
            int zmenySeznamu = 0;
            var zmenyPolozek = new List<string>();
            seznam.CollectionChanged += (s, e) => zmenySeznamu++;
            ((INotifyPropertyChanged)seznam).PropertyChanged += (s, e) => zmenyPolozek.Add(e.PropertyName);

            vlastnik.JeVybran = true;
            Assert.Equal(new[] { "JeVybran" }, zmenyPolozek);
            // The Add happened before subscribing, so only a change in the list itself would count
            // here.
            Assert.Equal(0, zmenySeznamu);

            seznam.Remove(vlastnik);
            zmenyPolozek.Clear();
            // A removed item is no longer listened to; the CollectionChanged raised by the Remove
            // is not checked.
            vlastnik.JeVybran = false;
            Assert.Empty(zmenyPolozek);
        }
    }
}
