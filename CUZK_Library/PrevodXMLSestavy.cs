/*
 * Turns an already loaded XML ownership report into plain lists of owner records and unit records,
 * so callers can use them without running XPath themselves. One method walks the subject entries
 * and builds one owner record per person, or two for a joint-marital entry. The other walks units
 * under buildings and then units under parcels, and attaches each unit's list of holders. The
 * class keeps no state, so the two methods are independent and can be called in any order on the
 * same document. Every element path they read must exist: for a missing one, SelectSingleNode
 * returns null and the InnerText access that follows throws NullReferenceException.
 */
using static CUZK_Library.DatoveTridyKatastru;
using System.Collections.Generic;
using System.Xml;

namespace CUZK_Library
{
    /// <summary>
    /// Has no fields, so one instance can serve any number of documents, and each call builds
    /// entirely new lists.
    /// </summary>
    public class PrevodXMLSestavy
    {
        /// <summary>
        /// Builds one SubjektVlastnik per SUBJEKT element whose OPSUB_TYP is exactly "OFO" or
        /// "BSM", in document order. A subject of any other type is skipped and leaves no trace in
        /// the result. Each returned subject wraps its own owner list, with one VlastnikKatastr for
        /// "OFO" and two for "BSM". Unlike the unit method, this one reads birth-number parts and
        /// never puts in a default share or changes a denominator.
        /// </summary>
        public List<SubjektVlastnik> XmlNaKolekciVlastniku(XmlDocument documentXml)
        {
            // Returned as built, so its length equals the number of OFO and BSM subjects found. A
            // document without such subjects gives an empty list, not null.
            List<SubjektVlastnik> seznamSubjektu = new List<SubjektVlastnik>();

            // The leading "//" matches SUBJEKTY/SUBJEKT at any depth, so subjects under different
            // parents are all collected, in document order.
            foreach (XmlNode item in documentXml.SelectNodes("//SUBJEKTY/SUBJEKT"))
            {
                // Created anew for every subject, so no two SubjektVlastnik share an owner list.
                // One list reused across iterations would collect the owners of all subjects into
                // every subject.
                List<VlastnikKatastr> seznamVlastnikuKatastr = new List<VlastnikKatastr>();
                SubjektVlastnik subjektVlastnik = new SubjektVlastnik();

                // OPSUB_TYP is read before the type is known, so every SUBJEKT must carry it,
                // including those that end up skipped. The comparison is exact and case-sensitive:
                // "ofo" matches neither branch and the subject is dropped.
                if (item.SelectSingleNode("OPSUB_TYP").InnerText == "OFO")
                {
                    // Here the person type is a fixed label, whereas the BSM branch takes its
                    // label from the document.
                    subjektVlastnik.TypOsoby = "Oprávněná fyzická osoba";

                    // The single person takes the first rc6 and rc7 under OPSUB_IDENT. PODIL must
                    // exist. When it has no child nodes, both share strings become empty. When it
                    // has any child nodes, both citatel and jmenovatel must be present, or the
                    // access throws.
                    seznamVlastnikuKatastr.Add(new VlastnikKatastr
                    {
                        Jmeno = item.SelectSingleNode("VLA_IDENT/oprav_subjekt/jmeno").InnerText,
                        Prijmeni = item.SelectSingleNode("VLA_IDENT/oprav_subjekt/prijmeni").InnerText,
                        TitulPred = item.SelectSingleNode("VLA_IDENT/oprav_subjekt/titul_pred").InnerText,
                        TitulZa = item.SelectSingleNode("VLA_IDENT/oprav_subjekt/titul_za").InnerText,
                        NazevUlice = item.SelectSingleNode("VLA_IDENT/oprav_subjekt/adresa/nazev_ulice").InnerText,
                        CisloDomovni = item.SelectSingleNode("VLA_IDENT/oprav_subjekt/adresa/cislo_domovni").InnerText,
                        CisloPopisne = item.SelectSingleNode("VLA_IDENT/oprav_subjekt/adresa/cp_ce").InnerText,
                        NazevCastObce = item.SelectSingleNode("VLA_IDENT/oprav_subjekt/adresa/cast_obce").InnerText,
                        NazevObce = item.SelectSingleNode("VLA_IDENT/oprav_subjekt/adresa/obec").InnerText,
                        NazevMestskaCast = item.SelectSingleNode("VLA_IDENT/oprav_subjekt/adresa/mestska_cast").InnerText,
                        NazevMestskyObvod = item.SelectSingleNode("VLA_IDENT/oprav_subjekt/adresa/mestsky_obvod").InnerText,
                        Psc = item.SelectSingleNode("VLA_IDENT/oprav_subjekt/adresa/psc").InnerText,
                        DodaciPosta = item.SelectSingleNode("VLA_IDENT/oprav_subjekt/adresa/dod_posta").InnerText,
                        RodneCislo1 = item.SelectSingleNode("OPSUB_IDENT/rc6").InnerText,
                        RodneCislo2 = item.SelectSingleNode("OPSUB_IDENT/rc7").InnerText,
                        PodilCitatel = item.SelectSingleNode("PODIL").ChildNodes.Count == 0 ? "" : item.SelectSingleNode("PODIL/citatel").InnerText,
                        PodilJmenovatel = item.SelectSingleNode("PODIL").ChildNodes.Count == 0 ? "" : item.SelectSingleNode("PODIL/jmenovatel").InnerText,
                    });

                    // Attached after the add, so the subject carries a list with exactly one
                    // owner.
                    subjektVlastnik.ListVlastniku = seznamVlastnikuKatastr;

                    // Each branch adds its own subject, so only recognised types reach the result.
                    seznamSubjektu.Add(subjektVlastnik);
                }
                else if (item.SelectSingleNode("OPSUB_TYP").InnerText == "BSM")
                {
                    // The label comes from OPSUB_ZKRATKA/char_os/zkratka, so a BSM subject without
                    // that element throws before any owner is built.
                    subjektVlastnik.TypOsoby = item.SelectSingleNode("OPSUB_ZKRATKA/char_os/zkratka").InnerText;

                    // The first spouse takes the bsm1_ name and title fields and the first rc6/rc7
                    // pair; XPath positions count from 1, so rc6[1] is the first rc6 child of
                    // OPSUB_IDENT. The address and the share come from the subject as a whole, so
                    // both spouses get the same values. An empty PODIL leaves both share strings
                    // empty here; no implicit half is filled in.
                    seznamVlastnikuKatastr.Add(new VlastnikKatastr
                    {
                        Jmeno = item.SelectSingleNode("VLA_IDENT/oprav_subjekt/bsm1_jmeno").InnerText,
                        Prijmeni = item.SelectSingleNode("VLA_IDENT/oprav_subjekt/bsm1_prijmeni").InnerText,
                        TitulPred = item.SelectSingleNode("VLA_IDENT/oprav_subjekt/bsm1_pred").InnerText,
                        TitulZa = item.SelectSingleNode("VLA_IDENT/oprav_subjekt/bsm1_za").InnerText,
                        NazevUlice = item.SelectSingleNode("VLA_IDENT/oprav_subjekt/adresa/nazev_ulice").InnerText,
                        CisloDomovni = item.SelectSingleNode("VLA_IDENT/oprav_subjekt/adresa/cislo_domovni").InnerText,
                        CisloPopisne = item.SelectSingleNode("VLA_IDENT/oprav_subjekt/adresa/cp_ce").InnerText,
                        NazevCastObce = item.SelectSingleNode("VLA_IDENT/oprav_subjekt/adresa/cast_obce").InnerText,
                        NazevObce = item.SelectSingleNode("VLA_IDENT/oprav_subjekt/adresa/obec").InnerText,
                        NazevMestskaCast = item.SelectSingleNode("VLA_IDENT/oprav_subjekt/adresa/mestska_cast").InnerText,
                        NazevMestskyObvod = item.SelectSingleNode("VLA_IDENT/oprav_subjekt/adresa/mestsky_obvod").InnerText,
                        Psc = item.SelectSingleNode("VLA_IDENT/oprav_subjekt/adresa/psc").InnerText,
                        DodaciPosta = item.SelectSingleNode("VLA_IDENT/oprav_subjekt/adresa/dod_posta").InnerText,
                        RodneCislo1 = item.SelectSingleNode("OPSUB_IDENT/rc6[1]").InnerText,
                        RodneCislo2 = item.SelectSingleNode("OPSUB_IDENT/rc7[1]").InnerText,
                        PodilCitatel = item.SelectSingleNode("PODIL").ChildNodes.Count == 0 ? "" : item.SelectSingleNode("PODIL/citatel").InnerText,
                        PodilJmenovatel = item.SelectSingleNode("PODIL").ChildNodes.Count == 0 ? "" : item.SelectSingleNode("PODIL/jmenovatel").InnerText,
                    });
                    // The second spouse reads the bsm2_ fields and the second rc6/rc7 pair. A BSM
                    // subject therefore needs at least two rc6 and two rc7 elements: with only one
                    // of each, rc6[2] matches nothing and the access throws.
                    seznamVlastnikuKatastr.Add(new VlastnikKatastr
                    {
                        Jmeno = item.SelectSingleNode("VLA_IDENT/oprav_subjekt/bsm2_jmeno").InnerText,
                        Prijmeni = item.SelectSingleNode("VLA_IDENT/oprav_subjekt/bsm2_prijmeni").InnerText,
                        TitulPred = item.SelectSingleNode("VLA_IDENT/oprav_subjekt/bsm2_pred").InnerText,
                        TitulZa = item.SelectSingleNode("VLA_IDENT/oprav_subjekt/bsm2_za").InnerText,
                        NazevUlice = item.SelectSingleNode("VLA_IDENT/oprav_subjekt/adresa/nazev_ulice").InnerText,
                        CisloDomovni = item.SelectSingleNode("VLA_IDENT/oprav_subjekt/adresa/cislo_domovni").InnerText,
                        CisloPopisne = item.SelectSingleNode("VLA_IDENT/oprav_subjekt/adresa/cp_ce").InnerText,
                        NazevCastObce = item.SelectSingleNode("VLA_IDENT/oprav_subjekt/adresa/cast_obce").InnerText,
                        NazevObce = item.SelectSingleNode("VLA_IDENT/oprav_subjekt/adresa/obec").InnerText,
                        NazevMestskaCast = item.SelectSingleNode("VLA_IDENT/oprav_subjekt/adresa/mestska_cast").InnerText,
                        NazevMestskyObvod = item.SelectSingleNode("VLA_IDENT/oprav_subjekt/adresa/mestsky_obvod").InnerText,
                        Psc = item.SelectSingleNode("VLA_IDENT/oprav_subjekt/adresa/psc").InnerText,
                        DodaciPosta = item.SelectSingleNode("VLA_IDENT/oprav_subjekt/adresa/dod_posta").InnerText,
                        RodneCislo1 = item.SelectSingleNode("OPSUB_IDENT/rc6[2]").InnerText,
                        RodneCislo2 = item.SelectSingleNode("OPSUB_IDENT/rc7[2]").InnerText,
                        PodilCitatel = item.SelectSingleNode("PODIL").ChildNodes.Count == 0 ? "" : item.SelectSingleNode("PODIL/citatel").InnerText,
                        PodilJmenovatel = item.SelectSingleNode("PODIL").ChildNodes.Count == 0 ? "" : item.SelectSingleNode("PODIL/jmenovatel").InnerText,
                    });

                    // The list holds the first spouse first and the second spouse second, matching
                    // bsm1 and bsm2.
                    subjektVlastnik.ListVlastniku = seznamVlastnikuKatastr;

                    seznamSubjektu.Add(subjektVlastnik);
                }
            }

            // Never null; empty when no subject of a recognised type was found.
            return seznamSubjektu;
        }

        /// <summary>
        /// Returns one JednotkaKatastr per JEDNOTKA element: first all units under STAVBY/BUDOVA,
        /// then all units under POZEMKY/PARCELA, each group in document order. Each VLASTNICTVI
        /// holding of a unit becomes one holder, or two for a joint-marital holding. The holding is
        /// classified by which name element it carries: jmeno means a person, bsm1_jmeno means a
        /// married couple, and anything else is read as a named entity through nazev. Spouses get
        /// an implicit 1/2 share when none is stated, and their denominator is doubled when the
        /// unit has other holdings.
        /// </summary>
        public List<JednotkaKatastr> XmlNaKolekciJednotek(XmlDocument documentXml)
        {
            // Both loops append to this list, which is why building units always come before
            // parcel units in the result.
            List<JednotkaKatastr> seznamJednotek = new List<JednotkaKatastr>();

            // The path is anchored only by its leading "//", so matching units at any depth are
            // collected.
            foreach (XmlNode item in documentXml.SelectNodes("//STAVBY/BUDOVA/JEDNOTKY/JEDNOTKA"))
            {
                // A new unit object per JEDNOTKA. Its holder list is assigned only inside the
                // holder loop, so a unit without VLASTNICTVI children keeps whatever initial value
                // the object gives SeznamSpoluvlastniku.
                JednotkaKatastr jednotkaKatastr = new JednotkaKatastr();
                // Created per unit, so holders of one unit never carry over into the next.
                List<VlastnikKatastr> seznamSpoluvlastniku = new List<VlastnikKatastr>();
                // The number of holdings in the unit. A joint-marital holding shares the unit with
                // other owners when there is more than one, wherever it stands among them.
                int spoluvlastnici = item.SelectNodes("VLASTNICTVI").Count;

                // The unit number, house number, use and type have no fallback, so a unit missing
                // any of these elements throws.
                jednotkaKatastr.CisloJednotky = item.SelectSingleNode("CISLO_JEDNOTKY/jednotka/jed_ident").InnerText;
                jednotkaKatastr.CisloPopisne = item.SelectSingleNode("CISLO_JEDNOTKY/jednotka/cp_ident").InnerText;
                jednotkaKatastr.ZpusobVyuziti = item.SelectSingleNode("JED_ZP_VYUZITI").InnerText;
                jednotkaKatastr.TypJednotky = item.SelectSingleNode("TYP_JEDNOTKY").InnerText;
                // The unit's own share comes from PODIL_BA, which has no empty-PODIL check like
                // the holder shares. Both citatel and jmenovatel must exist.
                jednotkaKatastr.PodilCitatel = item.SelectSingleNode("PODIL_BA/citatel").InnerText;
                jednotkaKatastr.PodilJmenovatel = item.SelectSingleNode("PODIL_BA/jmenovatel").InnerText;

                // Holdings are handled in document order, and holders are appended in that same
                // order.
                foreach (XmlNode spolvlast in item.SelectNodes("VLASTNICTVI"))
                {
                    // The checks go by which name element is present, and the person check runs
                    // first: a holding with jmeno is read as one person even if it also has
                    // bsm1_jmeno.
                    if (spolvlast.SelectSingleNode("VLA_IDENT/oprav_subjekt/jmeno") != null)
                    {
                        // A single person gets names, titles and address. An empty PODIL gives
                        // empty share strings, not a default.
                        VlastnikKatastr vlastnik1 = new VlastnikKatastr
                        {
                            Jmeno = spolvlast.SelectSingleNode("VLA_IDENT/oprav_subjekt/jmeno").InnerText,
                            Prijmeni = spolvlast.SelectSingleNode("VLA_IDENT/oprav_subjekt/prijmeni").InnerText,
                            TitulPred = spolvlast.SelectSingleNode("VLA_IDENT/oprav_subjekt/titul_pred").InnerText,
                            TitulZa = spolvlast.SelectSingleNode("VLA_IDENT/oprav_subjekt/titul_za").InnerText,
                            NazevUlice = spolvlast.SelectSingleNode("VLA_IDENT/oprav_subjekt/adresa/nazev_ulice").InnerText,
                            CisloDomovni = spolvlast.SelectSingleNode("VLA_IDENT/oprav_subjekt/adresa/cislo_domovni").InnerText,
                            CisloPopisne = spolvlast.SelectSingleNode("VLA_IDENT/oprav_subjekt/adresa/cp_ce").InnerText,
                            NazevCastObce = spolvlast.SelectSingleNode("VLA_IDENT/oprav_subjekt/adresa/cast_obce").InnerText,
                            NazevObce = spolvlast.SelectSingleNode("VLA_IDENT/oprav_subjekt/adresa/obec").InnerText,
                            NazevMestskaCast = spolvlast.SelectSingleNode("VLA_IDENT/oprav_subjekt/adresa/mestska_cast").InnerText,
                            NazevMestskyObvod = spolvlast.SelectSingleNode("VLA_IDENT/oprav_subjekt/adresa/mestsky_obvod").InnerText,
                            Psc = spolvlast.SelectSingleNode("VLA_IDENT/oprav_subjekt/adresa/psc").InnerText,
                            DodaciPosta = spolvlast.SelectSingleNode("VLA_IDENT/oprav_subjekt/adresa/dod_posta").InnerText,
                            PodilCitatel = spolvlast.SelectSingleNode("PODIL").ChildNodes.Count == 0 ? "" : spolvlast.SelectSingleNode("PODIL/citatel").InnerText,
                            PodilJmenovatel = spolvlast.SelectSingleNode("PODIL").ChildNodes.Count == 0 ? "" : spolvlast.SelectSingleNode("PODIL/jmenovatel").InnerText,
                        };

                        // Later holdings keep growing the same list object, so repeating the
                        // assignment in every branch points the property at the same list each
                        // time.
                        seznamSpoluvlastniku.Add(vlastnik1);
                        jednotkaKatastr.SeznamSpoluvlastniku = seznamSpoluvlastniku;
                    }
                    else if (spolvlast.SelectSingleNode("VLA_IDENT/oprav_subjekt/bsm1_jmeno") != null)
                    {
                        // For spouses, a PODIL without child nodes means an implicit half: citatel
                        // "1" and jmenovatel "2", so each spouse starts at 1/2 when nothing is
                        // stated.
                        VlastnikKatastr vlastnik1 = new VlastnikKatastr
                        {
                            Jmeno = spolvlast.SelectSingleNode("VLA_IDENT/oprav_subjekt/bsm1_jmeno").InnerText,
                            Prijmeni = spolvlast.SelectSingleNode("VLA_IDENT/oprav_subjekt/bsm1_prijmeni").InnerText,
                            TitulPred = spolvlast.SelectSingleNode("VLA_IDENT/oprav_subjekt/bsm1_pred").InnerText,
                            TitulZa = spolvlast.SelectSingleNode("VLA_IDENT/oprav_subjekt/bsm1_za").InnerText,
                            NazevUlice = spolvlast.SelectSingleNode("VLA_IDENT/oprav_subjekt/adresa/nazev_ulice").InnerText,
                            CisloDomovni = spolvlast.SelectSingleNode("VLA_IDENT/oprav_subjekt/adresa/cislo_domovni").InnerText,
                            CisloPopisne = spolvlast.SelectSingleNode("VLA_IDENT/oprav_subjekt/adresa/cp_ce").InnerText,
                            NazevCastObce = spolvlast.SelectSingleNode("VLA_IDENT/oprav_subjekt/adresa/cast_obce").InnerText,
                            NazevObce = spolvlast.SelectSingleNode("VLA_IDENT/oprav_subjekt/adresa/obec").InnerText,
                            NazevMestskaCast = spolvlast.SelectSingleNode("VLA_IDENT/oprav_subjekt/adresa/mestska_cast").InnerText,
                            NazevMestskyObvod = spolvlast.SelectSingleNode("VLA_IDENT/oprav_subjekt/adresa/mestsky_obvod").InnerText,
                            Psc = spolvlast.SelectSingleNode("VLA_IDENT/oprav_subjekt/adresa/psc").InnerText,
                            DodaciPosta = spolvlast.SelectSingleNode("VLA_IDENT/oprav_subjekt/adresa/dod_posta").InnerText,
                            PodilCitatel = spolvlast.SelectSingleNode("PODIL").ChildNodes.Count == 0 ? "1" : spolvlast.SelectSingleNode("PODIL/citatel").InnerText,
                            PodilJmenovatel = spolvlast.SelectSingleNode("PODIL").ChildNodes.Count == 0 ? "2" : spolvlast.SelectSingleNode("PODIL/jmenovatel").InnerText,
                        };
                        // The second spouse reads the bsm2_ names and the same address and PODIL,
                        // so both start with the same numerator and denominator.
                        VlastnikKatastr vlastnik2 = new VlastnikKatastr
                        {
                            Jmeno = spolvlast.SelectSingleNode("VLA_IDENT/oprav_subjekt/bsm2_jmeno").InnerText,
                            Prijmeni = spolvlast.SelectSingleNode("VLA_IDENT/oprav_subjekt/bsm2_prijmeni").InnerText,
                            TitulPred = spolvlast.SelectSingleNode("VLA_IDENT/oprav_subjekt/bsm2_pred").InnerText,
                            TitulZa = spolvlast.SelectSingleNode("VLA_IDENT/oprav_subjekt/bsm2_za").InnerText,
                            NazevUlice = spolvlast.SelectSingleNode("VLA_IDENT/oprav_subjekt/adresa/nazev_ulice").InnerText,
                            CisloDomovni = spolvlast.SelectSingleNode("VLA_IDENT/oprav_subjekt/adresa/cislo_domovni").InnerText,
                            CisloPopisne = spolvlast.SelectSingleNode("VLA_IDENT/oprav_subjekt/adresa/cp_ce").InnerText,
                            NazevCastObce = spolvlast.SelectSingleNode("VLA_IDENT/oprav_subjekt/adresa/cast_obce").InnerText,
                            NazevObce = spolvlast.SelectSingleNode("VLA_IDENT/oprav_subjekt/adresa/obec").InnerText,
                            NazevMestskaCast = spolvlast.SelectSingleNode("VLA_IDENT/oprav_subjekt/adresa/mestska_cast").InnerText,
                            NazevMestskyObvod = spolvlast.SelectSingleNode("VLA_IDENT/oprav_subjekt/adresa/mestsky_obvod").InnerText,
                            Psc = spolvlast.SelectSingleNode("VLA_IDENT/oprav_subjekt/adresa/psc").InnerText,
                            DodaciPosta = spolvlast.SelectSingleNode("VLA_IDENT/oprav_subjekt/adresa/dod_posta").InnerText,
                            PodilCitatel = spolvlast.SelectSingleNode("PODIL").ChildNodes.Count == 0 ? "1" : spolvlast.SelectSingleNode("PODIL/citatel").InnerText,
                            PodilJmenovatel = spolvlast.SelectSingleNode("PODIL").ChildNodes.Count == 0 ? "2" : spolvlast.SelectSingleNode("PODIL/jmenovatel").InnerText,
                        };

                        // A joint-marital holding alone in its unit keeps the denominator read
                        // from the XML; the order of the VLASTNICTVI nodes does not matter.
                        if (spoluvlastnici > 1)
                        {
                            // Doubles the denominator of a joint-marital holding that shares the
                            // unit with other owners. Each spouse's half of a 1/3 share becomes
                            // 1/6, so the denominator "3" turns into "6" and the numerator stays
                            // as read, and "200" becomes "400". A value that does not parse as a
                            // number (empty or non-numeric) is kept unchanged.
                            vlastnik1.PodilJmenovatel = int.TryParse(vlastnik1.PodilJmenovatel, out int jmenovatel) == false ? vlastnik1.PodilJmenovatel : (jmenovatel * 2).ToString();
                            // Copies the doubled text instead of parsing again, because both
                            // spouses started from the same value. For example, an empty PODIL in
                            // a unit with two holdings gives the default "2", which becomes "4",
                            // so each spouse holds 1/4.
                            vlastnik2.PodilJmenovatel = vlastnik1.PodilJmenovatel;
                        }

                        // The first spouse is added before the second, so their order in the list
                        // matches bsm1 and bsm2.
                        seznamSpoluvlastniku.Add(vlastnik1);
                        seznamSpoluvlastniku.Add(vlastnik2);
                        // The same list object as for any other branch, so the unit's holders keep
                        // document order across holding types.
                        jednotkaKatastr.SeznamSpoluvlastniku = seznamSpoluvlastniku;
                    }
                    else
                    {
                        // Any holding with neither jmeno nor bsm1_jmeno is read as a named entity.
                        // Its nazev fills Jmeno, and the surname and title fields are set to empty
                        // strings. nazev must exist, or the access throws.
                        VlastnikKatastr vlastnik1 = new VlastnikKatastr
                        {
                            Jmeno = spolvlast.SelectSingleNode("VLA_IDENT/oprav_subjekt/nazev").InnerText,
                            Prijmeni = string.Empty,
                            TitulPred = string.Empty,
                            TitulZa = string.Empty,
                            NazevUlice = spolvlast.SelectSingleNode("VLA_IDENT/oprav_subjekt/adresa/nazev_ulice").InnerText,
                            CisloDomovni = spolvlast.SelectSingleNode("VLA_IDENT/oprav_subjekt/adresa/cislo_domovni").InnerText,
                            CisloPopisne = spolvlast.SelectSingleNode("VLA_IDENT/oprav_subjekt/adresa/cp_ce").InnerText,
                            NazevCastObce = spolvlast.SelectSingleNode("VLA_IDENT/oprav_subjekt/adresa/cast_obce").InnerText,
                            NazevObce = spolvlast.SelectSingleNode("VLA_IDENT/oprav_subjekt/adresa/obec").InnerText,
                            NazevMestskaCast = spolvlast.SelectSingleNode("VLA_IDENT/oprav_subjekt/adresa/mestska_cast").InnerText,
                            NazevMestskyObvod = spolvlast.SelectSingleNode("VLA_IDENT/oprav_subjekt/adresa/mestsky_obvod").InnerText,
                            Psc = spolvlast.SelectSingleNode("VLA_IDENT/oprav_subjekt/adresa/psc").InnerText,
                            DodaciPosta = spolvlast.SelectSingleNode("VLA_IDENT/oprav_subjekt/adresa/dod_posta").InnerText,
                            PodilCitatel = spolvlast.SelectSingleNode("PODIL").ChildNodes.Count == 0 ? "" : spolvlast.SelectSingleNode("PODIL/citatel").InnerText,
                            PodilJmenovatel = spolvlast.SelectSingleNode("PODIL").ChildNodes.Count == 0 ? "" : spolvlast.SelectSingleNode("PODIL/jmenovatel").InnerText,
                        };

                        // A named entity adds one holder, just as a single person does.
                        seznamSpoluvlastniku.Add(vlastnik1);
                        jednotkaKatastr.SeznamSpoluvlastniku = seznamSpoluvlastniku;
                    }
                }

                // The unit is added even when it has no holdings, so every matched JEDNOTKA
                // appears exactly once.
                seznamJednotek.Add(jednotkaKatastr);
            }

            // Nemovitosti na pozemku
            foreach (XmlNode item in documentXml.SelectNodes("//POZEMKY/PARCELA/JEDNOTKY/JEDNOTKA"))
            {
                // Same setup as for building units. Because the result list is shared, these units
                // come after all building units.
                JednotkaKatastr jednotkaKatastr = new JednotkaKatastr();
                List<VlastnikKatastr> seznamSpoluvlastniku = new List<VlastnikKatastr>();
                // Counted per unit, so the doubling decision never depends on owners of another
                // unit.
                int spoluvlastnici = item.SelectNodes("VLASTNICTVI").Count;

                // Parcel units need the same unit elements, including PODIL_BA with citatel and
                // jmenovatel, or the access throws.
                jednotkaKatastr.CisloJednotky = item.SelectSingleNode("CISLO_JEDNOTKY/jednotka/jed_ident").InnerText;
                jednotkaKatastr.CisloPopisne = item.SelectSingleNode("CISLO_JEDNOTKY/jednotka/cp_ident").InnerText;
                jednotkaKatastr.ZpusobVyuziti = item.SelectSingleNode("JED_ZP_VYUZITI").InnerText;
                jednotkaKatastr.TypJednotky = item.SelectSingleNode("TYP_JEDNOTKY").InnerText;
                jednotkaKatastr.PodilCitatel = item.SelectSingleNode("PODIL_BA/citatel").InnerText;
                jednotkaKatastr.PodilJmenovatel = item.SelectSingleNode("PODIL_BA/jmenovatel").InnerText;

                // Holdings are processed in document order, as for building units.
                foreach (XmlNode spolvlast in item.SelectNodes("VLASTNICTVI"))
                {
                    // Same three-way split as for building units, checked in the same order:
                    // person, then spouses, then named entity.
                    if (spolvlast.SelectSingleNode("VLA_IDENT/oprav_subjekt/jmeno") != null)
                    {
                        VlastnikKatastr vlastnik1 = new VlastnikKatastr
                        {
                            Jmeno = spolvlast.SelectSingleNode("VLA_IDENT/oprav_subjekt/jmeno").InnerText,
                            Prijmeni = spolvlast.SelectSingleNode("VLA_IDENT/oprav_subjekt/prijmeni").InnerText,
                            TitulPred = spolvlast.SelectSingleNode("VLA_IDENT/oprav_subjekt/titul_pred").InnerText,
                            TitulZa = spolvlast.SelectSingleNode("VLA_IDENT/oprav_subjekt/titul_za").InnerText,
                            NazevUlice = spolvlast.SelectSingleNode("VLA_IDENT/oprav_subjekt/adresa/nazev_ulice").InnerText,
                            CisloDomovni = spolvlast.SelectSingleNode("VLA_IDENT/oprav_subjekt/adresa/cislo_domovni").InnerText,
                            CisloPopisne = spolvlast.SelectSingleNode("VLA_IDENT/oprav_subjekt/adresa/cp_ce").InnerText,
                            NazevCastObce = spolvlast.SelectSingleNode("VLA_IDENT/oprav_subjekt/adresa/cast_obce").InnerText,
                            NazevObce = spolvlast.SelectSingleNode("VLA_IDENT/oprav_subjekt/adresa/obec").InnerText,
                            NazevMestskaCast = spolvlast.SelectSingleNode("VLA_IDENT/oprav_subjekt/adresa/mestska_cast").InnerText,
                            NazevMestskyObvod = spolvlast.SelectSingleNode("VLA_IDENT/oprav_subjekt/adresa/mestsky_obvod").InnerText,
                            Psc = spolvlast.SelectSingleNode("VLA_IDENT/oprav_subjekt/adresa/psc").InnerText,
                            DodaciPosta = spolvlast.SelectSingleNode("VLA_IDENT/oprav_subjekt/adresa/dod_posta").InnerText,
                            PodilCitatel = spolvlast.SelectSingleNode("PODIL").ChildNodes.Count == 0 ? "" : spolvlast.SelectSingleNode("PODIL/citatel").InnerText,
                            PodilJmenovatel = spolvlast.SelectSingleNode("PODIL").ChildNodes.Count == 0 ? "" : spolvlast.SelectSingleNode("PODIL/jmenovatel").InnerText,
                        };

                        seznamSpoluvlastniku.Add(vlastnik1);
                        jednotkaKatastr.SeznamSpoluvlastniku = seznamSpoluvlastniku;
                    }
                    else if (spolvlast.SelectSingleNode("VLA_IDENT/oprav_subjekt/bsm1_jmeno") != null)
                    {
                        // On parcel units, spouses also start at the implicit 1/2 when PODIL has
                        // no child nodes.
                        VlastnikKatastr vlastnik1 = new VlastnikKatastr
                        {
                            Jmeno = spolvlast.SelectSingleNode("VLA_IDENT/oprav_subjekt/bsm1_jmeno").InnerText,
                            Prijmeni = spolvlast.SelectSingleNode("VLA_IDENT/oprav_subjekt/bsm1_prijmeni").InnerText,
                            TitulPred = spolvlast.SelectSingleNode("VLA_IDENT/oprav_subjekt/bsm1_pred").InnerText,
                            TitulZa = spolvlast.SelectSingleNode("VLA_IDENT/oprav_subjekt/bsm1_za").InnerText,
                            NazevUlice = spolvlast.SelectSingleNode("VLA_IDENT/oprav_subjekt/adresa/nazev_ulice").InnerText,
                            CisloDomovni = spolvlast.SelectSingleNode("VLA_IDENT/oprav_subjekt/adresa/cislo_domovni").InnerText,
                            CisloPopisne = spolvlast.SelectSingleNode("VLA_IDENT/oprav_subjekt/adresa/cp_ce").InnerText,
                            NazevCastObce = spolvlast.SelectSingleNode("VLA_IDENT/oprav_subjekt/adresa/cast_obce").InnerText,
                            NazevObce = spolvlast.SelectSingleNode("VLA_IDENT/oprav_subjekt/adresa/obec").InnerText,
                            NazevMestskaCast = spolvlast.SelectSingleNode("VLA_IDENT/oprav_subjekt/adresa/mestska_cast").InnerText,
                            NazevMestskyObvod = spolvlast.SelectSingleNode("VLA_IDENT/oprav_subjekt/adresa/mestsky_obvod").InnerText,
                            Psc = spolvlast.SelectSingleNode("VLA_IDENT/oprav_subjekt/adresa/psc").InnerText,
                            DodaciPosta = spolvlast.SelectSingleNode("VLA_IDENT/oprav_subjekt/adresa/dod_posta").InnerText,
                            PodilCitatel = spolvlast.SelectSingleNode("PODIL").ChildNodes.Count == 0 ? "1" : spolvlast.SelectSingleNode("PODIL/citatel").InnerText,
                            PodilJmenovatel = spolvlast.SelectSingleNode("PODIL").ChildNodes.Count == 0 ? "2" : spolvlast.SelectSingleNode("PODIL/jmenovatel").InnerText,
                        };
                        // The second spouse shares the address and the share source with the
                        // first, so both denominators start equal.
                        VlastnikKatastr vlastnik2 = new VlastnikKatastr
                        {
                            Jmeno = spolvlast.SelectSingleNode("VLA_IDENT/oprav_subjekt/bsm2_jmeno").InnerText,
                            Prijmeni = spolvlast.SelectSingleNode("VLA_IDENT/oprav_subjekt/bsm2_prijmeni").InnerText,
                            TitulPred = spolvlast.SelectSingleNode("VLA_IDENT/oprav_subjekt/bsm2_pred").InnerText,
                            TitulZa = spolvlast.SelectSingleNode("VLA_IDENT/oprav_subjekt/bsm2_za").InnerText,
                            NazevUlice = spolvlast.SelectSingleNode("VLA_IDENT/oprav_subjekt/adresa/nazev_ulice").InnerText,
                            CisloDomovni = spolvlast.SelectSingleNode("VLA_IDENT/oprav_subjekt/adresa/cislo_domovni").InnerText,
                            CisloPopisne = spolvlast.SelectSingleNode("VLA_IDENT/oprav_subjekt/adresa/cp_ce").InnerText,
                            NazevCastObce = spolvlast.SelectSingleNode("VLA_IDENT/oprav_subjekt/adresa/cast_obce").InnerText,
                            NazevObce = spolvlast.SelectSingleNode("VLA_IDENT/oprav_subjekt/adresa/obec").InnerText,
                            NazevMestskaCast = spolvlast.SelectSingleNode("VLA_IDENT/oprav_subjekt/adresa/mestska_cast").InnerText,
                            NazevMestskyObvod = spolvlast.SelectSingleNode("VLA_IDENT/oprav_subjekt/adresa/mestsky_obvod").InnerText,
                            Psc = spolvlast.SelectSingleNode("VLA_IDENT/oprav_subjekt/adresa/psc").InnerText,
                            DodaciPosta = spolvlast.SelectSingleNode("VLA_IDENT/oprav_subjekt/adresa/dod_posta").InnerText,
                            PodilCitatel = spolvlast.SelectSingleNode("PODIL").ChildNodes.Count == 0 ? "1" : spolvlast.SelectSingleNode("PODIL/citatel").InnerText,
                            PodilJmenovatel = spolvlast.SelectSingleNode("PODIL").ChildNodes.Count == 0 ? "2" : spolvlast.SelectSingleNode("PODIL/jmenovatel").InnerText,
                        };

                        if (spoluvlastnici > 1)
                        {
                            // Same rule as for building units: a joint-marital holding beside
                            // other owners gets its denominator doubled. 1/4
                            // becomes 1/8 for each spouse, and text that does not parse as a number
                            // is kept as read.
                            vlastnik1.PodilJmenovatel = int.TryParse(vlastnik1.PodilJmenovatel, out int jmenovatel) == false ? vlastnik1.PodilJmenovatel : (jmenovatel * 2).ToString();
                            // Keeps both spouses on one denominator. For example, a stated 3/10 in
                            // a unit with three holdings becomes 3/20 for each spouse.
                            vlastnik2.PodilJmenovatel = vlastnik1.PodilJmenovatel;
                        }

                        // The first spouse is added first, as in the building loop.
                        seznamSpoluvlastniku.Add(vlastnik1);
                        seznamSpoluvlastniku.Add(vlastnik2);
                        jednotkaKatastr.SeznamSpoluvlastniku = seznamSpoluvlastniku;
                    }
                    else
                    {
                        // The named-entity fallback, as for building units: nazev fills Jmeno and
                        // the other name fields are empty.
                        VlastnikKatastr vlastnik1 = new VlastnikKatastr
                        {
                            Jmeno = spolvlast.SelectSingleNode("VLA_IDENT/oprav_subjekt/nazev").InnerText,
                            Prijmeni = string.Empty,
                            TitulPred = string.Empty,
                            TitulZa = string.Empty,
                            NazevUlice = spolvlast.SelectSingleNode("VLA_IDENT/oprav_subjekt/adresa/nazev_ulice").InnerText,
                            CisloDomovni = spolvlast.SelectSingleNode("VLA_IDENT/oprav_subjekt/adresa/cislo_domovni").InnerText,
                            CisloPopisne = spolvlast.SelectSingleNode("VLA_IDENT/oprav_subjekt/adresa/cp_ce").InnerText,
                            NazevCastObce = spolvlast.SelectSingleNode("VLA_IDENT/oprav_subjekt/adresa/cast_obce").InnerText,
                            NazevObce = spolvlast.SelectSingleNode("VLA_IDENT/oprav_subjekt/adresa/obec").InnerText,
                            NazevMestskaCast = spolvlast.SelectSingleNode("VLA_IDENT/oprav_subjekt/adresa/mestska_cast").InnerText,
                            NazevMestskyObvod = spolvlast.SelectSingleNode("VLA_IDENT/oprav_subjekt/adresa/mestsky_obvod").InnerText,
                            Psc = spolvlast.SelectSingleNode("VLA_IDENT/oprav_subjekt/adresa/psc").InnerText,
                            DodaciPosta = spolvlast.SelectSingleNode("VLA_IDENT/oprav_subjekt/adresa/dod_posta").InnerText,
                            PodilCitatel = spolvlast.SelectSingleNode("PODIL").ChildNodes.Count == 0 ? "" : spolvlast.SelectSingleNode("PODIL/citatel").InnerText,
                            PodilJmenovatel = spolvlast.SelectSingleNode("PODIL").ChildNodes.Count == 0 ? "" : spolvlast.SelectSingleNode("PODIL/jmenovatel").InnerText,
                        };

                        seznamSpoluvlastniku.Add(vlastnik1);
                        jednotkaKatastr.SeznamSpoluvlastniku = seznamSpoluvlastniku;
                    }
                }

                // Added even with no holdings, after every building unit already in the list.
                seznamJednotek.Add(jednotkaKatastr);
            }

            // Never null; empty when neither path matches any JEDNOTKA.
            return seznamJednotek;
        }
    }
}
