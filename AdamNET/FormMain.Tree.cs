/*
 * Handles the main window's tree and connections, where a node's kind is its image index. The
 * constructor adds the local controller (34), COM1 to COM4 (2, tagged with the port number) and
 * the network root (1). The selection handlers switch on that index to open a connection and list
 * a unit's modules, or to show a settings or message form. Each selection replaces the connection
 * held in adamCtl, adamCom or adamModbus. A unit under a group node (25) takes its IP or COM
 * settings from the matching dsUserDfd row; otherwise they come from adamList or comSet.
 */
using System;
using System.Collections;
using System.Data;
using System.Drawing;
using System.Windows.Forms;
using Advantech.Common;
using Advantech.Adam;

namespace AdamNET
{
	public partial class FormMain : System.Windows.Forms.Form
	{
		private System.Windows.Forms.ToolBar toolBarMain;
		private System.Windows.Forms.TreeView treeView1;
		private System.Windows.Forms.ImageList imageListTree;
		private System.Windows.Forms.StatusBar statusBarMain;
		private PanelMain panelMain;

		private Advantech.Adam.AdamControl adamCtl;
		private Advantech.Adam.AdamCom adamCom;
		private Advantech.Adam.AdamSocket adamModbus, adamUDP;
		/// <summary>
		/// Holds the AdamInformation entries found by network search; a LAN unit node's tag is an
		/// index into it.
		/// </summary>
		private ArrayList adamList = new ArrayList();
		private string[] m_sPwdBuf;
		private int[] m_iTimeout = new int[] { 500, 500, 2000 };
		private int[] m_ScanTime_A5550 = new int[] { 500 };
		// Settings of COM1 to COM4, indexed by the port number.
		private ComSetting[] comSet = new ComSetting[5];
		/// <summary>
		/// One table per group node; the group's child at index i stands for row i.
		/// </summary>
		private DataSet dsUserDfd = new DataSet("UserDefined");

		private FormCOMSetting frmCom;
		private Form ProgForm;
		private Advantech.AdamForm.FormAdam5013_17_18 frmAdam5013_17_18;
		private Advantech.AdamForm.FormAdam5017H_17UH_18P frmAdam5017H_17UH_18P;
		private Advantech.AdamForm.FormAdam5024 frmAdam5024;
		private Advantech.AdamForm.FormAdam50XXDIO frmAdam50XXDIO;
		private Advantech.AdamForm.FormAdam5080 frmAdam5080;
		private Advantech.AdamForm.FormAdam5081 frmAdam5081;
		private Advantech.AdamForm.FormAdam5000AI frmAdam5000AI;
		private Advantech.AdamForm.FormUnKnownModule frmUnKnownModule;
		private Advantech.Adam5550.FormAdam5013_17_18_A5550 frmAdam5013_17_18_A5550;
		private Advantech.Adam5550.FormAdam5017H_17UH_18P_A5550 frmAdam5017H_17UH_18P_A5550;
		private Advantech.Adam5550.FormAdam5024_A5550 frmAdam5024_A5550;
		private Advantech.Adam5550.FormAdam50XXDIO_A5550 frmAdam50XXDIO_A5550;
		private Advantech.Adam5550.FormAdam50XXDIO_M_A5550 frmAdam50XXDIO_M_A5550;
		private Advantech.Adam5550.FormAdam5081_A5550 frmAdam5081_A5550;

		[STAThread]
		static void Main()
		{
			Application.Run(new FormMain());
		}

		public FormMain()
		{
			InitializeComponent();

			AddNode(treeView1.Nodes, "ADAM5550", 34, null);
			// Ports start at 1 so comSet[n] belongs to COMn; comSet[0] stays null.
			for (int port = 1; port < comSet.Length; port++)
			{
				comSet[port] = new ComSetting();
				AddNode(treeView1.Nodes, "COM" + port, 2, port);
			}
			AddNode(treeView1.Nodes, "ADAM5000TCP_6000", 1, null);
		}

		private void InitializeComponent()
		{
			this.toolBarMain = new System.Windows.Forms.ToolBar();
			this.treeView1 = new System.Windows.Forms.TreeView();
			this.imageListTree = new System.Windows.Forms.ImageList();
			this.statusBarMain = new System.Windows.Forms.StatusBar();
			this.panelMain = new PanelMain();
			this.SuspendLayout();

			foreach (string text in new string[] { "Open", "Save", "Search", "Group Commander", "Commander", "Data Stream" })
				this.toolBarMain.Buttons.Add(new System.Windows.Forms.ToolBarButton(text));
			this.toolBarMain.ButtonClick += new System.Windows.Forms.ToolBarButtonClickEventHandler(this.toolBarMain_ButtonClick);

			// Blank placeholders: the tree's images are chosen by index (the node's kind).
			for (int i = 0; i <= 36; i++)
				this.imageListTree.Images.Add(new Bitmap(16, 16));
			this.treeView1.ImageList = this.imageListTree;
			this.treeView1.HideSelection = false;
			this.treeView1.Dock = System.Windows.Forms.DockStyle.Left;
			this.treeView1.Width = 240;
			this.treeView1.AfterSelect += new System.Windows.Forms.TreeViewEventHandler(this.treeView1_AfterSelect);

			this.statusBarMain.Text = "It is ready!";
			this.panelMain.Dock = System.Windows.Forms.DockStyle.Fill;

			this.ClientSize = new System.Drawing.Size(900, 600);
			this.Controls.Add(this.panelMain);
			this.Controls.Add(this.treeView1);
			this.Controls.Add(this.statusBarMain);
			this.Controls.Add(this.toolBarMain);
			this.Text = "Adam.NET Utility";
			this.ResumeLayout(false);
		}

		/// <summary>
		/// The selected image equals the normal one so a node keeps its kind's icon when selected.
		/// </summary>
		private TreeNode AddNode(TreeNodeCollection nodes, string text, int image, object tag)
		{
			TreeNode node = new TreeNode(text);
			node.ImageIndex = image;
			node.SelectedImageIndex = image;
			node.Tag = tag;
			nodes.Add(node);
			return node;
		}

		/// <summary>
		/// Lists the unit's modules under its node as NAME(Sn), tagged with the slot.
		/// </summary>
		private void ListModules(TreeNode e, Advantech.Adam.AdamLink adam, int address)
		{
			string[] names;
			// Children are cleared first so reselecting does not duplicate them; on failure the
			// node is left empty.
			e.Nodes.Clear();
			if (!adam.GetModuleNames(address, out names))
			{
				statusBarMain.Text = "Failed to get module information!";
				return;
			}
			for (int slot = 0; slot < names.Length; slot++)
				if (names[slot] != null)
					AddNode(e.Nodes, names[slot] + "(S" + slot + ")", 12, slot);
			e.Expand();
			statusBarMain.Text = "It is ready!";
		}

		private void treeViewAfterSelect_Main(System.Windows.Forms.TreeNode e)
		{
			statusBarMain.Text = "It is ready!";
			// Other image indexes do nothing here.
			switch (e.ImageIndex)
			{
				case 34:
					adamCtl = new Advantech.Adam.AdamControl();
					if (adamCtl.OpenDevice())
						ListModules(e, adamCtl, -1);
					else
						MessageBox.Show("Failed to open ADAM-5550 device driver!", "Error", MessageBoxButtons.OK, MessageBoxIcon.Information, MessageBoxDefaultButton.Button1);
					break;

				case 2:
					int port = System.Convert.ToInt32(e.Tag);
					adamCom = new Advantech.Adam.AdamCom(port);
					frmCom = null;
					// The port is opened before the settings page is shown, and frmCom stays null
					// when that fails.
					if (adamCom.OpenComPort())
					{
						frmCom = new FormCOMSetting(comSet[port]);
						this.panelMain.ScrollBarEnable(frmCom);
						frmCom.Show();
					}
					else
						MessageBox.Show("Failed to open COM port!", "Error", MessageBoxButtons.OK, MessageBoxIcon.Information, MessageBoxDefaultButton.Button1);
					break;

				case 6:
					adamModbus = new Advantech.Adam.AdamSocket();
					if (adamModbus.Connect(Advantech.Adam.AdamType.Adam5000Tcp, GetUnitIP(e), System.Net.Sockets.ProtocolType.Tcp))
						ListModules(e, adamModbus, -1);
					else
						MessageBox.Show("Failed to connect module!", "Error", MessageBoxButtons.OK, MessageBoxIcon.Information, MessageBoxDefaultButton.Button1);
					break;
			}
		}

		/// <summary>
		/// The address of a network unit: from adamList under the LAN node, else from its group row.
		/// </summary>
		private string GetUnitIP(TreeNode e)
		{
			if (e.Parent.ImageIndex == 25)
				return dsUserDfd.Tables[e.Parent.Text].Rows[e.Index]["IP"].ToString();
			byte[] ip = ((Advantech.Adam.AdamInformation)adamList[System.Convert.ToInt32(e.Tag)]).IP;
			return String.Format("{0}.{1}.{2}.{3}", ip[0], ip[1], ip[2], ip[3]);
		}

		private void treeViewAfterSelect_5k(System.Windows.Forms.TreeNode e)
		{
			if (e.ImageIndex == 12)
			{
				treeViewAfterSelect_5k_50XX(e);
				return;
			}
			int port, address, timeout, scanInterval;
			Baudrate baudrate;
			Databits databits;
			Parity parity;
			Stopbits stopbits;
			// A group unit starts from the ComSetting defaults and takes any non-empty row values
			// over them; a unit under a COM node uses that port's comSet entry.
			if (e.Parent.ImageIndex == 25)
			{
				DataRow row = dsUserDfd.Tables[e.Parent.Text].Rows[e.Index];
				port = System.Convert.ToInt32(row["ComPort"].ToString());
				address = System.Convert.ToInt32(row["Address"].ToString());
				timeout = scanInterval = 500;
				baudrate = Baudrate.baud_9600;
				databits = Databits.eight;
				parity = Parity.none;
				stopbits = Stopbits.bit_1;
				GetCOMsetting(ref timeout, ref scanInterval, ref baudrate, ref databits, ref parity, ref stopbits, row);
			}
			else
			{
				port = System.Convert.ToInt32(e.Parent.Tag);
				address = System.Convert.ToInt32(e.Tag);
				timeout = comSet[port].Timeout;
				baudrate = comSet[port].Baudrate;
				databits = comSet[port].Databits;
				parity = comSet[port].Parity;
				stopbits = comSet[port].Stopbits;
			}
			adamCom = new Advantech.Adam.AdamCom(port);
			if (!adamCom.OpenComPort())
			{
				MessageBox.Show("Failed to open COM port!", "Error", MessageBoxButtons.OK, MessageBoxIcon.Information, MessageBoxDefaultButton.Button1);
				return;
			}
			// Checksum is off only for image 10; images 20 and 36 turn it on.
			adamCom.Checksum = e.ImageIndex != 10;
			adamCom.SetComPortState(baudrate, databits, parity, stopbits);
			adamCom.SetComPortTimeout(timeout, timeout, 0, timeout, 0);
			ListModules(e, adamCom, address);
		}

		private void treeViewAfterSelect_4k6k(System.Windows.Forms.TreeNode e)
		{
			frmUnKnownModule = new Advantech.AdamForm.FormUnKnownModule(e.Text + " has no setting page in this program.");
			this.panelMain.ScrollBarEnable(frmUnKnownModule);
			frmUnKnownModule.Show();
		}

		/// <summary>
		/// Maps node text to the enum: "5024(S2)" becomes "Adam5024", and text without "(" is used
		/// whole. A name the enum lacks gives -1, a value with no name.
		/// </summary>
		private Advantech.Adam.Adam5000Type GetAdam5000Type(string text)
		{
			int end = text.IndexOf("(");
			string name = "Adam" + (end < 0 ? text : text.Substring(0, end));
			if (Enum.IsDefined(typeof(Advantech.Adam.Adam5000Type), name))
				return (Advantech.Adam.Adam5000Type)Enum.Parse(typeof(Advantech.Adam.Adam5000Type), name);
			return (Advantech.Adam.Adam5000Type)(-1);
		}

		private bool GetAdamNETAppDir(out string dir)
		{
			dir = Microsoft.Win32.Registry.GetValue(@"HKEY_LOCAL_MACHINE\Software\Advantech\Advantech Adam.NET Utility", "Path", null) as string;
			if (dir == null || dir.Length == 0)
				return false;
			// The stored path's last character is dropped before the folder name is added, e.g.
			// "D:\Tools\" becomes "D:\Tools\Adam.NET Utility".
			dir = dir.Substring(0, dir.Length - 1) + @"\Adam.NET Utility";
			return true;
		}

		/// <summary>
		/// Reads the row's COM settings where its columns hold a value; the rest stay as given.
		/// Baudrate and Stopbits are numbers (9600, 1), Databits a count, Parity none, odd or even.
		/// </summary>
		private void GetCOMsetting(ref int timeout, ref int scanInterval, ref Baudrate baudrate, ref Databits databits,
			ref Parity parity, ref Stopbits stopbits, DataRow row)
		{
			// Each setting changes only when its column holds text. Baudrate "9600" parses as
			// baud_9600 and Stopbits "1" as bit_1, Parity is matched by name ignoring case, and
			// Databits is cast straight from the number; text that does not parse throws.
			if (HasValue(row, "Timeout"))
				timeout = System.Convert.ToInt32(row["Timeout"].ToString());
			if (HasValue(row, "ScanInterval"))
				scanInterval = System.Convert.ToInt32(row["ScanInterval"].ToString());
			if (HasValue(row, "Baudrate"))
				baudrate = (Baudrate)Enum.Parse(typeof(Baudrate), "baud_" + row["Baudrate"]);
			if (HasValue(row, "Databits"))
				databits = (Databits)System.Convert.ToInt32(row["Databits"].ToString());
			if (HasValue(row, "Parity"))
				parity = (Parity)Enum.Parse(typeof(Parity), row["Parity"].ToString(), true);
			if (HasValue(row, "Stopbits"))
				stopbits = (Stopbits)Enum.Parse(typeof(Stopbits), "bit_" + row["Stopbits"]);
		}

		private static bool HasValue(DataRow row, string column)
		{
			// A missing column, or an empty or DBNull cell whose text is empty, counts as no
			// value.
			return row.Table.Columns.Contains(column) && row[column].ToString() != "";
		}
	}
}
