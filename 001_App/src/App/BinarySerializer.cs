/*
 * Packs primitive values, their nullable forms, decimals, DateTimes, strings and byte sequences
 * into a growing byte list, and reads them back from a byte array. An instance is built either for
 * writing (the capacity constructor, which fills writeBuffer) or for reading (the byte[]
 * constructor, which walks readBuffer with the readPos cursor). The format carries no type tags or
 * names, so a reader must call the read methods in exactly the order and types the writer used.
 * Multi-byte numbers go through BitConverter and so use the running machine's byte order.
 * Nullables add a presence flag, and variable-length data adds a length prefix.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;

namespace App
{
	/// <summary>
	/// Write 里面会把各种 变量 转成 byte[]
	/// ReadXXX 把 Bytes 转化为对应的 变量/...
	/// 
	/// 把 wrtie/read 加个 n 表示 nullable 类型
	/// </summary>
	public class BinarySerializer : IDisposable
	{

		/// <summary>
		/// Holds everything written so far; callers take the bytes from here. On a reader instance
		/// it starts as null, and readBytes may fill it with a copy of readBuffer.
		/// </summary>
		public List<byte> writeBuffer { get; private set; } = null;

		public BinarySerializer(int capacity = 0)
		{
			writeBuffer = new List<byte>(capacity);
		}

		public void write(bool data)
		{
			// BitConverter writes a bool as one byte, 1 for true and 0 for false, which matches
			// the one-byte step in readBool.
			writeBuffer.AddRange(BitConverter.GetBytes(data));
		}

		public void write(Nullable<bool> data)
		{
			// Every nullable overload uses the same layout: a one-byte presence flag, then the
			// value only when it is present. For int? 5 on a little-endian machine that is 01 05
			// 00 00 00; null is the single byte 00.
			if(data == null) {
				write(false);
			} else {
				write(true);
				write(data.Value);
			}
		}

		public void write(sbyte data)
		{
			// The cast keeps the bit pattern, so -1 is stored as 0xFF and readSbyte casts it back.
			writeBuffer.Add((byte)data);
		}

		public void write(Nullable<sbyte> data)
		{
			if(data == null) {
				write(false);
			} else {
				write(true);
				write(data.Value);
			}
		}

		public void write(byte data)
		{
			writeBuffer.Add(data);
		}

		public void write(Nullable<byte> data)
		{
			if(data == null) {
				write(false);
			} else {
				write(true);
				write(data.Value);
			}
		}

		public void write(short data)
		{
			writeBuffer.AddRange(BitConverter.GetBytes(data));
		}

		public void write(Nullable<short> data)
		{
			if(data == null) {
				write(false);
			} else {
				write(true);
				write(data.Value);
			}
		}

		public void write(ushort data)
		{
			writeBuffer.AddRange(BitConverter.GetBytes(data));
		}

		public void write(Nullable<ushort> data)
		{
			if(data == null) {
				write(false);
			} else {
				write(true);
				write(data.Value);
			}
		}

		public void write(int data)
		{
			writeBuffer.AddRange(BitConverter.GetBytes(data));
		}

		public void write(Nullable<int> data)
		{
			if(data == null) {
				write(false);
			} else {
				write(true);
				write(data.Value);
			}
		}

		public void write(uint data)
		{
			writeBuffer.AddRange(BitConverter.GetBytes(data));
		}

		public void write(Nullable<uint> data)
		{
			if(data == null) {
				write(false);
			} else {
				write(true);
				write(data.Value);
			}
		}

		public void write(long data)
		{
			writeBuffer.AddRange(BitConverter.GetBytes(data));
		}

		public void write(Nullable<long> data)
		{
			if(data == null) {
				write(false);
			} else {
				write(true);
				write(data.Value);
			}
		}

		public void write(ulong data)
		{
			writeBuffer.AddRange(BitConverter.GetBytes(data));
		}

		public void write(Nullable<ulong> data)
		{
			if(data == null) {
				write(false);
			} else {
				write(true);
				write(data.Value);
			}
		}

		public void write(float data)
		{
			writeBuffer.AddRange(BitConverter.GetBytes(data));
		}

		public void write(Nullable<float> data)
		{
			if(data == null) {
				write(false);
			} else {
				write(true);
				write(data.Value);
			}
		}

		public void write(double data)
		{
			writeBuffer.AddRange(BitConverter.GetBytes(data));
		}

		public void write(Nullable<double> data)
		{
			if(data == null) {
				write(false);
			} else {
				write(true);
				write(data.Value);
			}
		}

		public void write(decimal data)
		{
			// decimal.GetBits yields four ints: the low, middle and high parts of the 96-bit
			// integer, then the sign and scale word. Each is written as 4 bytes, 16 in total, and
			// readDecimal expects them in this order.
			decimal.GetBits(data).forEach(p => {
				write(p);
			});
		}

		public void write(Nullable<decimal> data)
		{
			if(data == null) {
				write(false);
			} else {
				write(true);
				write(data.Value);
			}
		}

		public void write(DateTime data)
		{
			// The DateTime is stored as its binary form (ticks and kind), so it reads back equal
			// under any culture.
			write(data.ToBinary());
		}

		public void write(Nullable<DateTime> data)
		{
			if(data == null) {
				write(false);
			} else {
				write(true);
				write(data.Value);
			}
		}

		public void write(string data)
		{
			// A length of -1 marks null, so null and empty stay distinct: "" writes a length of 0
			// and reads back as an empty string. The length counts UTF-8 bytes, not chars, so "é"
			// has length 2.
			if(data == null) {
				writeBuffer.AddRange(BitConverter.GetBytes(-1));
			} else {
				byte[] bytes = Encoding.UTF8.GetBytes(data);
				writeBuffer.AddRange(BitConverter.GetBytes(bytes.Length));
				writeBuffer.AddRange(bytes);
			}
		}

		public void write(byte[] data)
		{
			// Uses the same length-prefixed layout as strings, so readBytes and readByteArray can
			// read what either this overload or the List<byte> overload wrote.
			if(data == null) {
				writeBuffer.AddRange(BitConverter.GetBytes(-1));
			} else {
				writeBuffer.AddRange(BitConverter.GetBytes(data.Length));
				writeBuffer.AddRange(data);
			}
		}

		public void write(List<byte> data)
		{
			if(data == null) {
				writeBuffer.AddRange(BitConverter.GetBytes(-1));
			} else {
				writeBuffer.AddRange(BitConverter.GetBytes(data.Count));
				writeBuffer.AddRange(data);
			}
		}

		/// <summary>
		/// Read-side state: the source bytes and the index of the next byte to read. Each read
		/// method advances readPos by exactly the number of bytes it consumed.
		/// </summary>
		byte[] readBuffer = null;
		int readPos = 0;

		public BinarySerializer(byte[] data)
		{
			this.readBuffer = data;
			this.readPos = 0;
		}

		public bool readBool()
		{
			// There is no bounds check here; reading past the end throws from BitConverter before
			// readPos moves.
			bool result = BitConverter.ToBoolean(readBuffer, this.readPos);
			this.readPos ++;
			return result;
		}

		public Nullable<bool> readBoolN()
		{
			// The presence flag is consumed first; when it is false nothing more is read, matching
			// the nullable write overloads.
			if(readBool()) {
				return readBool();
			}
			return null;
		}

		public sbyte readSbyte()
		{
			var b = readBuffer[this.readPos];
			readPos ++;
			return (sbyte)b;
		}

		public Nullable<sbyte> readSbyteN()
		{
			if(readBool()) {
				return readSbyte();
			}
			return null;
		}

		public byte readByte()
		{
			var result = readBuffer[this.readPos];
			this.readPos ++;
			return result;
		}

		public Nullable<byte> readByteN()
		{
			if(readBool()) {
				return readByte();
			}
			return null;
		}

		public short readShort()
		{
			short result = BitConverter.ToInt16(readBuffer, this.readPos);
			this.readPos += 2;
			return result;
		}

		public Nullable<short> readShortN()
		{
			if(readBool()) {
				return readShort();
			}
			return null;
		}

		public ushort readUshort()
		{
			ushort result = BitConverter.ToUInt16(readBuffer, this.readPos);
			this.readPos += 2;
			return result;
		}

		public Nullable<ushort> readUshortN()
		{
			if(readBool()) {
				return readUshort();
			}
			return null;
		}

		public int readInt()
		{
			int result = BitConverter.ToInt32(readBuffer, this.readPos);
			this.readPos += 4;
			return result;
		}

		public Nullable<int> readIntN()
		{
			if(readBool()) {
				return readInt();
			}
			return null;
		}

		public uint readUint()
		{
			uint result = BitConverter.ToUInt32(readBuffer, this.readPos);
			this.readPos += 4;
			return result;
		}

		public Nullable<uint> readUintN()
		{
			if(readBool()) {
				return readUint();
			}
			return null;
		}

		public long readLong()
		{
			long result = BitConverter.ToInt64(readBuffer, this.readPos);
			this.readPos += 8;
			return result;
		}

		public Nullable<long> readLongN()
		{
			if(readBool()) {
				return readLong();
			}
			return null;
		}

		public ulong readUlong()
		{
			ulong result = BitConverter.ToUInt64(readBuffer, this.readPos);
			this.readPos += 8;
			return result;
		}

		public Nullable<ulong> readUlongN()
		{
			if(readBool()) {
				return readUlong();
			}
			return null;
		}

		public float readFloat()
		{
			float result = BitConverter.ToSingle(readBuffer, this.readPos);
			this.readPos += 4;
			return result;
		}

		public Nullable<float> readFloatN()
		{
			if(readBool()) {
				return readFloat();
			}
			return null;
		}

		public double readDouble()
		{
			double result = BitConverter.ToDouble(readBuffer, this.readPos);
			this.readPos += 8;
			return result;
		}

		public Nullable<double> readDoubleN()
		{
			if(readBool()) {
				return readDouble();
			}
			return null;
		}

		public decimal readDecimal()
		{
			// Array initializer elements are evaluated left to right, so the four ints come back
			// in the order GetBits wrote them.
			return new decimal(new int[] {
				readInt(),
				readInt(),
				readInt(),
				readInt(),
			});
		}

		public Nullable<decimal> readDecimalN()
		{
			if(readBool()) {
				return readDecimal();
			}
			return null;
		}

		public DateTime readDateTime()
		{
			return DateTime.FromBinary(readLong());
		}

		public Nullable<DateTime> readDateTimeN()
		{
			if(readBool()) {
				return readDateTime();
			}
			return null;
		}

		public string readString()
		{
			// After the 4-byte prefix, -1 yields null; otherwise that many bytes are decoded as
			// UTF-8 and skipped.
			int strLength = readInt();
			if(strLength == -1) {
				return null;
			} else {
				string result = Encoding.UTF8.GetString(readBuffer, this.readPos, strLength);
				this.readPos += strLength;
				return result;
			}
		}

		public byte[] readByteArray()
		{
			// The null-conditional call turns a -1 length into a null array instead of throwing.
			return readBytes()?.ToArray();
		}

		public List<byte> readBytes()
		{
			int length = readInt();
			if(length == -1) {
				return null;
			} else {
				// On the first call the whole readBuffer is copied into writeBuffer as a list, and
				// later calls slice that same copy. GetRange returns a new list, so the result
				// does not share storage with the buffer.
				if(writeBuffer == null)
					writeBuffer = readBuffer.ToList();
				List<byte> result = writeBuffer.GetRange(this.readPos, length);
				this.readPos += length;
				return result;
			}
		}

		#region IDisposable
		/// <summary>
		/// Guards against running the cleanup twice, so later Dispose calls do nothing.
		/// </summary>
		private bool disposed = false;

		public void Dispose()
		{
			dispose(true);
			GC.SuppressFinalize(this);
		}
		/// <summary>
		/// Work is done only on the managed path. The written bytes are cleared and readBuffer is
		/// dropped, so any read afterward fails on the null buffer. Subclasses can override this
		/// method to add their own cleanup.
		/// </summary>
		protected virtual void dispose(bool disposing) { 
			if(disposing && !this.disposed) { 
				this.writeBuffer?.Clear();

				this.readBuffer = null;
				this.readPos = 0;

				this.disposed = true; 
			} 
		}
		#endregion

	}

}
