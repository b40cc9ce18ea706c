/*
 * Collection helpers: fixed-size chunking, maximum by projected key, lazy cloning, first-per-key
 * distinct and an in-place quickselect for the nth smallest element and the median. Partition,
 * NthOrderStatistic and Swap all work on the same IList. They reorder it while narrowing the
 * start–end window until the pivot lands on the requested index.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Ralrolio.Core.Infraestructure.Utils.ResourceProviders;

namespace Ralrolio.Core.Infraestructure.Utils
{
    public static class ListExtensions
    {
        /// <summary>
        /// Chunks are copies made by GetRange: 250 items with nSize 100 give 100, 100 and 50. An
        /// empty source gives no chunks, but an nSize of zero or less returns one chunk that is the
        /// source list itself.
        /// </summary>
        public static List<List<T>> SplitList<T>(this List<T> source, int nSize = 100)
        {
            var list = new List<List<T>>();

            if (nSize <= 0)
            {
                list.Add(source);
            }
            else
            {
                for (var i = 0; i < source.Count; i += nSize)
                {
                    list.Add(source.GetRange(i, Math.Min(nSize, source.Count - i)));
                }
            }

            return list;
        }

        public static TSource MaxBy<TSource, TKey>(this IEnumerable<TSource> source, Func<TSource, TKey> selector)
        {
            return source.MaxBy(selector, Comparer<TKey>.Default);
        }

        public static TSource MaxBy<TSource, TKey>(this IEnumerable<TSource> source, Func<TSource, TKey> selector, IComparer<TKey> comparer)
        {
            if (source == null)
            {
                throw new ArgumentNullException(ResourceProviderFactory.TranslateLabel("Source"));
            }

            if (selector == null)
            {
                throw new ArgumentNullException(ResourceProviderFactory.TranslateLabel("Selector"));
            }

            if (comparer == null)
            {
                throw new ArgumentNullException(ResourceProviderFactory.TranslateLabel("Comparer"));
            }

            // An empty source returns default(TSource). Only a strictly greater key replaces the
            // maximum, so on a tie the first element wins.
            using (var sourceIterator = source.GetEnumerator())
            {
                if (!sourceIterator.MoveNext())
                {
                    return default;
                }

                var max = sourceIterator.Current;
                var maxKey = selector(max);

                while (sourceIterator.MoveNext())
                {
                    var candidate = sourceIterator.Current;
                    var candidateProjected = selector(candidate);
                    if (comparer.Compare(candidateProjected, maxKey) > 0)
                    {
                        max = candidate;
                        maxKey = candidateProjected;
                    }
                }

                return max;
            }
        }

        public static IEnumerable<T> Clone<T>(this IEnumerable<T> listToClone) where T : ICloneable
        {
            // Deferred: every enumeration of the result calls Clone again and yields fresh copies.
            return listToClone.Select(item => (T)item.Clone());
        }

        /// <summary>
        /// Lazy; keeps the first element per key under the key type's default equality.
        /// </summary>
        public static IEnumerable<TSource> DistinctBy<TSource, TKey>(this IEnumerable<TSource> source, Func<TSource, TKey> keySelector)
        {
            var seenKeys = new HashSet<TKey>();

            foreach (var element in source)
            {
                if (seenKeys.Add(keySelector(element)))
                {
                    yield return element;
                }
            }
        }

        /// <summary>
        /// Lomuto partition of list[start..end] around the last element, after an optional random
        /// pivot swap. Items comparing less or equal end up left of the returned index: [3,1,2]
        /// becomes [1,2,3] and returns 1.
        /// </summary>
        static int Partition<T>(
                                                        this IList<T> list,
                                                        int start,
                                                        int end,
                                                        Random rnd = null)
            where T : IComparable<T>
        {
            if (rnd != null)
            {
                list.Swap(end, rnd.Next(start, end + 1));
            }

            var pivot = list[end];
            var lastLow = start - 1;
            for (var i = start; i < end; i++)
            {
                if (list[i].CompareTo(pivot) <= 0)
                {
                    list.Swap(i, ++lastLow);
                }
            }

            list.Swap(end, ++lastLow);
            return lastLow;
        }

        public static T NthOrderStatistic<T>(
                                                        this IList<T> list,
                                                        int n,
                                                        Random rnd = null)
            where T : IComparable<T>
        {
            return list.NthOrderStatistic(n, 0, list.Count - 1, rnd);
        }

        private static T NthOrderStatistic<T>(
                                                        this IList<T> list,
                                                        int n,
                                                        int start,
                                                        int end,
                                                        Random rnd)
            where T : IComparable<T>
        {
            // Each partition fixes one element at its sorted place, and the loop continues only on
            // the side holding n. So n must be a zero-based index within the list, and the list is
            // left reordered.
            while (true)
            {
                var pivotIndex = list.Partition(start, end, rnd);
                if (pivotIndex == n)
                {
                    return list[pivotIndex];
                }

                if (n < pivotIndex)
                {
                    end = pivotIndex - 1;
                }
                else
                {
                    start = pivotIndex + 1;
                }
            }
        }

        public static void Swap<T>(this IList<T> list, int i, int j)
        {
            if (i == j)
            {
                return;
            }

            var temp = list[i];
            list[i] = list[j];
            list[j] = temp;
        }

        /// <summary>
        /// Lower median: 4 items give (4-1)/2 = 1, the second smallest. The caller's list is
        /// reordered in place.
        /// </summary>
        public static T Median<T>(
                                                        this IList<T> list)
            where T : IComparable<T> =>
            list.NthOrderStatistic((list.Count - 1) / 2);

        public static decimal Median<T>(
                                                        this IEnumerable<T> sequence,
                                                        Func<T, decimal> getValue)
        {
            // Projects into a new list first, so the source sequence is not reordered.
            var list = sequence.Select(getValue).ToList();
            var mid = (list.Count - 1) / 2;
            return list.NthOrderStatistic(mid);
        }

        public static string ToMultilineString<T>(this IList<T> items)
        {
            return string.Join(Environment.NewLine, items.Select(x => x.Safe()));
        }
    }
}
