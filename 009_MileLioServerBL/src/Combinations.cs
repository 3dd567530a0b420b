/*
 * Lazily enumerates every k-sized pick from a list as a new array for each pick. It keeps an index
 * array that advances like an odometer over the positions of the list.
 */
using System.Collections;
using System.Collections.Generic;

namespace MileLio.Server.BL
{
    /// <summary>
    /// Every way of taking k items of the list (no repeats, order kept), in lexicographic order of
    /// their positions.
    /// </summary>
    internal class Combinations<T> : IEnumerable<T[]>
    {
        private readonly IList<T> items;
        private readonly int k;

        public Combinations(IList<T> items, int k)
        {
            this.items = items;
            this.k = k;
        }

        public IEnumerator<T[]> GetEnumerator()
        {
            // A k outside 0..Count yields nothing. A k of 0 yields exactly one empty array before
            // the loop stops.
            if (k < 0 || k > items.Count) yield break;
            int[] idx = new int[k];
            for (int i = 0; i < k; i++) idx[i] = i;
            while (true)
            {
                // Each pick is a new array, so callers may keep earlier results while enumeration
                // goes on.
                T[] comb = new T[k];
                for (int i = 0; i < k; i++) comb[i] = items[idx[i]];
                yield return comb;
                int j = k - 1;
                while (j >= 0 && idx[j] == items.Count - k + j) j--;
                if (j < 0) yield break;
                idx[j]++;
                for (int i = j + 1; i < k; i++) idx[i] = idx[i - 1] + 1;
            }
        }

        IEnumerator IEnumerable.GetEnumerator()
        {
            return GetEnumerator();
        }
    }
}
