/*
 * Handles user-defined groups and ASCII command windows for the main window. OpenDsXmlFile loads
 * the groups from XML into dsUserDfd and rebuilds their tree nodes, and SaveDsXmlFile writes
 * dsUserDfd back with its schema. AddDevicesToGroup and Fcn_Commander open a connection per unit
 * and pass names, links and addresses as matching arrays to FormCommander, which is shown modally
 * and then disposed. Fcn_DataStream opens a UDP link for a selected network unit.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Windows.Forms;
using Advantech.Adam;

namespace AdamNET
{
	public partial class FormMain : System.Windows.Forms.Form
	{
		/// <summary>
		/// Every loaded table gets these columns, so later reads by column name never miss one;
		/// added columns start empty.
		/// </summary>
		private static readonly string[] m_szUserDfdColumns = { "ComPort", "Address", "Checksum", "Timeout", "ScanInterval",
			"Baudrate", "Databits", "Parity", "Stopbits", "IP", "Password", "Buffer" };

		/// <summary>
		/// Reads the device settings (one table per user-defined group) and shows each table as a
		/// group node with its rows beneath, in row order.
		/// </summary>
		private void OpenDsXmlFile()
		{
			OpenFileDialog dlg = new OpenFileDialog();
			dlg.Filter = "XML files (*.xml)|*.xml|All files (*.*)|*.*";
			if (dlg.ShowDialog() != DialogResult.OK)
				return;
			// The file goes into a new set and replaces dsUserDfd only after a successful read, so
			// a bad file keeps the current groups and tree.
			DataSet ds = new DataSet("UserDefined");
			try
			{
				ds.ReadXml(dlg.FileName);
			}
			catch (Exception ee)
			{
				MessageBox.Show(ee.Message, "Error", MessageBoxButtons.OK, MessageBoxIcon.Information, MessageBoxDefaultButton.Button1);
				return;
			}
			dsUserDfd = ds;
			// Old group nodes (image 25) are removed from the end backwards so each removal does
			// not shift the indexes still to visit.
			for (int i = treeView1.Nodes.Count - 1; i >= 0; i--)
				if (treeView1.Nodes[i].ImageIndex == 25)
					treeView1.Nodes.RemoveAt(i);
			foreach (DataTable table in dsUserDfd.Tables)
			{
				foreach (string column in m_szUserDfdColumns)
					if (!table.Columns.Contains(column))
						table.Columns.Add(column);
				TreeNode group = AddNode(treeView1.Nodes, table.TableName, 25, null);
				foreach (DataRow row in table.Rows)
				{
					row["Buffer"] = "BUFFnull";
					// Rows are added in order because a unit node's index is later used as its row
					// index. An empty ComPort means a network unit shown by IP (image 6);
					// otherwise e.g. ComPort 2, Address 5, Checksum 0 gives "COM2-5", image 10,
					// tag 5, while Checksum "1" gives image 20 and an empty one 36.
					if (row["ComPort"].ToString() == "")
						AddNode(group.Nodes, row["IP"].ToString(), 6, null);
					else
						AddNode(group.Nodes, "COM" + row["ComPort"] + "-" + row["Address"],
							row["Checksum"].ToString() == "" ? 36 : (row["Checksum"].ToString() == "1" ? 20 : 10),
							System.Convert.ToInt32(row["Address"].ToString()));
				}
				group.Expand();
			}
		}

		private void SaveDsXmlFile()
		{
			SaveFileDialog dlg = new SaveFileDialog();
			dlg.Filter = "XML files (*.xml)|*.xml|All files (*.*)|*.*";
			if (dlg.ShowDialog() == DialogResult.OK)
				dsUserDfd.WriteXml(dlg.FileName, XmlWriteMode.WriteSchema);
		}

		/// <summary>
		/// The units under the selected COM port or LAN node, or the selected unit, become the group
		/// of an ASCII command window.
		/// </summary>
		private void AddDevicesToGroup(int mode)
		{
			TreeNode e = treeView1.SelectedNode;
			List<TreeNode> units = new List<TreeNode>();
			// A network unit node (image 6) is taken alone; any other node contributes all its
			// children.
			if (e.ImageIndex == 6)
				units.Add(e);
			else
				foreach (TreeNode node in e.Nodes)
					units.Add(node);

			List<string> names = new List<string>();
			List<AdamLink> links = new List<AdamLink>();
			List<int> addresses = new List<int>();
			foreach (TreeNode unit in units)
			{
				// Under a COM port node each unit gets its own AdamCom on that port with the
				// port's comSet values, checksum on for image 20, and its node tag as address.
				if (e.ImageIndex == 2)
				{
					int port = System.Convert.ToInt32(e.Tag);
					AdamCom com = new AdamCom(port);
					com.OpenComPort();
					com.Checksum = unit.ImageIndex == 20;
					com.SetComPortState(comSet[port].Baudrate, comSet[port].Databits, comSet[port].Parity, comSet[port].Stopbits);
					com.SetComPortTimeout(comSet[port].Timeout, comSet[port].Timeout, 0, comSet[port].Timeout, 0);
					links.Add(com);
					addresses.Add(System.Convert.ToInt32(unit.Tag));
				}
				else
				{
					AdamSocket socket = new AdamSocket();
					// A failed connect adds null so the three arrays stay index-aligned; network
					// units use address -1.
					links.Add(socket.Connect(AdamType.Adam5000Tcp, GetUnitIP(unit), System.Net.Sockets.ProtocolType.Tcp) ? socket : null);
					addresses.Add(-1);
				}
				names.Add(unit.Text);
			}
			FormCommander frmCommander = new FormCommander(names.ToArray(), links.ToArray(), addresses.ToArray());
			frmCommander.ShowDialog();
			frmCommander.Dispose();
		}

		private void Fcn_Commander()
		{
			adamCtl = new Advantech.Adam.AdamControl();
			if (!adamCtl.OpenDevice())
			{
				MessageBox.Show("Failed to open ADAM-5550 device driver!", "Error", MessageBoxButtons.OK, MessageBoxIcon.Information, MessageBoxDefaultButton.Button1);
				return;
			}
			FormCommander frmCommander = new FormCommander(new string[] { "ADAM5550" }, new AdamLink[] { adamCtl }, new int[] { -1 });
			frmCommander.ShowDialog();
			frmCommander.Dispose();
		}

		private void Fcn_DataStream()
		{
			// Only network unit nodes (image 6 or 16) open a data stream; m_iTimeout[0] is passed
			// as its timeout.
			if (treeView1.SelectedNode == null || (treeView1.SelectedNode.ImageIndex != 6 && treeView1.SelectedNode.ImageIndex != 16))
			{
				MessageBox.Show("Please select a network unit node before press 'Data Stream' button!",
					"Information", MessageBoxButtons.OK, MessageBoxIcon.Information, MessageBoxDefaultButton.Button1);
				return;
			}
			adamUDP = new Advantech.Adam.AdamSocket();
			if (adamUDP.Connect(Advantech.Adam.AdamType.Adam5000Tcp, GetUnitIP(treeView1.SelectedNode), System.Net.Sockets.ProtocolType.Udp))
				new FormDataStream(ref adamUDP, treeView1.SelectedNode.Text, m_iTimeout[0]).Show();
			else
				MessageBox.Show("Failed to connect module!", "Error", MessageBoxButtons.OK, MessageBoxIcon.Information, MessageBoxDefaultButton.Button1);
		}
	}
}
