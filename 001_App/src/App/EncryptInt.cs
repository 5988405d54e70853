/*
 * Wraps an int so that the object holds it only in encoded form: the decimal text of the packed
 * ulong from Encrypt.EncryptInt, decoded again on every read of value. Implicit conversions into
 * the type build a new instance through the constructors, and conversions out go through
 * ConvertEx, so an instance can stand in where an int is expected. Comparison, arithmetic and
 * bitwise operators decode both sides and work on plain ints. They return int rather than a
 * wrapper, except ++ and --, which build a new instance.
 */
using System;

namespace App
{
    [Serializable]
    public class EncryptInt
    {
        /// <summary>
        /// This is the only instance field, so serialized data holds the encoded text and never the
        /// plain int. Text assigned here directly skips encrypt, and text whose halves mismatch
        /// reads back as int.MaxValue.
        /// </summary>
        public String _value;

        public EncryptInt()
        {
            // Zero is encoded like any other int, so even a default instance keeps no plain value.
            this.value = 0;
        }

        public EncryptInt(int value)
        {
            this.value = value;
        }

        public EncryptInt(String value)
        {
            this.value = ConvertEx.toInt32(value, 0);
        }

        public EncryptInt(Object value)
        {
            this.value = ConvertEx.toInt32(value, 0);
        }

        public int value
        {
            // Each read parses and decodes _value again, so repeated reads repeat that work. The
            // setter is protected, so apart from the public field, outside code changes the number
            // only by building a new instance.
            get { return decrypt(_value); }
            protected set { _value = encrypt(value); }
        }

        public static String encrypt(int value)
        {
            // The packed ulong is kept as decimal text, so the stored form is at most 20 digits,
            // the length of ulong.MaxValue.
            return Encrypt.EncryptInt(value).ToString();
        }
        public static int decrypt(String value)
        {
            // Text that parses to a packed value with mismatched halves decodes to int.MaxValue
            // rather than throwing.
            return Encrypt.DecryptInt(ConvertEx.toUInt64(value, 0));
        }

        public override string ToString()
        {
            return this.value.ToString();
        }

        /// <summary>
        /// Equality goes through ConvertEx.toInt32, so it matches against any object that converts
        /// to the same int; an object that does not convert is compared as 0, and null is unequal.
        /// </summary>
        public override bool Equals(object a)
        {
            return a != null && this.value.Equals(ConvertEx.toInt32(a, 0));
        }
        public override int GetHashCode()
        {
            // Hashes the decoded int, in line with Equals for instances and for plain ints with
            // the same value.
            return this.value.GetHashCode();
        }

        public static implicit operator EncryptInt(String value)
        {
            return new EncryptInt(value);
        }
        public static implicit operator EncryptInt(sbyte value)
        {
            return new EncryptInt((int)value);
        }
        public static implicit operator EncryptInt(byte value)
        {
            return new EncryptInt((int)value);
        }
        public static implicit operator EncryptInt(short value)
        {
            return new EncryptInt((int)value);
        }
        public static implicit operator EncryptInt(ushort value)
        {
            return new EncryptInt((int)value);
        }
        public static implicit operator EncryptInt(int value)
        {
            return new EncryptInt(value);
        }
        /// <summary>
        /// uint, long, ulong, float, double and DateTime have no implicit conversion to int. These
        /// calls are therefore boxed and bind to the Object constructor, and ConvertEx.toInt32
        /// decides how out-of-range, fractional or date input becomes an int.
        /// </summary>
        public static implicit operator EncryptInt(uint value)
        {
            return new EncryptInt(value);
        }
        public static implicit operator EncryptInt(long value)
        {
            return new EncryptInt(value);
        }
        public static implicit operator EncryptInt(ulong value)
        {
            return new EncryptInt(value);
        }
        public static implicit operator EncryptInt(float value)
        {
            return new EncryptInt(value);
        }
        public static implicit operator EncryptInt(double value)
        {
            return new EncryptInt(value);
        }
        public static implicit operator EncryptInt(DateTime value)
        {
            return new EncryptInt(value);
        }

        public static implicit operator String(EncryptInt value)
        {
            // Outgoing conversions start from the decoded int, so a mismatched _value shows up
            // here as int.MaxValue converted to the target type.
            return ConvertEx.toString(value.value);
        }
        public static implicit operator sbyte(EncryptInt value)
        {
            return ConvertEx.toSByte(value.value, 0);
        }
        public static implicit operator byte(EncryptInt value)
        {
            return ConvertEx.toByte(value.value, 0);
        }
        public static implicit operator short(EncryptInt value)
        {
            return ConvertEx.toInt16(value.value, 0);
        }
        public static implicit operator ushort(EncryptInt value)
        {
            return ConvertEx.toUInt16(value.value, 0);
        }
        public static implicit operator int(EncryptInt value)
        {
            return ConvertEx.toInt32(value.value, 0);
        }
        public static implicit operator uint(EncryptInt value)
        {
            return ConvertEx.toUInt32(value.value, 0);
        }
        public static implicit operator long(EncryptInt value)
        {
            return ConvertEx.toInt64(value.value, 0L);
        }
        public static implicit operator ulong(EncryptInt value)
        {
            return ConvertEx.toUInt64(value.value, 0);
        }
        public static implicit operator float(EncryptInt value)
        {
            return ConvertEx.toSingle(value.value, 0);
        }
        public static implicit operator double(EncryptInt value)
        {
            return ConvertEx.toDouble(value.value, 0);
        }
        public static implicit operator DateTime(EncryptInt value)
        {
            return ConvertEx.toDateTime(value.value, default(DateTime));
        }

        public static Boolean operator <(EncryptInt a, EncryptInt b)
        {
            // Comparisons decode both operands on each call. A null operand throws when its value
            // is read, unlike == between two wrappers.
            return a.value < b.value;
        }
        public static Boolean operator <(EncryptInt a, int b)
        {
            return a.value < b;
        }
        public static Boolean operator <(int a, EncryptInt b)
        {
            return a < b.value;
        }

        public static Boolean operator >(EncryptInt a, EncryptInt b)
        {
            return a.value > b.value;
        }
        public static Boolean operator >(EncryptInt a, int b)
        {
            return a.value > b;
        }
        public static Boolean operator >(int a, EncryptInt b)
        {
            return a > b.value;
        }

        public static Boolean operator <=(EncryptInt a, EncryptInt b)
        {
            return a.value <= b.value;
        }
        public static Boolean operator <=(EncryptInt a, int b)
        {
            return a.value <= b;
        }
        public static Boolean operator <=(int a, EncryptInt b)
        {
            return a <= b.value;
        }

        public static Boolean operator >=(EncryptInt a, EncryptInt b)
        {
            return a.value >= b.value;
        }
        public static Boolean operator >=(EncryptInt a, int b)
        {
            return a.value >= b;
        }
        public static Boolean operator >=(int a, EncryptInt b)
        {
            return a >= b.value;
        }

        /// <summary>
        /// A null EncryptInt equals only null.
        /// </summary>
        public static Boolean operator ==(EncryptInt a, EncryptInt b)
        {
            return ReferenceEquals(a, null) || ReferenceEquals(b, null) ? ReferenceEquals(a, b) : a.value == b.value;
        }
        /// <summary>
        /// The mixed overloads with a plain int read a.value without a null check, so they expect a
        /// non-null wrapper; a null one throws NullReferenceException.
        /// </summary>
        public static Boolean operator ==(EncryptInt a, int b)
        {
            return a.value == b;
        }
        public static Boolean operator ==(int a, EncryptInt b)
        {
            return a == b.value;
        }

        public static Boolean operator !=(EncryptInt a, EncryptInt b)
        {
            return !(a == b);
        }
        public static Boolean operator !=(EncryptInt a, int b)
        {
            return a.value != b;
        }
        public static Boolean operator !=(int a, EncryptInt b)
        {
            return a != b.value;
        }

        public static int operator +(EncryptInt a, EncryptInt b)
        {
            // Arithmetic returns a plain int, so x = x + 1 compiles only because the int converts
            // back implicitly into a freshly encoded instance. Overflow follows the checked or
            // unchecked context the code is compiled in.
            return a.value + b.value;
        }
        public static int operator +(EncryptInt a, int b)
        {
            return a.value + b;
        }
        public static int operator +(int a, EncryptInt b)
        {
            return a + b.value;
        }
        /// <summary>
        /// With a string on either side, + yields the text of the decoded number; for example, "HP
        /// " plus an instance holding 5 gives "HP 5".
        /// </summary>
        public static string operator +(string a, EncryptInt b)
        {
            return a + b.value.ToString();
        }
        public static string operator +(EncryptInt a, string b)
        {
            return a.value.ToString() + b;
        }

        public static int operator -(EncryptInt a, EncryptInt b)
        {
            return a.value - b.value;
        }
        public static int operator -(EncryptInt a, int b)
        {
            return a.value - b;
        }
        public static int operator -(int a, EncryptInt b)
        {
            return a - b.value;
        }

        public static int operator *(EncryptInt a, EncryptInt b)
        {
            return a.value * b.value;
        }
        public static int operator *(EncryptInt a, int b)
        {
            return a.value * b;
        }
        public static int operator *(int a, EncryptInt b)
        {
            return a * b.value;
        }

        public static int operator /(EncryptInt a, EncryptInt b)
        {
            // Division or remainder by a wrapper holding 0 throws DivideByZeroException, as with
            // plain ints.
            return a.value / b.value;
        }
        public static int operator /(EncryptInt a, int b)
        {
            return a.value / b;
        }
        public static int operator /(int a, EncryptInt b)
        {
            return a / b.value;
        }

        public static int operator %(EncryptInt a, EncryptInt b)
        {
            return a.value % b.value;
        }
        public static int operator %(EncryptInt a, int b)
        {
            return a.value % b;
        }
        public static int operator %(int a, EncryptInt b)
        {
            return a % b.value;
        }

        public static int operator &(EncryptInt a, EncryptInt b)
        {
            return a.value & b.value;
        }
        public static int operator &(EncryptInt a, int b)
        {
            return a.value & b;
        }
        public static int operator &(int a, EncryptInt b)
        {
            return a & b.value;
        }

        public static int operator |(EncryptInt a, EncryptInt b)
        {
            return a.value | b.value;
        }
        public static int operator |(EncryptInt a, int b)
        {
            return a.value | b;
        }
        public static int operator |(int a, EncryptInt b)
        {
            return a | b.value;
        }

        public static int operator ^(EncryptInt a, EncryptInt b)
        {
            return a.value ^ b.value;
        }
        public static int operator ^(EncryptInt a, int b)
        {
            return a.value ^ b;
        }
        public static int operator ^(int a, EncryptInt b)
        {
            return a ^ b.value;
        }

        public static int operator <<(EncryptInt a, int b)
        {
            // Shift counts follow int rules, so only the low five bits of b count; for example, x
            // << 33 shifts by 1.
            return a.value << b;
        }

        public static int operator >>(EncryptInt a, int b)
        {
            return a.value >> b;
        }

        public static int operator ~(EncryptInt a)
        {
            return ~a.value;
        }

        /// <summary>
        /// Both ++ and -- hand back a new instance built from the changed int; the operand keeps
        /// its value.
        /// </summary>
        public static EncryptInt operator ++(EncryptInt a)
        {
            return a.value + 1;
        }

        public static EncryptInt operator --(EncryptInt a)
        {
            return a.value - 1;
        }

    }
}
