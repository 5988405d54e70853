/*
 * Wraps a float so that the instance stores it only in encrypted text form and decrypts it on
 * every read of value. Constructors and the implicit conversions turn numbers, strings and other
 * objects into a float, which the static encrypt method then stores. Comparisons, arithmetic and
 * outgoing conversions all work on the decrypted float. Only constructors or subclasses can set
 * the stored value, so arithmetic returns plain floats and ++/-- build new instances.
 */
using System;

namespace App {
	[Serializable]
	public class EncryptFloat
	{
		/// <summary>
		/// It is public so that field-based serializers keep the encrypted text, not the plain
		/// number. It holds the ToString text of what Encrypt.EncryptFloat returned.
		/// </summary>
		public string _value;

		public EncryptFloat()
		{
			this.value = 0;
		}

		public EncryptFloat(float value)
		{
			this.value = value;
		}

		public EncryptFloat(string value)
		{
			this.value = value.toSingle();
		}

		/// <summary>
		/// The double and DateTime conversions also reach this constructor, because those types
		/// have no implicit conversion to float. Integer types go to the float constructor instead.
		/// </summary>
		public EncryptFloat(object value)
		{
			this.value = value.toSingle();
		}

		/// <summary>
		/// Each get decrypts afresh, so reading value several times repeats the work; cache it in a
		/// local when it is used in a loop.
		/// </summary>
		public float value
		{
			get {
				return decrypt(this._value);
			}

			protected set {
				this._value = encrypt(value);
			}
		}

		#region static
		public static string encrypt(float value){
			// The ToString text of the encrypted result is what gets stored in _value and later
			// read back by decrypt.
			return Encrypt.EncryptFloat(value).ToString();
		}

		public static float decrypt(string value) {
			return Encrypt.DecryptFloat(value.toUInt64());
		}
		#endregion

		#region OverLoad

		/// <summary>
		/// value+"" formats with the current culture, as do the string + operators.
		/// </summary>
		public override string ToString()
		{
			return this.value+"";
		}

		public override bool Equals(object a)
		{
			// A non-EncryptFloat argument is converted with toSingle unless it is already a float.
			// Equals uses float.Equals, so two NaN values count as equal here, while the ==
			// operators use float == and treat them as unequal.
			if (a is EncryptFloat f) return value.Equals(f.value);
			return a != null && value.Equals(a is float ? (float)a : a.toSingle());
		}

		public override int GetHashCode(){
			// Hashes the decrypted float, so instances that are Equals to each other give the same
			// hash.
			return this.value.GetHashCode();
		}
		#endregion

		#region Type
		public static implicit operator EncryptFloat(string value)
		{
			return new EncryptFloat(value);
		}
		public static implicit operator EncryptFloat(sbyte value)
		{
			return new EncryptFloat(value);
		}
		public static implicit operator EncryptFloat(byte value)
		{
			return new EncryptFloat(value);
		}
		public static implicit operator EncryptFloat(short value)
		{
			return new EncryptFloat(value);
		}
		public static implicit operator EncryptFloat(ushort value)
		{
			return new EncryptFloat(value);
		}
		public static implicit operator EncryptFloat(int value)
		{
			return new EncryptFloat(value);
		}
		public static implicit operator EncryptFloat(uint value)
		{
			return new EncryptFloat(value);
		}
		/// <summary>
		/// The long argument binds to the float constructor through an implicit numeric conversion,
		/// so large values round: 16777217 becomes 16777216.
		/// </summary>
		public static implicit operator EncryptFloat(long value)
		{
			return new EncryptFloat(value);
		}
		public static implicit operator EncryptFloat(ulong value)
		{
			return new EncryptFloat(value);
		}
		public static implicit operator EncryptFloat(float value)
		{
			return new EncryptFloat(value);
		}
		public static implicit operator EncryptFloat(double value)
		{
			return new EncryptFloat(value);
		}
		public static implicit operator EncryptFloat(DateTime value)
		{
			return new EncryptFloat(value);
		}

		public static implicit operator string(EncryptFloat value)
		{
			return value.value.toString();
		}
		public static implicit operator sbyte(EncryptFloat value)
		{
			return value.value.toSByte();
		}
		public static implicit operator byte(EncryptFloat value)
		{
			return value.value.toByte();
		}
		public static implicit operator short(EncryptFloat value)
		{
			return value.value.toInt16();
		}
		public static implicit operator ushort(EncryptFloat value)
		{
			return value.value.toUInt16();
		}
		public static implicit operator int(EncryptFloat value)
		{
			return value.value.toInt32();
		}
		public static implicit operator uint(EncryptFloat value)
		{
			return value.value.toUInt32();
		}
		public static implicit operator long(EncryptFloat value)
		{
			return value.value.toInt64();
		}
		public static implicit operator ulong(EncryptFloat value)
		{
			return value.value.toUInt64();
		}
		public static implicit operator float(EncryptFloat value)
		{
			return value.value.toSingle();
		}
		public static implicit operator double(EncryptFloat value)
		{
			return value.value.toDouble();
		}
		public static implicit operator DateTime(EncryptFloat value)
		{
			return value.value.toDateTime();
		}

		public static bool operator <(EncryptFloat a, EncryptFloat b)
		{
			return a.value < b.value;
		}

		public static bool operator <(EncryptFloat a, float b)
		{
			return a.value < b;
		}

		public static bool operator <(float a, EncryptFloat b)
		{
			return a < b.value;
		}

		public static bool operator >(EncryptFloat a, EncryptFloat b)
		{
			return a.value > b.value;
		}

		public static bool operator >(EncryptFloat a, float b)
		{
			return a.value > b;
		}

		public static bool operator >(float a, EncryptFloat b)
		{
			return a > b.value;
		}

		public static bool operator <=(EncryptFloat a, EncryptFloat b)
		{
			return a.value <= b.value;
		}

		public static bool operator <=(EncryptFloat a, float b)
		{
			return a.value <= b;
		}

		public static bool operator <=(float a, EncryptFloat b)
		{
			return a <= b.value;
		}

		public static bool operator >=(EncryptFloat a, EncryptFloat b)
		{
			return a.value >= b.value;
		}

		public static bool operator >=(EncryptFloat a, float b)
		{
			return a.value >= b;
		}

		public static bool operator >=(float a, EncryptFloat b)
		{
			return a >= b.value;
		}

		public static bool operator ==(EncryptFloat a, EncryptFloat b)
		{
			// These operators compare decrypted values. Two distinct objects holding the same
			// value compare equal; a null EncryptFloat equals only null.
			return ReferenceEquals(a, null) || ReferenceEquals(b, null) ? ReferenceEquals(a, b) : a.value == b.value;
		}

		/// <summary>
		/// Unlike the overload that takes two EncryptFloat operands, the mixed overloads read
		/// .value directly, so a null EncryptFloat operand throws NullReferenceException.
		/// </summary>
		public static bool operator ==(EncryptFloat a, float b)
		{
			return a.value == b;
		}

		public static bool operator ==(float a, EncryptFloat b)
		{
			return a == b.value;
		}

		public static bool operator !=(EncryptFloat a, EncryptFloat b)
		{
			return !(a == b);
		}

		public static bool operator !=(EncryptFloat a, float b)
		{
			return a.value != b;
		}

		public static bool operator !=(float a, EncryptFloat b)
		{
			return a != b.value;
		}

		public static float operator +(EncryptFloat a, EncryptFloat b)
		{
			return a.value + b.value;
		}

		public static float operator +(EncryptFloat a, float b)
		{
			return a.value + b;
		}

		public static float operator +(float a, EncryptFloat b)
		{
			return a + b.value;
		}

		public static string operator +(string a, EncryptFloat b)
		{
			return a + b.value.ToString();
		}

		public static string operator +(EncryptFloat a, string b)
		{
			return a.value.ToString() + b;
		}

		public static float operator -(EncryptFloat a, EncryptFloat b)
		{
			return a.value - b.value;
		}

		public static float operator -(EncryptFloat a, float b)
		{
			return a.value - b;
		}

		public static float operator -(float a, EncryptFloat b)
		{
			return a - b.value;
		}

		public static float operator *(EncryptFloat a, EncryptFloat b)
		{
			return a.value * b.value;
		}

		public static float operator *(EncryptFloat a, float b)
		{
			return a.value * b;
		}

		public static float operator *(float a, EncryptFloat b)
		{
			return a * b.value;
		}

		/// <summary>
		/// Float division by zero gives Infinity or NaN rather than throwing.
		/// </summary>
		public static float operator /(EncryptFloat a, EncryptFloat b)
		{
			return a.value / b.value;
		}

		public static float operator /(EncryptFloat a, float b)
		{
			return a.value / b;
		}

		public static float operator /(float a, EncryptFloat b)
		{
			return a / b.value;
		}

		/// <summary>
		/// % keeps the sign of the left operand, so -5.5 % 2 gives -1.5.
		/// </summary>
		public static float operator %(EncryptFloat a, EncryptFloat b)
		{
			return a.value % b.value;
		}

		public static float operator %(EncryptFloat a, float b)
		{
			return a.value % b;
		}

		public static float operator %(float a, EncryptFloat b)
		{
			return a % b.value;
		}

		/// <summary>
		/// Returns a new instance through the implicit float conversion. x++ rebinds x, and other
		/// references to the old object still see the old value.
		/// </summary>
		public static EncryptFloat operator ++(EncryptFloat a)
		{
			return a.value + 1;
		}

		public static EncryptFloat operator --(EncryptFloat a)
		{
			return a.value - 1;
		}
		#endregion
	}
}
