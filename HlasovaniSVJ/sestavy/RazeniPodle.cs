/*
 * Declares a two-value enum whose members get the default underlying values, JmenVlastniku 0 and
 * CiselJednotek 1.
 */
using System.Data.SqlClient;

namespace HlasovaniSVJ.sestavy
{
    public enum RazeniPodle
    {
        JmenVlastniku,
        CiselJednotek
    }
}
