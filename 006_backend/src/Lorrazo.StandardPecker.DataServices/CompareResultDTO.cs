/*
 * Carries a comparison outcome as two string sets, so duplicate entries collapse into one.
 */
using System.Collections.Generic;

namespace Lorrazo.StandardPecker.DataServices
{
    public class CompareResultDTO
    {
        public HashSet<string> Tags { get; set; }

        public HashSet<string> Explain { get; set; }
    }
}
