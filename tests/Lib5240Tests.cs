/*
 * Drives the 5240 motion plug-in through its form, its struct views and its registry helpers, and
 * checks the results against axis and group counters, text boxes and message texts. Each UI test
 * calls Ui.Install and Open, acts on named controls, then closes the form in a finally block so
 * the axis handles are released before the next test. Ui.Run returns the texts of the message
 * boxes shown while its action ran, so an empty result means no error was reported. The file tests
 * use Ui.FileDialog to answer the open or save dialog with a fixed path.
 */
using System;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using Advantech.Motion;
using CCommMotion;
using Lib5240;
using StructFileIO;
using Xunit;

namespace Tests
{
	public class Lib5240Tests
	{
		/// <summary>
		/// Device number that the host path "ADAM5550\5240(S3)" must yield; the form's saved
		/// settings files are named after it.
		/// </summary>
		const uint Device = 0x01003000;

		/// <summary>
		/// Builds a ready form: GetTreeNodes has to run first because it fills the static slot and
		/// device numbers that the form reads when it starts.
		/// </summary>
		static FormLib5240 Open()
		{
			new BaseClass().GetTreeNodes(@"ADAM5550\5240(S3)");
			FormLib5240 form = new FormLib5240();
			Assert.Empty(Ui.Run(form.Show));
			return form;
		}

		/// <summary>
		/// Returns entry i of the form's CmyAxis array; indexes 0 to 3 are the X, Y, Z and U axes
		/// used in the group tests.
		/// </summary>
		static CAxisObject Axis(FormLib5240 form, int i)
		{
			return Ui.Get<CAxisObject[]>(form, "CmyAxis")[i];
		}

		/// <summary>
		/// Checks the mode radio button and applies it with btnSetPara; the move buttons act in the
		/// mode chosen here, and the assertion requires that no message box appears.
		/// </summary>
		static void SetParameter(FormLib5240 form, string radio)
		{
			Ui.Get<RadioButton>(form, radio).Checked = true;
			Assert.Empty(Ui.Run(() => Ui.Click(form, "btnSetPara")));
		}

		/// <summary>
		/// Reads the raw motion IO word of one axis; the servo tests look only at bit 14 of it.
		/// </summary>
		static uint MotionIO(CAxisObject axis)
		{
			uint io = 0;
			Motion.mAcm_AxGetMotionIO(axis.m_AxisHandle, ref io);
			return io;
		}

		/// <summary>
		/// Calls OnClick rather than setting Checked, so the checkbox's click handler runs and can
		/// refuse the selection, as the four-axis check expects.
		/// </summary>
		static void Tick(CheckBox box)
		{
			Ui.Call(box, "OnClick", EventArgs.Empty);
		}

		[Fact]
		public void HostPathGivesSlotAndDeviceNumber()
		{
			BaseClass b = new BaseClass();
			// GetTreeNodes returns an empty list for this path and reads slot 3 from the "(S3)"
			// suffix.
			Assert.Empty(b.GetTreeNodes(@"ADAM5550\5240(S3)"));
			Assert.Equal(3, BaseClass.m_SlotNumber);
			Assert.Equal(Device, BaseClass.m_DeviceNumber);
			Assert.Equal("Lib5240", b.GetTargetAssemble(@"ADAM5550\5240(S3)"));
		}

		[Fact]
		public void StructViewsWriteTheirParentsBytesLittleEndian()
		{
			// Worked offsets: the config has a 16-byte header, axis entries of 168 bytes and
			// MaxVel 8 bytes into an entry, so axis 3's MaxVel sits at 16 + 504 + 8 = 528.
			MOT_DEV_CONFIG dev = new MOT_DEV_CONFIG();
			dev.MotAxConfig(3).MaxVel = 1.5;
			Assert.Equal(BitConverter.GetBytes(1.5), dev.Data.Skip(16 + 3 * 168 + 8).Take(8).ToArray());
			// Path entries are 56 bytes after an 8-byte header, so entry 2 starts at 120; Cmd is
			// its first byte and end value 1 sits 40 bytes in, at 160; -2 is written as the
			// little-endian bytes fe ff ff ff.
			PathStruct path = new PathStruct();
			path.PathData(2).LineArcEnd(1).EndValue = -2;
			path.PathData(2).Cmd = 3;
			Assert.Equal(new byte[] { 0xfe, 0xff, 0xff, 0xff }, path.Data.Skip(8 + 2 * 56 + 40).Take(4).ToArray());
			Assert.Equal(3, path.Data[8 + 2 * 56]);
			Form_Dev_Info info = new Form_Dev_Info();
			info.FormGPInfo(0).GpEndArray(1).EndValue = 0x01020304;
			Assert.Equal(0x01020304, BitConverter.ToInt32(info.Data, 0x240 + 0x42));

			// Two separate views built over one array both write into that array, which shows that
			// the views share their parent's bytes instead of holding copies; the 8 offsets every
			// field by 8.
			byte[] shared = new byte[8 + 0x288];
			new Form_Dev_Info(shared, 8).FormAxInfo(1).Acc = 2.5;
			new Form_Dev_Info(shared, 8).FormGPInfo(0).GpAcc = 4.5;
			Assert.Equal(2.5, BitConverter.ToDouble(shared, 8 + 0x48 + 0x28));
			Assert.Equal(4.5, BitConverter.ToDouble(shared, 8 + 0x240 + 0x10));

			string file = Path.Combine(Ui.NewFolder(), "path.ini");
			// count is set to 2 before the write, and a file with 2 entries has to read back into
			// a fresh struct.
			path.count = 2;
			Assert.True(path.WriteToBinaryFile(file));
			PathStruct read = new PathStruct();
			Assert.True(read.ReadFromBinaryFile(file));
			// Writing entry 5 after the read leaves entry 2 as it was loaded.
			read.PathData(5).Cmd = 1;
			Assert.Equal(3, read.PathData(2).Cmd);
		}

		[Fact]
		public void StructsCopyFromNativeMemoryAtAnyAddress()
		{
			// Bytes count 0, 1, 2 and so on modulo 256, and the 33612-byte buffer fits the largest
			// struct (33608 bytes) at offset 4, so each struct must copy exactly its own size from
			// an address that is not aligned.
			byte[] bytes = Enumerable.Range(0, 33612).Select(i => (byte)i).ToArray();
			IntPtr native = System.Runtime.InteropServices.Marshal.AllocHGlobal(bytes.Length);
			try
			{
				System.Runtime.InteropServices.Marshal.Copy(bytes, 0, native, bytes.Length);
				Assert.Equal(bytes.Skip(4).Take(1392), new MOT_DEV_CONFIG(native, 4).Data);
				Assert.Equal(bytes.Skip(4).Take(168), new MOT_AX_CONFIG(native, 4).Data);
				Assert.Equal(bytes.Skip(4).Take(32), new MOT_GP_CONFIG(native, 4).Data);
				Assert.Equal(bytes.Skip(4).Take(56), new _PathData(native, 4).Data);
				Assert.Equal(bytes.Skip(4).Take(33608), new PathStruct(native, 4).Data);
				Assert.Equal(bytes.Skip(4).Take(0x48), new Form_GP_Info(native, 4).Data);
			}
			finally
			{
				System.Runtime.InteropServices.Marshal.FreeHGlobal(native);
			}
		}

		[Fact]
		public void RegistryGivesTheStoredTextAndSubKeyNames()
		{
			Ui.Install();
			Assert.Equal((string)Microsoft.Win32.Registry.GetValue(@"HKEY_LOCAL_MACHINE\Software\Advantech\Advantech Adam.NET Utility", "Path", null),
				Registry.GetString(0x80000002, "Software\\Advantech\\Advantech Adam.NET Utility\\", "Path"));
			// A fresh GUID-named key keeps the subkey list down to the four names made here.
			string key = "Software\\keys" + Guid.NewGuid().ToString("N");
			string[] names = { "a", "bb", "ccc", "dddd" };
			foreach (string name in names)
				Microsoft.Win32.Registry.LocalMachine.CreateSubKey(key + "\\" + name).Close();
			// Null entries are dropped and the names sorted, because the test expects only the set
			// of names and not their order.
			Assert.Equal(names, Registry.GetSubKeyList(0x80000002, key).Where(n => n != null).OrderBy(n => n));
		}

		[Fact]
		public void CloseSavesSettingsThatTheNextLoadRestores()
		{
			Ui.Do(() =>
			{
				// Install returns the plug-in folder into which closing the form saves its files.
				string plug = Ui.Install();
				FormLib5240 form = Open();
				for (int i = 0; i < 4; ++i)
					Assert.Equal("STA_AX_READY", Axis(form, i).GetAxisState());
				Ui.SetText(form, "txbDistance", "250");
				Ui.SetText(form, "txbVelHigh", "6000");
				// One relative point-to-point move of 250 leaves axis 0's command counter at 250,
				// and that value must survive the close.
				SetParameter(form, "rdoPtoPMove");
				Ui.Click(form, "btnGoPositive");
				Axis(form, 1).PulsePerUnit = 7;
				// Closing writes two files named after the device number, one starting with "F",
				// and sets the axis handle to 0.
				Assert.Empty(Ui.Run(form.Close));
				Assert.True(File.Exists(Path.Combine(plug, "F" + Device + ".dat")));
				Assert.True(File.Exists(Path.Combine(plug, Device + ".dat")));
				Assert.Equal(0u, Axis(form, 0).m_AxisHandle);

				form = Open();
				Assert.Equal(250, Axis(form, 0).CommandCounter);
				Assert.Equal(6000, Axis(form, 0).VelHigh);
				Assert.Equal(7u, Axis(form, 1).PulsePerUnit);
				Assert.Equal("250", Ui.Get<TextBox>(form, "txbDistance").Text);
				Assert.True(Ui.Get<RadioButton>(form, "rdoPtoPMove").Checked);
				Ui.Run(form.Close);

				string formFile = Path.Combine(plug, "F" + Device + ".dat");
				// Cutting the F file down to 0x100 bytes makes the next load fall back to
				// defaults: counter 0 and high velocity 5000.
				File.WriteAllBytes(formFile, File.ReadAllBytes(formFile).Take(0x100).ToArray());
				form = Open();
				Assert.Equal(0, Axis(form, 0).CommandCounter);
				Assert.Equal("5000", Ui.Get<TextBox>(form, "txbVelHigh").Text);
				Ui.Run(form.Close);
			});
		}

		[Fact]
		public void AxisTabJogsStopsHomesAndShowsState()
		{
			Ui.Do(() =>
			{
				Ui.Install();
				FormLib5240 form = Open();
				CAxisObject x = Axis(form, 0);
				try
				{
					Ui.SetText(form, "txbVelLow", "slow");
					// Non-numeric text is refused with a message when the parameters are applied.
					Assert.Equal(new[] { "The format of input value is incorrect" }, Ui.Run(() => Ui.Click(form, "btnSetPara")));
					Ui.SetText(form, "txbVelLow", "100");
					Ui.SetText(form, "txbDistance", "1000");
					SetParameter(form, "rdoPtoPMove");
					// Relative moves of 1000, two forward and one back, end at +1000 + 1000 - 1000
					// = 1000.
					Ui.Click(form, "btnGoPositive");
					Ui.Click(form, "btnGoPositive");
					Ui.Click(form, "btnGoNegative");
					Assert.Equal(1000, x.CommandCounter);
					// The position timer handler copies the axis state, counters and last error
					// into the text boxes and status bar, so it is called before reading them.
					Ui.Call(form, "PositionTimer_Tick");
					Assert.Equal("1000", Ui.Get<TextBox>(form, "txbCommand").Text);
					Assert.Equal("STA_AX_READY", Ui.Get<TextBox>(form, "txbAxisState").Text);
					Assert.Equal("Stop", Ui.Get<StatusBar>(form, "StaAxisState").Text);
					Assert.Equal("SUCCESS", Ui.Get<TextBox>(form, "txbAxLastErrMsg").Text);
					Ui.Click(form, "btnResetCounter");
					Assert.Equal(0, x.CommandCounter);
					Assert.Equal(0, x.FeedbackCounter);

					// A continuous move runs at the default high velocity, which is shown as -5000
					// when moving negative; after Stop the counter must stay unchanged.
					SetParameter(form, "rdoContinueMove");
					Ui.Click(form, "btnGoNegative");
					Ui.Wait(200);
					Ui.Call(form, "PositionTimer_Tick");
					Assert.Equal("STA_AX_CONTI_MOT", Ui.Get<TextBox>(form, "txbAxisState").Text);
					Assert.Equal("-5000", Ui.Get<TextBox>(form, "txbCmdVelocity").Text);
					Ui.Click(form, "btnStop");
					double stopped = x.CommandCounter;
					Assert.True(stopped < -500);
					Ui.Wait(100);
					Assert.Equal(stopped, x.CommandCounter);

					// Homing brings both counters back to zero within the wait.
					SetParameter(form, "rdoHoming");
					Ui.Click(form, "btnGoPositive");
					Ui.Wait(500);
					Assert.Equal(0, x.CommandCounter);
					Assert.Equal(0, x.FeedbackCounter);

					// btnSVON toggles servo-on: the first click sets bit 14 of the motion IO and
					// the second clears it.
					Ui.Click(form, "btnSVON");
					Assert.Equal(1u << 14, MotionIO(x) & (1u << 14));
					Ui.Click(form, "btnSVON");
					Assert.Equal(0u, MotionIO(x) & (1u << 14));
				}
				finally
				{
					Ui.Run(form.Close);
				}
			});
		}

		[Fact]
		public void AxisDialogsApplyOnOkAndSpeedRangeCapsTheProfile()
		{
			Ui.Do(() =>
			{
				Ui.Install();
				FormLib5240 form = Open();
				CAxisObject x = Axis(form, 0);
				try
				{
					// Ui.Dialog picks the dialog of the given type, runs the setup on it and
					// presses OK; home mode index 1 maps to HomeMode.LmtSwitch.
					Ui.Run(() => Ui.Click(form, "btnHome"), Ui.Dialog<FormHomeSetting>(d =>
					{
						Ui.Get<ComboBox>(d, "cboHomeMode").SelectedIndex = 1;
						Ui.Get<ComboBox>(d, "cboHomeSwitch").SelectedIndex = 1;
					}, "OK"));
					Assert.Equal((uint)HomeMode.LmtSwitch, x.HomeMode);
					Assert.Equal(1, x.m_HomeSwitchMode);

					Ui.Run(() => Ui.Click(form, "btnPulseIOset"), Ui.Dialog<FormPulseIOSetting>(d =>
					{
						Ui.SetText(d, "txbPulsePerUnit", "10");
						// Pulse output mode index 6 maps to PulseOutMode.AB_PHASE.
						Ui.Get<ComboBox>(d, "cboPulseOutMode").SelectedIndex = 6;
					}, "OK"));
					Assert.Equal(10u, x.PulsePerUnit);
					Assert.Equal((uint)PulseOutMode.AB_PHASE, x.PulseOutMode);

					Ui.Run(() => Ui.Click(form, "btnMotionIO"), Ui.Dialog<FormMotionIOSetting>(d =>
					{
						// Enables the positive software limit at 500, so the next positive move
						// stops there with error 80002002 and puts the axis into
						// STA_AX_ERROR_STOP; btnStop clears it back to STA_AX_READY.
						Ui.Get<ComboBox>(d, "cboSwPelEnable").SelectedIndex = 1;
						Ui.SetText(d, "txbSwPelValue", "500");
					}, "OK"));
					SetParameter(form, "rdoPtoPMove");
					Assert.Equal(new[] { "Error Code[80002002]:SLmtPExceeded" }, Ui.Run(() => Ui.Click(form, "btnGoPositive")));
					Assert.Equal(500, x.CommandCounter);
					Ui.Call(form, "PositionTimer_Tick");
					Assert.Equal("STA_AX_ERROR_STOP", Ui.Get<TextBox>(form, "txbAxisState").Text);
					Assert.Equal("SLmtPExceeded", Ui.Get<TextBox>(form, "txbAxLastErrMsg").Text);
					Ui.Click(form, "btnStop");
					Assert.Equal("STA_AX_READY", x.GetAxisState());

					// Lowering MaxVel to 3000 also pulls VelHigh and its text box down from 5000
					// to 3000.
					Ui.Run(() => Ui.Click(form, "btnSpeedRange"), Ui.Dialog<FormSpeedRange>(d => Ui.SetText(d, "txbMaxVel", "3000"), "OK"));
					Assert.Equal(3000, x.MaxVel);
					Assert.Equal(3000, x.VelHigh);
					Assert.Equal("3000", Ui.Get<TextBox>(form, "txbVelHigh").Text);
				}
				finally
				{
					Ui.Run(form.Close);
				}
			});
		}

		[Fact]
		public void SettingDialogRejectsABadEntryAndCancelKeepsTheOldValues()
		{
			Ui.Do(() =>
			{
				Ui.Install();
				FormLib5240 form = Open();
				CAxisObject x = Axis(form, 0);
				try
				{
					FormSpeedRange dialog = null;
					// The handler returns false for any form other than FormSpeedRange; OK is
					// queued with BeginInvoke so that it runs once the dialog is showing, and
					// Cancel is queued after the error message has been handled.
					var messages = Ui.Run(() => Ui.Click(form, "btnSpeedRange"), f =>
					{
						if (!(f is FormSpeedRange))
							return false;
						dialog = (FormSpeedRange)f;
						Ui.SetText(f, "txbMaxVel", "1e5");
						Ui.SetText(f, "txbMaxAcc", "5");
						f.BeginInvoke(new MethodInvoker(() =>
						{
							Ui.Click(f, "btnOK");
							f.BeginInvoke(new MethodInvoker(() => Ui.Click(f, "btnCancel")));
						}));
						return true;
					});
					Assert.Equal(new[] { "The format of input value is incorrect" }, messages);
					Assert.Equal(DialogResult.Cancel, dialog.DialogResult);
					// Both values keep their defaults, so a rejected OK followed by Cancel applies
					// nothing, including the valid MaxAcc of 5.
					Assert.Equal(80000, x.MaxVel);
					Assert.Equal(1000000, x.MaxAcc);
				}
				finally
				{
					Ui.Run(form.Close);
				}
			});
		}

		[Fact]
		public void GroupTabMovesTheTickedAxes()
		{
			Ui.Do(() =>
			{
				Ui.Install();
				FormLib5240 form = Open();
				// Tab index 1 is the group tab.
				Ui.Get<TabControl>(form, "tabMainControl").SelectedIndex = 1;
				CGroupObject group = Ui.Get<CGroupObject>(form, "CmyGroup");
				try
				{
					Tick(Ui.Get<CheckBox>(form, "cbxXaxis"));
					Tick(Ui.Get<CheckBox>(form, "cbxYaxis"));
					Tick(Ui.Get<CheckBox>(form, "cbxZaxis"));
					// A fourth axis is refused with a message, its box is unchecked again and the
					// group keeps 3 axes.
					Assert.Equal(new[] { "Only three axes can be selected" }, Ui.Run(() => Tick(Ui.Get<CheckBox>(form, "cbxUaxis"))));
					Assert.False(Ui.Get<CheckBox>(form, "cbxUaxis").Checked);
					Assert.Equal(3, group.AxisCount);

					Ui.SetText(form, "tbxLineEnd1", "100");
					Ui.SetText(form, "tbxLineEnd2", "200");
					Ui.SetText(form, "tbxLineEnd3", "300");
					Ui.Get<RadioButton>(form, "rdoGpRelative").Checked = true;
					Ui.Click(form, "btnLine");
					Ui.Click(form, "btnLine");
					// Two relative lines of (100, 200, 300) double to (200, 400, 600), and the
					// unselected U axis stays at 0.
					Assert.Equal(new double[] { 200, 400, 600, 0 }, Enumerable.Range(0, 4).Select(i => Axis(form, i).CommandCounter));

					Ui.SetText(form, "tbxArcCenter1", "0");
					Ui.SetText(form, "tbxArcCenter2", "0");
					Ui.SetText(form, "tbxArcEnd1", "50");
					Ui.SetText(form, "tbxArcEnd2", "-50");
					// A relative arc around (0, 0) ending at (50, -50) moves X by 50 and Y by -50:
					// 200 + 50 = 250 and 400 - 50 = 350.
					Ui.Click(form, "btnARC");
					Assert.Equal(250, Axis(form, 0).CommandCounter);
					Assert.Equal(350, Axis(form, 1).CommandCounter);

					Ui.Get<RadioButton>(form, "RdoGpAbsolute").Checked = true;
					Ui.Click(form, "btnARC");
					Assert.Equal(-50, Axis(form, 1).CommandCounter);
					Ui.Click(form, "btnLine");
					Assert.Equal(new double[] { 100, 200, 300 }, Enumerable.Range(0, 3).Select(i => Axis(form, i).CommandCounter));

					Ui.SetText(form, "txbGpVelHigh", "7000");
					Assert.Empty(Ui.Run(() => Ui.Click(form, "btnSetParaMulti")));
					Assert.Equal(7000, group.GpVelHigh);
					// btnSetParaMulti also stores the absolute/relative radio choice as the
					// group's movement mode.
					Assert.Equal((short)MOVEMENT_MODE.ABSOLUTE, group.m_GpMoveMentMode);
					Ui.SetText(form, "txbGpAcc", "fast");
					Assert.Equal(new[] { "The format of input value is incorrect" }, Ui.Run(() => Ui.Click(form, "btnSetParaMulti")));

					Ui.SetText(form, "tbxLineEnd1", "x");
					Assert.Equal(new[] { "Invalid Line Command" }, Ui.Run(() => Ui.Click(form, "btnLine")));

					Assert.Empty(Ui.Run(() => Ui.Click(form, "btnStopMulti")));
					Ui.Call(form, "PositionTimer_Tick");
					Assert.Equal("STA_Gp_Ready", Ui.Get<TextBox>(form, "txbGroupState").Text);
					Ui.Click(form, "btnResetCntMulti");
					Assert.All(Enumerable.Range(0, 4), i => Assert.Equal(0, Axis(form, i).CommandCounter));
					Ui.Click(form, "btnSVONMulti");
					// The group servo-on sets bit 14 on all four axes, even though U is not in the
					// group.
					Assert.All(Enumerable.Range(0, 4), i => Assert.Equal(1u << 14, MotionIO(Axis(form, i)) & (1u << 14)));
				}
				finally
				{
					Ui.Run(form.Close);
				}
			});
		}

		[Fact]
		public void GroupSpeedRangeAndPathEditorThenPathMove()
		{
			Ui.Do(() =>
			{
				Ui.Install();
				string file = Path.Combine(Ui.NewFolder(), "path.ini");
				FormLib5240 form = Open();
				Ui.Get<TabControl>(form, "tabMainControl").SelectedIndex = 1;
				CGroupObject group = Ui.Get<CGroupObject>(form, "CmyGroup");
				try
				{
					// With Y and U ticked, the group's first coordinate drives axis 1 and its
					// second drives axis 3.
					Tick(Ui.Get<CheckBox>(form, "cbxYaxis"));
					Tick(Ui.Get<CheckBox>(form, "cbxUaxis"));

					Ui.Run(() => Ui.Click(form, "btnGpSpeedRange"), Ui.Dialog<FormGpSpeedRange>(d => Ui.SetText(d, "txbGpMaxVel", "1000"), "OK"));
					Assert.Equal(1000, group.GpMaxVel);
					Assert.Equal(1000, group.GpVelHigh);
					Assert.Equal("1000", Ui.Get<TextBox>(form, "txbGpVelHigh").Text);

					// The editor's actions are queued with BeginInvoke so that they run inside its
					// dialog loop; btnSave is answered with the file path through Ui.FileDialog.
					Ui.Run(() => Ui.Click(form, "btnPathEditor"), f =>
					{
						if (!(f is PathEditorCE))
							return false;
						f.BeginInvoke(new MethodInvoker(() =>
						{
							Ui.SetText(f, "txbEndX", "10");
							Ui.SetText(f, "txbEndY", "20");
							Ui.Click(f, "btnAdd");
							Ui.Get<ComboBox>(f, "cboCmd").SelectedIndex = 3;
							Ui.Get<ComboBox>(f, "cboMode").SelectedIndex = (int)MOVEMENT_MODE.ABSOLUTE;
							Ui.SetText(f, "txbCenterX", "0");
							Ui.SetText(f, "txbEndX", "-5");
							Ui.SetText(f, "txbEndY", "7");
							Ui.Click(f, "btnAdd");
							Assert.Equal(2, Ui.Get<ListBox>(f, "lstSegments").Items.Count);
							Ui.Click(f, "btnSave");
							Ui.Click(f, "btnClose");
						}));
						return true;
					}, Ui.FileDialog(file));
					// The file starts with a 32-bit segment count, 2 after the two Add clicks.
					Assert.Equal(2, BitConverter.ToInt32(File.ReadAllBytes(file), 0));

					// The last segment is absolute, so the path ends with Y at -5 and U at 7.
					Assert.Empty(Ui.Run(() => Ui.Click(form, "btnPathMove"), Ui.FileDialog(file)));
					Assert.Equal(-5, Axis(form, 1).CommandCounter);
					Assert.Equal(7, Axis(form, 3).CommandCounter);
				}
				finally
				{
					Ui.Run(form.Close);
				}
			});
		}

		[Fact]
		public void WriteSettingsThenReadThemBack()
		{
			Ui.Do(() =>
			{
				Ui.Install();
				string file = Path.Combine(Ui.NewFolder(), "AdvMotConf.ini");
				FormLib5240 form = Open();
				CAxisObject y = Axis(form, 1);
				try
				{
					y.PulsePerUnit = 42;
					y.MaxAcc = 1234;
					Assert.Empty(Ui.Run(() => Ui.Click(form, "btnWriteToINI"), Ui.FileDialog(file)));
					// The written file is exactly as long as MOT_DEV_CONFIG, 1392 bytes.
					Assert.Equal(1392, new FileInfo(file).Length);
					y.PulsePerUnit = 1;
					y.MaxAcc = 1;
					Assert.Empty(Ui.Run(() => Ui.Click(form, "btnReadFromINI"), Ui.FileDialog(file)));
					Assert.Equal(42u, y.PulsePerUnit);
					Assert.Equal(1234, y.MaxAcc);

					// A file cut to 400 bytes is refused with "Failed to load setting." and leaves
					// the axis values untouched.
					File.WriteAllBytes(file, File.ReadAllBytes(file).Take(400).ToArray());
					y.PulsePerUnit = 1;
					Assert.Equal(new[] { "Failed to load setting." }, Ui.Run(() => Ui.Click(form, "btnReadFromINI"), Ui.FileDialog(file)));
					Assert.Equal(1u, y.PulsePerUnit);
				}
				finally
				{
					Ui.Run(form.Close);
				}
			});
		}
	}
}
