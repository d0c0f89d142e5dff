/*
 * Dialog for the group's velocity, acceleration and deceleration maxima. Its fields start from the
 * current values.
 */
using System;
using System.Windows.Forms;
using CCommMotion;

namespace Lib5240
{
	/// <summary>
	/// The highest velocity, acceleration and deceleration of the group.
	/// </summary>
	public class FormGpSpeedRange : FormSetting
	{
		private CGroupObject m_Group;
		private TextBox txbGpMaxVel, txbGpMaxAcc, txbGpMaxDec;

		public FormGpSpeedRange(CGroupObject Group) : base("Group Speed Range")
		{
			m_Group = Group;
			txbGpMaxVel = AddNumber("Max velocity", Group.GpMaxVel);
			txbGpMaxAcc = AddNumber("Max acceleration", Group.GpMaxAcc);
			txbGpMaxDec = AddNumber("Max deceleration", Group.GpMaxDec);
		}

		protected override bool ApplySetting()
		{
			// If CheckEntries fails, nothing is written and false is returned. Otherwise each
			// value goes through a CGroupObject setter, which caches it and sends it when a group
			// exists.
			if (!CheckEntries(false, txbGpMaxVel, txbGpMaxAcc, txbGpMaxDec))
				return false;
			m_Group.GpMaxVel = Convert.ToDouble(txbGpMaxVel.Text);
			m_Group.GpMaxAcc = Convert.ToDouble(txbGpMaxAcc.Text);
			m_Group.GpMaxDec = Convert.ToDouble(txbGpMaxDec.Text);
			return true;
		}
	}
}
