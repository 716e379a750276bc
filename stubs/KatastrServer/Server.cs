// Replacement for the land-registry web services (ciselnik, sestavy, vyhledat), which can't be had
// here: a small SOAP 1.1 server on 127.0.0.1 that answers the operations CUZK_Library calls,
// computing each answer from its own data file (KatastrData.xml). No sign-in is checked.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Net;
using System.Net.Sockets;
using System.Text;
using System.Text.RegularExpressions;
using System.Threading;
using System.Xml.Linq;

namespace KatastrServer
{
    public sealed class Server : IDisposable
    {
        static readonly XNamespace Soap = "http://schemas.xmlsoap.org/soap/envelope/";
        const string NazevSestavy = "Výpis z katastru";

        readonly XElement data;
        readonly List<Sestava> sestavy = new List<Sestava>();
        readonly HttpListener listener = new HttpListener();
        Thread vlakno;

        class Sestava
        {
            public string Id, Stavba, Format, Stav;
            public DateTime Datum;
            public byte[] Soubor;
        }

        /// <summary>Port 0 takes a free port.</summary>
        public Server(string souborDat, int port = 0)
        {
            data = XElement.Load(souborDat);
            foreach (var s in data.Elements("sestava"))
                sestavy.Add(new Sestava { Id = (string)s.Attribute("id"), Stavba = (string)s.Attribute("stavba"), Format = "xml", Stav = (string)s.Attribute("stav"), Datum = (DateTime)s.Attribute("datum"), Soubor = VytvoritSestavu((string)s.Attribute("stavba")) });
            if (port == 0)
            {
                var volny = new TcpListener(IPAddress.Loopback, 0);
                volny.Start();
                port = ((IPEndPoint)volny.LocalEndpoint).Port;
                volny.Stop();
            }
            Adresa = new Uri("http://127.0.0.1:" + port + "/");
            listener.Prefixes.Add(Adresa.ToString());
        }

        /// <summary>The services answer at Adresa + "ciselnik", "sestavy" and "vyhledat" (any path does).</summary>
        public Uri Adresa { get; }

        public void Start()
        {
            listener.Start();
            vlakno = new Thread(() =>
            {
                while (listener.IsListening)
                {
                    HttpListenerContext kontext;
                    try { kontext = listener.GetContext(); }
                    catch (Exception) { return; }
                    Obslouzit(kontext);
                }
            }) { IsBackground = true };
            vlakno.Start();
        }

        public void Dispose()
        {
            if (listener.IsListening) listener.Stop();
            listener.Close();
        }

        void Obslouzit(HttpListenerContext kontext)
        {
            XElement odpoved;
            try
            {
                var pozadavek = XDocument.Load(kontext.Request.InputStream).Root.Element(Soap + "Body").Elements().First();
                lock (sestavy) odpoved = Odpovedet(pozadavek, kontext.Request.Headers["SOAPAction"].Trim('"'));
                kontext.Response.StatusCode = 200;
            }
            catch (Exception ex)
            {
                odpoved = new XElement(Soap + "Fault", new XElement("faultcode", "s:Client"), new XElement("faultstring", ex.Message));
                kontext.Response.StatusCode = 500;
            }
            var obalka = new XElement(Soap + "Envelope", new XAttribute(XNamespace.Xmlns + "s", Soap), new XElement(Soap + "Body", odpoved));
            byte[] telo = Encoding.UTF8.GetBytes(obalka.ToString(SaveOptions.DisableFormatting));
            kontext.Response.ContentType = "text/xml; charset=utf-8";
            kontext.Response.ContentLength64 = telo.Length;
            kontext.Response.OutputStream.Write(telo, 0, telo.Length);
            kontext.Response.Close();
        }

        /// <summary>
        /// The answer to XyzRequest is XyzResponse in the namespace the client gave its request
        /// element; the fields inside are in the service's types namespace, taken from the SOAPAction
        /// (http://katastr.cuzk.cz/sestavy/seznamSestav: http://katastr.cuzk.cz/sestavy/types/v2.9).
        /// </summary>
        XElement Odpovedet(XElement pozadavek, string soapAction)
        {
            XNamespace ns = soapAction.Substring(0, soapAction.LastIndexOf('/')) + "/types/v2.9";
            string operace = pozadavek.Name.LocalName;
            var odpoved = new XElement(pozadavek.Name.Namespace + (operace.Substring(0, operace.Length - "Request".Length) + "Response"));
            Func<string, string> hodnota = cesta => pozadavek.Descendants(ns + cesta).Select(e => e.Value).FirstOrDefault();

            switch (operace)
            {
                case "SeznamOkresuRequest":
                    return Seznam(odpoved, ns, "okres", data.Elements("okres").Where(o => (string)o.Attribute("kod") == hodnota("kod")), "kod", "nazev");
                case "SeznamObciRequest":
                    var obce = hodnota("kod") != null
                        ? data.Elements("obec").Where(o => (string)o.Attribute("kod") == hodnota("kod"))
                        : data.Elements("obec").Where(o => Odpovida((string)o.Attribute("nazev"), hodnota("nazev")));
                    return Seznam(odpoved, ns, "obec", obce, "kod", "nazev", "okres:okresKod");
                case "SeznamCastiObciRequest":
                    var casti = hodnota("kod") != null
                        ? data.Elements("castObce").Where(c => (string)c.Attribute("obec") == hodnota("kod"))
                        : data.Elements("castObce").Where(c => Odpovida((string)c.Attribute("nazev"), hodnota("nazev")));
                    return Seznam(odpoved, ns, "castObce", casti, "kod", "nazev", "obec:obecKod");
                case "NajdiStavbuRequest":
                    var stavby = data.Elements("stavba").Where(s => (string)s.Attribute("castObce") == hodnota("castObceKod")
                        && (string)s.Attribute("typStavby") == hodnota("typStavbyKod") && (string)s.Attribute("cislo") == hodnota("cisloDomovni"));
                    odpoved.Add(new XElement(ns + "StavbaList", stavby.Select(s => new XElement(ns + "stavba", new XElement(ns + "idStavby", (string)s.Attribute("id"))))));
                    return odpoved;
                case "GenerujLVPresObjektyRequest":
                    if (hodnota("format") != "xml")
                        return Zprava(odpoved, ns, "2", "Tato služba vytváří jen sestavy ve formátu xml.");
                    var nove = new List<Sestava>();
                    foreach (var idStavby in pozadavek.Descendants(ns + "objektId").Select(e => e.Value))
                    {
                        if (Stavba(idStavby) == null)
                            return Zprava(odpoved, ns, "1", "Stavba " + idStavby + " nebyla nalezena.");
                        nove.Add(new Sestava { Id = (sestavy.Select(s => int.Parse(s.Id)).DefaultIfEmpty(0).Max() + 1 + nove.Count).ToString(), Stavba = idStavby, Format = "xml", Stav = "čeká", Datum = DateTime.Now });
                    }
                    sestavy.AddRange(nove);
                    return Sestavy(odpoved, ns, nove, false);
                case "SeznamSestavRequest":
                    var vybrane = sestavy.Where(s => hodnota("idSestavy") == null || s.Id == hodnota("idSestavy")).ToList();
                    // A waiting report is made from the data when it is asked about, and so moves on to processed.
                    foreach (var s in vybrane.Where(s => s.Stav == "čeká"))
                    {
                        s.Soubor = VytvoritSestavu(s.Stavba);
                        s.Stav = "zpracován";
                    }
                    return Sestavy(odpoved, ns, vybrane, false);
                case "VratSestavuRequest":
                    var sestava = sestavy.FirstOrDefault(s => s.Id == hodnota("idSestavy"));
                    if (sestava == null)
                        return Zprava(odpoved, ns, "1", "Sestava " + hodnota("idSestavy") + " nebyla nalezena.");
                    // Handing over a processed report bills it.
                    if (sestava.Soubor != null) sestava.Stav = "zaúčtován";
                    return Sestavy(odpoved, ns, new[] { sestava }, true);
                default:
                    throw new NotSupportedException("Operace " + operace + " není podporována.");
            }
        }

        /// <summary>SQL-like pattern: % stands for any text; letter case is ignored.</summary>
        static bool Odpovida(string nazev, string vzor)
        {
            return vzor != null && Regex.IsMatch(nazev, "^" + string.Join(".*", vzor.Split('%').Select(Regex.Escape)) + "$", RegexOptions.IgnoreCase);
        }

        /// <summary>Fields are "attribute" or "attribute:element".</summary>
        static XElement Seznam(XElement odpoved, XNamespace ns, string prvek, IEnumerable<XElement> radky, params string[] pole)
        {
            foreach (var radek in radky)
                odpoved.Add(new XElement(ns + prvek, pole.Select(p => new XElement(ns + p.Split(':').Last(), (string)radek.Attribute(p.Split(':').First())))));
            return odpoved.HasElements ? Zprava(odpoved, ns, "0", "OK") : Zprava(odpoved, ns, "1", "Podle zadaných kritérií nebyl nalezen žádný záznam.");
        }

        static XElement Zprava(XElement odpoved, XNamespace ns, string kod, string text)
        {
            odpoved.Add(new XElement(ns + "vysledek", new XElement(ns + "zprava", new XAttribute("kod", kod), text)));
            return odpoved;
        }

        XElement Sestavy(XElement odpoved, XNamespace ns, IEnumerable<Sestava> seznam, bool sObsahem)
        {
            if (seznam.Any())
                odpoved.Add(new XElement(ns + "reportList", seznam.Select(s => new XElement(ns + "report",
                    new XElement(ns + "id", s.Id),
                    new XElement(ns + "nazev", NazevSestavy),
                    new XElement(ns + "datumPozadavku", s.Datum.ToString("s", CultureInfo.InvariantCulture)),
                    new XElement(ns + "format", s.Format),
                    new XElement(ns + "stav", s.Stav),
                    new XElement(ns + "pocetJednotek", Stavba(s.Stavba).Elements("jednotka").Count()),
                    sObsahem && s.Soubor != null ? new XElement(ns + "souborSestavy", Convert.ToBase64String(s.Soubor)) : null))));
            return Zprava(odpoved, ns, "0", "OK");
        }

        XElement Stavba(string id)
        {
            return data.Elements("stavba").FirstOrDefault(s => (string)s.Attribute("id") == id);
        }

        /// <summary>The ownership sheet of a building in the element layout that PrevodXMLSestavy reads.</summary>
        byte[] VytvoritSestavu(string idStavby)
        {
            var stavba = Stavba(idStavby);
            var obec = data.Elements("obec").First(o => (string)o.Attribute("kod") == (string)data.Elements("castObce").First(c => (string)c.Attribute("kod") == (string)stavba.Attribute("castObce")).Attribute("obec"));
            var sestava = new XElement("SESTAVA", new XElement("STAVBY", new XElement("BUDOVA",
                new XElement("ID_STAVBY", idStavby),
                new XElement("OBEC", (string)obec.Attribute("nazev")),
                new XElement("JEDNOTKY", stavba.Elements("jednotka").Select(j => new XElement("JEDNOTKA",
                    new XElement("CISLO_JEDNOTKY", new XElement("jednotka", new XElement("cp_ident", (string)stavba.Attribute("cislo")), new XElement("jed_ident", (string)j.Attribute("cislo")))),
                    new XElement("JED_ZP_VYUZITI", (string)j.Attribute("vyuziti")),
                    new XElement("TYP_JEDNOTKY", (string)j.Attribute("typ")),
                    Podil("PODIL_BA", (string)j.Attribute("podil")),
                    j.Elements().Select(Vlastnictvi)))))));
            using (var ms = new MemoryStream())
            {
                new XDocument(new XDeclaration("1.0", "utf-8", null), sestava).Save(ms);
                return ms.ToArray();
            }
        }

        static XElement Vlastnictvi(XElement vlastnik)
        {
            Func<string, string, XElement> pole = (prvek, atribut) => new XElement(prvek, (string)vlastnik.Attribute(atribut) ?? "");
            IEnumerable<XElement> jmena;
            if (vlastnik.Name == "osoba")
                jmena = new[] { pole("jmeno", "jmeno"), pole("prijmeni", "prijmeni"), pole("titul_pred", "titulPred"), pole("titul_za", "titulZa") };
            else if (vlastnik.Name == "manzele")
                jmena = new[] { 1, 2 }.SelectMany(i => new[] { pole("bsm" + i + "_jmeno", "jmeno" + i), pole("bsm" + i + "_prijmeni", "prijmeni" + i), pole("bsm" + i + "_pred", "titulPred" + i), pole("bsm" + i + "_za", "titulZa" + i) });
            else
                jmena = new[] { pole("nazev", "nazev") };
            return new XElement("VLASTNICTVI",
                new XElement("VLA_IDENT", new XElement("oprav_subjekt", jmena, new XElement("adresa",
                    pole("nazev_ulice", "ulice"), pole("cislo_domovni", "cisloDomovni"), pole("cp_ce", "cp"), pole("cast_obce", "castObce"), pole("obec", "obec"),
                    pole("mestska_cast", "mestskaCast"), pole("mestsky_obvod", "mestskyObvod"), pole("psc", "psc"), pole("dod_posta", "posta")))),
                Podil("PODIL", (string)vlastnik.Attribute("podil")));
        }

        /// <summary>A share "3/8" as citatel and jmenovatel; no share gives an empty element.</summary>
        static XElement Podil(string prvek, string podil)
        {
            return podil == null ? new XElement(prvek) : new XElement(prvek, new XElement("citatel", podil.Split('/')[0]), new XElement("jmenovatel", podil.Split('/')[1]));
        }
    }
}
