using System;
using System.Collections.Generic;
using System.Text;

namespace App
{
    /// <summary>
    /// Binary Writer/Reader
    /// </summary>
    public class BinaryBuffer : IDisposable
    {
        private readonly List<byte> buff;           // buffer
        private int readpos;                   // read position
        private byte[] readBuff;               // read buffer
        private bool buffUpdated = false;
        /// <summary>
        /// return read position
        /// </summary>
        public long getReadPos()
        {
            return readpos;
        }
        /// <summary>
        /// construct empty buffer
        /// </summary>
        public BinaryBuffer(int capacity = 0)
        {
            buff = new List<byte>(capacity);
            readpos = 0;
        }
        /// <summary>
        /// construct buffer with initial data
        /// </summary>
        public BinaryBuffer(byte[] data)
            : this(data.Length)
        {
            writeBytes(data);
        }
        /// <summary>
        /// return buffer data
        /// </summary>
        public byte[] toArray()
        {
            return buff.ToArray();
        }
        /// <summary>
        /// return buffer data length
        /// </summary>
        public int count()
        {
            return buff.Count;
        }
        /// <summary>
        /// return readable data length
        /// </summary>
        public int length()
        {
            // This is the number of bytes not yet read. It stays at or above zero only while reads
            // do not advance past the end.
            return count() - readpos;
        }
        /// <summary>
        /// clear buffer
        /// </summary>
        public void clear()
        {
            // Clearing the list without setting buffUpdated leaves a stale cached array, but the
            // next read fails the position check before it uses that array.
            buff.Clear();
            readpos = 0;
        }
        /// <summary>
        /// write bytes to buffer
        /// </summary>
        public void writeBytes(byte[] data)
        {
            buff.AddRange(data);
            buffUpdated = true;
        }
        /// <summary>
        /// write Int16
        /// </summary>
        public void writeShort(Int16 data)
        {
            // Numbers are written in BitConverter's machine byte order, so the reader must run
            // with the same endianness.
            buff.AddRange(BitConverter.GetBytes(data));
            buffUpdated = true;
        }
        /// <summary>
        /// write Int32
        /// </summary>
        public void writeInt(Int32 data)
        {
            buff.AddRange(BitConverter.GetBytes(data));
            buffUpdated = true;
        }
        /// <summary>
        /// write Float
        /// </summary>
        public void writeFloat(float data)
        {
            buff.AddRange(BitConverter.GetBytes(data));
            buffUpdated = true;
        }
        /// <summary>
        /// write Int64
        /// </summary>
        public void writeLong(Int64 data)
        {
            buff.AddRange(BitConverter.GetBytes(data));
            buffUpdated = true;
        }
        /// <summary>
        /// write String
        /// </summary>
        public void writeString(string data)
        {
            // The text is stored as a four-byte Int32 byte count followed by the UTF-8 bytes, and
            // readString expects that same layout back.
            var length = Encoding.UTF8.GetBytes(data);
            buff.AddRange(BitConverter.GetBytes(length.Length));
            buff.AddRange(length);
            buffUpdated = true;
        }
        /// <summary>
        /// read String
        /// </summary>
        public string readString(bool peek = true)
        {
            // The length prefix is read first, and like the text it is consumed only when peek is
            // true.
            var length = readInt(peek);
            if (buffUpdated)
            {
                // Reads go through a cached array copy of the list, and it is rebuilt only after a
                // write, so a run of reads with no writes between them copies the list once.
                readBuff = buff.ToArray(); buffUpdated = false;
            }
            string result = Encoding.UTF8.GetString(readBuff, peek ? readpos : readpos + 4, length);
            // An empty string leaves readpos on the byte after its length prefix, because the
            // advance also requires a non-empty result.
            if (peek && (buff.Count > readpos) && (result.Length > 0))
            {
                // The advance is the UTF-8 byte count from the prefix, not result.Length. For
                // example, three two-byte characters advance by 6.
                readpos += length;
            }
            return result;
        }
        /// <summary>
        /// read bytes from binary buffer
        /// </summary>
        /// <param name="length"></param>
        /// <param name="peek"></param>
        /// <returns></returns>
        public byte[] readBytes(int length, bool peek = true)
        {
            if (buffUpdated)
            {
                readBuff = buff.ToArray(); buffUpdated = false;
            }
            // This copies from the list itself, so it does not refresh the cached array used by
            // the other reads. A range past the end throws from GetRange.
            var result = buff.GetRange(readpos, length).ToArray();
            if (peek)
            {
                readpos += length;
            }
            return result;
        }
        /// <summary>
        /// read Int16 from binary buffer
        /// </summary>
        /// <param name="peek"></param>
        /// <returns></returns>
        public Int16 readShort(bool peek = true)
        {
            // This only checks that at least one byte is left. A value cut short at the end of the
            // buffer is caught by BitConverter, which throws.
            if (buff.Count <= readpos)
            {
                throw new Exception($"{new { buff.Count, readpos }}");
            }
            if (buffUpdated)
            {
                readBuff = buff.ToArray(); buffUpdated = false;
            }
            Int16 data = BitConverter.ToInt16(readBuff, readpos);
            if (peek && (buff.Count > readpos))
            {
                // The peek flag advances when true. Passing false reads the value without moving
                // readpos.
                readpos += 2;
            }
            return data;
        }
        /// <summary>
        /// read Int32 from binary buffer
        /// </summary>
        /// <param name="peek"></param>
        /// <returns></returns>
        public Int32 readInt(bool peek = true)
        {
            if (buff.Count <= readpos)
            {
                throw new Exception($"{new { buff.Count, readpos }}");
            }
            if (buffUpdated)
            {
                readBuff = buff.ToArray(); buffUpdated = false;
            }
            Int32 data = BitConverter.ToInt32(readBuff, readpos);
            if (peek && (buff.Count > readpos))
            {
                readpos += 4;
            }
            return data;
        }
        /// <summary>
        /// read Single from binary buffer
        /// </summary>
        public float readFloat(bool peek = true)
        {
            if (buff.Count <= readpos)
            {
                throw new Exception($"{new { buff.Count, readpos }}");
            }
            if (buffUpdated)
            {
                readBuff = buff.ToArray(); buffUpdated = false;
            }
            var data = BitConverter.ToSingle(readBuff, readpos);
            if (peek && (buff.Count > readpos))
            {
                readpos += 4;
            }
            return data;
        }
        /// <summary>
        /// read Int64 from binary buffer
        /// </summary>
        public long readLong(bool peek = true)
        {
            if (buff.Count <= readpos)
            {
                throw new Exception($"{new { buff.Count, readpos }}");
            }
            if (buffUpdated)
            {
                readBuff = buff.ToArray(); buffUpdated = false;
            }
            var data = BitConverter.ToInt64(readBuff, readpos);
            if (peek && (buff.Count > readpos))
            {
                readpos += 8;
            }
            return data;
        }

        public void Dispose()
        {
            dispose(true);
            GC.SuppressFinalize(this);
        }
        public override string ToString()
        {
            return new { count = count(), readpos }.ToString();
        }
        #region IDisposable Support
        private bool disposedValue = false; // 重複する呼び出しを検出するには

        protected virtual void dispose(bool disposing)
        {
            if (!disposedValue)
            {
                if (disposing)
                {
                    // Only the managed list is emptied, since there are no unmanaged resources to
                    // release.
                    buff.Clear();
                }
                readpos = 0;

                disposedValue = true;
            }
        }
        #endregion
    }
}
