/*
 * Collects bytes in a growable list and reads typed values back from a forward-only cursor, so
 * values can be written in order and then read in the same order. Every write appends in
 * BitConverter's native byte order and sets a flag. The next typed read copies the list into a
 * cached array before decoding from it. Strings are stored as a 4-byte UTF-8 byte count followed
 * by the bytes. In every read method, a true peek argument moves the cursor past what was read,
 * and false leaves it where it was.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;

namespace App
{
    public class BinaryBuffer : IDisposable
    {
        readonly List<byte> buff;
        /// <summary>
        /// Array copy of buff that the typed reads decode from; it is rebuilt only when buffUpdated
        /// shows a write since the last copy.
        /// </summary>
        byte[] readBuff;
        /// <summary>
        /// Index of the next unread byte in buff; only clear and dispose move it backwards, to
        /// zero.
        /// </summary>
        int readpos;
        /// <summary>
        /// Set by every write so the next read refreshes readBuff before decoding.
        /// </summary>
        bool buffUpdated = false;

        public BinaryBuffer(int capacity = 0)
        {
            buff = new List<byte>(capacity);
            readpos = 0;
        }
        /// <summary>
        /// Presizes the list to the input, so copying the array needs no regrowth; a null array
        /// throws on data.Length.
        /// </summary>
        public BinaryBuffer(byte[] data) : this(data.Length)
        {
            writeBytes(data);
        }

        public long getReadPos()
        {
            return readpos;
        }

        public byte[] toArray()
        {
            return buff.ToArray();
        }

        public int count()
        {
            return buff.Count;
        }

        /// <summary>
        /// Unread byte count: with 10 bytes written and readpos at 4, this returns 6.
        /// </summary>
        public int length()
        {
            return count() - readpos;
        }

        public void clear()
        {
            buff.Clear();
            readpos = 0;
        }

        public void writeBytes(byte[] data)
        {
            buff.AddRange(data);
            buffUpdated = true;
        }

        public void writeShort(short data)
        {
            buff.AddRange(BitConverter.GetBytes(data));
            buffUpdated = true;
        }
        public void writeInt(int data)
        {
            buff.AddRange(BitConverter.GetBytes(data));
            buffUpdated = true;
        }
        public void writeFloat(float data)
        {
            buff.AddRange(BitConverter.GetBytes(data));
            buffUpdated = true;
        }

        public void writeLong(long data)
        {
            buff.AddRange(BitConverter.GetBytes(data));
            buffUpdated = true;
        }

        /// <summary>
        /// The prefix counts UTF-8 bytes, not characters: "hé" encodes to 3 bytes, so 4 + 3 = 7
        /// bytes are appended.
        /// </summary>
        public void writeString(string data)
        {
            var sb = Encoding.UTF8.GetBytes(data);
            buff.AddRange(BitConverter.GetBytes(sb.Length));
            buff.AddRange(sb);
            buffUpdated = true;
        }

        public string readString(bool peek = true)
        {
            // The 4-byte length prefix is consumed only when peek is true, as the text is.
            var len = readInt(peek);
            if (buffUpdated)
            {
                readBuff = buff.ToArray();
                buffUpdated = false;
            }
            // When peek is false the cursor is still on the prefix, so the text starts 4 bytes
            // further on; when true, readInt has already moved past it.
            var ret = Encoding.UTF8.GetString(readBuff, peek ? readpos : readpos + 4, len);
            // An empty string leaves the cursor alone, which is harmless because there are no text
            // bytes to skip.
            if (peek & (buff.Count > readpos) && ret.Length > 0)
                readpos += len;
            return ret;
        }

        public byte[] readBytes(int length, bool peek = true)
        {
            if (buffUpdated)
            {
                readBuff = buff.ToArray();
                buffUpdated = false;
            }
            // List.GetRange throws ArgumentException if fewer than length bytes remain past
            // readpos.
            var ret = buff.GetRange(readpos, length).ToArray();
            if (peek)
                readpos += length;
            return ret;
        }
        public short readShort(bool peek = true)
        {
            // This only checks that one unread byte exists; BitConverter throws if fewer than 2
            // remain from readpos.
            if (buff.Count > readpos)
            {
                if (buffUpdated)
                {
                    readBuff = buff.ToArray();
                    buffUpdated = false;
                }
                var ret = BitConverter.ToInt16(readBuff, readpos);
                if (peek & (buff.Count > readpos))
                    readpos += 2;
                return ret;
            }
            // The message is the tuple of buffer size and cursor, for example "(8, 8)" when all 8
            // bytes were already read.
            throw new Exception($"{(buff.Count, readpos)}");
        }
        public int readInt(bool peek = true)
        {
            if (buff.Count > readpos)
            {
                if (buffUpdated)
                {
                    readBuff = buff.ToArray();
                    buffUpdated = false;
                }
                var ret = BitConverter.ToInt32(readBuff, readpos);
                if (peek & (buff.Count > readpos))
                    readpos += 4;
                return ret;
            }
            throw new Exception($"{(buff.Count, readpos)}");
        }
        public float readFloat(bool peek = true)
        {
            if (buff.Count > readpos)
            {
                if (buffUpdated)
                {
                    readBuff = buff.ToArray();
                    buffUpdated = false;
                }
                var ret = BitConverter.ToSingle(readBuff, readpos);
                if (peek & (buff.Count > readpos))
                    readpos += 4;
                return ret;
            }
            throw new Exception($"{(buff.Count, readpos)}");
        }

        public long readLong(bool peek = true)
        {
            if (buff.Count > readpos)
            {
                if (buffUpdated)
                {
                    readBuff = buff.ToArray();
                    buffUpdated = false;
                }
                var ret = BitConverter.ToInt64(readBuff, readpos);
                if (peek & (buff.Count > readpos))
                    readpos += 8;
                return ret;
            }
            throw new Exception($"{(buff.Count, readpos)}");
        }

        #region IDisposable Support
        private bool disposedValue = false;

        /// <summary>
        /// Clears the list only on an explicit Dispose, but always resets the cursor and marks the
        /// object disposed so a second call does nothing.
        /// </summary>
        protected virtual void dispose(bool disposing)
        {
            if (!disposedValue)
            {
                if (disposing)
                {
                    buff.Clear();
                }
                readpos = 0;
            }
            disposedValue = true;
        }

        public void Dispose()
        {
            dispose(true);
            GC.SuppressFinalize(this);
        }

        public override string ToString()
        {
            return $"{(count(), readpos)}";
        }
        #endregion
    }
}
