/*
 * Extends the inherited Otazka type with four settable auto-properties: three strings and one int.
 */
namespace HlasovaniSVJ.sestavy
{
    public class SQLotazky : KnihovnaDatovychTridHlasovaniSVJ.Otazka
    {
        public string KvorumDescription {  get; set; }
        public int BodProgramu { get; set; }
        public string NazevProgramu { get; set; }
        public string TextProgramu { get; set; }
    }
}
