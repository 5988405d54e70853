/*
 * Keeps a string in encoded form: each UTF-16 char is packed by Encrypt.EncryptUShort, and the
 * resulting numbers are stored as comma-separated decimal text in _value. Reading value decodes
 * them back, one char per number. Implicit conversions turn numbers and dates into text through
 * ConvertEx.toString and parse the decoded text back out through ConvertEx, and + joins the
 * decoded text with plain strings.
 */
using System;
using System.Text;

namespace App
{
    [Serializable]
    public class EncryptString
    {
        public String _value;

        public EncryptString()
        {
            // An empty string encodes to "" and decrypt maps "" back to "", so a new instance
            // reads as empty rather than null.
            this.value = "";
        }

        public EncryptString(String value)
        {
            this.value = value;
        }

        public EncryptString(Object value)
        {
            // Numbers and other objects are stored as their text, and every implicit operator from
            // a non-string type ends up here.
            this.value = ConvertEx.toString(value);
        }

        public String value
        {
            get { return decrypt(_value); }
            protected set { _value = encrypt(value); }
        }

        public static String encrypt(String value)
        {
            // Null and empty both encode to "", so null passed to the string constructor reads
            // back as "".
            if (String.IsNullOrEmpty(value))
            {
                return "";
            }
            StringBuilder sb = new StringBuilder();

            for (int i = 0; i < value.Length; i++)
            {
                if (i > 0)
                {
                    sb.Append(',');
                }
                // Each char, surrogate halves included, becomes one uint of up to 10 digits; for
                // example, "Hi" turns into two numbers joined by a single comma.
                sb.Append(Encrypt.EncryptUShort((ushort)value[i]));
            }
            return sb.ToString();
        }
        public static String decrypt(String value)
        {
            try
            {
                if (String.IsNullOrEmpty(value))
                {
                    return "";
                }
                string[] nums = value.Split(',');
                StringBuilder sb = new StringBuilder();

                for (int i = 0; i < nums.Length; i++)
                {
                    sb.Append((char)Encrypt.DecryptUShort(ConvertEx.toUInt32(nums[i], 0)));
                }
                return sb.ToString();
            }
            catch
            {
            }
            return "";
        }

        public override string ToString()
        {
            return this.value.ToString();
        }

        public override bool Equals(object a)
        {
            // Compares the decoded text with the other object's ConvertEx.toString text, so a
            // non-string object can count as equal. == is not overloaded here and still compares
            // references.
            return this.value.Equals(ConvertEx.toString(a));
        }
        public override int GetHashCode()
        {
            return this.value.GetHashCode();
        }

        public static implicit operator EncryptString(String value)
        {
            return new EncryptString(value);
        }
        public static implicit operator EncryptString(sbyte value)
        {
            return new EncryptString(value);
        }
        public static implicit operator EncryptString(byte value)
        {
            return new EncryptString(value);
        }
        public static implicit operator EncryptString(short value)
        {
            return new EncryptString(value);
        }
        public static implicit operator EncryptString(ushort value)
        {
            return new EncryptString(value);
        }
        public static implicit operator EncryptString(int value)
        {
            return new EncryptString(value);
        }
        public static implicit operator EncryptString(uint value)
        {
            return new EncryptString(value);
        }
        public static implicit operator EncryptString(long value)
        {
            return new EncryptString(value);
        }
        public static implicit operator EncryptString(ulong value)
        {
            return new EncryptString(value);
        }
        public static implicit operator EncryptString(float value)
        {
            return new EncryptString(value);
        }
        public static implicit operator EncryptString(double value)
        {
            return new EncryptString(value);
        }
        public static implicit operator EncryptString(DateTime value)
        {
            return new EncryptString(value);
        }

        public static implicit operator String(EncryptString value)
        {
            return ConvertEx.toString(value.value);
        }
        public static implicit operator sbyte(EncryptString value)
        {
            return ConvertEx.toSByte(value.value, 0);
        }
        public static implicit operator byte(EncryptString value)
        {
            return ConvertEx.toByte(value.value, 0);
        }
        public static implicit operator short(EncryptString value)
        {
            return ConvertEx.toInt16(value.value, 0);
        }
        public static implicit operator ushort(EncryptString value)
        {
            return ConvertEx.toUInt16(value.value, 0);
        }
        public static implicit operator int(EncryptString value)
        {
            return ConvertEx.toInt32(value.value, 0);
        }
        public static implicit operator uint(EncryptString value)
        {
            return ConvertEx.toUInt32(value.value, 0);
        }
        public static implicit operator long(EncryptString value)
        {
            return ConvertEx.toInt64(value.value, 0);
        }
        public static implicit operator ulong(EncryptString value)
        {
            return ConvertEx.toUInt64(value.value, 0);
        }
        public static implicit operator float(EncryptString value)
        {
            return ConvertEx.toSingle(value.value, 0);
        }
        public static implicit operator double(EncryptString value)
        {
            return ConvertEx.toDouble(value.value, 0);
        }
        public static implicit operator DateTime(EncryptString value)
        {
            return ConvertEx.toDateTime(value.value, default(DateTime));
        }

        public static string operator +(string a, EncryptString b)
        {
            // Concatenation yields a plain string holding the decoded text.
            return a + b.value;
        }
        public static string operator +(EncryptString a, string b)
        {
            return a.value + b;
        }

    }
}
