/*
 * Tests PrevodXMLSestavy.XmlNaKolekciJednotek on the land-registry ownership report in
 * Data/CuzkSestava.xml. It covers the units read, their owners' names, titles and addresses, and
 * the shares given to spouses who own a unit together. The third test edits the loaded XML before
 * converting it.
 */
using System;
using System.IO;
using System.Linq;
using System.Xml;
using CUZK_Library;
using Xunit;

namespace HlasovaniSVJ.Tests
{
    public class CuzkPrevodSestavyTests
    {
        private static XmlDocument Sestava()
        {
            var dokument = new XmlDocument();
            // The file is read from the test output folder. Each call loads a new document, so the
            // edits made by one test do not reach another.
            dokument.Load(Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "Data", "CuzkSestava.xml"));
            return dokument;
        }

        [Fact]
        public void XmlNaKolekciJednotek_cte_jednotky_vlastniky_adresy_a_podily()
        {
            var jednotky = new PrevodXMLSestavy().XmlNaKolekciJednotek(Sestava());

            Assert.Equal(new[] { "1", "2", "3" }, jednotky.Select(j => j.CisloJednotky));
            var prvni = jednotky[0];
            Assert.Equal(("512", "byt", "1", "3125", "10000"), (prvni.CisloPopisne, prvni.ZpusobVyuziti, prvni.TypJednotky, prvni.PodilCitatel, prvni.PodilJmenovatel));
            var osoba = Assert.Single(prvni.SeznamSpoluvlastniku);
            Assert.Equal(("Karel", "Svoboda", "Ing.", ""), (osoba.Jmeno, osoba.Prijmeni, osoba.TitulPred, osoba.TitulZa));
            Assert.Equal(("Husova", "512", "Horka", "56001", "Horka"), (osoba.NazevUlice, osoba.CisloDomovni, osoba.NazevObce, osoba.Psc, osoba.DodaciPosta));
            // A sole owner gets empty share fields rather than 1/1.
            Assert.Equal(("", ""), (osoba.PodilCitatel, osoba.PodilJmenovatel));

            // A couple alone in its unit: both spouses at the couple's address, half each.
            var manzele = jednotky[1].SeznamSpoluvlastniku;
            // The before and after titles are joined with no space between them, so this string
            // does not show which field holds the title.
            Assert.Equal(new[] { "Tomáš Černý CSc.", "Alena Černá MUDr." }, manzele.Select(v => v.Jmeno + " " + v.Prijmeni + " " + v.TitulPred + v.TitulZa));
            // Spouses who are the unit's only owners each get half, 1/2.
            Assert.All(manzele, v => Assert.Equal(("Polní", "9", "Dubí", "1", "2"), (v.NazevUlice, v.CisloDomovni, v.NazevCastObce, v.PodilCitatel, v.PodilJmenovatel)));

            var organizace = jednotky[2].SeznamSpoluvlastniku[0];
            // An organisation's whole name is in Jmeno, and Prijmeni stays empty.
            Assert.Equal(("Obec Horka", "", "Náměstí", "137", "300"), (organizace.Jmeno, organizace.Prijmeni, organizace.NazevUlice, organizace.PodilCitatel, organizace.PodilJmenovatel));
        }

        [Fact]
        public void Manzele_za_jinym_vlastnikem_maji_zdvojeny_jmenovatel_i_nad_255()
        {
            var jednotka = new PrevodXMLSestavy().XmlNaKolekciJednotek(Sestava())[2];

            Assert.Equal(new[] { "Pavel", "Hana" }, jednotka.SeznamSpoluvlastniku.Skip(1).Select(v => v.Jmeno));
            // The municipality holds 137/300, so the couple's 163/300 is split by doubling the
            // denominator: 163/600 each. 600 is past 255, the largest byte value.
            Assert.All(jednotka.SeznamSpoluvlastniku.Skip(1), v => Assert.Equal(("163", "600"), (v.PodilCitatel, v.PodilJmenovatel)));
        }

        [Fact]
        public void Manzele_pred_jinym_vlastnikem_maji_zdvojeny_jmenovatel_ve_stavbe_i_na_parcele()
        {
            // Unit 3 with the couple moved before the municipality, and a copy of it on a parcel.
            var dokument = Sestava();
            // Selects unit 3 by its identifier.
            var jednotka = dokument.SelectSingleNode("//JEDNOTKA[CISLO_JEDNOTKY/jednotka/jed_ident='3']");
            // InsertBefore moves the unit's last child (the couple, per the comment above) ahead
            // of the first VLASTNICTVI element.
            jednotka.InsertBefore(jednotka.LastChild, jednotka.SelectSingleNode("VLASTNICTVI"));
            // Appends POZEMKY/PARCELA/JEDNOTKY holding a deep copy of the edited unit, so the same
            // unit is also read from under a parcel.
            dokument.DocumentElement.AppendChild(dokument.CreateElement("POZEMKY")).AppendChild(dokument.CreateElement("PARCELA"))
                .AppendChild(dokument.CreateElement("JEDNOTKY")).AppendChild(jednotka.CloneNode(true));

            var jednotky = new PrevodXMLSestavy().XmlNaKolekciJednotek(dokument);

            // Three units under buildings plus the parcel's copy give 4.
            Assert.Equal(4, jednotky.Count);
            // The moved unit and its copy give the same shares, with the couple listed before the
            // municipality.
            Assert.All(jednotky.Skip(2), j => Assert.Equal(new[] { "Pavel 163/600", "Hana 163/600", "Obec Horka 137/300" },
                j.SeznamSpoluvlastniku.Select(v => v.Jmeno + " " + v.PodilCitatel + "/" + v.PodilJmenovatel)));
        }
    }
}
