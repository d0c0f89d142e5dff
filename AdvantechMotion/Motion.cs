/*
 * Declares the constants and native entry points used to drive a motion-control device through
 * AdvMotApi_Map.DLL. The enums name property IDs, single-bit capability maps, mode selectors,
 * states and result codes. All of them are backed by uint except one that is backed by ushort. The
 * static Motion class forwards each call straight to the DLL through P/Invoke and keeps no managed
 * state. A caller gets a device handle from mAcm_DevOpen and passes it to mAcm_AxOpen and the
 * property calls, issues moves on the axis or group handles that come back, and releases them
 * through the matching Close calls. Every import returns a uint that can be cast to ErrorCode and
 * compared with ErrorCode.SUCCESS.
 */
using System.Text;
using System.Runtime.InteropServices;

namespace Advantech.Motion
{
    #region Enrollment
    //ID for X, Y, Z axis

    public enum PropertyID : uint
    {

        //Device property
        FT_DevIpoTypeMap = 0,
        /// <summary>
        /// Members reach the property imports as uint, so (uint)PropertyID.FT_DevAxesCount is 1.
        /// Each prefix occupies its own numeric block: device features from 0, device configuration
        /// from 201, axis features from 301, axis parameters from 401, axis configuration from 551,
        /// group parameters from 701 and group configuration from 801.
        /// </summary>
        FT_DevAxesCount = 1,
        FT_DevFunctionMap = 2,
        FT_DevOverflowCntr = 3,

        CFG_DevBoardID = 201,
        CFG_DevRingID = 202,
        CFG_DevBaseAddress = 203,
        CFG_DevInterrupt = 204,
        CFG_DevBusNumber = 205,
        CFG_DevSlotNumber = 206,
        CFG_DevDriverVersion = 207,
        CFG_DevDllVersion = 208,

        //Axis property
        FT_AxFunctionMap = 301,
        /// <summary>
        /// A uint read with one of these FT_Ax IDs can be tested against the single-bit map enums
        /// further down with &amp;, for example value &amp; (uint)AlarmMap.AX_ALM_REACT.
        /// </summary>
        FT_AxMaxVel = 302,
        FT_AxMaxAcc = 303,
        FT_AxMaxDec = 304,
        FT_AxMaxJerk = 305,
        FT_AxPulseInMap = 306,
        FT_AxPulseInModeMap = 307,
        FT_AxPulseOutMap = 308,
        FT_AxPulseOutModeMap = 309,
        FT_AxAlarmMap = 310,
        FT_AxInpMap = 311,
        FT_AxErcMap = 312,
        FT_AxErcEnableModeMap = 313,
        FT_AxErcOnTimeMap = 314,
        FT_AxErcOffTimeMap = 315,
        FT_AxSdMap = 316,
        FT_AxElMap = 317,
        FT_AxSwMelMap = 318,
        FT_AxSwPelMap = 319,
        FT_AxHomeMap = 320,
        FT_AxHomeModeMap = 321,
        FT_AxBackLashMap = 322,
        FT_AxVibrationMap = 323,

        /// <summary>
        /// The first five axis parameter IDs are mirrored exactly 300 higher by the group parameter
        /// IDs, so PAR_AxVelLow is 401 and PAR_GpVelLow is 701, and PAR_AxJerk is 405 and
        /// PAR_GpJerk is 705.
        /// </summary>
        PAR_AxVelLow = 401,
        PAR_AxVelHigh = 402,
        PAR_AxAcc = 403,
        PAR_AxDec = 404,
        PAR_AxJerk = 405,
        PAR_AxHomeMode = 406,
        PAR_AxHomeCrossDistance = 408,

        /// <summary>
        /// The four limit IDs CFG_AxMaxVel to CFG_AxMaxJerk (553 to 556) run in the same order as
        /// FT_AxMaxVel to FT_AxMaxJerk (302 to 305) and CFG_GpMaxVel to CFG_GpMaxJerk (801 to 804).
        /// </summary>
        CFG_AxPPU = 551,
        CFG_AxID = 552,
        CFG_AxMaxVel = 553,
        CFG_AxMaxAcc = 554,
        CFG_AxMaxDec = 555,
        CFG_AxMaxJerk = 556,
        CFG_AxPulseInMode = 557,
        CFG_AxPulseInLogic = 558,
        CFG_AxPulseInSource = 559,
        CFG_AxPulseOutMode = 560,
        CFG_AxAlmEnable = 561,
        CFG_AxAlmLogic = 562,
        CFG_AxAlmReact = 563,
        CFG_AxInpEnable = 564,
        CFG_AxInpLogic = 565,
        CFG_AxErcLogic = 566,
        CFG_AxErcOnTime = 567,
        CFG_AxErcOffTime = 568,
        CFG_AxErcEnableMode = 569,
        CFG_AxSdEnable = 570,
        CFG_AxSdLogic = 571,
        CFG_AxSdReact = 572,
        CFG_AxSdLatch = 573,
        CFG_AxElEnable = 574,
        CFG_AxElLogic = 575,
        CFG_AxElReact = 576,
        CFG_AxSwMelEnable = 577,
        CFG_AxSwPelEnable = 578,
        CFG_AxSwMelReact = 579,
        CFG_AxSwPelReact = 580,
        CFG_AxSwMelValue = 581,
        CFG_AxSwPelValue = 582,
        CFG_AxOrgLogic = 584,
        CFG_AxEzLogic = 586,

        //Group property
        PAR_GpVelLow = 701,
        PAR_GpVelHigh = 702,
        PAR_GpAcc = 703,
        PAR_GpDec = 704,
        PAR_GpJerk = 705,

        CFG_GpMaxVel = 801,
        CFG_GpMaxAcc = 802,
        CFG_GpMaxDec = 803,
        CFG_GpMaxJerk = 804,
    }


    /// <summary>
    /// Axes are numbered from 0. mAcm_AxOpen takes its PhyAxis as ushort, so a member has to be
    /// narrowed explicitly; (ushort)AxID.Z_AXIS is 2. No data is lost for these four values,
    /// because all of them fit in 16 bits.
    /// </summary>
    public enum AxID : uint
    {
        X_AXIS = 0,
        Y_AXIS = 1,
        Z_AXIS = 2,
        U_AXIS = 3,
    }

    /// <summary>
    /// Each AlarmMap member is a distinct bit, so members combine with |: AX_ALM_EN | AX_ALM_LOGIC
    /// | AX_ALM_REACT is 0x7. None of the map enums carries the Flags attribute, so ToString on
    /// such a combination prints the number "7" instead of member names.
    /// </summary>
    public enum AlarmMap : uint
    {
        AX_ALM_EN = 0x1, /*!< Alarm Enable map */
        AX_ALM_LOGIC = 0x2, /*!< Alarm input logic map */
        AX_ALM_REACT = 0x4, /*!< Alarm react map */
    }

    /// <summary>
    /// AlarmEnable, AlarmLogic and AlarmReact are two-valued selectors, 0 and 1, not bit flags.
    /// They are compared with == rather than masked.
    /// </summary>
    public enum AlarmEnable : uint
    {
        ALM_DIS = 0,    /*!< Disable Alarm function */
        ALM_EN = 1,     /*!< Enable Alarm function */
    }

    public enum AlarmLogic : uint
    {
        ALM_ACT_LOW = 0,     /*!< Alarm source logic is low active */
        ALM_ACT_HIGH = 1,    /*!< Alarm source logic is high active */
    }

    /// <summary>
    /// These reaction codes use the same numbers as HLmtReact and SwLmtReact: 0 for an immediate
    /// stop and 1 for a decelerating stop.
    /// </summary>
    public enum AlarmReact : uint
    {
        ALM_IMMED_STOP = 0, /*!< Stop motion immediately if alarm is triggered */
        ALM_DEC_TO_STOP = 1,/*!< Stop motion with setting deceleration rate if alarm is triggered */
    }

    /*===========================================================================*/
    //ID for Sensor signal

    public enum ERCMap : uint
    {
        /// <summary>
        /// ERCMap uses the four low bits, so a mask with all of them set is 0xF. Testing one item
        /// is (mask &amp; (uint)ERCMap.AX_ERC_ON_TIME) != 0, which is true for a mask of 0x5
        /// because 0x5 &amp; 0x4 is 0x4.
        /// </summary>
        AX_ERC_EN_MODE = 0x1, /*!< ERC output enable mode map */
        AX_ERC_LOGIC = 0x2,/*!< ERC output logic map */
        AX_ERC_ON_TIME = 0x4, /*!< ERC output on time map */
        AX_ERC_OFF_TIME = 0x8,/*!< ERC output off time map */
    }

    /// <summary>
    /// Only two bits are defined here, so a mask of 0x3 has both InP items set. Any bit above 0x2
    /// matches no member.
    /// </summary>
    public enum InPositionMap : uint
    {
        AX_INP_EN = 0x1, /*!< In position enable map */
        AX_INP_LOGIC = 0x2,/*!< In position logic map */
    }

    /// <summary>
    /// The three homing bits give a full mask of 0x7. HomeMap is a set of flags, unlike HomeMode
    /// below, which is a single choice.
    /// </summary>
    public enum HomeMap : uint
    {
        AX_HM_MODE = 0x1, /*!< Homing mode map */
        AX_HM_ORG_LOGIC = 0x2, /*!< Origin sensor logic map */
        AX_HM_EZ_LOGIC = 0x4,/*!< Z phase or servo alarm sensor logic map */
    }


    /// <summary>
    /// HomeMode is a plain sequence from 0 to 3, not a set of bits. Combining two members with |
    /// does not mean both: LmtSwitch | RefPulse is 0x3, which equals Direct.
    /// </summary>
    public enum HomeMode : uint
    {
        AbsSwitch = 0x0,
        LmtSwitch = 0x1,
        RefPulse = 0x2,
        Direct = 0x3,
    }

    //ID for Motion

    public enum FeatureMap : uint
    {
        /// <summary>
        /// The eight capability bits run from 0x01 to 0x80, so a mask with every feature is 0xFF.
        /// In a uint read from the device, any bit above 0x80 matches no member.
        /// </summary>
        AX_FUNC_INP = 0x1, /*!< The axis supports positioning complete  */
        AX_FUNC_ALM = 0x2,/*!< The axis supports servo drive alarm */
        AX_FUNC_ERC = 0x4,/*!< The axis supports servo drive clear counter  */
        AX_FUNC_SD = 0x8, /*!< The axis supports soft down limit   */
        AX_FUNC_EL = 0x10, /*!< The axis supports end limit   */
        AX_FUNC_SW_EL = 0x20,/*!< The axis supports soft limit   */
        AX_FUNC_ORG = 0x40, /*!< The axis supports origin signal  */
        AX_FUNC_EZ = 0x80,/*!< The axis supports Z phase input signal  */
    }

    /// <summary>
    /// TypeID is the only enum here backed by ushort, so casting a member to ushort never truncates
    /// it.
    /// </summary>
    public enum TypeID : ushort
    {
        Adv_ADAM5240 = 0x01,
    }

    /// <summary>
    /// Every failure code has the top bit set and SUCCESS is 0, so comparing a result with 0
    /// separates success from any listed failure. Read as a signed int, a failure turns negative:
    /// (int)0x80000009 is -2147483639. Casting a returned uint that has no member to ErrorCode
    /// still succeeds, and ToString then prints the number instead of a name.
    /// </summary>
    public enum ErrorCode : uint
    {
        SUCCESS = 0,	/*!< The operation is successful. */
        InvalidDevNumber = 0x80000000,/*!< Device number is out of range. */
        DevRegDataLost = 0x80000001,	/*!< Device register data is lost, it might because device profile is corrupt. */
        LoadDllFailed = 0x80000002,		/*!< Dll is not exist or Dll function is lost. */
        GetProcAddrFailed = 0x80000003, /*!< Cannot find the function entry */
        MemAllocateFailed = 0x80000004,	/*!< The operation cannot allocate enough memory for execution */
        InvalidHandle = 0x80000005,	/*!< The input handle is invalid, it may be caused by wrong input. */
        CreateFileFailed = 0x80000006,	/*!< Cannot create a specific file. */
        OpenEventFailed = 0x80000007,	/*!< Cannot find the event or hook event fail. */
        EventTimeOut = 0x80000008,		/*!< Wait Event Time Out */
        InvalidInputParam = 0x80000009,	/*!< Input parameter is out of range */
        PropertyIDNotSupport = 0x8000000a,/*!< Specific property ID is not support. */
        PropertyIDReadOnly = 0x8000000b,/*!< Specific property ID is Read-only type. */

        InvalidAxCfgVel = 0x8000000c,	/*!< Velocity parameter should between 1 ~ AxMaxVel. */
        InvalidAxCfgAcc = 0x8000000d,	/*!< Acceleration parameter should between 1 ~ AxMaxAcc. */
        InvalidAxCfgDec = 0x8000000e,	/*!< Deceleration parameter should between 1 ~ AxMaxDec. */
        InvalidAxCfgJerk = 0x8000000f,	/*!< S-Curve Jerk parameter should between 0 ~ AxMaxJerk. */

        InvalidAxParVelLow = 0x80000010,		/*!< Start velocity parameter should between 1 ~ AxVelocity._Max. */
        InvalidAxParVelHigh = 0x80000011,		/*!< Drive velocity parameter should between StartVelocity ~ (2147483647 / Ppu). */
        InvalidAxParAcc = 0x80000012,			/*!< Acceleration parameter should between 1 ~ AxAcceleration._Max. */
        InvalidAxParDec = 0x80000013,			/*!< Deceleration parameter should between 1 ~ AxDeceleration._Max. */
        InvalidAxParJerk = 0x80000014,			/*!< S-Curve Jerk parameter should between 0 ~ AxJerk._Max. */

        InvalidAxPulseInMode = 0x80000015,	/*!< Input pulse mode is out of range. */
        InvalidAxPulseOutMode = 0x80000016,	/*!< Output pulse mode is out of range. */

        InvalidAxAlarmEn = 0x80000017,			/*!< Alarm enable parameter is out of range. */
        InvalidAxAlarmLogic = 0x80000018,		/*!< Alarm logic parameter is out of range. */
        InvalidAxInPEn = 0x80000019,			/*!< InP enable parameter is out of range. */
        InvalidAxInPLogic = 0x8000001a,		/*!< InP logic parameter is out of range. */
        InvalidAxHLmtEn = 0x8000001b,			/*!< Hard limit enable parameter is out of range. */
        InvalidAxHLmtLogic = 0x8000001c,		/*!< Hard limit logic parameter is out of range. */
        InvalidAxHLmtReact = 0x8000001d,		/*!< Hard limit react into parameter is out of range. */
        InvalidAxSLmtPEn = 0x8000001e,			/*!< Positive soft limit enable parameter is out of range. */
        InvalidAxSLmtPReact = 0x8000001f,		/*!< Positive soft limit react mode parameter is out of range. */
        InvalidAxSLmtPValue = 0x80000020,		/*!< Positive soft limit value should between 1 ~ 0x7fffffff. */
        InvalidAxSLmtMEn = 0x80000021,			/*!< Negative soft limit enable parameter is out of range. */
        InvalidAxSLmtMReact = 0x80000022,		/*!< Negative soft limit react mode parameter is out of range. */
        InvalidAxSLmtMValue = 0x80000023,		/*!< Negative soft limit value should between 0 ~ -0x80000000. */
        InvalidAxOrgLogic = 0x80000024,		/*!< Origin logic parameter is out of range. */

        InvalidAxEzLogic = 0x80000026,			/*!< EZ logic parameter is out of range. */

        InvalidAxState = 0x80000029,			/*!< The function is not allowed in current axis state. */

        InvalidAxSvOnOff = 0x8000002b,		/*!< Servo On/Off parameter is out of range. */
        InvalidAxDistance = 0x8000002c,		/*!< The absolute motion distance is overflow. */
        InvalidAxPosition = 0x8000002d,		/*!< The position is out of range of current soft limit setting. */

        InvalidAxCntInGp = 0x8000002f,			/*!< The input axis handle is invalid. The axis has been added into a group. */
        AxInGpNotFound = 0x80000030,			/*!< Can't find this axis in related group. */
        AxCannotIntoGp = 0x80000032,			/*!< The axis cannot be added into a group, it may be limited by group feature. */
        GpInDevNotFound = 0x80000033,			/*!< The group doesn't work in the device. It may be caused by the profile corrupting */

        InvalidGpCfgVel = 0x80000034,			/*!< The group or the axis velocity setting shouldn't larger than the max setting. */
        InvalidGpCfgAcc = 0x80000035,			/*!< The group or the axis acceleration setting shouldn't larger than the max setting. */
        InvalidGpCfgDec = 0x80000036,			/*!< The group or the axis deceleration setting shouldn't larger than the max setting. */
        InvalidGpCfgJerk = 0x80000037,			/*!< The group or the axis jerk setting shouldn't larger than the max setting. */

        InvalidGpParVelLow = 0x80000038,	/*!< Group Start velocity parameter should between 1 ~ AxisVelocity._Max. */
        InvalidGpParVelHigh = 0x80000039,	/*!< Group Drive velocity parameter should between StartVelocity ~ (2147483647 / Ppu). */
        InvalidGpParAcc = 0x8000003a,		/*!< Group Acceleration parameter should between 1 ~ AxisAcceleration._Max. */
        InvalidGpParDec = 0x8000003b,		/*!< Group Deceleration parameter should between 1 ~ AxisDeceleration._Max. */
        InvalidGpParJerk = 0x8000003c,	/*!< Group Jerk parameter should between 0 ~ AxisJerk._Max. */

        JerkNotSupport = 0x8000003d,			/*!< S-Curve acceleration or deceleration isn't supported in the device. */
        ThreeAxNotSupport = 0x8000003e,		/*!< More than 2 axes operation isn't supported in the device. */
        DevIpoNotFinished = 0x8000003f,		/*!< The device doesn't support next interpolation motion without current motion terminated. */

        InvalidGpState = 0x80000040,			/*!< The function is not allowed in current group state. */
        OpenFileFailed = 0x80000041,			/*!< The path file isn't exist or the user has no privilege to open it. */

        InvalidPathCnt = 0x80000042,			/*!< The values of valid points in the file are less than 2 or larger than 262143. */
        InvalidPathHandle = 0x80000043,		/*!< The input path handle is invalid. The function might be on-going. */
        InvalidPath = 0x80000044,				/*!< The path has error, it may be caused by the configuration of software limit of the axis. */

        /// <summary>
        /// The limit, alarm and emergency codes sit in a separate block from 0x80002000. Within
        /// this enum, (code &amp; 0xFFFFF000) == 0x80002000 tells them apart from the parameter and
        /// state errors: for AlarmHappened, 0x80002004 &amp; 0xFFFFF000 is 0x80002000, while
        /// InvalidInputParam gives 0x80000000.
        /// </summary>
        HLmtPExceeded = 0x80002000,			/*!< Axis positive limit has been detected. */
        HLmtNExceeded = 0x80002001,			/*!< Axis negative limit has been detected. */
        SLmtPExceeded = 0x80002002,			/*!< Axis positive software limit has been detected. */
        SLmtNExceeded = 0x80002003,			/*!< Axis negative software limit has been detected. */
        AlarmHappened = 0x80002004,			/*!< Axis alarm event has been detected. */
        EmgHappened = 0x80002005,				/*!< Axis emergency event has been detected. */
    }

    /// <summary>
    /// mAcm_AxMoveVel takes its direction as ushort, so a VelMoveDir has to be narrowed explicitly;
    /// (ushort)VelMoveDir.DIR_NEGATIVE is 1.
    /// </summary>
    public enum VelMoveDir : uint
    {
        DIR_POSITIVE = 0,	/*!< Positive direction*/
        DIR_NEGATIVE = 1,	/*!< Negative direction*/
    }

    /// <summary>
    /// mAcm_CheckEvent takes its event type by ref as uint, so a member goes through a uint local
    /// such as uint evt = (uint)EventType.EVT_AX_MOTION_DONE. That local can hold a different value
    /// after the call, because a ref argument may be written by the callee.
    /// </summary>
    public enum EventType : uint
    {
        EVT_NO_EVENT = 0,			/*!< No event has been requested. */
        EVT_AX_MOTION_DONE = 1,	/*!< Axis motion has been completed. */
        EVT_GP_MOTION_DONE = 2,	/*!< Group motion has been completed. */
        /// <summary>
        /// At 0xFFFF (65535), this value is far from the small numbers of the other members, so a
        /// switch over an event value needs a separate case for it.
        /// </summary>
        EVT_TIMEOUT = 0xFFFF,		/*!< Function check events time out. */
    }

    /// <summary>
    /// The circular-move imports take Direction as short, so an ArcDir must be cast;
    /// (short)ArcDir.DIR_CCW is 1.
    /// </summary>
    public enum ArcDir : uint
    {
        DIR_CW = 0,	/*!< direction, Clockwise*/
        DIR_CCW = 1,	/*!< direction, Counter-Clockwise*/
    }

    /// <summary>
    /// Seven device function bits are defined, so a mask with all of them set is 0x7F. A mask of
    /// 0x1 reports motion support only.
    /// </summary>
    public enum FuncMap : uint
    {
        DEV_FUNC_MOT = 0x1, /*!< The device supports motion function  */
        DEV_FUNC_DI = 0x2,/*!< The device supports DI function */
        DEV_FUNC_DO = 0x4,/*!< The device supports DO function  */
        DEV_FUNC_AI = 0x8, /*!< The device supports AI function   */
        DEV_FUNC_AO = 0x10, /*!< The device supports AO function   */
        DEV_FUNC_TMR = 0x20,/*!< The device supports Timer function   */
        DEV_FUNC_CNT = 0x40, /*!< The device supports ECounter function  */
    }

    /// <summary>
    /// The linear support bits sit in the low byte and the arc support bits in the next byte. (map
    /// &amp; 0xFF) isolates the linear flags and (map &amp; 0xFF00) the arc flags. A map of 0x101
    /// has DEV_IPO_LINE_2AX and DEV_IPO_ARC_2AX set.
    /// </summary>
    public enum InterpolationTypeMap : uint
    {
        DEV_IPO_LINE_2AX = 0x1, /*!< The device supports 2 axes linear interpolation */
        DEV_IPO_LINE_3AX = 0x2,	/*!<  The device supports 3 axes linear interpolation	*/
        DEV_IPO_ARC_2AX = 0x100,/*!<  The device supports 2 axes arc interpolation	*/
        DEV_IPO_ARC_3AX = 0x200,/*!<  The device supports 3 axes arc interpolation 	*/
    }

    //PulseIn
    public enum PulseInMap : uint
    {
        /// <summary>
        /// The three pulse input bits give a full mask of 0x7. Each bit is tested on its own with
        /// &amp;.
        /// </summary>
        AX_PI_MODE = 0x1,	/*!< Pulse Input mode */
        AX_PI_LOGIC = 0x2,	/*!< Pulse Input logic */
        AX_PI_SOURCE = 0x4,	/*!< Pulse Input source */
    }

    /// <summary>
    /// Each PulseInModeMap bit has the same value as the PulseInMode member at the same position
    /// (0x1, 0x2, 0x4, 0x8). A chosen mode can therefore be checked directly against a support
    /// mask: with mask 0x5, mask &amp; (uint)PulseInMode.AB_4X is 0x4, so that mode is present,
    /// while AB_2X gives 0.
    /// </summary>
    public enum PulseInModeMap : uint
    {
        AX_PIM_1XAB = 0x1,	/*!< The axis supports 1X A/B count feed. */
        AX_PIM_2XAB = 0x2,/*!< The axis supports 2X A/B count feed. */
        AX_PIM_4XAB = 0x4,/*!< The axis supports 4X A/B count feed. */
        AX_PIM_CWCCW = 0x8,	/*!< The axis supports CW/CCW count feed. */
    }

    /// <summary>
    /// These values are powers of two, but combining them gives numbers outside the enum: AB_1X |
    /// AB_2X is 0x3, which matches no member, so Enum.IsDefined returns false for it.
    /// </summary>
    public enum PulseInMode : uint
    {
        AB_1X = 0x1,/*!< 1X A/B count feed. */
        AB_2X = 0x2,/*!< 2X A/B count feed. */
        AB_4X = 0x4,/*!< 4X A/B count feed. */
        I_CW_CCW = 0x8,/*!< CW/CCW count feed. */
    }

    /// <summary>
    /// PulseInLogic and PulseInSource are 0/1 selectors, not bit masks.
    /// </summary>
    public enum PulseInLogic : uint
    {
        NO_INV_DIR = 0,/*!< Pulse input direction is not inverted. */
        INV_DIR = 1,/*!< Pulse input direction is inverted. */
    }

    public enum PulseInSource : uint
    {
        EXTERNAL_FEEBACK = 0,		/*!< Encoder pulse input source from external feedback. */
        COMMAND_PULSE = 1,		/*!< Encoder pulse input source from internal Command pulse. */
    }

    //PulseOut
    public enum PulseOutMap : uint
    {
        /// <summary>
        /// Pulse output has a single map bit, so this mask is either 0x0 or 0x1.
        /// </summary>
        AX_PO_MODE = 0x1, /*!< Pulse Output mode */
    }

    /// <summary>
    /// PulseOutModeMap fills the whole low byte with eight bits from 0x1 to 0x80. Each bit equals
    /// the PulseOutMode member at the same position, so a mask of 0xFF advertises all eight output
    /// modes. mask &amp; (uint)PulseOutMode.AB_PHASE tests one of them.
    /// </summary>
    public enum PulseOutModeMap : uint
    {
        AX_POM_OUT_DIR = 0x1,			/*!< The device supports OUT = pulse, DIR = direction*/
        AX_POM_OUT_DIR_OUTNEG = 0x2,	/*!< The device supports OUT = pulse(negative logic), DIR = direction*/
        AX_POM_OUT_DIR_DIRNEG = 0x4,	/*!< The device supports OUT = pulse, DIR = direction(negative logic)*/
        AX_POM_OUT_DIR_ALLNEG = 0x8,	/*!< The device supports OUT = pulse(negative logic), DIR = direction(negative logic)*/
        AX_POM_CW_CCW = 0x10,			/*!< The device supports OUT = CW, DIR = CCW*/
        AX_POM_CW_CCW_ALLNEG = 0x20, 	/*!< The device supports OUT = CW(negative logic), DIR = CCW(negative logic)*/
        AX_POM_AB = 0x40,				/*!< The device supports OUT = A, DIR = B*/
        AX_POM_BA = 0x80,				/*!< The device supports OUT = B, DIR = A*/
    }

    public enum PulseOutMode : uint
    {
        OUT_DIR = 0x1,			/*!< OUT = pulse, DIR = direction*/
        OUT_DIR_OUT_NEG = 0x2,	/*!< OUT = pulse(negative logic), DIR = direction*/
        OUT_DIR_DIR_NEG = 0x4,	/*!< OUT = pulse, DIR = direction(negative logic)*/
        OUT_DIR_ALL_NEG = 0x8,	/*!< OUT = pulse(negative logic), DIR = direction(negative logic)*/
        O_CW_CCW = 0x10,		/*!< OUT = CW, DIR = CCW*/
        CW_CCW_ALL_NEG = 0x20, /*!< OUT = CW(negative logic), DIR = CCW(negative logic)*/
        AB_PHASE = 0x40,		/*!< OUT = A, DIR = B*/
        BA_PHASE = 0x80,		/*!< OUT = B, DIR = A*/
    }

    //Sensor Signal
    public enum InPositionEnable : uint
    {
        /// <summary>
        /// InP enable and logic follow the 0 = disabled or low active, 1 = enabled or high active
        /// numbering that the alarm, limit, ORG and EZ selectors also use.
        /// </summary>
        INP_DIS = 0,	/*!< Disable InP function */
        INP_EN = 1,		/*!< Enable InP function */
    }

    public enum InPositionLogic : uint
    {
        INP_ACT_LOW = 0,		/*!< InP source logic is low active */
        INP_ACT_HIGH = 1,		/*!< InP source logic is high active */
    }

    /// <summary>
    /// HomeDir runs from 0 to 3, and mAcm_AxHome takes DirMode as uint, so a member needs only a
    /// (uint) cast. The values are sequential, not bits, so 2 (SwitchPosi) is not a mask of any
    /// other member.
    /// </summary>
    public enum HomeDir : uint
    {
        PosiDir = 0,   /*!< Home direction is positive */
        NegDir = 1, /*!< Home direction is negative */
        SwitchPosi = 2, /*!< Search home limit direction to positive */
        SwitchNeg = 3,/*!< Search home limit direction to negative */
    }

    /// <summary>
    /// The four soft down limit bits give a full mask of 0xF. The LATCH bit, 0x8, has no
    /// counterpart in the hard limit map.
    /// </summary>
    public enum SdMap : uint
    {    
        AX_SD_EN = 0x1,/*!< Soft Down limit enable */
        AX_SD_LOGIC = 0x2,/*!< Soft Down limit input logic map */
        AX_SD_REACT = 0x4,/*!< Soft Down limit react map */
        AX_SD_LATCH = 0x8,/*!< Soft Down limit latch map */
    }

    /// <summary>
    /// The end limit map uses the same first three bit positions as AlarmMap (enable 0x1, logic
    /// 0x2, react 0x4), so one helper that tests a bit position can serve both.
    /// </summary>
    public enum HLmtMap : uint
    {
        AX_EL_EN = 0x1,/*!< End limit enable */
        AX_EL_LOGIC = 0x2,/*!< End limit input logic map*/
        AX_EL_REACT = 0x4,/*!< End limit react map */
    }

    /// <summary>
    /// The negative and positive software limit maps share one layout (enable 0x1, react 0x2, value
    /// 0x4), so one bit test works for either direction.
    /// </summary>
    public enum SwMelLmtMap : uint
    {
        AX_SW_MEL_EN = 0x1,/*!< Negative Direction Software End limit enable */                                                                         
        AX_SW_MEL_REACT = 0x2,/*!< Negative Direction Software End limit react map*/		
        AX_SW_MEL_VALUE = 0x4,/*!< Negative Direction Software End limit value map */
    }

    public enum SwPelLmtMap : uint
    {
        AX_SW_PEL_EN = 0x1,/*!< Positive Direction Software End limit enable */                                           
        AX_SW_PEL_REACT = 0x2,/*!< Positive Direction Software End Limit react map*/		
        AX_SW_PEL_VALUE = 0x4,/*!< Positive Direction Software End Limit value map */
    }

    public enum ORGLogic : uint
    {
        ORG_ACT_LOW = 0,		/*!< ORG source logic is low active */
        ORG_ACT_HIGH = 1,		/*!< ORG source logic is high active */
    }
    public enum EZLogic : uint
    {
        EZ_ACT_LOW = 0,		/*!< EZ source logic is low active */
        EZ_ACT_HIGH = 1,		/*!< EZ source logic is high active */
    }

    /// <summary>
    /// SwLmtEnable and HLmtEnable use 0 for disabled and 1 for enabled, the same numbers as
    /// AlarmEnable and InPositionEnable.
    /// </summary>
    public enum SwLmtEnable : uint
    {
        SLMT_DIS = 0,	/*!< Disable soft limit function */
        SLMT_EN = 1,	/*!< Enable soft limit function */
    }

    public enum HLmtEnable : uint
    {
        HLMT_DIS = 0,	/*!< Disable hard limit function */
        HLMT_EN = 1,	/*!< Enable hard limit function */
    }

    public enum HLmtLogic : uint
    {
        HLMT_ACT_LOW = 0,	/*!< Hard limit source logic is low active */
        HLMT_ACT_HIGH = 1,	/*!< Hard limit source logic is high active */
    }

    public enum HLmtReact : uint
    {
        HLMT_IMMED_STOP = 0,	/*!< Stop motion immediately if hard limit is triggered */
        HLMT_DEC_TO_STOP = 1,/*!< Stop motion with setting deceleration rate if hard limit is triggered */
    }

    public enum SwLmtReact : uint
    {
        SLMT_IMMED_STOP = 0,	/*!< Stop motion immediately if soft limit is triggered */
        SLMT_DEC_TO_STOP = 1,/*!< Stop motion with setting deceleration rate if soft limit is triggered */
    }

    /// <summary>
    /// mAcm_AxSetSvOn takes OnOff as uint, so (uint)ServoState.SV_ON, which is 1, is passed
    /// directly.
    /// </summary>
    public enum ServoState : uint
    {
        SV_OFF = 0,	/*!< Set Servo On signal is off */
        SV_ON = 1,/*!< Set Servo On signal is on */
    }

    //PCI Motion property
    public enum AxisState : uint
    {
        /// <summary>
        /// mAcm_AxGetState writes the state into a ushort, while AxisState is backed by uint, so
        /// the result is cast: a returned 3 becomes AxisState.STA_AX_ERROR_STOP. A value outside 0
        /// to 7 still casts without error and then matches no member.
        /// </summary>
        STA_AX_DISABLE = 0, /*!< Motion state is Disable, Servo Off. */
        STA_AX_READY = 1,	/*!< Motion state is Ready, but not ready for running the next motion. */
        STA_AX_STOPPING = 2,/*!< Motion state is Stopping, caused by a Stop command. */
        STA_AX_ERROR_STOP = 3,/*!< Motion state is Error_Stop, caused by some error. */
        STA_AX_HOMING = 4,	/*!< Motion state is Homing. */
        STA_AX_PTP_MOT = 5,/*!< Motion state is PTP motion in Continuous Mode. */
        STA_AX_CONTI_MOT = 6,/*!< Motion state is Continuous motion in Continuous Mode. */
        STA_AX_SYNC_MOT = 7,/*!< Motion state is Synchronous motion in Segmental Interpolation Mode. */
    }

    /// <summary>
    /// mAcm_GpGetState also writes a ushort, which is cast to GroupState in the same way. Only 0 to
    /// 5 have members.
    /// </summary>
    public enum GroupState : uint
    {
        STA_Gp_Disable = 0, /*!< Motion state is Disable. */
        STA_Gp_Ready = 1,/*!< Motion state is Ready. Ready for running the next motion, but can't be a shared axis for other groups. */
        STA_Gp_Stopping = 2,/*!< Motion state is Stopping, caused by a Stop command. */
        STA_Gp_ErrorStop = 3,/*!< Motion state is Error_Stop, caused by hardware error, software limit error or emergency stop. */
        STA_Gp_Motion = 4,/*!< Motion state is Group motion, caused by group motion command. */
        STA_GP_AX_MOTION = 5,	/*!< Motion state is Axis motion, caused by axis motion command. */
    }

    #endregion

    #region Motion API

    /// <summary>
    /// Motion holds only static extern declarations and never stores a handle. Every handle is a
    /// plain uint that the caller keeps and passes back. mAcm_DevOpen writes the device handle into
    /// its ref argument. The imports set no CallingConvention or CharSet, so the runtime defaults
    /// apply, including ANSI marshaling for the string parameters. The DLL is looked up on the
    /// first call, and a missing DLL or entry point shows up then as DllNotFoundException or
    /// EntryPointNotFoundException.
    /// </summary>
    public class Motion
    {
        // Device
        [DllImport("AdvMotApi_Map.DLL", EntryPoint = "mAcm_DevOpen")]
        public static extern uint mAcm_DevOpen(uint DeviceNumber, ref uint DeviceHandle);

        /// <summary>
        /// The handle is passed by ref, so the argument must be an assignable variable, and the
        /// callee can rewrite the caller's copy.
        /// </summary>
        [DllImport("AdvMotApi_Map.DLL", EntryPoint = "mAcm_DevClose")]
        public static extern uint mAcm_DevClose(ref uint DeviceHandle);

        /// <summary>
        /// ConfigPath is copied into a null-terminated ANSI string for the call. Characters outside
        /// the current ANSI code page may not survive that conversion.
        /// </summary>
        [DllImport("AdvMotApi_Map.DLL", EntryPoint = "mAcm_DevLoadConfig")]
        public static extern uint mAcm_DevLoadConfig(uint DeviceHandle, string ConfigPath);

        /// <summary>
        /// EventType is passed by ref, so it goes in and may come back changed. Milliseconds is
        /// passed by value.
        /// </summary>
        [DllImport("AdvMotApi_Map.DLL", EntryPoint = "mAcm_CheckEvent")]
        public static extern uint mAcm_CheckEvent(uint DeviceHandle, ref uint EventType, uint Milliseconds);

        /// <summary>
        /// Here the event type is passed by value, and only Status is written back.
        /// </summary>
        [DllImport("AdvMotApi_Map.DLL", EntryPoint = "mAcm_GetEventStatus")]
        public static extern uint mAcm_GetEventStatus(uint DeviceHandle, uint EventType, ref uint Status);


        // System property 
        [DllImport("AdvMotApi_Map.DLL", EntryPoint = "mAcm_GetProperty")]
        public static extern uint mAcm_GetProperty(uint Handle, uint ProperyID, ref uint BufferValue, ref uint BufferLength);

        /// <summary>
        /// The GetProperty and SetProperty overloads all bind to the same two native entry points.
        /// C# picks one from the type of the ref BufferValue, and the address of that variable is
        /// passed, so a uint or int argument covers 4 bytes and a double 8. The getters take
        /// BufferLength by ref so the callee can write into it, while the setters take it by value.
        /// </summary>
        [DllImport("AdvMotApi_Map.DLL", EntryPoint = "mAcm_SetProperty")]
        public static extern uint mAcm_SetProperty(uint Handle, uint ProperyID, ref uint BufferValue, uint BufferLength);
        
        [DllImport("AdvMotApi_Map.DLL", EntryPoint = "mAcm_GetProperty")]
        public static extern uint mAcm_GetProperty(uint Handle, uint ProperyID, ref double BufferValue, ref uint BufferLength);

        [DllImport("AdvMotApi_Map.DLL", EntryPoint = "mAcm_SetProperty")]
        public static extern uint mAcm_SetProperty(uint Handle, uint ProperyID, ref double BufferValue, uint BufferLength);

        /// <summary>
        /// The int and uint overloads marshal the same 4 bytes and differ only in how the caller
        /// reads them: 0xFFFFFFFF shows as -1 through the int overload and as 4294967295 through
        /// the uint overload.
        /// </summary>
        [DllImport("AdvMotApi_Map.DLL", EntryPoint = "mAcm_GetProperty")]
        public static extern uint mAcm_GetProperty(uint Handle, uint ProperyID, ref int BufferValue, ref uint BufferLength);

        [DllImport("AdvMotApi_Map.DLL", EntryPoint = "mAcm_SetProperty")]
        public static extern uint mAcm_SetProperty(uint Handle, uint ProperyID, ref int BufferValue, uint BufferLength);        

        /// <summary>
        /// Error is written back through ref. Marshal.GetLastWin32Error carries nothing meaningful
        /// for these imports, because none of them sets SetLastError.
        /// </summary>
        [DllImport("AdvMotApi_Map.DLL", EntryPoint = "mAcm_GetLastError")]
        public static extern uint mAcm_GetLastError(uint Handle, ref uint Error);
                    
        // Axis
        [DllImport("AdvMotApi_Map.DLL", EntryPoint = "mAcm_AxOpen")]
        public static extern uint mAcm_AxOpen(uint DeviceHandle, ushort PhyAxis, ref uint AxisHandle);

        /// <summary>
        /// Like mAcm_DevClose, this takes the handle by ref, so a variable is needed rather than a
        /// value.
        /// </summary>
        [DllImport("AdvMotApi_Map.DLL", EntryPoint = "mAcm_AxClose")]
        public static extern uint mAcm_AxClose(ref uint AxisHandle);

        /// <summary>
        /// The axis handle written by mAcm_AxOpen through its ref argument is passed by value to
        /// this and to the later axis calls.
        /// </summary>
        [DllImport("AdvMotApi_Map.DLL", EntryPoint = "mAcm_AxSetSvOn")]
        public static extern uint mAcm_AxSetSvOn(uint AxisHandle, uint OnOff);

        /// <summary>
        /// Distance is passed by ref, so a literal cannot be given; a local such as double d = 1000
        /// is required, and the callee may write to it.
        /// </summary>
        [DllImport("AdvMotApi_Map.DLL", EntryPoint = "mAcm_AxMoveRel")]
        public static extern uint mAcm_AxMoveRel(uint AxisHandle, ref double Distance);

        /// <summary>
        /// Like the relative move, this takes its position as a ref double, while the group moves
        /// below take int arrays.
        /// </summary>
        [DllImport("AdvMotApi_Map.DLL", EntryPoint = "mAcm_AxMoveAbs")]
        public static extern uint mAcm_AxMoveAbs(uint AxisHandle, ref double Position);

        /// <summary>
        /// Direction is a ushort, so an enum value must be narrowed first.
        /// </summary>
        [DllImport("AdvMotApi_Map.DLL", EntryPoint = "mAcm_AxMoveVel")]
        public static extern uint mAcm_AxMoveVel(uint AxisHandle, ushort Direction);

        [DllImport("AdvMotApi_Map.DLL", EntryPoint = "mAcm_AxStopDec")]
        public static extern uint mAcm_AxStopDec(uint AxisHandle);

        [DllImport("AdvMotApi_Map.DLL", EntryPoint = "mAcm_AxStopEmg")]
        public static extern uint mAcm_AxStopEmg(uint AxisHandle);

        /// <summary>
        /// DirMode is a uint, so a HomeDir member only needs a (uint) cast.
        /// </summary>
        [DllImport("AdvMotApi_Map.DLL", EntryPoint = "mAcm_AxHome")]
        public static extern uint mAcm_AxHome(uint AxisHandle, uint DirMode);

        [DllImport("AdvMotApi_Map.DLL", EntryPoint = "mAcm_AxResetError")]
        public static extern uint mAcm_AxResetError(uint AxisHandle);

        /// <summary>
        /// State is written as a ushort and then cast to AxisState.
        /// </summary>
        [DllImport("AdvMotApi_Map.DLL", EntryPoint = "mAcm_AxGetState")]
        public static extern uint mAcm_AxGetState(uint AxisHandle, ref ushort State);

        [DllImport("AdvMotApi_Map.DLL", EntryPoint = "mAcm_AxGetMotionIO")]
        public static extern uint mAcm_AxGetMotionIO(uint AxisHandle, ref uint Status);

        [DllImport("AdvMotApi_Map.DLL", EntryPoint = "mAcm_AxGetMotionStatus")]
        public static extern uint mAcm_AxGetMotionStatus(uint AxisHandle, ref uint Status);

        /// <summary>
        /// All four position imports take a ref double, including the two setters, so even a new
        /// position has to be held in a local variable before it is passed.
        /// </summary>
        [DllImport("AdvMotApi_Map.DLL", EntryPoint = "mAcm_AxGetCmdPosition")]
        public static extern uint mAcm_AxGetCmdPosition(uint AxisHandle, ref double Position);

        [DllImport("AdvMotApi_Map.DLL", EntryPoint = "mAcm_AxSetCmdPosition")]
        public static extern uint mAcm_AxSetCmdPosition(uint AxisHandle, ref double Position);

        [DllImport("AdvMotApi_Map.DLL", EntryPoint = "mAcm_AxGetActualPosition")]
        public static extern uint mAcm_AxGetActualPosition(uint AxisHandle, ref double Position);

        [DllImport("AdvMotApi_Map.DLL", EntryPoint = "mAcm_AxSetActualPosition")]
        public static extern uint mAcm_AxSetActualPosition(uint AxisHandle, ref double Position);

        /// <summary>
        /// Velocity is written back through its ref argument.
        /// </summary>
        [DllImport("AdvMotApi_Map.DLL", EntryPoint = "mAcm_AxGetCmdVelocity")]
        public static extern uint mAcm_AxGetCmdVelocity(uint AxisHandle, ref double Velocity);

        // Group
        [DllImport("AdvMotApi_Map.DLL", EntryPoint = "mAcm_GpAddAxis")]
        public static extern uint mAcm_GpAddAxis(ref uint GroupHandle, uint AxisHandle);

        /// <summary>
        /// Removing an axis takes the group handle by value, whereas mAcm_GpAddAxis takes it by ref
        /// so the callee can write it into the caller's variable.
        /// </summary>
        [DllImport("AdvMotApi_Map.DLL", EntryPoint = "mAcm_GpRemAxis")]
        public static extern uint mAcm_GpRemAxis(uint GroupHandle, uint AxisHandle);

        /// <summary>
        /// The group handle is passed by ref, as with the other Close imports.
        /// </summary>
        [DllImport("AdvMotApi_Map.DLL", EntryPoint = "mAcm_GpClose")]
        public static extern uint mAcm_GpClose(ref uint GroupHandle);

        /// <summary>
        /// GroupState is written as a ushort and cast to the GroupState enum afterwards.
        /// </summary>
        [DllImport("AdvMotApi_Map.DLL", EntryPoint = "mAcm_GpGetState")]
        public static extern uint mAcm_GpGetState(uint GroupHandle, ref ushort GroupState);

        [DllImport("AdvMotApi_Map.DLL", EntryPoint = "mAcm_GpResetError")]
        public static extern uint mAcm_GpResetError(uint GroupHandle);

        /// <summary>
        /// The int array is pinned and passed as a pointer to its first element, so the native side
        /// gets only ArrayElements, not the array's Length. For a two-axis move, new int[] { 1000,
        /// -500 } goes with a count of 2. The count is passed by ref and may be written back.
        /// </summary>
        [DllImport("AdvMotApi_Map.DLL", EntryPoint = "mAcm_GpMoveLinearRel")]
        public static extern uint mAcm_GpMoveLinearRel(uint GroupHandle, int[] DistanceArray, ref uint ArrayElements);

        [DllImport("AdvMotApi_Map.DLL", EntryPoint = "mAcm_GpMoveLinearAbs")]
        public static extern uint mAcm_GpMoveLinearAbs(uint GroupHandle, int[] PositionArray, ref uint ArrayElements);

        /// <summary>
        /// FilePath is marshaled as ANSI. PathHandle and TotalCount are written back through ref.
        /// The returned PathHandle is then passed by value to mAcm_GpMovePath and by ref to
        /// mAcm_GpUnloadPath.
        /// </summary>
        [DllImport("AdvMotApi_Map.DLL", EntryPoint = "mAcm_GpLoadPath")]
        public static extern uint mAcm_GpLoadPath(uint GroupHandle, string FilePath, ref uint PathHandle, ref uint TotalCount);

        [DllImport("AdvMotApi_Map.DLL", EntryPoint = "mAcm_GpMovePath")]
        public static extern uint mAcm_GpMovePath(uint GroupHandle, uint PathHandle);

        /// <summary>
        /// CenterArray and EndArray share the single ArrayElements count. Direction is a short, so
        /// an ArcDir member needs a (short) cast.
        /// </summary>
        [DllImport("AdvMotApi_Map.DLL", EntryPoint = "mAcm_GpMoveCircularRel")]
        public static extern uint mAcm_GpMoveCircularRel(uint GroupHandle, int[] CenterArray, int[] EndArray, ref uint ArrayElements, short Direction);

        [DllImport("AdvMotApi_Map.DLL", EntryPoint = "mAcm_GpMoveCircularAbs")]
        public static extern uint mAcm_GpMoveCircularAbs(uint GroupHandle, int[] CenterArray, int[] EndArray, ref uint ArrayElements, short Direction);

        /// <summary>
        /// The direct moves have the same signatures as the linear ones, so swapping one for the
        /// other still compiles; only the entry point differs.
        /// </summary>
        [DllImport("AdvMotApi_Map.DLL", EntryPoint = "mAcm_GpMoveDirectRel")]
        public static extern uint mAcm_GpMoveDirectRel(uint GroupHandle, int[] DistanceArray, ref uint ArrayElements);

        [DllImport("AdvMotApi_Map.DLL", EntryPoint = "mAcm_GpMoveDirectAbs")]
        public static extern uint mAcm_GpMoveDirectAbs(uint GroupHandle, int[] PositionArray, ref uint ArrayElements);

        [DllImport("AdvMotApi_Map.DLL", EntryPoint = "mAcm_GpUnloadPath")]
        public static extern uint mAcm_GpUnloadPath(uint GroupHandle, ref uint PathHandle);

        /// <summary>
        /// Both group stop imports take only the group handle by value.
        /// </summary>
        [DllImport("AdvMotApi_Map.DLL", EntryPoint = "mAcm_GpStopDec")]
        public static extern uint mAcm_GpStopDec(uint GroupHandle);

        [DllImport("AdvMotApi_Map.DLL", EntryPoint = "mAcm_GpStopEmg")]
        public static extern uint mAcm_GpStopEmg(uint GroupHandle);

    }

    #endregion
}
