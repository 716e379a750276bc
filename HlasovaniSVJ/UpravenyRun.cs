/*
 * A Run that also holds a list of other Run objects.
 */
using System.Collections.Generic;
using System.Windows.Documents;

namespace HlasovaniSVJ
{
    class UpravenyRun : Run
    {
        public List<Run> SeznamPuvodnichRadku = new List<Run>();
    }
}
