namespace KnihovnaDatovychTridHlasovaniSVJ
{
    /// <summary>
    /// Zápis ze schůze: prostý text a formátovaný text editoru.
    /// </summary>
    public class ZapisSchuze
    {
        public string TextZapisu { get; set; } = string.Empty;

        public string FormatovanyTextZapisu { get; set; } = string.Empty;
    }
}
