using System;
using System.Linq;

namespace calravia.common.utils
{
    /// <summary>Compares dotted version strings part by part as numbers; missing parts count as 0.</summary>
    public static class VersionsHelper
    {
        public enum PrecisionRequired { Full }

        public enum CheckResult { Lower, Equal, Higher }

        /// <summary>How v1 stands to v2, e.g. "0.9.5" against "1" is Lower.</summary>
        public static CheckResult CompareVersions(string v1, string v2, PrecisionRequired precision)
        {
            int[] a = Parts(v1), b = Parts(v2);
            for (int i = 0; i < Math.Max(a.Length, b.Length); i++)
            {
                int x = i < a.Length ? a[i] : 0, y = i < b.Length ? b[i] : 0;
                if (x != y)
                    return x < y ? CheckResult.Lower : CheckResult.Higher;
            }
            return CheckResult.Equal;
        }

        private static int[] Parts(string v)
        {
            return v.Split('.').Select(p => int.Parse(p.Trim())).ToArray();
        }
    }
}
