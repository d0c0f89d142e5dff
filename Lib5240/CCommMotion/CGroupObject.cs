/*
 * Holds one interpolation group of CAxisObject axes and the group's motion profile. AddAxis passes
 * m_GroupHandle by reference, so the driver fills it on the first add. From then on every profile
 * property goes straight to the driver. Before that, and after the last axis is removed, the same
 * properties only read and write the cached m_Gp fields. Line, Arc and PathMove hand the public
 * point arrays to the driver, so at least one axis must be added first. Every driver return that
 * is checked passes through ADM_SUCCESS.
 */
using System;
using System.Collections;
using System.Runtime.InteropServices;
using System.Windows.Forms;

using Advantech.Motion;

namespace CCommMotion
{
    /// <summary>
    /// Wraps the interpolation group of an opened motion device. The driver makes the group when
    /// the first axis is added, so the settings are kept here until then and sent at that moment,
    /// as AxisOpen sends an axis's settings. Errors are reported in message boxes.
    /// </summary>
    public class CGroupObject
    {
        /// <summary>
        /// Zero means no group exists. GetDouble, SetDouble, GroupState, GroupStop and GroupClose
        /// all test it, and AddAxis and GroupClose pass it by reference so the driver can write it.
        /// </summary>
        public uint m_GroupHandle;
        /// <summary>
        /// Filled by mAcm_GpLoadPath and handed back to mAcm_GpUnloadPath, both within a single
        /// PathMove call.
        /// </summary>
        private uint m_PathHandle;
        /// <summary>
        /// Axes in the order they were added, which is the order Line and Arc assign coordinates.
        /// It lists only axes the driver accepted.
        /// </summary>
        private ArrayList m_Axes = new ArrayList();

        /// <summary>
        /// One end point per group axis, in add order. Line passes AxisCount as the element count,
        /// so with two axes only entries 0 and 1 go with an axis.
        /// </summary>
        public int[] LineEndArray = new int[3];
        /// <summary>
        /// Centre and end of an arc, one value for each of the first two group axes. Arc always
        /// sends two elements.
        /// </summary>
        public int[] CenterArray = new int[2];
        public int[] EndArray = new int[2];
        public Int16 ArcDirection;
        public Int16 m_GpMoveMentMode;

        /// <summary>
        /// Defaults used while no group exists. For example, GpVelHigh reads 5000 before any axis
        /// is added, and that 5000 is what AddAxis sends when the group is created.
        /// </summary>
        private double m_GpVelLow = 100.00;
        private double m_GpVelHigh = 5000.00;
        private double m_GpAcc = 50000.00;
        private double m_GpDec = 50000.00;
        private double m_GpJerk = 0;
        private double m_GpMaxVel = 80000.00;
        private double m_GpMaxAcc = 1000000.00;
        private double m_GpMaxDec = 1000000.00;

        public CGroupObject()
        {
        }

        public int AxisCount
        {
            get { return m_Axes.Count; }
        }

        public void AddAxis(CAxisObject Axis)
        {
            // This is tested before the call, because mAcm_GpAddAxis changes m_GroupHandle from
            // zero when it creates the group.
            bool bNewGroup = (m_GroupHandle == 0);
            // On a driver error the axis is not listed and nothing else changes.
            if (!ADM_SUCCESS(Motion.mAcm_GpAddAxis(ref m_GroupHandle, Axis.m_AxisHandle)))
            {
                return;
            }
            m_Axes.Add(Axis);
            if (bNewGroup)
            {
                // Each assignment runs the property setter. The setter stores the cached value
                // again and, now that the handle is non-zero, sends it. The three maxima go out
                // before the profile values.
                GpMaxVel = m_GpMaxVel;
                GpMaxAcc = m_GpMaxAcc;
                GpMaxDec = m_GpMaxDec;
                GpVelLow = m_GpVelLow;
                GpVelHigh = m_GpVelHigh;
                GpAcc = m_GpAcc;
                GpDec = m_GpDec;
                GpJerk = m_GpJerk;
            }
        }

        public void RemoveAxis(CAxisObject Axis)
        {
            // An axis that was never added, or was already removed, is ignored, so a second
            // removal does nothing.
            if (!m_Axes.Contains(Axis))
            {
                return;
            }
            // The list changes only when the driver confirms the removal.
            if (ADM_SUCCESS(Motion.mAcm_GpRemAxis(m_GroupHandle, Axis.m_AxisHandle)))
            {
                m_Axes.Remove(Axis);
            }
            // The driver drops a group with no axes, so the next AddAxis makes a new one.
            if (m_Axes.Count == 0)
            {
                m_GroupHandle = 0;
            }
        }

        /// <summary>
        /// Returns the raw GroupState value; a group with no axes reports STA_Gp_Disable.
        /// </summary>
        public uint GroupState()
        {
            if (m_GroupHandle == 0)
            {
                return (uint)Advantech.Motion.GroupState.STA_Gp_Disable;
            }
            // The return code does not go through ADM_SUCCESS, so a failed read shows no message
            // box.
            UInt16 nState = 0;
            Motion.mAcm_GpGetState(m_GroupHandle, ref nState);
            return nState;
        }

        /// <summary>
        /// There is no handle check here. The form calls this only after GroupState reported error
        /// stop, and that needs a non-zero handle.
        /// </summary>
        public void GroupResetError()
        {
            ADM_SUCCESS(Motion.mAcm_GpResetError(m_GroupHandle));
        }

        public void GroupStop()
        {
            if (m_GroupHandle == 0)
            {
                return;
            }
            ADM_SUCCESS(Motion.mAcm_GpStopDec(m_GroupHandle));
        }

        public void GroupClose()
        {
            if (m_GroupHandle == 0)
            {
                return;
            }
            // The axis list is cleared only when the driver reports the group closed.
            if (ADM_SUCCESS(Motion.mAcm_GpClose(ref m_GroupHandle)))
            {
                m_Axes.Clear();
            }
        }

        /// <summary>
        /// Moves each axis of the group, in the order they were added, to its LineEndArray entry.
        /// </summary>
        public void Line(bool relative)
        {
            // One coordinate per group axis, taken from the start of LineEndArray.
            uint nElements = (uint)m_Axes.Count;
            if (relative)
            {
                ADM_SUCCESS(Motion.mAcm_GpMoveLinearRel(m_GroupHandle, LineEndArray, ref nElements));
            }
            else
            {
                ADM_SUCCESS(Motion.mAcm_GpMoveLinearAbs(m_GroupHandle, LineEndArray, ref nElements));
            }
        }

        /// <summary>
        /// Moves the first two axes of the group along an arc about CenterArray to EndArray.
        /// </summary>
        public void Arc(bool relative)
        {
            // An arc runs in a plane, so two coordinates of each point are sent, whatever the axis
            // count.
            uint nElements = 2;
            if (relative)
            {
                ADM_SUCCESS(Motion.mAcm_GpMoveCircularRel(m_GroupHandle, CenterArray, EndArray, ref nElements, ArcDirection));
            }
            else
            {
                ADM_SUCCESS(Motion.mAcm_GpMoveCircularAbs(m_GroupHandle, CenterArray, EndArray, ref nElements, ArcDirection));
            }
        }

        /// <summary>
        /// Loads a path file, runs it and unloads it. PathLast gets the number of segments.
        /// </summary>
        public void PathMove(string PathFile, ref uint PathLast)
        {
            // If loading fails, the group does not move and no unload is attempted.
            if (!ADM_SUCCESS(Motion.mAcm_GpLoadPath(m_GroupHandle, PathFile, ref m_PathHandle, ref PathLast)))
            {
                return;
            }
            ADM_SUCCESS(Motion.mAcm_GpMovePath(m_GroupHandle, m_PathHandle));
            // This runs whether or not the move call succeeded, and its return is not checked.
            Motion.mAcm_GpUnloadPath(m_GroupHandle, ref m_PathHandle);
        }

        /// <summary>
        /// Zero is success. Any other code is shown in hex with its ErrorCode name. For example,
        /// 255 shows "Error Code[ff]:" followed by the name, or by 255 when the value is not a
        /// member.
        /// </summary>
        private bool ADM_SUCCESS(uint ret)
        {
            if (ret == 0)
            {
                return true;
            }
            else
            {
                MessageBox.Show(("Error Code[" + Convert.ToString(ret, 16)) + "]:" + (ErrorCode)ret, "ADAM5240", MessageBoxButtons.OK, MessageBoxIcon.Information, MessageBoxDefaultButton.Button1);
                return false;
            }
        }

        /// <summary>
        /// With no group the cached value is returned. Otherwise the driver's value is returned and
        /// the cache is not read. nLength is the 8 bytes of a double.
        /// </summary>
        private double GetDouble(PropertyID ID, double Cached)
        {
            if (m_GroupHandle == 0)
            {
                return Cached;
            }
            double dValue = 0;
            uint nLength = (uint)Marshal.SizeOf(typeof(double));
            Motion.mAcm_GetProperty(m_GroupHandle, (uint)ID, ref dValue, ref nLength);
            return dValue;
        }

        /// <summary>
        /// With no group this does nothing, and the setter has already cached the value for AddAxis
        /// to send.
        /// </summary>
        private void SetDouble(PropertyID ID, double Value)
        {
            if (m_GroupHandle == 0)
            {
                return;
            }
            ADM_SUCCESS(Motion.mAcm_SetProperty(m_GroupHandle, (uint)ID, ref Value, (uint)Marshal.SizeOf(typeof(double))));
        }

        /// <summary>
        /// All eight profile properties share this pattern: the setter caches the value and then
        /// sends it, and the getter reads the driver once a group exists.
        /// </summary>
        public double GpVelLow
        {
            get { return GetDouble(PropertyID.PAR_GpVelLow, m_GpVelLow); }
            set { m_GpVelLow = value; SetDouble(PropertyID.PAR_GpVelLow, value); }
        }

        public double GpVelHigh
        {
            get { return GetDouble(PropertyID.PAR_GpVelHigh, m_GpVelHigh); }
            set { m_GpVelHigh = value; SetDouble(PropertyID.PAR_GpVelHigh, value); }
        }

        public double GpAcc
        {
            get { return GetDouble(PropertyID.PAR_GpAcc, m_GpAcc); }
            set { m_GpAcc = value; SetDouble(PropertyID.PAR_GpAcc, value); }
        }

        public double GpDec
        {
            get { return GetDouble(PropertyID.PAR_GpDec, m_GpDec); }
            set { m_GpDec = value; SetDouble(PropertyID.PAR_GpDec, value); }
        }

        public double GpJerk
        {
            get { return GetDouble(PropertyID.PAR_GpJerk, m_GpJerk); }
            set { m_GpJerk = value; SetDouble(PropertyID.PAR_GpJerk, value); }
        }

        public double GpMaxVel
        {
            get { return GetDouble(PropertyID.CFG_GpMaxVel, m_GpMaxVel); }
            set { m_GpMaxVel = value; SetDouble(PropertyID.CFG_GpMaxVel, value); }
        }

        public double GpMaxAcc
        {
            get { return GetDouble(PropertyID.CFG_GpMaxAcc, m_GpMaxAcc); }
            set { m_GpMaxAcc = value; SetDouble(PropertyID.CFG_GpMaxAcc, value); }
        }

        public double GpMaxDec
        {
            get { return GetDouble(PropertyID.CFG_GpMaxDec, m_GpMaxDec); }
            set { m_GpMaxDec = value; SetDouble(PropertyID.CFG_GpMaxDec, value); }
        }
    }
}
