/*
 * Wraps one motion device opened through the Advantech Motion library. The constructor stores the
 * device number, and DeviceOpen fills m_DeviceHandle and sets m_bDeviceInit. The three property
 * getters read uint values through that handle, so they belong after a successful DeviceOpen.
 * DeviceClose releases the handle. ADM_SUCCESS turns each nonzero return code into a message box
 * and false.
 */
using System;
using Advantech.Motion;
using System.Windows.Forms;

namespace CCommMotion
{
    public class CDeviceObject
    {
        public uint m_DeviceNumber;
        public uint m_DeviceHandle;
        public bool m_bDeviceInit;
        /// <summary>
        /// Scratch buffers shared by all three getters, so each read overwrites the previous one.
        /// </summary>
        uint m_TempValue;
        uint m_ParaLengthUint;
        public CDeviceObject(UInt32 DeviceNumber)
        {
            m_DeviceNumber = DeviceNumber;
            m_bDeviceInit = false;
            m_DeviceHandle = 0;
            m_TempValue = 0;
            m_ParaLengthUint = 0;
        }
        /// <summary>
        /// Leaves m_DeviceNumber at 0 and all other fields at their defaults.
        /// </summary>
        public CDeviceObject()
        {
        }
 
        public void DeviceClose()
        {
            // m_bDeviceInit is cleared only when the close succeeds, so a failed close leaves it
            // true.
            if (ADM_SUCCESS(Motion.mAcm_DevClose(ref m_DeviceHandle)))
            {
                m_bDeviceInit = false;
            }
        }
        public bool DeviceOpen()
        {
            // On failure the message has already been shown and m_bDeviceInit keeps its previous
            // value.
            if (ADM_SUCCESS(Motion.mAcm_DevOpen(m_DeviceNumber, ref m_DeviceHandle)))
            {
                m_bDeviceInit = true;
                return true;
            }
            else
            {
                return false; 
            }

        }
        public UInt32 DevAxesCount
        {
            get
            {
                // The length is passed by reference, so it is reset to 4, the size of a uint,
                // before every read. A failed read gives 0, not a value left from another read.
                m_ParaLengthUint = 4;
                if (Motion.mAcm_GetProperty(m_DeviceHandle, (uint)PropertyID.FT_DevAxesCount, ref m_TempValue, ref m_ParaLengthUint) != 0)
                    return 0;
                return (m_TempValue);
            }
        }

        public UInt32 DevFunctionMap
        {
            get
            {
                m_ParaLengthUint = 4;
                // A result of 0 can be either a failed read or a real stored value.
                if (Motion.mAcm_GetProperty(m_DeviceHandle, (uint)PropertyID.FT_DevFunctionMap, ref m_TempValue, ref m_ParaLengthUint) != 0)
                    return 0;
                return (m_TempValue);
            }
        }
        public UInt32 DevBoardID
        {
            get
            {
                m_ParaLengthUint = 4;
                if (Motion.mAcm_GetProperty(m_DeviceHandle, (uint)PropertyID.CFG_DevBoardID, ref m_TempValue, ref m_ParaLengthUint) != 0)
                    return 0;
                return (m_TempValue);
            }
        }
        private bool ADM_SUCCESS(uint ret)
        {
            if (ret == 0)
            {
                return true;
            }
            else
            {
                // For example, ret 255 shows "Error Code[ff]:" followed by the ErrorCode name, or
                // the number if the enum has no such member.
                MessageBox.Show("Error Code[" + Convert.ToString(ret, 16) + "]:" + (ErrorCode)ret, "ADAM5240", MessageBoxButtons.OK, MessageBoxIcon.Information);
                return false;
            }
        }


    }

}
