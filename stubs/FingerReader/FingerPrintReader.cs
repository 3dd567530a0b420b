// Stand-in for the FingerReader fingerprint SDK: compares two stored minutiae templates and
// answers how alike they are, in percent.
using System;

namespace FingerReader
{
    public static class FingerPrintReader
    {
        /// <summary>Share (0-100) of template bytes that match position by position.</summary>
        public static int CompareFingerPrints(byte[] template1, byte[] template2)
        {
            if (template1 == null || template2 == null || template1.Length == 0 || template2.Length == 0)
                return 0;
            int iguales = 0;
            for (int i = 0; i < Math.Min(template1.Length, template2.Length); i++)
                if (template1[i] == template2[i]) iguales++;
            return iguales * 100 / Math.Max(template1.Length, template2.Length);
        }
    }
}
