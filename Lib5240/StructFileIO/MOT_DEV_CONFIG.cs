using System;
using System.IO;
using System.Runtime.InteropServices;

namespace StructFileIO
{
    // This class contains the configuration required by the MOT API
    // This configuration is used for Device.
    // The class is passed as a parameter to the DLL in a MOT_Set_DEV_Conf call
    //////////////////////////////////////////////////////
    public class MOT_DEV_CONFIG : SelfMarshalledStruct
    {
        /// <summary>
        /// An empty constructor is required for certain marshalling, e.g.,
        /// when the struct is part of an array, or an outer struct.
        /// </summary>
        public MOT_DEV_CONFIG()
            : base(sizeof(uint) * 4 + 8 * 168 + 32)
        {

        }

        /// <summary>
        /// This is a required constructor for looking into a byte array region.
        /// It's a pointer into the region, not a copy.
        /// This is sometimes called a copy constructor.
        /// </summary>
        public MOT_DEV_CONFIG(byte[] data, int offset)
            : base(data, offset)
        {

        }

        /// <summary>
        /// Normally it's safe to do a straight copy given our struct has no
        /// pointers. It's implemented this way so the constructor can
        /// be safely called, etc.
        /// </summary>
        public MOT_DEV_CONFIG(IntPtr pData, int offset)
            : base(sizeof(uint) * 4 + 8 * 168 + 32)
        {
            // Copies 16 + 8 * 168 + 32 = 1392 bytes into a fresh array owned by this object.
            Marshal.Copy(new IntPtr(pData.ToInt64() + offset), data, 0, sizeof(uint) * 4 + 8 * 168 + 32);
        }

        /// <summary>
        /// Revision: 1.0
        ///
        /// Handle a uint
        /// </summary>
        public uint MstrBaudRate0
        {
            // The table gives a range of 0–4 and marks it read only. The default is 0.
            get { return GetUInt32(0); }
            set { SetUInt32(0, value); }
        }

        /// <summary>
        /// Revision: 1.0
        ///
        /// Handle a uint
        /// </summary>
        public uint MstrBaudRate1
        {
            get { return GetUInt32(4); }
            set { SetUInt32(4, value); }
        }

        /// <summary>
        /// Revision: 1.0
        ///
        /// Handle a uint
        /// </summary>
        public uint CommWdgMde
        {
            // The table gives a range of 0–2. The default is 0.
            get { return GetUInt32(8); }
            set { SetUInt32(8, value); }
        }

        /// <summary>
        /// Revision: 1.0
        ///
        /// Handle a uint
        /// </summary>
        public uint FwMemMde
        {
            get { return GetUInt32(12); }
            set { SetUInt32(12, value); }
        }

        /// <summary>
        /// Revision: 1.0
        ///
        /// Handle an MOT_AX_CONFIG
        /// </summary>
        public MOT_AX_CONFIG MotAxConfig(int index)
        {
            // Axis i starts at 16 + i * 168, so the index is 0–7. For example, axis 3 starts at
            // 520. The view shares this array, so axis edits land in the device block.
            return new MOT_AX_CONFIG(Data, baseOffset + 16 + index * 168);
        }

        // From the device config document
        // Index Type Meaning Type Range
        // Total 1392 bytes
        //  0       U32     Master Baud Rate 0  R/W     0~4, read only   -> default = 0 (9600 bps)
        //  4       U32     Master Baud Rate 1  R/W     0~4, read only   -> default = 0 (9600 bps)
        //  8       U32     COMM WDG Mode       R/W     0~2              -> default = 0 (no wdog)
        // 12       U32     Flash Memory Mode   R/W     0~1, read only   -> dedault = 0 (not configured)
        // 16       Axis0_config                                         -> default = 0 (not configured)
        // 184      Axis1_config                                         -> default = 0 (not configured)
        // 352      Axis2_config                                         -> default = 0 (not configured)
        // 520      Axis3_config                                         -> default = 0 (not configured)
        // 688      Axis4_config                                         -> default = 0 (not configured)
        // 856      Axis5_config                                         -> default = 0 (not configured)
        // 1024     Axis6_config                                         -> default = 0 (not configured)
        // 1192     Axis7_config                                         -> default = 0 (not configured)
        // 1360     Group0_Axial_Config                                  -> default = 0 (not configured)
        /// <summary>
        /// Revision: 1.0
        ///
        /// Handle Group0_Axial_Config (32 bytes)
        /// </summary>
        public MOT_GP_CONFIG MotGpConfig(int index)
        {
            // The groups start at 1360 with a 32-byte stride, and 1360 + 32 = 1392 is the block
            // size, so only index 0 fits.
            return new MOT_GP_CONFIG(Data, baseOffset + 1360 + index * 32);
        }

        /// <summary>
        /// Write the MOT_DEV_CONFIG to a binary file
        ///
        /// You can load the saved file into a text editor (like notepad)
        /// to verify the entire array is saved in its entirety
        /// </summary>
        public bool WriteToBinaryFile(string filename)
        {
            // Writes the whole array (1392 bytes for a fresh block) and overwrites any existing
            // file. Unlike PathStruct, there is no count.
            FileStream fs = null;
            try
            {
                //open the file
                fs = new FileStream(filename, FileMode.Create, FileAccess.Write, FileShare.None);

                // Save the binary data to the file
                fs.Write(Data, 0, Data.Length);

                // Close the outbound file
                fs.Close();

                return true;
            }
            catch (Exception)
            {
                // Any exception is reported only as false.
                return false;
            }
            finally
            {
                if (fs != null)
                    fs.Close();
            }
        }

        /// <summary>
        /// Read the MOT_DEV_CONFIG from a binary file.
        ///
        /// This method doesn't detect whether the data is big- or little- endian.
        /// It's up to the (calling application to recognize the header and convert if not the same host)
        /// 
        /// </summary>
        public bool ReadFromBinaryFile(string filename)
        {
            // Reads at most Data.Length bytes. A shorter file is not a saved block: false is
            // returned and the array stays as it was.
            FileStream fs = null;
            try
            {
                //open the file
                fs = new FileStream(filename, FileMode.Open, FileAccess.Read, FileShare.Read);

                //a binary reader for the file
                BinaryReader br = new BinaryReader(fs);


                // Read the entire contents of the file
                byte[] temp = br.ReadBytes(Data.Length);

                // Close the file
                br.Close();
                br = null;
                if (temp.Length < Data.Length)
                    return false;

                // Make the current embedded array to be the same as the one read from the file
                data = temp;

                // The new array replaces the old one, so offsets restart at 0. Axis or group views
                // taken earlier still refer to the old array.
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
