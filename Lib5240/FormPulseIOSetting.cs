/*
 * Lets the user edit an axis's pulse input mode, pulse output mode and pulses per unit. Each
 * control is seeded from the axis, and all three values are written back only after the count box
 * passes CheckEntries.
 */
using System;
using System.Windows.Forms;
using Advantech.Motion;
using CCommMotion;

namespace Lib5240
{
	/// <summary>
	/// The pulse input and output modes of an axis and its pulses per unit.
	/// </summary>
	public class FormPulseIOSetting : FormSetting
	{
		private CAxisObject m_Axis;
		private ComboBox cboPulseInMode, cboPulseOutMode;
		private TextBox txbPulsePerUnit;

		public FormPulseIOSetting(CAxisObject Axis) : base("Pulse IO Setting")
		{
			m_Axis = Axis;
			cboPulseInMode = AddChoice("Pulse input mode", typeof(PulseInMode), Axis.PulseInMode);
			cboPulseOutMode = AddChoice("Pulse output mode", typeof(PulseOutMode), Axis.PulseOutMode);
			txbPulsePerUnit = AddNumber("Pulses per unit", Axis.PulsePerUnit);
		}

		protected override bool ApplySetting()
		{
			if (!CheckEntries(true, txbPulsePerUnit))
				return false;
			m_Axis.PulseInMode = Choice(cboPulseInMode, typeof(PulseInMode));
			m_Axis.PulseOutMode = Choice(cboPulseOutMode, typeof(PulseOutMode));
			// Stored as unsigned, unlike the signed software limits of the motion IO dialog.
			m_Axis.PulsePerUnit = Convert.ToUInt32(txbPulsePerUnit.Text);
			return true;
		}
	}
}
