using System;
using System.Windows.Forms;
using Advantech.Adam;

namespace AdamNET
{
	/// <summary>
	/// ASCII command window: each command is sent to every unit of the group and each reply, or
	/// its absence, is listed.
	/// </summary>
	public class FormCommander : System.Windows.Forms.Form
	{
		private string[] m_szNames;
		private AdamLink[] m_adams;
		private int[] m_iAddresses;
		private TextBox txtCommand;
		private Button btnSend;
		private ListBox listReply;

		/// <param name="addresses">a unit's address on a COM port, where only a reply carrying it
		/// comes from that unit; -1 for a unit of its own connection</param>
		public FormCommander(string[] names, AdamLink[] adams, int[] addresses)
		{
			m_szNames = names;
			m_adams = adams;
			m_iAddresses = addresses;
			txtCommand = new TextBox();
			txtCommand.SetBounds(10, 10, 300, 20);
			btnSend = new Button();
			btnSend.Text = "Send";
			btnSend.SetBounds(320, 8, 80, 24);
			btnSend.Click += new EventHandler(this.btnSend_Click);
			listReply = new ListBox();
			listReply.SetBounds(10, 40, 390, 250);
			this.Controls.Add(txtCommand);
			this.Controls.Add(btnSend);
			this.Controls.Add(listReply);
			this.AcceptButton = btnSend;
			this.Text = "ASCII Commander";
			this.ClientSize = new System.Drawing.Size(410, 300);
		}

		private void btnSend_Click(object sender, EventArgs e)
		{
			string command = txtCommand.Text.Trim();
			listReply.Items.Add("> " + command);
			for (int i = 0; i < m_adams.Length; i++)
			{
				string reply;
				if (m_adams[i] == null || !m_adams[i].AsciiCommand(command, out reply)
					|| (m_iAddresses[i] >= 0 && reply.Substring(1, 2) != m_iAddresses[i].ToString("X2")))
					reply = "no reply";
				listReply.Items.Add(m_szNames[i] + ": " + reply);
			}
		}
	}

	/// <summary>
	/// Shows the values a network unit streams over its UDP socket, refreshed as they come.
	/// </summary>
	public class FormDataStream : System.Windows.Forms.Form
	{
		private AdamSocket m_adamUDP;
		private ListBox listValue;
		private Timer timerStream;

		public FormDataStream(ref AdamSocket adamUDP, string unit, int interval)
		{
			m_adamUDP = adamUDP;
			listValue = new ListBox();
			listValue.Dock = DockStyle.Fill;
			this.Controls.Add(listValue);
			this.Text = "Data Stream - " + unit;
			this.ClientSize = new System.Drawing.Size(300, 300);
			timerStream = new Timer();
			timerStream.Interval = interval;
			timerStream.Tick += new EventHandler(this.timerStream_Tick);
			timerStream_Tick(null, EventArgs.Empty);
			timerStream.Start();
		}

		private void timerStream_Tick(object sender, EventArgs e)
		{
			string[] names;
			float[] values;
			int line = 0;
			listValue.BeginUpdate();
			if (m_adamUDP.GetModuleNames(-1, out names))
				for (int slot = 0; slot < names.Length; slot++)
					if (names[slot] != null && m_adamUDP.GetChannelValues(-1, slot, out values))
						for (int ch = 0; ch < values.Length; ch++, line++)
						{
							string text = names[slot] + "(S" + slot + ") Ch-" + ch + ": " + values[ch];
							if (line == listValue.Items.Count)
								listValue.Items.Add(text);
							else if ((string)listValue.Items[line] != text)
								listValue.Items[line] = text;
						}
			listValue.EndUpdate();
		}

		protected override void OnClosed(EventArgs e)
		{
			timerStream.Stop();
			m_adamUDP.Disconnect();
			base.OnClosed(e);
		}
	}
}
