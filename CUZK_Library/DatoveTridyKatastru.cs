/*
 * Holds the data types for cadastral reports, districts, municipalities, municipality parts, units
 * and their owners, plus a mapping from the web service's report status to a local status enum.
 * Every property setter here is internal protected, so only code in this assembly or a derived
 * type can fill the objects. The extension method at the end turns a service ReportStavType into
 * StavSestavy, which carries Czech display labels for showing a report's state.
 */
using System;
using System.Collections.Generic;

namespace CUZK_Library
{
    public class DatoveTridyKatastru
    {
        /// <summary>
        /// One report's metadata as returned by the service; seznamJednotek has no initializer and
        /// stays null until something assigns it.
        /// </summary>
        public class SestavaKatastr
        {
            public string idSestavy { get; internal protected set; }
            public string nazevSestavy { get; internal protected set; }
            /// <summary>
            /// Stays DateTime default (0001-01-01) when a caller leaves it unset or assigns
            /// default.
            /// </summary>
            public DateTime datumPozadavku { get; internal protected set; }
            public string formatSestavy { get; internal protected set; }
            public StavSestavy stavSestavy { get; internal protected set; }
            /// <summary>
            /// Unsigned, so a unit count can never be negative; zero is the natural value when
            /// nothing is set.
            /// </summary>
            public uint pocetJednotek { get; internal protected set; }
            public List<JednotkaKatastr> seznamJednotek { get; internal protected set; }
        }

        public class OkresKatastr
        {
            public string NazevOkresu { get; internal protected set; }
            public string KodOkresu { get; internal protected set; }
        }

        /// <summary>
        /// Links to its district by KodOkresu only, with no reference to an OkresKatastr object, so
        /// matching is by code string.
        /// </summary>
        public class ObecKatastr
        {
            public string KodObce { get; internal protected set; }
            public string NazevObce { get; internal protected set; }
            public string KodOkresu { get; internal protected set; }
            /// <summary>
            /// No initializer, so the list is null until assigned.
            /// </summary>
            public List<CastObceKatastr> SeznamCastiObci { get; internal protected set; }
        }

        /// <summary>
        /// Copies the parent municipality and district codes and names next to its own, so one
        /// entry can be read without an ObecKatastr or OkresKatastr lookup.
        /// </summary>
        public class CastObceKatastr
        {
            public string NazevCastiObce { get; internal protected set; }
            public string KodCastiObce { get; internal protected set; }
            public string KodObce { get; internal protected set; }
            public string NazevObce { get; internal protected set; }
            public string KodOkresu { get; internal protected set; }
            public string NazevOkresu { get; internal protected set; }
        }

        public class JednotkaKatastr
        {
            public string CisloJednotky { get; internal protected set; }
            public string CisloPopisne { get; internal protected set; }
            public string ZpusobVyuziti { get; internal protected set; }
            public string TypJednotky { get; internal protected set; }       /*Typ jednotky. 1 - byt, 2 - ost. nebyt. prostor, 3 - garáž, 4 - rodinný dům, 5 - garáž na parcele, (*.tejd)*/
            /// <summary>
            /// The share is stored as two strings rather than a number, so callers must parse both
            /// before computing; "1" over "4" means one quarter.
            /// </summary>
            public string PodilCitatel { get; internal protected set; }
            public string PodilJmenovatel { get; internal protected set; } /*Citatel a jmenovatel zlomku, který vyjadřuje vlastnický podíl na společných částech domu nebo pozemku*/
            /// <summary>
            /// Null until assigned; several entries mean the unit has co-owners, each with its own
            /// share fields in VlastnikKatastr.
            /// </summary>
            public List<VlastnikKatastr> SeznamSpoluvlastniku { get; internal protected set; }
        }

        public class SubjektVlastnik
        {
            /// <summary>
            /// A plain public field, unlike the other members, so any caller can set it directly.
            /// </summary>
            public string TypOsoby;
            /// <summary>
            /// Groups owners under one person type held in TypOsoby; the list is null until
            /// assigned.
            /// </summary>
            public List<VlastnikKatastr> ListVlastniku { get; internal protected set; }
        }

        public class VlastnikKatastr
        {
            public string Jmeno { get; internal protected set; }
            public string Prijmeni { get; internal protected set; }
            public string TitulPred { get; internal protected set; }
            public string TitulZa { get; internal protected set; }
            public string NazevUlice { get; internal protected set; }
            public string CisloDomovni { get; internal protected set; }                  /*Adresa vlastníka, ulice, číslo popisné, částka obce, město, popř městský obvod, poštovní směrovací číslo*/
            /// <summary>
            /// Kept apart from CisloDomovni above, so a maintainer must not merge the two when
            /// filling an address.
            /// </summary>
            public string CisloPopisne { get; internal protected set; }
            public string NazevCastObce { get; internal protected set; }
            public string NazevObce { get; internal protected set; }
            public string NazevMestskaCast { get; internal protected set; }
            public string NazevMestskyObvod { get; internal protected set; }
            public string Psc { get; internal protected set; }
            public string DodaciPosta { get; internal protected set; }
            public string PodilCitatel { get; internal protected set; }                  /*Citatel a jmenovatel zlomku, který vyjadřuje vlastnický podíl na společných částech domu nebo pozemku*/
            public string PodilJmenovatel { get; internal protected set; }
            public string RodneCislo1 { get; internal protected set; }                   /*Rodné číslo vlastníka - 1. část a 2. část pro ohraničení a zachování 10místného RČ, ve formátu textová hodnota*/
            public string RodneCislo2 { get; internal protected set; }
        }

        /// <summary>
        /// Values are fixed at 0 to 8, and each Description gives the Czech label shown for that
        /// state.
        /// </summary>
        [System.ComponentModel.TypeConverter(typeof(EnumDescriptionTypeConverter))]
        public enum StavSestavy
        {
            [System.ComponentModel.Description("Čeká se")]
            Ceka = 0,
            [System.ComponentModel.Description("Vytváří se")]
            VytvariSe = 1,
            [System.ComponentModel.Description("Podepisuje se")]
            PodepisujeSe = 2,
            [System.ComponentModel.Description("Zpracováno")]
            Zpracovano = 3,
            [System.ComponentModel.Description("Chyba při vytváření")]
            ChybaPriVytvareni = 4,
            [System.ComponentModel.Description("Chyba při zpracování")]
            ChybaPriZpracovani = 5,
            [System.ComponentModel.Description("Zaúčtováno")]
            Zauctovano = 6,
            [System.ComponentModel.Description("Zrušeno")]
            Zruseno = 7,
            /// <summary>
            /// Fallback state for any service status the mapping below does not list.
            /// </summary>
            [System.ComponentModel.Description("Nepřiřazeno")]
            Neprirazeno = 8
        }
    }

    internal static class StavSestavyExtension
    {
        /// <summary>
        /// Maps each listed service status one to one onto the local enum, for example zpracován to
        /// Zpracovano. The default branch catches any other value, including an integer cast to the
        /// enum, and returns Neprirazeno instead of throwing, so callers always get a defined
        /// state.
        /// </summary>
        internal static DatoveTridyKatastru.StavSestavy PrevestStavSestavy(this SestavyReference.ReportStavType stav)
        {
            switch (stav)
            {
                case SestavyReference.ReportStavType.čeká:
                    return DatoveTridyKatastru.StavSestavy.Ceka;
                case SestavyReference.ReportStavType.vytváříse:
                    return DatoveTridyKatastru.StavSestavy.VytvariSe;
                case SestavyReference.ReportStavType.podepisujese:
                    return DatoveTridyKatastru.StavSestavy.PodepisujeSe;
                case SestavyReference.ReportStavType.zpracován:
                    return DatoveTridyKatastru.StavSestavy.Zpracovano;
                case SestavyReference.ReportStavType.chybapřivytváření:
                    return DatoveTridyKatastru.StavSestavy.ChybaPriVytvareni;
                case SestavyReference.ReportStavType.chybapřizpracování:
                    return DatoveTridyKatastru.StavSestavy.ChybaPriZpracovani;
                case SestavyReference.ReportStavType.zaúčtován:
                    return DatoveTridyKatastru.StavSestavy.Zauctovano;
                case SestavyReference.ReportStavType.zrušen:
                    return DatoveTridyKatastru.StavSestavy.Zruseno;
                default:
                    return DatoveTridyKatastru.StavSestavy.Neprirazeno;
            }
        }
    }
}
