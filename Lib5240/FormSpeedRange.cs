/*
 * Edits an axis's maximum velocity, acceleration and deceleration as doubles, seeded from the
 * axis; ApplySetting checks all three boxes first and writes none of them if one fails.
 */
using System;
using System.Windows.Forms;
using CCommMotion;

namespace Lib5240
{
	/// <summary>
	/// The highest velocity, acceleration and deceleration of an axis.
	/// </summary>
	public class FormSpeedRange : FormSetting
	{
		private CAxisObject m_Axis;
		private TextBox txbMaxVel, txbMaxAcc, txbMaxDec;

		public FormSpeedRange(CAxisObject Axis) : base("Speed Range")
		{
			m_Axis = Axis;
			txbMaxVel = AddNumber("Max velocity", Axis.MaxVel);
			txbMaxAcc = AddNumber("Max acceleration", Axis.MaxAcc);
			txbMaxDec = AddNumber("Max deceleration", Axis.MaxDec);
		}

		protected override bool ApplySetting()
		{
			// False here, where the boxes become doubles; the integer dialogs pass true.
			if (!CheckEntries(false, txbMaxVel, txbMaxAcc, txbMaxDec))
				return false;
			m_Axis.MaxVel = Convert.ToDouble(txbMaxVel.Text);
			m_Axis.MaxAcc = Convert.ToDouble(txbMaxAcc.Text);
			m_Axis.MaxDec = Convert.ToDouble(txbMaxDec.Text);
			return true;
		}
	}
}
