using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.IO;
using System.Threading.Tasks;
using CUZK_Library.SestavyReference;
using CUZK_Library.VyhledatReference;

namespace CUZK_Library
{
    /// <summary>
    /// Třída poskytuje základní metody pro stažení List vlastnictví ve formátu XML.
    /// </summary>
    public class ZiskatListVlastnictvi
    {
        /// <summary>
        /// Enum označující typ zadaného čísla stavby.
        /// </summary>
        public enum TypStavby
        {
            [Description("Hledání podle evidenčního čísla.")]
            CisloEvidencni = 0,
            [Description("Hledání podle popisného čísla.")]
            CisloPopisne = 1
        }

        /// <summary>
        /// Both clients live for the whole object and are never closed here.
        /// </summary>
        private readonly sestavyClient clientSestavy = new sestavyClient();
        private readonly vyhledatClient clientVyhledat = new vyhledatClient();

        /// <summary>
        /// Konstruktor.
        /// </summary>
        /// <param name="userNameClient">Přihlašovací jméno.</param>
        /// <param name="passwordClient">Přihlašovací heslo.</param>
        public ZiskatListVlastnictvi(string userNameClient, System.Security.SecureString passwordClient)
        {
            try
            {
                // Unwraps the secure string into a plain string, since the client credential
                // properties accept only plain text.
                string userPass = new System.Net.NetworkCredential(string.Empty, passwordClient).Password;

                clientSestavy.ClientCredentials.UserName.UserName = userNameClient;
                clientSestavy.ClientCredentials.UserName.Password = userPass;
                // An empty Windows credential, so the user name and password above are what
                // authenticate the calls.
                clientSestavy.ClientCredentials.Windows.ClientCredential = new System.Net.NetworkCredential();

                clientVyhledat.ClientCredentials.UserName.UserName = userNameClient;
                clientVyhledat.ClientCredentials.UserName.Password = userPass;
                clientVyhledat.ClientCredentials.Windows.ClientCredential = new System.Net.NetworkCredential();

                // The channels open only when both a user name and a password are given; otherwise
                // they open on the first call. A null password throws here and lands in the catch.
                if ((userNameClient != string.Empty) && (passwordClient.Length != 0))
                {
                    this.clientSestavy.Open();
                    this.clientVyhledat.Open();
                }
            }
            catch (Exception)
            {
                // Abort rather than Close, because a channel that failed to open may be faulted
                // and Close would throw again.
                clientSestavy.Abort();
                clientVyhledat.Abort();
                throw;
            }
        }

        /// <summary>
        /// Metoda poskytuje základní prostředky pro vygenerování požadavku na List vlastnictví obsahující informace o stavbě a jejich vlastnících ve formátu XML.
        /// </summary>
        /// <param name="kodCastiObce">Kód části obce.</param>
        /// <param name="cisloDomovni">Číslo popisné.</param>
        /// <param name="typStavby">Enum nastavující vyhledávání podle čísla <see cref="TypStavby"/>.</param>
        /// <returns>Vrátí objekt <see cref="System.Xml.XmlDocument"/> v závislosti na úspěšném vyřízení požadavku. Jinak je vyvolána výjimka.</returns>
        public System.Xml.XmlDocument ListVlastnictviPresStavbu(string kodCastiObce, ushort cisloDomovni, TypStavby typStavby = TypStavby.CisloPopisne)
        {
            try
            {
                System.Xml.XmlDocument dokumentListVlastnictvi = new System.Xml.XmlDocument();
                // 20 checks at 3 s each bound the wait at about 60 s before the timeout is thrown.
                const int pocetPokusu = 20;
                TimeSpan delay = TimeSpan.FromMilliseconds(3000);
                // The building lookup comes first; an unknown building fails here before any
                // report is ordered.
                string idStavby = NajdiIDStavby(kodCastiObce, cisloDomovni, typStavby);

                var request = new generujLVPresObjektyRequest();
                request.GenerujLVPresObjektyRequest1 = new GenerujLVPresObjektyRequestType
                {
                    format = FormatSestavyType.xml,
                    castecnyVypis = AnoNeType.n,
                    seznamuObjektuTyp = TypSeznamuObjektuType.STA_S,
                    seznamObjektu = new string[] { idStavby }
                };

                GenerujSestavuResponseType response = clientSestavy.generujLVPresObjekty(request.GenerujLVPresObjektyRequest1);

                // Only the first report of the reply is used, as one building was ordered.
                if (!JeSestavaPripravena(response.reportList[0].id, pocetPokusu, delay))
                    throw new TimeoutException("Sestava přesáhla dobu pro vytvoření.");

                var requestVratSestavu = new vratSestavuRequest();
                requestVratSestavu.VratSestavuRequest1 = new VratSestavuRequestType { idSestavy = response.reportList[0].id };

                GenerujSestavuResponseType vraceniResponse = clientSestavy.vratSestavu(requestVratSestavu.VratSestavuRequest1);

                // The report body comes back as raw bytes, loaded straight as XML since format xml
                // was requested.
                using (MemoryStream ms = new MemoryStream(vraceniResponse.reportList[0].souborSestavy))
                {
                    dokumentListVlastnictvi.Load(ms);
                }

                return dokumentListVlastnictvi;
            }
            catch (Exception)
            {
                throw;
            }
        }

        /// <summary>
        /// Funkce získá aktuální stav sestav pro objednatele informace na základě informací zadaných v konfigurační XML souboru.
        /// </summary>
        ///  <returns>Vrací kolekci objektů <see cref="DatoveTridyKatastru.SestavaKatastr"/> pro každou jeden z provedených požadavků pro objednatele.</returns>
        public List<DatoveTridyKatastru.SestavaKatastr> StavSestav()
        {
            try
            {
                List<DatoveTridyKatastru.SestavaKatastr> seznamSestav = new List<DatoveTridyKatastru.SestavaKatastr>();
                var request = new seznamSestavRequest();
                request.SeznamSestavRequest1 = new SeznamSestavRequestType();
                GenerujSestavuResponseType response = clientSestavy.seznamSestav(request.SeznamSestavRequest1);

                // Nejsou žádné požadavky vráceno null.
                if (response.reportList == null)
                {
                    return seznamSestav;
                }

                foreach (var sestava in response.reportList)
                {
                    seznamSestav.Add(new DatoveTridyKatastru.SestavaKatastr
                    {
                        idSestavy = sestava.id,
                        nazevSestavy = sestava.nazev,
                        datumPozadavku = DateTime.TryParse(sestava.datumPozadavku.ToString(), out _) ? DateTime.Parse(sestava.datumPozadavku.ToString()) : default,
                        formatSestavy = sestava.format.ToString(),
                        stavSestavy = sestava.stav.PrevestStavSestavy(),
                        pocetJednotek = uint.TryParse(sestava.pocetJednotek, out _) ? uint.Parse(sestava.pocetJednotek) : 0,
                    });
                }
                return seznamSestav;
            }
            catch (Exception)
            {
                throw;
            }
        }

        /// <summary>
        /// Funkce získá aktuální stav sestav pro objednatele informace na základě informací zadaných v konfigurační XML souboru pro jeden konkrétní požadavek.
        /// </summary>
        /// <param name="idSestavy">ID sestavy pro získání informací o sestavě.</param>
        /// <returns>Vrací objekt <see cref="DatoveTridyKatastru.SestavaKatastr"/> jedná se o jeden provedený požadavek pro objednatele.</returns>
        public DatoveTridyKatastru.SestavaKatastr StavSestav(string idSestavy)
        {
            try
            {
                DatoveTridyKatastru.SestavaKatastr objektSestavaKatastr = new DatoveTridyKatastru.SestavaKatastr();
                var request = new seznamSestavRequest();
                request.SeznamSestavRequest1 = new SeznamSestavRequestType
                {
                    idSestavy = idSestavy
                };
                // With the id filter the reply should hold one report; an unknown id gives an
                // empty or null list and an exception here.
                ReportType response = clientSestavy.seznamSestav(request.SeznamSestavRequest1).reportList[0];

                objektSestavaKatastr.idSestavy = response.id;
                objektSestavaKatastr.nazevSestavy = response.nazev;
                // Unlike the list version, nazevSestavy is copied here but seznamJednotek stays
                // null.
                objektSestavaKatastr.datumPozadavku = DateTime.TryParse(response.datumPozadavku.ToString(), out _) ? DateTime.Parse(response.datumPozadavku.ToString()) : default;
                objektSestavaKatastr.formatSestavy = response.format.ToString();
                objektSestavaKatastr.stavSestavy = response.stav.PrevestStavSestavy();
                objektSestavaKatastr.pocetJednotek = uint.TryParse(response.pocetJednotek, out _) ? uint.Parse(response.pocetJednotek) : 0;
                return objektSestavaKatastr;
            }
            catch (Exception)
            {
                throw;
            }
        }

        /// <summary>
        /// Funkce získá sestavu do XML souboru na základě konfigurace v XML konfiguračním souboru https://geoportal.cuzk.cz/(S(ebb0pyzlgbmi0m3jo5eu23t2))/Dokumenty/Navody/Uzivatelska_prirucka_ZVGPK_1_7.pdf str. 37.
        /// </summary>
        /// <param name="idSestavy">Nastavuje která vrácená sestava se má prohledat.</param>
        /// <returns>Funkce vrací objekt <see cref="DatoveTridyKatastru.SestavaKatastr"/> reprezentující celou sestavu z ČÚZK.</returns>
        public DatoveTridyKatastru.SestavaKatastr VratSestavuPodleID(string idSestavy)
        {
            try
            {
                PrevodXMLSestavy prevodXMLsestavaNaKolekci = new PrevodXMLSestavy();
                DatoveTridyKatastru.SestavaKatastr objektSestavaKatastr = new DatoveTridyKatastru.SestavaKatastr();
                System.Xml.XmlDocument dokumentSestavy = new System.Xml.XmlDocument();

                // Asks for the state first so non-XML reports are rejected before their body is
                // downloaded; the comparison relies on the enum's text being exactly "xml".
                if (this.StavSestav(idSestavy).formatSestavy != "xml")
                    throw new ArgumentException("Požadovaný formát sestavy je XML.");

                var request = new vratSestavuRequest();
                request.VratSestavuRequest1 = new VratSestavuRequestType { idSestavy = idSestavy };
                GenerujSestavuResponseType response = clientSestavy.vratSestavu(request.VratSestavuRequest1);

                using (MemoryStream ms = new MemoryStream(response.reportList[0].souborSestavy))
                {
                    dokumentSestavy.Load(ms);
                }

                // nazevSestavy is not copied here, so it stays null on the returned object.
                objektSestavaKatastr.idSestavy = response.reportList[0].id;
                objektSestavaKatastr.datumPozadavku = DateTime.TryParse(response.reportList[0].datumPozadavku.ToString(), out _) ? DateTime.Parse(response.reportList[0].datumPozadavku.ToString()) : default;
                objektSestavaKatastr.formatSestavy = response.reportList[0].format.ToString();
                objektSestavaKatastr.stavSestavy = response.reportList[0].stav.PrevestStavSestavy();
                objektSestavaKatastr.pocetJednotek = uint.TryParse(response.reportList[0].pocetJednotek, out _) ? uint.Parse(response.reportList[0].pocetJednotek) : 0;
                // Units and co-owners come only from the parsed XML body, never from the list
                // metadata.
                objektSestavaKatastr.seznamJednotek = prevodXMLsestavaNaKolekci.XmlNaKolekciJednotek(dokumentSestavy);

                return objektSestavaKatastr;
            }
            catch (Exception)
            {
                throw;
            }
        }

        /// <summary>
        /// Funkce vyhledá ID stavby na základě zadaných informací.
        /// </summary>
        /// <param name="kodCastiObce">Kód části obce.</param>
        /// <param name="cisloDomovni">Číslo popisné/evidenční.</param>
        /// <param name="typStavby">Specifikuje je-li cisloDomovni evidenční nebo popisné, viz <see cref="TypStavby"/>.</param>
        /// <returns>Vrací textový řetězec s ID stavby.</returns>
        public string NajdiIDStavby(string kodCastiObce, ushort cisloDomovni, TypStavby typStavby = TypStavby.CisloPopisne)
        {
            try
            {
                var request = new najdiStavbuRequest();
                request.NajdiStavbuRequest1 = new NajdiStavbuRequestType();
                // The element names line up one to one, in order, with the three values in Items;
                // reordering one array without the other sends values under the wrong names.
                request.NajdiStavbuRequest1.ItemsElementName = new ItemsChoiceType3[] { ItemsChoiceType3.castObceKod, ItemsChoiceType3.typStavbyKod, ItemsChoiceType3.cisloDomovni };
                if (typStavby == TypStavby.CisloPopisne)
                {
                    //Cislo_domovni_nebo_evidencni = 1 Popisné: 1, Evidenční: 2.
                    request.NajdiStavbuRequest1.Items = new string[] { kodCastiObce, "1", cisloDomovni.ToString() };
                }
                else
                {
                    // Code 2 asks for a registration number instead of a descriptive number.
                    request.NajdiStavbuRequest1.Items = new string[] { kodCastiObce, "2", cisloDomovni.ToString() };
                }

                // Only the first match is returned; no match throws instead of returning null.
                return clientVyhledat.najdiStavbu(request.NajdiStavbuRequest1).StavbaList[0].idStavby;
            }
            catch (Exception)
            {
                throw;
            }
        }

        /// <summary>
        /// Funkce pomocí pingování webové služby vyhledá, zda je sestava připravena k vrácení.
        /// </summary>
        /// <returns>Funkce vrací true if sestava je připravova k vrácení a false pokud sestava není připravena k vrácení.</returns>
        private bool JeSestavaPripravena(string idSestavy, int pocetPokusu, TimeSpan delay)
        {
            int pokus = 0;
            while (true)
            {
                try
                {
                    DatoveTridyKatastru.SestavaKatastr response = StavSestav(idSestavy);
                    // Both processed and billed count as ready; error and cancelled states keep
                    // being polled until the attempts run out.
                    if (response.stavSestavy == DatoveTridyKatastru.StavSestavy.Zauctovano || response.stavSestavy == DatoveTridyKatastru.StavSestavy.Zpracovano)
                    {
                        Console.WriteLine(response.stavSestavy);
                        return true;
                    }
                    else
                        Console.WriteLine(response.stavSestavy);

                    pokus++;
                    // Blocks the calling thread for the whole delay, so a caller on a UI thread
                    // freezes while polling.
                    Task.Delay(delay).Wait();
                    // Checked after the delay, so giving up costs one last wasted wait: 20
                    // attempts spend 20 delays.
                    if (pokus == pocetPokusu)
                    {
                        Console.WriteLine("Byl dosažen počet pokusů pro získání pokusů.");
                        return false;
                    }
                }
                catch (Exception)
                {
                    Console.WriteLine("Získání sestavy selhalo.");
                    throw;
                }
            }
        }
    }
}
