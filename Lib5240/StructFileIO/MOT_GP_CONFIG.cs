using System;
using System.Runtime.InteropServices;

namespace StructFileIO
{
    // This class contains the configuration required by the MOT API
    // This configuration is used for group motion.
    // The class is passed as a parameter to the DLL in a MOT_Set_GP_Conf call
    //////////////////////////////////////////////////////
    public class MOT_GP_CONFIG : SelfMarshalledStruct
    {
        /// <summary>
        /// An empty constructor is required for certain marshalling, e.g.,
        /// when the struct is part of an array, or an outer struct.
        /// </summary>
        public MOT_GP_CONFIG()
            : base(sizeof(double) * 4)
        {

        }

        /// <summary>
        /// This is a required constructor for looking into a byte array region.
        /// It's a pointer into the region, not a copy.
        /// This is sometimes called a copy constructor.
        /// </summary>
        public MOT_GP_CONFIG(byte[] data, int offset)
            : base(data, offset)
        {

        }

        /// <summary>
        /// Normally it's safe to do a straight copy given our struct has no
        /// pointers. It's implemented this way so the constructor can
        /// be safely called, etc.
        /// </summary>
        public MOT_GP_CONFIG(IntPtr pData, int offset)
            : base(sizeof(double) * 4)
        {
            // Copies 4 * 8 = 32 bytes, the same stride MOT_DEV_CONFIG uses for each group block.
            Marshal.Copy(new IntPtr(pData.ToInt64() + offset), data, 0, sizeof(double) * 4);
        }


        /// <summary>
        /// Revision: 1.0
        ///
        /// Handle a double
        /// </summary>
        public double MaxVel
        {
            // The four doubles sit at 0, 8, 16 and 24 with no padding, so the block is exactly 32
            // bytes.
            get { return GetDouble(0); }
            set { SetDouble(0, value); }
        }

        /// <summary>
        /// Revision: 1.0
        ///
        /// Handle a double
        /// </summary>
        public double MaxAcc
        {
            // The order velocity, acceleration, deceleration, jerk matches the axis block's 8–39
            // region.
            get { return GetDouble(8); }
            set { SetDouble(8, value); }
        }

        /// <summary>
        /// Revision: 1.0
        ///
        /// Handle a double
        /// </summary>
        public double MaxDec
        {
            get { return GetDouble(16); }
            set { SetDouble(16, value); }
        }

        /// <summary>
        /// Revision: 1.0
        ///
        /// Handle a double
        /// </summary>
        public double MaxJerk
        {
            get { return GetDouble(24); }
            set { SetDouble(24, value); }
        }
    }
}
