/*
 * Looks up and steps through the values of an enum type T, converting through a boxed int, so T's
 * values must be int-backed. Next and Prev cache the type's values, sorted ascending, in a static
 * dictionary. Because the class is generic, each closed EnumEx<T> has its own dictionary, which
 * holds a single entry.
 */
using System;
using System.Collections.Generic;
using System.Linq;

namespace App
{
    public static class EnumEx<T> where T : struct
    {
        private static Dictionary<Type, int[]> Enumdic = new Dictionary<Type, int[]>();

        /// <summary>
        /// Compares names one by one through equalsIgnoreCase and returns default(T) when none
        /// matches.
        /// </summary>
        public static T GetEnum(string name)
        {
            var values = Enum.GetValues(typeof(T)).Cast<int>().ToArray();
            var itemNames = Enum.GetNames(typeof(T));

            for (int i = 0; i < itemNames.Length; i++)
            {
                if (itemNames[i].equalsIgnoreCase(name))
                {
                    return (T)(object)values[i];
                }
            }
            return default(T);
        }

        /// <summary>
        /// Enum.TryParse ignores case and also accepts numeric text; a failed parse gives
        /// default(T).
        /// </summary>
        public static T GetValue(string valueString)
        {
            if (Enum.TryParse(valueString, true, out T result))
            {
                return result;
            }
            else
            {
                return default(T);
            }
        }
        public static string GetName(object value)
        {
            return Enum.GetName(typeof(T), value);
        }
        /// <summary>
        /// Returns the smallest value above current and wraps to the lowest. For values 0, 1 and 5,
        /// Next(5) gives 0, and Prev(0) likewise wraps to 5. Duplicate values are skipped because
        /// the comparison is strict.
        /// </summary>
        public static T Next(T current)
        {
            Type type = typeof(T);
            if (Enumdic.TryGetValue(type, out var array) == false)
            {
                array = Enum.GetValues(typeof(T)).Cast<int>().OrderBy(i => i).ToArray();
                Enumdic.Add(type, array);
            }

            int cv = (int)(object)current;

            for (int i = 0; i < array.Length; i++)
            {
                if (cv < array[i])
                    return (T)(object)array[i];
            }
            return (T)(object)array[0];
        }
        public static T Prev(T current)
        {
            Type type = typeof(T);
            if (Enumdic.TryGetValue(type, out var array) == false)
            {
                array = Enum.GetValues(typeof(T)).Cast<int>().OrderBy(i => i).ToArray();
                Enumdic.Add(type, array);
            }

            int cv = (int)(object)current;

            for (int i = array.Length - 1; 0 <= i; i--)
            {
                if (array[i] < cv)
                    return (T)(object)array[i];
            }
            return (T)(object)array[array.Length - 1];
        }
    }
}
