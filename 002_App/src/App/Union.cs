/*
 * Classes whose fields share storage through explicit offsets, so a value written to one field can
 * be read back as the raw bits of another type or as its halves or bytes, with no numeric
 * conversion. Which half lands at offset 0 follows the platform's byte order: on a little-endian
 * machine, setting intValue to 0x00010002 reads back short1Value 2 and short2Value 1.
 */
using System;
using System.Runtime.InteropServices;

namespace App
{
    [StructLayout(LayoutKind.Explicit)]
    public class UnionShort
    {
        [FieldOffset(0)] internal short shortValue;

        /// <summary>
        /// Same bits read as unsigned, so a shortValue of -1 reads back as 65535.
        /// </summary>
        [FieldOffset(0)] internal ushort ushortValue;

        [FieldOffset(0)] internal sbyte sbyte1Value;
        [FieldOffset(1)] internal sbyte sbyte2Value;

        [FieldOffset(0)] internal byte byte1Value;
        [FieldOffset(1)] internal byte byte2Value;
    }


    //struct Int32
    [StructLayout(LayoutKind.Explicit)]
    public class UnionInt
    {
        [FieldOffset(0)] internal int intValue;

        [FieldOffset(0)] internal uint uintValue;

        [FieldOffset(0)] internal short short1Value;
        [FieldOffset(2)] internal short short2Value;

        [FieldOffset(0)] internal ushort ushort1Value;
        [FieldOffset(2)] internal ushort ushort2Value;
    }


    //struct int64
    [StructLayout(LayoutKind.Explicit)]
    public class UnionLong //long 4byte + 4byte
    {
        [FieldOffset(0)] internal long longValue;

        [FieldOffset(0)] internal ulong ulongValue;

        [FieldOffset(0)] internal int int1Value;
        [FieldOffset(4)] internal int int2Value;

        [FieldOffset(0)] internal uint uint1Value;
        [FieldOffset(4)] internal uint uint2Value;
    }


    [StructLayout(LayoutKind.Explicit)]
    public class UnionFloat //float 4byte, with its own int view: a base class's fields do not overlap
    {
        [FieldOffset(0)] internal float floatValue;

        [FieldOffset(0)] internal int intValue;

        [FieldOffset(0)] internal uint uintValue;
    }

    [StructLayout(LayoutKind.Explicit)]
    public class UnionDouble
    {
        [FieldOffset(0)] internal double doubleValue;

        [FieldOffset(0)] internal long longValue;

        [FieldOffset(0)] internal ulong ulongValue;

        /// <summary>
        /// Each float is the raw bit pattern of one four-byte half of the double, not the double's
        /// value converted to float.
        /// </summary>
        [FieldOffset(0)] internal float float1Value;
        [FieldOffset(4)] internal float float2Value;
    }
}
