using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.ComponentModel;
using System.Globalization;
using System.IO;
using System.IO.Packaging;
using System.Linq;
using System.Numerics;
using System.Reflection;
using System.Runtime.ExceptionServices;
using System.Windows;
using System.Windows.Documents;
using System.Windows.Media;
using System.Xml.Linq;

namespace KnihovnaDatovychTridHlasovaniSVJ
{
    /// <summary>
    /// Holds only static members, so OdkazNaSchuzi and DosloKeZmene exist once and are shared by
    /// every caller in the process.
    /// </summary>
    public class FunkceAplikace 
    {
        /// <summary>
        /// Backing field for OdkazNaSchuzi; writing it directly skips the recalculation that the
        /// property setter performs.
        /// </summary>
        private static SVJschuze _odkazNaSchuzi;
        public static Boolean DosloKeZmene { get; set; }

        /// <summary>
        /// Meeting that the vote computation treats as current: UsnasenischopnostHlasovaniProcenta
        /// takes the total unit count and the NahradniShromazdeni rule from it.
        /// </summary>
        public static SVJschuze OdkazNaSchuzi
        {
            get => _odkazNaSchuzi;
            set
            {
                // The field is stored before the recalculation because
                // UsnasenischopnostHlasovaniProcentaProVsechnyOtazky reads it back through the
                // getter; assigning null stores null and the recalculation returns at once.
                _odkazNaSchuzi = value;
                // Every question of the new meeting gets attendance, percentages and approval
                // refreshed at assignment time; the results then reflect the votes at that moment
                // until a compute method runs again.
                UsnasenischopnostHlasovaniProcentaProVsechnyOtazky();
            }
        }

        /// <summary>
        /// Writes DosloKeZmene; the same effect as assigning the property directly.
        /// </summary>
        public static void Nastav_Zmenu(bool _zmenaAnoNe)
        {
            DosloKeZmene = _zmenaAnoNe;
        }

        
        /// <summary>
        /// Walks every Otazka and every Ucastnik of the given meeting and, where a listed unit has
        /// the same IDJednotka as the one passed in, calls Remove with the passed unit on that
        /// participant's ZastupovaneJednotky.
        /// </summary>
        public static void SmazaniJednotkyZeSeznamuZastupovanychJednotek(Jednotka jednotkaKeSmazani, SVJschuze jakaschuze)
        {
            try
            {
                // Only the participants' lists are touched; the meeting's own Jednotky list is
                // left as it is.
                foreach (Otazka otazka in jakaschuze.Otazky)
                {
                    foreach (Ucastnik ucastnik in otazka.Ucastnici)
                    {
                        foreach (Jednotka jednotka in ucastnik.ZastupovaneJednotky)
                        {
                            if (jednotka.IDJednotka == jednotkaKeSmazani.IDJednotka)
                            {
                                // Remove is given the passed object, not the loop variable, and
                                // the break right after leaves the inner foreach at once, so
                                // enumeration never continues over the collection it has just
                                // changed.
                                ucastnik.ZastupovaneJednotky.Remove(jednotkaKeSmazani);
                                break;
                            }
                        }
                    }
                }
            }
            catch (Exception e)
            {
                // Rethrows the caught exception with its original stack trace; the method returns
                // nothing, so no further throw is needed after it.
                ExceptionDispatchInfo.Capture(e).Throw();
            }
            
        }

        #region Matematické funkce
        /// <summary>
        /// Vrací největší společný dělitel dvou celých 64bitových čísel.
        /// </summary>
        /// <param name="cislo1"></param>
        /// <param name="cislo2"></param>
        /// <returns></returns>
        public static long Nejvetsi_Spolecny_Delitel(long cislo1, long cislo2)
        {
            try
            {
                // BigInteger.GreatestCommonDivisor always returns a non-negative value and gives 0
                // when both inputs are 0; for 12 and -18 it returns 6.
                BigInteger nsd = BigInteger.GreatestCommonDivisor(cislo1, cislo2);
                // Converts back to long through the decimal string; a GCD of 2^63, possible only
                // when an input is long.MinValue and the other is 0 or long.MinValue, does not fit
                // and long.Parse throws OverflowException.
                return long.Parse(nsd.ToString());
            }
            catch (Exception e)
            {
                ExceptionDispatchInfo.Capture(e).Throw();
                // Never reached, since Throw always throws; it lets the method end this path with
                // a throw, as every path of a value-returning method must.
                throw;
            }
        }

        /// <summary>
        /// Metoda zkracuje daný zlomek a vrací ho zpět jako Tuple.
        /// </summary>
        /// <param name="cislo1"></param>
        /// <param name="cislo2"></param>
        /// <returns></returns>
        public static Tuple<long, long> Kraceni_Zlomku(long cislo1, long cislo2)
        {
            try
            {
                long nsd = Nejvetsi_Spolecny_Delitel(cislo1, cislo2);
                // The GCD is 0 only when both numbers are 0; skipping the division then returns
                // (0, 0) unchanged instead of dividing by zero.
                if (nsd != 0)
                {
                    // Dividing both by the GCD gives lowest terms: (6, 8) has GCD 2 and becomes
                    // (3, 4). The GCD is positive, so signs stay where they were and (3, -6)
                    // becomes (1, -2).
                    cislo1 = cislo1 / nsd;
                    cislo2 = cislo2 / nsd;
                }
                return Tuple.Create(cislo1, cislo2);
            }
            catch (Exception e)
            {
                ExceptionDispatchInfo.Capture(e).Throw();
                throw;
            }
        }

        /// <summary>
        /// Vrácí nejmenší společný násobek dvou 64-bitových celých čísel.
        /// </summary>
        /// <param name="cislo1">První číslo na výpočet.</param>
        /// <param name="cislo2">Druhé číslo na výpočet.</param>
        /// <returns></returns>
        public static long Nejmensi_spolecny_nasobek(long cislo1, long cislo2)
        {
            try
            {
                long nsd = Nejvetsi_Spolecny_Delitel(cislo1, cislo2);
                // The product is formed before the division, so it must fit in a long; for 4 and 6
                // the GCD is 2 and the result 24 / 2 = 12. Two zero inputs make the GCD 0 and the
                // division throws DivideByZeroException.
                return cislo1 * cislo2 / nsd;
            }
            catch (Exception e)
            {
                ExceptionDispatchInfo.Capture(e).Throw();
                throw;
            }
        }

        /// <summary>
        /// Převádí dva zlomky, vyjádřené jako čitatel a jmenovatel, na společného jmenovatele. Zlomky předem zkracuje, vrací je jako zkrácené.
        /// </summary>
        /// <param name="citatel1"></param>
        /// <param name="jmenovatel1"></param>
        /// <param name="citatel2"></param>
        /// <param name="jmenovatel2"></param>
        /// <returns></returns>
        public static Tuple<long, long, long, long> Prevod_na_spolecneho_jmenovatele (long citatel1, long jmenovatel1, long citatel2, long jmenovatel2)
        {
            try
            {
                // Both fractions are reduced first so the common denominator is as small as
                // possible: 2/4 and 2/6 become 1/2 and 1/3.
                Tuple<long, long> kraceni = Kraceni_Zlomku(citatel1, jmenovatel1);
                citatel1 = kraceni.Item1;
                jmenovatel1 = kraceni.Item2;

                Tuple<long, long> kraceni1 = Kraceni_Zlomku(citatel2, jmenovatel2);
                citatel2 = kraceni1.Item1;
                jmenovatel2 = kraceni1.Item2;
                // When the reduced denominators already agree, the reduced fractions are returned
                // without scaling: 2/4 and 3/6 both come back as 1/2.
                if (jmenovatel1 != jmenovatel2)
                {
                    // Scales each fraction to the least common multiple of the denominators: 1/2
                    // and 1/3 give LCM 6, factors 3 and 2, and the result (3, 6, 2, 6).
                    long nsnasobek = Nejmensi_spolecny_nasobek(jmenovatel1, jmenovatel2);
                    citatel1 = citatel1 * (nsnasobek / jmenovatel1);
                    citatel2 = citatel2 * (nsnasobek / jmenovatel2);
                    // A denominator times LCM divided by that denominator is the LCM itself, so
                    // both denominators end up equal; the inner division is exact because the LCM
                    // is a multiple of each.
                    jmenovatel1 = jmenovatel1 * (nsnasobek / jmenovatel1);
                    jmenovatel2 = jmenovatel2 * (nsnasobek / jmenovatel2);

                }
                return Tuple.Create(citatel1, jmenovatel1, citatel2, jmenovatel2);
            }
            catch (Exception e)
            {
                ExceptionDispatchInfo.Capture(e).Throw();
                throw;
            }
        }

        /// <summary>
        /// Sčítá dva zlomky a vrací součet jako řetězec, v jehož první pozici je uvedený činitel.
        /// První pozice je vždy řetězec. Další pozice jsou Int64.
        /// </summary>
        /// <param name="citatel1"></param>
        /// <param name="jmenovatel1"></param>
        /// <param name="citatel2"></param>
        /// <param name="jmenovatel2"></param>
        /// <returns></returns>
        public static Tuple<string, long, long> Secteni_dvou_zlomku (long citatel1, long jmenovatel1, long citatel2,
            long jmenovatel2)
        {
            try
            {
                string soucet = "";
                long vyslednyCitatel = 0;
                long vyslednyJmenovatel = 0;

                // Adds on a common denominator: 1/2 + 1/3 becomes 3/6 + 2/6, giving numerator 5
                // and denominator 6.
                Tuple<long, long, long, long> kraceneZlomky = Prevod_na_spolecneho_jmenovatele(citatel1, jmenovatel1,
                    citatel2, jmenovatel2);
                vyslednyCitatel = kraceneZlomky.Item1 + kraceneZlomky.Item3;
                // The sum is not reduced again, so 1/4 + 1/4 returns 2/4; a caller feeding it back
                // in gets it reduced on the next call, because Prevod_na_spolecneho_jmenovatele
                // reduces its inputs.
                vyslednyJmenovatel = kraceneZlomky.Item2;
                // Equal numerator and denominator is written as "1": 1/2 + 1/2 gives 2/2 and the
                // text "1", while Item2 and Item3 still carry 2 and 2. Every other sum, including
                // ones above 1, is written as numerator/denominator.
                if (vyslednyCitatel == vyslednyJmenovatel)
                {
                    soucet = "1";
                }
                else
                {
                    soucet = vyslednyCitatel + "/" + vyslednyJmenovatel;
                }

                // Item1 is the display text; Item2 and Item3 carry the numeric sum for further
                // arithmetic.
                return Tuple.Create(soucet, vyslednyCitatel, vyslednyJmenovatel);

            }
            catch (Exception e)
            {
                ExceptionDispatchInfo.Capture(e).Throw();
                throw;
            }
                
        }

        /// <summary>
        /// Počítá celkový podíl SVJ jednotek. Vrací jako string Tuple, v první pozici je celkový podíl, v dalších pozicích jsou Int64 čitatel a
        /// jmenovatel.
        /// </summary>
        /// <param name="kteraschuze"></param>
        /// <returns></returns>
        public static Tuple<string, long, long> Celkem_podil_za_SVJ(SVJschuze kteraschuze)
        {
            try
            {
                // Folds every unit share of the meeting into a running fraction, adding one unit
                // per Secteni_dvou_zlomku call.
                BindingListJednotky<Jednotka> jednotky = kteraschuze.Jednotky;
                string celkem_za_SVJ = "";
                long vyslednyCitatel = 0;
                // Starting the denominator at 1 makes 0/1 a valid zero for the first addition;
                // with no units the result is an empty string with 0 and 1.
                long vyslednyJmenovatel = 1;
                foreach (Jednotka jednotka in jednotky)
                {
                    int citatelSVJjednotky = jednotka.PodilnaSVJCitatel;
                    int jmenovatelSVJjednotky = jednotka.PodilnaSVJJmenovatel;
                    // Example: shares 1/4 and 3/4 give 1/4 after the first unit and 4/4, text "1",
                    // after the second.
                    Tuple<string, long, long> soucet = Secteni_dvou_zlomku(vyslednyCitatel, vyslednyJmenovatel, citatelSVJjednotky, jmenovatelSVJjednotky);
                    celkem_za_SVJ = soucet.Item1;
                    vyslednyCitatel = soucet.Item2;
                    vyslednyJmenovatel = soucet.Item3;
                }
                return Tuple.Create(celkem_za_SVJ, vyslednyCitatel, vyslednyJmenovatel);
            }
            catch (Exception e)
            {
                ExceptionDispatchInfo.Capture(e).Throw();
                throw;
            }
           
        }

        /// <summary>
        /// Vrací podíl všech jednotek jednoho vlastníka. Vrací ho jako Tuple, kde první pozice jsou procenta podílu a v dalších dvou Int64 čitatel a jmenovatel.
        /// </summary>
        /// <param name="ucastnik"></param>
        /// <returns></returns>
        public static Tuple<double, long, long> CelkemPodilZastupovanychJednotek(Ucastnik ucastnik)
        {
            try
            {
                ObservableCollection<Jednotka> jednotky = ucastnik.ZastupovaneJednotky;
                double celkem_za_SVJ = 0.00;
                long vyslednyCitatel = 0;
                // Start at 0/1, so a participant with no units returns 0.0 percent with 0 and 1.
                long vyslednyJmenovatel = 1;
                foreach (Jednotka jednotka in jednotky)
                {
                    int citatelSVJjednotky = jednotka.PodilnaSVJCitatel;
                    int jmenovatelSVJjednotky = jednotka.PodilnaSVJJmenovatel;
                    Tuple<string, long, long> soucet = Secteni_dvou_zlomku(vyslednyCitatel, vyslednyJmenovatel,
                        citatelSVJjednotky, jmenovatelSVJjednotky);
                    // Percent of the whole after adding this unit: a running 5/6 gives about
                    // 83.33.
                    celkem_za_SVJ = (double) soucet.Item2 / (double) soucet.Item3 * 100.00d;
                    // Above 101 percent the result becomes NaN and the loop stops; the returned
                    // numerator and denominator are then the total before this unit, since they
                    // are only updated after this check.
                    if (celkem_za_SVJ > 101.00d)
                    {
                        soucet = null;
                        celkem_za_SVJ = Double.NaN;
                        break;
                    }

                    vyslednyCitatel = soucet.Item2;
                    vyslednyJmenovatel = soucet.Item3;
                }

                return Tuple.Create(celkem_za_SVJ, vyslednyCitatel, vyslednyJmenovatel);
            }
            catch (Exception e)
            {
                ExceptionDispatchInfo.Capture(e).Throw();
                throw;
            }


        } 
        #endregion

        #region Práce se soubory XML

        /// <summary>
        ///     Ukládá schůzi do XML souboru.
        /// </summary>
        /// <param name="Schuze"></param>
        /// <param name="otevritSaveDialog"></param>
        public static bool Ulozit_do_souboru(SVJschuze Schuze, SVJschuze SchuzeVyboru, bool otevritSaveDialog = true)
        {
            try
            {
                // Builds the whole file in memory: a UTF-16 declaration and a root Schuze element
                // holding the meeting fields, units with owners, program points, attachments and
                // questions with participants, plus a nested SchuzeVyboru element with the same
                // layout for the committee meeting. DatumKonani is written as dd.MM.yyyy and
                // CasKonani as hh:mm, the forms Nacist_ze_souboru parses back; a participant's
                // units are stored only as IDJednotka values, and enums are written by member
                // name.
                XDocument dokument = new XDocument(
                    new XDeclaration("1.0", "UTF-16", null), new object[]
                    {
                        new XElement("Schuze",
                            new XElement("NazevSVJ", Schuze.NazevSVJ),
                            new XElement("NazevSchuze", Schuze.NazevSchuze), new XElement("DatumKonani", Schuze.DatumKonani.ToString("dd.MM.yyyy")),
                            new XElement("CasKonani", String.Format("{0:hh\\:mm}", Schuze.CasKonani)),
                            new XElement("MistoKonani", Schuze.MistoKonani),
                            new XElement("KodSchuze", Schuze.KodSchuze),
                            new XElement("PerRollam", Schuze.PerRollam),
                            new XElement("NahradniShromazdeni", Schuze.NahradniShromazdeni),
                            new XElement("TextZapisu", Schuze.ZapisSchuze.TextZapisu),
                            new XElement("FormatovanyTextZapisu", Schuze.ZapisSchuze.FormatovanyTextZapisu),
                            new XElement("Predseda", Schuze.Predseda),
                            new XElement("Mistopredseda", Schuze.Mistopredseda),
                            new XElement("Overovatel", Schuze.Overovatel),
                            new XElement("Clenvyboru", Schuze.Clenvyboru),
                            new XElement("Jednotky", Schuze.Jednotky.Select(jednotka => new XElement("Jednotka",
                                new XElement("IDJednotka", jednotka.IDJednotka),
                                new XElement("CisloJednotky", jednotka.CisloJednotky),
                                new XElement("PodilnaSVJCitatel", jednotka.PodilnaSVJCitatel),
                                new XElement("PodilnaSVJJmenovatel", jednotka.PodilnaSVJJmenovatel),
                                new XElement("TypJednotky", jednotka.TypJednotky),
                                new XElement("PodlaziJednotky", jednotka.PodlaziJednotky),
                                new XElement("VlastniciJednotky", jednotka.VlastniciJednotky.Select(vlastnik => new XElement("Vlastnik",
                                    new XElement("Jmeno", vlastnik.Jmeno),
                                    new XElement("Email", vlastnik.Email),
                                    new XElement("Bydliste", vlastnik.Bydliste),
                                    new XElement("PodilnaJednotceCitatel", vlastnik.PodilnaJednotceCitatel),
                                    new XElement("PodilnaJednotceJmenovatel", vlastnik.PodilnaJednotceJmenovatel))))))),
                            new XElement("ProgramSchuze", Schuze.ProgramSchuze.Select(bod => new XElement("BodProgramu",
                                new XElement("IdProgramu", bod.IdProgramu),
                                new XElement("TextProgramu", bod.TextProgramu),
                                new XElement("NazevProgramu", bod.NazevProgramu),
                                new XElement("BodProgramu", bod.BodProgramu)))),
                            new XElement("SeznamPriloh", Schuze.SeznamPriloh.Select(priloha => new XElement("Priloha",
                                new XElement("IdPrilohy", priloha.IdPrilohy),
                                new XElement("NazevPrilohy", priloha.NazevPrilohy)))),
                            new XElement("Otazky", Schuze.Otazky.Select(otazka => new XElement("Otazka",
                                new XElement("TextOtazky", otazka.TextOtazky),
                                new XElement("KodOtazky", otazka.KodOtazky),
                                new XElement("IdBoduProgramu", otazka.IdBoduProgramu),
                                new XElement("JakSchvalit", otazka.JakSchvalit),
                                new XElement("Zacatek", otazka.Zacatek),
                                new XElement("Konec", otazka.Konec),
                                new XElement("Nehlasovano", otazka.Nehlasovano),
                                new XElement("Ucastnici", otazka.Ucastnici.Select(ucastnik => new XElement("Ucastnik",
                                    new XElement("IDUcastnik", ucastnik.IDUcastnik),
                                    new XElement("Jmeno", ucastnik.Jmeno),
                                    new XElement("Email", ucastnik.Email),
                                    new XElement("Bydliste", ucastnik.Bydliste),
                                    new XElement("JakHlasoval", ucastnik.JakHlasoval),
                                    new XElement("ZastupovaneJednotky", ucastnik.ZastupovaneJednotky.Select(jednotka => new XElement("IDJednotka",
                                        jednotka.IDJednotka))))))))),
                        new XElement("SchuzeVyboru",
                            new XElement("NazevSVJ", SchuzeVyboru.NazevSVJ),
                            new XElement("NazevSchuze", SchuzeVyboru.NazevSchuze), new XElement("DatumKonani", SchuzeVyboru.DatumKonani.ToString("dd.MM.yyyy")),
                            new XElement("CasKonani", String.Format("{0:hh\\:mm}", SchuzeVyboru.CasKonani)),
                            new XElement("MistoKonani", SchuzeVyboru.MistoKonani),
                            new XElement("KodSchuze", SchuzeVyboru.KodSchuze),
                            new XElement("PerRollam", SchuzeVyboru.PerRollam),
                            new XElement("NahradniShromazdeni", SchuzeVyboru.NahradniShromazdeni),
                            new XElement("TextZapisu", SchuzeVyboru.ZapisSchuze.TextZapisu),
                            new XElement("FormatovanyTextZapisu", SchuzeVyboru.ZapisSchuze.FormatovanyTextZapisu),
                            new XElement("Predseda", SchuzeVyboru.Predseda),
                            new XElement("Mistopredseda", SchuzeVyboru.Mistopredseda),
                            new XElement("Overovatel", SchuzeVyboru.Overovatel),
                            new XElement("Clenvyboru", SchuzeVyboru.Clenvyboru),
                            new XElement("Jednotky", SchuzeVyboru.Jednotky.Select(jednotka => new XElement("Jednotka",
                                new XElement("IDJednotka", jednotka.IDJednotka),
                                new XElement("CisloJednotky", jednotka.CisloJednotky),
                                new XElement("PodilnaSVJCitatel", jednotka.PodilnaSVJCitatel),
                                new XElement("PodilnaSVJJmenovatel", jednotka.PodilnaSVJJmenovatel),
                                new XElement("TypJednotky", jednotka.TypJednotky),
                                new XElement("PodlaziJednotky", jednotka.PodlaziJednotky),
                                new XElement("VlastniciJednotky", jednotka.VlastniciJednotky.Select(vlastnik => new XElement("Vlastnik",
                                    new XElement("Jmeno", vlastnik.Jmeno),
                                    new XElement("Email", vlastnik.Email),
                                    new XElement("Bydliste", vlastnik.Bydliste),
                                    new XElement("PodilnaJednotceCitatel", vlastnik.PodilnaJednotceCitatel),
                                    new XElement("PodilnaJednotceJmenovatel", vlastnik.PodilnaJednotceJmenovatel))))))),
                            new XElement("ProgramSchuze", SchuzeVyboru.ProgramSchuze.Select(bod => new XElement("BodProgramu",
                                new XElement("IdProgramu", bod.IdProgramu),
                                new XElement("TextProgramu", bod.TextProgramu),
                                new XElement("NazevProgramu", bod.NazevProgramu),
                                new XElement("BodProgramu", bod.BodProgramu)))),
                            new XElement("SeznamPriloh", SchuzeVyboru.SeznamPriloh.Select(priloha => new XElement("Priloha",
                                new XElement("IdPrilohy", priloha.IdPrilohy),
                                new XElement("NazevPrilohy", priloha.NazevPrilohy)))),
                            new XElement("Otazky", SchuzeVyboru.Otazky.Select(otazka => new XElement("Otazka",
                                new XElement("TextOtazky", otazka.TextOtazky),
                                new XElement("KodOtazky", otazka.KodOtazky),
                                new XElement("IdBoduProgramu", otazka.IdBoduProgramu),
                                new XElement("JakSchvalit", otazka.JakSchvalit),
                                new XElement("Zacatek", otazka.Zacatek),
                                new XElement("Konec", otazka.Konec),
                                new XElement("Nehlasovano", otazka.Nehlasovano),
                                new XElement("Ucastnici", otazka.Ucastnici.Select(ucastnik => new XElement("Ucastnik",
                                    new XElement("IDUcastnik", ucastnik.IDUcastnik),
                                    new XElement("Jmeno", ucastnik.Jmeno),
                                    new XElement("Email", ucastnik.Email),
                                    new XElement("Bydliste", ucastnik.Bydliste),
                                    new XElement("JakHlasoval", ucastnik.JakHlasoval),
                                    new XElement("ZastupovaneJednotky", ucastnik.ZastupovaneJednotky.Select(jednotka => new XElement("IDJednotka",
                                        jednotka.IDJednotka)))))))))))
                    }
                );
                // With the dialog the user picks the target and may cancel, which returns false;
                // without it a backup is written into a folder beside the executing assembly.
                if (otevritSaveDialog)
                {
                    return UlozitPresDialog(Schuze, dokument);
                }
                else
                {
                    // Z důvodu zálohy schůze ve složce Schůze -> Záloha
                    // Adresář vždycky existuje - zapisuje se do něj.
                    string startupPath = Path.GetDirectoryName(Assembly.GetExecutingAssembly().Location);
                    // The name is the trimmed NazevSVJ, a space, the current culture's short date
                    // with spaces removed, then " zaloha.xml". Replace("/", "") runs over the
                    // whole path and strips only forward slashes, so neither a slash-separated
                    // date nor the SVJ name can add folder levels; backslashes stay.
                    string nazev = (startupPath + "\\" + "HlasovaniSVJ_Zaloha\\" + Schuze.NazevSVJ.Trim() + " " + Schuze.DatumKonani.ToShortDateString().Replace(" ", "") + " zaloha.xml").Replace("/", "");

                    // CreateDirectory does nothing when the folder already exists, so repeated
                    // backups need no check first.
                    Directory.CreateDirectory(startupPath + "\\" + "HlasovaniSVJ_Zaloha");


                    // Saving under a name that already exists replaces the earlier backup for that
                    // SVJ and date.
                    dokument.Save(nazev);
                    return true;
                }
            }
            catch (Exception e)
            {
                // Errors from building the document or writing the file reach the caller with
                // their original stack trace.
                ExceptionDispatchInfo.Capture(e).Throw();
                throw;
            }
        }

        /// <summary>
        ///     Uloží dokument do souboru vybraného v dialogu; vrací false, když uživatel dialog zruší.
        /// </summary>
        private static bool UlozitPresDialog(SVJschuze Schuze, XDocument dokument)
        {
            // The suggested name follows the same SVJ-name-and-date pattern as the backup but
            // without the suffix; DefaultExt supplies .xml when the user types no extension.
            Microsoft.Win32.SaveFileDialog saveFileDialog = new Microsoft.Win32.SaveFileDialog();

            // Default file name
            saveFileDialog.FileName = (Schuze.NazevSVJ.Trim() + " " + Schuze.DatumKonani.ToShortDateString().Replace(" ", ""))
                .Replace("/", "");
            // Default file extension
            saveFileDialog.DefaultExt = ".xml";

            // Filter files by extension
            saveFileDialog.Filter = "XML dokumenty (.xml)|*.xml";

            // Show save file dialog box
            bool? result = saveFileDialog.ShowDialog();

            // Process save file dialog box results
            if (result == true)
            {
                // Save document
                string filename = saveFileDialog.FileName;
                dokument.Save(filename);
                return true;
            }
            // ShowDialog gives false or null when the dialog is closed without confirming; both
            // end here and nothing is written.
            return false;
        }

        /// <summary>
        ///     Otevře dialog pro výběr XML souboru schůze, načte z něj dokument a vrací název SVJ.
        /// </summary>
        /// <returns>Název SVJ, nebo null, pokud nebyl soubor vybrán.</returns>
        public static string GetNazevSVJ(string cesta, out XDocument dokument)
        {
            // Starts browsing in cesta and lists only .xml files.
            Microsoft.Win32.OpenFileDialog openFileDialog = new Microsoft.Win32.OpenFileDialog
            {
                InitialDirectory = cesta,
                DefaultExt = ".xml",
                Filter = "XML dokumenty (.xml)|*.xml"
            };
            bool? result = openFileDialog.ShowDialog();
            // Anything but a confirmed choice sets the out document to null, which
            // Nacist_ze_souboru turns into a null result.
            if (result != true)
            {
                dokument = null;
                return null;
            }

            // The loaded document goes out to the caller for Nacist_ze_souboru, so the file is
            // parsed once; the name is read from the root Schuze element, and a file lacking
            // Schuze or NazevSVJ makes the next line throw NullReferenceException.
            dokument = XDocument.Load(openFileDialog.FileName);
            return dokument.Element("Schuze").Element("NazevSVJ").Value;

        }

        public static Tuple<SVJschuze, SVJschuze> Nacist_ze_souboru(XDocument dokument, string cesta = "")
        {
            try
            {
                // A null document, as from a cancelled GetNazevSVJ, yields null rather than a
                // pair.
                if (dokument == null)
                {
                    return null;
                }
                // Required elements are read directly and throw when absent. CasKonani falls back
                // to the current time of day; MistoKonani and the four officer names fall back to
                // empty strings. PerRollam must exist but an unparsable value becomes false, while
                // NahradniShromazdeni may be missing entirely thanks to ?. and is then false.
                // TextZapisu is read only when FormatovanyTextZapisu exists; otherwise both texts
                // are empty.
                SVJschuze schuze = new SVJschuze
                {
                    NazevSVJ = dokument.Element("Schuze").Element("NazevSVJ").Value,
                    NazevSchuze = dokument.Element("Schuze").Element("NazevSchuze").Value,
                    DatumKonani =
                        DateTime.ParseExact(dokument.Element("Schuze").Element("DatumKonani").Value, "dd.MM.yyyy",
                            CultureInfo.InvariantCulture),
                    CasKonani = dokument.Element("Schuze").Element("CasKonani") == null
                        ? DateTime.Now.TimeOfDay
                        : TimeSpan.Parse(dokument.Element("Schuze").Element("CasKonani").Value),
                    MistoKonani = dokument.Element("Schuze").Element("MistoKonani") != null
                        ? dokument.Element("Schuze").Element("MistoKonani").Value
                        : string.Empty,
                    KodSchuze = int.Parse(dokument.Element("Schuze").Element("KodSchuze").Value),
                    PerRollam = (bool.TryParse(dokument.Element("Schuze").Element("PerRollam").Value,
                                     out bool perRollam))
                        ? perRollam
                        : false,
                    NahradniShromazdeni = (bool.TryParse(dokument.Element("Schuze").Element("NahradniShromazdeni")
                                                ?.Value,
                                     out bool nahradniShromazdeni))
                        ? nahradniShromazdeni
                        : false,
                    Predseda = dokument.Element("Schuze").Element("Predseda") != null
                        ? dokument.Element("Schuze").Element("Predseda").Value
                        : string.Empty,
                    Mistopredseda = dokument.Element("Schuze").Element("Mistopredseda") != null
                        ? dokument.Element("Schuze").Element("Mistopredseda").Value
                        : string.Empty,
                    Overovatel = dokument.Element("Schuze").Element("Overovatel") != null
                        ? dokument.Element("Schuze").Element("Overovatel").Value
                        : string.Empty,
                    Clenvyboru = dokument.Element("Schuze").Element("Clenvyboru") != null
                        ? dokument.Element("Schuze").Element("Clenvyboru").Value
                        : string.Empty,
                    ZapisSchuze = dokument.Element("Schuze").Element("FormatovanyTextZapisu") == null ? new ZapisSchuze()
                    {
                        TextZapisu = string.Empty,
                        FormatovanyTextZapisu = string.Empty
                    } : new ZapisSchuze()
                    {
                        FormatovanyTextZapisu = dokument.Element("Schuze").Element("FormatovanyTextZapisu").Value
                            .ToString(),
                        TextZapisu = dokument.Element("Schuze").Element("TextZapisu").Value.ToString()
                    }
                };
                // Units are loaded before questions because each participant's unit references are
                // resolved against schuze.Jednotky further down.
                foreach (XElement xJednotka in dokument.Element("Schuze").Element("Jednotky").Elements("Jednotka"))
                {
                    // PodlaziJednotky is optional and becomes empty; every other unit field must
                    // exist and parse, or the whole load fails.
                    Jednotka j = new Jednotka
                    {
                        IDJednotka = Guid.Parse(xJednotka.Element("IDJednotka").Value),
                        CisloJednotky = xJednotka.Element("CisloJednotky").Value,
                        PodilnaSVJCitatel = int.Parse(xJednotka.Element("PodilnaSVJCitatel").Value),
                        PodilnaSVJJmenovatel = int.Parse(xJednotka.Element("PodilnaSVJJmenovatel").Value),
                        TypJednotky = xJednotka.Element("TypJednotky").Value,
                        PodlaziJednotky = xJednotka.Element("PodlaziJednotky") != null ? xJednotka.Element("PodlaziJednotky").Value : string.Empty
                    };
                    foreach (XElement xVlastnik in xJednotka.Element("VlastniciJednotky").Elements("Vlastnik"))
                    {
                        // Email is optional; name, address and the share in the unit are required.
                        Vlastnik v = new Vlastnik
                        {
                            Jmeno = xVlastnik.Element("Jmeno").Value,
                            Bydliste = xVlastnik.Element("Bydliste").Value,
                            Email = xVlastnik.Element("Email") != null ? xVlastnik.Element("Email").Value : string.Empty,
                            PodilnaJednotceCitatel =
                                int.Parse(xVlastnik.Element("PodilnaJednotceCitatel").Value),
                            PodilnaJednotceJmenovatel =
                                int.Parse(xVlastnik.Element("PodilnaJednotceJmenovatel").Value)
                        };
                        j.VlastniciJednotky.Add(v);
                    }

                    schuze.Jednotky.Add(j);
                }

                //Verze XML.SVJ, verze 1.5 a vyšší
                if (dokument.Element("Schuze").Element("ProgramSchuze") != null)
                {
                    // ProgramSchuze is optional as a whole; when present, each point needs
                    // IdProgramu, BodProgramu and TextProgramu, and NazevProgramu defaults to
                    // empty.
                    foreach (XElement xBodProgramu in dokument.Element("Schuze").Element("ProgramSchuze").Elements("BodProgramu").ToList())
                    {
                        BodProgramuSchuze bodPrgramu = new BodProgramuSchuze
                        {
                            IdProgramu = Guid.Parse(xBodProgramu.Element("IdProgramu").Value),
                            BodProgramu = int.Parse(xBodProgramu.Element("BodProgramu").Value),
                            NazevProgramu = xBodProgramu.Element("NazevProgramu") != null ? xBodProgramu.Element("NazevProgramu").Value : string.Empty,
                            TextProgramu = xBodProgramu.Element("TextProgramu").Value
                        };

                        schuze.ProgramSchuze.Add(bodPrgramu);
                    }
                }
                //Verze XML.SVJ, verze 3.0 a vyšší
                if (dokument.Element("Schuze").Element("SeznamPriloh") != null)
                {
                    // SeznamPriloh is optional as a whole; each attachment needs IdPrilohy and
                    // NazevPrilohy, and the ID goes through the Priloha constructor.
                    foreach (XElement xPriloha in dokument.Element("Schuze").Element("SeznamPriloh").Elements("Priloha").ToList())
                    {
                        Priloha priloha = new Priloha(Guid.Parse(xPriloha.Element("IdPrilohy").Value))
                        {
                            NazevPrilohy = xPriloha.Element("NazevPrilohy").Value
                        };

                        schuze.SeznamPriloh.Add(priloha);
                    }
                }


                foreach (XElement xOtazka in dokument.Element("Schuze").Element("Otazky").Elements("Otazka"))
                {
                    // Zacatek and Konec default to DateTime.MinValue and IdBoduProgramu to
                    // Guid.Empty when absent; JakSchvalit is parsed by member name ignoring case
                    // and must name an Otazka.Kvorum value; Nehlasovano defaults to false.
                    Otazka o = new Otazka
                    {
                        TextOtazky = xOtazka.Element("TextOtazky").Value,
                        KodOtazky = int.Parse(xOtazka.Element("KodOtazky").Value),
                        Zacatek = xOtazka.Element("Zacatek") != null ? DateTime.Parse(xOtazka.Element("Zacatek").Value) : DateTime.MinValue,
                        Konec = xOtazka.Element("Konec") != null ? DateTime.Parse(xOtazka.Element("Konec").Value) : DateTime.MinValue,
                        IdBoduProgramu = xOtazka.Element("IdBoduProgramu") != null ? Guid.Parse(xOtazka.Element("IdBoduProgramu").Value) : Guid.Empty,
                        JakSchvalit = (Otazka.Kvorum) Enum.Parse(typeof(Otazka.Kvorum),
                            xOtazka.Element("JakSchvalit").Value, true),
                        Nehlasovano = (bool.TryParse(xOtazka.Element("Nehlasovano")?.Value,
                            out bool nehlasovano))
                            ? nehlasovano
                            : false
                    };
                    // Elements over the Ucastnici sequence yields nothing when that container is
                    // missing, so such a question loads without participants instead of failing.
                    foreach (XElement xUcastnik in xOtazka.Elements("Ucastnici").Elements("Ucastnik"))
                    {
                        // JakHlasoval is parsed by name ignoring case and must name a
                        // Ucastnik.Hlasovani value; Email is optional.
                        Ucastnik ucastnik = new Ucastnik
                        {
                            IDUcastnik = Guid.Parse(xUcastnik.Element("IDUcastnik").Value),
                            Jmeno = xUcastnik.Element("Jmeno").Value,
                            Email = xUcastnik.Element("Email") != null ? xUcastnik.Element("Email").Value : string.Empty,
                            Bydliste = xUcastnik.Element("Bydliste").Value,
                            JakHlasoval =
                                (Ucastnik.Hlasovani) Enum.Parse(typeof(Ucastnik.Hlasovani),
                                    xUcastnik.Element("JakHlasoval").Value, true),
                        };
                        foreach (XElement xZastupovanaJednotka in
                            xUcastnik.Elements("ZastupovaneJednotky").Elements("IDJednotka"))
                        {
                            Guid ZastupovaneID = Guid.Parse(xZastupovanaJednotka.Value);
                            // IDs resolve to the very Jednotka objects held in schuze.Jednotky, so
                            // participants and the meeting share instances; an ID not found is
                            // skipped, and two units with the same ID make SingleOrDefault throw.
                            Jednotka j = schuze.Jednotky.SingleOrDefault(p => p.IDJednotka == ZastupovaneID);
                            if (j != null)
                            {
                                ucastnik.ZastupovaneJednotky.Add(j);
                            }
                        }

                        o.Ucastnici.Add(ucastnik);
                    }

                    schuze.Otazky.Add(o);
                }



                // A file without SchuzeVyboru gets an empty committee meeting that copies only the
                // four officer names from the main meeting.
                if (dokument.Element("Schuze").Element("SchuzeVyboru") == null)
                {
                    return new Tuple<SVJschuze, SVJschuze>(schuze, new SVJschuze
                    {
                        Predseda = schuze.Predseda,
                        Mistopredseda = schuze.Mistopredseda,
                        Clenvyboru = schuze.Clenvyboru,
                        Overovatel = schuze.Overovatel
                    });
                }
                // The committee meeting is read like the main one, except that PerRollam and
                // NahradniShromazdeni are always false whatever the file holds.
                SVJschuze schuzeVyboru = new SVJschuze
                {
                    NazevSVJ = dokument.Element("Schuze").Element("SchuzeVyboru").Element("NazevSVJ").Value,
                    NazevSchuze = dokument.Element("Schuze").Element("SchuzeVyboru").Element("NazevSchuze").Value,
                    DatumKonani =
                        DateTime.ParseExact(dokument.Element("Schuze").Element("SchuzeVyboru").Element("DatumKonani").Value,
                            "dd.MM.yyyy", CultureInfo.InvariantCulture),
                    CasKonani = dokument.Element("Schuze").Element("SchuzeVyboru").Element("CasKonani") == null
                        ? DateTime.Now.TimeOfDay
                        : TimeSpan.Parse(dokument.Element("Schuze").Element("SchuzeVyboru").Element("CasKonani").Value),
                    MistoKonani = dokument.Element("Schuze").Element("SchuzeVyboru").Element("MistoKonani") != null
                        ? dokument.Element("Schuze").Element("SchuzeVyboru").Element("MistoKonani").Value
                        : string.Empty,
                    KodSchuze = int.Parse(dokument.Element("Schuze").Element("SchuzeVyboru").Element("KodSchuze").Value),
                    PerRollam = false,
                    NahradniShromazdeni = false,
                    Predseda = dokument.Element("Schuze").Element("SchuzeVyboru").Element("Predseda") != null ? dokument.Element("Schuze").Element("SchuzeVyboru").Element("Predseda").Value : string.Empty,
                    Mistopredseda = dokument.Element("Schuze").Element("SchuzeVyboru").Element("Mistopredseda") != null ? dokument.Element("Schuze").Element("SchuzeVyboru").Element("Mistopredseda").Value : string.Empty, 
                    Overovatel = dokument.Element("Schuze").Element("SchuzeVyboru").Element("Overovatel") != null ? dokument.Element("Schuze").Element("SchuzeVyboru").Element("Overovatel").Value : string.Empty, 
                    Clenvyboru = dokument.Element("Schuze").Element("SchuzeVyboru").Element("Clenvyboru") != null ? dokument.Element("Schuze").Element("SchuzeVyboru").Element("Clenvyboru").Value : string.Empty, 
                    ZapisSchuze = dokument.Element("Schuze").Element("SchuzeVyboru").Element("FormatovanyTextZapisu") == null ? new ZapisSchuze()
                    {
                        TextZapisu = string.Empty,
                        FormatovanyTextZapisu = string.Empty
                    } : new ZapisSchuze()
                    {
                        FormatovanyTextZapisu = dokument.Element("Schuze").Element("SchuzeVyboru").Element("FormatovanyTextZapisu").Value
                            .ToString(),
                        TextZapisu = dokument.Element("Schuze").Element("SchuzeVyboru").Element("TextZapisu").Value.ToString()
                    }
                };
                // Committee units form their own list, so committee participants link only to
                // these objects, never to the main meeting's units.
                foreach (XElement xJednotka in dokument.Element("Schuze").Element("SchuzeVyboru").Element("Jednotky").Elements("Jednotka"))
                {
                    Jednotka j = new Jednotka
                    {
                        IDJednotka = Guid.Parse(xJednotka.Element("IDJednotka").Value),
                        CisloJednotky = xJednotka.Element("CisloJednotky").Value,
                        PodilnaSVJCitatel = int.Parse(xJednotka.Element("PodilnaSVJCitatel").Value),
                        PodilnaSVJJmenovatel = int.Parse(xJednotka.Element("PodilnaSVJJmenovatel").Value),
                        TypJednotky = xJednotka.Element("TypJednotky").Value,
                        PodlaziJednotky = xJednotka.Element("PodlaziJednotky") != null ? xJednotka.Element("PodlaziJednotky").Value : string.Empty
                    };
                    foreach (XElement xVlastnik in xJednotka.Element("VlastniciJednotky").Elements("Vlastnik"))
                    {
                        Vlastnik v = new Vlastnik
                        {
                            Jmeno = xVlastnik.Element("Jmeno").Value,
                            Bydliste = xVlastnik.Element("Bydliste").Value,
                            Email = xVlastnik.Element("Email") != null ? xVlastnik.Element("Email").Value : string.Empty,
                            PodilnaJednotceCitatel =
                                int.Parse(xVlastnik.Element("PodilnaJednotceCitatel").Value),
                            PodilnaJednotceJmenovatel =
                                int.Parse(xVlastnik.Element("PodilnaJednotceJmenovatel").Value)
                        };
                        j.VlastniciJednotky.Add(v);
                    }

                    schuzeVyboru.Jednotky.Add(j);
                }
                //Verze XML.SVJ, verze 1.5 a vyšší
                if (dokument.Element("Schuze").Element("SchuzeVyboru").Element("ProgramSchuze") != null)
                {
                    foreach (XElement xBodProgramu in dokument.Element("Schuze").Element("SchuzeVyboru").Element("ProgramSchuze").Elements("BodProgramu").ToList())
                    {
                        BodProgramuSchuze bodPrgramu = new BodProgramuSchuze
                        {
                            IdProgramu = Guid.Parse(xBodProgramu.Element("IdProgramu").Value),
                            NazevProgramu = xBodProgramu.Element("NazevProgramu") != null ? xBodProgramu.Element("NazevProgramu").Value : string.Empty,
                            TextProgramu = xBodProgramu.Element("TextProgramu").Value,
                            BodProgramu = int.Parse(xBodProgramu.Element("BodProgramu").Value)
                        };

                        schuzeVyboru.ProgramSchuze.Add(bodPrgramu);
                    }
                }
                if (dokument.Element("Schuze").Element("SchuzeVyboru").Element("SeznamPriloh") != null)
                {
                    foreach (XElement xPriloha in dokument.Element("Schuze").Element("SchuzeVyboru").Element("SeznamPriloh").Elements("Priloha").ToList())
                    {
                        Priloha priloha = new Priloha(Guid.Parse(xPriloha.Element("IdPrilohy").Value))
                        {
                            NazevPrilohy = xPriloha.Element("NazevPrilohy").Value
                        };

                        schuzeVyboru.SeznamPriloh.Add(priloha);
                    }

                }
                foreach (XElement xOtazka in dokument.Element("Schuze").Element("SchuzeVyboru").Element("Otazky").Elements("Otazka"))
                {
                    Otazka o = new Otazka
                    {
                        TextOtazky = xOtazka.Element("TextOtazky").Value,
                        KodOtazky = int.Parse(xOtazka.Element("KodOtazky").Value),
                        Zacatek = xOtazka.Element("Zacatek") != null ? DateTime.Parse(xOtazka.Element("Zacatek").Value) : DateTime.MinValue,
                        Konec = xOtazka.Element("Konec") != null ? DateTime.Parse(xOtazka.Element("Konec").Value) : DateTime.MinValue,
                        IdBoduProgramu = xOtazka.Element("IdBoduProgramu") != null ? Guid.Parse(xOtazka.Element("IdBoduProgramu").Value) : Guid.Empty,
                        JakSchvalit = (Otazka.Kvorum)Enum.Parse(typeof(Otazka.Kvorum), xOtazka.Element("JakSchvalit").Value, true),
                        Nehlasovano = (bool.TryParse(xOtazka.Element("Nehlasovano")?.Value,
                            out bool nehlasovano))
                            ? nehlasovano
                            : false
                    };
                    foreach (XElement xUcastnik in xOtazka.Elements("Ucastnici").Elements("Ucastnik"))
                    {
                        Ucastnik ucastnik = new Ucastnik
                        {
                            IDUcastnik = Guid.Parse(xUcastnik.Element("IDUcastnik").Value),
                            Jmeno = xUcastnik.Element("Jmeno").Value,
                            Email = xUcastnik.Element("Email") != null ? xUcastnik.Element("Email").Value : string.Empty,
                            Bydliste = xUcastnik.Element("Bydliste").Value,
                            JakHlasoval = (Ucastnik.Hlasovani)Enum.Parse(typeof(Ucastnik.Hlasovani), xUcastnik.Element("JakHlasoval").Value, true),
                        };
                        foreach (XElement xZastupovanaJednotka in xUcastnik.Elements("ZastupovaneJednotky").Elements("IDJednotka"))
                        {
                            Guid ZastupovaneID = Guid.Parse(xZastupovanaJednotka.Value);
                            // Lookups use schuzeVyboru.Jednotky; an ID listed only among the main
                            // meeting's units is dropped here.
                            Jednotka j = schuzeVyboru.Jednotky.SingleOrDefault(p => p.IDJednotka == ZastupovaneID);
                            if (j != null)
                            {
                                ucastnik.ZastupovaneJednotky.Add(j);
                            }
                        }

                        o.Ucastnici.Add(ucastnik);
                    }

                    schuzeVyboru.Otazky.Add(o);
                }
                // Item1 is always the main meeting and Item2 the committee meeting.
                return new Tuple<SVJschuze, SVJschuze>(schuze, schuzeVyboru);
            }
            catch (Exception e)
            {
                ExceptionDispatchInfo.Capture(e).Throw();
                throw;
            }
        }


        #endregion


        #region Výpočetní funkce
        /// <summary>
        ///     Nastavuje, jestli schůze je usnášeníschopná, jestli je hlasování usnesení schváleno atd. Procentuální výpočty
        ///     hlasování.
        ///     VERZE 2.1.1 navíc Zdrželi se hlasování
        /// </summary>
        /// <param name="kteraotazka">vstupní otázka z <see cref="Otazka" /></param>
        public static void UsnasenischopnostHlasovaniProcenta(Otazka kteraotazka)
        {
            try
            {
                // Computes one question's attendance and vote results and writes them into its U_
                // and H_ properties; OdkazNaSchuzi must be set, as the total unit count and the
                // NahradniShromazdeni rule come from it.
                ObservableCollection<Ucastnik> ucastnici = kteraotazka.Ucastnici;
                long jmenovatelPodiluPritomnych = 1;
                long citatelPodiluPritomnych = 0;

                // The total counts units of OdkazNaSchuzi, not of the question, so the question
                // must belong to that meeting for the absent count to mean anything.
                int SVJjednotekCelkem = OdkazNaSchuzi.Jednotky.Count();
                // The present count adds up every participant's unit list, so a unit listed under
                // two participants counts twice.
                int SVJjednotekPritomno =
                    ucastnici.Select(polozka => polozka.ZastupovaneJednotky.Count()).Sum();

                double Celkem_provzorcek = 0.00d; // Celkový %. Slouží k Double zkontrolování
                double Hasovalo_pro = 0.00d;
                double Hasovalo_proti = 0.00d;
                double Hasovalo_zdrzel = 0.00d;

                //Tady schránky pro počitadla jednotek hlasování
                int PocetJednotekHlasovaloPro = 0;
                int PocetJednotekHlasovaloProti = 0;
                int PocetJednotekHlasovaloZdrzel = 0;

                foreach (Ucastnik ucastnikX in ucastnici)
                {
                    if (ucastnikX.ZastupovaneJednotky.Count() != 0) // ochrana protí vystoupení, které nemá zastoupené žádné jednotky.
                    {
                        double Ucastnik_hlasovani_pro = 0;
                        double Ucastnik_hlasovani_proti = 0;
                        double Ucastnik_hlasovani_zdrzel = 0;
                        double Ucastnik_SVJ_dohromady = 0; //Reset počitadla. Součet podílu všech zastupovaných jednotek vystupujícího.
                        // Each unit's share is used twice: as a rounded percentage added to the
                        // participant's total, which feeds the vote sums, and as an exact fraction
                        // added to the present share, which feeds attendance. Example: 1/3 gives
                        // 100 × 0.333333 = 33.3333 percent.
                        foreach (Jednotka jednotka in ucastnikX.ZastupovaneJednotky)
                        {
                            double Ucastnik_SVJ_dohromady_procenta =
                                100d * Math.Round((double) jednotka.PodilnaSVJCitatel / jednotka.PodilnaSVJJmenovatel,
                                    6); //V procentech.
                            // Percent values are summed as doubles, so totals can drift from the
                            // exact fraction by the six-decimal rounding of each unit share.
                            Ucastnik_SVJ_dohromady += Ucastnik_SVJ_dohromady_procenta;

                            //Papírový vzorec - tupý algoritmus sečti všechno
                            Tuple<string, long, long> SVJ_dohromady_soucet = Secteni_dvou_zlomku(citatelPodiluPritomnych,
                            jmenovatelPodiluPritomnych, jednotka.PodilnaSVJCitatel,
                            jednotka.PodilnaSVJJmenovatel);
                            //nevadný string
                            citatelPodiluPritomnych = SVJ_dohromady_soucet.Item2;
                            jmenovatelPodiluPritomnych = SVJ_dohromady_soucet.Item3;
                        }

                        // The whole participant total goes into one bucket; the counters grow once
                        // per participant, not per unit. A JakHlasoval value other than Pro, Proti
                        // and ZdrzelSe still counts as present but adds to no vote sum.
                        if (ucastnikX.JakHlasoval == Ucastnik.Hlasovani.Pro)
                        {
                            Ucastnik_hlasovani_pro += Ucastnik_SVJ_dohromady;
                            PocetJednotekHlasovaloPro++;
                        }

                        if (ucastnikX.JakHlasoval == Ucastnik.Hlasovani.Proti)
                        {
                            Ucastnik_hlasovani_proti += Ucastnik_SVJ_dohromady;
                            PocetJednotekHlasovaloProti++;
                        }

                        if (ucastnikX.JakHlasoval == Ucastnik.Hlasovani.ZdrzelSe)
                        {
                            Ucastnik_hlasovani_zdrzel += Ucastnik_SVJ_dohromady;
                            PocetJednotekHlasovaloZdrzel++;
                        }

                        // The per-participant values start at 0 and at most one of them is set, so
                        // these lines add just this participant's share to the matching total.
                        Hasovalo_pro += Ucastnik_hlasovani_pro; //pro
                        Hasovalo_proti += Ucastnik_hlasovani_proti; //proti
                        Hasovalo_zdrzel += Ucastnik_hlasovani_zdrzel; //Zdrželi se
                    }
                }


                // Vzorec by se takto neměl počítat, samozřejmě            
                Celkem_provzorcek = Hasovalo_pro + Hasovalo_proti + Hasovalo_zdrzel; 
                // Present percentage from the exact fraction, rounding the ratio to four decimals
                // and then the percent to two: 5/6 gives 0.8333 and 83.33.
                double procentaSVJ =
                    Math.Round(100 * Math.Round(((double)citatelPodiluPritomnych / jmenovatelPodiluPritomnych), 4), 2); //Procenta SVJ jednotky
                // Counts of units, not shares; the share figures follow below.
                kteraotazka.U_pritomno = SVJjednotekPritomno;
                kteraotazka.U_nepritomno = SVJjednotekCelkem - SVJjednotekPritomno;

                kteraotazka.U_pritomnoProcent = Math.Round(procentaSVJ, 2);
                // Absent percent is the complement of the rounded present percent, so the two add
                // to 100.
                kteraotazka.U_nepritomnoProcent = Math.Round(100.00d - procentaSVJ, 2);

                // Share of the present: 50 percent pro of the whole with 83.33 present gives 50 /
                // 83.33 × 100 = 60.0. With nobody present procentaSVJ is 0 and these divisions
                // give NaN or infinity, which later steps overwrite in part.
                kteraotazka.H_proZpritomnych = Math.Round(Hasovalo_pro / procentaSVJ * 100.00d, 2);
                kteraotazka.H_proZeVsech = Math.Round(Hasovalo_pro, 2);

                kteraotazka.H_protiZpritomnych = Math.Round((Hasovalo_proti / procentaSVJ) * 100.00d, 2);
                kteraotazka.H_protiZeVsech = Math.Round(Hasovalo_proti, 2);

                kteraotazka.H_zdrzelZpritomnych = Math.Round((Hasovalo_zdrzel / procentaSVJ) * 100.00d, 2);
                kteraotazka.H_zdrzelZeVsech = Math.Round(Hasovalo_zdrzel, 2);

                // Quorate at 40 percent or more for a NahradniShromazdeni meeting, otherwise only
                // above 50 percent, so exactly 50.00 is not quorate in the normal case.
                kteraotazka.U_usnasenischopna = OdkazNaSchuzi.NahradniShromazdeni
                    ? procentaSVJ >= 40.00d
                    : procentaSVJ > 50.00d;

                // Starts as not approved; only the quorum checks at the end can set it to true.
                kteraotazka.U_schvaleno = false; //Implicitně nastavuje, že otázka je neschválena

                // -- Doladovací algoritmy

                // 1. Pokud nikdo nechybí, pak může hlasovat 100%
                if (kteraotazka.U_nepritomno == 0)
                {
                    // With an absent count of zero the present share is forced to exactly 100,
                    // removing rounding drift; with no votes against or abstaining, pro is also
                    // set to 100 on both bases.
                    kteraotazka.U_pritomnoProcent = Math.Round((100.00d), 2);
                    kteraotazka.U_nepritomnoProcent = 0.00d;
                    if (PocetJednotekHlasovaloProti + PocetJednotekHlasovaloZdrzel == 0)
                    {
                        kteraotazka.H_proZpritomnych = 100.00d;
                        kteraotazka.H_proZeVsech = 100.00d;
                    }
                }

                // 1.a) v případě, že nikdo nehlasuje proti, pak je %hlasování ZA rovno 100%

                if (PocetJednotekHlasovaloProti + PocetJednotekHlasovaloZdrzel == 0)
                {
                    // With nobody against or abstaining, pro of the present becomes 100, or 0 when
                    // nobody voted pro either, which also replaces the NaN a question with no
                    // participants leaves.
                    kteraotazka.H_proZpritomnych = 100.00d;
                    if (PocetJednotekHlasovaloPro == 0)
                    {
                        kteraotazka.H_proZpritomnych = 0.00d;
                    }
                }
                
                // When the three sums do not reach 100 of the whole and someone voted pro or
                // against, the remainder, absent shares included, is written into H_zdrzelZeVsech:
                // pro 50 and against 30 leave 20. The exact double comparison sends a total like
                // 99.9999 from rounded shares down this path too.
                if (Celkem_provzorcek != 100.00d)
                {
                    if (Hasovalo_pro > 0.00d || Hasovalo_proti > 0.00d)
                    {
                        kteraotazka.H_zdrzelZeVsech = Math.Round(100.00d - Celkem_provzorcek, 2);
                    }
                }

                //Pokud se hlasovalo Zdrželi se, je důležité se vypořádat s výpočty
                if (PocetJednotekHlasovaloZdrzel > 0)
                {//Když se hlasovalo "zdrželi se" tak je potřeba znova přepočítat, jelikož implicitně Zdrželi se je až jako poslední v pořadí zobrazení
                    // With any abstention both abstain figures become 100 minus pro and against,
                    // overriding the values computed above, so the three shown values add to 100
                    // on each base.
                    kteraotazka.H_zdrzelZpritomnych = Math.Round(100.00d - (kteraotazka.H_proZpritomnych + kteraotazka.H_protiZpritomnych),2);
                   
                    kteraotazka.H_zdrzelZeVsech = Math.Round(100.00d - (kteraotazka.H_proZeVsech + kteraotazka.H_protiZeVsech), 2);
                }
                
                if (PocetJednotekHlasovaloZdrzel == 0 && PocetJednotekHlasovaloProti > 0 && kteraotazka.U_nepritomno == 0.00d)
                {//Algoritmus pro lepší zobrazení tomoho, jak se hlasovalo - x% se hlasovalo proti. A když se hlasovalo proti, musím dopočítat
                    // With no abstention, some votes against and nobody absent, against of the
                    // present is set to the complement of pro.
                    kteraotazka.H_protiZpritomnych = Math.Round(100.00d - kteraotazka.H_proZpritomnych, 2);
                }
                if (PocetJednotekHlasovaloPro + PocetJednotekHlasovaloZdrzel == 0 && PocetJednotekHlasovaloProti != 0)
                {
                    // Only votes against: against of the present is 100.
                    kteraotazka.H_protiZpritomnych = 100.00d;
                }

                //Odstranění chyby - dělení nulou - nesmí se parsovat znak "NaN"
                if (Double.IsNaN(kteraotazka.H_zdrzelZpritomnych))
                {
                    // These two replacements run after every other adjustment, so a NaN left in
                    // either figure ends as 0.
                    kteraotazka.H_zdrzelZpritomnych = 0;
                }
                if (Double.IsNaN(kteraotazka.H_protiZpritomnych))
                {
                    kteraotazka.H_protiZpritomnych = 0;
                }

                // :2.1.1 ZÁVĚREČNÝ KVÓRA VÝPOČET
                if (kteraotazka.U_usnasenischopna)
                {
                    // Approval needs a quorate meeting and a pro share over the threshold of the
                    // chosen Kvorum: the Pul variants require strictly more than 50, the others at
                    // least 60, 66.66, 75 or 80, compared with the present-based share for
                    // Pritomnych and the whole-based share for Vsech. A two-thirds vote rounded to
                    // 66.67 passes the 66.66 bar.
                    if (kteraotazka.JakSchvalit == Otazka.Kvorum.PulPritomnych && kteraotazka.H_proZpritomnych > 50)
                    {
                        kteraotazka.U_schvaleno = true;
                    }

                    if (kteraotazka.JakSchvalit == Otazka.Kvorum.PulVsech && kteraotazka.H_proZeVsech > 50)
                    {
                        kteraotazka.U_schvaleno = true;
                    }

                    if (kteraotazka.JakSchvalit == Otazka.Kvorum.TriPetinyPritomnych && kteraotazka.H_proZpritomnych >= 60)
                    {
                        kteraotazka.U_schvaleno = true;
                    }

                    if (kteraotazka.JakSchvalit == Otazka.Kvorum.TriPetinyVsech && kteraotazka.H_proZeVsech >= 60)
                    {
                        kteraotazka.U_schvaleno = true;
                    }

                    if (kteraotazka.JakSchvalit == Otazka.Kvorum.DveTretinyPritomnych && kteraotazka.H_proZpritomnych >= 66.66)
                    {
                        kteraotazka.U_schvaleno = true;
                    }

                    if (kteraotazka.JakSchvalit == Otazka.Kvorum.DveTretinyVsech && kteraotazka.H_proZeVsech >= 66.66)
                    {
                        kteraotazka.U_schvaleno = true;
                    }

                    if (kteraotazka.JakSchvalit == Otazka.Kvorum.TriCtvrtePritomnych && kteraotazka.H_proZpritomnych >= 75)
                    {
                        kteraotazka.U_schvaleno = true;
                    }
                    if (kteraotazka.JakSchvalit == Otazka.Kvorum.TriCtvrteVsech && kteraotazka.H_proZeVsech >= 75)
                    {
                        kteraotazka.U_schvaleno = true;
                    }

                    if (kteraotazka.JakSchvalit == Otazka.Kvorum.CtyriPetinyPritomnych && kteraotazka.H_proZpritomnych >= 80)
                    {
                        kteraotazka.U_schvaleno = true;
                    }
                    if (kteraotazka.JakSchvalit == Otazka.Kvorum.CtyriPetinyVsech && kteraotazka.H_proZeVsech >= 80)
                    {
                        kteraotazka.U_schvaleno = true;
                    }

                    // Vsichni compares the whole-based pro share exactly with 100.00, as set above
                    // when nobody is absent and nobody voted against or abstained; a rounded 99.99
                    // fails.
                    if (kteraotazka.JakSchvalit == Otazka.Kvorum.Vsichni && kteraotazka.H_proZeVsech == 100.00d)
                    {
                        kteraotazka.U_schvaleno = true;
                    }
                }
            }
            catch (Exception e)
            {
                ExceptionDispatchInfo.Capture(e).Throw();
            }
        }

        public static void UsnasenischopnostHlasovaniProcentaProVsechnyOtazky()
        {
            try
            {
                // Runs on every assignment of OdkazNaSchuzi; with no meeting there is nothing to
                // compute.
                if (OdkazNaSchuzi == null)
                {
                    return;
                }
                foreach (Otazka otazka in OdkazNaSchuzi.Otazky)
                {
                    // Each question is computed against the same meeting, and an exception in one
                    // stops the loop for the remaining questions.
                    UsnasenischopnostHlasovaniProcenta(otazka);
                }

            }
            catch (Exception e)
            {
                ExceptionDispatchInfo.Capture(e).Throw();
            }
        } 
        #endregion
        #region Metody datového typu ENUM

        /// <summary>
        ///     Používá se v zobrazování v <see cref="ListBox" /> a v <see cref="ComboBox" />.
        /// </summary>
        /// <param name="value"></param>
        /// <returns></returns>
        public static string GetEnumDescription(Enum value)
        {
            try
            {
                // Looks up the member named by ToString; a value matching no single member, such
                // as an undefined number or combined flags, finds none, and the plain text of the
                // value is returned.
                MemberInfo clen = value.GetType().GetMember(value.ToString()).FirstOrDefault();

                string popis = clen?.GetCustomAttribute<DescriptionAttribute>()?.Description;

                // Without a DescriptionAttribute the member name is used, so every value yields
                // some text.
                return popis ?? value.ToString();
            }
            catch (Exception e)
            {
                ExceptionDispatchInfo.Capture(e).Throw();
                throw;
            }
        }

        /// <summary>
        ///     Metoda vrací navrácení enumu z InnerTextu.
        /// </summary>
        /// <typeparam name="T">Specifikuje, v jakém datovém typu se metoda používá</typeparam>
        /// <param name="description">Popis. String</param>
        /// <returns>Datový typ</returns>
        public static T GetEnumValueFromDescription<T>(string description)
        {
            try
            {
                var type = typeof(T);
                // GetFields returns the public fields of T; for an enum these are its members plus
                // the value__ field, which has no description and is passed over.
                foreach (MemberInfo field in type.GetFields())
                {
                    var attribute = (DescriptionAttribute[]) field.GetCustomAttributes(typeof(DescriptionAttribute),
                        false);
                    // Only the first DescriptionAttribute is compared, with exact case-sensitive
                    // equality, and the first matching member wins.
                    if (attribute.Length > 0 && attribute[0].Description == description)
                    {
                        // Enum.Parse turns the field name back into the value, so T must be an
                        // enum type here.
                        return (T) Enum.Parse(type, field.Name);
                    }
                }

                // No match raises a plain Exception, which the catch below rethrows to the caller.
                throw new Exception("Enum nenalezen.");
            }
            catch (Exception e)
            {
                ExceptionDispatchInfo.Capture(e).Throw();
                throw;
            }
        }

        #endregion

        #region Vyhledávání vnitřních vizuálních prvků.
        /// <summary>
        /// Pomocná vyhledávací funkce <see cref="DependencyObject"/>. <para>
        /// https://stackoverflow.com/questions/636383/wpf-control-named-tablecontrol-was-not-found-path-tabcontrol-resources-sourc/637100#637100</para>
        /// </summary>
        /// <typeparam name="T">Typ hledaného DependencyObject</typeparam>
        /// <param name="parent">Rodičovský prvek, přes který se bude procházet strom prvků</param>
        /// <param name="childName">Název hledaného prvku</param>
        /// <returns>DependencyObject</returns>
        public static T FindChild<T>(DependencyObject parent, string childName) where T : DependencyObject
        {
            try
            {
                // Depth-first search of the visual tree below parent, returning the first match in
                // child order, or null.
                if (parent == null) { return null; }
                T foundChild = null;

                int childrenCount = VisualTreeHelper.GetChildrenCount(parent);
                for (int i = 0; i < childrenCount; i++)
                {
                    var child = VisualTreeHelper.GetChild(parent, i);
                    // If the child is not of the request type, go further down
                    if (!(child is T))
                    {
                        // Children of another type are searched recursively and a non-null result
                        // ends the loop, so a deep match in an earlier child beats a direct match
                        // in a later child.
                        foundChild = FindChild<T>(child, childName);
                        if (foundChild != null) break;
                    }
                    else if (!string.IsNullOrEmpty(childName))
                    {
                        // A T without the wanted Name, or one that is not a FrameworkElement and
                        // so has no Name, is not accepted but its subtree is still searched.
                        if (!(child is FrameworkElement frameworkElement) || frameworkElement.Name != childName)
                        {
                            // If the child's name is set for search, go further down
                            foundChild = FindChild<T>(child, childName);
                            if (foundChild != null) break;
                            continue;
                        }

                        // if the child's name is of the request name
                        foundChild = (T)child;
                        break;
                    }
                    else
                    {
                        // child element found.
                        foundChild = (T)child;
                        break;
                    }
                }

                // Null when nothing matched, including when parent has no visual children.
                return foundChild;
            }
            catch (Exception e)
            {
                ExceptionDispatchInfo.Capture(e).Throw();
                throw;
            }
        }

        /// <summary>
        /// Hledá rodičovský element k danému DependencyObject až do té doby, než najde nejvyšší element typu <see cref="T"/>;
        /// V případě, že nenalezne žádný element, vratí null.
        /// </summary>
        /// <typeparam name="T"></typeparam>
        /// <param name="child"></param>
        /// <returns></returns>
        public static T FindParent<T>(DependencyObject child) where T : DependencyObject
        {
            try
            {
                //get parent item
                var parentObject = VisualTreeHelper.GetParent(child);

                //we've reached the end of the tree
                if (parentObject == null) return null;

                //check if the parent matches the type we're looking for
                var parent = parentObject as T;
                // Returns the nearest ancestor of type T; the starting object itself is never
                // tested.
                if (parent != null)
                {
                    return parent;
                }
                // Each call moves one level up until a T is found or the root is passed, where
                // GetParent gives null.
                return FindParent<T>(parentObject);

            }
            catch (Exception e)
            {
                ExceptionDispatchInfo.Capture(e).Throw();
                throw;
            }
        }

        #endregion

        #region Pomocné funkce

        /// <summary>
        /// Přečte a převede Word dokument typu "docx" na FlowDocument, který lze zobrazit ve WPF dokumentu. Funguje jenom pro dokumenty uložené jako docx.
        /// </summary>
        /// <param name="cesta"></param>
        /// <returns></returns>
        public static FlowDocument PrevodWordNaFlowDocument(string cesta)
        {
            Package packageFile = null;
            try
            {
                // Opens the docx read-only as a package; the file must be an Open Packaging
                // container with a /word/document.xml part, otherwise Open or GetPart throws.
                packageFile = Package.Open(cesta, FileMode.Open, FileAccess.Read);
                Uri uri = new Uri("/word/document.xml", UriKind.Relative);

                // The main WordprocessingML namespace is needed because every element name in that
                // part is qualified with it.
                XElement el = XElement.Load(new StreamReader(packageFile.GetPart(uri).GetStream()));
                XNamespace xnamespace = "http://schemas.openxmlformats.org/wordprocessingml/2006/main";
                // Descendants finds every w:p, including paragraphs inside tables, and each
                // becomes one Paragraph of the result in document order.
                var paragraphs = el.Descendants(xnamespace + "p").Select(p => p);
                FlowDocument wordFlowDocument = new FlowDocument();
                foreach (var paragraph in paragraphs)
                {
                    var paragrafPr = paragraph.Descendants(xnamespace + "pPr").Select(s => s);

                    //Formátování pro text - Velikost písma a font.
                    var font = paragrafPr.Descendants(xnamespace + "rFonts").Select(f => f.FirstAttribute).FirstOrDefault();
                    var fontSize = paragrafPr.Descendants(xnamespace + "sz").Select(s => s.FirstAttribute).FirstOrDefault();

                    Paragraph p = new Paragraph();
                    // paragraph.Value joins all text under the paragraph into one Run, so bold,
                    // italics and other per-run formatting are lost and the whole paragraph shares
                    // one font.
                    Run r = new Run(paragraph.Value);

                    if (font != null)
                    {
                        FontFamilyConverter fontConverter = new FontFamilyConverter();
                        // The attribute value is turned into a FontFamily by the WPF
                        // FontFamilyConverter, as a font family name.
                        r.FontFamily = (FontFamily)fontConverter.ConvertFrom(font.Value);
                    }

                    if (fontSize != null)
                    {
                        // The sz value is in half-points; the WPF font size is in 1/96 inch.
                        // Double.Parse uses the current culture.
                        r.FontSize = Double.Parse(fontSize.Value) / 2 * 96 / 72;
                    }

                    p.Inlines.Add(r);
                    wordFlowDocument.Blocks.Add(p);
                }
                // The package is closed on both the success and the failure path so the file is
                // not left open.
                packageFile.Close();

                return wordFlowDocument;
            }
            catch (Exception e)
            {
                packageFile?.Close();
                ExceptionDispatchInfo.Capture(e).Throw();
                throw;
            }
        } 

        #endregion

    }
}
