/*
 * String helpers for comparison, number checks, cutting to a length, rotation, Base64 and JSON
 * conversion. JSON without explicit settings uses defaultJsonSerializerSettings from
 * ObjectExtensions.
 */
using System;
using System.Text;
using System.Text.RegularExpressions;
using Encoding = System.Text.Encoding;
using static App.ObjectExtensions;
using static Newtonsoft.Json.JsonConvert;
using JsonSettings = Newtonsoft.Json.JsonSerializerSettings;
using util = System.Convert;
using static System.StringComparison;

namespace App {
    public static class StringExtensions {

        /// <summary>
        /// Two nulls count as equal and null against any string is false; otherwise the compare
        /// ignores case under the current culture.
        /// </summary>
        public static bool equalsIgnoreCase (this string self, string target) => self == target || self != null && self.Equals(target, System.StringComparison.CurrentCultureIgnoreCase);

        public static bool isNullOrWhiteSpace (this string self) => string.IsNullOrWhiteSpace(self);

        public static bool isNullOrEmpty (this string self) => string.IsNullOrEmpty(self);

        /// <summary>
        /// A count above the length returns the whole string; a negative count makes Substring
        /// throw.
        /// </summary>
        public static string clamp (this string self, int count) => self.Substring(0, Math.Min(count, self.Length));

        public static bool isNumber (this string self) => decimal.TryParse(self, out decimal result);

        public static bool isInt32 (this string self) => int.TryParse(self, out int result);

        public static bool isDouble (this string self) => double.TryParse(self, out double result);

        /// <summary>
        /// "abcde" rotated by 2 gives "cdeab"; the count wraps by the length, so 7 acts as 2, and
        /// an empty string throws on the division by zero.
        /// </summary>
        public static string leftRotate (this string self, int count) {
            var idx = count % self.Length;
            return self.Remove(0, idx) + self.Substring(0, idx);
        }

        /// <summary>
        /// Turns a right rotation into a left one: "abcde" by 2 becomes leftRotate by 3, giving
        /// "deabc".
        /// </summary>
        public static string rightRotate (this string self, int count) => leftRotate(self, (self.Length - (count = count % self.Length)));

        /// <summary>
        /// Null or blank text yields a new T from its parameterless constructor instead of a parse.
        /// </summary>
        public static T deserializeJson<T> (this string self) => isNullOrWhiteSpace(self) ? Activator.CreateInstance<T>() : DeserializeObject<T>(self, defaultJsonSerializerSettings);

        public static T deserializeJson<T> (this string self, JsonSettings settings) => isNullOrWhiteSpace(self) ? Activator.CreateInstance<T>() : DeserializeObject<T>(self, settings);

        public static string toBase64 (this string self) => util.ToBase64String(Encoding.UTF8.GetBytes(self));

        public static string fromBase64 (this string self) => Encoding.UTF8.GetString(util.FromBase64String(self));

        /// <summary>
        /// A null string, a limit of 0 or less, or text no longer than the limit comes back
        /// unchanged.
        /// </summary>
        public static string clip (this string self, int limit = 32) => 0 < limit && limit < self?.Length ? self.Substring(0, limit) : self;

        /// <summary>
        /// Adds "..." only when it cut, so "abcdef".ellipsis(3) is "abc..." and "abc".ellipsis(3)
        /// is "abc".
        /// </summary>
        public static string ellipsis (this string self, int limit = 32) => 0 < limit && limit < self?.Length ? self.Substring(0, limit) + "..." : self;

        public static string removeWhiteSpaces (this string self) => Regex.Replace(self, @"\s+", "");

        /// <summary>
        /// Narrows each char to its low byte, decodes those bytes with the encoding and checks that
        /// the result matches. ASCII text passes with UTF-8, while "é" becomes the lone byte 0xE9,
        /// which UTF-8 does not decode back to "é", so it fails.
        /// </summary>
        public static bool equalsEncoding (this string self, Encoding encoding) {
            if (self == null)
                return false;

            char[] chars = self.ToCharArray();
            var bytes = new byte[chars.Length];

            for (var i = 0; i < chars.Length; i++) {
                bytes[i] = (byte)chars[i];
            }

            return string.Equals(encoding.GetString(bytes, 0, bytes.Length), self, StringComparison.InvariantCulture);
        }
    }
}
