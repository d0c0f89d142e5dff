/*
 * Builds in code a window that shows one module's channel values and keeps them current. The
 * constructor lays out a title, a two-column list and, for output module types only, a channel
 * box, a value box and a Write button. It then reads once and starts a timer whose every tick
 * calls RefreshValues again. RefreshValues fetches all values at the stored address and slot and
 * updates the list in place; a write parses both boxes, sends one value and rereads. The
 * subclasses differ only in how their serial or network arguments map onto the base constructor.
 */
using System;
using System.Windows.Forms;
using Advantech.Adam;

namespace Advantech.AdamForm
{
	/// <summary>
	/// What every module form does: lists the module's channels with their values, read through
	/// the connection it was handed and refreshed at the interval given; an output module's
	/// channels can be set; errors go to the main window's status bar.
	/// </summary>
	public class FormAdamModule : System.Windows.Forms.Form
	{
		protected StatusBar m_statusBar;
		protected AdamLink m_adam;
		/// <summary>
		/// m_iAddress is the serial address, or -1 as passed by the network and local-controller
		/// forms; it and m_iSlot go with every read and write.
		/// </summary>
		protected int m_iAddress, m_iSlot;
		protected Adam5000Type m_adamType;
		private ListView listViewChannel;
		private TextBox txtChannel, txtValue;
		private Button btnWrite;
		private Timer timerScan;

		public FormAdamModule(StatusBar statusBar, AdamLink adam, int address, int slot, Adam5000Type adamType, int interval)
		{
			m_statusBar = statusBar;
			m_adam = adam;
			m_iAddress = address;
			m_iSlot = slot;
			m_adamType = adamType;

			listViewChannel = new ListView();
			listViewChannel.View = View.Details;
			listViewChannel.Columns.Add("Channel", 100, HorizontalAlignment.Left);
			listViewChannel.Columns.Add("Value", 120, HorizontalAlignment.Left);
			listViewChannel.SetBounds(10, 30, 260, 260);
			Label label = new Label();
			// The title comes from the type name and slot, e.g. Adam5024 in slot 3 gives
			// "ADAM-5024 (S3)"; it also becomes the window caption and the name used in status
			// messages.
			label.Text = adamType.ToString().Replace("Adam", "ADAM-") + " (S" + slot + ")";
			label.SetBounds(10, 8, 260, 20);
			this.Controls.Add(label);
			this.Controls.Add(listViewChannel);

			// The write controls exist only for output types, so txtChannel, txtValue and btnWrite
			// stay null on input modules and btnWrite_Click can only run on output ones.
			if (IsOutput(adamType))
			{
				txtChannel = new TextBox();
				txtChannel.SetBounds(10, 300, 60, 20);
				txtValue = new TextBox();
				txtValue.SetBounds(80, 300, 80, 20);
				btnWrite = new Button();
				btnWrite.Text = "Write";
				btnWrite.SetBounds(170, 298, 80, 24);
				btnWrite.Click += new EventHandler(this.btnWrite_Click);
				this.Controls.Add(txtChannel);
				this.Controls.Add(txtValue);
				this.Controls.Add(btnWrite);
			}
			this.ClientSize = new System.Drawing.Size(290, 340);
			this.Text = label.Text;

			timerScan = new Timer();
			// A Windows Forms timer rejects an interval below 1, so interval is in milliseconds
			// and must be positive.
			timerScan.Interval = interval;
			timerScan.Tick += new EventHandler(this.timerScan_Tick);
			// The first read happens before the timer starts so the list is filled at once; a
			// failed read only sets the status text and polling still begins.
			RefreshValues();
			timerScan.Start();
		}

		/// <summary>
		/// Only the types listed here get a Write row; every other value, including one outside the
		/// enum's names, counts as input.
		/// </summary>
		private static bool IsOutput(Adam5000Type adamType)
		{
			switch (adamType)
			{
				case Adam5000Type.Adam5024:
				case Adam5000Type.Adam5050:
				case Adam5000Type.Adam5055:
				case Adam5000Type.Adam5056:
				case Adam5000Type.Adam5060:
				case Adam5000Type.Adam5068:
				case Adam5000Type.Adam5069:
				case Adam5000Type.Adam5081:
					return true;
			}
			return false;
		}

		private void RefreshValues()
		{
			float[] values;
			// On a failed read the list keeps its last values and only the main window's status
			// bar reports it.
			if (!m_adam.GetChannelValues(m_iAddress, m_iSlot, out values))
			{
				m_statusBar.Text = "Failed to read the values of " + this.Text + "!";
				return;
			}
			listViewChannel.BeginUpdate();
			for (int ch = 0; ch < values.Length; ch++)
			{
				// Rows are created on demand: when the channel index equals the row count a "Ch-n"
				// row is appended, so row n always holds channel n; if a later read returns fewer
				// values, the extra rows keep their last text.
				if (ch == listViewChannel.Items.Count)
					listViewChannel.Items.Add(new ListViewItem(new string[] { "Ch-" + ch, "" }));
				listViewChannel.Items[ch].SubItems[1].Text = values[ch].ToString();
			}
			listViewChannel.EndUpdate();
		}

		private void timerScan_Tick(object sender, EventArgs e)
		{
			RefreshValues();
		}

		private void btnWrite_Click(object sender, EventArgs e)
		{
			int ch;
			float value;
			// Because of short-circuit order, a channel or value that does not parse skips the
			// send, and all three failures give one message; e.g. "2" and "4.5" send 4.5 to
			// channel 2 of this address and slot.
			if (!int.TryParse(txtChannel.Text, out ch) || !float.TryParse(txtValue.Text, out value)
				|| !m_adam.SetChannelValue(m_iAddress, m_iSlot, ch, value))
			{
				m_statusBar.Text = "Failed to write channel " + txtChannel.Text + " of " + this.Text + "!";
				return;
			}
			// Reread at once so the written value shows without waiting for the next tick.
			RefreshValues();
		}

		protected override void OnClosed(EventArgs e)
		{
			// The timer is stopped on close so no tick reads through the connection after the
			// window is gone.
			timerScan.Stop();
			base.OnClosed(e);
		}
	}

	public class FormAdam5013_17_18 : FormAdamModule
	{
		/// <summary>
		/// Serial form: the address and interval pass straight through; bFlag, width and height
		/// take no part.
		/// </summary>
		public FormAdam5013_17_18(ref StatusBar statusBar, ref AdamCom adam, int address, int slot, Adam5000Type adamType, int interval, bool bFlag, int width, int height)
			: base(statusBar, adam, address, slot, adamType, interval) { }
		/// <summary>
		/// Network form: only adamModbus is used, with address -1, and timeout[0] becomes the
		/// refresh interval in milliseconds.
		/// </summary>
		public FormAdam5013_17_18(ref StatusBar statusBar, ref AdamSocket adamUDP, ref AdamSocket adamModbus, int slot, Adam5000Type adamType, int[] timeout, int width, int height)
			: base(statusBar, adamModbus, -1, slot, adamType, timeout[0]) { }
	}

	/// <summary>
	/// The remaining forms map their arguments exactly as FormAdam5013_17_18 does.
	/// </summary>
	public class FormAdam5017H_17UH_18P : FormAdamModule
	{
		public FormAdam5017H_17UH_18P(ref StatusBar statusBar, ref AdamCom adam, int address, int slot, Adam5000Type adamType, int interval, bool bFlag, int width, int height)
			: base(statusBar, adam, address, slot, adamType, interval) { }
		public FormAdam5017H_17UH_18P(ref StatusBar statusBar, ref AdamSocket adamUDP, ref AdamSocket adamModbus, int slot, Adam5000Type adamType, int[] timeout, int width, int height)
			: base(statusBar, adamModbus, -1, slot, adamType, timeout[0]) { }
	}

	public class FormAdam5024 : FormAdamModule
	{
		public FormAdam5024(ref StatusBar statusBar, ref AdamCom adam, int address, int slot, Adam5000Type adamType, int interval, bool bFlag, int width, int height)
			: base(statusBar, adam, address, slot, adamType, interval) { }
		public FormAdam5024(ref StatusBar statusBar, ref AdamSocket adamUDP, ref AdamSocket adamModbus, int slot, Adam5000Type adamType, int[] timeout, int width, int height)
			: base(statusBar, adamModbus, -1, slot, adamType, timeout[0]) { }
	}

	public class FormAdam50XXDIO : FormAdamModule
	{
		public FormAdam50XXDIO(ref StatusBar statusBar, ref AdamCom adam, int address, int slot, Adam5000Type adamType, int interval, bool bFlag, int width, int height)
			: base(statusBar, adam, address, slot, adamType, interval) { }
		public FormAdam50XXDIO(ref StatusBar statusBar, ref AdamSocket adamUDP, ref AdamSocket adamModbus, int slot, Adam5000Type adamType, int[] timeout, int width, int height)
			: base(statusBar, adamModbus, -1, slot, adamType, timeout[0]) { }
	}

	public class FormAdam5080 : FormAdamModule
	{
		public FormAdam5080(ref StatusBar statusBar, ref AdamCom adam, int address, int slot, Adam5000Type adamType, int interval, bool bFlag, int width, int height)
			: base(statusBar, adam, address, slot, adamType, interval) { }
		public FormAdam5080(ref StatusBar statusBar, ref AdamSocket adamUDP, ref AdamSocket adamModbus, int slot, Adam5000Type adamType, int[] timeout, int width, int height)
			: base(statusBar, adamModbus, -1, slot, adamType, timeout[0]) { }
	}

	public class FormAdam5081 : FormAdamModule
	{
		public FormAdam5081(ref StatusBar statusBar, ref AdamCom adam, int address, int slot, Adam5000Type adamType, int interval, bool bFlag, int width, int height)
			: base(statusBar, adam, address, slot, adamType, interval) { }
		public FormAdam5081(ref StatusBar statusBar, ref AdamSocket adamUDP, ref AdamSocket adamModbus, int slot, Adam5000Type adamType, int[] timeout, int width, int height)
			: base(statusBar, adamModbus, -1, slot, adamType, timeout[0]) { }
	}

	public class FormAdam5000AI : FormAdamModule
	{
		public FormAdam5000AI(ref StatusBar statusBar, ref AdamCom adam, int address, int slot, Adam5000Type adamType, int interval, bool bFlag, int width, int height)
			: base(statusBar, adam, address, slot, adamType, interval) { }
		public FormAdam5000AI(ref StatusBar statusBar, ref AdamSocket adamUDP, ref AdamSocket adamModbus, int slot, Adam5000Type adamType, int[] timeout, int width, int height)
			: base(statusBar, adamModbus, -1, slot, adamType, timeout[0]) { }
	}
}
