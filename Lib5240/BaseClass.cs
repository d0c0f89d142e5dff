using System;
using System.Windows.Forms;
using CCommMotion;
using Advantech.Motion;
using System.Globalization;


namespace Lib5240
{
    public class BaseClass
    {
        /// <summary>
        /// These are static, so every instance shares the last parsed slot and device number.
        /// </summary>
        public static UInt32 m_DeviceNumber ;
        public static UInt16 m_SlotNumber;
        public BaseClass()
        {
        }

        public TreeNodeCollection GetTreeNodes(string DeviceFullPath)
        {
            string[] pathParts = null;
            const string token = "S)";
            // Splitting on the characters 'S' and ')' leaves the slot digits in pathParts[1]. A path
            // with no 'S' fails here, and non-digit text fails on the next line.
            pathParts = DeviceFullPath.Split(token.ToCharArray());
            m_SlotNumber = Convert.ToUInt16(pathParts[1]);
            // The slot's decimal digits go into a hex string, so slot 3 gives "01003000", which is
            // 0x01003000.
            m_DeviceNumber = UInt32.Parse("0100" + Convert.ToString(m_SlotNumber) + "000", NumberStyles.HexNumber);
            TreeView aTreeView = new TreeView();
            // Always returns an empty collection.
            return aTreeView.Nodes;
        }
        public string GetTargetAssemble(string DeviceFullPath)
        {
            return "Lib5240";
        }
    }
}
