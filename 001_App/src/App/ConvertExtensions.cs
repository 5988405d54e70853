/*
 * Gives every primitive value, string, boxed object and a few wrapper types fluent conversion
 * calls that do not throw. Each toXxx method hands its input to one System.Convert call, or to one
 * member of the wrapper, inside a try block, and returns the caller's Default when that call
 * throws for any reason. The static type of the receiver fixes at compile time which overload
 * runs, so a boxed number goes through the object overload and its ToString text rather than
 * through the numeric one. The methods share no state and need no call order. The rounding,
 * ceiling and floor helpers at the end work by scaling with powers of ten.
 */
namespace App
{
	/// <summary>
	/// The catch blocks are bare, so format, overflow, invalid-cast and null-reference failures all
	/// collapse into Default, with no way to tell which one happened. Because Default lies in the
	/// target type's own range, a result equal to Default cannot be told apart from a real
	/// conversion that yields the same value: "0".toInt32() and "abc".toInt32() both return 0.
	/// </summary>
	public static class ConvertExtensions
	{
#region convertto Boolean
		public static bool toBoolean(this bool value, bool Default = false)
		{
			try
			{
				return System.Convert.ToBoolean(value);
			}
			catch
			{
				return Default;
			}
		}
		/// <summary>
		/// Convert treats any nonzero number as true and zero as false, so (sbyte)-3 gives true.
		/// The same rule holds for every integer overload in this section.
		/// </summary>
		public static bool toBoolean(this sbyte value, bool Default = false)
		{
			try
			{
				return System.Convert.ToBoolean(value);
			}
			catch
			{
				return Default;
			}
		}
		public static bool toBoolean(this byte value, bool Default = false)
		{
			try
			{
				return System.Convert.ToBoolean(value);
			}
			catch
			{
				return Default;
			}
		}
		public static bool toBoolean(this short value, bool Default = false)
		{
			try
			{
				return System.Convert.ToBoolean(value);
			}
			catch
			{
				return Default;
			}
		}
		public static bool toBoolean(this ushort value, bool Default = false)
		{
			try
			{
				return System.Convert.ToBoolean(value);
			}
			catch
			{
				return Default;
			}
		}
		public static bool toBoolean(this int value, bool Default = false)
		{
			try
			{
				return System.Convert.ToBoolean(value);
			}
			catch
			{
				return Default;
			}
		}
		public static bool toBoolean(this uint value, bool Default = false)
		{
			try
			{
				return System.Convert.ToBoolean(value);
			}
			catch
			{
				return Default;
			}
		}
		public static bool toBoolean(this long value, bool Default = false)
		{
			try
			{
				return System.Convert.ToBoolean(value);
			}
			catch
			{
				return Default;
			}
		}
		public static bool toBoolean(this ulong value, bool Default = false)
		{
			try
			{
				return System.Convert.ToBoolean(value);
			}
			catch
			{
				return Default;
			}
		}
		/// <summary>
		/// Floating-point inputs use the same nonzero test. NaN is unequal to zero and so gives
		/// true, while 0f and -0f give false.
		/// </summary>
		public static bool toBoolean(this float value, bool Default = false)
		{
			try
			{
				return System.Convert.ToBoolean(value);
			}
			catch
			{
				return Default;
			}
		}
		public static bool toBoolean(this double value, bool Default = false)
		{
			try
			{
				return System.Convert.ToBoolean(value);
			}
			catch
			{
				return Default;
			}
		}
		public static bool toBoolean(this decimal value, bool Default = false)
		{
			try
			{
				return System.Convert.ToBoolean(value);
			}
			catch
			{
				return Default;
			}
		}
		/// <summary>
		/// Convert has no Boolean meaning for a DateTime and throws InvalidCastException, so this
		/// overload returns Default for every input.
		/// </summary>
		public static bool toBoolean(this System.DateTime value, bool Default = false)
		{
			try
			{
				return System.Convert.ToBoolean(value);
			}
			catch
			{
				return Default;
			}
		}
		/// <summary>
		/// Char to Boolean also throws InvalidCastException in Convert. The result is therefore
		/// Default every time, rather than a test on the code point.
		/// </summary>
		public static bool toBoolean(this char value, bool Default = false)
		{
			try
			{
				return System.Convert.ToBoolean(value);
			}
			catch
			{
				return Default;
			}
		}
		/// <summary>
		/// Parses only the words true and false, in any letter case and with surrounding whitespace
		/// allowed. "1" or "yes" throw FormatException and give Default. A null string makes
		/// Convert return false without throwing, so Default is ignored in that one case:
		/// ((string)null).toBoolean(true) is false.
		/// </summary>
		public static bool toBoolean(this string value, bool Default = false)
		{
			try
			{
				return System.Convert.ToBoolean(value);
			}
			catch
			{
				return Default;
			}
		}
		/// <summary>
		/// Chosen when the receiver's static type is object or a type with no overload of its own.
		/// It converts value.ToString(), so a boxed true gives "True" and then true, but a boxed
		/// int 1 gives "1", which fails to parse and returns Default. A null receiver throws
		/// NullReferenceException inside the try and also returns Default.
		/// </summary>
		public static bool toBoolean(this object value, bool Default = false)
		{
			try
			{
				return System.Convert.ToBoolean(value.ToString());
			}
			catch
			{
				return Default;
			}
		}
#endregion
#region convertto SByte
		/// <summary>
		/// true becomes 1 and false becomes 0. This mapping holds for every numeric target below.
		/// </summary>
		public static sbyte toSByte(this bool value, sbyte Default = 0)
		{
			try
			{
				return System.Convert.ToSByte(value);
			}
			catch
			{
				return Default;
			}
		}
		public static sbyte toSByte(this sbyte value, sbyte Default = 0)
		{
			try
			{
				return System.Convert.ToSByte(value);
			}
			catch
			{
				return Default;
			}
		}
		/// <summary>
		/// Byte values 0 to 127 pass through. Values 128 to 255 exceed sbyte's range, raise
		/// OverflowException and return Default, so 200 gives 0 with the default Default.
		/// </summary>
		public static sbyte toSByte(this byte value, sbyte Default = 0)
		{
			try
			{
				return System.Convert.ToSByte(value);
			}
			catch
			{
				return Default;
			}
		}
		public static sbyte toSByte(this short value, sbyte Default = 0)
		{
			try
			{
				return System.Convert.ToSByte(value);
			}
			catch
			{
				return Default;
			}
		}
		public static sbyte toSByte(this ushort value, sbyte Default = 0)
		{
			try
			{
				return System.Convert.ToSByte(value);
			}
			catch
			{
				return Default;
			}
		}
		/// <summary>
		/// Anything outside -128 to 127 overflows: 127 stays 127, while 300 returns Default.
		/// </summary>
		public static sbyte toSByte(this int value, sbyte Default = 0)
		{
			try
			{
				return System.Convert.ToSByte(value);
			}
			catch
			{
				return Default;
			}
		}
		public static sbyte toSByte(this uint value, sbyte Default = 0)
		{
			try
			{
				return System.Convert.ToSByte(value);
			}
			catch
			{
				return Default;
			}
		}
		public static sbyte toSByte(this long value, sbyte Default = 0)
		{
			try
			{
				return System.Convert.ToSByte(value);
			}
			catch
			{
				return Default;
			}
		}
		public static sbyte toSByte(this ulong value, sbyte Default = 0)
		{
			try
			{
				return System.Convert.ToSByte(value);
			}
			catch
			{
				return Default;
			}
		}
		/// <summary>
		/// Convert first rounds to the nearest whole number, with ties going to the even neighbour,
		/// and only then checks the range. So 2.5f gives 2, 3.5f gives 4, and -128.6f rounds to
		/// -129 and returns Default. NaN and infinities also overflow to Default.
		/// </summary>
		public static sbyte toSByte(this float value, sbyte Default = 0)
		{
			try
			{
				return System.Convert.ToSByte(value);
			}
			catch
			{
				return Default;
			}
		}
		public static sbyte toSByte(this double value, sbyte Default = 0)
		{
			try
			{
				return System.Convert.ToSByte(value);
			}
			catch
			{
				return Default;
			}
		}
		public static sbyte toSByte(this decimal value, sbyte Default = 0)
		{
			try
			{
				return System.Convert.ToSByte(value);
			}
			catch
			{
				return Default;
			}
		}
		/// <summary>
		/// Convert throws InvalidCastException for DateTime to any numeric type. This overload,
		/// like the DateTime overloads in the other numeric sections, therefore always returns
		/// Default.
		/// </summary>
		public static sbyte toSByte(this System.DateTime value, sbyte Default = 0)
		{
			try
			{
				return System.Convert.ToSByte(value);
			}
			catch
			{
				return Default;
			}
		}
		/// <summary>
		/// Uses the character's UTF-16 code unit: 'A' gives 65, and any character above 127
		/// overflows and returns Default.
		/// </summary>
		public static sbyte toSByte(this char value, sbyte Default = 0)
		{
			try
			{
				return System.Convert.ToSByte(value);
			}
			catch
			{
				return Default;
			}
		}
		/// <summary>
		/// Parses in the current culture with integer style, which allows an optional sign and
		/// surrounding whitespace, so " -12 " gives -12. "12.0" or a hex form throw FormatException
		/// and give Default. A null string makes Convert return 0 without throwing, so Default does
		/// not apply to null.
		/// </summary>
		public static sbyte toSByte(this string value, sbyte Default = 0)
		{
			try
			{
				return System.Convert.ToSByte(value);
			}
			catch
			{
				return Default;
			}
		}
		/// <summary>
		/// Formats the boxed value with ToString and reparses it, which differs from calling a
		/// numeric overload directly. A double 3.7 held in an object becomes "3.7", fails integer
		/// parsing and returns Default, whereas 3.7.toSByte() rounds to 4.
		/// </summary>
		public static sbyte toSByte(this object value, sbyte Default = 0)
		{
			try
			{
				return System.Convert.ToSByte(value.ToString());
			}
			catch
			{
				return Default;
			}
		}
		/// <summary>
		/// The cast invokes the wrapper's user-defined conversion to string, and the text is then
		/// parsed exactly as the string overload does. An exception from the conversion itself also
		/// ends in Default.
		/// </summary>
		public static sbyte toSByte(this EncryptString value, sbyte Default = 0)
		{
			try
			{
				return System.Convert.ToSByte((string) value);
			}
			catch
			{
				return Default;
			}
		}
#endregion
#region convertto Byte
		public static byte toByte(this bool value, byte Default = 0)
		{
			try
			{
				return System.Convert.ToByte(value);
			}
			catch
			{
				return Default;
			}
		}
		/// <summary>
		/// Any negative sbyte overflows byte, so -1 returns Default; 0 to 127 pass through
		/// unchanged.
		/// </summary>
		public static byte toByte(this sbyte value, byte Default = 0)
		{
			try
			{
				return System.Convert.ToByte(value);
			}
			catch
			{
				return Default;
			}
		}
		public static byte toByte(this byte value, byte Default = 0)
		{
			try
			{
				return System.Convert.ToByte(value);
			}
			catch
			{
				return Default;
			}
		}
		public static byte toByte(this short value, byte Default = 0)
		{
			try
			{
				return System.Convert.ToByte(value);
			}
			catch
			{
				return Default;
			}
		}
		public static byte toByte(this ushort value, byte Default = 0)
		{
			try
			{
				return System.Convert.ToByte(value);
			}
			catch
			{
				return Default;
			}
		}
		/// <summary>
		/// Only 0 to 255 fit: 255 stays 255, while 256 and -1 both return Default.
		/// </summary>
		public static byte toByte(this int value, byte Default = 0)
		{
			try
			{
				return System.Convert.ToByte(value);
			}
			catch
			{
				return Default;
			}
		}
		public static byte toByte(this uint value, byte Default = 0)
		{
			try
			{
				return System.Convert.ToByte(value);
			}
			catch
			{
				return Default;
			}
		}
		public static byte toByte(this long value, byte Default = 0)
		{
			try
			{
				return System.Convert.ToByte(value);
			}
			catch
			{
				return Default;
			}
		}
		public static byte toByte(this ulong value, byte Default = 0)
		{
			try
			{
				return System.Convert.ToByte(value);
			}
			catch
			{
				return Default;
			}
		}
		/// <summary>
		/// Rounds half to even before the range check, so 254.5f gives 254, while 255.5f rounds to
		/// 256, overflows and returns Default.
		/// </summary>
		public static byte toByte(this float value, byte Default = 0)
		{
			try
			{
				return System.Convert.ToByte(value);
			}
			catch
			{
				return Default;
			}
		}
		public static byte toByte(this double value, byte Default = 0)
		{
			try
			{
				return System.Convert.ToByte(value);
			}
			catch
			{
				return Default;
			}
		}
		public static byte toByte(this decimal value, byte Default = 0)
		{
			try
			{
				return System.Convert.ToByte(value);
			}
			catch
			{
				return Default;
			}
		}
		public static byte toByte(this System.DateTime value, byte Default = 0)
		{
			try
			{
				return System.Convert.ToByte(value);
			}
			catch
			{
				return Default;
			}
		}
		/// <summary>
		/// Characters whose code unit is above 255 overflow and return Default; 'A' gives 65.
		/// </summary>
		public static byte toByte(this char value, byte Default = 0)
		{
			try
			{
				return System.Convert.ToByte(value);
			}
			catch
			{
				return Default;
			}
		}
		/// <summary>
		/// Uses the same culture-aware integer parse as the sbyte version: "255" gives 255, "256"
		/// overflows to Default, and a null string gives 0.
		/// </summary>
		public static byte toByte(this string value, byte Default = 0)
		{
			try
			{
				return System.Convert.ToByte(value);
			}
			catch
			{
				return Default;
			}
		}
		public static byte toByte(this object value, byte Default = 0)
		{
			try
			{
				return System.Convert.ToByte(value.ToString());
			}
			catch
			{
				return Default;
			}
		}
		/// <summary>
		/// Parses the text from the wrapper's string conversion. A failure in either step returns
		/// Default.
		/// </summary>
		public static byte toByte(this EncryptString value, byte Default = 0)
		{
			try
			{
				return System.Convert.ToByte((string) value);
			}
			catch
			{
				return Default;
			}
		}
#endregion
#region convertto Int16
		public static short toInt16(this bool value, short Default = 0)
		{
			try
			{
				return System.Convert.ToInt16(value);
			}
			catch
			{
				return Default;
			}
		}
		public static short toInt16(this sbyte value, short Default = 0)
		{
			try
			{
				return System.Convert.ToInt16(value);
			}
			catch
			{
				return Default;
			}
		}
		public static short toInt16(this byte value, short Default = 0)
		{
			try
			{
				return System.Convert.ToInt16(value);
			}
			catch
			{
				return Default;
			}
		}
		public static short toInt16(this short value, short Default = 0)
		{
			try
			{
				return System.Convert.ToInt16(value);
			}
			catch
			{
				return Default;
			}
		}
		/// <summary>
		/// ushort values above 32767 exceed short, so 40000 returns Default.
		/// </summary>
		public static short toInt16(this ushort value, short Default = 0)
		{
			try
			{
				return System.Convert.ToInt16(value);
			}
			catch
			{
				return Default;
			}
		}
		/// <summary>
		/// Keeps -32768 to 32767. 40000 and -40000 return Default rather than wrapping around.
		/// </summary>
		public static short toInt16(this int value, short Default = 0)
		{
			try
			{
				return System.Convert.ToInt16(value);
			}
			catch
			{
				return Default;
			}
		}
		public static short toInt16(this uint value, short Default = 0)
		{
			try
			{
				return System.Convert.ToInt16(value);
			}
			catch
			{
				return Default;
			}
		}
		public static short toInt16(this long value, short Default = 0)
		{
			try
			{
				return System.Convert.ToInt16(value);
			}
			catch
			{
				return Default;
			}
		}
		public static short toInt16(this ulong value, short Default = 0)
		{
			try
			{
				return System.Convert.ToInt16(value);
			}
			catch
			{
				return Default;
			}
		}
		/// <summary>
		/// Rounds half to even, then checks the range: 1.5f gives 2, while 32767.6f rounds to 32768
		/// and returns Default.
		/// </summary>
		public static short toInt16(this float value, short Default = 0)
		{
			try
			{
				return System.Convert.ToInt16(value);
			}
			catch
			{
				return Default;
			}
		}
		public static short toInt16(this double value, short Default = 0)
		{
			try
			{
				return System.Convert.ToInt16(value);
			}
			catch
			{
				return Default;
			}
		}
		public static short toInt16(this decimal value, short Default = 0)
		{
			try
			{
				return System.Convert.ToInt16(value);
			}
			catch
			{
				return Default;
			}
		}
		public static short toInt16(this System.DateTime value, short Default = 0)
		{
			try
			{
				return System.Convert.ToInt16(value);
			}
			catch
			{
				return Default;
			}
		}
		/// <summary>
		/// Code units above 32767 overflow short and return Default, even though they are valid
		/// characters.
		/// </summary>
		public static short toInt16(this char value, short Default = 0)
		{
			try
			{
				return System.Convert.ToInt16(value);
			}
			catch
			{
				return Default;
			}
		}
		/// <summary>
		/// Uses a culture-aware integer parse: "-32768" gives -32768, "" throws FormatException and
		/// gives Default, and null gives 0.
		/// </summary>
		public static short toInt16(this string value, short Default = 0)
		{
			try
			{
				return System.Convert.ToInt16(value);
			}
			catch
			{
				return Default;
			}
		}
		/// <summary>
		/// Converts through the ToString text, so it succeeds only for boxed values whose text is a
		/// whole number in range.
		/// </summary>
		public static short toInt16(this object value, short Default = 0)
		{
			try
			{
				return System.Convert.ToInt16(value.ToString());
			}
			catch
			{
				return Default;
			}
		}
		public static short toInt16(this EncryptString value, short Default = 0)
		{
			try
			{
				return System.Convert.ToInt16((string) value);
			}
			catch
			{
				return Default;
			}
		}
#endregion
#region convertto UInt16
		public static ushort toUInt16(this bool value, ushort Default = 0)
		{
			try
			{
				return System.Convert.ToUInt16(value);
			}
			catch
			{
				return Default;
			}
		}
		/// <summary>
		/// Negative sbyte values cannot be unsigned and return Default; the rest widen unchanged.
		/// </summary>
		public static ushort toUInt16(this sbyte value, ushort Default = 0)
		{
			try
			{
				return System.Convert.ToUInt16(value);
			}
			catch
			{
				return Default;
			}
		}
		public static ushort toUInt16(this byte value, ushort Default = 0)
		{
			try
			{
				return System.Convert.ToUInt16(value);
			}
			catch
			{
				return Default;
			}
		}
		public static ushort toUInt16(this short value, ushort Default = 0)
		{
			try
			{
				return System.Convert.ToUInt16(value);
			}
			catch
			{
				return Default;
			}
		}
		public static ushort toUInt16(this ushort value, ushort Default = 0)
		{
			try
			{
				return System.Convert.ToUInt16(value);
			}
			catch
			{
				return Default;
			}
		}
		/// <summary>
		/// Keeps 0 to 65535: 70000 and -1 both return Default.
		/// </summary>
		public static ushort toUInt16(this int value, ushort Default = 0)
		{
			try
			{
				return System.Convert.ToUInt16(value);
			}
			catch
			{
				return Default;
			}
		}
		public static ushort toUInt16(this uint value, ushort Default = 0)
		{
			try
			{
				return System.Convert.ToUInt16(value);
			}
			catch
			{
				return Default;
			}
		}
		public static ushort toUInt16(this long value, ushort Default = 0)
		{
			try
			{
				return System.Convert.ToUInt16(value);
			}
			catch
			{
				return Default;
			}
		}
		public static ushort toUInt16(this ulong value, ushort Default = 0)
		{
			try
			{
				return System.Convert.ToUInt16(value);
			}
			catch
			{
				return Default;
			}
		}
		/// <summary>
		/// A float that rounds to a negative number, such as -3.2f, returns Default. 65535.4f
		/// rounds to 65535 and fits.
		/// </summary>
		public static ushort toUInt16(this float value, ushort Default = 0)
		{
			try
			{
				return System.Convert.ToUInt16(value);
			}
			catch
			{
				return Default;
			}
		}
		public static ushort toUInt16(this double value, ushort Default = 0)
		{
			try
			{
				return System.Convert.ToUInt16(value);
			}
			catch
			{
				return Default;
			}
		}
		public static ushort toUInt16(this decimal value, ushort Default = 0)
		{
			try
			{
				return System.Convert.ToUInt16(value);
			}
			catch
			{
				return Default;
			}
		}
		public static ushort toUInt16(this System.DateTime value, ushort Default = 0)
		{
			try
			{
				return System.Convert.ToUInt16(value);
			}
			catch
			{
				return Default;
			}
		}
		/// <summary>
		/// Every char's code unit lies in 0 to 65535, so this returns the code unit itself; 'A'
		/// gives 65.
		/// </summary>
		public static ushort toUInt16(this char value, ushort Default = 0)
		{
			try
			{
				return System.Convert.ToUInt16(value);
			}
			catch
			{
				return Default;
			}
		}
		/// <summary>
		/// A leading minus sign on a nonzero number overflows: "-1" returns Default, while "65535"
		/// gives 65535.
		/// </summary>
		public static ushort toUInt16(this string value, ushort Default = 0)
		{
			try
			{
				return System.Convert.ToUInt16(value);
			}
			catch
			{
				return Default;
			}
		}
		public static ushort toUInt16(this object value, ushort Default = 0)
		{
			try
			{
				return System.Convert.ToUInt16(value.ToString());
			}
			catch
			{
				return Default;
			}
		}
		public static ushort toUInt16(this EncryptString value, ushort Default = 0)
		{
			try
			{
				return System.Convert.ToUInt16((string) value);
			}
			catch
			{
				return Default;
			}
		}
#endregion
#region convertto Int32
		public static int toInt32(this bool value, int Default = 0)
		{
			try
			{
				return System.Convert.ToInt32(value);
			}
			catch
			{
				return Default;
			}
		}
		public static int toInt32(this sbyte value, int Default = 0)
		{
			try
			{
				return System.Convert.ToInt32(value);
			}
			catch
			{
				return Default;
			}
		}
		public static int toInt32(this byte value, int Default = 0)
		{
			try
			{
				return System.Convert.ToInt32(value);
			}
			catch
			{
				return Default;
			}
		}
		public static int toInt32(this short value, int Default = 0)
		{
			try
			{
				return System.Convert.ToInt32(value);
			}
			catch
			{
				return Default;
			}
		}
		public static int toInt32(this ushort value, int Default = 0)
		{
			try
			{
				return System.Convert.ToInt32(value);
			}
			catch
			{
				return Default;
			}
		}
		public static int toInt32(this int value, int Default = 0)
		{
			try
			{
				return System.Convert.ToInt32(value);
			}
			catch
			{
				return Default;
			}
		}
		/// <summary>
		/// uint values above 2147483647 do not fit, so 3000000000 returns Default.
		/// </summary>
		public static int toInt32(this uint value, int Default = 0)
		{
			try
			{
				return System.Convert.ToInt32(value);
			}
			catch
			{
				return Default;
			}
		}
		/// <summary>
		/// Long values outside the int range return Default rather than wrapping around.
		/// </summary>
		public static int toInt32(this long value, int Default = 0)
		{
			try
			{
				return System.Convert.ToInt32(value);
			}
			catch
			{
				return Default;
			}
		}
		public static int toInt32(this ulong value, int Default = 0)
		{
			try
			{
				return System.Convert.ToInt32(value);
			}
			catch
			{
				return Default;
			}
		}
		/// <summary>
		/// Rounding is half to even, not truncation: 2.5f gives 2, 3.5f gives 4 and -2.7f gives -3.
		/// NaN and out-of-range values give Default.
		/// </summary>
		public static int toInt32(this float value, int Default = 0)
		{
			try
			{
				return System.Convert.ToInt32(value);
			}
			catch
			{
				return Default;
			}
		}
		/// <summary>
		/// 2147483647.4 rounds to 2147483647 and fits, while 2147483647.6 rounds past the maximum
		/// and returns Default.
		/// </summary>
		public static int toInt32(this double value, int Default = 0)
		{
			try
			{
				return System.Convert.ToInt32(value);
			}
			catch
			{
				return Default;
			}
		}
		public static int toInt32(this decimal value, int Default = 0)
		{
			try
			{
				return System.Convert.ToInt32(value);
			}
			catch
			{
				return Default;
			}
		}
		public static int toInt32(this System.DateTime value, int Default = 0)
		{
			try
			{
				return System.Convert.ToInt32(value);
			}
			catch
			{
				return Default;
			}
		}
		/// <summary>
		/// Yields the UTF-16 code unit, not a digit value: '7' gives 55, not 7.
		/// </summary>
		public static int toInt32(this char value, int Default = 0)
		{
			try
			{
				return System.Convert.ToInt32(value);
			}
			catch
			{
				return Default;
			}
		}
		/// <summary>
		/// Uses a culture-aware integer parse: "42" gives 42, "4.2" and "" give Default, and
		/// "2147483648" overflows to Default. A null string gives 0 without reaching Default.
		/// </summary>
		public static int toInt32(this string value, int Default = 0)
		{
			try
			{
				return System.Convert.ToInt32(value);
			}
			catch
			{
				return Default;
			}
		}
		/// <summary>
		/// Formats and then reparses the value. A boxed 42L becomes "42" and gives 42, while a
		/// boxed 4.2 fails and gives Default.
		/// </summary>
		public static int toInt32(this object value, int Default = 0)
		{
			try
			{
				return System.Convert.ToInt32(value.ToString());
			}
			catch
			{
				return Default;
			}
		}
		/// <summary>
		/// The string produced by the wrapper's conversion is parsed like any other string.
		/// </summary>
		public static int toInt32(this EncryptString value, int Default = 0)
		{
			try
			{
				return System.Convert.ToInt32((string) value);
			}
			catch
			{
				return Default;
			}
		}
		/// <summary>
		/// Reads the wrapper's value member directly, with no parsing or range check. Any exception
		/// raised while reading it returns Default.
		/// </summary>
		public static int toInt32(this EncryptInt value, int Default = 0)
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
#endregion
#region convertto UInt32
		public static uint toUInt32(this bool value, uint Default = 0)
		{
			try
			{
				return System.Convert.ToUInt32(value);
			}
			catch
			{
				return Default;
			}
		}
		public static uint toUInt32(this sbyte value, uint Default = 0)
		{
			try
			{
				return System.Convert.ToUInt32(value);
			}
			catch
			{
				return Default;
			}
		}
		public static uint toUInt32(this byte value, uint Default = 0)
		{
			try
			{
				return System.Convert.ToUInt32(value);
			}
			catch
			{
				return Default;
			}
		}
		/// <summary>
		/// Negative shorts return Default; 0 to 32767 widen unchanged.
		/// </summary>
		public static uint toUInt32(this short value, uint Default = 0)
		{
			try
			{
				return System.Convert.ToUInt32(value);
			}
			catch
			{
				return Default;
			}
		}
		public static uint toUInt32(this ushort value, uint Default = 0)
		{
			try
			{
				return System.Convert.ToUInt32(value);
			}
			catch
			{
				return Default;
			}
		}
		/// <summary>
		/// Negative ints return Default, so -1 gives 0 with the default Default rather than
		/// 4294967295.
		/// </summary>
		public static uint toUInt32(this int value, uint Default = 0)
		{
			try
			{
				return System.Convert.ToUInt32(value);
			}
			catch
			{
				return Default;
			}
		}
		public static uint toUInt32(this uint value, uint Default = 0)
		{
			try
			{
				return System.Convert.ToUInt32(value);
			}
			catch
			{
				return Default;
			}
		}
		public static uint toUInt32(this long value, uint Default = 0)
		{
			try
			{
				return System.Convert.ToUInt32(value);
			}
			catch
			{
				return Default;
			}
		}
		public static uint toUInt32(this ulong value, uint Default = 0)
		{
			try
			{
				return System.Convert.ToUInt32(value);
			}
			catch
			{
				return Default;
			}
		}
		/// <summary>
		/// Rounds half to even first. Results below zero or above 4294967295 return Default.
		/// </summary>
		public static uint toUInt32(this float value, uint Default = 0)
		{
			try
			{
				return System.Convert.ToUInt32(value);
			}
			catch
			{
				return Default;
			}
		}
		public static uint toUInt32(this double value, uint Default = 0)
		{
			try
			{
				return System.Convert.ToUInt32(value);
			}
			catch
			{
				return Default;
			}
		}
		public static uint toUInt32(this decimal value, uint Default = 0)
		{
			try
			{
				return System.Convert.ToUInt32(value);
			}
			catch
			{
				return Default;
			}
		}
		public static uint toUInt32(this System.DateTime value, uint Default = 0)
		{
			try
			{
				return System.Convert.ToUInt32(value);
			}
			catch
			{
				return Default;
			}
		}
		public static uint toUInt32(this char value, uint Default = 0)
		{
			try
			{
				return System.Convert.ToUInt32(value);
			}
			catch
			{
				return Default;
			}
		}
		/// <summary>
		/// "4294967295" gives the maximum, while "4294967296" and "-5" overflow to Default; null
		/// gives 0.
		/// </summary>
		public static uint toUInt32(this string value, uint Default = 0)
		{
			try
			{
				return System.Convert.ToUInt32(value);
			}
			catch
			{
				return Default;
			}
		}
		public static uint toUInt32(this object value, uint Default = 0)
		{
			try
			{
				return System.Convert.ToUInt32(value.ToString());
			}
			catch
			{
				return Default;
			}
		}
		public static uint toUInt32(this EncryptString value, uint Default = 0)
		{
			try
			{
				return System.Convert.ToUInt32((string) value);
			}
			catch
			{
				return Default;
			}
		}
#endregion
#region convertto Int64
		public static long toInt64(this bool value, long Default = 0)
		{
			try
			{
				return System.Convert.ToInt64(value);
			}
			catch
			{
				return Default;
			}
		}
		public static long toInt64(this sbyte value, long Default = 0)
		{
			try
			{
				return System.Convert.ToInt64(value);
			}
			catch
			{
				return Default;
			}
		}
		public static long toInt64(this byte value, long Default = 0)
		{
			try
			{
				return System.Convert.ToInt64(value);
			}
			catch
			{
				return Default;
			}
		}
		public static long toInt64(this short value, long Default = 0)
		{
			try
			{
				return System.Convert.ToInt64(value);
			}
			catch
			{
				return Default;
			}
		}
		public static long toInt64(this ushort value, long Default = 0)
		{
			try
			{
				return System.Convert.ToInt64(value);
			}
			catch
			{
				return Default;
			}
		}
		public static long toInt64(this int value, long Default = 0)
		{
			try
			{
				return System.Convert.ToInt64(value);
			}
			catch
			{
				return Default;
			}
		}
		public static long toInt64(this uint value, long Default = 0)
		{
			try
			{
				return System.Convert.ToInt64(value);
			}
			catch
			{
				return Default;
			}
		}
		public static long toInt64(this long value, long Default = 0)
		{
			try
			{
				return System.Convert.ToInt64(value);
			}
			catch
			{
				return Default;
			}
		}
		/// <summary>
		/// ulong values above 9223372036854775807 return Default.
		/// </summary>
		public static long toInt64(this ulong value, long Default = 0)
		{
			try
			{
				return System.Convert.ToInt64(value);
			}
			catch
			{
				return Default;
			}
		}
		/// <summary>
		/// Rounds half to even. NaN, infinities and values beyond long's range return Default.
		/// </summary>
		public static long toInt64(this float value, long Default = 0)
		{
			try
			{
				return System.Convert.ToInt64(value);
			}
			catch
			{
				return Default;
			}
		}
		public static long toInt64(this double value, long Default = 0)
		{
			try
			{
				return System.Convert.ToInt64(value);
			}
			catch
			{
				return Default;
			}
		}
		public static long toInt64(this decimal value, long Default = 0)
		{
			try
			{
				return System.Convert.ToInt64(value);
			}
			catch
			{
				return Default;
			}
		}
		/// <summary>
		/// Convert does not map a DateTime to its Ticks. It throws InvalidCastException, so this
		/// returns Default.
		/// </summary>
		public static long toInt64(this System.DateTime value, long Default = 0)
		{
			try
			{
				return System.Convert.ToInt64(value);
			}
			catch
			{
				return Default;
			}
		}
		public static long toInt64(this char value, long Default = 0)
		{
			try
			{
				return System.Convert.ToInt64(value);
			}
			catch
			{
				return Default;
			}
		}
		/// <summary>
		/// Uses a culture-aware integer parse: null gives 0, and text beyond long's range overflows
		/// to Default.
		/// </summary>
		public static long toInt64(this string value, long Default = 0)
		{
			try
			{
				return System.Convert.ToInt64(value);
			}
			catch
			{
				return Default;
			}
		}
		public static long toInt64(this object value, long Default = 0)
		{
			try
			{
				return System.Convert.ToInt64(value.ToString());
			}
			catch
			{
				return Default;
			}
		}
		public static long toInt64(this EncryptString value, long Default = 0)
		{
			try
			{
				return System.Convert.ToInt64((string) value);
			}
			catch
			{
				return Default;
			}
		}
		/// <summary>
		/// Reads the wrapper's value member directly. Any exception raised while reading it returns
		/// Default.
		/// </summary>
		public static long toInt64(this EncryptLong value, long Default = 0)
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
#endregion
#region convertto UInt64
		public static ulong toUInt64(this bool value, ulong Default = 0UL)
		{
			try
			{
				return System.Convert.ToUInt64(value);
			}
			catch
			{
				return Default;
			}
		}
		public static ulong toUInt64(this sbyte value, ulong Default = 0UL)
		{
			try
			{
				return System.Convert.ToUInt64(value);
			}
			catch
			{
				return Default;
			}
		}
		public static ulong toUInt64(this byte value, ulong Default = 0UL)
		{
			try
			{
				return System.Convert.ToUInt64(value);
			}
			catch
			{
				return Default;
			}
		}
		public static ulong toUInt64(this short value, ulong Default = 0UL)
		{
			try
			{
				return System.Convert.ToUInt64(value);
			}
			catch
			{
				return Default;
			}
		}
		public static ulong toUInt64(this ushort value, ulong Default = 0UL)
		{
			try
			{
				return System.Convert.ToUInt64(value);
			}
			catch
			{
				return Default;
			}
		}
		/// <summary>
		/// Negative ints return Default; non-negative ones widen unchanged.
		/// </summary>
		public static ulong toUInt64(this int value, ulong Default = 0UL)
		{
			try
			{
				return System.Convert.ToUInt64(value);
			}
			catch
			{
				return Default;
			}
		}
		public static ulong toUInt64(this uint value, ulong Default = 0UL)
		{
			try
			{
				return System.Convert.ToUInt64(value);
			}
			catch
			{
				return Default;
			}
		}
		/// <summary>
		/// Only negative longs fail, since every other long fits in ulong.
		/// </summary>
		public static ulong toUInt64(this long value, ulong Default = 0UL)
		{
			try
			{
				return System.Convert.ToUInt64(value);
			}
			catch
			{
				return Default;
			}
		}
		public static ulong toUInt64(this ulong value, ulong Default = 0UL)
		{
			try
			{
				return System.Convert.ToUInt64(value);
			}
			catch
			{
				return Default;
			}
		}
		public static ulong toUInt64(this float value, ulong Default = 0UL)
		{
			try
			{
				return System.Convert.ToUInt64(value);
			}
			catch
			{
				return Default;
			}
		}
		/// <summary>
		/// Rounds half to even. Negative results and values past ulong's maximum return Default.
		/// </summary>
		public static ulong toUInt64(this double value, ulong Default = 0UL)
		{
			try
			{
				return System.Convert.ToUInt64(value);
			}
			catch
			{
				return Default;
			}
		}
		public static ulong toUInt64(this decimal value, ulong Default = 0UL)
		{
			try
			{
				return System.Convert.ToUInt64(value);
			}
			catch
			{
				return Default;
			}
		}
		public static ulong toUInt64(this System.DateTime value, ulong Default = 0UL)
		{
			try
			{
				return System.Convert.ToUInt64(value);
			}
			catch
			{
				return Default;
			}
		}
		public static ulong toUInt64(this char value, ulong Default = 0UL)
		{
			try
			{
				return System.Convert.ToUInt64(value);
			}
			catch
			{
				return Default;
			}
		}
		/// <summary>
		/// "18446744073709551615" gives the maximum, one more overflows to Default, and "-1" also
		/// returns Default.
		/// </summary>
		public static ulong toUInt64(this string value, ulong Default = 0UL)
		{
			try
			{
				return System.Convert.ToUInt64(value);
			}
			catch
			{
				return Default;
			}
		}
		public static ulong toUInt64(this object value, ulong Default = 0UL)
		{
			try
			{
				return System.Convert.ToUInt64(value.ToString());
			}
			catch
			{
				return Default;
			}
		}
		public static ulong toUInt64(this EncryptString value, ulong Default = 0UL)
		{
			try
			{
				return System.Convert.ToUInt64((string) value);
			}
			catch
			{
				return Default;
			}
		}
#endregion
#region convertto Single
		/// <summary>
		/// true gives 1f and false gives 0f.
		/// </summary>
		public static float toSingle(this bool value, float Default = 0f)
		{
			try
			{
				return System.Convert.ToSingle(value);
			}
			catch
			{
				return Default;
			}
		}
		public static float toSingle(this sbyte value, float Default = 0f)
		{
			try
			{
				return System.Convert.ToSingle(value);
			}
			catch
			{
				return Default;
			}
		}
		public static float toSingle(this byte value, float Default = 0f)
		{
			try
			{
				return System.Convert.ToSingle(value);
			}
			catch
			{
				return Default;
			}
		}
		public static float toSingle(this short value, float Default = 0f)
		{
			try
			{
				return System.Convert.ToSingle(value);
			}
			catch
			{
				return Default;
			}
		}
		public static float toSingle(this ushort value, float Default = 0f)
		{
			try
			{
				return System.Convert.ToSingle(value);
			}
			catch
			{
				return Default;
			}
		}
		public static float toSingle(this int value, float Default = 0f)
		{
			try
			{
				return System.Convert.ToSingle(value);
			}
			catch
			{
				return Default;
			}
		}
		public static float toSingle(this uint value, float Default = 0f)
		{
			try
			{
				return System.Convert.ToSingle(value);
			}
			catch
			{
				return Default;
			}
		}
		/// <summary>
		/// Does not throw: large longs are rounded to the nearest float, so 16777217 becomes
		/// 16777216.
		/// </summary>
		public static float toSingle(this long value, float Default = 0f)
		{
			try
			{
				return System.Convert.ToSingle(value);
			}
			catch
			{
				return Default;
			}
		}
		public static float toSingle(this ulong value, float Default = 0f)
		{
			try
			{
				return System.Convert.ToSingle(value);
			}
			catch
			{
				return Default;
			}
		}
		public static float toSingle(this float value, float Default = 0f)
		{
			try
			{
				return System.Convert.ToSingle(value);
			}
			catch
			{
				return Default;
			}
		}
		/// <summary>
		/// Narrowing does not throw here. Values beyond float's range become infinity rather than
		/// Default, and extra precision is rounded away.
		/// </summary>
		public static float toSingle(this double value, float Default = 0f)
		{
			try
			{
				return System.Convert.ToSingle(value);
			}
			catch
			{
				return Default;
			}
		}
		public static float toSingle(this decimal value, float Default = 0f)
		{
			try
			{
				return System.Convert.ToSingle(value);
			}
			catch
			{
				return Default;
			}
		}
		/// <summary>
		/// Like the other DateTime overloads, this always returns Default.
		/// </summary>
		public static float toSingle(this System.DateTime value, float Default = 0f)
		{
			try
			{
				return System.Convert.ToSingle(value);
			}
			catch
			{
				return Default;
			}
		}
		/// <summary>
		/// Unlike the integer targets, Convert throws InvalidCastException for char to float, so
		/// this always returns Default.
		/// </summary>
		public static float toSingle(this char value, float Default = 0f)
		{
			try
			{
				return System.Convert.ToSingle(value);
			}
			catch
			{
				return Default;
			}
		}
		/// <summary>
		/// Parses with the current culture, which can change the meaning. In a culture where the
		/// period is a group separator, "1.5" reads as 15, and where a comma is the decimal
		/// separator, "1,5" reads as 1.5. A null string gives 0f.
		/// </summary>
		public static float toSingle(this string value, float Default = 0f)
		{
			try
			{
				return System.Convert.ToSingle(value);
			}
			catch
			{
				return Default;
			}
		}
		/// <summary>
		/// ToString and the parse both use the current culture, so a boxed number formats and
		/// reparses consistently. A boxed int 3 gives 3f, and a null receiver gives Default.
		/// </summary>
		public static float toSingle(this object value, float Default = 0f)
		{
			try
			{
				return System.Convert.ToSingle(value.ToString());
			}
			catch
			{
				return Default;
			}
		}
		public static float toSingle(this EncryptString value, float Default = 0f)
		{
			try
			{
				return System.Convert.ToSingle((string) value);
			}
			catch
			{
				return Default;
			}
		}
		/// <summary>
		/// Reads the wrapper's value member directly, without parsing.
		/// </summary>
		public static float toSingle(this EncryptFloat value, float Default = 0f)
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
#endregion
#region convertto Double
		public static double toDouble(this bool value, double Default = 0.0)
		{
			try
			{
				return System.Convert.ToDouble(value);
			}
			catch
			{
				return Default;
			}
		}
		public static double toDouble(this sbyte value, double Default = 0.0)
		{
			try
			{
				return System.Convert.ToDouble(value);
			}
			catch
			{
				return Default;
			}
		}
		public static double toDouble(this byte value, double Default = 0.0)
		{
			try
			{
				return System.Convert.ToDouble(value);
			}
			catch
			{
				return Default;
			}
		}
		public static double toDouble(this short value, double Default = 0.0)
		{
			try
			{
				return System.Convert.ToDouble(value);
			}
			catch
			{
				return Default;
			}
		}
		public static double toDouble(this ushort value, double Default = 0.0)
		{
			try
			{
				return System.Convert.ToDouble(value);
			}
			catch
			{
				return Default;
			}
		}
		public static double toDouble(this int value, double Default = 0.0)
		{
			try
			{
				return System.Convert.ToDouble(value);
			}
			catch
			{
				return Default;
			}
		}
		public static double toDouble(this uint value, double Default = 0.0)
		{
			try
			{
				return System.Convert.ToDouble(value);
			}
			catch
			{
				return Default;
			}
		}
		public static double toDouble(this long value, double Default = 0.0)
		{
			try
			{
				return System.Convert.ToDouble(value);
			}
			catch
			{
				return Default;
			}
		}
		/// <summary>
		/// Converts without throwing. ulong.MaxValue becomes 18446744073709551616, because double
		/// cannot hold every 64-bit integer.
		/// </summary>
		public static double toDouble(this ulong value, double Default = 0.0)
		{
			try
			{
				return System.Convert.ToDouble(value);
			}
			catch
			{
				return Default;
			}
		}
		/// <summary>
		/// Widening is exact in binary, so floats that look like short decimals show their float
		/// error: 0.1f becomes about 0.10000000149.
		/// </summary>
		public static double toDouble(this float value, double Default = 0.0)
		{
			try
			{
				return System.Convert.ToDouble(value);
			}
			catch
			{
				return Default;
			}
		}
		public static double toDouble(this double value, double Default = 0.0)
		{
			try
			{
				return System.Convert.ToDouble(value);
			}
			catch
			{
				return Default;
			}
		}
		public static double toDouble(this decimal value, double Default = 0.0)
		{
			try
			{
				return System.Convert.ToDouble(value);
			}
			catch
			{
				return Default;
			}
		}
		public static double toDouble(this System.DateTime value, double Default = 0.0)
		{
			try
			{
				return System.Convert.ToDouble(value);
			}
			catch
			{
				return Default;
			}
		}
		/// <summary>
		/// Convert throws InvalidCastException for char to double, so this always returns Default.
		/// </summary>
		public static double toDouble(this char value, double Default = 0.0)
		{
			try
			{
				return System.Convert.ToDouble(value);
			}
			catch
			{
				return Default;
			}
		}
		/// <summary>
		/// Uses a culture-aware parse that allows exponents and group separators. Null gives 0, and
		/// unparsable text gives Default.
		/// </summary>
		public static double toDouble(this string value, double Default = 0.0)
		{
			try
			{
				return System.Convert.ToDouble(value);
			}
			catch
			{
				return Default;
			}
		}
		public static double toDouble(this object value, double Default = 0.0)
		{
			try
			{
				return System.Convert.ToDouble(value.ToString());
			}
			catch
			{
				return Default;
			}
		}
		public static double toDouble(this EncryptString value, double Default = 0.0)
		{
			try
			{
				return System.Convert.ToDouble((string) value);
			}
			catch
			{
				return Default;
			}
		}
#endregion
#region convertto Decimal
		public static decimal toDecimal(this bool value, decimal Default = 0m)
		{
			try
			{
				return System.Convert.ToDecimal(value);
			}
			catch
			{
				return Default;
			}
		}
		public static decimal toDecimal(this sbyte value, decimal Default = 0m)
		{
			try
			{
				return System.Convert.ToDecimal(value);
			}
			catch
			{
				return Default;
			}
		}
		public static decimal toDecimal(this byte value, decimal Default = 0m)
		{
			try
			{
				return System.Convert.ToDecimal(value);
			}
			catch
			{
				return Default;
			}
		}
		public static decimal toDecimal(this short value, decimal Default = 0m)
		{
			try
			{
				return System.Convert.ToDecimal(value);
			}
			catch
			{
				return Default;
			}
		}
		public static decimal toDecimal(this ushort value, decimal Default = 0m)
		{
			try
			{
				return System.Convert.ToDecimal(value);
			}
			catch
			{
				return Default;
			}
		}
		public static decimal toDecimal(this int value, decimal Default = 0m)
		{
			try
			{
				return System.Convert.ToDecimal(value);
			}
			catch
			{
				return Default;
			}
		}
		public static decimal toDecimal(this uint value, decimal Default = 0m)
		{
			try
			{
				return System.Convert.ToDecimal(value);
			}
			catch
			{
				return Default;
			}
		}
		public static decimal toDecimal(this long value, decimal Default = 0m)
		{
			try
			{
				return System.Convert.ToDecimal(value);
			}
			catch
			{
				return Default;
			}
		}
		public static decimal toDecimal(this ulong value, decimal Default = 0m)
		{
			try
			{
				return System.Convert.ToDecimal(value);
			}
			catch
			{
				return Default;
			}
		}
		/// <summary>
		/// Keeps at most seven significant digits of the float. NaN, infinities and magnitudes
		/// beyond decimal's range throw OverflowException and return Default.
		/// </summary>
		public static decimal toDecimal(this float value, decimal Default = 0m)
		{
			try
			{
				return System.Convert.ToDecimal(value);
			}
			catch
			{
				return Default;
			}
		}
		/// <summary>
		/// Keeps at most fifteen significant digits. NaN, infinities and values beyond about 7.9e28
		/// return Default.
		/// </summary>
		public static decimal toDecimal(this double value, decimal Default = 0m)
		{
			try
			{
				return System.Convert.ToDecimal(value);
			}
			catch
			{
				return Default;
			}
		}
		public static decimal toDecimal(this decimal value, decimal Default = 0m)
		{
			try
			{
				return System.Convert.ToDecimal(value);
			}
			catch
			{
				return Default;
			}
		}
		public static decimal toDecimal(this System.DateTime value, decimal Default = 0m)
		{
			try
			{
				return System.Convert.ToDecimal(value);
			}
			catch
			{
				return Default;
			}
		}
		/// <summary>
		/// Convert throws InvalidCastException for char to decimal, so the result is always
		/// Default.
		/// </summary>
		public static decimal toDecimal(this char value, decimal Default = 0m)
		{
			try
			{
				return System.Convert.ToDecimal(value);
			}
			catch
			{
				return Default;
			}
		}
		/// <summary>
		/// Parses in number style with the current culture. A sign, a decimal point and group
		/// separators are allowed but exponents are not, so "1e3" returns Default; null gives 0.
		/// </summary>
		public static decimal toDecimal(this string value, decimal Default = 0m)
		{
			try
			{
				return System.Convert.ToDecimal(value);
			}
			catch
			{
				return Default;
			}
		}
		/// <summary>
		/// A boxed double that formats in exponent form, such as 1E-07, fails the number-style
		/// parse and returns Default.
		/// </summary>
		public static decimal toDecimal(this object value, decimal Default = 0m)
		{
			try
			{
				return System.Convert.ToDecimal(value.ToString());
			}
			catch
			{
				return Default;
			}
		}
		public static decimal toDecimal(this EncryptString value, decimal Default = 0m)
		{
			try
			{
				return System.Convert.ToDecimal((string) value);
			}
			catch
			{
				return Default;
			}
		}
#endregion
#region convertto DateTime
		/// <summary>
		/// Convert has no route from bool or any number to DateTime and throws
		/// InvalidCastException. This overload and the numeric ones after it therefore return
		/// Default, which is DateTime.MinValue unless the caller passes another value.
		/// </summary>
		public static System.DateTime toDateTime(this bool value, System.DateTime Default = default(System.DateTime))
		{
			try
			{
				return System.Convert.ToDateTime(value);
			}
			catch
			{
				return Default;
			}
		}
		public static System.DateTime toDateTime(this sbyte value, System.DateTime Default = default(System.DateTime))
		{
			try
			{
				return System.Convert.ToDateTime(value);
			}
			catch
			{
				return Default;
			}
		}
		public static System.DateTime toDateTime(this byte value, System.DateTime Default = default(System.DateTime))
		{
			try
			{
				return System.Convert.ToDateTime(value);
			}
			catch
			{
				return Default;
			}
		}
		public static System.DateTime toDateTime(this short value, System.DateTime Default = default(System.DateTime))
		{
			try
			{
				return System.Convert.ToDateTime(value);
			}
			catch
			{
				return Default;
			}
		}
		public static System.DateTime toDateTime(this ushort value, System.DateTime Default = default(System.DateTime))
		{
			try
			{
				return System.Convert.ToDateTime(value);
			}
			catch
			{
				return Default;
			}
		}
		public static System.DateTime toDateTime(this int value, System.DateTime Default = default(System.DateTime))
		{
			try
			{
				return System.Convert.ToDateTime(value);
			}
			catch
			{
				return Default;
			}
		}
		public static System.DateTime toDateTime(this uint value, System.DateTime Default = default(System.DateTime))
		{
			try
			{
				return System.Convert.ToDateTime(value);
			}
			catch
			{
				return Default;
			}
		}
		public static System.DateTime toDateTime(this long value, System.DateTime Default = default(System.DateTime))
		{
			try
			{
				return System.Convert.ToDateTime(value);
			}
			catch
			{
				return Default;
			}
		}
		public static System.DateTime toDateTime(this ulong value, System.DateTime Default = default(System.DateTime))
		{
			try
			{
				return System.Convert.ToDateTime(value);
			}
			catch
			{
				return Default;
			}
		}
		public static System.DateTime toDateTime(this float value, System.DateTime Default = default(System.DateTime))
		{
			try
			{
				return System.Convert.ToDateTime(value);
			}
			catch
			{
				return Default;
			}
		}
		public static System.DateTime toDateTime(this double value, System.DateTime Default = default(System.DateTime))
		{
			try
			{
				return System.Convert.ToDateTime(value);
			}
			catch
			{
				return Default;
			}
		}
		public static System.DateTime toDateTime(this decimal value, System.DateTime Default = default(System.DateTime))
		{
			try
			{
				return System.Convert.ToDateTime(value);
			}
			catch
			{
				return Default;
			}
		}
		/// <summary>
		/// Returns value unchanged.
		/// </summary>
		public static System.DateTime toDateTime(this System.DateTime value, System.DateTime Default = default(System.DateTime))
		{
			try
			{
				return System.Convert.ToDateTime(value);
			}
			catch
			{
				return Default;
			}
		}
		/// <summary>
		/// Char also throws InvalidCastException in Convert, so this always returns Default.
		/// </summary>
		public static System.DateTime toDateTime(this char value, System.DateTime Default = default(System.DateTime))
		{
			try
			{
				return System.Convert.ToDateTime(value);
			}
			catch
			{
				return Default;
			}
		}
		/// <summary>
		/// Parses with the current culture's date and time patterns; text that fits none throws
		/// FormatException and returns Default. A null string makes Convert return
		/// DateTime.MinValue directly, which matches Default only when no Default was passed.
		/// </summary>
		public static System.DateTime toDateTime(this string value, System.DateTime Default = default(System.DateTime))
		{
			try
			{
				return System.Convert.ToDateTime(value);
			}
			catch
			{
				return Default;
			}
		}
		/// <summary>
		/// Round-trips through ToString in the current culture. A boxed DateTime keeps its date and
		/// time only to whole seconds, because the default format shows no fractions. A null
		/// receiver returns Default.
		/// </summary>
		public static System.DateTime toDateTime(this object value, System.DateTime Default = default(System.DateTime))
		{
			try
			{
				return System.Convert.ToDateTime(value.ToString());
			}
			catch
			{
				return Default;
			}
		}
		/// <summary>
		/// Parses the text from the wrapper's string conversion as a date.
		/// </summary>
		public static System.DateTime toDateTime(this EncryptString value, System.DateTime Default = default(System.DateTime))
		{
			try
			{
				return System.Convert.ToDateTime((string) value);
			}
			catch
			{
				return Default;
			}
		}
#endregion
#region convertto Char
		/// <summary>
		/// Convert throws InvalidCastException for bool to char, so the result is always Default,
		/// which is '\0' unless passed.
		/// </summary>
		public static char toChar(this bool value, char Default = '\0')
		{
			try
			{
				return System.Convert.ToChar(value);
			}
			catch
			{
				return Default;
			}
		}
		/// <summary>
		/// Non-negative values map to that code unit, so 65 gives 'A'. Negative values overflow and
		/// return Default.
		/// </summary>
		public static char toChar(this sbyte value, char Default = '\0')
		{
			try
			{
				return System.Convert.ToChar(value);
			}
			catch
			{
				return Default;
			}
		}
		public static char toChar(this byte value, char Default = '\0')
		{
			try
			{
				return System.Convert.ToChar(value);
			}
			catch
			{
				return Default;
			}
		}
		public static char toChar(this short value, char Default = '\0')
		{
			try
			{
				return System.Convert.ToChar(value);
			}
			catch
			{
				return Default;
			}
		}
		public static char toChar(this ushort value, char Default = '\0')
		{
			try
			{
				return System.Convert.ToChar(value);
			}
			catch
			{
				return Default;
			}
		}
		/// <summary>
		/// Values 0 to 65535 give that code unit, while 65536 and -1 return Default.
		/// </summary>
		public static char toChar(this int value, char Default = '\0')
		{
			try
			{
				return System.Convert.ToChar(value);
			}
			catch
			{
				return Default;
			}
		}
		public static char toChar(this uint value, char Default = '\0')
		{
			try
			{
				return System.Convert.ToChar(value);
			}
			catch
			{
				return Default;
			}
		}
		public static char toChar(this long value, char Default = '\0')
		{
			try
			{
				return System.Convert.ToChar(value);
			}
			catch
			{
				return Default;
			}
		}
		public static char toChar(this ulong value, char Default = '\0')
		{
			try
			{
				return System.Convert.ToChar(value);
			}
			catch
			{
				return Default;
			}
		}
		/// <summary>
		/// Convert does not turn floating-point values into char and throws InvalidCastException.
		/// This overload, the double overload and the decimal overload therefore always return
		/// Default.
		/// </summary>
		public static char toChar(this float value, char Default = '\0')
		{
			try
			{
				return System.Convert.ToChar(value);
			}
			catch
			{
				return Default;
			}
		}
		public static char toChar(this double value, char Default = '\0')
		{
			try
			{
				return System.Convert.ToChar(value);
			}
			catch
			{
				return Default;
			}
		}
		public static char toChar(this decimal value, char Default = '\0')
		{
			try
			{
				return System.Convert.ToChar(value);
			}
			catch
			{
				return Default;
			}
		}
		public static char toChar(this System.DateTime value, char Default = '\0')
		{
			try
			{
				return System.Convert.ToChar(value);
			}
			catch
			{
				return Default;
			}
		}
		public static char toChar(this char value, char Default = '\0')
		{
			try
			{
				return System.Convert.ToChar(value);
			}
			catch
			{
				return Default;
			}
		}
		/// <summary>
		/// Succeeds only for a one-character string, so "A" gives 'A'. "" and "AB" throw
		/// FormatException and a null string throws ArgumentNullException, and all of these return
		/// Default.
		/// </summary>
		public static char toChar(this string value, char Default = '\0')
		{
			try
			{
				return System.Convert.ToChar(value);
			}
			catch
			{
				return Default;
			}
		}
		/// <summary>
		/// Uses the text, not the number. A boxed int 7 becomes "7" and gives the digit '7' rather
		/// than code unit 7, and a boxed 12 gives Default because "12" has two characters.
		/// </summary>
		public static char toChar(this object value, char Default = '\0')
		{
			try
			{
				return System.Convert.ToChar(value.ToString());
			}
			catch
			{
				return Default;
			}
		}
		public static char toChar(this EncryptString value, char Default = '\0')
		{
			try
			{
				return System.Convert.ToChar((string) value);
			}
			catch
			{
				return Default;
			}
		}
#endregion
#region convertto String
		/// <summary>
		/// Produces "True" or "False" with a capital letter, which the toBoolean string overload
		/// accepts back.
		/// </summary>
		public static string toString(this bool value, string Default = null)
		{
			try
			{
				return System.Convert.ToString(value);
			}
			catch
			{
				return Default;
			}
		}
		public static string toString(this sbyte value, string Default = null)
		{
			try
			{
				return System.Convert.ToString(value);
			}
			catch
			{
				return Default;
			}
		}
		public static string toString(this byte value, string Default = null)
		{
			try
			{
				return System.Convert.ToString(value);
			}
			catch
			{
				return Default;
			}
		}
		public static string toString(this short value, string Default = null)
		{
			try
			{
				return System.Convert.ToString(value);
			}
			catch
			{
				return Default;
			}
		}
		public static string toString(this ushort value, string Default = null)
		{
			try
			{
				return System.Convert.ToString(value);
			}
			catch
			{
				return Default;
			}
		}
		public static string toString(this int value, string Default = null)
		{
			try
			{
				return System.Convert.ToString(value);
			}
			catch
			{
				return Default;
			}
		}
		public static string toString(this uint value, string Default = null)
		{
			try
			{
				return System.Convert.ToString(value);
			}
			catch
			{
				return Default;
			}
		}
		public static string toString(this long value, string Default = null)
		{
			try
			{
				return System.Convert.ToString(value);
			}
			catch
			{
				return Default;
			}
		}
		public static string toString(this ulong value, string Default = null)
		{
			try
			{
				return System.Convert.ToString(value);
			}
			catch
			{
				return Default;
			}
		}
		/// <summary>
		/// Formats with the current culture, so 1.5f may read "1,5". The toSingle string overload
		/// parses it back correctly only under the same culture.
		/// </summary>
		public static string toString(this float value, string Default = null)
		{
			try
			{
				return System.Convert.ToString(value);
			}
			catch
			{
				return Default;
			}
		}
		public static string toString(this double value, string Default = null)
		{
			try
			{
				return System.Convert.ToString(value);
			}
			catch
			{
				return Default;
			}
		}
		public static string toString(this decimal value, string Default = null)
		{
			try
			{
				return System.Convert.ToString(value);
			}
			catch
			{
				return Default;
			}
		}
		/// <summary>
		/// Uses the current culture's default date and time format, which has no fractional
		/// seconds. Calling toDateTime on the result in the same culture recovers the value to the
		/// second.
		/// </summary>
		public static string toString(this System.DateTime value, string Default = null)
		{
			try
			{
				return System.Convert.ToString(value);
			}
			catch
			{
				return Default;
			}
		}
		public static string toString(this char value, string Default = null)
		{
			try
			{
				return System.Convert.ToString(value);
			}
			catch
			{
				return Default;
			}
		}
		/// <summary>
		/// Returns the same string. A null string stays null regardless of Default, since Convert
		/// does not throw on it.
		/// </summary>
		public static string toString(this string value, string Default = null)
		{
			try
			{
				return System.Convert.ToString(value);
			}
			catch
			{
				return Default;
			}
		}
		/// <summary>
		/// A null receiver throws inside the try and returns Default. Otherwise the result is just
		/// value.ToString(), because converting a string to string returns it unchanged.
		/// </summary>
		public static string toString(this object value, string Default = null)
		{
			try
			{
				return System.Convert.ToString(value.ToString());
			}
			catch
			{
				return Default;
			}
		}
		/// <summary>
		/// Calls the wrapper's own ToString rather than the string conversion that the other
		/// EncryptString overloads cast through. An exception from it returns Default.
		/// </summary>
		public static string toString(this EncryptString value, string Default = null)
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
		/// Calls the wrapper's ToString, and any exception from it returns Default. The EncryptLong
		/// and EncryptFloat overloads below work the same way.
		/// </summary>
		public static string toString(this EncryptInt value, string Default = null)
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
		public static string toString(this EncryptLong value, string Default = null)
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
		public static string toString(this EncryptFloat value, string Default = null)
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
		/// Encodes with the standard Base64 alphabet and '=' padding, turning every three bytes
		/// into four characters. An empty array gives an empty string, and a null array throws
		/// ArgumentNullException and returns Default.
		/// </summary>
		public static string toBase64(this byte[] value, string Default = null)
		{
			try
			{
				return System.Convert.ToBase64String(value);
			}
			catch
			{
				return Default;
			}
		}
#endregion
		/// <summary>
		/// Decodes standard Base64 and ignores whitespace. Text with a bad length or a character
		/// outside the alphabet throws FormatException, and a null string throws
		/// ArgumentNullException; both return Default. Default is null unless passed, so callers
		/// must check for it.
		/// </summary>
		public static byte[] fromBase64(this string value, byte[] Default = null)
		{
			try
			{
				return System.Convert.FromBase64String(value);
			}
			catch
			{
				return Default;
			}
		}
		/// <summary>
		/// Rounds to a power of ten, where positive digits count tens places, the opposite of the
		/// float and double versions: digits 2 rounds to hundreds. Math.Round here breaks ties
		/// toward the even neighbour, so 1250 gives 1200 and 1350 gives 1400.
		/// </summary>
		public static int round(this int value, int digits = 0)
		{
			try
			{
				// m is a double, so value / m below is floating division rather than integer
				// division and keeps the fraction for rounding.
				double m = System.Math.Pow(10, digits);
				// The product is already a whole number, so the cast to int only drops the
				// floating type: 12 * 100 gives 1200.
				return (int) (System.Math.Round(value / m) * m);
			}
			catch
			{
				return value;
			}
		}
		/// <summary>
		/// Non-negative digits count decimal places, while negative digits round to tens, hundreds
		/// and so on. Ties go away from zero, unlike the int version.
		/// </summary>
		public static float round(this float value, int digits = 0)
		{
			try
			{
				if (digits >= 0)
				{
					float d = (float) System.Math.Pow(10, digits);
					// Scales the value so the last digit to keep sits in the ones place: 1.25f
					// with digits 1 becomes 12.5.
					value *= d;
					// Rounding in double with ties away from zero turns 12.5 into 13, and dividing
					// by 10 gives 1.3f.
					float round = (float) System.Math.Round(value, System.MidpointRounding.AwayFromZero) / d;
					return round;
				}
				// Negative digits divide by the matching power of ten instead. With digits -2, m
				// is 100, so 1234.5f becomes 12.345, rounds to 12 and is scaled back to 1200.
				float m = (float) System.Math.Pow(10, -digits);
				value /= m;
				value = (float) System.Math.Round(value, System.MidpointRounding.AwayFromZero);
				value *= m;
				return value;
			}
			catch
			{
				return value;
			}
		}
		/// <summary>
		/// Uses the same scheme as the float version, in double precision: with digits 2, 0.125
		/// becomes 12.5, rounds away from zero to 13 and gives 0.13.
		/// </summary>
		public static double round(this double value, int digits = 0)
		{
			try
			{
				if (digits >= 0)
				{
					double d = System.Math.Pow(10, digits);
					value *= d;
					double round = System.Math.Round(value, System.MidpointRounding.AwayFromZero) / d;
					return round;
				}
				// For negative digits, -1250.0 with digits -2 becomes -12.5, rounds away from zero
				// to -13 and returns -1300.
				double m = System.Math.Pow(10, -digits);
				value /= m;
				value = System.Math.Round(value, System.MidpointRounding.AwayFromZero);
				value *= m;
				return value;
			}
			catch
			{
				return value;
			}
		}
		/// <summary>
		/// Rounds twice: first to the given decimal places, then to a whole number, both with ties
		/// away from zero. The two steps can differ from one: 2.46f with digits 1 becomes 2.5 and
		/// then 3, while digits 0 gives 2. The cast then only drops the already whole float.
		/// </summary>
		public static int roundToInt(this float value, int digits = 0)
		{
			return (int) value.round(digits).round();
		}
		/// <summary>
		/// Applies the same two-step rounding in double: 2.46 with digits 1 gives 2.5, then 3.
		/// </summary>
		public static int roundToInt(this double value, int digits = 0)
		{
			return (int) value.round(digits).round();
		}
		/// <summary>
		/// Rounds up to a multiple of ten to the power digits: 1201 with digits 2 gives 12.01,
		/// whose ceiling is 13, so 1300. For negatives, up means toward zero, so -1299 gives -1200.
		/// </summary>
		public static int ceiling(this int value, int digits = 0)
		{
			try
			{
				double m = System.Math.Pow(10, digits);
				return (int) (System.Math.Ceiling(value / m) * m);
			}
			catch
			{
				return value;
			}
		}
		/// <summary>
		/// Takes no digits, unlike the int overload. It rounds up to a whole number in double
		/// before narrowing back, so -1.5f gives -1f.
		/// </summary>
		public static float ceiling(this float value)
		{
			try
			{
				return (float) System.Math.Ceiling(value);
			}
			catch
			{
				return value;
			}
		}
		/// <summary>
		/// NaN and infinities come back unchanged from Math.Ceiling.
		/// </summary>
		public static double ceiling(this double value)
		{
			try
			{
				return System.Math.Ceiling(value);
			}
			catch
			{
				return value;
			}
		}
		/// <summary>
		/// Rounds down to a multiple of ten to the power digits: 1299 with digits 2 gives 1200, and
		/// -1201 gives -13 times 100, which is -1300.
		/// </summary>
		public static int floor(this int value, int digits = 0)
		{
			try
			{
				double m = System.Math.Pow(10, digits);
				return (int) (System.Math.Floor(value / m) * m);
			}
			catch
			{
				return value;
			}
		}
		/// <summary>
		/// Rounds down to a whole number in double and narrows back, so -1.5f gives -2f.
		/// </summary>
		public static float floor(this float value)
		{
			try
			{
				return (float) System.Math.Floor(value);
			}
			catch
			{
				return value;
			}
		}
		/// <summary>
		/// NaN and infinities pass through Math.Floor unchanged.
		/// </summary>
		public static double floor(this double value)
		{
			try
			{
				return System.Math.Floor(value);
			}
			catch
			{
				return value;
			}
		}
		/// <summary>
		/// Applies max first and min second, so when min is greater than max the result is always
		/// min: clamp(5, 10, 0) gives 10. With normal bounds, clamp(15, 0, 10) gives 10 and
		/// clamp(-3, 0, 10) gives 0.
		/// </summary>
		public static int clamp(this int value, int min, int max)
		{
			return System.Math.Max(System.Math.Min(value, max), min);
		}
		public static long clamp(this long value, long min, long max)
		{
			return System.Math.Max(System.Math.Min(value, max), min);
		}
		/// <summary>
		/// A NaN value stays NaN, because Math.Min and Math.Max return NaN when either argument is
		/// NaN. The double overload below behaves the same way.
		/// </summary>
		public static float clamp(this float value, float min, float max)
		{
			return System.Math.Max(System.Math.Min(value, max), min);
		}
		public static double clamp(this double value, double min, double max)
		{
			return System.Math.Max(System.Math.Min(value, max), min);
		}
	}
}
