/*
 * Reads and writes 16-, 32- and 64-bit values in a byte array by building them from single bytes,
 * lowest byte first, with every offset taken relative to baseOffset. Wider accessors rest on
 * narrower ones: 32-bit values from two 16-bit halves and doubles from two 32-bit halves of their
 * IEEE bits. The signed forms reinterpret the unsigned bits.
 */
using System;

namespace StructFileIO
{
    /// <summary>
    /// Base of the struct classes: a view on a byte array at baseOffset. A class made with
    /// (size) owns its array; one made with (data, offset) reads and writes its parent's bytes.
    /// Values are little-endian, as the driver and the files expect.
    /// </summary>
    public class SelfMarshalledStruct
    {
        protected byte[] data;
        protected int baseOffset;

        public SelfMarshalledStruct(int size)
        {
            data = new byte[size];
            baseOffset = 0;
        }

        public SelfMarshalledStruct(byte[] data, int offset)
        {
            this.data = data;
            baseOffset = offset;
        }

        /// <summary>
        /// Returns the array itself, not a copy, so writes through a child view show in it and in
        /// any file written from it.
        /// </summary>
        public byte[] Data
        {
            get { return data; }
        }

        protected byte GetByte(int offset)
        {
            return data[baseOffset + offset];
        }

        protected void SetByte(int offset, byte value)
        {
            data[baseOffset + offset] = value;
        }

        protected Int16 GetInt16(int offset)
        {
            // The cast keeps the bits, so 0xFFFF reads as -1.
            return (Int16)GetUInt16(offset);
        }

        protected void SetInt16(int offset, Int16 value)
        {
            SetUInt16(offset, (UInt16)value);
        }

        protected UInt16 GetUInt16(int offset)
        {
            // Bytes 0x34 then 0x12 give 0x1234.
            return (UInt16)(data[baseOffset + offset] | data[baseOffset + offset + 1] << 8);
        }

        protected void SetUInt16(int offset, UInt16 value)
        {
            data[baseOffset + offset] = (byte)value;
            data[baseOffset + offset + 1] = (byte)(value >> 8);
        }

        protected Int32 GetInt32(int offset)
        {
            return (Int32)GetUInt32(offset);
        }

        protected void SetInt32(int offset, Int32 value)
        {
            SetUInt32(offset, (UInt32)value);
        }

        protected UInt32 GetUInt32(int offset)
        {
            return (UInt32)GetUInt16(offset) | (UInt32)GetUInt16(offset + 2) << 16;
        }

        protected void SetUInt32(int offset, UInt32 value)
        {
            SetUInt16(offset, (UInt16)value);
            SetUInt16(offset + 2, (UInt16)(value >> 16));
        }

        protected double GetDouble(int offset)
        {
            // The low word comes from offset and the high word from offset + 4; the 64 bits are
            // then taken as a double unchanged.
            UInt64 bits = (UInt64)GetUInt32(offset) | (UInt64)GetUInt32(offset + 4) << 32;
            return BitConverter.Int64BitsToDouble((Int64)bits);
        }

        protected void SetDouble(int offset, double value)
        {
            UInt64 bits = (UInt64)BitConverter.DoubleToInt64Bits(value);
            SetUInt32(offset, (UInt32)bits);
            SetUInt32(offset + 4, (UInt32)(bits >> 32));
        }
    }
}
