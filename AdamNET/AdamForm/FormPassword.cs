/*
 * Two small dialogs: a password prompt whose OK button checks the typed text with the network unit
 * and closes, and a plain message window for a module that has no form here. The caller shows
 * FormPassword and afterwards reads IsCorrectPassword and szPassword.
 */
using System;
using System.Windows.Forms;
using Advantech.Adam;

namespace Advantech.AdamForm
{
	/// <summary>
	/// Asks for a network unit's password; OK checks it with the unit.
	/// </summary>
	public class FormPassword : System.Windows.Forms.Form
	{
		public string szPassword;
		private AdamSocket m_adam;
		/// <summary>
		/// Stays false unless OK was pressed and the unit accepted the text; closing the window any
		/// other way leaves it false.
		/// </summary>
		private bool m_bCorrect;
		private TextBox txtPassword;
		private Button btnOK;

		public FormPassword(ref AdamSocket adam, string password, int width, int height)
		{
			m_adam = adam;
			Label label = new Label();
			label.Text = "Password:";
			label.SetBounds(10, 14, 70, 20);
			txtPassword = new TextBox();
			txtPassword.PasswordChar = '*';
			txtPassword.Text = password;
			txtPassword.SetBounds(80, 10, 150, 20);
			btnOK = new Button();
			btnOK.Text = "OK";
			btnOK.SetBounds(80, 40, 80, 24);
			btnOK.Click += new EventHandler(this.btnOK_Click);
			this.Controls.Add(label);
			this.Controls.Add(txtPassword);
			this.Controls.Add(btnOK);
			// Enter in the box presses OK.
			this.AcceptButton = btnOK;
			this.Text = "Password";
			this.ClientSize = new System.Drawing.Size(250, 80);
			this.StartPosition = FormStartPosition.CenterParent;
		}

		public bool IsCorrectPassword()
		{
			return m_bCorrect;
		}

		private void btnOK_Click(object sender, EventArgs e)
		{
			// szPassword keeps the typed text even when the unit rejects it.
			szPassword = txtPassword.Text;
			m_bCorrect = m_adam.Configuration().IsValidPassword(szPassword);
			this.Close();
		}
	}

	/// <summary>
	/// Shows a message for a module that this program has no form for.
	/// </summary>
	public class FormUnKnownModule : System.Windows.Forms.Form
	{
		public FormUnKnownModule(string message)
		{
			Label label = new Label();
			label.Text = message;
			label.SetBounds(10, 10, 480, 60);
			this.Controls.Add(label);
			this.Text = "Module";
			this.ClientSize = new System.Drawing.Size(500, 80);
		}
	}
}
