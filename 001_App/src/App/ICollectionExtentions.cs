/*
 * Computes a mean that drops values lying far above the average. For example, with {1, 2, 3, 10}
 * the average is 4, the deviations are 3, 2, 1 and -6, and the mean absolute deviation is 3. The
 * value 10 is dropped because |-6| > 3, giving a result of 2.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;

namespace App
{
    public static class ICollectionExtentions
    {
        public static double normalizedMean(this ICollection<double> self)
        {
            if (self.Count == 0)
            {
                return double.NaN;
            }
            var deviations = self.deviations().ToArray();
            var meanDeviation = deviations.Sum(t => Math.Abs(t.Item2)) / self.Count;
            return deviations.Where(t => t.Item2 > 0 || Math.Abs(t.Item2) <= meanDeviation).Average(t => t.Item1);
        }

        /// <summary>
        /// Each tuple holds the value and the average minus that value, so values below the average
        /// get positive deviations.
        /// </summary>
        public static IEnumerable<Tuple<double, double>> deviations(this ICollection<double> self)
        {
            if (self.Count == 0)
            {
                yield break;
            }
            var avg = self.Average();
            foreach (var d in self)
            {
                yield return Tuple.Create(d, avg - d);
            }
        }
    }
}
