/*
 * LINQ-style helpers for building sets, running side effects and splitting sequences into
 * fixed-size batches.
 */
using System;
using System.Collections.Generic;
using System.Linq;

namespace App
{
    public static class IEnumerableExtensions
    {
        public static HashSet<T> toHashSet<T>(this IEnumerable<T> source, IEqualityComparer<T> comparer = null) 
        {
            return new HashSet<T>(source, comparer);
        }
        /// <summary>
        /// Runs action eagerly over source and returns the same sequence, so a lazy source is
        /// enumerated again by later callers.
        /// </summary>
        public static IEnumerable<T> forEach<T>(this IEnumerable<T> source, Action<T> action) 
        {
            foreach (var element in source) action(element);
            return source;
        }
        /// <summary>
        /// Groups items by index / chunkSize. For example, five items with size 2 give [0,1],
        /// [2,3], [4]. GroupBy buffers the whole source first.
        /// </summary>
        public static IEnumerable<IEnumerable<T>> chunk<T>(this IEnumerable<T> source, int chunkSize)
        {
            return source.Select((p, i) => new { Index = i, Value = p })
                .GroupBy(p => p.Index / chunkSize)
                .Select(p => p.Select(v => v.Value));
        }
        public static List<List<T>> toList<T>(this IEnumerable<IEnumerable<T>> source)
        {
            return source.Select(p => p.ToList()).ToList();
        }
    }
}
