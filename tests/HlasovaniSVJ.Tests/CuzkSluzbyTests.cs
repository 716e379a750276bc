/*
 * Runs CUZK_Library's land-registry clients against a local KatastrServer that answers from
 * KatastrData.xml. Through IClassFixture, xUnit creates one server before the class's first test
 * and disposes it after the last. The server listens on the port of the first client endpoint in
 * the test App.config, so the clients reach it at their configured address. The expected values
 * come from that data file.
 */
using System;
using System.Configuration;
using System.IO;
using System.Linq;
using System.Net;
using System.Security;
using System.ServiceModel.Configuration;
using CUZK_Library;
using KatastrServer;
using Xunit;

namespace HlasovaniSVJ.Tests
{
    /// <summary>Starts the land-registry replacement server on the port of the tests' App.config.</summary>
    public sealed class CuzkServerFixture : IDisposable
    {
        private readonly Server server;

        public CuzkServerFixture()
        {
            var klient = (ClientSection)ConfigurationManager.GetSection("system.serviceModel/client");
            // Only the first client endpoint's port is used; First throws if the config has no
            // client endpoint.
            int port = klient.Endpoints.Cast<ChannelEndpointElement>().First().Address.Port;
            server = new Server(Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "KatastrData.xml"), port);
            server.Start();
        }

        /// <summary>
        /// Stops the server once the class's tests are done.
        /// </summary>
        public void Dispose() => server.Dispose();
    }

    /// <summary>CUZK_Library's jobs against the replacement server and its data file KatastrData.xml.</summary>
    public class CuzkSluzbyTests : IClassFixture<CuzkServerFixture>
    {
        /// <summary>
        /// Only SecurePassword is taken from the credential, so the empty user name plays no part.
        /// </summary>
        private static SecureString Heslo() => new NetworkCredential("", "heslo").SecurePassword;

        [Fact]
        public void SeznamCastiObci_najde_casti_podle_nazvu_s_obci_a_okresem()
        {
            // The lower-case term finds both "Horní Lhota" and "Dolní Lhota", so the search
            // ignores case and matches part of a name.
            var casti = new SeznamKatastrNemovitosti("uzivatel", Heslo()).SeznamCastiObci("lhota", out var zprava);

            // Code "0" is the success answer.
            Assert.Equal("0", zprava.kod);
            Assert.Equal(new[] { "490021 Horní Lhota", "490022 Dolní Lhota" }, casti.Select(c => c.KodCastiObce + " " + c.NazevCastiObce));
            Assert.All(casti, c => Assert.Equal(("599102", "Lhota", "3798", "Záhoří"), (c.KodObce, c.NazevObce, c.KodOkresu, c.NazevOkresu)));
        }

        [Fact]
        public void SeznamCastiObci_bez_shody_preda_zpravu_serveru()
        {
            var casti = new SeznamKatastrNemovitosti("uzivatel", Heslo()).SeznamCastiObci("Neexistující", out var zprava);

            Assert.Empty(casti);
            // With no match, the list is empty, the code is not "0" and the message text comes
            // through.
            Assert.NotEqual("0", zprava.kod);
            Assert.False(string.IsNullOrEmpty(zprava.Value));
        }

        [Fact]
        public void ListVlastnictviPresStavbu_vrati_jednotky_a_vlastniky_stavby()
        {
            var katastr = new ZiskatListVlastnictvi("uzivatel", Heslo());
            // Exactly one stored report has id "1"; Single fails otherwise.
            var drivejsi = Assert.Single(katastr.StavSestav(), s => s.idSestavy == "1");
            Assert.Equal((DatoveTridyKatastru.StavSestavy.Zauctovano, "xml", 3u), (drivejsi.stavSestavy, drivejsi.formatSestavy, drivejsi.pocetJednotek));

            // The building's ownership sheet comes back as an XML document that goes through the
            // same converter as a saved report.
            var jednotky = new PrevodXMLSestavy().XmlNaKolekciJednotek(katastr.ListVlastnictviPresStavbu("490011", 128));

            // Building 128 has three units whose shares sum to the whole: 612 + 688 + 1200 = 2500
            // of 2500.
            Assert.Equal(new[] { "128/1 612/2500", "128/2 688/2500", "128/3 1200/2500" }, jednotky.Select(j => j.CisloPopisne + "/" + j.CisloJednotky + " " + j.PodilCitatel + "/" + j.PodilJmenovatel));
            // Unit 2 is split as 1/3 + 2/6 + 2/6 = 1.
            Assert.Equal(new[] { "Malá 1/3", "Dvořák 2/6", "Dvořáková 2/6" }, jednotky[1].SeznamSpoluvlastniku.Select(v => v.Prijmeni + " " + v.PodilCitatel + "/" + v.PodilJmenovatel));
            Assert.Equal(("Bytové družstvo Lipník", "Tyršova", "75131"), (jednotky[2].SeznamSpoluvlastniku[0].Jmeno, jednotky[2].SeznamSpoluvlastniku[0].NazevUlice, jednotky[2].SeznamSpoluvlastniku[0].Psc));
        }

        /// <summary>
        /// A building number missing from the data file ends in IndexOutOfRangeException instead of
        /// an empty result.
        /// </summary>
        [Fact]
        public void ListVlastnictviPresStavbu_neznama_stavba_skonci_mimo_rozsah()
        {
            // The import window reports IndexOutOfRangeException as a building that was not found.
            Assert.Throws<IndexOutOfRangeException>(() => new ZiskatListVlastnictvi("uzivatel", Heslo()).ListVlastnictviPresStavbu("490011", 999));
        }

        [Fact]
        public void VratSestavuPodleID_nacte_drivejsi_sestavu()
        {
            var sestava = new ZiskatListVlastnictvi("uzivatel", Heslo()).VratSestavuPodleID("1");

            Assert.Equal(("1", DatoveTridyKatastru.StavSestavy.Zauctovano, 3u), (sestava.idSestavy, sestava.stavSestavy, sestava.pocetJednotek));
            // Owners whose Prijmeni is empty, such as the cooperative, are listed by Jmeno. These
            // five owners make up the three units of stored report 1.
            Assert.Equal(new[] { "Novák", "Malá", "Dvořák", "Dvořáková", "Bytové družstvo Lipník" }, sestava.seznamJednotek.SelectMany(j => j.SeznamSpoluvlastniku).Select(v => v.Prijmeni == "" ? v.Jmeno : v.Prijmeni));
        }
    }
}
