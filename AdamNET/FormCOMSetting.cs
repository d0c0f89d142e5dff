/*
 * ComSetting holds one COM port's line settings plus a timeout and scan interval in milliseconds,
 * with defaults of 9600 baud, eight data bits, no parity, one stop bit and 500 ms. FormCOMSetting
 * edits one instance in place. The constructor fills a drop-down list per enum with all its values
 * and preselects the current one. Apply validates the two numbers and writes everything back into
 * that same object, so whoever holds it sees the change.
 */
using System;
using System.Windows.Forms;
using Advantech.Common;

namespace AdamNET
{
	/// <summary>
	/// A COM port's line settings, timeout and the scan interval its module forms refresh at.
	/// </summary>
	public class ComSetting
	{
		public int Timeout = 500;
		public int ScanInterval = 500;
		public Baudrate Baudrate = Baudrate.baud_9600;
		public Databits Databits = Databits.eight;
		public Parity Parity = Parity.none;
		public Stopbits Stopbits = Stopbits.bit_1;
	}

	/// <summary>
	/// The panel that edits a COM port's settings; Apply keeps them for the port's next use.
	/// </summary>
	public class FormCOMSetting : System.Windows.Forms.Form
	{
		private ComSetting m_Setting;
		private ComboBox cbxBaudrate, cbxDatabits, cbxParity, cbxStopbits;
		private TextBox txtTimeout, txtScanInterval;
		private Button btnApply;

		public FormCOMSetting(ComSetting setting)
		{
			m_Setting = setting;
			cbxBaudrate = AddChoice("Baudrate", 0, Enum.GetValues(typeof(Baudrate)), setting.Baudrate);
			cbxDatabits = AddChoice("Data bits", 1, Enum.GetValues(typeof(Databits)), setting.Databits);
			cbxParity = AddChoice("Parity", 2, Enum.GetValues(typeof(Parity)), setting.Parity);
			cbxStopbits = AddChoice("Stop bits", 3, Enum.GetValues(typeof(Stopbits)), setting.Stopbits);
			txtTimeout = new TextBox();
			txtScanInterval = new TextBox();
			AddRow("Timeout (ms)", 4, txtTimeout).Text = setting.Timeout.ToString();
			AddRow("Scan interval (ms)", 5, txtScanInterval).Text = setting.ScanInterval.ToString();
			btnApply = new Button();
			btnApply.Text = "Apply";
			btnApply.Location = new System.Drawing.Point(150, 200);
			btnApply.Click += new EventHandler(this.btnApply_Click);
			this.Controls.Add(btnApply);
			this.Text = "COM port settings";
			this.ClientSize = new System.Drawing.Size(320, 240);
		}

		/// <summary>
		/// Rows are 30 pixels apart, each label two pixels below its box; e.g. row 4 puts the label
		/// at y 132 and the box at y 130.
		/// </summary>
		private Control AddRow(string text, int row, Control box)
		{
			Label label = new Label();
			label.Text = text;
			label.Location = new System.Drawing.Point(10, 12 + row * 30);
			label.Width = 130;
			box.Location = new System.Drawing.Point(150, 10 + row * 30);
			box.Width = 140;
			this.Controls.Add(label);
			this.Controls.Add(box);
			return box;
		}

		private ComboBox AddChoice(string text, int row, Array values, object value)
		{
			ComboBox box = new ComboBox();
			// DropDownList allows only the listed enum values, so Apply can cast SelectedItem
			// straight back to the enum.
			box.DropDownStyle = ComboBoxStyle.DropDownList;
			foreach (object v in values)
				box.Items.Add(v);
			box.SelectedItem = value;
			AddRow(text, row, box);
			return box;
		}

		private void btnApply_Click(object sender, EventArgs e)
		{
			int timeout, scanInterval;
			// Nothing is written unless both numbers parse and are above zero, so a rejected Apply
			// leaves every setting, drop-downs included, unchanged; "0" or "abc" are refused.
			if (!int.TryParse(txtTimeout.Text, out timeout) || !int.TryParse(txtScanInterval.Text, out scanInterval) || timeout <= 0 || scanInterval <= 0)
			{
				MessageBox.Show("Timeout and scan interval must be positive numbers!", "Error", MessageBoxButtons.OK, MessageBoxIcon.Information, MessageBoxDefaultButton.Button1);
				return;
			}
			m_Setting.Timeout = timeout;
			m_Setting.ScanInterval = scanInterval;
			m_Setting.Baudrate = (Baudrate)cbxBaudrate.SelectedItem;
			m_Setting.Databits = (Databits)cbxDatabits.SelectedItem;
			m_Setting.Parity = (Parity)cbxParity.SelectedItem;
			m_Setting.Stopbits = (Stopbits)cbxStopbits.SelectedItem;
		}
	}
}
