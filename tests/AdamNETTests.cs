/*
 * Drives the utility's main form end to end through the Ui helpers. Each test writes a device
 * description file, points the ADAM_DEVICES environment variable at it, opens FormMain and closes
 * it afterwards. Steps select tree nodes, press toolbar buttons by index and answer dialogs with a
 * Func<Form, bool> that returns true when it handled the form. Ui.Run hands back the texts it
 * gathered, which the tests expect to be empty or a single error message. Checks read node texts
 * with image indices, the form hosted in panelMain, its channel values and the status bar, and
 * rewriting the description mid-test makes a controller, port or unit fail.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using AdamNET;
using Advantech.Adam;
using Advantech.AdamForm;
using Advantech.Adam5550;
using Xunit;

namespace Tests
{
	public class AdamNETTests
	{
		/// <summary>
		/// Local controller with eight slots; the numbers after some slot lines come back as that
		/// module's channel values, as the 5017 in slot 0 shows 1.25, 2.5 and six zeros.
		/// </summary>
		const string Local = "local 5550\nslot 0 5017 1.25 2.5 0 0 0 0 0 0\nslot 1 5024 0 0 0 0\nslot 2 5056 0 0 0 0\nslot 3 5240\n"
			+ "slot 4 5081 1 2 3 4 5 6 7 8 0 0 0 0\nslot 5 5202\nslot 6 5053 1 0\nslot 7 5017H 0.5 1 1.5 2 2.5 3 3.5 4\n";
		/// <summary>
		/// Serial description for COM1, where a search finds two answering units.
		/// </summary>
		const string Com = "com 1 1 0 9600 5000\nslot 0 5018 1 2 3 4 5 6 7\nslot 2 5060 0 0 0 0 0 0\ncom 1 3 0 9600 4017\n";
		/// <summary>
		/// Network description with one password-protected unit holding two modules and one unit
		/// that opens as unknown.
		/// </summary>
		const string Lan = "ip 127.0.0.1 secret 5000TCP\nslot 0 5017H 0.5 1 1.5 2 2.5 3 3.5 4\nslot 1 5068 0 0 0 0 0 0 0 0\nip 127.0.0.2 x 6050\n";

		static string Devices(string text)
		{
			// A new folder per call keeps each description apart, and a later call repoints the
			// variable while a form is open.
			string file = Path.Combine(Ui.NewFolder(), "devices.txt");
			File.WriteAllText(file, text);
			Environment.SetEnvironmentVariable("ADAM_DEVICES", file);
			return file;
		}

		static FormMain Start(string devices)
		{
			Devices(devices);
			FormMain form = new FormMain();
			Ui.Run(form.Show);
			return form;
		}

		static TreeView Tree(FormMain form)
		{
			return Ui.Get<TreeView>(form, "treeView1");
		}

		static TreeNode Node(FormMain form, params string[] path)
		{
			TreeNodeCollection nodes = Tree(form).Nodes;
			TreeNode node = null;
			foreach (string text in path)
			{
				// First throws when no child has the text, which fails the test at the missing
				// node.
				node = nodes.Cast<TreeNode>().First(n => n.Text == text);
				nodes = node.Nodes;
			}
			return node;
		}

		static string[] Texts(TreeNode node)
		{
			// Each child is given as text and image index, for example 5017(S0):12.
			return node.Nodes.Cast<TreeNode>().Select(n => n.Text + ":" + n.ImageIndex).ToArray();
		}

		static List<string> Select(FormMain form, TreeNode node, params Func<Form, bool>[] answers)
		{
			// Clearing first makes the next assignment a change even when the node is already
			// selected, so the selection handlers run every time.
			Tree(form).SelectedNode = null;
			return Ui.Run(() => Tree(form).SelectedNode = node, answers);
		}

		static Form Shown(FormMain form)
		{
			// Single asserts that exactly one form is hosted in the panel.
			return Ui.Get<PanelMain>(form, "panelMain").Controls.OfType<Form>().Single();
		}

		static string[] Values(Form module)
		{
			// The value column is sub-item 1 of each channel row.
			return Ui.Get<ListView>(module, "listViewChannel").Items.Cast<ListViewItem>().Select(i => i.SubItems[1].Text).ToArray();
		}

		static string Status(FormMain form)
		{
			return Ui.Get<StatusBar>(form, "statusBarMain").Text;
		}

		static List<string> Press(FormMain form, int button, params Func<Form, bool>[] answers)
		{
			ToolBar bar = Ui.Get<ToolBar>(form, "toolBarMain");
			// Calls the click handler directly with the indexed button; going by the prompts they
			// expect, tests use 2 for Search, 3 for the group commander and 5 for Data Stream.
			return Ui.Run(() => Ui.Call(form, "toolBarMain_ButtonClick", bar, new ToolBarButtonClickEventArgs(bar.Buttons[button])), answers);
		}

		static Func<Form, bool> Close<T>()
		{
			return f =>
			{
				// Returns false for any other form and leaves it open.
				if (!(f is T))
					return false;
				// Close is posted rather than called, so it runs after this answer returns.
				f.BeginInvoke(new MethodInvoker(f.Close));
				return true;
			};
		}

		static Func<Form, bool> Password(string password)
		{
			return Ui.Dialog<FormPassword>(d => Ui.SetText(d, "txtPassword", password), "OK");
		}

		/// <summary>
		/// Sends each command in the ASCII commander and returns what it lists.
		/// </summary>
		static Func<Form, bool> Commands(List<string> replies, params string[] commands)
		{
			return f =>
			{
				if (!(f is FormCommander))
					return false;
				foreach (string command in commands)
				{
					Ui.SetText(f, "txtCommand", command);
					Ui.Click(f, "btnSend");
				}
				// The reply list is read only after the last command, so it holds every echo and
				// reply in order.
				replies.AddRange(Ui.Get<ListBox>(f, "listReply").Items.Cast<string>());
				f.BeginInvoke(new MethodInvoker(f.Close));
				return true;
			};
		}

		static void Write(Form module, int channel, string value)
		{
			Ui.SetText(module, "txtChannel", channel.ToString());
			Ui.SetText(module, "txtValue", value);
			Ui.Click(module, "btnWrite");
		}

		static void SearchCom(FormMain form, int port)
		{
			// Selecting the port must raise nothing, and the search dialog is closed as soon as it
			// appears.
			Assert.Empty(Select(form, Node(form, "COM" + port)));
			Assert.Empty(Press(form, 2, Close<FormCOMSearch>()));
		}

		static void SearchLan(FormMain form)
		{
			Select(form, Node(form, "ADAM5000TCP_6000"));
			Assert.Empty(Press(form, 2, Close<FormUDPSearch>()));
		}

		static void Run(string devices, Action<FormMain> body)
		{
			Ui.Do(() =>
			{
				FormMain form = Start(devices);
				try
				{
					body(form);
				}
				finally
				{
					// The finally closes the main form even when an assertion throws, so no form
					// is left open for the next test.
					Ui.Run(form.Close);
				}
			});
		}

		[Fact]
		public void StartShowsTheToolbarAndTheRootNodes()
		{
			Run(Local, form =>
			{
				// Six toolbar buttons and six root nodes, the four COM ports among them.
				Assert.Equal(6, Ui.Get<ToolBar>(form, "toolBarMain").Buttons.Count);
				Assert.Equal(new[] { "ADAM5550:34", "COM1:2", "COM2:2", "COM3:2", "COM4:2", "ADAM5000TCP_6000:1" },
					Tree(form).Nodes.Cast<TreeNode>().Select(n => n.Text + ":" + n.ImageIndex));
			});
		}

		[Fact]
		public void LocalControllerListsItsModulesAndOpensTheirForms()
		{
			Run(Local, form =>
			{
				Assert.Empty(Select(form, Node(form, "ADAM5550")));
				Assert.Equal(new[] { "5017(S0):12", "5024(S1):12", "5056(S2):12", "5240(S3):12", "5081(S4):12", "5202(S5):12", "5053(S6):12", "5017H(S7):12" },
					Texts(Node(form, "ADAM5550")));
				// Slots 3 and 5 are left out of this map and checked on their own below.
				var kinds = new Dictionary<string, Type> {
					{ "5017(S0)", typeof(FormAdam5013_17_18_A5550) }, { "5024(S1)", typeof(FormAdam5024_A5550) },
					{ "5056(S2)", typeof(FormAdam50XXDIO_A5550) }, { "5081(S4)", typeof(FormAdam5081_A5550) },
					{ "5053(S6)", typeof(FormAdam50XXDIO_M_A5550) }, { "5017H(S7)", typeof(FormAdam5017H_17UH_18P_A5550) } };
				foreach (var kind in kinds)
				{
					Assert.Empty(Select(form, Node(form, "ADAM5550", kind.Key)));
					Assert.IsType(kind.Value, Shown(form));
				}
				Assert.Equal(new[] { "DO-0:14", "DO-1:14", "DO-2:14", "DO-3:14" }, Texts(Node(form, "ADAM5550", "5081(S4)")));
				Select(form, Node(form, "ADAM5550", "5017(S0)"));
				Assert.Equal(new[] { "1.25", "2.5", "0", "0", "0", "0", "0", "0" }, Values(Shown(form)));

				Select(form, Node(form, "ADAM5550", "5202(S5)"));
				// Slot 5 gets a form with a single label instead of channels.
				Assert.StartsWith("ADAM-5202 AMONet Module only supports KW software.", Shown(form).Controls.OfType<Label>().Single().Text);

				// Once the description is serial only, reselecting the local controller fails to
				// open its driver.
				Devices(Com);
				Assert.Equal(new[] { "Failed to open ADAM-5550 device driver!" }, Select(form, Node(form, "ADAM5550")));
			});
		}

		[Fact]
		public void MotionModuleLoadsThePlugInFromThePlugFolder()
		{
			Run(Local, form =>
			{
				// The plug-in and its two libraries are copied into the folder Ui.Install returns
				// before the slot 3 node is opened.
				string plug = Ui.Install();
				string bin = Path.GetDirectoryName(typeof(Lib5240.BaseClass).Assembly.Location);
				File.Copy(Path.Combine(bin, "Lib5240.exe"), Path.Combine(plug, "Lib5240.DLL"));
				foreach (string file in new[] { "AdvantechMotion.dll", "AdvMotApi_Map.DLL" })
					File.Copy(Path.Combine(bin, file), Path.Combine(plug, file));
				Select(form, Node(form, "ADAM5550"));

				Assert.Empty(Select(form, Node(form, "ADAM5550", "5240(S3)")));
				Form motion = Shown(form);
				Assert.Equal("Lib5240.FormLib5240", motion.GetType().FullName);
				Assert.Equal("1003000", Ui.Get<Label>(motion, "labDeviceNum").Text);
				Ui.SetText(motion, "txbDistance", "250");
				Ui.Get<RadioButton>(motion, "rdoPtoPMove").Checked = true;
				Assert.Empty(Ui.Run(() => Ui.Click(motion, "btnSetPara")));
				Ui.Click(motion, "btnGoPositive");
				// The timer handler is called by hand so the command box updates without waiting:
				// a move of 250 reads back 250.
				Ui.Call(motion, "PositionTimer_Tick");
				Assert.Equal("250", Ui.Get<TextBox>(motion, "txbCommand").Text);

				Select(form, Node(form, "ADAM5550", "5017(S0)"));
				// Leaving the motion form leaves a data file in the plug folder.
				Assert.True(File.Exists(Path.Combine(plug, "F16789504.dat")));

				// Once the registry value is removed, opening the motion module again fails with
				// the install path message.
				Microsoft.Win32.Registry.LocalMachine.OpenSubKey(@"Software\Advantech\Advantech Adam.NET Utility", true).DeleteValue("Path");
				Assert.Equal(new[] { "Failed to get install directory path!" }, Select(form, Node(form, "ADAM5550", "5240(S3)")));
			});
		}

		[Fact]
		public void ComPortShowsItsSettingsAndItsUnitsOpenModules()
		{
			// Appends a second port, COM2, to the serial description.
			Run(Com + "com 2 2 1 9600 5000\nslot 0 5051 1 0\n", form =>
			{
				SearchCom(form, 1);
				Assert.IsType<FormCOMSetting>(Shown(form));
				Assert.Empty(Select(form, Node(form, "COM1", "ADAM5000(01)")));
				Assert.Equal(new[] { "5018(S0):12", "5060(S2):12" }, Texts(Node(form, "COM1", "ADAM5000(01)")));
				Assert.Empty(Select(form, Node(form, "COM1", "ADAM5000(01)", "5018(S0)")));
				Assert.Equal(7, Node(form, "COM1", "ADAM5000(01)", "5018(S0)").Nodes.Count);
				Assert.IsType<FormAdam5013_17_18>(Shown(form));
				Assert.Equal(new[] { "1", "2", "3", "4", "5", "6", "7" }, Values(Shown(form)));
				Assert.Empty(Select(form, Node(form, "COM1", "ADAM5000(01)", "5060(S2)")));
				Assert.IsType<FormAdam50XXDIO>(Shown(form));

				SearchCom(form, 2);
				Assert.Equal(new[] { "ADAM5000(02):20" }, Texts(Node(form, "COM2")));
				Select(form, Node(form, "COM2", "ADAM5000(02)"));
				Select(form, Node(form, "COM2", "ADAM5000(02)", "5051(S0)"));
				Assert.Equal(new[] { "1", "0" }, Values(Shown(form)));

				Select(form, Node(form, "COM1"));
				Form settings = Shown(form);
				// After 19200 is applied to COM1 its unit stops answering, so reselecting the unit
				// sets the status message and leaves it with no modules.
				Ui.Get<ComboBox>(settings, "cbxBaudrate").SelectedItem = Advantech.Common.Baudrate.baud_19200;
				Ui.Click(settings, "btnApply");
				Select(form, Node(form, "COM1", "ADAM5000(01)"));
				Assert.Equal("Failed to get module information!", Status(form));
				Assert.Empty(Node(form, "COM1", "ADAM5000(01)").Nodes);

				Assert.Equal(new[] { "Failed to open COM port!" }, Select(form, Node(form, "COM3")));
			});
		}

		[Fact]
		public void ComSearchAddsTheUnitsThatAnswerAndPromptsOtherwise()
		{
			Run(Local + Com, form =>
			{
				const string prompt = "Please select a COM port node or the ADAM5000TCP_6000 node before press 'Search' button!";
				// Search with no node selected, and then with the local controller selected, only
				// prompts.
				Tree(form).SelectedNode = null;
				Assert.Equal(new[] { prompt }, Press(form, 2));
				Select(form, Node(form, "ADAM5550"));
				Assert.Equal(new[] { prompt }, Press(form, 2));

				SearchCom(form, 1);
				Assert.Equal(new[] { "ADAM5000(01):10", "ADAM4017(03):8" }, Texts(Node(form, "COM1")));
				// Each unit's Tag is its address, 1 and 3.
				Assert.Equal(new object[] { 1, 3 }, Node(form, "COM1").Nodes.Cast<TreeNode>().Select(n => n.Tag));

				Assert.Empty(Select(form, Node(form, "COM1", "ADAM4017(03)")));
				Assert.IsType<FormUnKnownModule>(Shown(form));
				Assert.Contains("ADAM4017(03)", Shown(form).Controls.OfType<Label>().Single().Text);

				// After the description's 9600 becomes 19200, a fresh COM1 search leaves the port
				// with no unit at all.
				Devices(Com.Replace("9600", "19200"));
				SearchCom(form, 1);
				Assert.Empty(Node(form, "COM1").Nodes);
			});
		}

		[Fact]
		public void NetworkUnitAsksForItsPasswordOnceAndReportsAnUnreachableUnit()
		{
			Run(Lan, form =>
			{
				SearchLan(form);
				Assert.Equal(new[] { "127.0.0.1 5000TCP:6", "127.0.0.2 6050:16" }, Texts(Node(form, "ADAM5000TCP_6000", "LAN")));
				Assert.Empty(Select(form, Node(form, "ADAM5000TCP_6000", "LAN", "127.0.0.2 6050")));
				Assert.IsType<FormUnKnownModule>(Shown(form));

				TreeNode unit = Node(form, "ADAM5000TCP_6000", "LAN", "127.0.0.1 5000TCP");
				Assert.Empty(Select(form, unit));
				Assert.Equal(new[] { "5017H(S0):12", "5068(S1):12" }, Texts(unit));
				// A wrong password sets the status text and gathers no message; the right one then
				// loads eight channels.
				Assert.Empty(Select(form, unit.Nodes[0], Password("guess")));
				Assert.Equal("Password if invalid!", Status(form));
				Assert.Empty(Select(form, unit.Nodes[0], Password("secret")));
				Assert.Equal(8, unit.Nodes[0].Nodes.Count);
				Assert.IsType<FormAdam5017H_17UH_18P>(Shown(form));
				Assert.Equal("3.5", Values(Shown(form))[6]);
				// The second module opens with no answer given, so no second password prompt is
				// raised.
				Assert.Empty(Select(form, unit.Nodes[1]));
				Assert.IsType<FormAdam50XXDIO>(Shown(form));

				// After switching to the local description, both the module and the unit fail to
				// connect.
				Devices(Local);
				Assert.Equal(new[] { "Failed to connect module!" }, Select(form, unit.Nodes[1]));
				Assert.Equal(new[] { "Failed to connect module!" }, Select(form, unit));
			});
		}

		static string GroupFile(params string[][] rows)
		{
			// Builds a Line1 table of connection rows plus an Empty table with only an IP column,
			// written with its schema.
			DataSet ds = new DataSet("UserDefined");
			DataTable table = ds.Tables.Add("Line1");
			foreach (string column in new[] { "ComPort", "Address", "Checksum", "Baudrate", "IP", "Password" })
				table.Columns.Add(column);
			foreach (string[] row in rows)
				table.Rows.Add(row);
			ds.Tables.Add("Empty").Columns.Add("IP");
			string file = Path.Combine(Ui.NewFolder(), "group.xml");
			ds.WriteXml(file, XmlWriteMode.WriteSchema);
			return file;
		}

		[Fact]
		public void DeviceSettingsOpenAsGroupsAndSaveToAFileThatOpensTheSame()
		{
			Run(Local, form =>
			{
				string file = GroupFile(new[] { "2", "2", "1", "19200", "", "" }, new[] { "", "", "", "", "127.0.0.1", "" });
				// Button 0 opens the group file through the file dialog answer; a serial row shows
				// as COM2-2 and an IP row by its address.
				Assert.Empty(Press(form, 0, Ui.FileDialog(file)));
				Assert.Equal(new[] { "COM2-2:20", "127.0.0.1:6" }, Texts(Node(form, "Line1")));
				Assert.Equal(25, Node(form, "Line1").ImageIndex);
				Assert.Equal(25, Node(form, "Empty").ImageIndex);
				// The form adds a Buffer column, and the IP row without a password holds this text
				// in it.
				Assert.Equal("BUFFnull", Ui.Get<DataSet>(form, "dsUserDfd").Tables["Line1"].Rows[1]["Buffer"]);

				string saved = Path.Combine(Ui.NewFolder(), "saved.xml");
				Assert.Empty(Press(form, 1, Ui.FileDialog(saved)));
				Ui.Get<DataSet>(form, "dsUserDfd").Tables["Line1"].Rows[1]["IP"] = "changed";
				// Reopening the saved file restores the IP that was changed in memory and replaces
				// the Line1 node instead of adding a second one.
				Assert.Empty(Press(form, 0, Ui.FileDialog(saved)));
				Assert.Equal(new[] { "COM2-2:20", "127.0.0.1:6" }, Texts(Node(form, "Line1")));
				Assert.Equal(1, Tree(form).Nodes.Cast<TreeNode>().Count(n => n.Text == "Line1"));
				Assert.Equal(new[] { "Line1", "Empty" }, Ui.Get<DataSet>(form, "dsUserDfd").Tables.Cast<DataTable>().Select(t => t.TableName));
			});
		}

		[Fact]
		public void GroupRowsOpenModulesWithTheirSettingsAndPasswords()
		{
			string devices = "com 2 2 1 19200 5000\nslot 0 5013 20.5 21 22.5\ncom 3 5 0 9600 5000\nslot 1 5024 0 0 0 0\n"
				+ "ip 127.0.0.1 secret 5000TCP\nslot 0 5017H 0.5 1 1.5 2 2.5 3 3.5 4\nslot 1 5068 0 0 0 0 0 0 0 0\nip 127.0.0.3 other 5000TCP\nslot 0 5068 0\n";
			Run(devices, form =>
			{
				// Rows: a full serial row, the same without a checksum, a second port, two network
				// units without and with a stored password, and an unreachable address.
				string file = GroupFile(new[] { "2", "2", "1", "19200", "", "" }, new[] { "2", "2", "", "19200", "", "" },
					new[] { "3", "5", "0", "", "", "" }, new[] { "", "", "", "", "127.0.0.1", "" },
					new[] { "", "", "", "", "127.0.0.3", "other" }, new[] { "", "", "", "", "127.0.0.9", "" });
				Press(form, 0, Ui.FileDialog(file));
				Assert.Equal(new[] { "COM2-2:20", "COM2-2:36", "COM3-5:10", "127.0.0.1:6", "127.0.0.3:6", "127.0.0.9:6" }, Texts(Node(form, "Line1")));
				TreeNode[] rows = Node(form, "Line1").Nodes.Cast<TreeNode>().ToArray();

				Assert.Empty(Select(form, rows[0]));
				Assert.Equal(new[] { "5013(S0):12" }, Texts(rows[0]));
				Assert.Empty(Select(form, rows[0].Nodes[0]));
				Assert.Equal(3, rows[0].Nodes[0].Nodes.Count);
				Assert.Equal(new[] { "20.5", "21", "22.5" }, Values(Shown(form)));
				Select(form, rows[1]);
				Assert.Empty(Select(form, rows[1].Nodes[0]));
				// The row without a checksum opens the module but lists no channel nodes.
				Assert.Empty(rows[1].Nodes[0].Nodes);
				Assert.IsType<FormAdam5013_17_18>(Shown(form));
				Select(form, rows[2]);
				Assert.Empty(Select(form, rows[2].Nodes[0]));
				Assert.IsType<FormAdam5024>(Shown(form));

				Select(form, rows[4]);
				Assert.Empty(Select(form, rows[4].Nodes[0]));
				Assert.IsType<FormAdam50XXDIO>(Shown(form));

				Select(form, rows[3]);
				Assert.Empty(Select(form, rows[3].Nodes[0], Password("wrong")));
				Assert.Equal("Password if invalid!", Status(form));
				Assert.Empty(Select(form, rows[3].Nodes[0], Password("secret")));
				Assert.IsType<FormAdam5017H_17UH_18P>(Shown(form));
				// The accepted password is kept in that row's Buffer column.
				Assert.Equal("secret", Ui.Get<DataSet>(form, "dsUserDfd").Tables["Line1"].Rows[3]["Buffer"]);
				Assert.Empty(Select(form, rows[3].Nodes[1]));
				Assert.IsType<FormAdam50XXDIO>(Shown(form));

				// The address that has no unit in the description fails to connect.
				Assert.Equal(new[] { "Failed to connect module!" }, Select(form, rows[5]));
			});
		}

		[Fact]
		public void ModuleFormShowsItsValuesAndAnOutputSetReadsBack()
		{
			Run(Local, form =>
			{
				Select(form, Node(form, "ADAM5550"));
				Select(form, Node(form, "ADAM5550", "5024(S1)"));
				Form module = Shown(form);
				Assert.Equal(new[] { "0", "0", "0", "0" }, Values(module));
				// Channel 2 of the 5024 reads back 7.5 right after the write; channel 9 lies
				// beyond its four channels and only sets the status.
				Write(module, 2, "7.5");
				Assert.Equal(new[] { "0", "0", "7.5", "0" }, Values(module));
				Write(module, 9, "1");
				Assert.Equal("Failed to write channel 9 of ADAM-5024 (S1)!", Status(form));

				AdamControl other = new AdamControl();
				other.OpenDevice();
				// A second control writes 3 from outside the form, and after 700 ms the open form
				// shows it in channel 0.
				other.SetChannelValue(-1, 1, 0, 3);
				Ui.Wait(700);
				Assert.Equal(new[] { "3", "0", "7.5", "0" }, Values(module));
				Select(form, Node(form, "ADAM5550", "5017(S0)"));
				// The 5017 form has no value box.
				Assert.Null(Ui.Get<TextBox>(Shown(form), "txtValue"));
				Select(form, Node(form, "ADAM5550", "5024(S1)"));
				Assert.Equal(new[] { "3", "0", "7.5", "0" }, Values(Shown(form)));
			});
		}

		[Fact]
		public void GroupCommanderSendsEachCommandToEveryUnit()
		{
			Run(Local + Com + Lan, form =>
			{
				const string prompt = "Please select a COM port node or LAN node before press 'AddDevicesToGroup' button!";
				Select(form, Node(form, "ADAM5550"));
				Assert.Equal(new[] { prompt }, Press(form, 3));

				SearchCom(form, 1);
				List<string> replies = new List<string>();
				Assert.Empty(Press(form, 3, Commands(replies, "$01M", "$03M", "#01XY")));
				// Each command is echoed after a > sign and then gets one line per unit in search
				// order, with no reply where a unit stays silent.
				Assert.Equal(new[] { "> $01M", "ADAM5000(01): !015000", "ADAM4017(03): no reply", "> $03M", "ADAM5000(01): no reply", "ADAM4017(03): !034017",
					"> #01XY", "ADAM5000(01): ?01", "ADAM4017(03): no reply" }, replies);

				SearchLan(form);
				replies.Clear();
				Select(form, Node(form, "ADAM5000TCP_6000", "LAN"));
				Assert.Empty(Press(form, 3, Commands(replies, "$01M", "%01")));
				Assert.Equal(new[] { "> $01M", "127.0.0.1 5000TCP: !015000TCP", "127.0.0.2 6050: !016050", "> %01", "127.0.0.1 5000TCP: ?01", "127.0.0.2 6050: ?01" }, replies);

				replies.Clear();
				// With one unit selected, the command goes to that unit only.
				Select(form, Node(form, "ADAM5000TCP_6000", "LAN", "127.0.0.1 5000TCP"));
				Assert.Empty(Press(form, 3, Commands(replies, "$01M")));
				Assert.Equal(new[] { "> $01M", "127.0.0.1 5000TCP: !015000TCP" }, replies);
			});
		}

		[Fact]
		public void LocalCommanderAnswersForTheLocalController()
		{
			Run(Local, form =>
			{
				List<string> replies = new List<string>();
				Assert.Empty(Press(form, 4, Commands(replies, "$02M")));
				Assert.Equal(new[] { "> $02M", "ADAM5550: !025550" }, replies);
			});
		}

		[Fact]
		public void DataStreamFollowsTheSelectedUnitsValues()
		{
			Run(Lan, form =>
			{
				// Data Stream prompts until a network unit is selected.
				Assert.Equal(new[] { "Please select a network unit node before press 'Data Stream' button!" }, Press(form, 5));
				SearchLan(form);
				TreeNode unit = Node(form, "ADAM5000TCP_6000", "LAN", "127.0.0.1 5000TCP");
				Select(form, unit);
				Assert.Empty(Press(form, 5));
				Form stream = Application.OpenForms.OfType<FormDataStream>().Single();
				try
				{
					ListBox values = Ui.Get<ListBox>(stream, "listValue");
					// Sixteen lines cover eight channels for each of the unit's two modules, with
					// channel 7 of slot 0 at 4.
					Assert.Equal(16, values.Items.Count);
					Assert.Equal("5017H(S0) Ch-7: 4", values.Items[7]);

					Select(form, unit.Nodes[1], Password("secret"));
					Write(Shown(form), 3, "1");
					Ui.Wait(700);
					// Item 11 is channel 3 of slot 1, so the write shows in the stream after the
					// wait.
					Assert.Equal("5068(S1) Ch-3: 1", values.Items[11]);
				}
				finally
				{
					// The stream window is closed here, apart from Run's close of the main form,
					// even when an assertion fails.
					stream.Close();
				}
			});
		}
	}
}
