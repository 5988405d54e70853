/*
 * Averages the values that are not above the mean by more than the mean absolute deviation; empty
 * input gives NaN. For {1,2,3,10}, the mean is 4 and the mean deviation is 3, so 10 is dropped and
 * the result is 2.
 */
using System;
using System.Linq;
using System.Collections.Generic;

namespace App
{
	public static class ICollectionExtentions
	{
		public static Double normalizedMean(this ICollection<Double> self)
		{
			if (self.Count == 0) return Double.NaN;

			var deviationsArray = self.deviations().ToArray();
			var meanDeviation = deviationsArray.Sum(t => Math.Abs(t.Item2)) / self.Count;

			return deviationsArray
				.Where(t => t.Item2 > 0 || Math.Abs(t.Item2) <= meanDeviation)
				.Average(t => t.Item1);
		}

		public static IEnumerable<Tuple<Double, Double>> deviations(this ICollection<Double> self)
		{
			if (self.Count == 0) yield break;

			var avg = self.Average();
			// Each pair is (value, mean minus value), so a positive deviation means the value is
			// below the mean.
			foreach (var d in self) yield return Tuple.Create(d, avg - d);
		}
	}
}
