/*
 * Holds up to 599 segments in a PathStruct byte image made of an 8-byte header followed by 56-byte
 * records, with m_Count saying how many are in use. Add fills record m_Count and Delete shifts the
 * later records down. Save zeros the record after the last and writes the count with the file, and
 * Load checks a file in a fresh struct before replacing the current one. ShowSegments rebuilds the
 * list after every change, so list index i is always segment i.
 */
using System;
using System.Drawing;
using System.Windows.Forms;

namespace Lib5240
{
	/// <summary>
	/// Edits the segments of a group path and saves or loads them as a PathStruct file, the file
	/// that Path Move runs. A command's position in cboCmd is its code in the file (0 ends the
	/// path); Mode is MOVEMENT_MODE. A line ends at End X, Y, Z; an arc turns about Center X, Y to
	/// End X, Y.
	/// </summary>
	public class PathEditorCE : Form
	{
		/// <summary>
		/// Add refuses a segment once 599 are held, so the zeroed record that save writes after the
		/// last is at most index 599.
		/// </summary>
		private const int MaxSegments = 599;
		private PathStruct m_Path = new PathStruct();
		private int m_Count;

		private ListBox lstSegments;
		private ComboBox cboCmd;
		private ComboBox cboMode;
		private TextBox txbFH, txbFL, txbCenterX, txbCenterY, txbEndX, txbEndY, txbEndZ;
		private Button btnAdd, btnDelete, btnSave, btnLoad, btnClose;
		private SaveFileDialog SavePathDialog;
		private OpenFileDialog LoadPathDialog;

		public PathEditorCE()
		{
			InitializeComponent();
		}

		/// <summary>
		/// Places a 60-wide label at x, 3 pixels below y, and its 60-wide box 62 pixels to the
		/// right at y.
		/// </summary>
		private TextBox AddEntry(string Caption, int x, int y, string Value)
		{
			Label label = new Label();
			label.Text = Caption;
			label.Location = new Point(x, y + 3);
			label.Size = new Size(60, 20);
			TextBox entry = new TextBox();
			entry.Text = Value;
			entry.Location = new Point(x + 62, y);
			entry.Size = new Size(60, 20);
			this.Controls.Add(label);
			this.Controls.Add(entry);
			return entry;
		}

		private Button AddButton(string Caption, int x, EventHandler Handler)
		{
			Button button = new Button();
			button.Text = Caption;
			button.Location = new Point(x, 296);
			button.Size = new Size(76, 24);
			button.Click += Handler;
			this.Controls.Add(button);
			return button;
		}

		private void InitializeComponent()
		{
			this.Text = "Path Editor";
			this.FormBorderStyle = FormBorderStyle.FixedDialog;
			this.MaximizeBox = false;
			this.MinimizeBox = false;
			this.ClientSize = new Size(420, 330);

			lstSegments = new ListBox();
			lstSegments.Location = new Point(8, 8);
			lstSegments.Size = new Size(404, 160);
			this.Controls.Add(lstSegments);

			cboCmd = new ComboBox();
			cboCmd.DropDownStyle = ComboBoxStyle.DropDownList;
			cboCmd.Items.AddRange(new object[] { "End", "Line", "Arc CW", "Arc CCW" });
			cboCmd.SelectedIndex = 1;
			cboCmd.Location = new Point(8, 176);
			cboCmd.Size = new Size(120, 20);
			this.Controls.Add(cboCmd);

			cboMode = new ComboBox();
			cboMode.DropDownStyle = ComboBoxStyle.DropDownList;
			cboMode.Items.AddRange(Enum.GetNames(typeof(MOVEMENT_MODE)));
			cboMode.SelectedIndex = (int)MOVEMENT_MODE.RELATIVE;
			cboMode.Location = new Point(136, 176);
			cboMode.Size = new Size(120, 20);
			this.Controls.Add(cboMode);

			txbFH = AddEntry("FH", 8, 204, "5000");
			txbFL = AddEntry("FL", 144, 204, "100");
			txbCenterX = AddEntry("Center X", 8, 232, "0");
			txbCenterY = AddEntry("Center Y", 144, 232, "0");
			txbEndX = AddEntry("End X", 8, 260, "0");
			txbEndY = AddEntry("End Y", 144, 260, "0");
			txbEndZ = AddEntry("End Z", 280, 260, "0");

			btnAdd = AddButton("Add", 8, new EventHandler(this.btnAdd_Click));
			btnDelete = AddButton("Delete", 90, new EventHandler(this.btnDelete_Click));
			btnSave = AddButton("Save", 172, new EventHandler(this.btnSave_Click));
			btnLoad = AddButton("Load", 254, new EventHandler(this.btnLoad_Click));
			btnClose = AddButton("Close", 336, new EventHandler(this.btnClose_Click));

			SavePathDialog = new SaveFileDialog();
			SavePathDialog.Filter = "Path files(*.ini)|*.ini";
			LoadPathDialog = new OpenFileDialog();
			LoadPathDialog.Filter = "Path files(*.ini)|*.ini";
		}

		private string SegmentText(_PathData Seg)
		{
			// cboCmd's item at the command code names the command, so the defaults give text such
			// as Line RELATIVE FH=5000 FL=100.
			string text = cboCmd.Items[Seg.Cmd] + " " + (MOVEMENT_MODE)Seg.Mode + " FH=" + Seg.FH + " FL=" + Seg.FL;
			// Only the two arc commands, codes 2 and 3, show their center.
			if (Seg.Cmd == 2 || Seg.Cmd == 3)
				text += " C=(" + Seg.ArcCenter(0).CenterValue + "," + Seg.ArcCenter(1).CenterValue + ")";
			return text + " E=(" + Seg.LineArcEnd(0).EndValue + "," + Seg.LineArcEnd(1).EndValue + "," + Seg.LineArcEnd(2).EndValue + ")";
		}

		private void ShowSegments()
		{
			lstSegments.Items.Clear();
			for (int i = 0; i < m_Count; ++i)
				lstSegments.Items.Add(SegmentText(m_Path.PathData(i)));
		}

		private void btnAdd_Click(object sender, System.EventArgs e)
		{
			if (m_Count == MaxSegments)
			{
				MessageBox.Show("The path is full", "ADAM5240", MessageBoxButtons.OK, MessageBoxIcon.Asterisk, MessageBoxDefaultButton.Button1);
				return;
			}
			if (!NumericFunction.IsNumeric(txbFH.Text) || !NumericFunction.IsNumeric(txbFL.Text)
				|| !NumericFunction.IsInteger(txbCenterX.Text) || !NumericFunction.IsInteger(txbCenterY.Text)
				|| !NumericFunction.IsInteger(txbEndX.Text) || !NumericFunction.IsInteger(txbEndY.Text)
				|| !NumericFunction.IsInteger(txbEndZ.Text))
			{
				MessageBox.Show("The format of input value is incorrect", "ADAM5240", MessageBoxButtons.OK, MessageBoxIcon.Asterisk, MessageBoxDefaultButton.Button1);
				return;
			}
			// The new record goes at index m_Count, right after the last listed segment.
			_PathData seg = m_Path.PathData(m_Count);
			// The list index is the file's command code, 0 End through 3 Arc CCW, and cboMode's
			// index is used as the MOVEMENT_MODE value.
			seg.Cmd = (byte)cboCmd.SelectedIndex;
			seg.Mode = (byte)cboMode.SelectedIndex;
			seg.FH = Convert.ToDouble(txbFH.Text);
			seg.FL = Convert.ToDouble(txbFL.Text);
			seg.ArcCenter(0).CenterValue = Convert.ToInt32(txbCenterX.Text);
			seg.ArcCenter(1).CenterValue = Convert.ToInt32(txbCenterY.Text);
			seg.LineArcEnd(0).EndValue = Convert.ToInt32(txbEndX.Text);
			seg.LineArcEnd(1).EndValue = Convert.ToInt32(txbEndY.Text);
			seg.LineArcEnd(2).EndValue = Convert.ToInt32(txbEndZ.Text);
			++m_Count;
			ShowSegments();
		}

		private void btnDelete_Click(object sender, System.EventArgs e)
		{
			int index = lstSegments.SelectedIndex;
			if (index < 0)
				return;
			// The segments after it move up one place.
			Array.Copy(m_Path.Data, 8 + (index + 1) * 56, m_Path.Data, 8 + index * 56, (m_Count - index - 1) * 56);
			// With 3 segments and index 0 deleted, bytes 64 to 175 move to byte 8, the count drops
			// to 2 and the record at byte 120 is zeroed.
			--m_Count;
			Array.Clear(m_Path.Data, 8 + m_Count * 56, 56);
			ShowSegments();
		}

		private void btnSave_Click(object sender, System.EventArgs e)
		{
			if (SavePathDialog.ShowDialog() != DialogResult.OK)
				return;
			// The segment after the last is the end command, saved with the count.
			Array.Clear(m_Path.Data, 8 + m_Count * 56, 56);
			m_Path.count = m_Count;
			if (m_Path.WriteToBinaryFile(SavePathDialog.FileName) == false)
				MessageBox.Show("Failed to save path.", "ADAM5240", MessageBoxButtons.OK, MessageBoxIcon.Asterisk, MessageBoxDefaultButton.Button1);
		}

		private void btnLoad_Click(object sender, System.EventArgs e)
		{
			if (LoadPathDialog.ShowDialog() != DialogResult.OK)
				return;
			PathStruct loaded = new PathStruct();
			long length = new System.IO.FileInfo(LoadPathDialog.FileName).Length;
			// A file must hold the 8-byte header plus count whole records, and the count must lie
			// within 0 to 599; for example, a count of 2 needs at least 120 bytes.
			if (loaded.ReadFromBinaryFile(LoadPathDialog.FileName) == false || length < 8
				|| loaded.count < 0 || loaded.count > MaxSegments || length < 8 + loaded.count * 56)
			{
				MessageBox.Show("Failed to load path.", "ADAM5240", MessageBoxButtons.OK, MessageBoxIcon.Asterisk, MessageBoxDefaultButton.Button1);
				return;
			}
			// Only a file that passed every check replaces the path, so a failed load leaves the
			// current segments untouched.
			m_Path = new PathStruct();
			Array.Copy(loaded.Data, m_Path.Data, loaded.Data.Length);
			m_Count = loaded.count;
			ShowSegments();
		}

		private void btnClose_Click(object sender, System.EventArgs e)
		{
			this.Close();
		}
	}
}
