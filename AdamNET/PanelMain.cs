using System;
using System.Windows.Forms;

namespace AdamNET
{
	/// <summary>
	/// The right-hand panel of the main window: it shows one form at a time, with scroll bars where
	/// the form is larger than the panel.
	/// </summary>
	public class PanelMain : System.Windows.Forms.Panel
	{
		private Form m_Form;

		public void ScrollBarInitial()
		{
			if (m_Form != null)
			{
				m_Form.Close();
				m_Form = null;
			}
			this.AutoScroll = false;
			this.AutoScrollPosition = new System.Drawing.Point(0, 0);
		}

		public void ScrollBarEnable(Form form)
		{
			m_Form = form;
			form.TopLevel = false;
			form.FormBorderStyle = FormBorderStyle.None;
			form.Location = new System.Drawing.Point(0, 0);
			this.Controls.Add(form);
			this.AutoScrollMinSize = form.Size;
			this.AutoScroll = true;
		}
	}
}
