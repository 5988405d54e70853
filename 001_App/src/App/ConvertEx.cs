/*
 * Converts values between the .NET primitive types, DateTime, string and Base64 without letting
 * exceptions escape. Most methods pass the input to the matching System.Convert call inside a try
 * block and return the caller's Default when anything throws. Overloads are picked at compile time
 * by the argument's static type. A value typed as object is turned into its ToString text and
 * parsed, while a typed number goes through the numeric conversion, so the two paths can give
 * different answers for the same value. changeType, an extension method on object, reuses toInt32
 * and toBoolean to coerce text into enums and booleans, and equalValue compares two objects by
 * type, enum number or text. toInt64(high, low) and the out-parameter toInt32 join and split a
 * 64-bit value as two 32-bit halves and undo each other.
 */
using System;
using System.Net.Http;

namespace App
{
    /// <summary>
    /// 类型转换扩展
    /// </summary>
    public static class ConvertEx
    {
        /// <summary>
        /// Every toBoolean overload maps its input to a bool through Convert.ToBoolean and returns
        /// Default (false unless the caller passes one) when that call throws. With a bool argument
        /// nothing can throw, so the value comes back as it was.
        /// </summary>
        public static bool toBoolean(bool value, bool Default = false)
        {
            try
            {
                return Convert.ToBoolean(value);
            }
            catch
            {
                return Default;
            }
        }

        /// <summary>
        /// Any non-zero sbyte gives true, so -1 and 1 both map to true and only 0 maps to false.
        /// </summary>
        public static bool toBoolean(sbyte value, bool Default = false)
        {
            try
            {
                return Convert.ToBoolean(value);
            }
            catch
            {
                return Default;
            }
        }

        /// <summary>
        /// No byte makes Convert.ToBoolean throw, so the result is simply value != 0; 255 gives
        /// true.
        /// </summary>
        public static bool toBoolean(byte value, bool Default = false)
        {
            try
            {
                return Convert.ToBoolean(value);
            }
            catch
            {
                return Default;
            }
        }

        /// <summary>
        /// Same non-zero rule for short: -32768 gives true, 0 gives false.
        /// </summary>
        public static bool toBoolean(short value, bool Default = false)
        {
            try
            {
                return Convert.ToBoolean(value);
            }
            catch
            {
                return Default;
            }
        }

        /// <summary>
        /// ushort values follow the non-zero rule; 65535 gives true.
        /// </summary>
        public static bool toBoolean(ushort value, bool Default = false)
        {
            try
            {
                return Convert.ToBoolean(value);
            }
            catch
            {
                return Default;
            }
        }

        /// <summary>
        /// For int, any value other than 0 gives true, for example -1 or 42.
        /// </summary>
        public static bool toBoolean(int value, bool Default = false)
        {
            try
            {
                return Convert.ToBoolean(value);
            }
            catch
            {
                return Default;
            }
        }

        /// <summary>
        /// uint follows the non-zero rule and cannot throw.
        /// </summary>
        public static bool toBoolean(uint value, bool Default = false)
        {
            try
            {
                return Convert.ToBoolean(value);
            }
            catch
            {
                return Default;
            }
        }

        /// <summary>
        /// long follows the non-zero rule; a value such as 1L &lt;&lt; 40 gives true.
        /// </summary>
        public static bool toBoolean(long value, bool Default = false)
        {
            try
            {
                return Convert.ToBoolean(value);
            }
            catch
            {
                return Default;
            }
        }

        /// <summary>
        /// ulong follows the non-zero rule; ulong.MaxValue gives true.
        /// </summary>
        public static bool toBoolean(ulong value, bool Default = false)
        {
            try
            {
                return Convert.ToBoolean(value);
            }
            catch
            {
                return Default;
            }
        }

        /// <summary>
        /// A float is tested against zero, so 0.0001f gives true, while both 0.0f and -0.0f compare
        /// equal to zero and give false.
        /// </summary>
        public static bool toBoolean(float value, bool Default = false)
        {
            try
            {
                return Convert.ToBoolean(value);
            }
            catch
            {
                return Default;
            }
        }

        /// <summary>
        /// double uses the same comparison with zero; 1e-300 gives true.
        /// </summary>
        public static bool toBoolean(double value, bool Default = false)
        {
            try
            {
                return Convert.ToBoolean(value);
            }
            catch
            {
                return Default;
            }
        }

        /// <summary>
        /// A decimal zero in any scale, such as 0.00m, equals zero and gives false.
        /// </summary>
        public static bool toBoolean(decimal value, bool Default = false)
        {
            try
            {
                return Convert.ToBoolean(value);
            }
            catch
            {
                return Default;
            }
        }

        /// <summary>
        /// Convert.ToBoolean(DateTime) throws InvalidCastException for every value, so this
        /// overload returns Default.
        /// </summary>
        public static bool toBoolean(DateTime value, bool Default = false)
        {
            try
            {
                return Convert.ToBoolean(value);
            }
            catch
            {
                return Default;
            }
        }
        /// <summary>
        /// Convert.ToBoolean(char) also throws InvalidCastException, so even '1' or 'T' does not
        /// give true; the result is Default.
        /// </summary>
        public static bool toBoolean(char value, bool Default = false)
        {
            try
            {
                return Convert.ToBoolean(value);
            }
            catch
            {
                return Default;
            }
        }

        /// <summary>
        /// Text must be "True" or "False" in any letter case, with surrounding white space allowed,
        /// so " TRUE " gives true. "1" or "yes" raises FormatException and yields Default. A null
        /// string is turned into false by Convert itself without reaching the catch, so Default
        /// does not apply to null here.
        /// </summary>
        public static bool toBoolean(string value, bool Default = false)
        {
            try
            {
                return Convert.ToBoolean(value);
            }
            catch
            {
                return Default;
            }
        }

        /// <summary>
        /// The object is reduced to its ToString text and then parsed like the string overload. A
        /// boxed true gives "True" and so true. A boxed 1 gives "1", which is not accepted, so the
        /// result is Default even though toBoolean(1) returns true. A null value throws
        /// NullReferenceException on ToString and also yields Default.
        /// </summary>
        public static bool toBoolean(object value, bool Default = false)
        {
            try
            {
                return Convert.ToBoolean(value.ToString());
            }
            catch
            {
                return Default;
            }
        }

        /// <summary>
        /// Every toSByte overload keeps results in -128 to 127. OverflowException for values
        /// outside that range, InvalidCastException for types Convert cannot map and
        /// FormatException for bad text all land in the catch and produce Default, which is 0
        /// unless the caller passes one. For bool, true gives 1 and false gives 0.
        /// </summary>
        public static sbyte toSByte(bool value, sbyte Default = 0)
        {
            try
            {
                return Convert.ToSByte(value);
            }
            catch
            {
                return Default;
            }
        }

        /// <summary>
        /// An sbyte already fits, so the value is returned unchanged and Default is never used.
        /// </summary>
        public static sbyte toSByte(sbyte value, sbyte Default = 0)
        {
            try
            {
                return Convert.ToSByte(value);
            }
            catch
            {
                return Default;
            }
        }

        /// <summary>
        /// A byte up to 127 passes through; 128 to 255 overflow and give Default, so 200 returns
        /// Default.
        /// </summary>
        public static sbyte toSByte(byte value, sbyte Default = 0)
        {
            try
            {
                return Convert.ToSByte(value);
            }
            catch
            {
                return Default;
            }
        }

        /// <summary>
        /// short values outside -128..127 overflow: -129 or 300 give Default, while -100 gives
        /// -100.
        /// </summary>
        public static sbyte toSByte(short value, sbyte Default = 0)
        {
            try
            {
                return Convert.ToSByte(value);
            }
            catch
            {
                return Default;
            }
        }

        /// <summary>
        /// A ushort above 127 overflows and yields Default.
        /// </summary>
        public static sbyte toSByte(ushort value, sbyte Default = 0)
        {
            try
            {
                return Convert.ToSByte(value);
            }
            catch
            {
                return Default;
            }
        }

        /// <summary>
        /// The int range check works the same way: 127 passes, 128 gives Default.
        /// </summary>
        public static sbyte toSByte(int value, sbyte Default = 0)
        {
            try
            {
                return Convert.ToSByte(value);
            }
            catch
            {
                return Default;
            }
        }

        /// <summary>
        /// uint values above 127 give Default.
        /// </summary>
        public static sbyte toSByte(uint value, sbyte Default = 0)
        {
            try
            {
                return Convert.ToSByte(value);
            }
            catch
            {
                return Default;
            }
        }

        /// <summary>
        /// long values outside -128..127 give Default.
        /// </summary>
        public static sbyte toSByte(long value, sbyte Default = 0)
        {
            try
            {
                return Convert.ToSByte(value);
            }
            catch
            {
                return Default;
            }
        }

        /// <summary>
        /// ulong values above 127 give Default.
        /// </summary>
        public static sbyte toSByte(ulong value, sbyte Default = 0)
        {
            try
            {
                return Convert.ToSByte(value);
            }
            catch
            {
                return Default;
            }
        }

        /// <summary>
        /// A float is rounded to the nearest whole number, with ties going to the even neighbour,
        /// before the range check. 2.5f gives 2, 3.5f gives 4, and 127.5f rounds to 128, which
        /// overflows and gives Default.
        /// </summary>
        public static sbyte toSByte(float value, sbyte Default = 0)
        {
            try
            {
                return Convert.ToSByte(value);
            }
            catch
            {
                return Default;
            }
        }

        /// <summary>
        /// double rounds the same way: 127.4 gives 127, -128.5 rounds to -128 and passes, and
        /// -128.6 rounds to -129 and gives Default.
        /// </summary>
        public static sbyte toSByte(double value, sbyte Default = 0)
        {
            try
            {
                return Convert.ToSByte(value);
            }
            catch
            {
                return Default;
            }
        }

        /// <summary>
        /// decimal is also rounded half to even, so 1.5m gives 2 and 0.5m gives 0, and the result
        /// is then range-checked.
        /// </summary>
        public static sbyte toSByte(decimal value, sbyte Default = 0)
        {
            try
            {
                return Convert.ToSByte(value);
            }
            catch
            {
                return Default;
            }
        }

        /// <summary>
        /// Convert.ToSByte(DateTime) throws InvalidCastException for every value, so Default is
        /// returned.
        /// </summary>
        public static sbyte toSByte(DateTime value, sbyte Default = 0)
        {
            try
            {
                return Convert.ToSByte(value);
            }
            catch
            {
                return Default;
            }
        }
        /// <summary>
        /// A char converts by its numeric code, not by the digit it shows: '7' gives 55. A code
        /// above 127 overflows and gives Default.
        /// </summary>
        public static sbyte toSByte(char value, sbyte Default = 0)
        {
            try
            {
                return Convert.ToSByte(value);
            }
            catch
            {
                return Default;
            }
        }

        /// <summary>
        /// Text is parsed as an integer in the current culture, with leading and trailing white
        /// space and a sign allowed, so " -12 " gives -12. "1.0" raises FormatException and "200"
        /// raises OverflowException, and both give Default. A null string returns 0 from Convert
        /// without throwing, so Default is not used for null.
        /// </summary>
        public static sbyte toSByte(string value, sbyte Default = 0)
        {
            try
            {
                return Convert.ToSByte(value);
            }
            catch
            {
                return Default;
            }
        }

        /// <summary>
        /// The object's ToString text is parsed as in the string overload. A boxed 2.5 becomes
        /// "2.5", which is not an integer, so the result is Default, whereas toSByte(2.5) rounds to
        /// 2. A null value throws on ToString and gives Default.
        /// </summary>
        public static sbyte toSByte(object value, sbyte Default = 0)
        {
            try
            {
                return Convert.ToSByte(value.ToString());
            }
            catch
            {
                return Default;
            }
        }
        /// <summary>
        /// The EncryptString is cast to string inside the try, so an exception from that cast also
        /// gives Default. The resulting text is parsed as in the string overload.
        /// </summary>
        public static sbyte toSByte(EncryptString value, sbyte Default = 0)
        {
            try
            {
                return Convert.ToSByte((string)value);
            }
            catch
            {
                return Default;
            }
        }

        /// <summary>
        /// Every toByte overload keeps results in 0 to 255. It returns Default, 0 unless given, on
        /// overflow, on an unsupported source type or on unparseable text. true gives 1.
        /// </summary>
        public static byte toByte(bool value, byte Default = 0)
        {
            try
            {
                return Convert.ToByte(value);
            }
            catch
            {
                return Default;
            }
        }

        /// <summary>
        /// A negative sbyte cannot be a byte: -1 overflows and gives Default, while 100 gives 100.
        /// </summary>
        public static byte toByte(sbyte value, byte Default = 0)
        {
            try
            {
                return Convert.ToByte(value);
            }
            catch
            {
                return Default;
            }
        }

        /// <summary>
        /// A byte is returned unchanged; nothing can throw.
        /// </summary>
        public static byte toByte(byte value, byte Default = 0)
        {
            try
            {
                return Convert.ToByte(value);
            }
            catch
            {
                return Default;
            }
        }

        /// <summary>
        /// short values below 0 or above 255 give Default; 256 is the first positive value that
        /// fails.
        /// </summary>
        public static byte toByte(short value, byte Default = 0)
        {
            try
            {
                return Convert.ToByte(value);
            }
            catch
            {
                return Default;
            }
        }

        /// <summary>
        /// A ushort above 255 gives Default.
        /// </summary>
        public static byte toByte(ushort value, byte Default = 0)
        {
            try
            {
                return Convert.ToByte(value);
            }
            catch
            {
                return Default;
            }
        }

        /// <summary>
        /// An int outside 0..255 gives Default, for example -1 or 1000.
        /// </summary>
        public static byte toByte(int value, byte Default = 0)
        {
            try
            {
                return Convert.ToByte(value);
            }
            catch
            {
                return Default;
            }
        }

        /// <summary>
        /// A uint above 255 gives Default.
        /// </summary>
        public static byte toByte(uint value, byte Default = 0)
        {
            try
            {
                return Convert.ToByte(value);
            }
            catch
            {
                return Default;
            }
        }

        /// <summary>
        /// A long outside 0..255 gives Default.
        /// </summary>
        public static byte toByte(long value, byte Default = 0)
        {
            try
            {
                return Convert.ToByte(value);
            }
            catch
            {
                return Default;
            }
        }

        /// <summary>
        /// A ulong above 255 gives Default.
        /// </summary>
        public static byte toByte(ulong value, byte Default = 0)
        {
            try
            {
                return Convert.ToByte(value);
            }
            catch
            {
                return Default;
            }
        }

        /// <summary>
        /// A float is rounded half to even before the check: 254.5f gives 254, while 255.5f rounds
        /// to 256 and gives Default.
        /// </summary>
        public static byte toByte(float value, byte Default = 0)
        {
            try
            {
                return Convert.ToByte(value);
            }
            catch
            {
                return Default;
            }
        }

        /// <summary>
        /// Rounding comes before the range check, so -0.4 rounds to 0 and is returned as 0, but
        /// -0.6 rounds to -1 and gives Default.
        /// </summary>
        public static byte toByte(double value, byte Default = 0)
        {
            try
            {
                return Convert.ToByte(value);
            }
            catch
            {
                return Default;
            }
        }

        /// <summary>
        /// A decimal is rounded half to even, then checked against 0..255.
        /// </summary>
        public static byte toByte(decimal value, byte Default = 0)
        {
            try
            {
                return Convert.ToByte(value);
            }
            catch
            {
                return Default;
            }
        }

        /// <summary>
        /// Convert.ToByte(DateTime) throws InvalidCastException, so this returns Default for every
        /// DateTime.
        /// </summary>
        public static byte toByte(DateTime value, byte Default = 0)
        {
            try
            {
                return Convert.ToByte(value);
            }
            catch
            {
                return Default;
            }
        }
        /// <summary>
        /// A char becomes its numeric code: 'A' gives 65. Codes above 255 overflow and give
        /// Default.
        /// </summary>
        public static byte toByte(char value, byte Default = 0)
        {
            try
            {
                return Convert.ToByte(value);
            }
            catch
            {
                return Default;
            }
        }

        /// <summary>
        /// Text is parsed as a decimal integer in the current culture. A hex form such as "0x10"
        /// raises FormatException and gives Default, "256" overflows and gives Default, and a null
        /// string gives 0 from Convert rather than Default.
        /// </summary>
        public static byte toByte(string value, byte Default = 0)
        {
            try
            {
                return Convert.ToByte(value);
            }
            catch
            {
                return Default;
            }
        }

        /// <summary>
        /// This overload works on ToString text, so a boxed 'A' becomes "A", which is not a number,
        /// and gives Default, while toByte('A') gives 65.
        /// </summary>
        public static byte toByte(object value, byte Default = 0)
        {
            try
            {
                return Convert.ToByte(value.ToString());
            }
            catch
            {
                return Default;
            }
        }
        /// <summary>
        /// The value is cast to string and parsed inside the try; an exception at either step
        /// returns Default.
        /// </summary>
        public static byte toByte(EncryptString value, byte Default = 0)
        {
            try
            {
                return Convert.ToByte((string)value);
            }
            catch
            {
                return Default;
            }
        }

        /// <summary>
        /// toInt16 overloads keep results in -32768 to 32767. They return Default on overflow, on
        /// an unsupported type or on bad text. true gives 1.
        /// </summary>
        public static short toInt16(bool value, short Default = 0)
        {
            try
            {
                return Convert.ToInt16(value);
            }
            catch
            {
                return Default;
            }
        }

        /// <summary>
        /// Every sbyte fits in a short, so this cannot fail.
        /// </summary>
        public static short toInt16(sbyte value, short Default = 0)
        {
            try
            {
                return Convert.ToInt16(value);
            }
            catch
            {
                return Default;
            }
        }

        /// <summary>
        /// Every byte fits in a short, so this cannot fail.
        /// </summary>
        public static short toInt16(byte value, short Default = 0)
        {
            try
            {
                return Convert.ToInt16(value);
            }
            catch
            {
                return Default;
            }
        }

        /// <summary>
        /// A short is returned unchanged.
        /// </summary>
        public static short toInt16(short value, short Default = 0)
        {
            try
            {
                return Convert.ToInt16(value);
            }
            catch
            {
                return Default;
            }
        }

        /// <summary>
        /// ushort values above 32767 overflow: 32768 gives Default.
        /// </summary>
        public static short toInt16(ushort value, short Default = 0)
        {
            try
            {
                return Convert.ToInt16(value);
            }
            catch
            {
                return Default;
            }
        }

        /// <summary>
        /// An int of 40000 is outside the short range and gives Default; -32768 passes.
        /// </summary>
        public static short toInt16(int value, short Default = 0)
        {
            try
            {
                return Convert.ToInt16(value);
            }
            catch
            {
                return Default;
            }
        }

        /// <summary>
        /// A uint above 32767 gives Default.
        /// </summary>
        public static short toInt16(uint value, short Default = 0)
        {
            try
            {
                return Convert.ToInt16(value);
            }
            catch
            {
                return Default;
            }
        }

        /// <summary>
        /// A long outside the short range gives Default.
        /// </summary>
        public static short toInt16(long value, short Default = 0)
        {
            try
            {
                return Convert.ToInt16(value);
            }
            catch
            {
                return Default;
            }
        }

        /// <summary>
        /// A ulong above 32767 gives Default.
        /// </summary>
        public static short toInt16(ulong value, short Default = 0)
        {
            try
            {
                return Convert.ToInt16(value);
            }
            catch
            {
                return Default;
            }
        }

        /// <summary>
        /// A float is rounded half to even: 0.5f gives 0 and 1.5f gives 2, while 32767.5f rounds to
        /// 32768 and gives Default.
        /// </summary>
        public static short toInt16(float value, short Default = 0)
        {
            try
            {
                return Convert.ToInt16(value);
            }
            catch
            {
                return Default;
            }
        }

        /// <summary>
        /// A double is rounded the same way as a float before the range check.
        /// </summary>
        public static short toInt16(double value, short Default = 0)
        {
            try
            {
                return Convert.ToInt16(value);
            }
            catch
            {
                return Default;
            }
        }

        /// <summary>
        /// A decimal is rounded half to even, so -2.5m gives -2.
        /// </summary>
        public static short toInt16(decimal value, short Default = 0)
        {
            try
            {
                return Convert.ToInt16(value);
            }
            catch
            {
                return Default;
            }
        }

        /// <summary>
        /// Convert.ToInt16(DateTime) throws InvalidCastException, so Default is returned.
        /// </summary>
        public static short toInt16(DateTime value, short Default = 0)
        {
            try
            {
                return Convert.ToInt16(value);
            }
            catch
            {
                return Default;
            }
        }
        /// <summary>
        /// A char becomes its numeric code: 'Z' gives 90. Codes above 32767 overflow and give
        /// Default.
        /// </summary>
        public static short toInt16(char value, short Default = 0)
        {
            try
            {
                return Convert.ToInt16(value);
            }
            catch
            {
                return Default;
            }
        }

        /// <summary>
        /// Integers are parsed in the current culture: "+5" gives 5, while "1 000" and "5.0" give
        /// Default because neither inner spaces nor a decimal point are accepted. A null string
        /// gives 0, not Default.
        /// </summary>
        public static short toInt16(string value, short Default = 0)
        {
            try
            {
                return Convert.ToInt16(value);
            }
            catch
            {
                return Default;
            }
        }

        /// <summary>
        /// The ToString text is parsed as in the string overload; a null value gives Default.
        /// </summary>
        public static short toInt16(object value, short Default = 0)
        {
            try
            {
                return Convert.ToInt16(value.ToString());
            }
            catch
            {
                return Default;
            }
        }
        /// <summary>
        /// The value is cast to string and parsed inside the try; a failure gives Default.
        /// </summary>
        public static short toInt16(EncryptString value, short Default = 0)
        {
            try
            {
                return Convert.ToInt16((string)value);
            }
            catch
            {
                return Default;
            }
        }

        /// <summary>
        /// toUInt16 overloads keep results in 0 to 65535 and return Default, 0 unless given, when
        /// Convert throws. true gives 1.
        /// </summary>
        public static ushort toUInt16(bool value, ushort Default = 0)
        {
            try
            {
                return Convert.ToUInt16(value);
            }
            catch
            {
                return Default;
            }
        }

        /// <summary>
        /// Negative sbyte values give Default; 0 to 127 pass through.
        /// </summary>
        public static ushort toUInt16(sbyte value, ushort Default = 0)
        {
            try
            {
                return Convert.ToUInt16(value);
            }
            catch
            {
                return Default;
            }
        }

        /// <summary>
        /// Every byte fits, so this cannot fail.
        /// </summary>
        public static ushort toUInt16(byte value, ushort Default = 0)
        {
            try
            {
                return Convert.ToUInt16(value);
            }
            catch
            {
                return Default;
            }
        }

        /// <summary>
        /// A short of -1 gives Default; non-negative shorts pass.
        /// </summary>
        public static ushort toUInt16(short value, ushort Default = 0)
        {
            try
            {
                return Convert.ToUInt16(value);
            }
            catch
            {
                return Default;
            }
        }

        /// <summary>
        /// A ushort is returned unchanged.
        /// </summary>
        public static ushort toUInt16(ushort value, ushort Default = 0)
        {
            try
            {
                return Convert.ToUInt16(value);
            }
            catch
            {
                return Default;
            }
        }

        /// <summary>
        /// An int of 65536, or any negative int, gives Default.
        /// </summary>
        public static ushort toUInt16(int value, ushort Default = 0)
        {
            try
            {
                return Convert.ToUInt16(value);
            }
            catch
            {
                return Default;
            }
        }

        /// <summary>
        /// A uint above 65535 gives Default.
        /// </summary>
        public static ushort toUInt16(uint value, ushort Default = 0)
        {
            try
            {
                return Convert.ToUInt16(value);
            }
            catch
            {
                return Default;
            }
        }

        /// <summary>
        /// A long outside 0..65535 gives Default.
        /// </summary>
        public static ushort toUInt16(long value, ushort Default = 0)
        {
            try
            {
                return Convert.ToUInt16(value);
            }
            catch
            {
                return Default;
            }
        }

        /// <summary>
        /// A ulong above 65535 gives Default.
        /// </summary>
        public static ushort toUInt16(ulong value, ushort Default = 0)
        {
            try
            {
                return Convert.ToUInt16(value);
            }
            catch
            {
                return Default;
            }
        }

        /// <summary>
        /// A float is rounded half to even first, so -0.3f rounds to 0 and gives 0, while -0.6f
        /// rounds to -1 and gives Default.
        /// </summary>
        public static ushort toUInt16(float value, ushort Default = 0)
        {
            try
            {
                return Convert.ToUInt16(value);
            }
            catch
            {
                return Default;
            }
        }

        /// <summary>
        /// A double of 65535.5 rounds to 65536 and gives Default; 65535.4 gives 65535.
        /// </summary>
        public static ushort toUInt16(double value, ushort Default = 0)
        {
            try
            {
                return Convert.ToUInt16(value);
            }
            catch
            {
                return Default;
            }
        }

        /// <summary>
        /// A decimal is rounded half to even, then the range is checked.
        /// </summary>
        public static ushort toUInt16(decimal value, ushort Default = 0)
        {
            try
            {
                return Convert.ToUInt16(value);
            }
            catch
            {
                return Default;
            }
        }

        /// <summary>
        /// Convert.ToUInt16(DateTime) throws InvalidCastException, so Default is returned.
        /// </summary>
        public static ushort toUInt16(DateTime value, ushort Default = 0)
        {
            try
            {
                return Convert.ToUInt16(value);
            }
            catch
            {
                return Default;
            }
        }
        /// <summary>
        /// Every char code lies in 0..65535, so the code is returned and Default is not reached;
        /// 'a' gives 97.
        /// </summary>
        public static ushort toUInt16(char value, ushort Default = 0)
        {
            try
            {
                return Convert.ToUInt16(value);
            }
            catch
            {
                return Default;
            }
        }

        /// <summary>
        /// Text is parsed as an unsigned integer in the current culture: "65535" passes, "-1" and
        /// "65536" give Default, and null gives 0.
        /// </summary>
        public static ushort toUInt16(string value, ushort Default = 0)
        {
            try
            {
                return Convert.ToUInt16(value);
            }
            catch
            {
                return Default;
            }
        }

        /// <summary>
        /// The ToString text is parsed as above; a null value gives Default.
        /// </summary>
        public static ushort toUInt16(object value, ushort Default = 0)
        {
            try
            {
                return Convert.ToUInt16(value.ToString());
            }
            catch
            {
                return Default;
            }
        }
        /// <summary>
        /// The value is cast to string and parsed inside the try; a failure gives Default.
        /// </summary>
        public static ushort toUInt16(EncryptString value, ushort Default = 0)
        {
            try
            {
                return Convert.ToUInt16((string)value);
            }
            catch
            {
                return Default;
            }
        }

        /// <summary>
        /// toInt32 overloads keep results in the int range and return Default, 0 unless given, when
        /// the conversion throws. changeType relies on the string overload of this group. true
        /// gives 1.
        /// </summary>
        public static int toInt32(bool value, int Default = 0)
        {
            try
            {
                return Convert.ToInt32(value);
            }
            catch
            {
                return Default;
            }
        }

        /// <summary>
        /// Every sbyte fits in an int.
        /// </summary>
        public static int toInt32(sbyte value, int Default = 0)
        {
            try
            {
                return Convert.ToInt32(value);
            }
            catch
            {
                return Default;
            }
        }

        /// <summary>
        /// Every byte fits in an int.
        /// </summary>
        public static int toInt32(byte value, int Default = 0)
        {
            try
            {
                return Convert.ToInt32(value);
            }
            catch
            {
                return Default;
            }
        }

        /// <summary>
        /// Every short fits in an int.
        /// </summary>
        public static int toInt32(short value, int Default = 0)
        {
            try
            {
                return Convert.ToInt32(value);
            }
            catch
            {
                return Default;
            }
        }

        /// <summary>
        /// Every ushort fits in an int.
        /// </summary>
        public static int toInt32(ushort value, int Default = 0)
        {
            try
            {
                return Convert.ToInt32(value);
            }
            catch
            {
                return Default;
            }
        }

        /// <summary>
        /// An int is returned unchanged.
        /// </summary>
        public static int toInt32(int value, int Default = 0)
        {
            try
            {
                return Convert.ToInt32(value);
            }
            catch
            {
                return Default;
            }
        }

        /// <summary>
        /// uint values above 2147483647 overflow and give Default; 3000000000 is one such value.
        /// </summary>
        public static int toInt32(uint value, int Default = 0)
        {
            try
            {
                return Convert.ToInt32(value);
            }
            catch
            {
                return Default;
            }
        }

        /// <summary>
        /// long values outside the int range give Default rather than being truncated.
        /// </summary>
        public static int toInt32(long value, int Default = 0)
        {
            try
            {
                return Convert.ToInt32(value);
            }
            catch
            {
                return Default;
            }
        }

        /// <summary>
        /// ulong values above 2147483647 give Default.
        /// </summary>
        public static int toInt32(ulong value, int Default = 0)
        {
            try
            {
                return Convert.ToInt32(value);
            }
            catch
            {
                return Default;
            }
        }

        /// <summary>
        /// A float is rounded half to even, so 2.5f gives 2. A value such as 3e9f is out of range
        /// and gives Default.
        /// </summary>
        public static int toInt32(float value, int Default = 0)
        {
            try
            {
                return Convert.ToInt32(value);
            }
            catch
            {
                return Default;
            }
        }

        /// <summary>
        /// A double is rounded half to even: 4.5 gives 4 and 5.5 gives 6. 2147483647.4 gives
        /// int.MaxValue, but 2147483647.5 rounds past it and gives Default.
        /// </summary>
        public static int toInt32(double value, int Default = 0)
        {
            try
            {
                return Convert.ToInt32(value);
            }
            catch
            {
                return Default;
            }
        }

        /// <summary>
        /// A decimal is rounded half to even before the range check.
        /// </summary>
        public static int toInt32(decimal value, int Default = 0)
        {
            try
            {
                return Convert.ToInt32(value);
            }
            catch
            {
                return Default;
            }
        }

        /// <summary>
        /// Convert.ToInt32(DateTime) throws InvalidCastException, so Default is returned for every
        /// value.
        /// </summary>
        public static int toInt32(DateTime value, int Default = 0)
        {
            try
            {
                return Convert.ToInt32(value);
            }
            catch
            {
                return Default;
            }
        }
        /// <summary>
        /// A char becomes its numeric code, and every code fits: '0' gives 48, not 0.
        /// </summary>
        public static int toInt32(char value, int Default = 0)
        {
            try
            {
                return Convert.ToInt32(value);
            }
            catch
            {
                return Default;
            }
        }

        /// <summary>
        /// Integers are parsed in the current culture: "42" gives 42 and " -7 " gives -7, while
        /// "4.2" and "abc" give Default. A null string gives 0 from Convert. changeType passes
        /// ToString text here to get enum numbers and numeric booleans, so a name such as "Green"
        /// comes out as Default.
        /// </summary>
        public static int toInt32(string value, int Default = 0)
        {
            try
            {
                return Convert.ToInt32(value);
            }
            catch
            {
                return Default;
            }
        }

        /// <summary>
        /// The value goes through its ToString text, so a boxed 4.2 becomes "4.2", fails to parse
        /// and gives Default, while toInt32(4.2) gives 4. A null value throws on ToString and gives
        /// Default.
        /// </summary>
        public static int toInt32(object value, int Default = 0)
        {
            try
            {
                return Convert.ToInt32(value.ToString());
            }
            catch
            {
                return Default;
            }
        }
        /// <summary>
        /// The value is cast to string and parsed as in the string overload, all inside the try.
        /// </summary>
        public static int toInt32(EncryptString value, int Default = 0)
        {
            try
            {
                return Convert.ToInt32((string)value);
            }
            catch
            {
                return Default;
            }
        }
        /// <summary>
        /// The int is read from the EncryptInt's value member with no parsing or range check;
        /// Default is returned only if that read throws.
        /// </summary>
        public static int toInt32(EncryptInt value, int Default = 0)
        {
            try
            {
                return value.value;
            }
            catch
            {
                return Default;
            }
        }

        /// <summary>
        /// toUInt32 overloads keep results in 0 to 4294967295 and return Default, 0 unless given,
        /// on any Convert exception. true gives 1.
        /// </summary>
        public static uint toUInt32(bool value, uint Default = 0)
        {
            try
            {
                return Convert.ToUInt32(value);
            }
            catch
            {
                return Default;
            }
        }

        /// <summary>
        /// A negative sbyte gives Default.
        /// </summary>
        public static uint toUInt32(sbyte value, uint Default = 0)
        {
            try
            {
                return Convert.ToUInt32(value);
            }
            catch
            {
                return Default;
            }
        }

        /// <summary>
        /// Every byte fits.
        /// </summary>
        public static uint toUInt32(byte value, uint Default = 0)
        {
            try
            {
                return Convert.ToUInt32(value);
            }
            catch
            {
                return Default;
            }
        }

        /// <summary>
        /// A negative short gives Default.
        /// </summary>
        public static uint toUInt32(short value, uint Default = 0)
        {
            try
            {
                return Convert.ToUInt32(value);
            }
            catch
            {
                return Default;
            }
        }

        /// <summary>
        /// Every ushort fits.
        /// </summary>
        public static uint toUInt32(ushort value, uint Default = 0)
        {
            try
            {
                return Convert.ToUInt32(value);
            }
            catch
            {
                return Default;
            }
        }

        /// <summary>
        /// An int of -1 gives Default instead of wrapping to 4294967295.
        /// </summary>
        public static uint toUInt32(int value, uint Default = 0)
        {
            try
            {
                return Convert.ToUInt32(value);
            }
            catch
            {
                return Default;
            }
        }

        /// <summary>
        /// A uint is returned unchanged.
        /// </summary>
        public static uint toUInt32(uint value, uint Default = 0)
        {
            try
            {
                return Convert.ToUInt32(value);
            }
            catch
            {
                return Default;
            }
        }

        /// <summary>
        /// A long of 4294967296, or any negative long, gives Default.
        /// </summary>
        public static uint toUInt32(long value, uint Default = 0)
        {
            try
            {
                return Convert.ToUInt32(value);
            }
            catch
            {
                return Default;
            }
        }

        /// <summary>
        /// A ulong above 4294967295 gives Default.
        /// </summary>
        public static uint toUInt32(ulong value, uint Default = 0)
        {
            try
            {
                return Convert.ToUInt32(value);
            }
            catch
            {
                return Default;
            }
        }

        /// <summary>
        /// A float is widened to double and then handled by the same rules as the double overload
        /// below.
        /// </summary>
        public static uint toUInt32(float value, uint Default = 0)
        {
            try
            {
                return Convert.ToUInt32(value);
            }
            catch
            {
                return Default;
            }
        }

        /// <summary>
        /// Values from -0.5 up to just below 4294967295.5 are accepted and rounded half to even. So
        /// -0.3 and -0.5 both give 0, 2.5 gives 2, and -0.6 gives Default.
        /// </summary>
        public static uint toUInt32(double value, uint Default = 0)
        {
            try
            {
                return Convert.ToUInt32(value);
            }
            catch
            {
                return Default;
            }
        }

        /// <summary>
        /// A decimal is rounded half to even before the range check.
        /// </summary>
        public static uint toUInt32(decimal value, uint Default = 0)
        {
            try
            {
                return Convert.ToUInt32(value);
            }
            catch
            {
                return Default;
            }
        }

        /// <summary>
        /// Convert.ToUInt32(DateTime) throws InvalidCastException, so Default is returned.
        /// </summary>
        public static uint toUInt32(DateTime value, uint Default = 0)
        {
            try
            {
                return Convert.ToUInt32(value);
            }
            catch
            {
                return Default;
            }
        }
        /// <summary>
        /// A char becomes its numeric code, which always fits.
        /// </summary>
        public static uint toUInt32(char value, uint Default = 0)
        {
            try
            {
                return Convert.ToUInt32(value);
            }
            catch
            {
                return Default;
            }
        }

        /// <summary>
        /// Text is parsed as unsigned in the current culture: "-1" gives Default, and null gives 0.
        /// </summary>
        public static uint toUInt32(string value, uint Default = 0)
        {
            try
            {
                return Convert.ToUInt32(value);
            }
            catch
            {
                return Default;
            }
        }

        /// <summary>
        /// The ToString text is parsed as above; null gives Default.
        /// </summary>
        public static uint toUInt32(object value, uint Default = 0)
        {
            try
            {
                return Convert.ToUInt32(value.ToString());
            }
            catch
            {
                return Default;
            }
        }
        /// <summary>
        /// The value is cast to string and parsed inside the try.
        /// </summary>
        public static uint toUInt32(EncryptString value, uint Default = 0)
        {
            try
            {
                return Convert.ToUInt32((string)value);
            }
            catch
            {
                return Default;
            }
        }

        /// <summary>
        /// toInt64 overloads keep results in the long range and return Default, 0 unless given,
        /// when the conversion throws. true gives 1.
        /// </summary>
        public static long toInt64(bool value, long Default = 0)
        {
            try
            {
                return Convert.ToInt64(value);
            }
            catch
            {
                return Default;
            }
        }

        /// <summary>
        /// Every sbyte fits.
        /// </summary>
        public static long toInt64(sbyte value, long Default = 0)
        {
            try
            {
                return Convert.ToInt64(value);
            }
            catch
            {
                return Default;
            }
        }

        /// <summary>
        /// Every byte fits.
        /// </summary>
        public static long toInt64(byte value, long Default = 0)
        {
            try
            {
                return Convert.ToInt64(value);
            }
            catch
            {
                return Default;
            }
        }

        /// <summary>
        /// Every short fits.
        /// </summary>
        public static long toInt64(short value, long Default = 0)
        {
            try
            {
                return Convert.ToInt64(value);
            }
            catch
            {
                return Default;
            }
        }

        /// <summary>
        /// Every ushort fits.
        /// </summary>
        public static long toInt64(ushort value, long Default = 0)
        {
            try
            {
                return Convert.ToInt64(value);
            }
            catch
            {
                return Default;
            }
        }

        /// <summary>
        /// Every int fits.
        /// </summary>
        public static long toInt64(int value, long Default = 0)
        {
            try
            {
                return Convert.ToInt64(value);
            }
            catch
            {
                return Default;
            }
        }

        /// <summary>
        /// Every uint fits.
        /// </summary>
        public static long toInt64(uint value, long Default = 0)
        {
            try
            {
                return Convert.ToInt64(value);
            }
            catch
            {
                return Default;
            }
        }

        /// <summary>
        /// A long is returned unchanged.
        /// </summary>
        public static long toInt64(long value, long Default = 0)
        {
            try
            {
                return Convert.ToInt64(value);
            }
            catch
            {
                return Default;
            }
        }

        /// <summary>
        /// ulong values above 9223372036854775807 give Default.
        /// </summary>
        public static long toInt64(ulong value, long Default = 0)
        {
            try
            {
                return Convert.ToInt64(value);
            }
            catch
            {
                return Default;
            }
        }

        /// <summary>
        /// A float is rounded half to even; 1e19f is beyond the long range and gives Default.
        /// </summary>
        public static long toInt64(float value, long Default = 0)
        {
            try
            {
                return Convert.ToInt64(value);
            }
            catch
            {
                return Default;
            }
        }

        /// <summary>
        /// A double follows the same half-to-even rounding: -2.5 gives -2.
        /// </summary>
        public static long toInt64(double value, long Default = 0)
        {
            try
            {
                return Convert.ToInt64(value);
            }
            catch
            {
                return Default;
            }
        }

        /// <summary>
        /// A decimal is rounded half to even, then range-checked against long.
        /// </summary>
        public static long toInt64(decimal value, long Default = 0)
        {
            try
            {
                return Convert.ToInt64(value);
            }
            catch
            {
                return Default;
            }
        }

        /// <summary>
        /// Convert.ToInt64(DateTime) throws InvalidCastException for every value, so this returns
        /// Default.
        /// </summary>
        public static long toInt64(DateTime value, long Default = 0)
        {
            try
            {
                return Convert.ToInt64(value);
            }
            catch
            {
                return Default;
            }
        }
        /// <summary>
        /// A char becomes its numeric code.
        /// </summary>
        public static long toInt64(char value, long Default = 0)
        {
            try
            {
                return Convert.ToInt64(value);
            }
            catch
            {
                return Default;
            }
        }

        /// <summary>
        /// Integers are parsed in the current culture: "9223372036854775808" overflows and gives
        /// Default, and null gives 0.
        /// </summary>
        public static long toInt64(string value, long Default = 0)
        {
            try
            {
                return Convert.ToInt64(value);
            }
            catch
            {
                return Default;
            }
        }

        /// <summary>
        /// The ToString text is parsed as above, so a boxed double such as 1.5 gives Default, as
        /// does a null value.
        /// </summary>
        public static long toInt64(object value, long Default = 0)
        {
            try
            {
                return Convert.ToInt64(value.ToString());
            }
            catch
            {
                return Default;
            }
        }
        /// <summary>
        /// The value is cast to string and parsed inside the try.
        /// </summary>
        public static long toInt64(EncryptString value, long Default = 0)
        {
            try
            {
                return Convert.ToInt64((string)value);
            }
            catch
            {
                return Default;
            }
        }
        /// <summary>
        /// The long is read directly from the EncryptLong's value member; Default is returned only
        /// if that read throws.
        /// </summary>
        public static long toInt64(EncryptLong value, long Default = 0)
        {
            try
            {
                return value.value;
            }
            catch
            {
                return Default;
            }
        }

        /// <summary>
        /// toUInt64 overloads turn negatives and out-of-range values into Default, 0 unless given.
        /// true gives 1.
        /// </summary>
        public static ulong toUInt64(bool value, ulong Default = 0)
        {
            try
            {
                return Convert.ToUInt64(value);
            }
            catch
            {
                return Default;
            }
        }

        /// <summary>
        /// A negative sbyte gives Default.
        /// </summary>
        public static ulong toUInt64(sbyte value, ulong Default = 0)
        {
            try
            {
                return Convert.ToUInt64(value);
            }
            catch
            {
                return Default;
            }
        }

        /// <summary>
        /// Every byte fits.
        /// </summary>
        public static ulong toUInt64(byte value, ulong Default = 0)
        {
            try
            {
                return Convert.ToUInt64(value);
            }
            catch
            {
                return Default;
            }
        }

        /// <summary>
        /// A negative short gives Default.
        /// </summary>
        public static ulong toUInt64(short value, ulong Default = 0)
        {
            try
            {
                return Convert.ToUInt64(value);
            }
            catch
            {
                return Default;
            }
        }

        /// <summary>
        /// Every ushort fits.
        /// </summary>
        public static ulong toUInt64(ushort value, ulong Default = 0)
        {
            try
            {
                return Convert.ToUInt64(value);
            }
            catch
            {
                return Default;
            }
        }

        /// <summary>
        /// A negative int gives Default rather than a wrapped large number.
        /// </summary>
        public static ulong toUInt64(int value, ulong Default = 0)
        {
            try
            {
                return Convert.ToUInt64(value);
            }
            catch
            {
                return Default;
            }
        }

        /// <summary>
        /// Every uint fits.
        /// </summary>
        public static ulong toUInt64(uint value, ulong Default = 0)
        {
            try
            {
                return Convert.ToUInt64(value);
            }
            catch
            {
                return Default;
            }
        }

        /// <summary>
        /// A negative long gives Default.
        /// </summary>
        public static ulong toUInt64(long value, ulong Default = 0)
        {
            try
            {
                return Convert.ToUInt64(value);
            }
            catch
            {
                return Default;
            }
        }

        /// <summary>
        /// A ulong is returned unchanged.
        /// </summary>
        public static ulong toUInt64(ulong value, ulong Default = 0)
        {
            try
            {
                return Convert.ToUInt64(value);
            }
            catch
            {
                return Default;
            }
        }

        /// <summary>
        /// A float is rounded half to even: -0.4f rounds to 0 and gives 0, while -0.6f gives
        /// Default.
        /// </summary>
        public static ulong toUInt64(float value, ulong Default = 0)
        {
            try
            {
                return Convert.ToUInt64(value);
            }
            catch
            {
                return Default;
            }
        }

        /// <summary>
        /// A double follows the same rounding and sign rules.
        /// </summary>
        public static ulong toUInt64(double value, ulong Default = 0)
        {
            try
            {
                return Convert.ToUInt64(value);
            }
            catch
            {
                return Default;
            }
        }

        /// <summary>
        /// A decimal is rounded half to even, then negatives and values above ulong.MaxValue give
        /// Default.
        /// </summary>
        public static ulong toUInt64(decimal value, ulong Default = 0)
        {
            try
            {
                return Convert.ToUInt64(value);
            }
            catch
            {
                return Default;
            }
        }

        /// <summary>
        /// Convert.ToUInt64(DateTime) throws InvalidCastException, so Default is returned.
        /// </summary>
        public static ulong toUInt64(DateTime value, ulong Default = 0)
        {
            try
            {
                return Convert.ToUInt64(value);
            }
            catch
            {
                return Default;
            }
        }
        /// <summary>
        /// A char becomes its numeric code.
        /// </summary>
        public static ulong toUInt64(char value, ulong Default = 0)
        {
            try
            {
                return Convert.ToUInt64(value);
            }
            catch
            {
                return Default;
            }
        }

        /// <summary>
        /// Text is parsed as unsigned in the current culture; null gives 0.
        /// </summary>
        public static ulong toUInt64(string value, ulong Default = 0)
        {
            try
            {
                return Convert.ToUInt64(value);
            }
            catch
            {
                return Default;
            }
        }

        /// <summary>
        /// The ToString text is parsed as above; null gives Default.
        /// </summary>
        public static ulong toUInt64(object value, ulong Default = 0)
        {
            try
            {
                return Convert.ToUInt64(value.ToString());
            }
            catch
            {
                return Default;
            }
        }
        /// <summary>
        /// The value is cast to string and parsed inside the try.
        /// </summary>
        public static ulong toUInt64(EncryptString value, ulong Default = 0)
        {
            try
            {
                return Convert.ToUInt64((string)value);
            }
            catch
            {
                return Default;
            }
        }

        /// <summary>
        /// toSingle overloads produce the nearest float; true gives 1 and false gives 0. Default, 0
        /// unless given, is reached for types Convert cannot map or for bad text.
        /// </summary>
        public static float toSingle(bool value, float Default = 0)
        {
            try
            {
                return Convert.ToSingle(value);
            }
            catch
            {
                return Default;
            }
        }

        /// <summary>
        /// Every sbyte is exact as a float.
        /// </summary>
        public static float toSingle(sbyte value, float Default = 0)
        {
            try
            {
                return Convert.ToSingle(value);
            }
            catch
            {
                return Default;
            }
        }

        /// <summary>
        /// Every byte is exact as a float.
        /// </summary>
        public static float toSingle(byte value, float Default = 0)
        {
            try
            {
                return Convert.ToSingle(value);
            }
            catch
            {
                return Default;
            }
        }

        /// <summary>
        /// Every short is exact as a float.
        /// </summary>
        public static float toSingle(short value, float Default = 0)
        {
            try
            {
                return Convert.ToSingle(value);
            }
            catch
            {
                return Default;
            }
        }

        /// <summary>
        /// Every ushort is exact as a float.
        /// </summary>
        public static float toSingle(ushort value, float Default = 0)
        {
            try
            {
                return Convert.ToSingle(value);
            }
            catch
            {
                return Default;
            }
        }

        /// <summary>
        /// Integers above 16777216 may lose precision: 16777217 becomes 16777216. No exception is
        /// thrown.
        /// </summary>
        public static float toSingle(int value, float Default = 0)
        {
            try
            {
                return Convert.ToSingle(value);
            }
            catch
            {
                return Default;
            }
        }

        /// <summary>
        /// Large uint values round to the nearest float.
        /// </summary>
        public static float toSingle(uint value, float Default = 0)
        {
            try
            {
                return Convert.ToSingle(value);
            }
            catch
            {
                return Default;
            }
        }

        /// <summary>
        /// Large long values round to the nearest float.
        /// </summary>
        public static float toSingle(long value, float Default = 0)
        {
            try
            {
                return Convert.ToSingle(value);
            }
            catch
            {
                return Default;
            }
        }

        /// <summary>
        /// ulong.MaxValue rounds to about 1.8e19 as a float.
        /// </summary>
        public static float toSingle(ulong value, float Default = 0)
        {
            try
            {
                return Convert.ToSingle(value);
            }
            catch
            {
                return Default;
            }
        }

        /// <summary>
        /// A float is returned unchanged.
        /// </summary>
        public static float toSingle(float value, float Default = 0)
        {
            try
            {
                return Convert.ToSingle(value);
            }
            catch
            {
                return Default;
            }
        }

        /// <summary>
        /// The narrowing is a plain cast and does not throw. 0.1 becomes the nearest float and
        /// 1e300 becomes positive infinity, so Default is not reached.
        /// </summary>
        public static float toSingle(double value, float Default = 0)
        {
            try
            {
                return Convert.ToSingle(value);
            }
            catch
            {
                return Default;
            }
        }

        /// <summary>
        /// Every decimal lies within the float range, so this rounds to about seven significant
        /// digits and does not throw.
        /// </summary>
        public static float toSingle(decimal value, float Default = 0)
        {
            try
            {
                return Convert.ToSingle(value);
            }
            catch
            {
                return Default;
            }
        }

        /// <summary>
        /// Convert.ToSingle(DateTime) throws InvalidCastException, so Default is returned.
        /// </summary>
        public static float toSingle(DateTime value, float Default = 0)
        {
            try
            {
                return Convert.ToSingle(value);
            }
            catch
            {
                return Default;
            }
        }
        /// <summary>
        /// Convert.ToSingle(char) throws InvalidCastException, so even '5' gives Default.
        /// </summary>
        public static float toSingle(char value, float Default = 0)
        {
            try
            {
                return Convert.ToSingle(value);
            }
            catch
            {
                return Default;
            }
        }

        /// <summary>
        /// Text is parsed in the current culture, with exponents and group separators allowed.
        /// "1e3" gives 1000, and under a culture that uses ',' for grouping, "1,5" gives 15. A null
        /// string gives 0 from Convert.
        /// </summary>
        public static float toSingle(string value, float Default = 0)
        {
            try
            {
                return Convert.ToSingle(value);
            }
            catch
            {
                return Default;
            }
        }

        /// <summary>
        /// The ToString text is parsed as above; a null value gives Default.
        /// </summary>
        public static float toSingle(object value, float Default = 0)
        {
            try
            {
                return Convert.ToSingle(value.ToString());
            }
            catch
            {
                return Default;
            }
        }
        /// <summary>
        /// The value is cast to string and parsed inside the try.
        /// </summary>
        public static float toSingle(EncryptString value, float Default = 0)
        {
            try
            {
                return Convert.ToSingle((string)value);
            }
            catch
            {
                return Default;
            }
        }
        /// <summary>
        /// The float is read directly from the EncryptFloat's value member; Default is returned
        /// only if that read throws.
        /// </summary>
        public static float toSingle(EncryptFloat value, float Default = 0)
        {
            try
            {
                return value.value;
            }
            catch
            {
                return Default;
            }
        }

        public static double toDouble(bool value, double Default = 0)
        {
            try
            {
                return Convert.ToDouble(value);
            }
            catch
            {
                return Default;
            }
        }

        /// <summary>
        /// Every sbyte is exact as a double.
        /// </summary>
        public static double toDouble(sbyte value, double Default = 0)
        {
            try
            {
                return Convert.ToDouble(value);
            }
            catch
            {
                return Default;
            }
        }

        /// <summary>
        /// Every byte is exact as a double.
        /// </summary>
        public static double toDouble(byte value, double Default = 0)
        {
            try
            {
                return Convert.ToDouble(value);
            }
            catch
            {
                return Default;
            }
        }

        /// <summary>
        /// Every short is exact as a double.
        /// </summary>
        public static double toDouble(short value, double Default = 0)
        {
            try
            {
                return Convert.ToDouble(value);
            }
            catch
            {
                return Default;
            }
        }

        /// <summary>
        /// Every ushort is exact as a double.
        /// </summary>
        public static double toDouble(ushort value, double Default = 0)
        {
            try
            {
                return Convert.ToDouble(value);
            }
            catch
            {
                return Default;
            }
        }

        /// <summary>
        /// Every int is exact as a double.
        /// </summary>
        public static double toDouble(int value, double Default = 0)
        {
            try
            {
                return Convert.ToDouble(value);
            }
            catch
            {
                return Default;
            }
        }

        /// <summary>
        /// Every uint is exact as a double.
        /// </summary>
        public static double toDouble(uint value, double Default = 0)
        {
            try
            {
                return Convert.ToDouble(value);
            }
            catch
            {
                return Default;
            }
        }

        /// <summary>
        /// long values beyond 2^53 may round: 9007199254740993 becomes 9007199254740992.
        /// </summary>
        public static double toDouble(long value, double Default = 0)
        {
            try
            {
                return Convert.ToDouble(value);
            }
            catch
            {
                return Default;
            }
        }

        /// <summary>
        /// Large ulong values round to the nearest double.
        /// </summary>
        public static double toDouble(ulong value, double Default = 0)
        {
            try
            {
                return Convert.ToDouble(value);
            }
            catch
            {
                return Default;
            }
        }

        /// <summary>
        /// Widening keeps the float's exact binary value, so 0.1f becomes 0.10000000149011612
        /// rather than 0.1.
        /// </summary>
        public static double toDouble(float value, double Default = 0)
        {
            try
            {
                return Convert.ToDouble(value);
            }
            catch
            {
                return Default;
            }
        }

        /// <summary>
        /// A double is returned unchanged.
        /// </summary>
        public static double toDouble(double value, double Default = 0)
        {
            try
            {
                return Convert.ToDouble(value);
            }
            catch
            {
                return Default;
            }
        }

        /// <summary>
        /// A decimal is converted to the nearest double; no decimal is out of range.
        /// </summary>
        public static double toDouble(decimal value, double Default = 0)
        {
            try
            {
                return Convert.ToDouble(value);
            }
            catch
            {
                return Default;
            }
        }

        public static double toDouble(DateTime value, double Default = 0)
        {
            try
            {
                return Convert.ToDouble(value);
            }
            catch
            {
                return Default;
            }
        }
        public static double toDouble(char value, double Default = 0)
        {
            try
            {
                return Convert.ToDouble(value);
            }
            catch
            {
                return Default;
            }
        }

        /// <summary>
        /// Text is parsed in the current culture with exponents allowed: "2.5e-3" gives 0.0025
        /// where '.' is the decimal separator. A null string gives 0.
        /// </summary>
        public static double toDouble(string value, double Default = 0)
        {
            try
            {
                return Convert.ToDouble(value);
            }
            catch
            {
                return Default;
            }
        }

        public static double toDouble(object value, double Default = 0)
        {
            try
            {
                return Convert.ToDouble(value.ToString());
            }
            catch
            {
                return Default;
            }
        }
        /// <summary>
        /// The value is cast to string and parsed inside the try.
        /// </summary>
        public static double toDouble(EncryptString value, double Default = 0)
        {
            try
            {
                return Convert.ToDouble((string)value);
            }
            catch
            {
                return Default;
            }
        }

        /// <summary>
        /// toDecimal overloads produce an exact or rounded decimal; true gives 1. Default, 0 unless
        /// given, covers overflow, unsupported types and bad text.
        /// </summary>
        public static decimal toDecimal(bool value, decimal Default = 0)
        {
            try
            {
                return Convert.ToDecimal(value);
            }
            catch
            {
                return Default;
            }
        }

        /// <summary>
        /// Every sbyte is exact as a decimal.
        /// </summary>
        public static decimal toDecimal(sbyte value, decimal Default = 0)
        {
            try
            {
                return Convert.ToDecimal(value);
            }
            catch
            {
                return Default;
            }
        }

        /// <summary>
        /// Every byte is exact as a decimal.
        /// </summary>
        public static decimal toDecimal(byte value, decimal Default = 0)
        {
            try
            {
                return Convert.ToDecimal(value);
            }
            catch
            {
                return Default;
            }
        }

        /// <summary>
        /// Every short is exact as a decimal.
        /// </summary>
        public static decimal toDecimal(short value, decimal Default = 0)
        {
            try
            {
                return Convert.ToDecimal(value);
            }
            catch
            {
                return Default;
            }
        }

        /// <summary>
        /// Every ushort is exact as a decimal.
        /// </summary>
        public static decimal toDecimal(ushort value, decimal Default = 0)
        {
            try
            {
                return Convert.ToDecimal(value);
            }
            catch
            {
                return Default;
            }
        }

        /// <summary>
        /// Every int is exact as a decimal.
        /// </summary>
        public static decimal toDecimal(int value, decimal Default = 0)
        {
            try
            {
                return Convert.ToDecimal(value);
            }
            catch
            {
                return Default;
            }
        }

        /// <summary>
        /// Every uint is exact as a decimal.
        /// </summary>
        public static decimal toDecimal(uint value, decimal Default = 0)
        {
            try
            {
                return Convert.ToDecimal(value);
            }
            catch
            {
                return Default;
            }
        }

        /// <summary>
        /// Every long is exact as a decimal.
        /// </summary>
        public static decimal toDecimal(long value, decimal Default = 0)
        {
            try
            {
                return Convert.ToDecimal(value);
            }
            catch
            {
                return Default;
            }
        }

        /// <summary>
        /// Every ulong is exact as a decimal.
        /// </summary>
        public static decimal toDecimal(ulong value, decimal Default = 0)
        {
            try
            {
                return Convert.ToDecimal(value);
            }
            catch
            {
                return Default;
            }
        }

        /// <summary>
        /// float values beyond the decimal range, such as 1e30f, overflow and give Default. Other
        /// values keep about seven significant digits.
        /// </summary>
        public static decimal toDecimal(float value, decimal Default = 0)
        {
            try
            {
                return Convert.ToDecimal(value);
            }
            catch
            {
                return Default;
            }
        }

        /// <summary>
        /// double values beyond the decimal range overflow and give Default. Other values keep
        /// about fifteen significant digits.
        /// </summary>
        public static decimal toDecimal(double value, decimal Default = 0)
        {
            try
            {
                return Convert.ToDecimal(value);
            }
            catch
            {
                return Default;
            }
        }

        /// <summary>
        /// A decimal is returned unchanged.
        /// </summary>
        public static decimal toDecimal(decimal value, decimal Default = 0)
        {
            try
            {
                return Convert.ToDecimal(value);
            }
            catch
            {
                return Default;
            }
        }

        /// <summary>
        /// Convert.ToDecimal(DateTime) throws InvalidCastException, so Default is returned.
        /// </summary>
        public static decimal toDecimal(DateTime value, decimal Default = 0)
        {
            try
            {
                return Convert.ToDecimal(value);
            }
            catch
            {
                return Default;
            }
        }
        /// <summary>
        /// Convert.ToDecimal(char) throws InvalidCastException, so Default is returned.
        /// </summary>
        public static decimal toDecimal(char value, decimal Default = 0)
        {
            try
            {
                return Convert.ToDecimal(value);
            }
            catch
            {
                return Default;
            }
        }

        /// <summary>
        /// Text is parsed with decimal's number style in the current culture. "1,000.5" gives
        /// 1000.5 under a culture using ',' for grouping and '.' for decimals, but exponent text
        /// such as "1e3" gives Default. A null string gives 0.
        /// </summary>
        public static decimal toDecimal(string value, decimal Default = 0)
        {
            try
            {
                return Convert.ToDecimal(value);
            }
            catch
            {
                return Default;
            }
        }

        /// <summary>
        /// The ToString text is parsed as above, so a boxed double 1e30 becomes "1E+30" and gives
        /// Default.
        /// </summary>
        public static decimal toDecimal(object value, decimal Default = 0)
        {
            try
            {
                return Convert.ToDecimal(value.ToString());
            }
            catch
            {
                return Default;
            }
        }
        /// <summary>
        /// The value is cast to string and parsed inside the try.
        /// </summary>
        public static decimal toDecimal(EncryptString value, decimal Default = 0)
        {
            try
            {
                return Convert.ToDecimal((string)value);
            }
            catch
            {
                return Default;
            }
        }

        /// <summary>
        /// Convert.ToDateTime has no mapping from bool, numbers or char. This overload, the sbyte
        /// through decimal overloads and the char overload therefore throw InvalidCastException and
        /// return Default, which is DateTime.MinValue unless the caller passes one.
        /// </summary>
        public static DateTime toDateTime(bool value, DateTime Default = new DateTime())
        {
            try
            {
                return Convert.ToDateTime(value);
            }
            catch
            {
                return Default;
            }
        }

        /// <summary>
        /// sbyte input returns Default, as described for bool.
        /// </summary>
        public static DateTime toDateTime(sbyte value, DateTime Default = new DateTime())
        {
            try
            {
                return Convert.ToDateTime(value);
            }
            catch
            {
                return Default;
            }
        }

        /// <summary>
        /// byte input returns Default.
        /// </summary>
        public static DateTime toDateTime(byte value, DateTime Default = new DateTime())
        {
            try
            {
                return Convert.ToDateTime(value);
            }
            catch
            {
                return Default;
            }
        }

        /// <summary>
        /// short input returns Default.
        /// </summary>
        public static DateTime toDateTime(short value, DateTime Default = new DateTime())
        {
            try
            {
                return Convert.ToDateTime(value);
            }
            catch
            {
                return Default;
            }
        }

        /// <summary>
        /// ushort input returns Default.
        /// </summary>
        public static DateTime toDateTime(ushort value, DateTime Default = new DateTime())
        {
            try
            {
                return Convert.ToDateTime(value);
            }
            catch
            {
                return Default;
            }
        }

        /// <summary>
        /// int input returns Default.
        /// </summary>
        public static DateTime toDateTime(int value, DateTime Default = new DateTime())
        {
            try
            {
                return Convert.ToDateTime(value);
            }
            catch
            {
                return Default;
            }
        }

        /// <summary>
        /// uint input returns Default.
        /// </summary>
        public static DateTime toDateTime(uint value, DateTime Default = new DateTime())
        {
            try
            {
                return Convert.ToDateTime(value);
            }
            catch
            {
                return Default;
            }
        }

        /// <summary>
        /// A long is not read as a tick count here; InvalidCastException gives Default.
        /// </summary>
        public static DateTime toDateTime(long value, DateTime Default = new DateTime())
        {
            try
            {
                return Convert.ToDateTime(value);
            }
            catch
            {
                return Default;
            }
        }

        /// <summary>
        /// ulong input returns Default.
        /// </summary>
        public static DateTime toDateTime(ulong value, DateTime Default = new DateTime())
        {
            try
            {
                return Convert.ToDateTime(value);
            }
            catch
            {
                return Default;
            }
        }

        /// <summary>
        /// float input returns Default.
        /// </summary>
        public static DateTime toDateTime(float value, DateTime Default = new DateTime())
        {
            try
            {
                return Convert.ToDateTime(value);
            }
            catch
            {
                return Default;
            }
        }

        /// <summary>
        /// double input returns Default.
        /// </summary>
        public static DateTime toDateTime(double value, DateTime Default = new DateTime())
        {
            try
            {
                return Convert.ToDateTime(value);
            }
            catch
            {
                return Default;
            }
        }

        /// <summary>
        /// decimal input returns Default.
        /// </summary>
        public static DateTime toDateTime(decimal value, DateTime Default = new DateTime())
        {
            try
            {
                return Convert.ToDateTime(value);
            }
            catch
            {
                return Default;
            }
        }

        /// <summary>
        /// A DateTime is returned unchanged.
        /// </summary>
        public static DateTime toDateTime(DateTime value, DateTime Default = new DateTime())
        {
            try
            {
                return Convert.ToDateTime(value);
            }
            catch
            {
                return Default;
            }
        }
        /// <summary>
        /// char input returns Default.
        /// </summary>
        public static DateTime toDateTime(char value, DateTime Default = new DateTime())
        {
            try
            {
                return Convert.ToDateTime(value);
            }
            catch
            {
                return Default;
            }
        }

        /// <summary>
        /// Text is parsed in the current culture, so the order of day and month follows that
        /// culture. Unparseable text gives Default, but a null string returns DateTime.MinValue
        /// from Convert without reaching the catch, whatever Default is.
        /// </summary>
        public static DateTime toDateTime(string value, DateTime Default = new DateTime())
        {
            try
            {
                return Convert.ToDateTime(value);
            }
            catch
            {
                return Default;
            }
        }

        public static DateTime toDateTime(object value, DateTime Default = new DateTime())
        {
            try
            {
                // A boxed DateTime is returned as it is; anything else is formatted to text and
                // parsed in the current culture. A null value yields Default.
                return value is DateTime dateTime ? dateTime : Convert.ToDateTime(value.ToString());
            }
            catch
            {
                return Default;
            }
        }
        /// <summary>
        /// The value is cast to string and parsed as in the string overload, inside the try.
        /// </summary>
        public static DateTime toDateTime(EncryptString value, DateTime Default = new DateTime())
        {
            try
            {
                return Convert.ToDateTime((string)value);
            }
            catch
            {
                return Default;
            }
        }

        /// <summary>
        /// Convert.ToChar(bool) throws InvalidCastException, so Default, '\0' unless given, is
        /// returned.
        /// </summary>
        public static char toChar(bool value, char Default = (char)0)
        {
            try
            {
                return Convert.ToChar(value);
            }
            catch
            {
                return Default;
            }
        }

        /// <summary>
        /// An sbyte of 65 gives 'A'; negative values overflow and give Default.
        /// </summary>
        public static char toChar(sbyte value, char Default = (char)0)
        {
            try
            {
                return Convert.ToChar(value);
            }
            catch
            {
                return Default;
            }
        }

        /// <summary>
        /// Every byte is a valid char code: 65 gives 'A'.
        /// </summary>
        public static char toChar(byte value, char Default = (char)0)
        {
            try
            {
                return Convert.ToChar(value);
            }
            catch
            {
                return Default;
            }
        }

        /// <summary>
        /// Negative shorts give Default.
        /// </summary>
        public static char toChar(short value, char Default = (char)0)
        {
            try
            {
                return Convert.ToChar(value);
            }
            catch
            {
                return Default;
            }
        }

        /// <summary>
        /// Every ushort is a valid char code.
        /// </summary>
        public static char toChar(ushort value, char Default = (char)0)
        {
            try
            {
                return Convert.ToChar(value);
            }
            catch
            {
                return Default;
            }
        }

        /// <summary>
        /// An int in 0..65535 maps to that char code; 65536 or -1 gives Default.
        /// </summary>
        public static char toChar(int value, char Default = (char)0)
        {
            try
            {
                return Convert.ToChar(value);
            }
            catch
            {
                return Default;
            }
        }

        /// <summary>
        /// A uint above 65535 gives Default.
        /// </summary>
        public static char toChar(uint value, char Default = (char)0)
        {
            try
            {
                return Convert.ToChar(value);
            }
            catch
            {
                return Default;
            }
        }

        /// <summary>
        /// A long outside 0..65535 gives Default.
        /// </summary>
        public static char toChar(long value, char Default = (char)0)
        {
            try
            {
                return Convert.ToChar(value);
            }
            catch
            {
                return Default;
            }
        }

        /// <summary>
        /// A ulong above 65535 gives Default.
        /// </summary>
        public static char toChar(ulong value, char Default = (char)0)
        {
            try
            {
                return Convert.ToChar(value);
            }
            catch
            {
                return Default;
            }
        }

        /// <summary>
        /// Convert.ToChar(float) throws InvalidCastException, so Default is returned.
        /// </summary>
        public static char toChar(float value, char Default = (char)0)
        {
            try
            {
                return Convert.ToChar(value);
            }
            catch
            {
                return Default;
            }
        }

        /// <summary>
        /// The same holds for double: the result is Default.
        /// </summary>
        public static char toChar(double value, char Default = (char)0)
        {
            try
            {
                return Convert.ToChar(value);
            }
            catch
            {
                return Default;
            }
        }

        /// <summary>
        /// The same holds for decimal: the result is Default.
        /// </summary>
        public static char toChar(decimal value, char Default = (char)0)
        {
            try
            {
                return Convert.ToChar(value);
            }
            catch
            {
                return Default;
            }
        }

        /// <summary>
        /// The same holds for DateTime: the result is Default.
        /// </summary>
        public static char toChar(DateTime value, char Default = (char)0)
        {
            try
            {
                return Convert.ToChar(value);
            }
            catch
            {
                return Default;
            }
        }
        /// <summary>
        /// A char is returned unchanged.
        /// </summary>
        public static char toChar(char value, char Default = (char)0)
        {
            try
            {
                return Convert.ToChar(value);
            }
            catch
            {
                return Default;
            }
        }

        /// <summary>
        /// The string must hold exactly one character. "A" gives 'A', "AB" and "" give Default
        /// through FormatException, and null gives Default through ArgumentNullException.
        /// </summary>
        public static char toChar(string value, char Default = (char)0)
        {
            try
            {
                return Convert.ToChar(value);
            }
            catch
            {
                return Default;
            }
        }

        /// <summary>
        /// This uses ToString text, so a boxed 'A' gives 'A'. A boxed 65 becomes "65", two
        /// characters, and gives Default, unlike toChar(65).
        /// </summary>
        public static char toChar(object value, char Default = (char)0)
        {
            try
            {
                return Convert.ToChar(value.ToString());
            }
            catch
            {
                return Default;
            }
        }
        /// <summary>
        /// The value is cast to string, then the single-character rule above applies.
        /// </summary>
        public static char toChar(EncryptString value, char Default = (char)0)
        {
            try
            {
                return Convert.ToChar((string)value);
            }
            catch
            {
                return Default;
            }
        }

        /// <summary>
        /// toString overloads format with Convert.ToString; bool gives "True" or "False". Default,
        /// null unless given, is returned only if a call throws.
        /// </summary>
        public static string toString(bool value, string Default = null)
        {
            try
            {
                return Convert.ToString(value);
            }
            catch
            {
                return Default;
            }
        }

        /// <summary>
        /// Numbers are formatted with the current culture's number format, which also supplies the
        /// negative sign.
        /// </summary>
        public static string toString(sbyte value, string Default = null)
        {
            try
            {
                return Convert.ToString(value);
            }
            catch
            {
                return Default;
            }
        }

        public static string toString(byte value, string Default = null)
        {
            try
            {
                return Convert.ToString(value);
            }
            catch
            {
                return Default;
            }
        }

        public static string toString(short value, string Default = null)
        {
            try
            {
                return Convert.ToString(value);
            }
            catch
            {
                return Default;
            }
        }

        public static string toString(ushort value, string Default = null)
        {
            try
            {
                return Convert.ToString(value);
            }
            catch
            {
                return Default;
            }
        }

        /// <summary>
        /// An int is formatted in the current culture, so -5 uses that culture's negative sign.
        /// </summary>
        public static string toString(int value, string Default = null)
        {
            try
            {
                return Convert.ToString(value);
            }
            catch
            {
                return Default;
            }
        }

        public static string toString(uint value, string Default = null)
        {
            try
            {
                return Convert.ToString(value);
            }
            catch
            {
                return Default;
            }
        }

        public static string toString(long value, string Default = null)
        {
            try
            {
                return Convert.ToString(value);
            }
            catch
            {
                return Default;
            }
        }

        public static string toString(ulong value, string Default = null)
        {
            try
            {
                return Convert.ToString(value);
            }
            catch
            {
                return Default;
            }
        }

        /// <summary>
        /// Formatting follows the current culture, so 1.5f becomes "1,5" under a culture with ','
        /// as its decimal separator.
        /// </summary>
        public static string toString(float value, string Default = null)
        {
            try
            {
                return Convert.ToString(value);
            }
            catch
            {
                return Default;
            }
        }

        /// <summary>
        /// A double is formatted the same way as a float, with the current culture.
        /// </summary>
        public static string toString(double value, string Default = null)
        {
            try
            {
                return Convert.ToString(value);
            }
            catch
            {
                return Default;
            }
        }

        /// <summary>
        /// A decimal keeps its scale in the text: 1.50m becomes "1.50" where '.' is the decimal
        /// separator.
        /// </summary>
        public static string toString(decimal value, string Default = null)
        {
            try
            {
                return Convert.ToString(value);
            }
            catch
            {
                return Default;
            }
        }

        /// <summary>
        /// The current culture's general date and time pattern is used.
        /// </summary>
        public static string toString(DateTime value, string Default = null)
        {
            try
            {
                return Convert.ToString(value);
            }
            catch
            {
                return Default;
            }
        }
        /// <summary>
        /// A char becomes a one-character string.
        /// </summary>
        public static string toString(char value, string Default = null)
        {
            try
            {
                return Convert.ToString(value);
            }
            catch
            {
                return Default;
            }
        }

        /// <summary>
        /// Convert.ToString(string) returns the same string, so a null value comes back as null
        /// even when a non-null Default is passed.
        /// </summary>
        public static string toString(string value, string Default = null)
        {
            try
            {
                return Convert.ToString(value);
            }
            catch
            {
                return Default;
            }
        }

        /// <summary>
        /// The object's own ToString text is returned. A null value throws NullReferenceException
        /// there and gives Default.
        /// </summary>
        public static string toString(object value, string Default = null)
        {
            try
            {
                return Convert.ToString(value.ToString());
            }
            catch
            {
                return Default;
            }
        }
        /// <summary>
        /// EncryptString's own ToString result is returned; if that call throws, Default is
        /// returned.
        /// </summary>
        public static string toString(EncryptString value, string Default = null)
        {
            try
            {
                return value.ToString();
            }
            catch
            {
                return Default;
            }
        }
        /// <summary>
        /// EncryptInt's own ToString result is returned; a throwing call gives Default.
        /// </summary>
        public static string toString(EncryptInt value, string Default = null)
        {
            try
            {
                return value.ToString();
            }
            catch
            {
                return Default;
            }
        }
        /// <summary>
        /// EncryptLong's own ToString result is returned; a throwing call gives Default.
        /// </summary>
        public static string toString(EncryptLong value, string Default = null)
        {
            try
            {
                return value.ToString();
            }
            catch
            {
                return Default;
            }
        }
        /// <summary>
        /// EncryptFloat's own ToString result is returned; a throwing call gives Default.
        /// </summary>
        public static string toString(EncryptFloat value, string Default = null)
        {
            try
            {
                return value.ToString();
            }
            catch
            {
                return Default;
            }
        }
        /// <summary>
        /// The bytes are encoded as Base64 text: {1, 2, 3} gives "AQID" and an empty array gives
        /// "". A null array throws ArgumentNullException and gives Default.
        /// </summary>
        public static string toBase64(byte[] value, string Default = null)
        {
            try
            {
                return Convert.ToBase64String(value);
            }
            catch
            {
                return Default;
            }
        }
        /// <summary>
        /// Base64 text is decoded, so "AQID" gives {1, 2, 3}. Text whose length or characters are
        /// not valid Base64 raises FormatException, and null raises ArgumentNullException; both
        /// give Default.
        /// </summary>
        public static byte[] fromBase64(string value, byte[] Default = null)
        {
            try
            {
                return Convert.FromBase64String(value);
            }
            catch
            {
                return Default;
            }
        }
        /// <summary>
        /// Joins two 32-bit halves into one long and undoes toInt32(long, out high, out low). High
        /// 1 and low -1 give 0x1_FFFFFFFF, which is 8589934591.
        /// </summary>
        public static long toInt64(int high, int low)
        {
            // low is cast to uint so it is zero-extended. Widening a negative int straight to long
            // would fill the upper 32 bits with ones, and the OR would then wipe out high, giving
            // -1 for the example above.
            return ((long) high << 32) | ((uint) low);
        }
        /// <summary>
        /// Splits a long into its upper and lower 32 bits as signed ints. 8589934591 gives high 1
        /// and low -1, and -1 gives high -1 and low -1. Feeding the halves back to toInt64(high,
        /// low) rebuilds the value.
        /// </summary>
        public static void toInt32(long value, out int high, out int low)
        {
            // The masked value is a long in 0..4294967295. The cast to int keeps its bit pattern
            // in the default unchecked context, so 0xFFFFFFFF becomes -1.
            low = (int) (value & 0xFFFFFFFF);                          //低32位
            // >> on a long is arithmetic, so for negative values the sign bits shift down. The
            // mask and cast keep exactly the 32 bits that were the upper half.
            high = (int) ((value >> 32) & 0xFFFFFFFF);		           //高32位
        }
        /// <summary>
        /// Coerces value to TargetType by trying, in order: the no-op cases, string, enum, bool,
        /// class types, and finally Convert.ChangeType on the value's text. The order matters:
        /// string is itself a class, and enums and numeric booleans would fail in
        /// Convert.ChangeType, so each must be handled before the later branches. Any exception
        /// inside the try is swallowed and the input value is returned, so callers can receive an
        /// object that is not of TargetType.
        /// </summary>
        public static object changeType(this object value, Type TargetType)
        {
            // When there is nothing to convert or no target, the input, including null, is handed
            // back.
            if (value == null || TargetType == null)
            {
                return value;
            }
            try
            {
                // The exact runtime type is compared. A subclass of TargetType does not match here
                // and moves on to the later branches.
                Type type = value.GetType();
                if (TargetType == type)
                {
                    return value;
                }
                // This is checked before IsClass because string is a class and would otherwise be
                // routed to createInstance1.
                if (TargetType == typeof(string))
                {
                    return value.ToString();
                }
                // Enums go through their number: "2" or a boxed 2 gives the member with value 2,
                // and Enum.ToObject also accepts numbers with no defined member. A name such as
                // "Green" fails toInt32 and becomes 0, as does a long beyond the int range.
                if (TargetType.IsEnum)
                {
                    return Enum.ToObject(TargetType, ConvertEx.toInt32(value.ToString()));
                }
                // bool accepts both true/false text and numbers.
                if (TargetType == typeof(bool))
                {
                    bool flag;
                    // bool.TryParse accepts "True" or "false" in any letter case and does not
                    // throw, so text it rejects falls through to the numeric reading.
                    if (bool.TryParse(value.ToString(), out flag))
                    {
                        return flag;
                    }
                    // Otherwise the text is read as an int, and non-zero means true. "5" gives
                    // true and "0" gives false. Unparseable text such as "yes" becomes 0 and so
                    // gives false rather than the input value.
                    return ConvertEx.toBoolean(ConvertEx.toInt32(value.ToString()));
                }
                else
                {
                    // Reference types other than string are passed to createInstance1 along with
                    // the value, and its result is returned as is.
                    if (TargetType.IsClass)
                    {
                        return TargetType.createInstance1(value);
                    }
                    // Remaining value types are parsed from the value's text through IConvertible
                    // in the current culture. A boxed 3 to double gives 3.0, but a boxed 3.7 to
                    // int fails on "3.7", and the catch returns the double 3.7 unchanged.
                    return Convert.ChangeType(value.ToString(), TargetType);
                }
            }
            catch
            {
            }
            // This line is reached only after an exception, so the caller receives the unconverted
            // input.
            return value;
        }
        /// <summary>
        /// Compares two values loosely. Identical runtime types use Equals; otherwise both are
        /// turned into text, enums first into their underlying number, and compared ignoring case
        /// under the current culture. So an enum member with value 1 equals int 1, and 1.0 equals
        /// int 1 because both print "1", but 1.0 does not equal 1.0m, which prints "1.0".
        /// </summary>
        public static bool equalValue(this object v1, object v2)
        {
            // Any null gives false, including when both values are null.
            if (v1 == null || v2 == null)
            {
                return false;
            }
            Type t1 = v1.GetType();
            Type t2 = v2.GetType();

            // Values of the same type use that type's own Equals, so here "A" and "a" are
            // different strings; only mixed types reach the case-insensitive text comparison.
            if (t1 == t2)
            {
                return v1.Equals(v2);
            }

            if(t1.IsEnum)
            {
                // The number is taken in the enum's own underlying type (int, byte, long, ...).
                v1 = Convert.ChangeType(v1, Enum.GetUnderlyingType(t1));
            }
            // The right-hand enum is reduced to its number as well, so two different enum types
            // with equal numbers compare equal.
            if (t2.IsEnum)
            {
                v2 = Convert.ChangeType(v2, Enum.GetUnderlyingType(t2));
            }
            // Comparing text makes the result depend on formatting. A string "TRUE" equals bool
            // true because "True" matches ignoring case, and the string "1.5" equals double 1.5
            // only under a culture that prints '.' as the decimal separator.
            string s1 = v1.ToString();
            string s2 = v2.ToString();
            return s1.Equals(s2, StringComparison.CurrentCultureIgnoreCase);
        }
    }
}
