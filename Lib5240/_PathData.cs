using System;
using System.IO;
using System.Runtime.InteropServices;

using StructFileIO;

namespace Lib5240
{
    /// <summary>
    /// This class contains data representation for a Path Segment,
    /// including Arcs, linear motions, etc.
    /// </summary>
    public class _PathData : SelfMarshalledStruct
    {
        /// <summary>
        /// Initializes a new instance of the PathData class.
        /// </summary>
        public _PathData()
            : base(sizeof(byte)
                    + sizeof(byte)
                    + sizeof(uint)
                    + sizeof(ushort)
                    + sizeof(double)
                    + sizeof(double)
                    + sizeof(int) * 3
                    + sizeof(int) * 3
                    + sizeof(uint)
                    + sizeof(uint)
                    ) // = 56 bytes

        {

        }

        /// <summary>
        /// Initializes a new instance of the PathData class 
        /// similar to the copy constructor.
        /// </summary>
        /// <param name="data">Data.</param>
        /// <param name="offset">Base offset.</param>
        public _PathData(byte[] data, int offset)
            : base(data, offset)
        {

        }

        /// <summary>
        /// Normally it's safe to do a straight copy given
        /// our struct has no pointers. It's implemented this way so
        /// the constructor can be safely called, etc.
        /// </summary>
        public _PathData(IntPtr pData, int offset) : base(sizeof(byte)
                    + sizeof(byte)
                    + sizeof(uint)
                    + sizeof(ushort)
                    + sizeof(double)
                    + sizeof(double)
                    + sizeof(int) * 3
                    + sizeof(int) * 3
                    + sizeof(uint)
                    + sizeof(uint)
                    ) // = 56 bytes
        {
            // Copies 56 bytes from unmanaged memory at pData + offset into this block's own array,
            // so later changes to that memory are not seen here. The size is 1 + 1 + 4 + 2 + 8 + 8
            // + 12 + 12 + 4 + 4 = 56.
            Marshal.Copy(new IntPtr(pData.ToInt64()
                    + offset), data, 0,
                        sizeof(byte)
                    + sizeof(byte)
                    + sizeof(uint)
                    + sizeof(ushort)
                    + sizeof(double)
                    + sizeof(double)
                    + sizeof(int) * 3
                    + sizeof(int) * 3
                    + sizeof(uint)
                    + sizeof(uint)
                    );
        }

        /// <summary>
        /// Handle byte Cmd.
        /// </summary>
        public byte Cmd
        {
            // The layout is packed with no alignment gaps. Cmd is byte 0 and Mode is byte 1.
            get { return GetByte(0); }
            set { SetByte(0, value); }
        }

        /// <summary>
        /// Handle byte Mode.
        /// </summary>
        public byte Mode
        {
            get { return GetByte(1); }
            set { SetByte(1, value); }
        }

        /// <summary>
        /// Handle null padding uint
        /// </summary>
        public uint NullPara
        {
            // Occupies bytes 2–5, so this uint starts at byte 2 rather than on a 4-byte boundary.
            // The driver expects exactly this packing.
            get { return GetUInt32(2); }
            set { SetUInt32(2, value); }
        }


        /// <summary>
        /// Handle a ushort
        /// </summary>
        public ushort NullPara1
        {
            // Occupies bytes 6–7, which brings the first double (FH) to offset 8.
            get { return GetUInt16(6); }

            set { SetUInt16(6, value); }
        }

        /// <summary>
        /// Handle a double
        /// </summary>
        public double FH
        {
            // Occupies bytes 8–15. FL follows at 16–23, and the arc-center ints start at 24.
            get { return GetDouble(8); }

            set { SetDouble(8, value); }
        }

        /// <summary>
        /// Handle another double
        /// </summary>
        public double FL
        {
            get { return GetDouble(16); }
            set { SetDouble(16, value); }
        }

        /// <summary>
        /// Handle Arc_Center
        /// </summary>
        public Arc_Center ArcCenter(int index)
        {
            // Three 4-byte entries start at 24, 28 and 32, so index is 0–2 by the layout. For
            // example, index 2 maps to baseOffset + 32. The returned object views this same array,
            // so setting CenterValue writes into this segment.
            return new Arc_Center(Data, baseOffset + 24 + index * 4);
        }

        /// <summary>
        /// Handle Line_Arc_End
        /// </summary>
        public Line_Arc_End LineArcEnd(int index)
        {
            // Three 4-byte entries start at 36, 40 and 44, so index is 0–2. The returned object
            // shares this segment's bytes, so EndValue writes land here.
            return new Line_Arc_End(Data, baseOffset + 36 + index * 4);
        }

        /// <summary>
        /// Handle null padding int
        /// </summary>
        public uint NullPara2
        {
            // Occupies bytes 52–55, the last four bytes of the 56-byte block.
            get { return GetUInt32(52); }

            set { SetUInt32(52, value); }
        }
    }

    /// <summary>
    /// This class contains a single int
    /// </summary>
    public class Arc_Center : SelfMarshalledStruct
    {
        /// <summary>
        /// An empty constructor is required for certain marshalling, e.g.,
        /// when the struct is part of an array, or an outer struct.
        /// </summary>
        public Arc_Center()
            : base(sizeof(int))
        {

        }

        /// <summary>
        /// This is a required constructor for looking into a byte array region.
        /// It's a pointer into the region, not a copy.
        /// This is sometimes called a copy constructor.
        /// </summary>
        public Arc_Center(byte[] data, int offset)
            : base(data, offset)
        {

        }

        /// <summary>
        /// Normally it's safe to do a straight copy given our struct has no
        /// pointers. It's implemented this way so the constructor can
        /// be safely called, etc.
        /// </summary>
        public Arc_Center(IntPtr pData, int offset)
            : base(sizeof(int))
        {
            Marshal.Copy(new IntPtr(pData.ToInt64() + offset), data, 0, sizeof(int));

        }


        /// <summary>
        /// Handle an int
        /// </summary>
        public int CenterValue
        {
            get { return GetInt32(0); }

            set { SetInt32(0, value); }
        }
    }

    /// <summary>
    /// This class contains a single int
    /// </summary>
    public class Line_Arc_End : SelfMarshalledStruct
    {
        /// <summary>
        /// An empty constructor is required for certain marshalling, e.g.,
        /// when the struct is part of an array, or an outer struct.
        /// </summary>
        public Line_Arc_End()
            : base(sizeof(int))
        {

        }

        /// <summary>
        /// This is a required constructor for looking into a byte array region.
        /// It's a pointer into the region, not a copy.
        /// This is sometimes called a copy constructor.
        /// </summary>
        public Line_Arc_End(byte[] data, int offset)
            : base(data, offset)
        {

        }

        /// <summary>
        /// Normally it's safe to do a straight copy given our struct has no
        /// pointers. It's implemented this way so the constructor can
        /// be safely called, etc.
        /// </summary>
        public Line_Arc_End(IntPtr pData, int offset)
            : base(sizeof(int))
        {
            Marshal.Copy(new IntPtr(pData.ToInt64() + offset), data, 0, sizeof(int));

        }


        /// <summary>
        /// Handle an int
        /// </summary>
        public int EndValue
        {
            get { return GetInt32(0); }

            set { SetInt32(0, value); }
        }
    }


    /// <summary>
    /// This class contains the data representation required by the DLL
    /// </summary>
    public class PathStruct : SelfMarshalledStruct
    {

        /// <summary>
        /// An empty constructor is required for certain marshalling, e.g.,
        /// when the struct is part of an array, or an outer struct.
        /// </summary>
        public PathStruct()
            : base(
                sizeof(int)
                + sizeof(int)
                + 600 * (
                    sizeof(byte)
                    + sizeof(byte)
                    + sizeof(uint)
                    + sizeof(ushort)
                    + sizeof(double)
                    + sizeof(double)
                    + sizeof(int) * 3
                    + sizeof(int) * 3
                    + sizeof(uint)
                    + sizeof(uint)
                )
            )
        {

        }

        /// <summary>
        /// This is a required constructor for looking into a byte array region.
        /// It's a pointer into the region, not a copy.
        /// This is sometimes called a copy constructor.
        /// </summary>
        public PathStruct(byte[] data, int offset)
            : base(data, offset)
        {

        }

        /// <summary>
        /// Normally it's safe to do a straight copy given our struct has no
        /// pointers. It's implemented this way so the constructor can
        /// be safely called, etc.
        /// </summary>
        public PathStruct(IntPtr pData, int offset)
            : base(
                sizeof(int)
                + sizeof(int)
                + 600 * (
                    sizeof(byte)
                    + sizeof(byte)
                    + sizeof(uint)
                    + sizeof(ushort)
                    + sizeof(double)
                    + sizeof(double)
                    + sizeof(int) * 3
                    + sizeof(int) * 3
                    + sizeof(uint)
                    + sizeof(uint)
                )
            )
        {
            // Copies 8 + 600 * 56 = 33608 bytes from unmanaged memory into a fresh array owned by
            // this object.
            Marshal.Copy(new IntPtr(pData.ToInt64() + offset),
                        data, 0,
                sizeof(int)
                + sizeof(int)
                + 600 * (
                    sizeof(byte)
                    + sizeof(byte)
                    + sizeof(uint)
                    + sizeof(ushort)
                    + sizeof(double)
                    + sizeof(double)
                    + sizeof(int) * 3
                    + sizeof(int) * 3
                    + sizeof(uint)
                    + sizeof(uint)
                )
            );
        }


        /// <summary>
        /// Handle an int
        /// </summary>
        public int count
        {
            // The number of valid entries is read by WriteToBinaryFile to decide how much to save.
            get { return GetInt32(0); }

            set { SetInt32(0, value); }
        }


        /// <summary>
        /// Handle null padding bytes
        /// </summary>
        public uint NullPara
        {
            // Occupies bytes 4–7, so the entry table starts at offset 8.
            get { return GetUInt32(4); }

            set { SetUInt32(4, value); }
        }


        /// <summary>
        /// Handle a _PathData entry
        /// </summary>
        public _PathData PathData(int index)
        {
            // Entry i starts at 8 + i * 56, and with 600 entries the index is 0–599. For example,
            // index 2 starts at 120. The returned _PathData views this array, so edits go straight
            // into the table.
            return new _PathData(Data, baseOffset + 8 + index * 56);
        }


        /// <summary>
        /// Write the header and the first count + 1 PathData entries to a binary file
        /// </summary>
        public bool WriteToBinaryFile(string filename)
        {
            // Saves the 8-byte header plus count + 1 entries, not the whole 33608-byte table. For
            // example, count = 9 gives 10 * 56 + 8 = 568 bytes. An existing file is overwritten.
            FileStream fs = null;
            try
            {
                //open the file
                fs = new FileStream(filename, FileMode.Create, FileAccess.Write, FileShare.None);

                // Save the binary data to the file
                fs.Write(Data, 0, (count + 1) * 56 + 8);

                // Close the outbound file
                fs.Close();

                return true;
            }
            catch (Exception)
            {
                // Any exception, such as a bad path or denied access, is reported only as false.
                return false;
            }
            finally
            {
                if (fs != null)
                    fs.Close();
            }
        }

        /// <summary>
        /// Read the PathData from a binary file.
        ///
        /// This method doesn't detect whether the data is big- or little- endian.
        /// It's up to the (calling application to recognize the header and convert if not the same host)
        /// 
        /// </summary>
        public bool ReadFromBinaryFile(string filename)
        {
            // Reads at most Data.Length bytes. A longer file is cut off, and a shorter one, such as
            // the count + 1 entries WriteToBinaryFile saves, fills the front of a full-size table.
            FileStream fs = null;
            try
            {
                //open the file
                fs = new FileStream(filename, FileMode.Open, FileAccess.Read, FileShare.Read);

                //a binary reader for the file
                BinaryReader br = new BinaryReader(fs);


                // Read the entire contents of the file
                byte[] temp = br.ReadBytes(Data.Length);
                Array.Resize(ref temp, Data.Length);

                // Close the file
                br.Close();
                br = null;

                // Make the current embedded array to be the same as the one read from the file
                data = temp;

                // The read array replaces the old one, so offsets restart at 0. Views taken
                // earlier through PathData(i) still point at the old array.
                baseOffset = 0;

                return true;
            }
            catch (Exception)
            {
                return false;
            }
            finally
            {
                if (fs != null)
                    fs.Close();
            }
        }
    }
}
