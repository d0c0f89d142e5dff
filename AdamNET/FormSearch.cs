/*
 * Two search dialogs that start work when first shown and put their results under the main tree's
 * selected node, clearing its old children first. FormCOMSearch sends an ASCII query to every
 * address on the port in both checksum modes and adds a node per reply. FormUDPSearch has
 * AdamSocket search the network, appends each result to the shared adamList and tags each node
 * with that index for later IP lookup.
 */
using System;
using System.Collections;
using System.Windows.Forms;
using Advantech.Adam;

namespace AdamNET
{
	/// <summary>
	/// Scans the selected COM port's addresses with the port's settings and adds what answers
	/// under the port's node: 5000 units as 10 (checksum off) or 20 (on), 4000 modules as 8.
	/// </summary>
	public class FormCOMSearch : System.Windows.Forms.Form
	{
		private TreeView m_treeView;
		private AdamCom m_adamCom;
		private ListBox listFound;

		public FormCOMSearch(ref TreeView treeView, ref AdamCom adamCom, int width, int height)
		{
			m_treeView = treeView;
			m_adamCom = adamCom;
			listFound = new ListBox();
			listFound.Dock = DockStyle.Fill;
			this.Controls.Add(listFound);
			this.Text = "Search COM" + adamCom.GetPortNum();
			this.ClientSize = new System.Drawing.Size(300, 200);
			this.StartPosition = FormStartPosition.CenterParent;
			this.Shown += new EventHandler(this.FormCOMSearch_Shown);
		}

		private void FormCOMSearch_Shown(object sender, EventArgs e)
		{
			TreeNode port = m_treeView.SelectedNode;
			port.Nodes.Clear();
			// 256 addresses times two checksum modes make 512 queries, with the address as two hex
			// digits, e.g. 10 gives "$0AM"; a unit that answers in both modes gets two nodes.
			for (int address = 0; address < 256; address++)
				foreach (bool checksum in new bool[] { false, true })
				{
					string reply;
					m_adamCom.Checksum = checksum;
					if (!m_adamCom.AsciiCommand(String.Format("${0:X2}M", address), out reply) || !reply.StartsWith("!"))
						continue;
					// Only replies starting with "!" count, and the name is what follows the first
					// three characters.
					string name = reply.Substring(3);
					TreeNode node = new TreeNode("ADAM" + name + "(" + address.ToString("X2") + ")");
					// A name beginning with "5" gets image 20 or 10 by checksum mode; any other
					// gets 8.
					node.ImageIndex = node.SelectedImageIndex = name.StartsWith("5") ? (checksum ? 20 : 10) : 8;
					// The tag is the address as a number while the text shows it in hex, e.g.
					// "(0A)".
					node.Tag = address;
					port.Nodes.Add(node);
					listFound.Items.Add(node.Text);
				}
			port.Expand();
			if (listFound.Items.Count == 0)
				listFound.Items.Add("No device found on COM" + m_adamCom.GetPortNum() + "!");
		}
	}

	/// <summary>
	/// Searches the network within the timeout, fills the list with what it finds and adds the
	/// LAN node with a node per unit (6, or 16 for a 6000 unit) tagged with its index in the list.
	/// </summary>
	public class FormUDPSearch : System.Windows.Forms.Form
	{
		private TreeView m_treeView;
		private ArrayList m_adamList;
		private int m_iTimeout;
		private SearchType m_searchType;
		private ListBox listFound;

		public FormUDPSearch(ref TreeView treeView, ref ArrayList adamList, int timeout, SearchType searchType, int width, int height)
		{
			m_treeView = treeView;
			m_adamList = adamList;
			m_iTimeout = timeout;
			m_searchType = searchType;
			listFound = new ListBox();
			listFound.Dock = DockStyle.Fill;
			this.Controls.Add(listFound);
			this.Text = "Search network";
			this.ClientSize = new System.Drawing.Size(300, 200);
			this.StartPosition = FormStartPosition.CenterParent;
			this.Shown += new EventHandler(this.FormUDPSearch_Shown);
		}

		private void FormUDPSearch_Shown(object sender, EventArgs e)
		{
			ArrayList found;
			TreeNode root = m_treeView.SelectedNode;
			root.Nodes.Clear();
			if (!AdamSocket.SearchDevices(m_iTimeout, m_searchType, out found) || found.Count == 0)
			{
				listFound.Items.Add("No device found!");
				return;
			}
			TreeNode lan = new TreeNode("LAN");
			lan.ImageIndex = lan.SelectedImageIndex = 4;
			root.Nodes.Add(lan);
			foreach (AdamInformation info in found)
			{
				string text = String.Format("{0}.{1}.{2}.{3}", info.IP[0], info.IP[1], info.IP[2], info.IP[3]) + " " + info.DeviceName;
				TreeNode node = new TreeNode(text);
				node.ImageIndex = node.SelectedImageIndex = info.DeviceName.StartsWith("6") ? 16 : 6;
				// ArrayList.Add returns the new index; the list is never cleared here, so indexes
				// keep rising across searches and stay valid for GetUnitIP.
				node.Tag = m_adamList.Add(info);
				lan.Nodes.Add(node);
				listFound.Items.Add(text);
			}
			root.ExpandAll();
		}
	}
}
