/*
 * Packs numbers, flags, dates, strings and byte blocks into a growing byte list, and reads them
 * back from a byte array in the same sequence. A writer instance fills writeBuffer, while a reader
 * instance walks its array with readPos. No type tags are stored, so reads must follow the
 * writer's order and types exactly. Nullable values carry a one-byte presence flag, and strings
 * and byte blocks carry a four-byte length where -1 marks null. Numbers go through BitConverter,
 * so the byte order follows the machine.
 */
using System;
using System.Collections.Generic;
using System.IO.Compression;
using System.Linq;
using System.Text;

namespace App
{
	/// <summary>
	/// 이진화
	/// </summary>
	public class BinarySerializer : IDisposable
	{
		#region Writer

		/// <summary>
		/// Holds the finished output in write mode. The byte-array constructor leaves it null until
		/// readBytes fills it with a copy of the input.
		/// </summary>
		public List<byte> writeBuffer { get; private set; }

		#region Constructors

		public BinarySerializer( int capacity = 0 )
		{
			writeBuffer = new List<byte>( capacity );
		}

		#endregion

		#region Write

		/// <summary>
		/// BitConverter stores a bool as one byte, 1 or 0.
		/// </summary>
		public void write( bool data ) => writeBuffer.AddRange( BitConverter.GetBytes( data ) );
		public void write( bool? data )
		{
			// The flag comes first: 5 as an int? becomes 01 then 05 00 00 00 on a little-endian
			// machine, and null is the single byte 00. Every nullable writer follows this pattern.
			if( data.HasValue ) { write( true ); write( data.Value ); }
			else write( false );
		}
		/// <summary>
		/// Stored as its raw two's-complement byte, so -1 becomes FF.
		/// </summary>
		public void write( sbyte data ) => writeBuffer.Add( (byte)data );
		public void write( sbyte? data )
		{
			if( data.HasValue ) { write( true ); write( data.Value ); }
			else write( false );
		}
		public void write( byte data ) => writeBuffer.Add( data );
		public void write( byte? data )
		{
			if( data.HasValue ) { write( true ); write( data.Value ); }
			else write( false );
		}
		public void write( short data ) => writeBuffer.AddRange( BitConverter.GetBytes( data ) );
		public void write( short? data )
		{
			if( data.HasValue ) { write( true ); write( data.Value ); }
			else write( false );
		}
		public void write( ushort data ) => writeBuffer.AddRange( BitConverter.GetBytes( data ) );
		public void write( ushort? data )
		{
			if( data.HasValue ) { write( true ); write( data.Value ); }
			else write( false );
		}
		public void write( int data ) => writeBuffer.AddRange( BitConverter.GetBytes( data ) );
		public void write( int? data )
		{
			if( data.HasValue ) { write( true ); write( data.Value ); }
			else write( false );
		}
		public void write( uint data ) => writeBuffer.AddRange( BitConverter.GetBytes( data ) );
		public void write( uint? data )
		{
			if( data.HasValue ) { write( true ); write( data.Value ); }
			else write( false );
		}
		public void write( long data ) => writeBuffer.AddRange( BitConverter.GetBytes( data ) );
		public void write( long? data )
		{
			if( data.HasValue ) { write( true ); write( data.Value ); }
			else write( false );
		}
		public void write( ulong data ) => writeBuffer.AddRange( BitConverter.GetBytes( data ) );
		public void write( ulong? data )
		{
			if( data.HasValue ) { write( true ); write( data.Value ); }
			else write( false );
		}
		public void write( float data ) => writeBuffer.AddRange( BitConverter.GetBytes( data ) );
		public void write( float? data )
		{
			if( data.HasValue ) { write( true ); write( data.Value ); }
			else write( false );
		}
		public void write( double data ) => writeBuffer.AddRange( BitConverter.GetBytes( data ) );
		public void write( double? data )
		{
			if( data.HasValue ) { write( true ); write( data.Value ); }
			else write( false );
		}
		/// <summary>
		/// GetBits yields four ints, so a decimal takes 16 bytes with no prefix.
		/// </summary>
		public void write( decimal data ) => decimal.GetBits( data ).forEach( p => write( p ) );
		public void write( decimal? data )
		{
			if( data.HasValue ) { write( true ); write( data.Value ); }
			else write( false );
		}
		/// <summary>
		/// Dates are stored in their binary form (ticks and kind), so they read back equal under
		/// any culture.
		/// </summary>
		public void write( DateTime data ) => write( data.ToBinary() );
		public void write( DateTime? data )
		{
			if( data.HasValue ) { write( true ); write( data.Value ); }
			else write( false );
		}
		/// <summary>
		/// The length counts UTF-8 bytes, not characters, so "é" gets length 2. Null is length -1
		/// with no bytes and an empty string is length 0, so the two read back differently.
		/// </summary>
		public void write( string data )
		{
			if( data == null )
			{
				writeBuffer.AddRange( BitConverter.GetBytes( -1 ) );
				return;
			}

			var utf8 = Encoding.UTF8.GetBytes( data );

			writeBuffer.AddRange( BitConverter.GetBytes( utf8.Length ) );
			writeBuffer.AddRange( utf8 );
		}

		/// <summary>
		/// Uses the same layout as strings: a four-byte count, -1 for null, then the raw bytes.
		/// </summary>
		public void write( byte[] data )
		{
			if( data == null )
			{
				writeBuffer.AddRange( BitConverter.GetBytes( -1 ) );
				return;
			}

			writeBuffer.AddRange( BitConverter.GetBytes( data.Length ) );
			writeBuffer.AddRange( data );
		}

		public void write( List<byte> data )
		{
			if( data == null )
			{
				writeBuffer.AddRange( BitConverter.GetBytes( -1 ) );
				return;
			}

			writeBuffer.AddRange( BitConverter.GetBytes( data.Count ) );
			writeBuffer.AddRange( data );
		}
		#endregion
		#endregion

		#region Read

		/// <summary>
		/// Uses the given array as is, starting at its first byte.
		/// </summary>
		public BinarySerializer( byte[] data )
		{
			readBuffer = data;
			readPos = 0;
		}

		#region Read
		/// <summary>
		/// Each read takes its bytes at readPos and moves past them. ToBoolean treats any nonzero
		/// byte as true, and reading past the end throws.
		/// </summary>
		public bool readBool()
		{
			var retVal = BitConverter.ToBoolean( readBuffer, readPos ); readPos += 1;
			return retVal;
		}
		/// <summary>
		/// When the flag is false nothing more is consumed, matching the single byte written for
		/// null.
		/// </summary>
		public bool? readBoolN() => readBool() ? (bool?)readBool() : null;

		public sbyte readSbyte()
		{
			var retVal = (sbyte)readBuffer[readPos]; readPos += 1;
			return retVal;
		}
		public sbyte? readSbyteN() => readBool() ? (sbyte?)readSbyte() : null;

		public byte readByte()
		{
			var retVal = readBuffer[readPos]; readPos += 1;
			return retVal;
		}
		public byte? readByteN() => readBool() ? (byte?)readByte() : null;


		public short readShort()
		{
			var retVal = BitConverter.ToInt16( readBuffer, readPos ); readPos += 2;
			return retVal;
		}
		public short? readShortN() => readBool() ? (short?)readShort() : null;

		public ushort readUshort()
		{
			var retVal = BitConverter.ToUInt16( readBuffer, readPos ); readPos += 2;
			return retVal;
		}
		public ushort? readUshortN() => readBool() ? (ushort?)readUshort() : null;

		public int readInt()
		{
			var retVal = BitConverter.ToInt32( readBuffer, readPos ); readPos += 4;
			return retVal;
		}
		public int? readIntN() => readBool() ? (int?)readInt() : null;

		public uint readUint()
		{
			var retVal = BitConverter.ToUInt32( readBuffer, readPos ); readPos += 4;
			return retVal;

		}
		public uint? readUintN() => readBool() ? (uint?)readUint() : null;

		public long readLong()
		{
			var retVal = BitConverter.ToInt64( readBuffer, readPos ); readPos += 8;
			return retVal;
		}
		public long? readLongN() => readBool() ? (long?)readLong() : null;

		public ulong readUlong()
		{
			var retVal = BitConverter.ToUInt64( readBuffer, readPos ); readPos += 8;
			return retVal;
		}
		public ulong? readUlongN() => readBool() ? (ulong?)readUlong() : null;

		public float readFloat()
		{
			var retVal = BitConverter.ToSingle( readBuffer, readPos ); readPos += 4;
			return retVal;
		}
		public float? readFloatN() => readBool() ? (float?)readFloat() : null;

		public double readDouble()
		{
			var retVal = BitConverter.ToDouble( readBuffer, readPos ); readPos += 8;
			return retVal;
		}
		public double? readDoubleN() => readBool() ? (double?)readDouble() : null;
		/// <summary>
		/// The initializer is evaluated left to right, so the ints come back in GetBits order.
		/// </summary>
		public decimal readDecimal() => new decimal( new int[] { readInt(), readInt(), readInt(), readInt() } );
		public decimal? readDecimalN() => readBool() ? (decimal?)readDecimal() : null;
		public DateTime readDateTime() => DateTime.FromBinary( readLong() );
		public DateTime? readDateTimeN() => readBool() ? (DateTime?)readDateTime() : null;

		public string readString()
		{
			var len = readInt();
			if( len == -1 )
				return null;

			var retVal = Encoding.UTF8.GetString( readBuffer, readPos, len );
			readPos += len;

			return retVal;
		}
		public byte[] readByteArray() => readBytes()?.ToArray();
		public List<byte> readBytes()
		{
			var len = readInt();
			if( len == -1 )
				return null;

			// The input is copied into writeBuffer once so GetRange can cut a new list from it.
			// Later calls reuse the copy, which has the same indexes as readBuffer.
			if( writeBuffer == null )
				writeBuffer = readBuffer.ToList();

			var buffer = writeBuffer.GetRange( readPos, len );

			readPos += len;

			return buffer;
		}
		#endregion
		#endregion
		#region IDisposable Support

		private byte[] readBuffer;
		private int readPos;

		private bool disposed = false; // To detect redundant calls

		public void Dispose()
		{
			dispose( true );
			GC.SuppressFinalize( this );
		}

		/// <summary>
		/// In this class only Dispose calls it, with true, and the flag turns a second call into a
		/// no-op. A caller still holding writeBuffer sees it emptied.
		/// </summary>
		protected virtual void dispose( bool disposing )
		{
			if( !disposing )
				return;

			if( disposed )
				return;

			writeBuffer?.Clear();
			readBuffer = null;
			readPos = 0;

			disposed = true;
		}
		#endregion
	}
}
