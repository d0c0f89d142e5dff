/*
 * Routes main-toolbar clicks by the button's position and tree-node selections by the node's image
 * index. For Search, a COM node gets a serial search that first applies the settings saved for its
 * port, while image index 1 gets a UDP search that refills adamList and resizes m_sPwdBuf.
 * Selection shows a wait cursor while one of three handlers runs.
 */
using System;
using System.Windows.Forms;
using System.IO;
using Advantech.Common;
using Advantech.Adam;
using Advantech.Adam5550;
using Advantech.AdamForm;

namespace AdamNET
{
	public partial class FormMain : System.Windows.Forms.Form
	{
		private void toolBarMain_ButtonClick(object sender, System.Windows.Forms.ToolBarButtonClickEventArgs e)
		{
			// Buttons are matched by position in toolBarMain.Buttons, so reordering the toolbar
			// changes which action each fires; any index other than 0 to 5 does nothing.
			int buttonIndex = toolBarMain.Buttons.IndexOf(e.Button);
			switch(buttonIndex)
			{
				case 0: //Open Device Settings
					OpenDsXmlFile();
					break;

				case 1: //Save Device Settings
					SaveDsXmlFile();
					break;

				case 2: //Search
					// Checked first because the branches below read SelectedNode.ImageIndex.
					if (treeView1.SelectedNode == null)
					{
						MessageBox.Show("Please select a COM port node or the ADAM5000TCP_6000 node before press 'Search' button!",
							"Information",	MessageBoxButtons.OK, MessageBoxIcon.Information, MessageBoxDefaultButton.Button1);
						break;
					}

					// Image index 2 takes the serial path, but only when both adamCom and frmCom
					// exist; otherwise the message below is shown.
					if (treeView1.SelectedNode.ImageIndex == 2 && adamCom != null && frmCom != null)
					{
						// Port state and timeouts come from comSet indexed by the port number
						// adamCom reports.
						adamCom.SetComPortState(comSet[adamCom.GetPortNum()].Baudrate, comSet[adamCom.GetPortNum()].Databits
							, comSet[adamCom.GetPortNum()].Parity, comSet[adamCom.GetPortNum()].Stopbits);
						adamCom.SetComPortTimeout(comSet[adamCom.GetPortNum()].Timeout, comSet[adamCom.GetPortNum()].Timeout
							, 0, comSet[adamCom.GetPortNum()].Timeout, 0);
						FormCOMSearch frmSearch = new FormCOMSearch(ref treeView1, ref adamCom, this.Width, this.Height);
						frmSearch.ShowDialog();
						frmSearch.Dispose();
						frmSearch = null;
						treeView1.Focus();
					}
					else if (treeView1.SelectedNode.ImageIndex == 1)
					{
						// Cleared so adamList holds only this search's results.
						adamList.Clear();
						FormUDPSearch frmSearch = new FormUDPSearch(ref treeView1, ref adamList, m_iTimeout[2], SearchType.Directed, this.Width, this.Height);
						frmSearch.ShowDialog();
						frmSearch.Dispose();
						frmSearch = null;
						if (m_sPwdBuf != null)	
						{
							m_sPwdBuf = null;
						}
						// Sized after the dialog closes, giving one empty slot per found device;
						// three devices give three null entries.
						m_sPwdBuf = new string[adamList.Count];
					}
					else
					{
						MessageBox.Show("Please select a COM port node or the ADAM5000TCP_6000 node before press 'Search' button!"
							, "Information", MessageBoxButtons.OK, MessageBoxIcon.Information, MessageBoxDefaultButton.Button1);
					}
					break;

				case 3: //Group Commander
					if (treeView1.SelectedNode == null)
					{
						MessageBox.Show("Please select a COM port node or LAN node before press 'AddDevicesToGroup' button!",
							"Information",	MessageBoxButtons.OK, MessageBoxIcon.Information, MessageBoxDefaultButton.Button1);
						break;
					}
					
					// Only image indexes 2, 4 and 6 are accepted for grouping.
					if (treeView1.SelectedNode.ImageIndex == 2 ||
						treeView1.SelectedNode.ImageIndex == 4 ||
						treeView1.SelectedNode.ImageIndex == 6)
						
					{
						AddDevicesToGroup(1);	//for adam ascii commander
					}
					else
					{
						MessageBox.Show("Please select a COM port node or LAN node before press 'AddDevicesToGroup' button!"
							, "Information", MessageBoxButtons.OK, MessageBoxIcon.Information, MessageBoxDefaultButton.Button1);
					}
					break;

				case 4: //Group Commander for Adam5550
					Fcn_Commander();
					break;

				case 5: //Data Stream
					Fcn_DataStream();
					break;
			}
		}

		private void treeView1_AfterSelect(object sender, System.Windows.Forms.TreeViewEventArgs e)
		{
			treeViewAfterSelect(e.Node);
		}

		private void treeViewAfterSelect(System.Windows.Forms.TreeNode e)
		{
			//Mouse move to WaitCursor
			Cursor.Current = Cursors.WaitCursor;

			panelMain.ScrollBarInitial();

			// Indexes 8, 16 and 18 go to the 4k6k handler, 10, 20, 12 and 36 to the 5k handler,
			// and any other to the main handler.
			if (e.ImageIndex == 8 || e.ImageIndex == 16 || e.ImageIndex == 18)
			{
				treeViewAfterSelect_4k6k(e);
			}
			else if (e.ImageIndex == 10 || e.ImageIndex == 20
				|| e.ImageIndex == 12 || e.ImageIndex == 36)
			{
				treeViewAfterSelect_5k(e);
			}
			else
			{
				treeViewAfterSelect_Main(e);
			}

			//Mouse move back to Default from WaitCursor
			Cursor.Current = Cursors.Default;
		}
	}
}
