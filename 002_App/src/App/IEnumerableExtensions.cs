/*
 * LINQ-style helpers for building sets, running side effects, chunking by size and materializing
 * chunks.
 */
using System;
using System.Linq;
using System.Collections.Generic;

namespace App
{
	public static class IEnumerableExtensions
	{
		public static HashSet<T> toHashSet<T>(
				this IEnumerable<T> source,
				IEqualityComparer<T> comparer = null) => new HashSet<T>(source, comparer);

		/// <summary>
		/// Runs the action over every item at once and returns the same source.
		/// </summary>
		public static IEnumerable<T> forEach<T>(this IEnumerable<T> source, Action<T> action)
		{
			foreach (var item in source) action(item);
			return source;
		}

		/// <summary>
		/// Groups by index / chunkSize, so 5 items at size 2 give [0,1], [2,3] and [4]; a chunkSize
		/// of 0 throws DivideByZeroException when enumerated.
		/// </summary>
		public static IEnumerable<IEnumerable<T>> chunk<T>(
			this IEnumerable<T> source, int chunkSize) => source
			.Select((p, i) => new { Value = p, Index = i }).GroupBy(p => p.Index / chunkSize)
			.Select(p => p.Select(v => v.Value));

		public static List<List<T>> toList<T>(
			this IEnumerable<IEnumerable<T>> source) => source
				.Select(p => p.ToList()).ToList();
	}
}
