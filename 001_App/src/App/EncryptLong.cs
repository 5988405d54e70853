/*
 * Wraps a long the way EncryptInt wraps an int, but the long is first split into two ints. Each
 * int is packed by Encrypt.EncryptInt, and the two decimal numbers are kept as "first,second" text
 * in _value. Reading value splits that text, decodes both ints and joins them with
 * ConvertEx.toInt64, so encrypt and decrypt must agree on which part comes first. Conversions,
 * comparisons and arithmetic behave as for the int wrapper but on long. Results come back as plain
 * long, except from ++ and --.
 */
using System;

namespace App
{
    [Serializable]
    public class EncryptLong
    {
        /// <summary>
        /// Holds the comma-separated pair. Serialized or directly assigned text without two
        /// comma-separated parts reads back as long.MaxValue.
        /// </summary>
        public String _value;

        public EncryptLong()
        {
            this.value = 0;
        }

        public EncryptLong(long value)
        {
            this.value = value;
        }

        public EncryptLong(String value)
        {
            // The text is parsed as a long number, not taken as an already encoded pair.
            this.value = ConvertEx.toInt64(value, 0);
        }

        public EncryptLong(Object value)
        {
            this.value = ConvertEx.toInt64(value, 0);
        }

        public long value
        {
            get { return decrypt(_value); }
            protected set { _value = encrypt(value); }
        }

        public static String encrypt(long value)
        {
            int num1, num2;

            // decrypt hands the first and second decoded ints to ConvertEx.toInt64 in the order
            // they are produced here, so these two calls must stay paired.
            ConvertEx.toInt32(value, out num1, out num2);

            // Each part is up to 20 digits, so a stored long takes at most 41 characters, such as
            // "A,B" with A and B the two packed numbers.
            return String.Format("{0},{1}", Encrypt.EncryptInt(num1), Encrypt.EncryptInt(num2));
        }

        public static long decrypt(String value)
        {
            try
            {
                string[] nums = value.Split(',');
                // Parts after the second are ignored. A part whose halves mismatch raises no
                // exception: it decodes to int.MaxValue and is combined into the result like a
                // real value. Null text or a missing second part throws and is caught below.
                return ConvertEx.toInt64(Encrypt.DecryptInt(ConvertEx.toUInt64(nums[0], 0)), Encrypt.DecryptInt(ConvertEx.toUInt64(nums[1], 0)));
            }
            catch
            {
                // Every caught failure becomes long.MaxValue, the same value a stored
                // long.MaxValue reads back as.
                return (long.MaxValue);
            }
        }

        public override string ToString()
        {
            return this.value.ToString();
        }

        /// <summary>
        /// Equality uses ConvertEx.toInt64 on the other object, so anything that converts to the
        /// same long counts as equal; anything that does not convert is compared as 0, and null is
        /// unequal.
        /// </summary>
        public override bool Equals(object a)
        {
            return a != null && this.value.Equals(ConvertEx.toInt64(a, 0));
        }
        public override int GetHashCode()
        {
            // Hashes the decoded long, in line with Equals.
            return this.value.GetHashCode();
        }

        public static implicit operator EncryptLong(String value)
        {
            return new EncryptLong(value);
        }
        public static implicit operator EncryptLong(sbyte value)
        {
            return new EncryptLong((long)value);
        }
        public static implicit operator EncryptLong(byte value)
        {
            return new EncryptLong((long)value);
        }
        public static implicit operator EncryptLong(short value)
        {
            return new EncryptLong((long)value);
        }
        public static implicit operator EncryptLong(ushort value)
        {
            return new EncryptLong((long)value);
        }
        public static implicit operator EncryptLong(int value)
        {
            return new EncryptLong((long)value);
        }
        public static implicit operator EncryptLong(uint value)
        {
            return new EncryptLong((long)value);
        }
        public static implicit operator EncryptLong(long value)
        {
            return new EncryptLong(value);
        }
        /// <summary>
        /// ulong, float, double and DateTime have no implicit conversion to long, so these calls
        /// bind to the Object constructor. That leaves range and rounding to ConvertEx.toInt64,
        /// while the smaller integer types above are cast and widen without loss.
        /// </summary>
        public static implicit operator EncryptLong(ulong value)
        {
            return new EncryptLong(value);
        }
        public static implicit operator EncryptLong(float value)
        {
            return new EncryptLong(value);
        }
        public static implicit operator EncryptLong(double value)
        {
            return new EncryptLong(value);
        }
        public static implicit operator EncryptLong(DateTime value)
        {
            return new EncryptLong(value);
        }

        public static implicit operator String(EncryptLong value)
        {
            // Conversions out start from the decoded long, and ConvertEx handles values that do
            // not fit narrower targets such as int or byte.
            return ConvertEx.toString(value.value);
        }
        public static implicit operator sbyte(EncryptLong value)
        {
            return ConvertEx.toSByte(value.value, 0);
        }
        public static implicit operator byte(EncryptLong value)
        {
            return ConvertEx.toByte(value.value, 0);
        }
        public static implicit operator short(EncryptLong value)
        {
            return ConvertEx.toInt16(value.value, 0);
        }
        public static implicit operator ushort(EncryptLong value)
        {
            return ConvertEx.toUInt16(value.value, 0);
        }
        public static implicit operator int(EncryptLong value)
        {
            return ConvertEx.toInt32(value.value, 0);
        }
        public static implicit operator uint(EncryptLong value)
        {
            return ConvertEx.toUInt32(value.value, 0);
        }
        public static implicit operator long(EncryptLong value)
        {
            return ConvertEx.toInt64(value.value, 0);
        }
        public static implicit operator ulong(EncryptLong value)
        {
            return ConvertEx.toUInt64(value.value, 0);
        }
        public static implicit operator float(EncryptLong value)
        {
            return ConvertEx.toSingle(value.value, 0);
        }
        public static implicit operator double(EncryptLong value)
        {
            return ConvertEx.toDouble(value.value, 0);
        }
        public static implicit operator DateTime(EncryptLong value)
        {
            return ConvertEx.toDateTime(value.value, default(DateTime));
        }

        public static Boolean operator <(EncryptLong a, EncryptLong b)
        {
            // Both operands are decoded on every comparison, and a null operand throws when its
            // value is read.
            return a.value < b.value;
        }
        public static Boolean operator <(EncryptLong a, long b)
        {
            return a.value < b;
        }
        public static Boolean operator <(long a, EncryptLong b)
        {
            return a < b.value;
        }

        public static Boolean operator >(EncryptLong a, EncryptLong b)
        {
            return a.value > b.value;
        }
        public static Boolean operator >(EncryptLong a, long b)
        {
            return a.value > b;
        }
        public static Boolean operator >(long a, EncryptLong b)
        {
            return a > b.value;
        }

        public static Boolean operator <=(EncryptLong a, EncryptLong b)
        {
            return a.value <= b.value;
        }
        public static Boolean operator <=(EncryptLong a, long b)
        {
            return a.value <= b;
        }
        public static Boolean operator <=(long a, EncryptLong b)
        {
            return a <= b.value;
        }

        public static Boolean operator >=(EncryptLong a, EncryptLong b)
        {
            return a.value >= b.value;
        }
        public static Boolean operator >=(EncryptLong a, long b)
        {
            return a.value >= b;
        }
        public static Boolean operator >=(long a, EncryptLong b)
        {
            return a >= b.value;
        }

        /// <summary>
        /// A null EncryptLong equals only null.
        /// </summary>
        public static Boolean operator ==(EncryptLong a, EncryptLong b)
        {
            return ReferenceEquals(a, null) || ReferenceEquals(b, null) ? ReferenceEquals(a, b) : a.value == b.value;
        }
        public static Boolean operator ==(EncryptLong a, long b)
        {
            // The mixed overloads with a plain long expect a non-null wrapper; only the
            // wrapper-to-wrapper == handles null.
            return a.value == b;
        }
        public static Boolean operator ==(long a, EncryptLong b)
        {
            return a == b.value;
        }

        public static Boolean operator !=(EncryptLong a, EncryptLong b)
        {
            return !(a == b);
        }
        public static Boolean operator !=(EncryptLong a, long b)
        {
            return a.value != b;
        }
        public static Boolean operator !=(long a, EncryptLong b)
        {
            return a != b.value;
        }

        public static long operator +(EncryptLong a, EncryptLong b)
        {
            // Arithmetic returns a plain long, and assigning it back to a wrapper variable goes
            // through the implicit long operator, which encodes a new instance.
            return a.value + b.value;
        }
        public static long operator +(EncryptLong a, long b)
        {
            return a.value + b;
        }
        public static long operator +(long a, EncryptLong b)
        {
            return a + b.value;
        }
        public static string operator +(string a, EncryptLong b)
        {
            // The decoded number is appended as text; for example, "id=" plus an instance holding
            // 42 gives "id=42".
            return a + b.value.ToString();
        }
        public static string operator +(EncryptLong a, string b)
        {
            return a.value.ToString() + b;
        }

        public static long operator -(EncryptLong a, EncryptLong b)
        {
            return a.value - b.value;
        }
        public static long operator -(EncryptLong a, long b)
        {
            return a.value - b;
        }
        public static long operator -(long a, EncryptLong b)
        {
            return a - b.value;
        }

        public static long operator *(EncryptLong a, EncryptLong b)
        {
            return a.value * b.value;
        }
        public static long operator *(EncryptLong a, long b)
        {
            return a.value * b;
        }
        public static long operator *(long a, EncryptLong b)
        {
            return a * b.value;
        }

        public static long operator /(EncryptLong a, EncryptLong b)
        {
            // Dividing by a wrapper holding 0 throws DivideByZeroException, as with plain longs.
            return a.value / b.value;
        }
        public static long operator /(EncryptLong a, long b)
        {
            return a.value / b;
        }
        public static long operator /(long a, EncryptLong b)
        {
            return a / b.value;
        }

        public static long operator %(EncryptLong a, EncryptLong b)
        {
            return a.value % b.value;
        }
        public static long operator %(EncryptLong a, long b)
        {
            return a.value % b;
        }
        public static long operator %(long a, EncryptLong b)
        {
            return a % b.value;
        }

        public static long operator &(EncryptLong a, EncryptLong b)
        {
            return a.value & b.value;
        }
        public static long operator &(EncryptLong a, long b)
        {
            return a.value & b;
        }
        public static long operator &(long a, EncryptLong b)
        {
            return a & b.value;
        }

        public static long operator |(EncryptLong a, EncryptLong b)
        {
            return a.value | b.value;
        }
        public static long operator |(EncryptLong a, long b)
        {
            return a.value | b;
        }
        public static long operator |(long a, EncryptLong b)
        {
            return a | b.value;
        }

        public static long operator ^(EncryptLong a, EncryptLong b)
        {
            return a.value ^ b.value;
        }
        public static long operator ^(EncryptLong a, long b)
        {
            return a.value ^ b;
        }
        public static long operator ^(long a, EncryptLong b)
        {
            return a ^ b.value;
        }

        public static long operator <<(EncryptLong a, int b)
        {
            // Shift counts follow long rules, so only the low six bits of b count; for example, x
            // << 65 shifts by 1.
            return a.value << b;
        }

        public static long operator >>(EncryptLong a, int b)
        {
            return a.value >> b;
        }

        public static long operator ~(EncryptLong a)
        {
            return ~a.value;
        }

        public static EncryptLong operator ++(EncryptLong a)
        {
            // a.value + 1 is a long, which goes back through the implicit long operator to build
            // and encode a new instance. The old instance keeps its value, and long.MaxValue + 1
            // wraps to long.MinValue in an unchecked context.
            return a.value + 1;
        }

        public static EncryptLong operator --(EncryptLong a)
        {
            return a.value - 1;
        }

    }
}
