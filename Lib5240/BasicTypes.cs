/*
 * Byte-level views of fixed-size motion configuration records: each class wraps a byte image
 * through SelfMarshalledStruct and exposes its fields as typed getters and setters at fixed byte
 * offsets. Form_Dev_Info is the 0x288-byte outer record, and its index methods build Form_Ax_Info
 * and Form_GP_Info views at computed offsets. Form_GP_Info in turn builds the three small 4-byte
 * entry views. Every class can be built from its size alone, over a byte array at an offset, or by
 * copying its size from unmanaged memory. Only Form_Dev_Info saves its image to a binary file and
 * loads it back.
 */
using System;
using System.IO;
using System.Runtime.InteropServices;
using StructFileIO;
namespace Lib5240
{
    /// <summary>
    /// 72-byte group record: five doubles fill 0x00 to 0x27, an Int16 sits at 0x28, three 4-byte
    /// entry arrays follow from 0x2a, and MovementMode closes the record at 0x46.
    /// </summary>
    public class Form_GP_Info : SelfMarshalledStruct
    {
        public Form_GP_Info() : base(0x48) { }
        public Form_GP_Info(byte[] data, int offset) : base(data, offset) { }
        /// <summary>
        /// Copies 0x48 bytes from unmanaged memory at pData plus offset into this object's own
        /// buffer, so later changes on either side do not reach the other.
        /// </summary>
        public Form_GP_Info(IntPtr pData, int offset) : base(0x48)
        {
            Marshal.Copy(new IntPtr(pData.ToInt64() + offset), this.data, 0, 0x48);
        }
        public Double GpVelLow {
            get { return this.GetDouble(0x0); }
            set { this.SetDouble(0x0, value); }
        }
        public Double GpVelHigh {
            get { return this.GetDouble(0x8); }
            set { this.SetDouble(0x8, value); }
        }
        public Double GpAcc {
            get { return this.GetDouble(0x10); }
            set { this.SetDouble(0x10, value); }
        }
        public Double GpDec {
            get { return this.GetDouble(0x18); }
            set { this.SetDouble(0x18, value); }
        }
        public Double GpJerk {
            get { return this.GetDouble(0x20); }
            set { this.SetDouble(0x20, value); }
        }
        public Int16 GpArcDirection {
            get { return this.GetInt16(0x28); }
            set { this.SetInt16(0x28, value); }
        }
        /// <summary>
        /// Entries start at 0x2a with a 4-byte stride, and the 12 bytes before the center array at
        /// 0x36 hold indices 0 to 2. For example, index 2 gives 0x2a + 8 = 0x32. The index is not
        /// range-checked, so index 3 lands on the first center entry.
        /// </summary>
        public Gp_Line_EndArray GpLineEndArray(int index)
        {
            return new Gp_Line_EndArray(Data, baseOffset + 0x2a + index * 4);
        }
        /// <summary>
        /// Covers 0x36 to 0x3d, which holds indices 0 and 1.
        /// </summary>
        public Gp_CenterArray GpCenterArray(int index)
        {
            return new Gp_CenterArray(Data, baseOffset + 0x36 + index * 4);
        }
        /// <summary>
        /// Covers 0x3e to 0x45, which holds indices 0 and 1 and ends where MovementMode begins.
        /// </summary>
        public Gp_EndArray GpEndArray(int index)
        {
            return new Gp_EndArray(Data, baseOffset + 0x3e + index * 4);
        }
        public Int16 MovementMode {
            get { return this.GetInt16(0x46); }
            set { this.SetInt16(0x46, value); }
        }
    }
    /// <summary>
    /// Single Int32 record that Form_GP_Info uses as one entry of its first array.
    /// </summary>
    public class Gp_Line_EndArray : SelfMarshalledStruct
    {
        public Gp_Line_EndArray() : base(4) { }
        public Gp_Line_EndArray(byte[] data, int offset) : base(data, offset) { }
        public Gp_Line_EndArray(IntPtr pData, int offset) : base(4)
        {
            Marshal.Copy(new IntPtr(pData.ToInt64() + offset), this.data, 0, 4);
        }
        public Int32 LineEndValue {
            get { return this.GetInt32(0x0); }
            set { this.SetInt32(0x0, value); }
        }
    }
    public class Gp_CenterArray : SelfMarshalledStruct
    {
        public Gp_CenterArray() : base(4) { }
        public Gp_CenterArray(byte[] data, int offset) : base(data, offset) { }
        public Gp_CenterArray(IntPtr pData, int offset) : base(4)
        {
            Marshal.Copy(new IntPtr(pData.ToInt64() + offset), this.data, 0, 4);
        }
        public Int32 CenterValue {
            get { return this.GetInt32(0x0); }
            set { this.SetInt32(0x0, value); }
        }
    }
    public class Gp_EndArray : SelfMarshalledStruct
    {
        public Gp_EndArray() : base(4) { }
        public Gp_EndArray(byte[] data, int offset) : base(data, offset) { }
        public Gp_EndArray(IntPtr pData, int offset) : base(4)
        {
            Marshal.Copy(new IntPtr(pData.ToInt64() + offset), this.data, 0, 4);
        }
        public Int32 EndValue {
            get { return this.GetInt32(0x0); }
            set { this.SetInt32(0x0, value); }
        }
    }
    /// <summary>
    /// 72-byte axis record: eight doubles fill 0x00 to 0x3f, then a UInt32 at 0x40 and two Int16
    /// fields at 0x44 and 0x46. It is the same size as Form_GP_Info, so both can be laid out with
    /// one 0x48 stride.
    /// </summary>
    public class Form_Ax_Info : SelfMarshalledStruct
    {
        public Form_Ax_Info() : base(0x48) { }
        public Form_Ax_Info(byte[] data, int offset) : base(data, offset) { }
        public Form_Ax_Info(IntPtr pData, int offset) : base(0x48)
        {
            Marshal.Copy(new IntPtr(pData.ToInt64() + offset), this.data, 0, 0x48);
        }
        public Double cmdPosition {
            get { return this.GetDouble(0x0); }
            set { this.SetDouble(0x0, value); }
        }
        public Double feedbackPosition {
            get { return this.GetDouble(0x8); }
            set { this.SetDouble(0x8, value); }
        }
        public Double Ptpdistance {
            get { return this.GetDouble(0x10); }
            set { this.SetDouble(0x10, value); }
        }
        public Double VelLow {
            get { return this.GetDouble(0x18); }
            set { this.SetDouble(0x18, value); }
        }
        public Double VelHigh {
            get { return this.GetDouble(0x20); }
            set { this.SetDouble(0x20, value); }
        }
        public Double Acc {
            get { return this.GetDouble(0x28); }
            set { this.SetDouble(0x28, value); }
        }
        public Double Dec {
            get { return this.GetDouble(0x30); }
            set { this.SetDouble(0x30, value); }
        }
        public Double Jerk {
            get { return this.GetDouble(0x38); }
            set { this.SetDouble(0x38, value); }
        }
        public UInt32 homeMode {
            get { return this.GetUInt32(0x40); }
            set { this.SetUInt32(0x40, value); }
        }

        public Int16 moveMode {
            get { return this.GetInt16(0x44); }
            set { this.SetInt16(0x44, value); }
        }
        public Int16 homeSwitchMode {
            get { return this.GetInt16(0x46); }
            set { this.SetInt16(0x46, value); }
        }
    }
    /// <summary>
    /// 648-byte device image holding axis records from offset 0, followed by one group record at
    /// 0x240.
    /// </summary>
    public class Form_Dev_Info : SelfMarshalledStruct
    {
        public Form_Dev_Info() : base(0x288) { }
        public Form_Dev_Info(byte[] data, int offset) : base(data, offset) { }
        public Form_Dev_Info(IntPtr pData, int offset) : base(0x288)
        {
            Marshal.Copy(new IntPtr(pData.ToInt64() + offset), this.data, 0, 0x288);
        }
        /// <summary>
        /// Axis slots are index * 0x48 from the record start, and 0x240 / 0x48 gives 8 slots,
        /// indices 0 to 7. For example, index 3 starts at 0xd8.
        /// </summary>
        public Form_Ax_Info FormAxInfo(int index)
        {
            return new Form_Ax_Info(Data, baseOffset + index * 0x48);
        }
        /// <summary>
        /// Only 0x288 - 0x240 = 0x48 bytes follow 0x240, so only index 0 lies inside the image.
        /// </summary>
        public Form_GP_Info FormGPInfo(int index)
        {
            return new Form_GP_Info(Data, baseOffset + 0x240 + index * 0x48);
        }
        /// <summary>
        /// Returns true when the whole image was written and false on any exception, such as a bad
        /// path or denied access.
        /// </summary>
        public bool WriteToBinaryFile(string filename)
        {
            FileStream file = null;
            try
            {
                // FileMode.Create replaces an existing file, and FileShare.None keeps other
                // handles from opening it while it is written.
                file = new FileStream(filename, FileMode.Create,
                                      FileAccess.Write, FileShare.None);
                if (file == null)
                    throw(new Exception("Invalid file operation"));
                file.Write(Data, 0, Data.Length);
                if (file != null)
                    file.Close();               
            }
            catch (System.Exception)
            {
                return false;
            }
            finally
            {
                if (file != null)
                    file.Close();
            }
            return true;
        }

        /// <summary>
        /// Loads exactly one image's worth of bytes, returning false when the file cannot be opened
        /// or holds too few bytes.
        /// </summary>
        public bool ReadFromBinaryFile(string filename)
        {
            FileStream file = null;
            try
            {

                byte[] data;
                file = new FileStream(filename, FileMode.Open,
                    FileAccess.Read, FileShare.Read);
                BinaryReader reader = new BinaryReader(file);
                // ReadBytes returns a shorter array when the file ends early, and any bytes past
                // the image size are ignored.
                data = reader.ReadBytes(Data.Length);
                reader.Close();
                reader = null;
                // If an exception is thrown before this point, or the file is shorter than the
                // image, the existing buffer stays untouched.
                if (data.Length < Data.Length)
                    return false;
                // Swaps in the freshly read array and resets the offset, so afterwards the object
                // addresses the loaded image from byte 0 instead of any earlier position.
                this.data = data;
                this.baseOffset = 0;
            }
            catch (System.Exception)
            {
                return false;
            }
            finally
            {
                if (file != null)
                    file.Close();
            }
            return true;

        }
    }
}
