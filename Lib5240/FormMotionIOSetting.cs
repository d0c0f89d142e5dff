/*
 * Shows one dialog row per motion IO signal of an axis, each seeded from the axis's current value,
 * and writes the rows back when the setting is applied. The constructor builds the rows through
 * the base class's AddChoice and AddNumber and keeps each control. ApplySetting reads those same
 * controls, so a row added to one must be added to the other with the same enum type. The two
 * software limit values are the only free-text entries, and they are checked before anything is
 * written.
 */
using System;
using System.Windows.Forms;
using Advantech.Motion;
using CCommMotion;

namespace Lib5240
{
	/// <summary>
	/// The motion IO signals of an axis: ALM, INP, ORG, EZ, the end limits and the software limits.
	/// </summary>
	public class FormMotionIOSetting : FormSetting
	{
		/// <summary>
		/// Axis whose properties seed the controls and receive the applied values.
		/// </summary>
		private CAxisObject m_Axis;
		private ComboBox cboAlmEnable, cboAlmLogic, cboInpEnable, cboInpLogic, cboOrgLogic, cboEzLogic;
		private ComboBox cboElLogic, cboElReact, cboSwPelEnable, cboSwMelEnable;
		private TextBox txbSwPelValue, txbSwMelValue;

		public FormMotionIOSetting(CAxisObject Axis) : base("Motion IO Setting")
		{
			m_Axis = Axis;
			cboAlmEnable = AddChoice("ALM enable", typeof(AlarmEnable), Axis.AlmEnable);
			cboAlmLogic = AddChoice("ALM logic", typeof(AlarmLogic), Axis.AlmLogic);
			cboInpEnable = AddChoice("INP enable", typeof(InPositionEnable), Axis.InpEnable);
			cboInpLogic = AddChoice("INP logic", typeof(InPositionLogic), Axis.InpLogic);
			cboOrgLogic = AddChoice("ORG logic", typeof(ORGLogic), Axis.OrgLogic);
			cboEzLogic = AddChoice("EZ logic", typeof(EZLogic), Axis.EzLogic);
			cboElLogic = AddChoice("EL logic", typeof(HLmtLogic), Axis.ElLogic);
			cboElReact = AddChoice("EL react", typeof(HLmtReact), Axis.ElReact);
			cboSwPelEnable = AddChoice("SW limit + enable", typeof(SwLmtEnable), Axis.SwPelEnable);
			txbSwPelValue = AddNumber("SW limit + value", Axis.SwPelValue);
			cboSwMelEnable = AddChoice("SW limit - enable", typeof(SwLmtEnable), Axis.SwMelEnable);
			txbSwMelValue = AddNumber("SW limit - value", Axis.SwMelValue);
		}

		protected override bool ApplySetting()
		{
			// Both limit boxes are checked before any assignment, so a bad entry returns false and
			// leaves the axis untouched; true is passed here and in the pulse dialog, where the
			// checked boxes are then converted to integers.
			if (!CheckEntries(true, txbSwPelValue, txbSwMelValue))
				return false;
			m_Axis.AlmEnable = Choice(cboAlmEnable, typeof(AlarmEnable));
			m_Axis.AlmLogic = Choice(cboAlmLogic, typeof(AlarmLogic));
			m_Axis.InpEnable = Choice(cboInpEnable, typeof(InPositionEnable));
			m_Axis.InpLogic = Choice(cboInpLogic, typeof(InPositionLogic));
			m_Axis.OrgLogic = Choice(cboOrgLogic, typeof(ORGLogic));
			m_Axis.EzLogic = Choice(cboEzLogic, typeof(EZLogic));
			m_Axis.ElLogic = Choice(cboElLogic, typeof(HLmtLogic));
			m_Axis.ElReact = Choice(cboElReact, typeof(HLmtReact));
			m_Axis.SwPelValue = Convert.ToInt32(txbSwPelValue.Text);
			m_Axis.SwMelValue = Convert.ToInt32(txbSwMelValue.Text);
			m_Axis.SwPelEnable = Choice(cboSwPelEnable, typeof(SwLmtEnable));
			m_Axis.SwMelEnable = Choice(cboSwMelEnable, typeof(SwLmtEnable));
			return true;
		}
	}
}
