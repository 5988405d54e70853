/*
 * Packs a primitive value into a number twice its width that holds two copies of the value, each
 * XORed with its own constant mask. To unpack, it XORs each copy again and checks that the two
 * copies agree. Each Encrypt method fills the two half-width fields of a Union struct and returns
 * its packed field. The matching Decrypt method writes the packed field, reads the halves back and
 * returns the value, or the type's MaxValue when the halves differ. Floats go through the int pair
 * by way of their bit pattern.
 */
using System;

namespace App
{
    class Encrypt
    {
        /// <summary>
        /// Masks come in pairs for each width. A Decrypt method XORs each half with the same
        /// constant its Encrypt counterpart used, which undoes the mask because x ^ m ^ m equals x.
        /// </summary>
        const sbyte ENCRYPT_SBYTE1 = (sbyte)86;
        const sbyte ENCRYPT_SBYTE2 = (sbyte)-77;
        const byte ENCRYPT_BYTE1 = (byte)237;
        const byte ENCRYPT_BYTE2 = (byte)110;
        const short ENCRYPT_SHORT1 = (short)28132;
        const short ENCRYPT_SHORT2 = (short)-29786;
        const ushort ENCRYPT_USHORT1 = (ushort)60802;
        const ushort ENCRYPT_USHORT2 = (ushort)28307;
        const int ENCRYPT_INT1 = (int)2035528659;
        const int ENCRYPT_INT2 = (int)886264697;
        const uint ENCRYPT_UINT1 = (uint)2303964115;
        const uint ENCRYPT_UINT2 = (uint)3016971129;

        internal static ushort EncryptSByte(sbyte value)
        {
            UnionShort u = new UnionShort();

            // The XOR of two sbytes is computed as an int, so the result is cast back. For
            // example, value 0 gives halves 86 and -77, and DecryptSByte turns both back into 0.
            u.sbyte1Value = (sbyte)(value ^ ENCRYPT_SBYTE1);
            u.sbyte2Value = (sbyte)(value ^ ENCRYPT_SBYTE2);
            return u.ushortValue;
        }
        internal static ushort EncryptByte(byte value)
        {
            UnionShort u = new UnionShort();

            u.byte1Value = (byte)(value ^ ENCRYPT_BYTE1);
            u.byte2Value = (byte)(value ^ ENCRYPT_BYTE2);
            return u.ushortValue;
        }
        internal static uint EncryptShort(short value)
        {
            UnionInt u = new UnionInt();

            u.short1Value = (short)(value ^ ENCRYPT_SHORT1);
            u.short2Value = (short)(value ^ ENCRYPT_SHORT2);
            return u.uintValue;
        }
        internal static uint EncryptUShort(ushort value)
        {
            UnionInt u = new UnionInt();

            u.ushort1Value = (ushort)(value ^ ENCRYPT_USHORT1);
            u.ushort2Value = (ushort)(value ^ ENCRYPT_USHORT2);
            return u.uintValue;
        }
        internal static ulong EncryptInt(int value)
        {
            UnionLong u = new UnionLong();

            u.int1Value = value ^ ENCRYPT_INT1;
            u.int2Value = value ^ ENCRYPT_INT2;
            return u.ulongValue;
        }
        internal static ulong EncryptUInt(uint value)
        {
            UnionLong u = new UnionLong();

            u.uint1Value = value ^ ENCRYPT_UINT1;
            u.uint2Value = value ^ ENCRYPT_UINT2;
            return u.ulongValue;
        }

        internal static ulong EncryptFloat(float value)
        {
            UnionFloat u = new UnionFloat();

            // The float is written into the union and its int field is what gets packed. The
            // result therefore has EncryptInt's form, and DecryptFloat reads it back through the
            // same union to restore the float.
            u.floatValue = value;
            return EncryptInt(u.intValue);
        }

        internal static sbyte DecryptSByte(ushort value)
        {
            UnionShort u = new UnionShort();
            sbyte a, b;

            u.ushortValue = value;
            a = u.sbyte1Value = (sbyte)(u.sbyte1Value ^ Encrypt.ENCRYPT_SBYTE1);
            b = u.sbyte2Value = (sbyte)(u.sbyte2Value ^ Encrypt.ENCRYPT_SBYTE2);
            // A packed value whose halves decode to different numbers yields sbyte.MaxValue. A
            // genuinely stored 127 comes back the same way, so callers cannot tell the two cases
            // apart.
            if (a != b)
            {
                return (sbyte.MaxValue);
            }
            return (a);
        }
        internal static byte DecryptByte(ushort value)
        {
            UnionShort u = new UnionShort();
            byte a, b;

            u.ushortValue = value;
            a = u.byte1Value = (byte)(u.byte1Value ^ Encrypt.ENCRYPT_BYTE1);
            b = u.byte2Value = (byte)(u.byte2Value ^ Encrypt.ENCRYPT_BYTE2);
            if (a != b)
            {
                return (byte.MaxValue);
            }
            return (a);
        }
        internal static short DecryptShort(uint value)
        {
            UnionInt u = new UnionInt();
            short a, b;

            u.uintValue = value;
            a = u.short1Value = (short)(u.short1Value ^ Encrypt.ENCRYPT_SHORT1);
            b = u.short2Value = (short)(u.short2Value ^ Encrypt.ENCRYPT_SHORT2);
            if (a != b)
            {
                return (short.MaxValue);
            }
            return (a);
        }
        internal static ushort DecryptUShort(uint value)
        {
            UnionInt u = new UnionInt();
            ushort a, b;

            u.uintValue = value;
            a = u.ushort1Value = (ushort)(u.ushort1Value ^ Encrypt.ENCRYPT_USHORT1);
            b = u.ushort2Value = (ushort)(u.ushort2Value ^ Encrypt.ENCRYPT_USHORT2);
            if (a != b)
            {
                return (ushort.MaxValue);
            }
            return (a);
        }
        internal static int DecryptInt(ulong value)
        {
            UnionLong u = new UnionLong();
            int a, b;

            u.ulongValue = value;
            a = u.int1Value = (int)(u.int1Value ^ Encrypt.ENCRYPT_INT1);
            b = u.int2Value = (int)(u.int2Value ^ Encrypt.ENCRYPT_INT2);
            // For example, a packed 0 decodes to halves 2035528659 and 886264697, so it yields
            // int.MaxValue.
            if (a != b)
            {
                return (int.MaxValue);
            }
            return (a);
        }
        internal static uint DecryptUInt(ulong value)
        {
            UnionLong u = new UnionLong();
            uint a, b;

            u.ulongValue = value;
            a = u.uint1Value = (uint)(u.uint1Value ^ Encrypt.ENCRYPT_UINT1);
            b = u.uint2Value = (uint)(u.uint2Value ^ Encrypt.ENCRYPT_UINT2);
            if (a != b)
            {
                return (uint.MaxValue);
            }
            return (a);
        }
        internal static float DecryptFloat(ulong value)
        {
            int temp = DecryptInt(value);
            // DecryptInt reports a mismatch as int.MaxValue, and that value is mapped to
            // float.MaxValue instead of being read as float bits. A float whose own bits equal
            // int.MaxValue comes back as float.MaxValue too.
            if (!temp.Equals(int.MaxValue))
            {
                UnionFloat uf = new UnionFloat();
                uf.intValue = temp;
                return uf.floatValue;
            }
            return float.MaxValue;
        }
    }
}
