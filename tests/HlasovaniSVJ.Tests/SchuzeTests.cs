/*
 * Tests the meeting model and FunkceAplikace on meetings of five units. It covers saving both
 * meetings to a backup file and loading them back, quorum and approval percentages, change
 * notification, the substitute meeting's quorum, the unit cap and sums of shares kept as
 * fractions. SchuzeSJednotkami builds a meeting, Ucastnik makes a voter for units picked by index,
 * and OtazkaSUcastniky adds a question with its voters and then computes its percentages. Tests
 * that compute percentages first put their meeting into the static FunkceAplikace.OdkazNaSchuzi.
 * Tests run one at a time because this state is shared.
 */
using System;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Xml.Linq;
using KnihovnaDatovychTridHlasovaniSVJ;
using Licence;
using Xunit;

// The meeting code shares static state (FunkceAplikace.OdkazNaSchuzi, Limity.MaxPocetJednotek).
[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace HlasovaniSVJ.Tests
{
    public class SchuzeTests
    {
        /// <summary>
        /// xUnit makes a new instance for every test, so each test starts with the cap at 5, which
        /// the five units exactly fill.
        /// </summary>
        public SchuzeTests()
        {
            // The program sets the cap of its DEMO licence.
            Limity.MaxPocetJednotek = 5;
        }

        /// <summary>Five units whose shares (in thousandths) add up to one whole.</summary>
        private static SVJschuze SchuzeSJednotkami(string nazevSVJ)
        {
            var schuze = new SVJschuze { NazevSVJ = nazevSVJ, NazevSchuze = "Shromáždění vlastníků", KodSchuze = 4321, MistoKonani = "Klubovna",
                Predseda = "Jan Předseda", Mistopredseda = "Eva Místopředsedová", Overovatel = "Petr Ověřovatel", Clenvyboru = "Ida Členová" };
            // As percentages the units are 30, 25, 20, 15 and 10; the quorum tests add these up.
            int[] podily = { 300, 250, 200, 150, 100 };
            for (int i = 0; i < podily.Length; i++)
            {
                // Index i is unit 1234/(i + 1), so index 0 is 1234/1.
                var jednotka = new Jednotka("1234/" + (i + 1), podily[i], 1000) { TypJednotky = "byt", PodlaziJednotky = (i + 1).ToString() };
                jednotka.VlastniciJednotky.Add(new Vlastnik("Vlastník " + (i + 1), "Ulice " + (i + 1), "v" + i + "@example.org", "", 1, 1));
                schuze.Jednotky.Add(jednotka);
            }
            return schuze;
        }

        /// <summary>
        /// Indexes are zero-based into the meeting's Jednotky, so indexes 0 and 1 stand for 1234/1
        /// and 1234/2, 30 % + 25 % = 55 %.
        /// </summary>
        private static Ucastnik Ucastnik(SVJschuze schuze, Ucastnik.Hlasovani hlas, params int[] jednotky)
        {
            var ucastnik = new Ucastnik("Účastník " + string.Join("+", jednotky), "Bydliště") { JakHlasoval = hlas };
            foreach (int j in jednotky) ucastnik.ZastupovaneJednotky.Add(schuze.Jednotky[j]);
            return ucastnik;
        }

        private static Otazka OtazkaSUcastniky(SVJschuze schuze, Otazka.Kvorum kvorum, params Ucastnik[] ucastnici)
        {
            var otazka = new Otazka { TextOtazky = "Schvaluje shromáždění opravu střechy?", KodOtazky = 11, JakSchvalit = kvorum };
            schuze.Otazky.Add(otazka);
            foreach (Ucastnik u in ucastnici) otazka.Ucastnici.Add(u);
            // Percentages are computed once, after all voters are added. A later change to the
            // meeting needs another call, as the substitute-meeting test shows.
            FunkceAplikace.UsnasenischopnostHlasovaniProcenta(otazka);
            return otazka;
        }

        [Fact]
        public void MeetingFileKeepsBothMeetingsThroughSaveAndLoad()
        {
            SVJschuze schuze = SchuzeSJednotkami("SVJ Ukázková 12");
            schuze.PerRollam = true;
            schuze.ZapisSchuze = new ZapisSchuze { TextZapisu = "Zápis", FormatovanyTextZapisu = "<Section>Zápis</Section>" };
            var bod = new BodProgramuSchuze { NazevProgramu = "Opravy", TextProgramu = "Oprava střechy" };
            schuze.ProgramSchuze.Add(bod);
            schuze.SeznamPriloh.Add(new Priloha { NazevPrilohy = "Rozpočet" });
            FunkceAplikace.OdkazNaSchuzi = schuze;
            // Pro holds units 0 and 1 (55 %) and Proti holds unit 2 (20 %).
            Otazka otazka = OtazkaSUcastniky(schuze, Otazka.Kvorum.TriPetinyVsech,
                Ucastnik(schuze, KnihovnaDatovychTridHlasovaniSVJ.Ucastnik.Hlasovani.Pro, 0, 1),
                Ucastnik(schuze, KnihovnaDatovychTridHlasovaniSVJ.Ucastnik.Hlasovani.Proti, 2));
            otazka.IdBoduProgramu = bod.IdProgramu;
            otazka.Zacatek = new DateTime(2026, 12, 13, 17, 5, 0);

            // A second meeting with the same SVJ name; the file holds it next to the first.
            SVJschuze vybor = SchuzeSJednotkami("SVJ Ukázková 12");
            vybor.NazevSchuze = "Schůze výboru";
            vybor.KodSchuze = 1234;
            // Units 3 and 4 abstain together.
            OtazkaSUcastniky(vybor, Otazka.Kvorum.PulPritomnych,
                Ucastnik(vybor, KnihovnaDatovychTridHlasovaniSVJ.Ucastnik.Hlasovani.ZdrzelSe, 3, 4));

            string soubor = UlozitZalohu(schuze, vybor);
            string ulozeno = File.ReadAllText(soubor);
            // The pair comes back with the meeting as Item1 and the committee meeting as Item2.
            Tuple<SVJschuze, SVJschuze> nactene = FunkceAplikace.Nacist_ze_souboru(XDocument.Load(soubor));

            Assert.Equal(5, nactene.Item1.Jednotky.Count);
            // 0.30 + 0.25 + 0.20 + 0.15 + 0.10 gives the whole share, written as "1".
            Assert.Equal("1", nactene.Item1.PodilyCelkem);
            Otazka nactenaOtazka = nactene.Item1.Otazky.Single();
            Assert.Equal(bod.IdProgramu, nactenaOtazka.IdBoduProgramu);
            Assert.Equal(Otazka.Kvorum.TriPetinyVsech, nactenaOtazka.JakSchvalit);
            Ucastnik prvni = nactenaOtazka.Ucastnici[0];
            Assert.Equal(KnihovnaDatovychTridHlasovaniSVJ.Ucastnik.Hlasovani.Pro, prvni.JakHlasoval);
            // Represented units are the loaded meeting's own units.
            Assert.Same(nactene.Item1.Jednotky[1], prvni.ZastupovaneJednotky[1]);
            Assert.Equal("Schůze výboru", nactene.Item2.NazevSchuze);
            Assert.Equal(1234, nactene.Item2.KodSchuze);
            // The voter's second unit is index 4, and it must be the loaded meeting's own unit
            // object, not a separate copy.
            Assert.Same(nactene.Item2.Jednotky[4], nactene.Item2.Otazky.Single().Ucastnici.Single().ZastupovaneJednotky[1]);

            // Everything that was saved comes back: saving the loaded meetings writes the same file.
            Assert.Equal(ulozeno, File.ReadAllText(UlozitZalohu(nactene.Item1, nactene.Item2)));
        }

        private static string UlozitZalohu(SVJschuze schuze, SVJschuze vybor)
        {
            // The backup's name drops every "/" (the date's); on Windows the folder path has none, but
            // here its separators go too, so the backup lands under that path relative to the
            // working directory, which must exist.
            string slozka = Path.Combine(Path.GetDirectoryName(typeof(FunkceAplikace).Assembly.Location).Replace("/", ""), "HlasovaniSVJ_Zaloha");
            Directory.CreateDirectory(slozka);
            // Answers true when the backup was written.
            Assert.True(FunkceAplikace.Ulozit_do_souboru(schuze, vybor, false));
            // Single fails unless exactly one file in the folder matches the SVJ name and ends in
            // "zaloha.xml".
            return Directory.GetFiles(slozka, schuze.NazevSVJ + "*zaloha.xml").Single();
        }

        [Fact]
        public void QuorumAndResultFollowAttendanceAndKindOfMajority()
        {
            SVJschuze schuze = SchuzeSJednotkami("SVJ Kvorum");
            FunkceAplikace.OdkazNaSchuzi = schuze;

            // 30 % present: not quorate, so not approved even though all present vote for.
            Otazka malo = OtazkaSUcastniky(schuze, Otazka.Kvorum.PulPritomnych,
                Ucastnik(schuze, KnihovnaDatovychTridHlasovaniSVJ.Ucastnik.Hlasovani.Pro, 0));
            // Unit 0 alone is 300/1000 = 30 %.
            Assert.Equal(30.0, malo.U_pritomnoProcent);
            Assert.False(malo.U_usnasenischopna);
            Assert.False(malo.U_schvaleno);

            // 55 % for and 20 % against of 75 % present: 73.33 % of those present, 55 % of all.
            Otazka otazka = OtazkaSUcastniky(schuze, Otazka.Kvorum.PulPritomnych,
                Ucastnik(schuze, KnihovnaDatovychTridHlasovaniSVJ.Ucastnik.Hlasovani.Pro, 0, 1),
                Ucastnik(schuze, KnihovnaDatovychTridHlasovaniSVJ.Ucastnik.Hlasovani.Proti, 2));
            Assert.True(otazka.U_usnasenischopna);
            // 55 of the 75 present is 73.33 % once rounded to two places.
            Assert.Equal(73.33, otazka.H_proZpritomnych);
            // Measured against all units, 55 of 100 is 55 %.
            Assert.Equal(55.0, otazka.H_proZeVsech);
            Assert.True(otazka.U_schvaleno);

            // The result follows JakSchvalit with no new computation: 73.33 % of those present
            // reaches three fifths, 60 %, but 55 % of all does not.
            otazka.JakSchvalit = Otazka.Kvorum.TriPetinyPritomnych;
            Assert.True(otazka.U_schvaleno);
            otazka.JakSchvalit = Otazka.Kvorum.TriPetinyVsech;
            Assert.False(otazka.U_schvaleno);
        }

        [Fact]
        public void EditsReachBoundViewsAndMarkTheMeetingUnsaved()
        {
            // Views listen through the interface.
            var vlastnik = new Vlastnik("Vlastník", "Ulice", 1, 2);
            var zmeny = new System.Collections.Generic.List<string>();
            ((System.ComponentModel.INotifyPropertyChanged)vlastnik).PropertyChanged += (s, e) => zmeny.Add(e.PropertyName);
            // Each setter raises PropertyChanged with its own property name, in the order the
            // values are set.
            vlastnik.PodilnaJednotceCitatel = 2;
            vlastnik.PodilnaJednotceJmenovatel = 3;
            Assert.Equal(new[] { "PodilnaJednotceCitatel", "PodilnaJednotceJmenovatel" }, zmeny);

            var otazka = new Otazka();
            // Clears the static flag first, so the assertion shows that the setter raised it.
            FunkceAplikace.Nastav_Zmenu(false);
            otazka.JakSchvalit = Otazka.Kvorum.TriPetinyVsech;
            Assert.True(FunkceAplikace.DosloKeZmene);
        }

        [Fact]
        public void SubstituteMeetingIsQuorateFromFortyPercent()
        {
            SVJschuze schuze = SchuzeSJednotkami("SVJ Náhradní");
            FunkceAplikace.OdkazNaSchuzi = schuze;
            // Units of 30 % and 15 %: 45 % present.
            Otazka otazka = OtazkaSUcastniky(schuze, Otazka.Kvorum.PulPritomnych,
                Ucastnik(schuze, KnihovnaDatovychTridHlasovaniSVJ.Ucastnik.Hlasovani.Pro, 0, 3));
            // Units 0 and 3 are 30 % + 15 % = 45 %, too few for an ordinary meeting.
            Assert.False(otazka.U_usnasenischopna);

            schuze.NahradniShromazdeni = true;
            // The flag takes effect only when the percentages are computed again.
            FunkceAplikace.UsnasenischopnostHlasovaniProcenta(otazka);
            Assert.True(otazka.U_usnasenischopna);
            // Every present vote is Pro, so once quorate the question is approved.
            Assert.True(otazka.U_schvaleno);
        }

        [Fact]
        public void UnitPastTheLicenceCapIsNotAdded()
        {
            // The five units already fill the cap of 5.
            SVJschuze schuze = SchuzeSJednotkami("SVJ Limit");
            // The first overflow shows a WPF message box; the list's flag records it was shown.
            schuze.Jednotky.oznameno = true;
            // With the flag already set, the overflow is refused without showing the message box
            // again.
            schuze.Jednotky.Add(new Jednotka("1234/6", 1, 1000));
            Assert.Equal(5, schuze.Jednotky.Count);
            Assert.DoesNotContain(schuze.Jednotky, j => j.CisloJednotky == "1234/6");

            // Back within the cap, the next overflow warns again.
            schuze.Jednotky.RemoveAt(0);
            // Removing a unit brings the count to 4 and clears the flag.
            Assert.False(schuze.Jednotky.oznameno);
        }

        [Fact]
        public void SharesAddUpAsFractions()
        {
            // 1/2 + 1/3 = 3/6 + 2/6 = 5/6, returned as text with its numerator and denominator.
            Assert.Equal(Tuple.Create("5/6", 5L, 6L), FunkceAplikace.Secteni_dvou_zlomku(1, 2, 1, 3));
            // 1/2 + 2/4 = 4/4, reduced and written as "1".
            Assert.Equal("1", FunkceAplikace.Secteni_dvou_zlomku(1, 2, 2, 4).Item1);
            Assert.Equal("1", FunkceAplikace.Celkem_podil_za_SVJ(SchuzeSJednotkami("SVJ Podíly")).Item1);

            var ucastnik = new Ucastnik("Spoluvlastník", "Bydliště");
            ucastnik.ZastupovaneJednotky.Add(new Jednotka("1", 1, 4));
            ucastnik.ZastupovaneJednotky.Add(new Jednotka("2", 1, 6));
            // 1/4 + 1/6 = 3/12 + 2/12 = 5/12, and Item1 is that share as a percentage, about
            // 41.67.
            Assert.Equal(Tuple.Create(5 / 12.0 * 100, 5L, 12L), FunkceAplikace.CelkemPodilZastupovanychJednotek(ucastnik));

            // Past 101 % the sum stops: NaN with the last total within the limit.
            ucastnik.ZastupovaneJednotky.Add(new Jednotka("3", 2, 3));
            // Adding 2/3 = 8/12 would give 13/12, about 108.3 %, which is past 101 %. Item1 is
            // therefore NaN, while Item2 and Item3 keep 5/12.
            Tuple<double, long, long> pres = FunkceAplikace.CelkemPodilZastupovanychJednotek(ucastnik);
            Assert.True(double.IsNaN(pres.Item1));
            Assert.Equal(5L, pres.Item2);
            Assert.Equal(12L, pres.Item3);
        }
    }
}
