/*
 * Wraps one motion-controller axis through the Advantech.Motion library. The constructor copies
 * the parent device's handle and open flag. AxisOpen then opens the axis and writes a block of
 * cached settings to it, after which servo, move, stop, homing and status calls go through the
 * Motion API. Each setting lives twice: as a private field that AxisOpen writes, and as a property
 * whose getter reads the live value from the controller and whose setter updates the field and
 * then writes it. The action methods require m_bAxisInit, which only AxisOpen sets true and
 * AxisClose clears, and report failures as a message box through ADM_SUCCESS. Homing starts the
 * move on the calling thread and then polls the axis state on a worker thread that shares
 * m_bHomingFlag with Stop, zeroing both position counters when the move ends within a limit
 * derived from VelHigh, VelLow and Dec.
 */
using System;
using System.Runtime.InteropServices;
using System.Windows.Forms;
using System.Threading;

using Advantech.Motion;

namespace CCommMotion
{
    /// <summary>
    /// Use the two-argument constructor, then AxisOpen, before any motion call; until AxisOpen
    /// succeeds, the action methods only show a message and the query methods return fallback
    /// values.
    /// </summary>
    public class CAxisObject
    {
        /// <summary>
        /// Identifiers passed as uint to mAcm_GetProperty and mAcm_SetProperty. Each member pairs
        /// with one cached field written in AxisOpen and with one property accessor further down.
        /// </summary>
        private enum PropertyID : uint
        {
            PT_AxVelLow = 401,
            PT_AxVelHigh = 402,
            PT_AxAcc = 403,
            PT_AxDec = 404,
            PT_AxSCurve = 405,
            PT_AxHomeMode = 406,
            PT_AxPulseRatio = 551,
            PT_AxMaxVel = 553,
            PT_AxMaxAcc = 554,
            PT_AxMaxDec = 555,
            PT_AxPulseInMode = 557,
            PT_AxPulseOutMode = 560,
            PT_AxAlmEnable = 561,
            PT_AxAlmLogic = 562,
            PT_AxInpEnable = 564,
            PT_AxInpLogic = 565,
            PT_AxElLogic = 575,
            PT_AxElMode = 576,
            PT_AxSWLimitMelEnable = 577,
            PT_AxSWLimitPelEnable = 578,
            PT_AxSWLimitMelValue = 581,
            PT_AxSWLimitPelValue = 582,
            PT_AxOrgLogic = 584,
            PT_AxEzLogic = 586
        }

        /// <summary>
        /// Axis index on the parent device, handed to mAcm_AxOpen. It is fixed by the constructor.
        /// </summary>
        private ushort m_PhyAxis;       //轴号
        /// <summary>
        /// Filled through ref by mAcm_AxOpen and passed to every later library call in this class.
        /// Because it is public, callers can also use it directly.
        /// </summary>
        public uint m_AxisHandle;      //轴资源的句柄

        /// <summary>
        /// Copied by value from the device object at construction and used only by mAcm_AxOpen.
        /// </summary>
        private uint m_DeviceHandle;   //这个轴所属设备的句柄

        /// <summary>
        /// A copy of the device's flag taken at construction. If the device is opened after this
        /// object is built, the copy stays false and AxisOpen keeps returning false.
        /// </summary>
        private bool m_bParentsDeviceInit;	//这个轴所属设备是否打开，如果没有则不会能打开轴

        /// <summary>
        /// Set true only at the end of AxisOpen, and set false by AxisClose when mAcm_AxClose
        /// returns 0.
        /// </summary>
        public bool m_bAxisInit;		//这个轴是否打开，如果没有打开，则不能执行任何操作

        //以下为轴的属性
        private uint m_ParaLengthUint;
        /// <summary>
        /// From here down, the fields are the values AxisOpen writes to the controller. Every
        /// property setter updates its field before calling the library, so a value assigned before
        /// AxisOpen is still written when the axis opens.
        /// </summary>
        private double m_MaxVel;
        private double m_MaxAcc;
        private double m_MaxDec;
        private double m_VelLow;
        private double m_VelHigh;
        private double m_Acc;
        private double m_Dec;
        private double m_Jerk;
        /// <summary>
        /// Written with PT_AxPulseRatio as a 4-byte uint. The default is 1.
        /// </summary>
        private uint m_Ppu;
        private uint m_PlsInMd;
        private uint m_PlsOutMd;
        private uint m_AlmEn;
        private uint m_AlmLogic;
        private uint m_InpLogic;
        private uint m_InpEn;
        private uint m_OrgLogic;
        private uint m_EzLogic;
        private uint m_ElLogic;
        private uint m_ElReact;
        private uint m_SwMelEn;
        private uint m_SwPelEn;
        /// <summary>
        /// Signed, so a limit can lie below zero. The defaults give a window from -20000 to 20000,
        /// written only if the matching enable fields are set.
        /// </summary>
        private int m_SwPelValue;
        private int m_SwMelValue;
        /// <summary>
        /// Buffers filled through ref by the CommandCounter, FeedbackCounter and CmdVelocity
        /// getters. They hold the last value read or written, not a live one.
        /// </summary>
        private double m_cmdPosition;
        private double m_feedbackPosition;
        private double m_CmdVelocity;
        /// <summary>
        /// Follows the last ServoON call that the library accepted. It is never read back from the
        /// controller.
        /// </summary>
        public bool m_bSevoStatus;
        public double m_Ptpdistance;   //PTP MODE
        public Int16 m_moveMode;   //1 is PTP, 2 is Relative
        /// <summary>
        /// Written to the controller by AxisOpen and by the HomeMode setter. Assigning this public
        /// field directly changes only what the next AxisOpen writes.
        /// </summary>
        public uint m_homeMode;
        public Int16 m_HomeSwitchMode;

        /// <summary>
        /// A new thread is created on each HomeStart, replacing this reference.
        /// </summary>
        private System.Threading.Thread UserThread;
        /// <summary>
        /// Shared by the calling thread and the homing worker. HomeStart sets it before the worker
        /// starts, Stop clears it to end the worker's polling, and the worker clears it when it
        /// finishes.
        /// </summary>
        private bool m_bHomingFlag;


        /// <summary>
        /// Copies the parent device's handle and open flag, then loads the default profile and
        /// signal settings that AxisOpen will later push to the controller.
        /// </summary>
        public CAxisObject(CDeviceObject ParentsDevice, ushort AxisNumber)
        {
            m_PhyAxis = AxisNumber;
            m_DeviceHandle = ParentsDevice.m_DeviceHandle;
            m_bParentsDeviceInit = ParentsDevice.m_bDeviceInit;
            // Default profile. If these values reach the controller unchanged, HomingThread's
            // timeout works out to (5000-100)*2/50000*1000 = 196 ms, plus 1000 ms of slack.
            m_MaxVel = 80000.00;
            m_MaxAcc = 1000000.00;
            m_MaxDec = 1000000.00;
            m_VelLow = 100.00;
            m_VelHigh = 5000.00;
            m_Acc = 50000.00;
            m_Dec = 50000.00;
            m_Jerk = 0;
            m_Ppu = 1;
            m_PlsInMd = 1;//上部电机底座PXI472为之为CCW-CW
            m_PlsOutMd = 16;
            m_AlmEn = 0;
            m_AlmLogic = 0;
            m_InpLogic = 0;
            m_InpEn = 0;
            m_OrgLogic = 0;
            m_EzLogic = 0;
            m_ElLogic = 0;
            m_ElReact = 0;
            m_SwMelEn = 0;
            m_SwPelEn = 0;
            m_SwPelValue = 20000;
            m_SwMelValue = -20000;
            m_cmdPosition = 0;
            m_feedbackPosition = 0;
            m_CmdVelocity = 0;
            m_homeMode = 0;
            m_HomeSwitchMode = 0;
            m_bSevoStatus = false;
            m_bHomingFlag = false;
            m_Ptpdistance = 1000;
            m_moveMode = 1;
        }
        /// <summary>
        /// All fields keep their type defaults, so m_bParentsDeviceInit is false and AxisOpen
        /// returns false at once.
        /// </summary>
        public CAxisObject()
        {
            
        }

        /// <summary>
        /// m_bAxisInit is cleared only when mAcm_AxClose returns 0. On a nonzero result the flag
        /// stays true and no message is shown.
        /// </summary>
        public void AxisClose()
        {
            if (Motion.mAcm_AxClose(ref m_AxisHandle) == 0)
            {
                m_bAxisInit = false;
            }
        }

        /// <summary>
        /// Returns false, with no message, if the device flag was false or mAcm_AxOpen failed.
        /// After a successful open, it writes the 24 cached settings in a fixed order and then
        /// marks the axis open.
        /// </summary>
        public bool AxisOpen()
        {
            // Checks the flag copied at construction, not the device's current state.
            if (!m_bParentsDeviceInit)
            {
                return false;
            }

            // On success, the library writes the new handle into m_AxisHandle, which every
            // property write below uses.
            uint Result = Motion.mAcm_AxOpen(m_DeviceHandle, m_PhyAxis, ref m_AxisHandle);
            if (!ADM_SUCCESS(Result))//打开轴失败
            {
                return false;
            }

            //配置轴属性
            //最高速度
            Result = Motion.mAcm_SetProperty(m_AxisHandle,
                                     (uint)PropertyID.PT_AxMaxVel,
                                     ref m_MaxVel,
                                     (uint)Marshal.SizeOf(typeof(double)));
            // Each write's result feeds only ADM_SUCCESS, which shows a message box on failure.
            // The sequence carries on, so one rejected value does not stop later writes or the
            // final open flag.
            ADM_SUCCESS(Result);
                      //最高减速度
            Result = Motion.mAcm_SetProperty(m_AxisHandle,
                                     (uint)PropertyID.PT_AxMaxDec,
                                     ref m_MaxDec,
                                     (uint)Marshal.SizeOf(typeof(double)));
            ADM_SUCCESS(Result);
            //最高加速度
            Result = Motion.mAcm_SetProperty(m_AxisHandle,
                                     (uint)PropertyID.PT_AxMaxAcc,
                                     ref m_MaxAcc,
                                     (uint)Marshal.SizeOf(typeof(double)));
            ADM_SUCCESS(Result);

            //初速度
            Result = Motion.mAcm_SetProperty(m_AxisHandle,
                                     (uint)PropertyID.PT_AxVelLow,
                                     ref m_VelLow,
                                     (uint)Marshal.SizeOf(typeof(double)));
            ADM_SUCCESS(Result);
            //运行速度
            Result = Motion.mAcm_SetProperty(m_AxisHandle,
                                     (uint)PropertyID.PT_AxVelHigh,
                                     ref m_VelHigh,
                                     (uint)Marshal.SizeOf(typeof(double)));
            ADM_SUCCESS(Result);
            //加速度
            Result = Motion.mAcm_SetProperty(m_AxisHandle,
                                     (uint)PropertyID.PT_AxAcc,
                                     ref m_Acc,
                                     (uint)Marshal.SizeOf(typeof(double)));
            ADM_SUCCESS(Result);
            //减速度
            Result = Motion.mAcm_SetProperty(m_AxisHandle,
                                     (uint)PropertyID.PT_AxDec,
                                     ref m_Dec,
                                     (uint)Marshal.SizeOf(typeof(double)));
            ADM_SUCCESS(Result);
            //Jerk功能
            Result = Motion.mAcm_SetProperty(m_AxisHandle,
                                     (uint)PropertyID.PT_AxSCurve,
                                     ref m_Jerk,
                                     (uint)Marshal.SizeOf(typeof(double)));
            ADM_SUCCESS(Result);
            //每单位脉冲数
            Result = Motion.mAcm_SetProperty(m_AxisHandle,
                                     (uint)PropertyID.PT_AxPulseRatio,
                                     ref m_Ppu,
                                     (uint)Marshal.SizeOf(typeof(uint)));
            // From the pulse ratio on, the fields are uint and their size argument is 4 bytes. The
            // size passed must match the type of the field passed by ref.
            ADM_SUCCESS(Result);
            //脉冲输出方式
            Result = Motion.mAcm_SetProperty(m_AxisHandle,
                                     (uint)PropertyID.PT_AxPulseOutMode,
                                     ref m_PlsOutMd,
                                     (uint)Marshal.SizeOf(typeof(uint)));
            ADM_SUCCESS(Result);
            //脉冲输入方式
            Result = Motion.mAcm_SetProperty(m_AxisHandle,
                                     (uint)PropertyID.PT_AxPulseInMode,
                                     ref m_PlsInMd,
                                     (uint)Marshal.SizeOf(typeof(uint)));
            ADM_SUCCESS(Result);
            //ALM是否使能
            Result = Motion.mAcm_SetProperty(m_AxisHandle,
                                     (uint)PropertyID.PT_AxAlmEnable,
                                     ref m_AlmEn,
                                     (uint)Marshal.SizeOf(typeof(uint)));
            ADM_SUCCESS(Result);
            //ALM信号有效态
            Result = Motion.mAcm_SetProperty(m_AxisHandle,
                                     (uint)PropertyID.PT_AxAlmLogic,
                                     ref m_AlmLogic,
                                     (uint)Marshal.SizeOf(typeof(uint)));
            ADM_SUCCESS(Result);
            //INP是否使能
            Result = Motion.mAcm_SetProperty(m_AxisHandle,
                                     (uint)PropertyID.PT_AxInpEnable,
                                     ref m_InpEn,
                                     (uint)Marshal.SizeOf(typeof(uint)));
            ADM_SUCCESS(Result);
            //INP有效态
            Result = Motion.mAcm_SetProperty(m_AxisHandle,
                                     (uint)PropertyID.PT_AxInpLogic,
                                     ref m_InpLogic,
                                     (uint)Marshal.SizeOf(typeof(uint)));
            ADM_SUCCESS(Result);
            //ORG信号有效态属性
            Result = Motion.mAcm_SetProperty(m_AxisHandle,
                                     (uint)PropertyID.PT_AxOrgLogic,
                                     ref m_OrgLogic,
                                     (uint)Marshal.SizeOf(typeof(uint)));
            ADM_SUCCESS(Result);
            //EZ信号有效态属性
            Result = Motion.mAcm_SetProperty(m_AxisHandle,
                                     (uint)PropertyID.PT_AxEzLogic,
                                     ref m_EzLogic,
                                     (uint)Marshal.SizeOf(typeof(uint)));
            ADM_SUCCESS(Result);
            //EL信号有效态属性
            Result = Motion.mAcm_SetProperty(m_AxisHandle,
                                     (uint)PropertyID.PT_AxElLogic,
                                     ref m_ElLogic,
                                     (uint)Marshal.SizeOf(typeof(uint)));
            ADM_SUCCESS(Result);
            //EL信号作用方式属性
            Result = Motion.mAcm_SetProperty(m_AxisHandle,
                                     (uint)PropertyID.PT_AxElMode,
                                     ref m_ElReact,
                                     (uint)Marshal.SizeOf(typeof(uint)));
            ADM_SUCCESS(Result);
            //轴返回原点的属性
            Result = Motion.mAcm_SetProperty(m_AxisHandle,
                                     (uint)PropertyID.PT_AxHomeMode,
                                     ref m_homeMode,
                                     (uint)Marshal.SizeOf(typeof(uint)));
            ADM_SUCCESS(Result);
            //软件正限位属性使能
            Result = Motion.mAcm_SetProperty(m_AxisHandle,
                                     (uint)PropertyID.PT_AxSWLimitPelEnable,
                                     ref m_SwPelEn,
                                     (uint)Marshal.SizeOf(typeof(uint)));
            ADM_SUCCESS(Result);
            //软件负限位属性使能
            Result = Motion.mAcm_SetProperty(m_AxisHandle,
                                     (uint)PropertyID.PT_AxSWLimitMelEnable,
                                     ref m_SwMelEn,
                                     (uint)Marshal.SizeOf(typeof(uint)));
            ADM_SUCCESS(Result);
             //负软件限位值
            Result = Motion.mAcm_SetProperty(m_AxisHandle,
                                     (uint)PropertyID.PT_AxSWLimitMelValue,
                                    ref m_SwMelValue,
                                     (uint)Marshal.SizeOf(typeof(int)));
            // The two limit values are int fields, so a negative coordinate such as the default
            // -20000 is passed as it stands.
            ADM_SUCCESS(Result);
            //正软件限位值
            Result = Motion.mAcm_SetProperty(m_AxisHandle,
                                     (uint)PropertyID.PT_AxSWLimitPelValue,
                                    ref m_SwPelValue,
                                     (uint)Marshal.SizeOf(typeof(int)));
            ADM_SUCCESS(Result);
            // Reached whenever mAcm_AxOpen succeeded, whatever the property writes returned.
            m_bAxisInit = true;
            return true;
        }

        /// <summary>
        /// Treats only 0 as success. Any other code shows a blocking message box on the calling
        /// thread and returns false, and most callers here use that result only to return early.
        /// </summary>
        private bool ADM_SUCCESS(uint ret)
        {
            if (ret == 0)
            {
                return true;
            }
            else
            {
                // Convert.ToString with base 16 prints the code in lowercase hex, so 255 shows as
                // ff. The cast to ErrorCode prints the member name, or the plain number if no
                // member has that value.
                MessageBox.Show(("Error Code[" + Convert.ToString(ret, 16)) + "]:" + (ErrorCode)ret, "ADAM5240", MessageBoxButtons.OK, MessageBoxIcon.Information, MessageBoxDefaultButton.Button1);
                return false;
            }
        }

        /// <summary>
        /// 伺服驱动使能
        /// bServoOn=true,使能伺服
        /// bServoOn=false,去使能伺服
        /// </summary>
        /// <param name="bServoOn"></param>
        public void ServoON(bool bServoOn)
        {
            // Without an open axis, the method only shows a message and leaves m_bSevoStatus
            // unchanged.
            if (!m_bAxisInit)
            {
                MessageBox.Show("Axis doesn't be initialed", "ADAM5240", MessageBoxButtons.OK, MessageBoxIcon.Information, MessageBoxDefaultButton.Button1);
                return;
            }
            uint Result;
            // The library receives 1 to enable the servo and 0 to disable it. m_bSevoStatus
            // changes only after the call succeeds, so a failed call keeps the previous status.
            if (bServoOn)
            {
                 Result = Motion.mAcm_AxSetSvOn(m_AxisHandle, 1);
                 if (!ADM_SUCCESS(Result))
                 {
                     return;
                 }
                 m_bSevoStatus = true;
            }
            else
            {
                 Result = Motion.mAcm_AxSetSvOn(m_AxisHandle, 0);
                 if (!ADM_SUCCESS(Result))
                 {
                     return;
                 }
                 m_bSevoStatus = false;
            }
        }

        //停止
        public void Stop()
        {
            // When the axis is not open, the method returns before clearing m_bHomingFlag.
            if (!m_bAxisInit)
            {
                MessageBox.Show("Axis doesn't be initialed", "ADAM5240", MessageBoxButtons.OK, MessageBoxIcon.Information, MessageBoxDefaultButton.Button1);
                return;
            }
            // The decelerating stop is issued first. Clearing m_bHomingFlag afterwards makes a
            // running HomingThread leave its polling loop within about 100 ms and skip the counter
            // reset. The flag is cleared even if the stop call fails.
            uint Result = Motion.mAcm_AxStopDec(m_AxisHandle);
            ADM_SUCCESS(Result);
            m_bHomingFlag = false;
            
        }


        /// <summary>
        /// 返回
        /// </summary>
        /// <param name="direction"></param>
        public void HomeStart(UInt16 direction)
        {
            // The direction value goes straight to mAcm_AxHome. No worker starts if the axis is
            // not open or the home call fails.
            if (!m_bAxisInit)
            {
                MessageBox.Show("Axis doesn't be initialed", "ADAM5240", MessageBoxButtons.OK, MessageBoxIcon.Information, MessageBoxDefaultButton.Button1);
                return;
            }
            uint Result;
            Result = Motion.mAcm_AxHome(m_AxisHandle, direction);
            if (!ADM_SUCCESS(Result))
            {
                return;
            }
            
            // Each call creates a new worker. A second HomeStart while one is still running starts
            // another worker that shares the same flag.
            UserThread = new Thread(HomingThread);
            
            // The flag must be true before Start, because the worker's first loop returns as soon
            // as it sees false.
            m_bHomingFlag = true;
            UserThread.Start();
        }
        /// <summary>
        /// Runs on the worker thread in two phases. First it waits while the axis reports HOMING.
        /// Then it waits while the axis reports STOPPING, up to a time limit. Both counters are
        /// zeroed only if the flag is still set and the limit was not exceeded. The flag ends false
        /// on every path.
        /// </summary>
        public void HomingThread()
        {
            const bool RFlag = true;
            // States are compared as enum name strings from GetAxisState. If the axis is closed,
            // that method returns the DISABLE name, so neither loop runs and the worker goes
            // straight to the final check.
            while (GetAxisState() == Convert.ToString(AxisState.STA_AX_HOMING))
            {
                System.Threading.Thread.Sleep(100);//系统在速度加速过程中，轴状态一直为HOMING，零位没有被确定
                if (!m_bHomingFlag)     //当返回零位的过程被停止(Stop方法被调用)
                {
                    return;
                }
            }
      
            bool HomingTimeofExceptionFlag=false;
            long HomingTimeInMilliseconds;	
            // VelHigh, VelLow and Dec are read live from the controller here, not taken from the
            // cached fields.
            double speedDifferential=VelHigh-VelLow;

            // The estimate is the speed difference times two, divided by the deceleration, in
            // milliseconds. Convert.ToInt64 rounds to the nearest whole number, so
            // 4900*2/50000*1000 = 196.
            long HomingTimeOfException = Convert.ToInt64(speedDifferential*2/Dec*1000);//计算home动作理论时间
            // Timing starts only once the HOMING phase has ended. DateTime ticks are 100 ns each,
            // so the difference divided by 10000 is milliseconds, and 12,000,000 ticks is 1200 ms.
            long HomingStartTime = DateTime.Now.Ticks;
            long HomingStopTime;

            while (GetAxisState() == Convert.ToString(AxisState.STA_AX_STOPPING))//系统等待其触发原点事件
            {
                System.Threading.Thread.Sleep(100);
                HomingStopTime = DateTime.Now.Ticks;
                HomingTimeInMilliseconds = (HomingStopTime - HomingStartTime) / 10000;//计算home动作实际执行时间
                // The limit adds 1000 ms of slack. With the 196 ms estimate, the loop gives up
                // once more than 1196 ms have passed, which takes about 12 polls of 100 ms.
                if (HomingTimeInMilliseconds > (HomingTimeOfException + 1000.0))
                {
                    HomingTimeofExceptionFlag = true; //home动作执行时间超时
                    break;
                }
                if (!m_bHomingFlag)//当返回零位的过程被停止(Stop方法被调用)
                {
                    break;
                }
            }
            System.Threading.Thread.Sleep(200);
            if ((m_bHomingFlag == RFlag) && (HomingTimeofExceptionFlag == false))//确认返回零位动作正确完成，对 COMMAND及 FEEDBACK 位置清零
            {
                // Runs on the worker thread and writes 0 to both the command and feedback
                // positions through their property setters.
                this.ResetCounter();
            }
            m_bHomingFlag = false;
        }

        /// <summary>
        /// Passes the caller's direction value unchanged to mAcm_AxMoveVel. Nothing in this method
        /// ends the motion; Stop is this class's call for a decelerating stop.
        /// </summary>
        public void ContinueMove(UInt16 direction)
        {
            if (!m_bAxisInit)
            {
                MessageBox.Show("Axis doesn't be initialed", "ADAM5240", MessageBoxButtons.OK, MessageBoxIcon.Information, MessageBoxDefaultButton.Button1);
                return;
            }
            uint Result;
            Result = Motion.mAcm_AxMoveVel(m_AxisHandle, direction);
            ADM_SUCCESS(Result);
        }

        /// <summary>
        /// distance is a by-value parameter, so passing it by ref to mAcm_AxMoveRel touches only
        /// this method's copy. The result is used only for the error message.
        /// </summary>
        public void RelativeMove(double distance)
        {
            if (!m_bAxisInit)
            {
                MessageBox.Show("Axis doesn't be initialed", "ADAM5240", MessageBoxButtons.OK, MessageBoxIcon.Information, MessageBoxDefaultButton.Button1);
                return;
            }
            uint Result;
            Result = Motion.mAcm_AxMoveRel(m_AxisHandle, ref distance);
            ADM_SUCCESS(Result);

        }

        /// <summary>
        /// Same pattern as RelativeMove, but through mAcm_AxMoveAbs. The caller's variable is never
        /// changed.
        /// </summary>
        public void AbsolutionMove(double distance)
        {
            if (!m_bAxisInit)
            {
                MessageBox.Show("Axis doesn't be initialed", "ADAM5240", MessageBoxButtons.OK, MessageBoxIcon.Information, MessageBoxDefaultButton.Button1);
                return;
            }
            uint Result;
            Result = Motion.mAcm_AxMoveAbs(m_AxisHandle, ref distance);
            ADM_SUCCESS(Result);
        }

        /// <summary>
        /// Writes 0 through the CommandCounter and FeedbackCounter setters, which also update the
        /// cached position fields. Neither library result is checked.
        /// </summary>
        public void ResetCounter()
        {
            if (!m_bAxisInit)
            {
                MessageBox.Show("Axis doesn't be initialed", "ADAM5240", MessageBoxButtons.OK, MessageBoxIcon.Information, MessageBoxDefaultButton.Button1);
                return;
            }
            CommandCounter = 0;
            FeedbackCounter = 0;
        }

        /// <summary>
        /// Calls mAcm_AxResetError for this axis. On failure it shows the error code but does not
        /// return any status.
        /// </summary>
        public void ResetError()
        {
            if (!m_bAxisInit)
            {
                MessageBox.Show("Axis doesn't be initialed", "ADAM5240", MessageBoxButtons.OK, MessageBoxIcon.Information, MessageBoxDefaultButton.Button1);
                return;
            }
            uint Result = Motion.mAcm_AxResetError(m_AxisHandle);
            ADM_SUCCESS(Result);
        }

        /// <summary>
        /// Returns an AxisState member name as text, which is the form HomingThread compares. The
        /// read's result is ignored and the state starts at 0, so a failed read returns the text
        /// for state 0.
        /// </summary>
        public string GetAxisState()
        {
            if (!m_bAxisInit)
            {
                return Convert.ToString(AxisState.STA_AX_DISABLE);
            }
            else
            {
                UInt16 nAxisState = 0;
                Motion.mAcm_AxGetState(m_AxisHandle, ref nAxisState);
                return Convert.ToString((AxisState)nAxisState);
            }
        }

        /// <summary>
        /// Returns 0 without calling the library while the axis is not open. The read's own result
        /// is ignored.
        /// </summary>
        public UInt32 GetAxLastErrorCode()
        {

            if (!m_bAxisInit)
            {
                return 0;
            }
            UInt32 dwErrorCode=0;
            Motion.mAcm_GetLastError(m_AxisHandle, ref dwErrorCode);
            return dwErrorCode;
        
        }

        /// <summary>
        /// Returns the raw motion I/O word from the library, or 0 while the axis is not open. The
        /// read's own result is ignored.
        /// </summary>
        public UInt32 MotionIOStatus()
        {
            uint Result = 0;
            if (!m_bAxisInit)
            {
                return Result;
            }
            Motion.mAcm_AxGetMotionIO(m_AxisHandle, ref Result);
            return Result;
        }

        /// <summary>
        /// A closed axis, a zero status word and a bit index above 11 all produce the same "Motion
        /// is stopped" text.
        /// </summary>
        public string MotionStatus()
        {
            uint Result=0;
            if (!m_bAxisInit)
            {
                return "Motion is stopped";
            }
            Motion.mAcm_AxGetMotionStatus(m_AxisHandle, ref Result);
            // A zero status skips the logarithm, which would be negative infinity, and goes to the
            // else branch.
            if (Result > 0)
            {
                // The motion status is a bit mask, and the base-2 log turns it into a bit index.
                // For example, 256 gives 8, which is "Accelerating". When several bits are set,
                // the log rounded down is the highest bit: 768 gives log2 of about 9.58, which
                // gives 9, "Feeding in MaxVel speed(FH)".
                Result = Convert.ToUInt32(Math.Floor(Math.Log(Result)/Math.Log(2.0)));
                switch (Result)
                {
                    case 0: return "Stop";
                    case 1: return "Reserved";
                    case 2: return "Wait ERC finished";
                    case 3: return "Reserved";
                    case 4: return "Correcting Backlash";
                    case 5: return "Reserve";
                    case 6: return "Feeding in return velocity(FA)";
                    case 7: return "Feeding in StrVel speed(FL)";
                    case 8: return "Accelerating";
                    case 9: return "Feeding in MaxVel speed(FH)";
                    case 10: return "Decelerating";
                    case 11: return "Waiting for INP input";
                    // Bit indexes of 12 and above land here; for example, 4096 gives 12.
                    default: return "Motion is stopped";
                }
            }
            else
            {
                return "Motion is stopped";
            }
        }

        /// <summary>
        /// Every GetProperty getter below follows this pattern: read the live value into a local
        /// and return it, ignoring the call's result, so a failed read returns 0. This setter
        /// stores the value in the field that AxisOpen writes, then writes it to the controller
        /// without checking the result.
        /// </summary>
        public uint PulsePerUnit
        {
            get 
            {
                uint ulValue = 0;
                // m_ParaLengthUint is one field shared by every accessor. It is reset to the
                // buffer size before each call because getters pass it by ref.
                m_ParaLengthUint = Convert.ToUInt32(Marshal.SizeOf(typeof(uint)));
                Motion.mAcm_GetProperty(m_AxisHandle, (uint)PropertyID.PT_AxPulseRatio, ref ulValue,ref m_ParaLengthUint);
                return ulValue;
            }
            set
            {
                m_ParaLengthUint = Convert.ToUInt32(Marshal.SizeOf(typeof(uint)));
                m_Ppu = value;
                Motion.mAcm_SetProperty(m_AxisHandle, (uint)PropertyID.PT_AxPulseRatio, ref m_Ppu, m_ParaLengthUint);
            }
        }

        /// <summary>
        /// Same read/write pattern as PulsePerUnit, but with PT_AxPulseOutMode and m_PlsOutMd,
        /// whose constructor default is 16.
        /// </summary>
        public uint PulseOutMode
        {
            get 
            {
                uint ulValue = 0;
                m_ParaLengthUint = Convert.ToUInt32(Marshal.SizeOf(typeof(uint)));
                Motion.mAcm_GetProperty(m_AxisHandle, (uint)PropertyID.PT_AxPulseOutMode, ref ulValue, ref m_ParaLengthUint);
                return ulValue;
            }
            set
            {
                m_ParaLengthUint = Convert.ToUInt32(Marshal.SizeOf(typeof(uint)));
                m_PlsOutMd = value;
                Motion.mAcm_SetProperty(m_AxisHandle, (uint)PropertyID.PT_AxPulseOutMode, ref m_PlsOutMd, m_ParaLengthUint);
            }
        }

        /// <summary>
        /// Same pattern with PT_AxPulseInMode and m_PlsInMd, whose constructor default is 1.
        /// </summary>
        public uint PulseInMode
        {
            get
            {
                uint ulValue=0;
                m_ParaLengthUint = Convert.ToUInt32(Marshal.SizeOf(typeof(uint)));
                Motion.mAcm_GetProperty(m_AxisHandle, (uint)PropertyID.PT_AxPulseInMode, ref ulValue, ref m_ParaLengthUint);
                return ulValue;
            }
            set
            {
                m_ParaLengthUint = Convert.ToUInt32(Marshal.SizeOf(typeof(uint)));
                m_PlsInMd = value;
                Motion.mAcm_SetProperty(m_AxisHandle, (uint)PropertyID.PT_AxPulseInMode, ref m_PlsInMd, m_ParaLengthUint);
            }
        }

        /// <summary>
        /// Same pattern with PT_AxAlmEnable and m_AlmEn. The default is 0.
        /// </summary>
        public uint AlmEnable
        {
            get
            {
                uint ulValue=0;
                m_ParaLengthUint = Convert.ToUInt32(Marshal.SizeOf(typeof(uint)));
                Motion.mAcm_GetProperty(m_AxisHandle, (uint)PropertyID.PT_AxAlmEnable, ref ulValue, ref m_ParaLengthUint);
                return ulValue;
            }
            set
            {
                m_ParaLengthUint = Convert.ToUInt32(Marshal.SizeOf(typeof(uint)));
                m_AlmEn = value;
                Motion.mAcm_SetProperty(m_AxisHandle, (uint)PropertyID.PT_AxAlmEnable, ref m_AlmEn, m_ParaLengthUint);
            }
        }

        /// <summary>
        /// Same pattern with PT_AxAlmLogic and m_AlmLogic.
        /// </summary>
        public uint AlmLogic
        {
            get 
            {
                uint ulValue=0; 
                m_ParaLengthUint = Convert.ToUInt32(Marshal.SizeOf(typeof(uint)));
                Motion.mAcm_GetProperty(m_AxisHandle, (uint)PropertyID.PT_AxAlmLogic, ref ulValue, ref m_ParaLengthUint);
                return ulValue;
            }
            set
            {
                m_ParaLengthUint = Convert.ToUInt32(Marshal.SizeOf(typeof(uint)));
                m_AlmLogic = value;
                Motion.mAcm_SetProperty(m_AxisHandle, (uint)PropertyID.PT_AxAlmLogic, ref m_AlmLogic, m_ParaLengthUint);
            }
        }

        /// <summary>
        /// Same pattern with PT_AxInpLogic and m_InpLogic. AxisOpen writes the INP enable before
        /// this logic value.
        /// </summary>
        public uint InpLogic
        {
            get
            {
                uint ulValue=0; 
                m_ParaLengthUint = Convert.ToUInt32(Marshal.SizeOf(typeof(uint)));
                Motion.mAcm_GetProperty(m_AxisHandle, (uint)PropertyID.PT_AxInpLogic, ref ulValue, ref m_ParaLengthUint);
                return ulValue;
            }
            set
            {
                m_ParaLengthUint = Convert.ToUInt32(Marshal.SizeOf(typeof(uint)));
                m_InpLogic = value;
                Motion.mAcm_SetProperty(m_AxisHandle, (uint)PropertyID.PT_AxInpLogic, ref m_InpLogic, m_ParaLengthUint);
            }
        }

        public uint InpEnable
        {
            get
            {
                uint ulValue=0; 
                m_ParaLengthUint = Convert.ToUInt32(Marshal.SizeOf(typeof(uint)));
                Motion.mAcm_GetProperty(m_AxisHandle, (uint)PropertyID.PT_AxInpEnable, ref ulValue, ref m_ParaLengthUint);
                return ulValue;
            }
            set
            {
                m_ParaLengthUint = Convert.ToUInt32(Marshal.SizeOf(typeof(uint)));
                m_InpEn = value;
                Motion.mAcm_SetProperty(m_AxisHandle, (uint)PropertyID.PT_AxInpEnable, ref m_InpEn, m_ParaLengthUint);
            }
        }

        /// <summary>
        /// Same pattern with PT_AxOrgLogic and m_OrgLogic.
        /// </summary>
        public uint OrgLogic
        {
            get
            {
                uint ulValue=0; 
                m_ParaLengthUint = Convert.ToUInt32(Marshal.SizeOf(typeof(uint)));
                Motion.mAcm_GetProperty(m_AxisHandle, (uint)PropertyID.PT_AxOrgLogic, ref ulValue, ref m_ParaLengthUint);
                return ulValue;
            }
            set
            {
                m_ParaLengthUint = Convert.ToUInt32(Marshal.SizeOf(typeof(uint)));
                m_OrgLogic = value;
                Motion.mAcm_SetProperty(m_AxisHandle, (uint)PropertyID.PT_AxOrgLogic, ref m_OrgLogic, m_ParaLengthUint);
            }
        }

        public uint EzLogic
        {
            get
            {
                uint ulValue=0; 
                m_ParaLengthUint = Convert.ToUInt32(Marshal.SizeOf(typeof(uint)));
                Motion.mAcm_GetProperty(m_AxisHandle, (uint)PropertyID.PT_AxEzLogic, ref ulValue, ref m_ParaLengthUint);
                return ulValue;
            }
            set
            {
                m_ParaLengthUint = Convert.ToUInt32(Marshal.SizeOf(typeof(uint)));
                m_EzLogic = value;
                Motion.mAcm_SetProperty(m_AxisHandle, (uint)PropertyID.PT_AxEzLogic, ref m_EzLogic, m_ParaLengthUint);
            }
        }

        public uint ElLogic
        {
            get
            {
                uint ulValue=0; 
                m_ParaLengthUint = Convert.ToUInt32(Marshal.SizeOf(typeof(uint)));
                Motion.mAcm_GetProperty(m_AxisHandle, (uint)PropertyID.PT_AxElLogic, ref ulValue, ref m_ParaLengthUint);
                return ulValue;
            }
            set
            {
                m_ParaLengthUint = Convert.ToUInt32(Marshal.SizeOf(typeof(uint)));
                m_ElLogic = value;
                Motion.mAcm_SetProperty(m_AxisHandle, (uint)PropertyID.PT_AxElLogic, ref m_ElLogic, m_ParaLengthUint);
            }
        }

        /// <summary>
        /// The field and property are named ElReact, but the ID read and written is PT_AxElMode.
        /// AxisOpen writes the same ID from m_ElReact.
        /// </summary>
        public uint ElReact
        {
            get
            {
                uint ulValue = 0;
                m_ParaLengthUint = Convert.ToUInt32(Marshal.SizeOf(typeof(uint)));
                Motion.mAcm_GetProperty(m_AxisHandle, (uint)PropertyID.PT_AxElMode, ref ulValue, ref m_ParaLengthUint);
                return ulValue;
            }
            set
            {
                m_ParaLengthUint = Convert.ToUInt32(Marshal.SizeOf(typeof(uint)));
                m_ElReact = value;
                Motion.mAcm_SetProperty(m_AxisHandle, (uint)PropertyID.PT_AxElMode, ref m_ElReact, m_ParaLengthUint);
            }
        }

        /// <summary>
        /// Pairs with SwPelValue. The limit value and its enable are separate properties, and
        /// AxisOpen writes both enables before either value.
        /// </summary>
        public uint SwPelEnable
        {
            get
            {
                uint ulValue = 0;
                m_ParaLengthUint = Convert.ToUInt32(Marshal.SizeOf(typeof(uint)));
                Motion.mAcm_GetProperty(m_AxisHandle, (uint)PropertyID.PT_AxSWLimitPelEnable, ref ulValue, ref m_ParaLengthUint);
                return ulValue;
            }
            set
            {
                m_ParaLengthUint = Convert.ToUInt32(Marshal.SizeOf(typeof(uint)));
                m_SwPelEn = value;
                Motion.mAcm_SetProperty(m_AxisHandle, (uint)PropertyID.PT_AxSWLimitPelEnable, ref m_SwPelEn, m_ParaLengthUint);
            }
        }

        public uint SwMelEnable    //软件负限位开关使能
        {
            get
            {
                uint ulValue = 0;
                m_ParaLengthUint = Convert.ToUInt32(Marshal.SizeOf(typeof(uint)));
                Motion.mAcm_GetProperty(m_AxisHandle, (uint)PropertyID.PT_AxSWLimitMelEnable, ref ulValue, ref m_ParaLengthUint);
                return ulValue;
            }
            set
            {
                m_ParaLengthUint = Convert.ToUInt32(Marshal.SizeOf(typeof(uint)));
                m_SwMelEn = value;
                Motion.mAcm_SetProperty(m_AxisHandle, (uint)PropertyID.PT_AxSWLimitMelEnable, ref m_SwMelEn, m_ParaLengthUint);
            }
        }

        /// <summary>
        /// A signed int of 4 bytes on both read and write. AxisOpen writes the default -20000
        /// unless this setter ran first.
        /// </summary>
        public int SwMelValue     //软件负限位坐标
        {
            get
            {
                int ulValue = 0;
                m_ParaLengthUint = Convert.ToUInt32(Marshal.SizeOf(typeof(int)));
                Motion.mAcm_GetProperty(m_AxisHandle, (uint)PropertyID.PT_AxSWLimitMelValue, ref ulValue, ref m_ParaLengthUint);
                return ulValue;
            }
            set
            {
                m_ParaLengthUint = Convert.ToUInt32(Marshal.SizeOf(typeof(int)));
                m_SwMelValue = value;
                Motion.mAcm_SetProperty(m_AxisHandle, (uint)PropertyID.PT_AxSWLimitMelValue, ref m_SwMelValue, m_ParaLengthUint);
            }
        }

        public int SwPelValue      //软件正限位坐标
        {
            get
            {
                int ulValue = 0;
                m_ParaLengthUint = Convert.ToUInt32(Marshal.SizeOf(typeof(int)));
                Motion.mAcm_GetProperty(m_AxisHandle, (uint)PropertyID.PT_AxSWLimitPelValue, ref ulValue, ref m_ParaLengthUint);
                return ulValue;
            }
            set
            {
                m_ParaLengthUint = Convert.ToUInt32(Marshal.SizeOf(typeof(int)));
                m_SwPelValue = value;
                Motion.mAcm_SetProperty(m_AxisHandle, (uint)PropertyID.PT_AxSWLimitPelValue, ref m_SwPelValue, m_ParaLengthUint);
            }
        }

        /// <summary>
        /// Reads and writes PT_AxHomeMode. The setter also updates the public m_homeMode field that
        /// AxisOpen writes.
        /// </summary>
        public uint HomeMode
        {
            get
            {
                uint ulValue = 0;
                m_ParaLengthUint = Convert.ToUInt32(Marshal.SizeOf(typeof(uint)));
                Motion.mAcm_GetProperty(m_AxisHandle, (uint)PropertyID.PT_AxHomeMode, ref ulValue, ref m_ParaLengthUint);
                return ulValue;
            }
            set
            {
                m_ParaLengthUint = Convert.ToUInt32(Marshal.SizeOf(typeof(uint)));
                m_homeMode = value;
                Motion.mAcm_SetProperty(m_AxisHandle, (uint)PropertyID.PT_AxHomeMode, ref m_homeMode, m_ParaLengthUint);
            }
        }

        /// <summary>
        /// The getter refreshes m_cmdPosition from the controller and returns it, and the setter
        /// writes through the same field. Neither checks m_bAxisInit or the library result.
        /// ResetCounter, and through it HomingThread, uses the setter to zero it.
        /// </summary>
        public double CommandCounter
        {
            get
            {
                Motion.mAcm_AxGetCmdPosition(m_AxisHandle, ref m_cmdPosition);
                return m_cmdPosition;
            }
            set
            {
                m_cmdPosition = value;
                Motion.mAcm_AxSetCmdPosition(m_AxisHandle, ref m_cmdPosition);
            }
        }

        /// <summary>
        /// Same pattern as CommandCounter, for the feedback position held in m_feedbackPosition.
        /// </summary>
        public double FeedbackCounter
        {
            get
            {
                Motion.mAcm_AxGetActualPosition(m_AxisHandle, ref m_feedbackPosition);
                return m_feedbackPosition;
            }
            set
            {
                m_feedbackPosition = value;
                Motion.mAcm_AxSetActualPosition(m_AxisHandle, ref m_feedbackPosition);
            }
        }

        /// <summary>
        /// Read-only. Each read refreshes m_CmdVelocity from the controller and returns it.
        /// </summary>
        public double CmdVelocity
        {
            get 
            {
                Motion.mAcm_AxGetCmdVelocity(m_AxisHandle, ref m_CmdVelocity);
                return (m_CmdVelocity);
            }
        }

        /// <summary>
        /// The three Max setters ignore the library result, unlike the VelLow, VelHigh, Acc, Dec
        /// and Jerk setters further down.
        /// </summary>
        public double MaxVel
        {
            get
            {
                double dValue = 0;
                m_ParaLengthUint = Convert.ToUInt32(Marshal.SizeOf(typeof(double)));
                Motion.mAcm_GetProperty(m_AxisHandle, (uint)PropertyID.PT_AxMaxVel, ref dValue, ref m_ParaLengthUint);
                return dValue;
            }
            set
            {
                m_ParaLengthUint = Convert.ToUInt32(Marshal.SizeOf(typeof(double)));
                m_MaxVel = value;
                Motion.mAcm_SetProperty(m_AxisHandle, (uint)PropertyID.PT_AxMaxVel, ref  m_MaxVel, m_ParaLengthUint);
            }
        }

        public double MaxAcc
        {
            get
            {
                double dValue = 0;
                m_ParaLengthUint = Convert.ToUInt32(Marshal.SizeOf(typeof(double)));
                Motion.mAcm_GetProperty(m_AxisHandle, (uint)PropertyID.PT_AxMaxAcc, ref dValue, ref m_ParaLengthUint);
                return dValue;
            }
            set
            {
                m_ParaLengthUint = Convert.ToUInt32(Marshal.SizeOf(typeof(double)));
                m_MaxAcc = value;
                Motion.mAcm_SetProperty(m_AxisHandle, (uint)PropertyID.PT_AxMaxAcc, ref  m_MaxAcc, m_ParaLengthUint);
            }
        }


        public double MaxDec
        {
            get
            {
                double dValue = 0;
                m_ParaLengthUint = Convert.ToUInt32(Marshal.SizeOf(typeof(double)));
                Motion.mAcm_GetProperty(m_AxisHandle, (uint)PropertyID.PT_AxMaxDec, ref dValue, ref m_ParaLengthUint);
                return dValue;
            }
            set
            {
                m_ParaLengthUint = Convert.ToUInt32(Marshal.SizeOf(typeof(double)));
                m_MaxDec = value;
                Motion.mAcm_SetProperty(m_AxisHandle, (uint)PropertyID.PT_AxMaxDec, ref  m_MaxDec, m_ParaLengthUint);
            }
        }

        /// <summary>
        /// From here on, setters pass the write result to ADM_SUCCESS, so a rejected value shows a
        /// message box. The cached field keeps the new value anyway, and the next AxisOpen writes
        /// it again.
        /// </summary>
        public double VelLow
        {
            get
            {
                double dValue = 0;
                m_ParaLengthUint = Convert.ToUInt32(Marshal.SizeOf(typeof(double)));
                Motion.mAcm_GetProperty(m_AxisHandle, (uint)PropertyID.PT_AxVelLow, ref dValue, ref m_ParaLengthUint);
                return dValue;
            }
            set
            {
                m_ParaLengthUint = Convert.ToUInt32(Marshal.SizeOf(typeof(double)));
                m_VelLow = value;
                ADM_SUCCESS(Motion.mAcm_SetProperty(m_AxisHandle, (uint)PropertyID.PT_AxVelLow, ref m_VelLow, m_ParaLengthUint));
            }
        }

        /// <summary>
        /// HomingThread reads this getter, together with VelLow and Dec, to size its timeout, so it
        /// sees the controller's value rather than m_VelHigh.
        /// </summary>
        public double VelHigh
        {
            get
            {
                double dValue = 0;
                m_ParaLengthUint = Convert.ToUInt32(Marshal.SizeOf(typeof(double)));
                Motion.mAcm_GetProperty(m_AxisHandle, (uint)PropertyID.PT_AxVelHigh, ref dValue, ref m_ParaLengthUint);
                return dValue;
            }
            set
            {
                m_ParaLengthUint = Convert.ToUInt32(Marshal.SizeOf(typeof(double)));
                m_VelHigh = value;
                ADM_SUCCESS(Motion.mAcm_SetProperty(m_AxisHandle, (uint)PropertyID.PT_AxVelHigh, ref m_VelHigh, m_ParaLengthUint));
            }
        }

        public double Acc
        {
            get
            {
                double dValue = 0;
                m_ParaLengthUint = Convert.ToUInt32(Marshal.SizeOf(typeof(double)));
                Motion.mAcm_GetProperty(m_AxisHandle, (uint)PropertyID.PT_AxAcc, ref dValue, ref m_ParaLengthUint);
                return dValue;
            }
            set
            {
                m_ParaLengthUint = Convert.ToUInt32(Marshal.SizeOf(typeof(double)));
                m_Acc = value;
                ADM_SUCCESS(Motion.mAcm_SetProperty(m_AxisHandle, (uint)PropertyID.PT_AxAcc, ref m_Acc, m_ParaLengthUint));
            }
        }

        /// <summary>
        /// The divisor in HomingThread's timeout. With 50000 and the default speeds, the estimate
        /// is 196 ms; halving it to 25000 doubles the estimate to 392 ms.
        /// </summary>
        public double Dec
        {
            get
            {
                double dValue = 0;
                m_ParaLengthUint = Convert.ToUInt32(Marshal.SizeOf(typeof(double)));
                Motion.mAcm_GetProperty(m_AxisHandle, (uint)PropertyID.PT_AxDec, ref dValue, ref m_ParaLengthUint);
                return dValue;
            }
            set
            {
                m_ParaLengthUint = Convert.ToUInt32(Marshal.SizeOf(typeof(double)));
                m_Dec = value;
                ADM_SUCCESS(Motion.mAcm_SetProperty(m_AxisHandle, (uint)PropertyID.PT_AxDec, ref m_Dec, m_ParaLengthUint));
            }
        }

        /// <summary>
        /// Stored under PT_AxSCurve as a double of 8 bytes. The constructor's default is 0.
        /// </summary>
        public double Jerk
        {
            get
            {
                double dValue = 0;
                m_ParaLengthUint = Convert.ToUInt32(Marshal.SizeOf(typeof(double)));
                Motion.mAcm_GetProperty(m_AxisHandle, (uint)PropertyID.PT_AxSCurve, ref dValue, ref m_ParaLengthUint);
                return dValue;
            }
            set
            {
                m_ParaLengthUint = Convert.ToUInt32(Marshal.SizeOf(typeof(double)));
                m_Jerk = value;
                ADM_SUCCESS(Motion.mAcm_SetProperty(m_AxisHandle, (uint)PropertyID.PT_AxSCurve, ref m_Jerk, m_ParaLengthUint));
            }
        }
    }
}
