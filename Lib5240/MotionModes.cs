using System;

namespace Lib5240
{
	/// <summary>
	/// The axis move mode kept in CAxisObject.m_moveMode, in the order UpdateFormInfo reads it.
	/// </summary>
	public enum HOME_MOVE_MODE
	{
		P2P_MOVE = 0,
		CONTINUE_MOVE = 1,
		HOME_MOVE = 2
	}

	/// <summary>
	/// The group move mode kept in CGroupObject.m_GpMoveMentMode.
	/// </summary>
	public enum MOVEMENT_MODE
	{
		RELATIVE = 0,
		ABSOLUTE = 1
	}

	/// <summary>
	/// Bit numbers of the motion IO status word.
	/// </summary>
	public enum MP_IO_STATUS
	{
		MIO_ALL_SVON = 14
	}
}
