using System;
using System.Runtime.InteropServices;

namespace StructFileIO
{
    // This class contains the configuration required by the MOT API
    // This configuration is used for Axis motion.
    // The class is passed as a parameter to the DLL in a MOT_Set_AX_Conf call
    //////////////////////////////////////////////////////
    public class MOT_AX_CONFIG : SelfMarshalledStruct
    {
        /// <summary>
        /// An empty constructor is required for certain marshalling, e.g.,
        /// when the struct is part of an array, or an outer struct.
        /// </summary>
        public MOT_AX_CONFIG()
            : base(sizeof(uint)
                    + sizeof(uint)
                    + sizeof(double) * 3
                    + sizeof(double)
                    + sizeof(uint) * 24
                    + sizeof(int) * 2
                    + sizeof(uint) * 4
                    + sizeof(double)
            ) // = 168 bytes
        {

        }

        /// <summary>
        /// This is a required constructor for looking into a byte array region.
        /// It's a pointer into the region, not a copy.
        /// This is sometimes called a copy constructor.
        /// </summary>
        public MOT_AX_CONFIG(byte[] data, int offset)
            : base(data, offset)
        {

        }

        /// <summary>
        /// Normally it's safe to do a straight copy given our struct has no
        /// pointers. It's implemented this way so the constructor can
        /// be safely called, etc.
        /// </summary>
        public MOT_AX_CONFIG(IntPtr pData, int offset)
            : base(sizeof(uint)
                    + sizeof(uint)
                    + sizeof(double) * 3
                    + sizeof(double)
                    + sizeof(uint) * 24
                    + sizeof(int) * 2
                    + sizeof(uint) * 4
                    + sizeof(double)
            )
        {
            // Copies 168 bytes. The size expression groups fields by type rather than by position:
            // 24 uints at 40–135, two ints at 136–143, four uints at 144–159 and a double at 160.
            Marshal.Copy(new IntPtr(pData.ToInt64() + offset),
                        data, 0,
                    sizeof(uint)
                    + sizeof(uint)
                    + sizeof(double) * 3
                    + sizeof(double)
                    + sizeof(uint) * 24
                    + sizeof(int) * 2
                    + sizeof(uint) * 4
                    + sizeof(double)
            );
        }

        // Axis Configuration packet specifications
        //Index Type    Meaning                 Type    Range
        //Total 168 bytes
        //  0       U32     Unit Setting            R/W     
        //  4       U32     Null Parameter  
        //  8       REAL64  Max Profile Velocity    R/W     
        //  16      REAL64  Max Profile Acceleration    R/W     
        //  24      REAL64  Max Profile Deceleration    R/W     
        //  32      REAL64  Max Profile Jerk    R/W     
        //  40      U32     Pulse Input Mode    R/W   0~5
        //  44      U32     Pulse Input Logic   R/W   0~1
        //  48      U32     Pulse Input Source  R/W   0~2
        //  52      U32     Pulse Output Mode   R/W   0~1
        //  56      U32     Enable Alram        R/W   0~2
        //  60      U32     Alarm Logic         R/W   0~1
        //  64      U32     Alarm Reaction      R/W   0~1
        //  68      U32     Enable INP  R/W     0~2
        //  72      U32     Inplace Logic   R/W 0~1
        //  76      U32     ERC Logic   R/W     0~1
        //  80      U32     ERC ON time in ms   R/W 1~5000
        //  84      U32     ERC OFF time    R/W 100~5000
        //  88      U32     ERC function    R/W 0~1
        //  92      U32     Enable SD   R/W     0~2
        //  96      U32     SD Logic    R/W     0~1
        // 100      U32     SD Reaction R/W 0~2
        // 104      U32     SD latch    R/W 0~1
        // 108      U32     Enable End Limit    R/W 0~2
        // 112      U32     End Limit Logic R/W 0~1
        // 116      U32     End Limit Reaction  R/W 0~1
        // 120      U32     Enable SW MEL   R/W 0~2
        // 124      U32     Enable SW PEL   R/W 0~2
        // 128      U32     SW MEL Reaction R/W     0~1
        // 132      U32     SW PEL Reaction R/W     0~1
        // 136      S32     SW MEL Value    R/W     
        // 140      S32     SW PEL Value    R/W     
        // 144      U32     ORG Logic   R/W     0~1
        // 148      U32     EZ Logic    R/W     0~1
        // 152      U32     Enable posistion following error R/W    0~1
        // 156      U32     Null Parameter  
        // 160      REAL64  Position lag    R/W  


        /// <summary>
        /// Revision: 1.0
        ///
        /// Handle a uint
        /// </summary>
        public uint PlsPerUnit
        {
            // The table below calls this Unit Setting, at bytes 0–3.
            get { return GetUInt32(0); }
            set { SetUInt32(0, value); }
        }

        /// <summary>
        /// Revision: 1.0
        ///
        /// Handle a padding int
        /// </summary>
        public uint NullPara
        {
            // This padding places MaxVel at offset 8, an 8-byte boundary.
            get { return GetUInt32(4); }
            set { SetUInt32(4, value); }
        }

        /// <summary>
        /// Revision: 1.0
        ///
        /// Handle a double
        /// </summary>
        public double MaxVel
        {
            // Bytes 8–15. The four profile limits fill 8–39.
            get { return GetDouble(8); }
            set { SetDouble(8, value); }
        }

        /// <summary>
        /// Revision: 1.0
        ///
        /// Handle a double
        /// </summary>
        public double MaxAcc
        {
            get { return GetDouble(16); }
            set { SetDouble(16, value); }
        }

        /// <summary>
        /// Revision: 1.0
        ///
        /// Handle a double
        /// </summary>
        public double MaxDec
        {
            get { return GetDouble(24); }
            set { SetDouble(24, value); }
        }

        /// <summary>
        /// Revision: 1.0
        ///
        /// Handle a double
        /// </summary>
        public double MaxJerk
        {
            get { return GetDouble(32); }
            set { SetDouble(32, value); }
        }

        /// <summary>
        /// Revision: 1.0
        ///
        /// Handle a uint
        /// </summary>
        public uint PlsInMde
        {
            // The table gives a range of 0–5. The setter hands any value straight to SetUInt32.
            get { return GetUInt32(40); }
            set { SetUInt32(40, value); }
        }

        /// <summary>
        /// Revision: 1.0
        ///
        /// Handle a uint
        /// </summary>
        public uint PlsInLogic
        {
            get { return GetUInt32(44); }
            set { SetUInt32(44, value); }
        }

        /// <summary>
        /// Revision: 1.0
        ///
        /// Handle a uint
        /// </summary>
        public uint PlsInSrc
        {
            // The table gives a range of 0–2.
            get { return GetUInt32(48); }
            set { SetUInt32(48, value); }
        }

        /// <summary>
        /// Revision: 1.0
        ///
        /// Handle a uint
        /// </summary>
        public uint PlsOutMde
        {
            get { return GetUInt32(52); }
            set { SetUInt32(52, value); }
        }

        /// <summary>
        /// Revision: 1.0
        ///
        /// Handle a uint
        /// </summary>
        public uint AlmEnable
        {
            // The table gives a range of 0–2, as for the other Enable fields (INP, SD, end limit,
            // software limits).
            get { return GetUInt32(56); }
            set { SetUInt32(56, value); }
        }

        /// <summary>
        /// Revision: 1.0
        ///
        /// Handle a uint
        /// </summary>
        public uint AlmLogic
        {
            get { return GetUInt32(60); }
            set { SetUInt32(60, value); }
        }

        /// <summary>
        /// Revision: 1.0
        ///
        /// Handle a uint
        /// </summary>
        public uint AlmReact
        {
            // The table gives a range of 0–1.
            get { return GetUInt32(64); }
            set { SetUInt32(64, value); }
        }

        /// <summary>
        /// Revision: 1.0
        ///
        /// Handle a uint
        /// </summary>
        public uint InpEnable
        {
            get { return GetUInt32(68); }
            set { SetUInt32(68, value); }
        }

        /// <summary>
        /// Revision: 1.0
        ///
        /// Handle a uint
        /// </summary>
        public uint InpLogic
        {
            get { return GetUInt32(72); }
            set { SetUInt32(72, value); }
        }

        /// <summary>
        /// Revision: 1.0
        ///
        /// Handle a uint
        /// </summary>
        public uint ErcLogic
        {
            get { return GetUInt32(76); }
            set { SetUInt32(76, value); }
        }

        /// <summary>
        /// Revision: 1.0
        ///
        /// Handle a uint
        /// </summary>
        public uint ErcOnTime
        {
            // The table gives a range of 1–5000 ms.
            get { return GetUInt32(80); }
            set { SetUInt32(80, value); }
        }

        /// <summary>
        /// Revision: 1.0
        ///
        /// Handle a uint
        /// </summary>
        public uint ErcOffTime
        {
            // The table gives a range of 100–5000, so it has a higher minimum than ErcOnTime.
            get { return GetUInt32(84); }
            set { SetUInt32(84, value); }
        }

        /// <summary>
        /// Revision: 1.0
        ///
        /// Handle a uint
        /// </summary>
        public uint ErcEnMde
        {
            // The table calls this ERC function, with a range of 0–1.
            get { return GetUInt32(88); }
            set { SetUInt32(88, value); }
        }

        /// <summary>
        /// Revision: 1.0
        ///
        /// Handle a uint
        /// </summary>
        public uint SdEnable
        {
            get { return GetUInt32(92); }
            set { SetUInt32(92, value); }
        }

        /// <summary>
        /// Revision: 1.0
        ///
        /// Handle a uint
        /// </summary>
        public uint SdLogic
        {
            get { return GetUInt32(96); }
            set { SetUInt32(96, value); }
        }

        /// <summary>
        /// Revision: 1.0
        ///
        /// Handle a uint
        /// </summary>
        public uint SdReact
        {
            // The table gives a range of 0–2, unlike the other Reaction fields, which are 0–1.
            get { return GetUInt32(100); }
            set { SetUInt32(100, value); }
        }

        /// <summary>
        /// Revision: 1.0
        ///
        /// Handle a uint
        /// </summary>
        public uint SdLatch
        {
            // The table gives a range of 0–1.
            get { return GetUInt32(104); }
            set { SetUInt32(104, value); }
        }

        /// <summary>
        /// Revision: 1.0
        ///
        /// Handle a uint
        /// </summary>
        public uint ElEnable
        {
            get { return GetUInt32(108); }
            set { SetUInt32(108, value); }
        }

        /// <summary>
        /// Revision: 1.0
        ///
        /// Handle a uint
        /// </summary>
        public uint ElLogic
        {
            get { return GetUInt32(112); }
            set { SetUInt32(112, value); }
        }

        /// <summary>
        /// Revision: 1.0
        ///
        /// Handle a uint
        /// </summary>
        public uint ElReact
        {
            get { return GetUInt32(116); }
            set { SetUInt32(116, value); }
        }

        /// <summary>
        /// Revision: 1.0
        ///
        /// Handle a uint
        /// </summary>
        public uint SwMelEnable
        {
            get { return GetUInt32(120); }
            set { SetUInt32(120, value); }
        }

        /// <summary>
        /// Revision: 1.0
        ///
        /// Handle a uint
        /// </summary>
        public uint SwPelEnable
        {
            get { return GetUInt32(124); }
            set { SetUInt32(124, value); }
        }

        /// <summary>
        /// Revision: 1.0
        ///
        /// Handle a uint
        /// </summary>
        public uint SwMelReact
        {
            get { return GetUInt32(128); }

            set { SetUInt32(128, value); }
        }

        /// <summary>
        /// Revision: 1.0
        ///
        /// Handle a uint
        /// </summary>
        public uint SwPelReact
        {
            get { return GetUInt32(132); }
            set { SetUInt32(132, value); }
        }

        /// <summary>
        /// Revision: 1.0
        ///
        /// Handle an int
        /// </summary>
        public int SwMelValue
        {
            // This field and SwPelValue are the only signed ints in the block, at bytes 136–143.
            get { return GetInt32(136); }
            set { SetInt32(136, value); }
        }

        /// <summary>
        /// Revision: 1.0
        ///
        /// Handle a int
        /// </summary>
        public int SwPelValue
        {
            get { return GetInt32(140); }
            set { SetInt32(140, value); }
        }

        /// <summary>
        /// Revision: 1.0
        ///
        /// Handle a uint
        /// </summary>
        public uint OrgLogic
        {
            get { return GetUInt32(144); }
            set { SetUInt32(144, value); }
        }

        /// <summary>
        /// Revision: 1.0
        ///
        /// Handle a uint
        /// </summary>
        public uint EzLogic
        {
            get { return GetUInt32(148); }
            set { SetUInt32(148, value); }
        }

        /// <summary>
        /// Revision: 1.0
        ///
        /// Handle a uint
        /// </summary>
        public uint PosLagEn
        {
            // The table calls this Enable position following error, with a range of 0–1.
            get { return GetUInt32(152); }
            set { SetUInt32(152, value); }
        }

        /// <summary>
        /// Revision: 1.0
        ///
        /// Handle a padding unit
        /// </summary>
        public uint NullPara2
        {
            // This padding keeps MaxPosLag at 160, an 8-byte boundary.
            get { return GetUInt32(156); }
            set { SetUInt32(156, value); }
        }

        /// <summary>
        /// Revision: 1.0
        ///
        /// Handle a double
        /// </summary>
        public double MaxPosLag
        {
            // The table calls this Position lag. It fills bytes 160–167 and ends the 168-byte
            // block.
            get { return GetDouble(160); }
            set { SetDouble(160, value); }
        }
    }
}
