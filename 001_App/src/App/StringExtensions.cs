/*
 * Adds string extension methods for comparison, numeric checks, cutting to a length, rotation,
 * Base64 and JSON round-trips, and a check whether a string survives decoding with a given
 * encoding. Each method works on its receiver alone, with no shared state.
 */
using System;
using Newtonsoft.Json;
using System.Text;

namespace App {
    public static class StringExtensions {
        public static bool equalsIgnoreCase(this String self, string target) {
            // Two nulls are equal here. A null receiver with a non-null target then returns false,
            // and other pairs compare ignoring case under the current culture.
            if( self == target)
                return true;

            if( ReferenceEquals(self, null) == true)
                return false;

            return self.Equals(target, StringComparison.CurrentCultureIgnoreCase);
        }

        public static Boolean isNullOrWhiteSpace(this String self) {
            return String.IsNullOrWhiteSpace(self);
        }

        public static Boolean isNullOrEmpty(this String self) {
            return String.IsNullOrEmpty(self);
        }

        public static String clamp(this String self, Int32 count) {
            return self.Substring(0, Math.Min(count,self.Length));
        }

        public static bool isNumber(this String self) {
            // The TryParse checks use the current culture's number format, so the same text can
            // pass or fail depending on the thread culture.
            return decimal.TryParse(self, out _);
        }

        public static bool isInt32(this String self) {
            return int.TryParse(self, out _);
        }

        public static bool isDouble(this String self) {
            return double.TryParse(self, out _);
        }

        public static String leftRotate(this String self, Int32 count) {
            // Example: "abcde".leftRotate(7) reduces 7 to 2 and returns "cde" + "ab" = "cdeab". An
            // empty receiver divides by zero here.
            count %= self.Length;
            return self.Remove(0, count) + self.Substring(0, count);
        }

        public static String rightRotate(this String self, Int32 count) {
            count %= self.Length;
            // Rotating right by count is rotating left by the rest of the length:
            // "abcde".rightRotate(2) calls leftRotate(3) and gives "deabc".
            return leftRotate(self, self.Length - count);
        }

        public static T deserializeJson<T>(this String self) {
            // Null or blank input yields a new T from its parameterless constructor instead of a
            // JSON parse.
            if( self.isNullOrWhiteSpace())
                return Activator.CreateInstance<T>();

            return JsonConvert.DeserializeObject<T>(self, ObjectExtensions.defaultJsonSerializerSettings);
        }
        
        public static T deserializeJson<T>(this String self, JsonSerializerSettings settings) {
            if( self.isNullOrWhiteSpace())
                return Activator.CreateInstance<T>();

            return JsonConvert.DeserializeObject <T>(self, settings);
        }

        public static String toBase64(this String self){
            byte[] bytes = Encoding.UTF8.GetBytes(self);
            return Convert.ToBase64String(bytes);
        }

        public static String fromBase64(this String self){
            var bytes = Convert.FromBase64String(self);
            return Encoding.UTF8.GetString(bytes);
        }

        public static String clip(this string self, int limit = 32) {
            if( limit <= 0)
                return self;
            // A null receiver makes the lifted comparison false, so null comes back unchanged, as
            // does any string no longer than limit. A limit of zero or less turns the cut off.
            if( !(self?.Length > limit) )
                return self;
            return self.Substring(0,limit);
        }

        public static String ellipsis(this string self, int limit = 32) {
            if( limit <= 0)
                return self;

            if( !(self?.Length > limit) )
                return self;

            // Example: "abcdef".ellipsis(3) gives "abc...", so the result can be three characters
            // longer than limit.
            return self.Substring(0,limit)+"...";
        }

        public static String removeWhiteSpaces(this string self) {
            return System.Text.RegularExpressions.Regex.Replace( self, @"\s+", "" );
        }

        public static Boolean equalsEncoding(this string self, Encoding encoding) {
            if( self == null)
                return false;
            // Each char is narrowed to its low byte and the bytes are decoded with the given
            // encoding. The result is true only if the decoded text matches the original exactly.
            var chars = self.ToCharArray();
            var array = new byte[chars.Length];
            for( var i = 0; i < chars.Length; i++)
                array[i] = (byte)chars[i];
            
            return string.Equals(encoding.GetString(array, 0, array.Length), self, StringComparison.InvariantCulture );
        }
    }
}
