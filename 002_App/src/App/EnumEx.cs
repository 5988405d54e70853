/*
 * Looks up enum values of T by name or text, falling back to default(T). The underlying type must
 * be Int32, because values are cast through Int32. Next and Prev step through the values in
 * ascending numeric order and wrap at both ends. They share a sorted array cached per type.
 */
using System;
using System.Linq;
using System.Collections.Generic;

namespace App
{
	public static class EnumEx<T> where T : struct
	{
		public static T GetEnum(String name)
		{
			// Names and values are paired by index, so a case-insensitive name match returns the
			// value at the same position.
			var values = (Enum.GetValues(typeof(T)).Cast<Int32>()).ToArray();
			var names = Enum.GetNames(typeof(T));
			for (var i = 0 ; i < names.Length ; ++i)
			{
				if (names[i].equalsIgnoreCase(name))
				{
					return (T)(Object)values[i];
				}
			}
			return default(T);
		}

		public static T GetValue(String valueString)
		{
			// Ignores case and, through Enum.TryParse, also accepts numeric text.
			return Enum.TryParse(valueString, true, out T result) ? result : default(T);
		}

		public static String GetName(Object value)
		{
			return Enum.GetName(typeof(T), value);
		}

		/// <summary>
		/// Filled by the first Next or Prev call.
		/// </summary>
		private static Dictionary<Type, Int32[]> Enumdic = new Dictionary<Type, Int32[]>();
		public static T Next(T current)
		{
			System.Type type = typeof(T);
			if (!Enumdic.TryGetValue(type, out Int32[] array))
			{
				array = Enum.GetValues(typeof(T)).Cast<Int32>().OrderBy(i => i).ToArray();
				Enumdic.Add(type, array);
			}

			var value = (Int32)(Object)current;
			for (var i = 0 ; i < array.Length ; ++i)
			{
				// With values 0, 1 and 2, Next(2) finds nothing larger and wraps to 0; likewise
				// Prev(0) wraps to 2.
				if (value < array[i])
				{
					return (T)(Object)array[i];
				}
			}

			return (T)(Object)array[0];
		}

		public static T Prev(T current)
		{
			System.Type type = typeof(T);
			if (!Enumdic.TryGetValue(type, out Int32[] array))
			{
				array = Enum.GetValues(typeof(T)).Cast<Int32>().OrderBy(i => i).ToArray();
				Enumdic.Add(type, array);
			}

			var value = (Int32)(Object)current;
			for (var i = array.Length - 1 ; i >= 0 ; --i)
			{
				if (array[i] < value)
				{
					return (T)(Object)array[i];
				}
			}

			return (T)(Object)array[array.Length - 1];
		}
    }
}
