using System.Collections.Generic;
using KnihovnaDatovychTridHlasovaniSVJ;

namespace HlasovaniSVJ
{
    /// <summary>
    /// Bod programu s usneseními, která k němu patří (strom programu na záložce Hlasování).
    /// </summary>
    public class ProgramSchuzeVcetneUsneseni
    {
        public string TextProgramu { get; set; }
        public string NazevProgramu { get; set; }
        public int BodProgramu { get; set; }
        public List<Otazka> otazky { get; set; }
    }
}
