using System;
using System.Drawing;
using System.Windows.Forms;

namespace Lib5240
{
	/// <summary>
	/// Base of the setting dialogs: a column of labelled entries with OK and Cancel. OK checks the
	/// numeric entries, then applies them through ApplySetting; Cancel leaves everything as it was.
	/// </summary>
	public class FormSetting : Form
	{
		private int m_Top = 12;
		private Button btnOK;
		private Button btnCancel;

		public FormSetting(string Title)
		{
			this.Text = Title;
			this.FormBorderStyle = FormBorderStyle.FixedDialog;
			this.MaximizeBox = false;
			this.MinimizeBox = false;
			this.StartPosition = FormStartPosition.CenterParent;
			this.ClientSize = new Size(330, 60);

			btnOK = new Button();
			btnOK.Text = "OK";
			btnOK.Click += new EventHandler(this.btnOK_Click);
			btnCancel = new Button();
			btnCancel.Text = "Cancel";
			btnCancel.DialogResult = DialogResult.Cancel;
			this.Controls.Add(btnOK);
			this.Controls.Add(btnCancel);
			this.AcceptButton = btnOK;
			this.CancelButton = btnCancel;
		}

		private void AddRow(string Caption, Control Entry)
		{
			Label label = new Label();
			label.Text = Caption;
			label.Location = new Point(12, m_Top + 3);
			label.Size = new Size(160, 20);
			Entry.Location = new Point(176, m_Top);
			Entry.Size = new Size(140, 20);
			this.Controls.Add(label);
			this.Controls.Add(Entry);
			m_Top += 28;
			btnOK.Location = new Point(160, m_Top + 8);
			btnCancel.Location = new Point(242, m_Top + 8);
			this.ClientSize = new Size(330, m_Top + 44);
		}

		/// <summary>
		/// A list of names, with the entry at Index selected.
		/// </summary>
		protected ComboBox AddChoice(string Caption, string[] Items, int Index)
		{
			ComboBox entry = new ComboBox();
			entry.DropDownStyle = ComboBoxStyle.DropDownList;
			entry.Items.AddRange(Items);
			AddRow(Caption, entry);
			entry.SelectedIndex = (Index >= 0 && Index < Items.Length) ? Index : 0;
			return entry;
		}

		/// <summary>
		/// The names of an enum, with the member of the given value selected.
		/// </summary>
		protected ComboBox AddChoice(string Caption, Type EnumType, uint Value)
		{
			return AddChoice(Caption, Enum.GetNames(EnumType), Array.IndexOf(Enum.GetValues(EnumType), Enum.ToObject(EnumType, Value)));
		}

		protected static uint Choice(ComboBox Entry, Type EnumType)
		{
			return Convert.ToUInt32(Enum.GetValues(EnumType).GetValue(Entry.SelectedIndex));
		}

		protected TextBox AddNumber(string Caption, object Value)
		{
			TextBox entry = new TextBox();
			entry.Text = Convert.ToString(Value);
			AddRow(Caption, entry);
			return entry;
		}

		/// <summary>
		/// Checks the entries with NumericFunction (whole numbers only where Integer is set). A bad
		/// entry gets a message and is selected.
		/// </summary>
		protected static bool CheckEntries(bool Integer, params TextBox[] Entries)
		{
			foreach (TextBox entry in Entries)
			{
				if (Integer ? !NumericFunction.IsInteger(entry.Text) : !NumericFunction.IsNumeric(entry.Text))
				{
					MessageBox.Show("The format of input value is incorrect", "ADAM5240", MessageBoxButtons.OK, MessageBoxIcon.Asterisk, MessageBoxDefaultButton.Button1);
					entry.Focus();
					entry.SelectAll();
					return false;
				}
			}
			return true;
		}

		protected virtual bool ApplySetting()
		{
			return true;
		}

		private void btnOK_Click(object sender, System.EventArgs e)
		{
			if (ApplySetting() == false)
				return;
			this.DialogResult = DialogResult.OK;
			this.Close();
		}
	}
}
