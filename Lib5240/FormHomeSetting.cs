using System;
using System.Windows.Forms;
using Advantech.Motion;
using CCommMotion;

namespace Lib5240
{
	/// <summary>
	/// The homing mode of an axis, and whether jogging in homing mode searches the home switch.
	/// </summary>
	public class FormHomeSetting : FormSetting
	{
		private CAxisObject m_Axis;
		private ComboBox cboHomeMode;
		private ComboBox cboHomeSwitch;

		public FormHomeSetting(CAxisObject Axis) : base("Home Setting")
		{
			m_Axis = Axis;
			cboHomeMode = AddChoice("Home mode", typeof(HomeMode), Axis.HomeMode);
			cboHomeSwitch = AddChoice("Home switch search", new string[] { "Disable", "Enable" }, Axis.m_HomeSwitchMode);
		}

		protected override bool ApplySetting()
		{
			m_Axis.HomeMode = Choice(cboHomeMode, typeof(HomeMode));
			m_Axis.m_HomeSwitchMode = (Int16)cboHomeSwitch.SelectedIndex;
			return true;
		}
	}
}
