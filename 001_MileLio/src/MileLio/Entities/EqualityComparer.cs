/*
 * Compares two values as byte arrays, returning true for the same reference (including both null)
 * or for byte arrays of equal length and content.
 */
#pragma warning disable 1591

namespace MileLio.Entities
{
    public static class EqualityComparer
    {
        /// <summary>
        /// Comparador de Binarys por byte
        /// </summary>
        /// <param name="binaryValue1"></param>
        /// <param name="binaryValue2"></param>
        /// <returns></returns>
        public static bool BinaryEquals(object binaryValue1, object binaryValue2) 
        {
            // Same reference, or both null, counts as equal without inspecting contents.
            if (ReferenceEquals(binaryValue1, binaryValue2))
            {
                return true;
            }

            if (binaryValue1 is byte[] && binaryValue2 is byte[])
            {
                var binary1 = binaryValue1 as byte[];
                var binary2 = binaryValue2 as byte[];

                // Different lengths can never match, so the byte loop is skipped.
                if (binary1.Length != binary2.Length) return false;

                //Verificamos cada uno de los Bytes
                for (int byteLocation = 0; byteLocation < binary1.Length; byteLocation++)
                {
                    if (binary1[byteLocation] != binary2[byteLocation]) return false;
                }

                return true;
            }

            // Any non-array or mixed input is treated as unequal.
            return false;
        }

    }
}
