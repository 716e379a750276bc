/*
 * Fills a LocalReport for one printed report. Each public method calls Pripravit first, which sets
 * the embedded definition, removes earlier sources and adds the one-row header, then adds that
 * report's own rows. Row-based reports build RadekSestavy lists whose Klic comes from Ocislovat.
 * RozdelitNaDokumenty splits such a filled report into one LocalReport per Klic. CarovyKod renders
 * barcodes to PNG bytes. Otazky builds question rows and then restores the application's change
 * flag.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing.Imaging;
using System.IO;
using System.Linq;
using GenCode128;
using KnihovnaDatovychTridHlasovaniSVJ;
using Microsoft.Reporting.WinForms;

namespace HlasovaniSVJ.sestavy
{
    /// <summary>
    /// Naplní tiskovou sestavu daty schůze: definici sestavy (HlasovaniSVJ.reporty.*.rdlc) a zdroje
    /// dat, které definice čte. Každá sestava má zdroj Hlavicka (nadpis a údaje o schůzi).
    /// </summary>
    public static class DataSestav
    {
        /// <summary>
        /// Clearing first means a LocalReport filled before keeps none of the sources from that
        /// earlier fill.
        /// </summary>
        private static void Pripravit(LocalReport report, string nazevSestavy, string nadpis, SVJschuze schuze)
        {
            report.ReportEmbeddedResource = "HlasovaniSVJ.reporty." + nazevSestavy + ".rdlc";
            report.DataSources.Clear();
            // The header is wrapped in a one-element list so the report can bind it as a data set.
            report.DataSources.Add(new ReportDataSource("Hlavicka", new List<HlavickaSestavy> { new HlavickaSestavy(nadpis, schuze) }));
        }

        public static void SeznamJednotek(LocalReport report, SVJschuze schuze)
        {
            Pripravit(report, "SeznamJednotek", "Seznam jednotek", schuze);
            // ToList copies the current membership into a plain list, so units added or removed
            // afterwards do not reach this report.
            report.DataSources.Add(new ReportDataSource("Jednotky", schuze.Jednotky.ToList()));
        }

        public static void PrezencniListina(LocalReport report, SVJschuze schuze)
        {
            Pripravit(report, "PrezencniListina", "Prezenční listina", schuze);
            report.DataSources.Add(new ReportDataSource("Jednotky", schuze.Jednotky.ToList()));
        }

        public static void SeznamBoduProgramu(LocalReport report, SVJschuze schuze)
        {
            Pripravit(report, "SeznamBoduProgramu", "Program", schuze);
            report.DataSources.Add(new ReportDataSource("ProgramSchuze", schuze.ProgramSchuze.ToList()));
        }

        public static void SeznamOtazek(LocalReport report, SVJschuze schuze)
        {
            Pripravit(report, "SeznamOtazek", "Seznam usnesení", schuze);
            report.DataSources.Add(new ReportDataSource("Otazky", Otazky(schuze)));
        }

        public static void Protokol(LocalReport report, SVJschuze schuze)
        {
            Pripravit(report, "Protokol", "Protokol o hlasování", schuze);
            report.DataSources.Add(new ReportDataSource("Otazky", Otazky(schuze)));
        }

        public static void PlnaMocZastupce(LocalReport report, SVJschuze schuze)
        {
            Pripravit(report, "PlnaMocZastupce", "Plná moc", schuze);
        }

        /// <summary>
        /// Lístek pro každou jednotku a každé usnesení.
        /// </summary>
        public static void HlasovaciListky(LocalReport report, SVJschuze schuze)
        {
            Pripravit(report, "HlasovaciListky", "Hlasovací lístky", schuze);
            // SelectMany pairs every unit with every question, unit by unit: 3 units and 4
            // questions give 12 tickets, all four for the first unit before any for the second.
            var listky = schuze.Jednotky.SelectMany(j => schuze.Otazky, (j, o) => new RadekSestavy
            {
                Jednotky = j.CisloJednotky, Jmeno = j.SeznamVlastnikuJednotky, Podil = Podil(j), Cislo = o.KodOtazky, Text = o.TextOtazky
            }).ToList();
            // Each ticket gets its own Klic, 1 to 12 in that example, so each is a separate
            // document.
            Ocislovat(listky);
            report.DataSources.Add(new ReportDataSource("Listky", listky));
        }

        /// <summary>
        /// Pro každou jednotku <paramref name="pocet"/> lístků s kódem "KodSchuze/CisloJednotky"
        /// (při zpracování čárových kódů se hlas vybírá u zpracování), s volbou Pro / Proti po dvou:
        /// lístek Pro a lístek Proti.
        /// </summary>
        public static void HlasovaciListkySCarovymKodem(LocalReport report, SVJschuze schuze, int pocet, bool? proProti)
        {
            Pripravit(report, "HlasovaciListkySCarovymKodem", "Hlasovací lístky s čárovým kódem", schuze);
            // With proProti true, each copy adds two rows, PRO and PROTI. False or null adds one
            // row with an empty vote. For example, pocet 2 with proProti true gives 4 tickets per
            // unit.
            string[] hlasy = proProti == true ? new[] { "PRO", "PROTI" } : new[] { string.Empty };
            var listky = new List<RadekSestavy>();
            foreach (Jednotka jednotka in schuze.Jednotky)
            {
                // Built once per unit: meeting code 7 and unit 12 give "7/12". Trim strips
                // whitespace around the converted meeting code.
                string kod = Convert.ToString(schuze.KodSchuze).Trim() + "/" + jednotka.CisloJednotky;
                // Rendered once per unit; all of that unit's tickets share the same byte array.
                byte[] carovyKod = CarovyKod(kod);
                // With pocet zero or less nothing is added, and the Listky source ends up empty.
                for (int i = 0; i < pocet; i++)
                {
                    listky.AddRange(hlasy.Select(hlas => new RadekSestavy
                    {
                        Jednotky = jednotka.CisloJednotky, Jmeno = jednotka.SeznamVlastnikuJednotky, Podil = Podil(jednotka), Hlas = hlas, Kod = kod, CarovyKod = carovyKod
                    }));
                }
            }
            Ocislovat(listky);
            report.DataSources.Add(new ReportDataSource("Listky", listky));
        }

        /// <summary>
        /// Hlasy účastníků u vybraného usnesení, nebo u všech (otazka null).
        /// </summary>
        public static void SeznamHlasovani(LocalReport report, SVJschuze schuze, bool jeHlasovaniVyboru, Otazka otazka, RazeniPodle razeni)
        {
            Pripravit(report, "SeznamHlasovani", jeHlasovaniVyboru ? "Seznam hlasování schůze výboru" : "Seznam hlasování shromáždění", schuze);
            var hlasovani = new List<RadekSestavy>();
            // A null otazka means every question, copied by ToList; otherwise a one-element list,
            // so one loop serves both cases.
            foreach (Otazka o in otazka == null ? schuze.Otazky.ToList() : new List<Otazka> { otazka })
            {
                // Sorting happens per question, so rows stay grouped by question in the order of
                // schuze.Otazky. Only the participants within each group are reordered.
                var ucastnici = razeni == RazeniPodle.CiselJednotek
                    ? o.Ucastnici.OrderBy(u => u, new JednotkyCustomSorting(ListSortDirection.Ascending))
                    : o.Ucastnici.OrderBy(u => u.Jmeno);
                hlasovani.AddRange(ucastnici.Select(u => new RadekSestavy
                {
                    Cislo = o.KodOtazky, Text = o.TextOtazky, Jmeno = u.Jmeno, Jednotky = u.ZastupovaneJednotkyString,
                    Podil = u.PodilZastupovanychJednotekProcenta.ToString("0.##") + " %", Hlas = FunkceAplikace.GetEnumDescription(u.JakHlasoval)
                }));
            }
            report.DataSources.Add(new ReportDataSource("Hlasovani", hlasovani));
        }

        /// <summary>
        /// Pozvánka s programem pro předaného vlastníka, nebo pro všechny vlastníky (vlastnik null).
        /// </summary>
        public static void Pozvanka(LocalReport report, SVJschuze schuze, PerRollamVlastnik vlastnik)
        {
            Pripravit(report, "Pozvanka", "Pozvánka", schuze);
            var pozvanky = new List<RadekSestavy>();
            // Invitations ignore any sort choice (always by owner name) and are never grouped.
            // Every program point becomes a row with its addressee's Klic, so one invitation stays
            // together: 2 addressees and 5 points give 10 rows under keys 1 and 2.
            foreach (RadekSestavy adresat in Adresati(schuze, vlastnik, false, RazeniPodle.JmenVlastniku))
            {
                // Pozvánka bez programu má jen hlavičku.
                pozvanky.AddRange(schuze.ProgramSchuze.DefaultIfEmpty().Select(bod => new RadekSestavy
                {
                    Klic = adresat.Klic, Jmeno = adresat.Jmeno, Bydliste = adresat.Bydliste, Jednotky = adresat.Jednotky,
                    Cislo = bod?.BodProgramu ?? 0, Nazev = bod?.NazevProgramu, Text = bod?.TextProgramu
                }));
            }
            report.DataSources.Add(new ReportDataSource("Pozvanky", pozvanky));
        }

        /// <summary>
        /// Hlasovací formulář per rollam pro předaného vlastníka, nebo pro všechny (vlastnik null),
        /// s usneseními. S čárovými kódy nese každé usnesení kód hlasu Pro
        /// "KodSchuze/CisloJednotky/KodOtazky/1" a Proti ".../2" (číslo hlasu Ucastnik.Hlasovani);
        /// se seskupením jednotek je jeden formulář na vlastníka se všemi jeho jednotkami, bez kódů.
        /// </summary>
        public static void PerRollam(LocalReport report, SVJschuze schuze, PerRollamVlastnik vlastnik, bool tisknoutCaroveKody, bool seskupitJednotky, RazeniPodle razeni)
        {
            Pripravit(report, "PerRollam", "Hlasovací formulář per rollam", schuze);
            var formulare = new List<RadekSestavy>();
            // Each addressee gets one row per question, all sharing the addressee's Klic, so a
            // form keeps its questions together.
            foreach (RadekSestavy adresat in Adresati(schuze, vlastnik, seskupitJednotky, razeni))
            {
                foreach (Otazka otazka in schuze.Otazky)
                {
                    var radek = new RadekSestavy
                    {
                        Klic = adresat.Klic, Jmeno = adresat.Jmeno, Bydliste = adresat.Bydliste, Jednotky = adresat.Jednotky,
                        Cislo = otazka.KodOtazky, Text = otazka.TextOtazky
                    };
                    // With grouping, Jednotky holds a comma-joined list of units rather than one
                    // unit number, so codes are built only for ungrouped rows.
                    if (tisknoutCaroveKody && !seskupitJednotky)
                    {
                        // Meeting code 7, unit 12 and question 3 give the prefix "7/12/3/". The
                        // integer value of each vote is then appended.
                        string kod = Convert.ToString(schuze.KodSchuze).Trim() + "/" + adresat.Jednotky + "/" + otazka.KodOtazky + "/";
                        radek.Kod = kod + (int)Ucastnik.Hlasovani.Pro;
                        radek.KodProti = kod + (int)Ucastnik.Hlasovani.Proti;
                        // Two images are rendered per row, so n questions mean 2n barcodes per
                        // addressee.
                        radek.CarovyKod = CarovyKod(radek.Kod);
                        radek.CarovyKodProti = CarovyKod(radek.KodProti);
                    }
                    formulare.Add(radek);
                }
            }
            report.DataSources.Add(new ReportDataSource("Formulare", formulare));
        }

        /// <summary>
        /// Po jedné sestavě na každý dokument (Klic) sestavy, aby se každý tiskl od nového listu.
        /// </summary>
        public static List<LocalReport> RozdelitNaDokumenty(LocalReport report)
        {
            // The row list is found by its type, not its name. First throws
            // InvalidOperationException when no source is a List<RadekSestavy>, as with reports
            // filled by SeznamJednotek or Otazky.
            ReportDataSource data = report.DataSources.First(a => a.Value is List<RadekSestavy>);
            // GroupBy keeps the order in which keys first appear, so documents come out in
            // numbered order. A list never numbered, as in SeznamHlasovani, has Klic 0 in every
            // row and yields one report.
            return ((List<RadekSestavy>)data.Value).GroupBy(a => a.Klic).Select(dokument =>
            {
                var sestava = new LocalReport { ReportEmbeddedResource = report.ReportEmbeddedResource };
                foreach (ReportDataSource zdroj in report.DataSources)
                {
                    // The other sources, such as Hlavicka, are the same objects shared by every
                    // split report. Only the row source is replaced, under its original name.
                    sestava.DataSources.Add(zdroj == data ? new ReportDataSource(zdroj.Name, dokument.ToList()) : zdroj);
                }
                return sestava;
            }).ToList();
        }

        /// <summary>
        /// Vlastníci jednotek (po jednom na každou jednotku vlastníka), seřazení podle jmen nebo
        /// čísel jednotek, nebo jen předaný vlastník; se seskupením jeden na vlastníka.
        /// </summary>
        private static List<RadekSestavy> Adresati(SVJschuze schuze, PerRollamVlastnik vlastnik, bool seskupitJednotky, RazeniPodle razeni)
        {
            // A given owner yields a single addressee with Klic 1; razeni and seskupitJednotky are
            // not used.
            if (vlastnik != null)
            {
                return new List<RadekSestavy> { new RadekSestavy { Klic = 1, Jmeno = vlastnik.Jmeno, Bydliste = vlastnik.Bydliste, Jednotky = vlastnik.ZastupujeJednotku } };
            }

            // One pair per owner per unit, so an owner of two units appears twice.
            var vlastnici = schuze.Jednotky.SelectMany(j => j.VlastniciJednotky, (j, v) => new { j, v });
            // OrderBy is stable, so pairs that compare equal keep their earlier order, for example
            // the owners of one unit in VlastniciJednotky order.
            vlastnici = razeni == RazeniPodle.CiselJednotek
                ? vlastnici.OrderBy(a => a.j, new JednotkyCustomSorting(ListSortDirection.Ascending))
                : vlastnici.OrderBy(a => a.v.Jmeno);
            // Grouping keys on name together with residence, so one name with two different
            // Bydliste values makes two addressees. Groups follow the sorted order of their first
            // member, and units are joined in that order, for example "12, 15".
            var adresati = seskupitJednotky
                ? vlastnici.GroupBy(a => new { a.v.Jmeno, a.v.Bydliste }).Select(g => new RadekSestavy { Jmeno = g.Key.Jmeno, Bydliste = g.Key.Bydliste, Jednotky = string.Join(", ", g.Select(a => a.j.CisloJednotky)) }).ToList()
                : vlastnici.Select(a => new RadekSestavy { Jmeno = a.v.Jmeno, Bydliste = a.v.Bydliste, Jednotky = a.j.CisloJednotky }).ToList();
            // Numbering runs after sorting and grouping, so Klic follows the printed order.
            Ocislovat(adresati);
            return adresati;
        }

        /// <summary>
        /// Řádky usnesení s kvórem a bodem programu a s výsledky hlasování.
        /// </summary>
        private static List<SQLotazky> Otazky(SVJschuze schuze)
        {
            // SQLotazky je Otazka, jejíž text a kód při zápisu označí schůzi za změněnou: příznak
            // změny se vrací, sestava schůzi nemění.
            bool zmena = FunkceAplikace.DosloKeZmene;
            // The program point is matched by IdProgramu; with no match the point number is 0 and
            // its name and text are null.
            var otazky = schuze.Otazky.Select(o =>
            {
                BodProgramuSchuze bod = schuze.ProgramSchuze.FirstOrDefault(b => b.IdProgramu == o.IdBoduProgramu);
                return new SQLotazky
                {
                    KodOtazky = o.KodOtazky, TextOtazky = o.TextOtazky, KvorumDescription = FunkceAplikace.GetEnumDescription(o.JakSchvalit),
                    BodProgramu = bod?.BodProgramu ?? 0, NazevProgramu = bod?.NazevProgramu, TextProgramu = bod?.TextProgramu,
                    U_pritomno = o.U_pritomno, U_pritomnoProcent = o.U_pritomnoProcent,
                    H_proZpritomnych = o.H_proZpritomnych, H_proZeVsech = o.H_proZeVsech,
                    H_protiZpritomnych = o.H_protiZpritomnych, H_protiZeVsech = o.H_protiZeVsech,
                    H_zdrzelZpritomnych = o.H_zdrzelZpritomnych, H_zdrzelZeVsech = o.H_zdrzelZeVsech,
                    U_usnasenischopna = o.U_usnasenischopna, U_schvaleno = o.U_schvaleno
                };
            }).ToList();
            // This must come after ToList: the query is lazy, so restoring earlier would let the
            // setters mark the meeting changed afterwards.
            FunkceAplikace.Nastav_Zmenu(zmena);
            return otazky;
        }

        private static void Ocislovat(List<RadekSestavy> radky)
        {
            // Keys run from 1 to Count in list order, replacing any earlier value.
            for (int i = 0; i < radky.Count; i++)
            {
                radky[i].Klic = i + 1;
            }
        }

        private static string Podil(Jednotka jednotka)
        {
            // A numerator of 125 and a denominator of 10000 give "125/10000".
            return jednotka.PodilnaSVJCitatel + "/" + jednotka.PodilnaSVJJmenovatel;
        }

        /// <summary>
        /// Čárový kód Code 128 jako obrázek PNG.
        /// </summary>
        private static byte[] CarovyKod(string kod)
        {
            // The image and the stream are disposed only after ToArray has copied the PNG bytes
            // out.
            using (var obrazek = Code128Rendering.MakeBarcodeImage(kod, 2, true))
            using (var stream = new MemoryStream())
            {
                obrazek.Save(stream, ImageFormat.Png);
                return stream.ToArray();
            }
        }
    }

    /// <summary>
    /// Hlavička sestavy: nadpis a údaje o schůzi.
    /// </summary>
    public class HlavickaSestavy
    {
        public HlavickaSestavy(string nadpis, SVJschuze schuze)
        {
            Nadpis = nadpis;
            NazevSVJ = schuze.NazevSVJ;
            NazevSchuze = schuze.NazevSchuze;
            // Day and month have no leading zeros, so day 5 of month 3 prints as "5. 3." followed
            // by the four-digit year.
            Datum = schuze.DatumKonani.ToString("d. M. yyyy");
            Cas = schuze.CasKonani.ToString(@"hh\:mm");
            MistoKonani = schuze.MistoKonani;
        }

        public string Nadpis { get; set; }
        public string NazevSVJ { get; set; }
        public string NazevSchuze { get; set; }
        public string Datum { get; set; }
        public string Cas { get; set; }
        public string MistoKonani { get; set; }
    }

    /// <summary>
    /// Řádek lístku, formuláře, pozvánky nebo seznamu hlasování; Klic je číslo dokumentu (lístku,
    /// formuláře, pozvánky), každý se tiskne na novou stránku.
    /// </summary>
    public class RadekSestavy
    {
        /// <summary>
        /// Set by Ocislovat, or to 1 in Adresati for a single owner; RozdelitNaDokumenty groups on
        /// it.
        /// </summary>
        public int Klic { get; set; }
        public string Jmeno { get; set; }
        public string Bydliste { get; set; }
        public string Jednotky { get; set; }
        public string Podil { get; set; }
        public int Cislo { get; set; }
        public string Nazev { get; set; }
        public string Text { get; set; }
        public string Hlas { get; set; }
        public string Kod { get; set; }
        /// <summary>
        /// PNG bytes from CarovyKod; left null on rows without a printed code.
        /// </summary>
        public byte[] CarovyKod { get; set; }
        public string KodProti { get; set; }
        public byte[] CarovyKodProti { get; set; }
    }
}
