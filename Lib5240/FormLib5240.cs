/*
 * Runs a two-tab window that drives one motion device. The first tab moves and configures the
 * selected axis. The second builds an interpolation group from the ticked axes and runs line, arc
 * and path moves. Load opens the device and four axes, creates the group, restores the saved
 * settings and starts a timer that refreshes the counters, IO LEDs and errors of the visible tab.
 * Buttons copy text-box values into the CAxisObject or CGroupObject, which pass them to the
 * driver. Closing stops motion, saves two settings files, then closes the group, the axes and the
 * device.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using Advantech.Motion;
using CCommMotion;
using System.IO;

namespace Lib5240
{
	/// <summary>
	/// The program's only window. Its state is the device, four axes and one group, all created in
	/// FormADAM5240_Load and released in FormLib5240_Closing.
	/// </summary>
	public class FormLib5240 : Form
	{
		#region "Component Controls"
		/// <summary>
		/// Page 0 is single-axis operation and page 1 multi-axis operation. PositionTimer_Tick
		/// refreshes only the page whose index is selected.
		/// </summary>
		private 
			System.Windows.Forms.TabControl tabMainControl;
		private 
			System.Windows.Forms.TabPage tabAxisOpera;
		private 
			System.Windows.Forms.TabPage tabGroupOpera;
		private 
			System.Windows.Forms.Label label1;
		private 
			System.Windows.Forms.Panel palVelocityProfile;
		/// <summary>
		/// Items are X, Y, Z and U in that order, so SelectedIndex is copied into SelectedAxis and
		/// used directly as the CmyAxis index.
		/// </summary>
		private 
			System.Windows.Forms.ComboBox CboSelectedAxis;
		private 
			System.Windows.Forms.Label label2;
		private 
			System.Windows.Forms.Label label3;
		private 
			System.Windows.Forms.Label label4;
		private 
			System.Windows.Forms.Label label5;
		private 
			System.Windows.Forms.Label label6;
		private 
			System.Windows.Forms.Label label7;
		private 
			System.Windows.Forms.Label label8;
		private 
			System.Windows.Forms.Label label11;
		private 
			System.Windows.Forms.Label label12;
		private 
			System.Windows.Forms.Label label13;
		private 
			System.Windows.Forms.Label label14;
		private 
			System.Windows.Forms.Label label15;
		private 
			System.Windows.Forms.Label label16;
		/// <summary>
		/// Point-to-point distance. btnSetPara_Click parses it as a whole number, and the arrow
		/// buttons move by the stored value, negated for the left arrow.
		/// </summary>
		private 
			System.Windows.Forms.TextBox txbDistance;
		private 
			System.Windows.Forms.TextBox txbVelLow;
		private 
			System.Windows.Forms.TextBox txbVelHigh;
		private 
			System.Windows.Forms.TextBox txbJerk;
		private 
			System.Windows.Forms.TextBox txbDec;
		private 
			System.Windows.Forms.TextBox txbAcc;
		private 
			System.Windows.Forms.Button btnSetPara;
		private 
			System.Windows.Forms.Panel panel1;
		private 
			System.Windows.Forms.Label label9;
		private 
			System.Windows.Forms.Panel panel2;
		private 
			System.Windows.Forms.Label label10;
		private 
			System.Windows.Forms.Button btnGoNegative;
		private 
			System.Windows.Forms.Button btnStop;
		private 
			System.Windows.Forms.Button btnGoPositive;
		/// <summary>
		/// Toggles the servo of the selected axis from that axis's cached servo flag.
		/// </summary>
		private 
			System.Windows.Forms.Button btnSVON;
		private 
			System.Windows.Forms.Panel panel3;
		private 
			System.Windows.Forms.Label label17;
		private 
			System.Windows.Forms.TextBox txbFeedback;
		private 
			System.Windows.Forms.TextBox txbCommand;
		private 
			System.Windows.Forms.Label label18;
		/// <summary>
		/// The three mode radio buttons decide what the arrow buttons do at click time: a relative
		/// move, a continuous move or a homing start. rdoContinueMove starts checked.
		/// </summary>
		private 
			System.Windows.Forms.RadioButton rdoHoming;
		private 
			System.Windows.Forms.RadioButton rdoContinueMove;
		/// <summary>
		/// Enabled only at the end of a successful Load and disabled in Closing before any handle
		/// is closed.
		/// </summary>
		private 
			System.Windows.Forms.Timer PositionTimer;
		private 
			System.Windows.Forms.Label label20;
		private 
			System.Windows.Forms.Button btnResetCounter;
		private 
			System.Windows.Forms.Panel panel4;
		private 
			System.Windows.Forms.Label label19;
		private 
			System.Windows.Forms.Button btnHome;
		private 
			System.Windows.Forms.Button btnMotionIO;
		private 
			System.Windows.Forms.Label label21;
		private 
			System.Windows.Forms.Label label23;
		private 
			System.Windows.Forms.Button btnPulseIOset;
		private 
			System.Windows.Forms.Panel panel5;
		private 
			System.Windows.Forms.Label label25;
		private 
			System.Windows.Forms.Label label26;
		private 
			System.Windows.Forms.Label label27;
		private 
			System.Windows.Forms.Label label28;
		private 
			System.Windows.Forms.Label label29;
		private 
			System.Windows.Forms.Label label32;
		private 
			System.Windows.Forms.Label label34;
		private 
			System.Windows.Forms.Label label36;
		private 
			System.Windows.Forms.Label label37;
		private 
			System.Windows.Forms.Label label41;
		private 
			System.Windows.Forms.Label label43;
		private 
			System.Windows.Forms.Label label44;
		private 
			System.Windows.Forms.Panel panel6;
		private 
			System.Windows.Forms.Panel panel7;
		private 
			System.Windows.Forms.Label label45;
		private 
			System.Windows.Forms.Label label46;
		private 
			System.Windows.Forms.Label label47;
		private 
			System.Windows.Forms.Label label48;
		private 
			System.Windows.Forms.Label label49;
		private 
			System.Windows.Forms.Label label51;
		private 
			System.Windows.Forms.Label label52;
		private 
			System.Windows.Forms.Label label53;
		private 
			System.Windows.Forms.Label label54;
		private 
			System.Windows.Forms.Label label55;
		private 
			System.Windows.Forms.Panel panel8;
		private 
			System.Windows.Forms.Panel panel9;
		private 
			System.Windows.Forms.Label label50;
		private 
			System.Windows.Forms.Label label57;
		private 
			System.Windows.Forms.Label label58;
		private 
			System.Windows.Forms.Label label59;
		private 
			System.Windows.Forms.Label label60;
		private 
			System.Windows.Forms.Label label61;
		private 
			System.Windows.Forms.Label label62;
		private 
			System.Windows.Forms.Label label65;
		private 
			System.Windows.Forms.Label label66;
		private 
			System.Windows.Forms.Label label67;
		private 
			System.Windows.Forms.Label label68;
		private 
			System.Windows.Forms.Label label69;
		private 
			System.Windows.Forms.Label label70;
		private 
			System.Windows.Forms.Label label71;
		private 
			System.Windows.Forms.Label label72;
		private 
			System.Windows.Forms.Label label73;
		private 
			System.Windows.Forms.Label label74;
		private 
			System.Windows.Forms.Label label75;
		private 
			System.Windows.Forms.Label label76;
		private 
			System.Windows.Forms.Label label77;
		private 
			System.Windows.Forms.Panel panel10;
		private 
			System.Windows.Forms.Label label79;
		private 
			System.Windows.Forms.Panel panel11;
		private 
			System.Windows.Forms.Label label80;
		private 
			System.Windows.Forms.Label label81;
		private 
			System.Windows.Forms.Label label82;
		private 
			System.Windows.Forms.Label label83;
		/// <summary>
		/// Per-axis counter boxes on page 1, one pair for each axis index 0 to 3.
		/// </summary>
		private 
			System.Windows.Forms.TextBox txbCmdAxis0;
		private 
			System.Windows.Forms.TextBox txbFeedBackAxis0;
		private 
			System.Windows.Forms.TextBox txbCmdAxis1;
		private 
			System.Windows.Forms.TextBox txbFeedBackAxis1;
		private 
			System.Windows.Forms.TextBox txbCmdAxis2;
		private 
			System.Windows.Forms.TextBox txbFeedBackAxis2;
		private 
			System.Windows.Forms.TextBox txbCmdAxis3;
		private 
			System.Windows.Forms.TextBox txbFeedBackAxis3;
		private 
			System.Windows.Forms.Button btnLine;
		private 
			System.Windows.Forms.Button btnStopMulti;
		private 
			System.Windows.Forms.Button btnARC;
		/// <summary>
		/// Ticking an axis box adds that axis to the group and unticking removes it, through the
		/// Click handlers at the end of the class.
		/// </summary>
		private 
			System.Windows.Forms.CheckBox cbxXaxis;
		private 
			System.Windows.Forms.CheckBox cbxYaxis;
		private 
			System.Windows.Forms.CheckBox cbxZaxis;
		private 
			System.Windows.Forms.CheckBox cbxUaxis;
		private 
			System.Windows.Forms.Label label64;
		/// <summary>
		/// The three line-end boxes are reached through the LineEndArray field by index, not by
		/// name.
		/// </summary>
		private 
			System.Windows.Forms.TextBox tbxLineEnd3;
		private 
			System.Windows.Forms.TextBox tbxLineEnd2;
		private 
			System.Windows.Forms.TextBox tbxLineEnd1;
		private 
			System.Windows.Forms.TextBox tbxArcEnd2;
		private 
			System.Windows.Forms.TextBox tbxArcEnd1;
		private 
			System.Windows.Forms.TextBox tbxArcCenter2;
		private 
			System.Windows.Forms.TextBox tbxArcCenter1;
		private 
			System.Windows.Forms.Button btnResetCntMulti;
		private 
			System.Windows.Forms.Button btnSVONMulti;
		/// <summary>
		/// These set ArcDirection when Arc or Set Parameter is clicked. rdoCW starts checked.
		/// </summary>
		private 
			System.Windows.Forms.RadioButton rdoCW;
		private 
			System.Windows.Forms.RadioButton rdoCCW;
		private 
			System.Windows.Forms.Label label84;
		private 
			System.Windows.Forms.Label label85;
		private 
			System.Windows.Forms.Label label86;
		private 
			System.Windows.Forms.Label label87;
		private 
			System.Windows.Forms.Button btnSetParaMulti;
		private 
			System.Windows.Forms.Button btnPathEditor;
		/// <summary>
		/// Shows the MotionStatus text of the selected axis on each tick of page 0.
		/// </summary>
		private 
			System.Windows.Forms.StatusBar StaAxisState;
		private 
			System.Windows.Forms.TextBox txbGroupState;
		private 
			System.Windows.Forms.TextBox txbAxisState;
		/// <summary>
		/// The number in each LED name is the motion IO status bit it shows, and also its LedArray
		/// index.
		/// </summary>
		private 
			System.Windows.Forms.PictureBox pboxLED_1;
		private 
			System.Windows.Forms.PictureBox pboxLED_2;
		private 
			System.Windows.Forms.PictureBox pboxLED_3;
		private 
			System.Windows.Forms.PictureBox pboxLED_4;
		private 
			System.Windows.Forms.PictureBox pboxLED_14;
		private 
			System.Windows.Forms.PictureBox pboxLED_13;
		private 
			System.Windows.Forms.PictureBox pboxLED_9;
		private 
			System.Windows.Forms.PictureBox pboxLED_6;
		private 
			System.Windows.Forms.PictureBox pboxLED_17;
		private 
			System.Windows.Forms.PictureBox pboxLED_16;
		/// <summary>
		/// Holds two images. Index 0 is drawn for a clear status bit and index 1 for a set bit.
		/// </summary>
		private System.Windows.Forms.ImageList imageLEDList;
		private System.Windows.Forms.Label label22;
		/// <summary>
		/// Refreshed on each tick from the selected axis's CmdVelocity.
		/// </summary>
		private System.Windows.Forms.TextBox txbCmdVelocity;
		private System.Windows.Forms.Button btnReadFromINI;
		private System.Windows.Forms.Button btnWriteToINI;
		/// <summary>
		/// Save and load dialogs for the device settings file only. Load gives the save dialog a
		/// default name.
		/// </summary>
		private System.Windows.Forms.SaveFileDialog SaveSettingDialog;
		private System.Windows.Forms.OpenFileDialog LoadSettingDialog;
		private System.Windows.Forms.Button btnPathMove;
		/// <summary>
		/// Picks the path file that CGroupObject.PathMove loads and runs.
		/// </summary>
		private System.Windows.Forms.OpenFileDialog LoadPathDataDialog;
		private System.Windows.Forms.Button btnSpeedRange;
		private System.Windows.Forms.Button btnGpSpeedRange;
		private System.Windows.Forms.TextBox txbGpJerk;
		private System.Windows.Forms.TextBox txbGpDec;
		private System.Windows.Forms.TextBox txbGpAcc;
		private System.Windows.Forms.TextBox txbGpVelHigh;
		private System.Windows.Forms.TextBox txbGpVelLow;
		private System.Windows.Forms.Label label24;
		private System.Windows.Forms.Panel panel12;
		private System.Windows.Forms.Label label30;
		/// <summary>
		/// Last error of the selected axis, as a hex code with its name in the box beside it.
		/// </summary>
		private System.Windows.Forms.TextBox txbAxLastErrCde;
		private System.Windows.Forms.TextBox txbAxLastErrMsg;
		private System.Windows.Forms.Panel panel13;
		private System.Windows.Forms.Label label31;
		private System.Windows.Forms.Label label33;
		private System.Windows.Forms.Label label35;
		private System.Windows.Forms.TextBox txbGpLastErrCde;
		private System.Windows.Forms.TextBox txbGpLastErrMsg;
		private System.Windows.Forms.Label label38;
		/// <summary>
		/// Page 1 error fields show the first axis, by index, whose last error is non-zero.
		/// </summary>
		private System.Windows.Forms.TextBox txbErrAxis;
		private System.Windows.Forms.Panel panel14;
		private System.Windows.Forms.Label label39;
		/// <summary>
		/// Read at the moment Line, Arc or Set Parameter is clicked. rdoGpRelative starts checked.
		/// </summary>
		private System.Windows.Forms.RadioButton rdoGpRelative;
		private System.Windows.Forms.RadioButton RdoGpAbsolute;
		private System.Windows.Forms.Label label40;
		/// <summary>
		/// Filled once in Load from DeviceNumber.
		/// </summary>
		private System.Windows.Forms.Label labDeviceNum;
		private System.Windows.Forms.RadioButton rdoPtoPMove;
		#endregion

		/// <summary>
		/// Opened in Load and closed last in Closing. Its DevAxesCount bounds the settings and
		/// error loops.
		/// </summary>
		CDeviceObject CmyDeviceObject;
		/// <summary>
		/// Copied from BaseClass.m_DeviceNumber in Load.
		/// </summary>
		System.UInt32 DeviceNumber;
		/// <summary>
		/// Index of the axis that every single-axis handler and the page 0 refresh work on. It is
		/// kept equal to CboSelectedAxis.SelectedIndex.
		/// </summary>
		int SelectedAxis;
		/// <summary>
		/// Index = axis number, in the order X, Y, Z, U used by CboSelectedAxis and the checkboxes.
		/// </summary>
		CAxisObject[] CmyAxis = new CAxisObject[4];
		/// <summary>
		/// Stays null until every axis has opened. Closing uses null here to tell that Load stopped
		/// early.
		/// </summary>
		CGroupObject CmyGroup;
		/// <summary>
		/// Indexed by motion IO status bit number, 0 to 17. Only the slots for bits that have an
		/// LED are filled, and the rest stay null.
		/// </summary>
		private object[] LedArray = new Object[18];
		/// <summary>
		/// The three line-end text boxes, where index i feeds CmyGroup.LineEndArray[i].
		/// </summary>
		private object[] LineEndArray = new Object[3];

		/// <summary>
		/// Entry point. It runs the form's message loop until the form closes.
		/// </summary>
		static void Main( ) 
		{
			Application.Run( new FormLib5240() );
		}

		/// <summary>
		/// Only builds the controls. Nothing touches the device until the Load event.
		/// </summary>
		public FormLib5240( )
		{
			//
			// Required for Windows Form Designer support
			//
			InitializeComponent( );
		}

		/// <summary>
		/// Clean up any resources being used.
		/// </summary>
		protected override void Dispose( bool disposing )
		{
			base.Dispose( disposing );
		}

		#region "Windows Form Designer generated code"
		/// <summary>
		/// This method is required for Windows Forms designer support.
		/// Do not change the method contents inside the source code editor. The Forms designer might
		/// not be able to load this method if it was changed manually.
		/// </summary>
		private void InitializeComponent()
		{
			System.Resources.ResourceManager resources = new System.Resources.ResourceManager(typeof(FormLib5240));
			this.tabMainControl = new System.Windows.Forms.TabControl();
			this.tabAxisOpera = new System.Windows.Forms.TabPage();
			this.labDeviceNum = new System.Windows.Forms.Label();
			this.label40 = new System.Windows.Forms.Label();
			this.txbCmdVelocity = new System.Windows.Forms.TextBox();
			this.btnReadFromINI = new System.Windows.Forms.Button();
			this.btnWriteToINI = new System.Windows.Forms.Button();
			this.label22 = new System.Windows.Forms.Label();
			this.StaAxisState = new System.Windows.Forms.StatusBar();
			this.panel5 = new System.Windows.Forms.Panel();
			this.label25 = new System.Windows.Forms.Label();
			this.pboxLED_16 = new System.Windows.Forms.PictureBox();
			this.pboxLED_17 = new System.Windows.Forms.PictureBox();
			this.pboxLED_3 = new System.Windows.Forms.PictureBox();
			this.pboxLED_6 = new System.Windows.Forms.PictureBox();
			this.pboxLED_9 = new System.Windows.Forms.PictureBox();
			this.pboxLED_13 = new System.Windows.Forms.PictureBox();
			this.pboxLED_14 = new System.Windows.Forms.PictureBox();
			this.pboxLED_1 = new System.Windows.Forms.PictureBox();
			this.pboxLED_2 = new System.Windows.Forms.PictureBox();
			this.pboxLED_4 = new System.Windows.Forms.PictureBox();
			this.label43 = new System.Windows.Forms.Label();
			this.label34 = new System.Windows.Forms.Label();
			this.label36 = new System.Windows.Forms.Label();
			this.label37 = new System.Windows.Forms.Label();
			this.label41 = new System.Windows.Forms.Label();
			this.label32 = new System.Windows.Forms.Label();
			this.label28 = new System.Windows.Forms.Label();
			this.label29 = new System.Windows.Forms.Label();
			this.label27 = new System.Windows.Forms.Label();
			this.label26 = new System.Windows.Forms.Label();
			this.txbAxisState = new System.Windows.Forms.TextBox();
			this.panel4 = new System.Windows.Forms.Panel();
			this.btnPulseIOset = new System.Windows.Forms.Button();
			this.btnMotionIO = new System.Windows.Forms.Button();
			this.btnHome = new System.Windows.Forms.Button();
			this.label19 = new System.Windows.Forms.Label();
			this.panel3 = new System.Windows.Forms.Panel();
			this.btnResetCounter = new System.Windows.Forms.Button();
			this.label20 = new System.Windows.Forms.Label();
			this.label17 = new System.Windows.Forms.Label();
			this.txbCommand = new System.Windows.Forms.TextBox();
			this.txbFeedback = new System.Windows.Forms.TextBox();
			this.label18 = new System.Windows.Forms.Label();
			this.panel2 = new System.Windows.Forms.Panel();
			this.btnSVON = new System.Windows.Forms.Button();
			this.btnGoPositive = new System.Windows.Forms.Button();
			this.btnStop = new System.Windows.Forms.Button();
			this.btnGoNegative = new System.Windows.Forms.Button();
			this.label10 = new System.Windows.Forms.Label();
			this.panel1 = new System.Windows.Forms.Panel();
			this.rdoHoming = new System.Windows.Forms.RadioButton();
			this.rdoContinueMove = new System.Windows.Forms.RadioButton();
			this.rdoPtoPMove = new System.Windows.Forms.RadioButton();
			this.label9 = new System.Windows.Forms.Label();
			this.btnSetPara = new System.Windows.Forms.Button();
			this.palVelocityProfile = new System.Windows.Forms.Panel();
			this.label11 = new System.Windows.Forms.Label();
			this.label12 = new System.Windows.Forms.Label();
			this.label13 = new System.Windows.Forms.Label();
			this.label14 = new System.Windows.Forms.Label();
			this.label15 = new System.Windows.Forms.Label();
			this.label16 = new System.Windows.Forms.Label();
			this.txbJerk = new System.Windows.Forms.TextBox();
			this.txbDec = new System.Windows.Forms.TextBox();
			this.txbAcc = new System.Windows.Forms.TextBox();
			this.txbVelHigh = new System.Windows.Forms.TextBox();
			this.txbVelLow = new System.Windows.Forms.TextBox();
			this.txbDistance = new System.Windows.Forms.TextBox();
			this.label6 = new System.Windows.Forms.Label();
			this.label7 = new System.Windows.Forms.Label();
			this.label8 = new System.Windows.Forms.Label();
			this.label5 = new System.Windows.Forms.Label();
			this.label4 = new System.Windows.Forms.Label();
			this.label3 = new System.Windows.Forms.Label();
			this.label2 = new System.Windows.Forms.Label();
			this.btnSpeedRange = new System.Windows.Forms.Button();
			this.CboSelectedAxis = new System.Windows.Forms.ComboBox();
			this.label1 = new System.Windows.Forms.Label();
			this.label21 = new System.Windows.Forms.Label();
			this.panel12 = new System.Windows.Forms.Panel();
			this.txbAxLastErrCde = new System.Windows.Forms.TextBox();
			this.label23 = new System.Windows.Forms.Label();
			this.txbAxLastErrMsg = new System.Windows.Forms.TextBox();
			this.label24 = new System.Windows.Forms.Label();
			this.label30 = new System.Windows.Forms.Label();
			this.tabGroupOpera = new System.Windows.Forms.TabPage();
			this.panel14 = new System.Windows.Forms.Panel();
			this.label39 = new System.Windows.Forms.Label();
			this.rdoGpRelative = new System.Windows.Forms.RadioButton();
			this.RdoGpAbsolute = new System.Windows.Forms.RadioButton();
			this.panel13 = new System.Windows.Forms.Panel();
			this.txbErrAxis = new System.Windows.Forms.TextBox();
			this.label38 = new System.Windows.Forms.Label();
			this.txbGpLastErrCde = new System.Windows.Forms.TextBox();
			this.label31 = new System.Windows.Forms.Label();
			this.txbGpLastErrMsg = new System.Windows.Forms.TextBox();
			this.label33 = new System.Windows.Forms.Label();
			this.label35 = new System.Windows.Forms.Label();
			this.btnPathMove = new System.Windows.Forms.Button();
			this.btnPathEditor = new System.Windows.Forms.Button();
			this.panel11 = new System.Windows.Forms.Panel();
			this.btnSVONMulti = new System.Windows.Forms.Button();
			this.btnARC = new System.Windows.Forms.Button();
			this.btnStopMulti = new System.Windows.Forms.Button();
			this.btnLine = new System.Windows.Forms.Button();
			this.label80 = new System.Windows.Forms.Label();
			this.panel10 = new System.Windows.Forms.Panel();
			this.rdoCCW = new System.Windows.Forms.RadioButton();
			this.rdoCW = new System.Windows.Forms.RadioButton();
			this.label79 = new System.Windows.Forms.Label();
			this.panel6 = new System.Windows.Forms.Panel();
			this.btnGpSpeedRange = new System.Windows.Forms.Button();
			this.label50 = new System.Windows.Forms.Label();
			this.label45 = new System.Windows.Forms.Label();
			this.label46 = new System.Windows.Forms.Label();
			this.label47 = new System.Windows.Forms.Label();
			this.label48 = new System.Windows.Forms.Label();
			this.label49 = new System.Windows.Forms.Label();
			this.txbGpJerk = new System.Windows.Forms.TextBox();
			this.txbGpDec = new System.Windows.Forms.TextBox();
			this.txbGpAcc = new System.Windows.Forms.TextBox();
			this.txbGpVelHigh = new System.Windows.Forms.TextBox();
			this.txbGpVelLow = new System.Windows.Forms.TextBox();
			this.label51 = new System.Windows.Forms.Label();
			this.label52 = new System.Windows.Forms.Label();
			this.label53 = new System.Windows.Forms.Label();
			this.label54 = new System.Windows.Forms.Label();
			this.label55 = new System.Windows.Forms.Label();
			this.label44 = new System.Windows.Forms.Label();
			this.panel8 = new System.Windows.Forms.Panel();
			this.label68 = new System.Windows.Forms.Label();
			this.tbxLineEnd3 = new System.Windows.Forms.TextBox();
			this.tbxLineEnd2 = new System.Windows.Forms.TextBox();
			this.tbxLineEnd1 = new System.Windows.Forms.TextBox();
			this.label60 = new System.Windows.Forms.Label();
			this.label61 = new System.Windows.Forms.Label();
			this.label62 = new System.Windows.Forms.Label();
			this.label65 = new System.Windows.Forms.Label();
			this.label66 = new System.Windows.Forms.Label();
			this.label67 = new System.Windows.Forms.Label();
			this.label57 = new System.Windows.Forms.Label();
			this.label58 = new System.Windows.Forms.Label();
			this.label59 = new System.Windows.Forms.Label();
			this.panel9 = new System.Windows.Forms.Panel();
			this.tbxArcEnd2 = new System.Windows.Forms.TextBox();
			this.tbxArcEnd1 = new System.Windows.Forms.TextBox();
			this.tbxArcCenter2 = new System.Windows.Forms.TextBox();
			this.tbxArcCenter1 = new System.Windows.Forms.TextBox();
			this.label69 = new System.Windows.Forms.Label();
			this.label72 = new System.Windows.Forms.Label();
			this.label70 = new System.Windows.Forms.Label();
			this.label71 = new System.Windows.Forms.Label();
			this.label73 = new System.Windows.Forms.Label();
			this.label74 = new System.Windows.Forms.Label();
			this.label75 = new System.Windows.Forms.Label();
			this.label76 = new System.Windows.Forms.Label();
			this.label77 = new System.Windows.Forms.Label();
			this.btnSetParaMulti = new System.Windows.Forms.Button();
			this.txbGroupState = new System.Windows.Forms.TextBox();
			this.label64 = new System.Windows.Forms.Label();
			this.panel7 = new System.Windows.Forms.Panel();
			this.btnResetCntMulti = new System.Windows.Forms.Button();
			this.txbCmdAxis3 = new System.Windows.Forms.TextBox();
			this.txbFeedBackAxis3 = new System.Windows.Forms.TextBox();
			this.txbCmdAxis2 = new System.Windows.Forms.TextBox();
			this.txbFeedBackAxis2 = new System.Windows.Forms.TextBox();
			this.txbCmdAxis1 = new System.Windows.Forms.TextBox();
			this.txbFeedBackAxis1 = new System.Windows.Forms.TextBox();
			this.txbCmdAxis0 = new System.Windows.Forms.TextBox();
			this.txbFeedBackAxis0 = new System.Windows.Forms.TextBox();
			this.label82 = new System.Windows.Forms.Label();
			this.label81 = new System.Windows.Forms.Label();
			this.label83 = new System.Windows.Forms.Label();
			this.label86 = new System.Windows.Forms.Label();
			this.label87 = new System.Windows.Forms.Label();
			this.label85 = new System.Windows.Forms.Label();
			this.label84 = new System.Windows.Forms.Label();
			this.cbxZaxis = new System.Windows.Forms.CheckBox();
			this.cbxYaxis = new System.Windows.Forms.CheckBox();
			this.cbxXaxis = new System.Windows.Forms.CheckBox();
			this.cbxUaxis = new System.Windows.Forms.CheckBox();
			this.PositionTimer = new System.Windows.Forms.Timer();
			this.imageLEDList = new System.Windows.Forms.ImageList();
			this.SaveSettingDialog = new System.Windows.Forms.SaveFileDialog();
			this.LoadSettingDialog = new System.Windows.Forms.OpenFileDialog();
			this.LoadPathDataDialog = new System.Windows.Forms.OpenFileDialog();
			// 
			// tabMainControl
			// 
			this.tabMainControl.Controls.Add(this.tabAxisOpera);
			this.tabMainControl.Controls.Add(this.tabGroupOpera);
			this.tabMainControl.SelectedIndex = 0;
			this.tabMainControl.Size = new System.Drawing.Size(632, 496);
			// 
			// tabAxisOpera
			// 
			this.tabAxisOpera.Controls.Add(this.labDeviceNum);
			this.tabAxisOpera.Controls.Add(this.label40);
			this.tabAxisOpera.Controls.Add(this.txbCmdVelocity);
			this.tabAxisOpera.Controls.Add(this.btnReadFromINI);
			this.tabAxisOpera.Controls.Add(this.btnWriteToINI);
			this.tabAxisOpera.Controls.Add(this.label22);
			this.tabAxisOpera.Controls.Add(this.StaAxisState);
			this.tabAxisOpera.Controls.Add(this.panel5);
			this.tabAxisOpera.Controls.Add(this.txbAxisState);
			this.tabAxisOpera.Controls.Add(this.panel4);
			this.tabAxisOpera.Controls.Add(this.panel3);
			this.tabAxisOpera.Controls.Add(this.panel2);
			this.tabAxisOpera.Controls.Add(this.panel1);
			this.tabAxisOpera.Controls.Add(this.btnSetPara);
			this.tabAxisOpera.Controls.Add(this.palVelocityProfile);
			this.tabAxisOpera.Controls.Add(this.CboSelectedAxis);
			this.tabAxisOpera.Controls.Add(this.label1);
			this.tabAxisOpera.Controls.Add(this.label21);
			this.tabAxisOpera.Controls.Add(this.panel12);
			this.tabAxisOpera.Location = new System.Drawing.Point(4, 21);
			this.tabAxisOpera.Size = new System.Drawing.Size(624, 471);
			this.tabAxisOpera.Text = "Single-Axis Operation";
			// 
			// labDeviceNum
			// 
			this.labDeviceNum.Location = new System.Drawing.Point(480, 8);
			this.labDeviceNum.Size = new System.Drawing.Size(88, 24);
			// 
			// label40
			// 
			this.label40.Location = new System.Drawing.Point(365, 8);
			this.label40.Size = new System.Drawing.Size(152, 20);
			this.label40.Text = "Device Number: 0X";
			// 
			// txbCmdVelocity
			// 
			this.txbCmdVelocity.Location = new System.Drawing.Point(384, 360);
			this.txbCmdVelocity.Size = new System.Drawing.Size(80, 22);
			this.txbCmdVelocity.Text = "0";
			// 
			// btnReadFromINI
			// 
			this.btnReadFromINI.Location = new System.Drawing.Point(488, 408);
			this.btnReadFromINI.Size = new System.Drawing.Size(88, 24);
			this.btnReadFromINI.Text = "Load Setting";
			this.btnReadFromINI.Click += new System.EventHandler(this.btnReadFromINI_Click);
			// 
			// btnWriteToINI
			// 
			this.btnWriteToINI.Location = new System.Drawing.Point(488, 376);
			this.btnWriteToINI.Size = new System.Drawing.Size(88, 24);
			this.btnWriteToINI.Text = "Save Seting";
			this.btnWriteToINI.Click += new System.EventHandler(this.btnWriteToINI_Click);
			// 
			// label22
			// 
			this.label22.Location = new System.Drawing.Point(264, 368);
			this.label22.Size = new System.Drawing.Size(160, 24);
			this.label22.Text = "Command Velocity:";
			// 
			// StaAxisState
			// 
			this.StaAxisState.Location = new System.Drawing.Point(0, 447);
			this.StaAxisState.Size = new System.Drawing.Size(624, 24);
			// 
			// panel5
			// 
			this.panel5.BackColor = System.Drawing.SystemColors.InactiveBorder;
			this.panel5.Controls.Add(this.label25);
			this.panel5.Controls.Add(this.pboxLED_16);
			this.panel5.Controls.Add(this.pboxLED_17);
			this.panel5.Controls.Add(this.pboxLED_3);
			this.panel5.Controls.Add(this.pboxLED_6);
			this.panel5.Controls.Add(this.pboxLED_9);
			this.panel5.Controls.Add(this.pboxLED_13);
			this.panel5.Controls.Add(this.pboxLED_14);
			this.panel5.Controls.Add(this.pboxLED_1);
			this.panel5.Controls.Add(this.pboxLED_2);
			this.panel5.Controls.Add(this.pboxLED_4);
			this.panel5.Controls.Add(this.label43);
			this.panel5.Controls.Add(this.label34);
			this.panel5.Controls.Add(this.label36);
			this.panel5.Controls.Add(this.label37);
			this.panel5.Controls.Add(this.label41);
			this.panel5.Controls.Add(this.label32);
			this.panel5.Controls.Add(this.label28);
			this.panel5.Controls.Add(this.label29);
			this.panel5.Controls.Add(this.label27);
			this.panel5.Controls.Add(this.label26);
			this.panel5.Location = new System.Drawing.Point(472, 32);
			this.panel5.Size = new System.Drawing.Size(104, 320);
			// 
			// label25
			// 
			this.label25.Font = new System.Drawing.Font("PMingLiU", 9F, System.Drawing.FontStyle.Bold);
			this.label25.Location = new System.Drawing.Point(8, 8);
			this.label25.Text = "Status";
			// 
			// pboxLED_16
			// 
			this.pboxLED_16.Image = ((System.Drawing.Image)(resources.GetObject("pboxLED_16.Image")));
			this.pboxLED_16.Location = new System.Drawing.Point(64, 232);
			this.pboxLED_16.Size = new System.Drawing.Size(24, 24);
			// 
			// pboxLED_17
			// 
			this.pboxLED_17.Image = ((System.Drawing.Image)(resources.GetObject("pboxLED_17.Image")));
			this.pboxLED_17.Location = new System.Drawing.Point(64, 256);
			this.pboxLED_17.Size = new System.Drawing.Size(24, 24);
			// 
			// pboxLED_3
			// 
			this.pboxLED_3.Image = ((System.Drawing.Image)(resources.GetObject("pboxLED_3.Image")));
			this.pboxLED_3.Location = new System.Drawing.Point(64, 88);
			this.pboxLED_3.Size = new System.Drawing.Size(24, 24);
			// 
			// pboxLED_6
			// 
			this.pboxLED_6.Image = ((System.Drawing.Image)(resources.GetObject("pboxLED_6.Image")));
			this.pboxLED_6.Location = new System.Drawing.Point(64, 136);
			this.pboxLED_6.Size = new System.Drawing.Size(24, 24);
			// 
			// pboxLED_9
			// 
			this.pboxLED_9.Image = ((System.Drawing.Image)(resources.GetObject("pboxLED_9.Image")));
			this.pboxLED_9.Location = new System.Drawing.Point(64, 160);
			this.pboxLED_9.Size = new System.Drawing.Size(24, 24);
			// 
			// pboxLED_13
			// 
			this.pboxLED_13.Image = ((System.Drawing.Image)(resources.GetObject("pboxLED_13.Image")));
			this.pboxLED_13.Location = new System.Drawing.Point(64, 184);
			this.pboxLED_13.Size = new System.Drawing.Size(24, 24);
			// 
			// pboxLED_14
			// 
			this.pboxLED_14.Image = ((System.Drawing.Image)(resources.GetObject("pboxLED_14.Image")));
			this.pboxLED_14.Location = new System.Drawing.Point(64, 208);
			this.pboxLED_14.Size = new System.Drawing.Size(24, 24);
			// 
			// pboxLED_1
			// 
			this.pboxLED_1.Image = ((System.Drawing.Image)(resources.GetObject("pboxLED_1.Image")));
			this.pboxLED_1.Location = new System.Drawing.Point(64, 40);
			this.pboxLED_1.Size = new System.Drawing.Size(24, 24);
			// 
			// pboxLED_2
			// 
			this.pboxLED_2.Image = ((System.Drawing.Image)(resources.GetObject("pboxLED_2.Image")));
			this.pboxLED_2.Location = new System.Drawing.Point(64, 64);
			this.pboxLED_2.Size = new System.Drawing.Size(24, 24);
			// 
			// pboxLED_4
			// 
			this.pboxLED_4.Image = ((System.Drawing.Image)(resources.GetObject("pboxLED_4.Image")));
			this.pboxLED_4.Location = new System.Drawing.Point(64, 112);
			this.pboxLED_4.Size = new System.Drawing.Size(24, 24);
			// 
			// label43
			// 
			this.label43.Location = new System.Drawing.Point(8, 256);
			this.label43.Text = "SLMT-";
			// 
			// label34
			// 
			this.label34.Location = new System.Drawing.Point(8, 232);
			this.label34.Text = "SLMT+";
			// 
			// label36
			// 
			this.label36.Location = new System.Drawing.Point(8, 208);
			this.label36.Text = "SVON";
			// 
			// label37
			// 
			this.label37.Location = new System.Drawing.Point(8, 184);
			this.label37.Text = "INP";
			// 
			// label41
			// 
			this.label41.Location = new System.Drawing.Point(8, 160);
			this.label41.Text = "EZ";
			// 
			// label32
			// 
			this.label32.Location = new System.Drawing.Point(8, 136);
			this.label32.Text = "EMG";
			// 
			// label28
			// 
			this.label28.Location = new System.Drawing.Point(8, 112);
			this.label28.Text = "ORG";
			// 
			// label29
			// 
			this.label29.Location = new System.Drawing.Point(8, 88);
			this.label29.Text = "-EL";
			// 
			// label27
			// 
			this.label27.Location = new System.Drawing.Point(8, 64);
			this.label27.Text = "+EL";
			// 
			// label26
			// 
			this.label26.Location = new System.Drawing.Point(8, 40);
			this.label26.Text = "ALM";
			// 
			// txbAxisState
			// 
			this.txbAxisState.Location = new System.Drawing.Point(96, 360);
			this.txbAxisState.Size = new System.Drawing.Size(144, 22);
			this.txbAxisState.Text = "0";
			// 
			// panel4
			// 
			this.panel4.BackColor = System.Drawing.Color.LightSteelBlue;
			this.panel4.Controls.Add(this.btnPulseIOset);
			this.panel4.Controls.Add(this.btnMotionIO);
			this.panel4.Controls.Add(this.btnHome);
			this.panel4.Controls.Add(this.label19);
			this.panel4.Location = new System.Drawing.Point(264, 32);
			this.panel4.Size = new System.Drawing.Size(200, 88);
			// 
			// btnPulseIOset
			// 
			this.btnPulseIOset.Location = new System.Drawing.Point(8, 56);
			this.btnPulseIOset.Size = new System.Drawing.Size(88, 24);
			this.btnPulseIOset.Text = "Pulse";
			this.btnPulseIOset.Click += new System.EventHandler(this.btnPulseIOset_Click);
			// 
			// btnMotionIO
			// 
			this.btnMotionIO.Location = new System.Drawing.Point(104, 24);
			this.btnMotionIO.Size = new System.Drawing.Size(88, 24);
			this.btnMotionIO.Text = "Motion IO";
			this.btnMotionIO.Click += new System.EventHandler(this.btnMotionIO_Click);
			// 
			// btnHome
			// 
			this.btnHome.Location = new System.Drawing.Point(8, 24);
			this.btnHome.Size = new System.Drawing.Size(88, 24);
			this.btnHome.Text = "Home";
			this.btnHome.Click += new System.EventHandler(this.btnHome_Click);
			// 
			// label19
			// 
			this.label19.Font = new System.Drawing.Font("PMingLiU", 9F, System.Drawing.FontStyle.Bold);
			this.label19.Location = new System.Drawing.Point(8, 6);
			this.label19.Text = "Configuration";
			// 
			// panel3
			// 
			this.panel3.BackColor = System.Drawing.Color.LightSteelBlue;
			this.panel3.Controls.Add(this.btnResetCounter);
			this.panel3.Controls.Add(this.label20);
			this.panel3.Controls.Add(this.label17);
			this.panel3.Controls.Add(this.txbCommand);
			this.panel3.Controls.Add(this.txbFeedback);
			this.panel3.Controls.Add(this.label18);
			this.panel3.Location = new System.Drawing.Point(264, 232);
			this.panel3.Size = new System.Drawing.Size(200, 120);
			// 
			// btnResetCounter
			// 
			this.btnResetCounter.Location = new System.Drawing.Point(104, 80);
			this.btnResetCounter.Size = new System.Drawing.Size(88, 24);
			this.btnResetCounter.Text = "Reset Counter";
			this.btnResetCounter.Click += new System.EventHandler(this.btnResetCounter_Click);
			// 
			// label20
			// 
			this.label20.Location = new System.Drawing.Point(16, 24);
			this.label20.Size = new System.Drawing.Size(64, 20);
			this.label20.Text = "Command:";
			// 
			// label17
			// 
			this.label17.Font = new System.Drawing.Font("PMingLiU", 9F, System.Drawing.FontStyle.Bold);
			this.label17.Location = new System.Drawing.Point(8, 4);
			this.label17.Text = "Position";
			// 
			// txbCommand
			// 
			this.txbCommand.Location = new System.Drawing.Point(88, 24);
			this.txbCommand.Text = "0";
			// 
			// txbFeedback
			// 
			this.txbFeedback.Location = new System.Drawing.Point(88, 48);
			this.txbFeedback.Text = "0";
			// 
			// label18
			// 
			this.label18.Location = new System.Drawing.Point(16, 48);
			this.label18.Size = new System.Drawing.Size(96, 20);
			this.label18.Text = "Feedback:";
			// 
			// panel2
			// 
			this.panel2.BackColor = System.Drawing.Color.LightSteelBlue;
			this.panel2.Controls.Add(this.btnSVON);
			this.panel2.Controls.Add(this.btnGoPositive);
			this.panel2.Controls.Add(this.btnStop);
			this.panel2.Controls.Add(this.btnGoNegative);
			this.panel2.Controls.Add(this.label10);
			this.panel2.Location = new System.Drawing.Point(264, 128);
			this.panel2.Size = new System.Drawing.Size(200, 96);
			// 
			// btnSVON
			// 
			this.btnSVON.Location = new System.Drawing.Point(8, 64);
			this.btnSVON.Size = new System.Drawing.Size(88, 24);
			this.btnSVON.Text = "SVON";
			this.btnSVON.Click += new System.EventHandler(this.btnSVON_Click);
			// 
			// btnGoPositive
			// 
			this.btnGoPositive.Location = new System.Drawing.Point(104, 32);
			this.btnGoPositive.Size = new System.Drawing.Size(88, 24);
			this.btnGoPositive.Text = "-->";
			this.btnGoPositive.Click += new System.EventHandler(this.btnGoPositive_Click);
			// 
			// btnStop
			// 
			this.btnStop.Location = new System.Drawing.Point(104, 64);
			this.btnStop.Size = new System.Drawing.Size(88, 24);
			this.btnStop.Text = "Stop";
			this.btnStop.Click += new System.EventHandler(this.btnStop_Click);
			// 
			// btnGoNegative
			// 
			this.btnGoNegative.Location = new System.Drawing.Point(8, 32);
			this.btnGoNegative.Size = new System.Drawing.Size(88, 24);
			this.btnGoNegative.Text = "<--";
			this.btnGoNegative.Click += new System.EventHandler(this.btnGoNegative_Click);
			// 
			// label10
			// 
			this.label10.Font = new System.Drawing.Font("PMingLiU", 9F, System.Drawing.FontStyle.Bold);
			this.label10.Location = new System.Drawing.Point(8, 8);
			this.label10.Text = "Move Test";
			// 
			// panel1
			// 
			this.panel1.BackColor = System.Drawing.Color.LightSteelBlue;
			this.panel1.Controls.Add(this.rdoHoming);
			this.panel1.Controls.Add(this.rdoContinueMove);
			this.panel1.Controls.Add(this.rdoPtoPMove);
			this.panel1.Controls.Add(this.label9);
			this.panel1.Location = new System.Drawing.Point(8, 264);
			this.panel1.Size = new System.Drawing.Size(248, 48);
			// 
			// rdoHoming
			// 
			this.rdoHoming.Location = new System.Drawing.Point(168, 16);
			this.rdoHoming.Size = new System.Drawing.Size(64, 20);
			this.rdoHoming.Text = "Homing";
			// 
			// rdoContinueMove
			// 
			this.rdoContinueMove.Checked = true;
			this.rdoContinueMove.Location = new System.Drawing.Point(92, 16);
			this.rdoContinueMove.Text = "Continue";
			// 
			// rdoPtoPMove
			// 
			this.rdoPtoPMove.Location = new System.Drawing.Point(16, 16);
			this.rdoPtoPMove.Text = "P to P";
			// 
			// label9
			// 
			this.label9.Font = new System.Drawing.Font("PMingLiU", 9F, System.Drawing.FontStyle.Bold);
			this.label9.Location = new System.Drawing.Point(8, 2);
			this.label9.Size = new System.Drawing.Size(96, 11);
			this.label9.Text = "Operation Mode";
			// 
			// btnSetPara
			// 
			this.btnSetPara.Location = new System.Drawing.Point(8, 320);
			this.btnSetPara.Size = new System.Drawing.Size(88, 24);
			this.btnSetPara.Text = "Set Parameter";
			this.btnSetPara.Click += new System.EventHandler(this.btnSetPara_Click);
			// 
			// palVelocityProfile
			// 
			this.palVelocityProfile.BackColor = System.Drawing.Color.LightSteelBlue;
			this.palVelocityProfile.Controls.Add(this.label11);
			this.palVelocityProfile.Controls.Add(this.label12);
			this.palVelocityProfile.Controls.Add(this.label13);
			this.palVelocityProfile.Controls.Add(this.label14);
			this.palVelocityProfile.Controls.Add(this.label15);
			this.palVelocityProfile.Controls.Add(this.label16);
			this.palVelocityProfile.Controls.Add(this.txbJerk);
			this.palVelocityProfile.Controls.Add(this.txbDec);
			this.palVelocityProfile.Controls.Add(this.txbAcc);
			this.palVelocityProfile.Controls.Add(this.txbVelHigh);
			this.palVelocityProfile.Controls.Add(this.txbVelLow);
			this.palVelocityProfile.Controls.Add(this.txbDistance);
			this.palVelocityProfile.Controls.Add(this.label6);
			this.palVelocityProfile.Controls.Add(this.label7);
			this.palVelocityProfile.Controls.Add(this.label8);
			this.palVelocityProfile.Controls.Add(this.label5);
			this.palVelocityProfile.Controls.Add(this.label4);
			this.palVelocityProfile.Controls.Add(this.label3);
			this.palVelocityProfile.Controls.Add(this.label2);
			this.palVelocityProfile.Controls.Add(this.btnSpeedRange);
			this.palVelocityProfile.Location = new System.Drawing.Point(8, 32);
			this.palVelocityProfile.Size = new System.Drawing.Size(248, 224);
			// 
			// label11
			// 
			this.label11.Location = new System.Drawing.Point(176, 166);
			this.label11.Size = new System.Drawing.Size(80, 20);
			this.label11.Text = "Unit/sec^3";
			// 
			// label12
			// 
			this.label12.Location = new System.Drawing.Point(176, 140);
			this.label12.Size = new System.Drawing.Size(72, 20);
			this.label12.Text = "Unit/sec^2";
			// 
			// label13
			// 
			this.label13.Location = new System.Drawing.Point(176, 112);
			this.label13.Size = new System.Drawing.Size(64, 24);
			this.label13.Text = "Unit/sec^2";
			// 
			// label14
			// 
			this.label14.Location = new System.Drawing.Point(176, 84);
			this.label14.Size = new System.Drawing.Size(48, 20);
			this.label14.Text = "Unit/sec";
			// 
			// label15
			// 
			this.label15.Location = new System.Drawing.Point(176, 56);
			this.label15.Size = new System.Drawing.Size(64, 20);
			this.label15.Text = "Unit/sec";
			// 
			// label16
			// 
			this.label16.Location = new System.Drawing.Point(176, 29);
			this.label16.Size = new System.Drawing.Size(32, 24);
			this.label16.Text = "Unit";
			// 
			// txbJerk
			// 
			this.txbJerk.Location = new System.Drawing.Point(64, 159);
			this.txbJerk.Text = "0";
			// 
			// txbDec
			// 
			this.txbDec.Location = new System.Drawing.Point(64, 132);
			this.txbDec.Text = "50000";
			// 
			// txbAcc
			// 
			this.txbAcc.Location = new System.Drawing.Point(64, 105);
			this.txbAcc.Text = "50000";
			// 
			// txbVelHigh
			// 
			this.txbVelHigh.Location = new System.Drawing.Point(64, 78);
			this.txbVelHigh.Text = "8000";
			// 
			// txbVelLow
			// 
			this.txbVelLow.Location = new System.Drawing.Point(64, 51);
			this.txbVelLow.Text = "2000";
			// 
			// txbDistance
			// 
			this.txbDistance.Location = new System.Drawing.Point(64, 24);
			this.txbDistance.Text = "0";
			// 
			// label6
			// 
			this.label6.Location = new System.Drawing.Point(8, 166);
			this.label6.Size = new System.Drawing.Size(32, 20);
			this.label6.Text = "Jerk:";
			// 
			// label7
			// 
			this.label7.Location = new System.Drawing.Point(8, 139);
			this.label7.Size = new System.Drawing.Size(32, 20);
			this.label7.Text = "Dec.:";
			// 
			// label8
			// 
			this.label8.Location = new System.Drawing.Point(8, 112);
			this.label8.Size = new System.Drawing.Size(32, 24);
			this.label8.Text = "Acc.:";
			// 
			// label5
			// 
			this.label5.Location = new System.Drawing.Point(8, 84);
			this.label5.Size = new System.Drawing.Size(56, 20);
			this.label5.Text = "VelHigh:";
			// 
			// label4
			// 
			this.label4.Location = new System.Drawing.Point(8, 56);
			this.label4.Size = new System.Drawing.Size(56, 20);
			this.label4.Text = "VelLow:";
			// 
			// label3
			// 
			this.label3.Location = new System.Drawing.Point(8, 29);
			this.label3.Size = new System.Drawing.Size(56, 24);
			this.label3.Text = "Distance:";
			// 
			// label2
			// 
			this.label2.Font = new System.Drawing.Font("PMingLiU", 9F, System.Drawing.FontStyle.Bold);
			this.label2.Location = new System.Drawing.Point(8, 5);
			this.label2.Size = new System.Drawing.Size(96, 11);
			this.label2.Text = "Velocity Profile";
			// 
			// btnSpeedRange
			// 
			this.btnSpeedRange.Location = new System.Drawing.Point(144, 192);
			this.btnSpeedRange.Size = new System.Drawing.Size(88, 24);
			this.btnSpeedRange.Text = "Range";
			this.btnSpeedRange.Click += new System.EventHandler(this.btnSpeedRange_Click);
			// 
			// CboSelectedAxis
			// 
			this.CboSelectedAxis.Items.Add("X-Axis");
			this.CboSelectedAxis.Items.Add("Y-Axis");
			this.CboSelectedAxis.Items.Add("Z-Axis");
			this.CboSelectedAxis.Items.Add("U-Axis");
			this.CboSelectedAxis.Location = new System.Drawing.Point(72, 8);
			this.CboSelectedAxis.Size = new System.Drawing.Size(100, 20);
			this.CboSelectedAxis.SelectedIndexChanged += new System.EventHandler(this.CboSelectedAxis_SelectedIndexChanged);
			// 
			// label1
			// 
			this.label1.Location = new System.Drawing.Point(16, 8);
			this.label1.Size = new System.Drawing.Size(88, 16);
			this.label1.Text = "Axis";
			// 
			// label21
			// 
			this.label21.Location = new System.Drawing.Point(8, 368);
			this.label21.Size = new System.Drawing.Size(88, 20);
			this.label21.Text = "Current State:";
			// 
			// panel12
			// 
			this.panel12.BackColor = System.Drawing.SystemColors.ControlDark;
			this.panel12.Controls.Add(this.txbAxLastErrCde);
			this.panel12.Controls.Add(this.label23);
			this.panel12.Controls.Add(this.txbAxLastErrMsg);
			this.panel12.Controls.Add(this.label24);
			this.panel12.Controls.Add(this.label30);
			this.panel12.Location = new System.Drawing.Point(8, 392);
			this.panel12.Size = new System.Drawing.Size(456, 48);
			// 
			// txbAxLastErrCde
			// 
			this.txbAxLastErrCde.Location = new System.Drawing.Point(88, 24);
			this.txbAxLastErrCde.Size = new System.Drawing.Size(88, 22);
			this.txbAxLastErrCde.Text = "0";
			// 
			// label23
			// 
			this.label23.Location = new System.Drawing.Point(16, 24);
			this.label23.Size = new System.Drawing.Size(120, 20);
			this.label23.Text = "Error Code:";
			// 
			// txbAxLastErrMsg
			// 
			this.txbAxLastErrMsg.Location = new System.Drawing.Point(280, 24);
			this.txbAxLastErrMsg.Size = new System.Drawing.Size(168, 22);
			this.txbAxLastErrMsg.Text = "0";
			// 
			// label24
			// 
			this.label24.Location = new System.Drawing.Point(184, 24);
			this.label24.Size = new System.Drawing.Size(96, 20);
			this.label24.Text = "Error Message:";
			// 
			// label30
			// 
			this.label30.Font = new System.Drawing.Font("PMingLiU", 9F, System.Drawing.FontStyle.Bold);
			this.label30.Location = new System.Drawing.Point(8, 6);
			this.label30.Text = "Last Error Status";
			// 
			// tabGroupOpera
			// 
			this.tabGroupOpera.Controls.Add(this.panel14);
			this.tabGroupOpera.Controls.Add(this.panel13);
			this.tabGroupOpera.Controls.Add(this.btnPathMove);
			this.tabGroupOpera.Controls.Add(this.btnPathEditor);
			this.tabGroupOpera.Controls.Add(this.panel11);
			this.tabGroupOpera.Controls.Add(this.panel10);
			this.tabGroupOpera.Controls.Add(this.panel6);
			this.tabGroupOpera.Controls.Add(this.panel8);
			this.tabGroupOpera.Controls.Add(this.panel9);
			this.tabGroupOpera.Controls.Add(this.btnSetParaMulti);
			this.tabGroupOpera.Controls.Add(this.txbGroupState);
			this.tabGroupOpera.Controls.Add(this.label64);
			this.tabGroupOpera.Controls.Add(this.panel7);
			this.tabGroupOpera.Controls.Add(this.cbxZaxis);
			this.tabGroupOpera.Controls.Add(this.cbxYaxis);
			this.tabGroupOpera.Controls.Add(this.cbxXaxis);
			this.tabGroupOpera.Controls.Add(this.cbxUaxis);
			this.tabGroupOpera.Controls.Add(this.label44);
			this.tabGroupOpera.Location = new System.Drawing.Point(4, 21);
			this.tabGroupOpera.Size = new System.Drawing.Size(624, 471);
			this.tabGroupOpera.Text = "Multi-Axes Operation";
			// 
			// panel14
			// 
			this.panel14.BackColor = System.Drawing.Color.LightSteelBlue;
			this.panel14.Controls.Add(this.rdoGpRelative);
			this.panel14.Controls.Add(this.RdoGpAbsolute);
			this.panel14.Controls.Add(this.label39);
			this.panel14.Location = new System.Drawing.Point(104, 232);
			this.panel14.Size = new System.Drawing.Size(152, 40);
			// 
			// label39
			// 
			this.label39.Font = new System.Drawing.Font("PMingLiU", 9F, System.Drawing.FontStyle.Bold);
			this.label39.Location = new System.Drawing.Point(8, 2);
			this.label39.Text = "Movement Mode";
			// 
			// rdoGpRelative
			// 
			this.rdoGpRelative.Checked = true;
			this.rdoGpRelative.Location = new System.Drawing.Point(86, 18);
			this.rdoGpRelative.Size = new System.Drawing.Size(64, 20);
			this.rdoGpRelative.Text = "Relative";
			// 
			// RdoGpAbsolute
			// 
			this.RdoGpAbsolute.Location = new System.Drawing.Point(5, 18);
			this.RdoGpAbsolute.Size = new System.Drawing.Size(75, 20);
			this.RdoGpAbsolute.Text = "Absolute";
			// 
			// panel13
			// 
			this.panel13.BackColor = System.Drawing.SystemColors.ControlDark;
			this.panel13.Controls.Add(this.txbErrAxis);
			this.panel13.Controls.Add(this.label38);
			this.panel13.Controls.Add(this.txbGpLastErrCde);
			this.panel13.Controls.Add(this.label31);
			this.panel13.Controls.Add(this.txbGpLastErrMsg);
			this.panel13.Controls.Add(this.label33);
			this.panel13.Controls.Add(this.label35);
			this.panel13.Location = new System.Drawing.Point(8, 392);
			this.panel13.Size = new System.Drawing.Size(456, 56);
			// 
			// txbErrAxis
			// 
			this.txbErrAxis.Location = new System.Drawing.Point(184, 6);
			this.txbErrAxis.Size = new System.Drawing.Size(64, 22);
			this.txbErrAxis.Text = "0";
			// 
			// label38
			// 
			this.label38.Location = new System.Drawing.Point(112, 8);
			this.label38.Size = new System.Drawing.Size(88, 20);
			this.label38.Text = "Axis Name:";
			// 
			// txbGpLastErrCde
			// 
			this.txbGpLastErrCde.Location = new System.Drawing.Point(88, 32);
			this.txbGpLastErrCde.Size = new System.Drawing.Size(88, 22);
			this.txbGpLastErrCde.Text = "0";
			// 
			// label31
			// 
			this.label31.Location = new System.Drawing.Point(16, 32);
			this.label31.Size = new System.Drawing.Size(120, 20);
			this.label31.Text = "Error Code:";
			// 
			// txbGpLastErrMsg
			// 
			this.txbGpLastErrMsg.Location = new System.Drawing.Point(280, 32);
			this.txbGpLastErrMsg.Size = new System.Drawing.Size(168, 22);
			this.txbGpLastErrMsg.Text = "0";
			// 
			// label33
			// 
			this.label33.Location = new System.Drawing.Point(184, 32);
			this.label33.Size = new System.Drawing.Size(96, 20);
			this.label33.Text = "Error Message:";
			// 
			// label35
			// 
			this.label35.Font = new System.Drawing.Font("PMingLiU", 9F, System.Drawing.FontStyle.Bold);
			this.label35.Location = new System.Drawing.Point(8, 6);
			this.label35.Text = "Last Error Status";
			// 
			// btnPathMove
			// 
			this.btnPathMove.Location = new System.Drawing.Point(488, 408);
			this.btnPathMove.Size = new System.Drawing.Size(88, 24);
			this.btnPathMove.Text = "Path Moving";
			this.btnPathMove.Click += new System.EventHandler(this.btnPathMove_Click);
			// 
			// btnPathEditor
			// 
			this.btnPathEditor.Location = new System.Drawing.Point(488, 376);
			this.btnPathEditor.Size = new System.Drawing.Size(88, 24);
			this.btnPathEditor.Text = "Path Editor";
			this.btnPathEditor.Click += new System.EventHandler(this.btnPathEditor_Click);
			// 
			// panel11
			// 
			this.panel11.BackColor = System.Drawing.Color.LightSteelBlue;
			this.panel11.Controls.Add(this.btnSVONMulti);
			this.panel11.Controls.Add(this.btnARC);
			this.panel11.Controls.Add(this.btnStopMulti);
			this.panel11.Controls.Add(this.btnLine);
			this.panel11.Controls.Add(this.label80);
			this.panel11.Location = new System.Drawing.Point(360, 170);
			this.panel11.Size = new System.Drawing.Size(216, 102);
			// 
			// btnSVONMulti
			// 
			this.btnSVONMulti.Location = new System.Drawing.Point(8, 64);
			this.btnSVONMulti.Size = new System.Drawing.Size(96, 24);
			this.btnSVONMulti.Text = "SVON";
			this.btnSVONMulti.Click += new System.EventHandler(this.btnSVONMulti_Click);
			// 
			// btnARC
			// 
			this.btnARC.Location = new System.Drawing.Point(112, 32);
			this.btnARC.Size = new System.Drawing.Size(96, 24);
			this.btnARC.Text = "Arc";
			this.btnARC.Click += new System.EventHandler(this.btnARC_Click);
			// 
			// btnStopMulti
			// 
			this.btnStopMulti.Location = new System.Drawing.Point(112, 64);
			this.btnStopMulti.Size = new System.Drawing.Size(96, 24);
			this.btnStopMulti.Text = "Stop";
			this.btnStopMulti.Click += new System.EventHandler(this.btnStopMulti_Click);
			// 
			// btnLine
			// 
			this.btnLine.Location = new System.Drawing.Point(8, 32);
			this.btnLine.Size = new System.Drawing.Size(96, 24);
			this.btnLine.Text = "Line";
			this.btnLine.Click += new System.EventHandler(this.btnLine_Click);
			// 
			// label80
			// 
			this.label80.Font = new System.Drawing.Font("PMingLiU", 9F, System.Drawing.FontStyle.Bold);
			this.label80.Location = new System.Drawing.Point(8, 8);
			this.label80.Size = new System.Drawing.Size(96, 11);
			this.label80.Text = "Motion Test";
			// 
			// panel10
			// 
			this.panel10.BackColor = System.Drawing.Color.LightSteelBlue;
			this.panel10.Controls.Add(this.rdoCCW);
			this.panel10.Controls.Add(this.rdoCW);
			this.panel10.Controls.Add(this.label79);
			this.panel10.Location = new System.Drawing.Point(264, 170);
			this.panel10.Size = new System.Drawing.Size(88, 102);
			// 
			// rdoCCW
			// 
			this.rdoCCW.Location = new System.Drawing.Point(16, 64);
			this.rdoCCW.Size = new System.Drawing.Size(56, 20);
			this.rdoCCW.Text = "CCW";
			// 
			// rdoCW
			// 
			this.rdoCW.Checked = true;
			this.rdoCW.Location = new System.Drawing.Point(16, 40);
			this.rdoCW.Size = new System.Drawing.Size(56, 20);
			this.rdoCW.Text = "CW";
			// 
			// label79
			// 
			this.label79.Font = new System.Drawing.Font("PMingLiU", 9F, System.Drawing.FontStyle.Bold);
			this.label79.Location = new System.Drawing.Point(8, 8);
			this.label79.Size = new System.Drawing.Size(96, 11);
			this.label79.Text = "Arc Direction";
			// 
			// panel6
			// 
			this.panel6.BackColor = System.Drawing.Color.LightSteelBlue;
			this.panel6.Controls.Add(this.btnGpSpeedRange);
			this.panel6.Controls.Add(this.label50);
			this.panel6.Controls.Add(this.label45);
			this.panel6.Controls.Add(this.label46);
			this.panel6.Controls.Add(this.label47);
			this.panel6.Controls.Add(this.label48);
			this.panel6.Controls.Add(this.label49);
			this.panel6.Controls.Add(this.txbGpJerk);
			this.panel6.Controls.Add(this.txbGpDec);
			this.panel6.Controls.Add(this.txbGpAcc);
			this.panel6.Controls.Add(this.txbGpVelHigh);
			this.panel6.Controls.Add(this.txbGpVelLow);
			this.panel6.Controls.Add(this.label51);
			this.panel6.Controls.Add(this.label52);
			this.panel6.Controls.Add(this.label53);
			this.panel6.Controls.Add(this.label54);
			this.panel6.Controls.Add(this.label55);
			this.panel6.Location = new System.Drawing.Point(8, 26);
			this.panel6.Size = new System.Drawing.Size(248, 200);
			// 
			// btnGpSpeedRange
			// 
			this.btnGpSpeedRange.Location = new System.Drawing.Point(144, 168);
			this.btnGpSpeedRange.Size = new System.Drawing.Size(96, 24);
			this.btnGpSpeedRange.Text = "Range";
			this.btnGpSpeedRange.Click += new System.EventHandler(this.btnGpSpeedRange_Click);
			// 
			// label50
			// 
			this.label50.Font = new System.Drawing.Font("PMingLiU", 9F, System.Drawing.FontStyle.Bold);
			this.label50.Location = new System.Drawing.Point(8, 8);
			this.label50.Size = new System.Drawing.Size(96, 11);
			this.label50.Text = "Velocity Profile";
			// 
			// label45
			// 
			this.label45.Location = new System.Drawing.Point(176, 144);
			this.label45.Size = new System.Drawing.Size(80, 20);
			this.label45.Text = "Unit/sec^3";
			// 
			// label46
			// 
			this.label46.Location = new System.Drawing.Point(176, 117);
			this.label46.Size = new System.Drawing.Size(72, 20);
			this.label46.Text = "Unit/sec^2";
			// 
			// label47
			// 
			this.label47.Location = new System.Drawing.Point(176, 86);
			this.label47.Size = new System.Drawing.Size(64, 24);
			this.label47.Text = "Unit/sec^2";
			// 
			// label48
			// 
			this.label48.Location = new System.Drawing.Point(176, 59);
			this.label48.Size = new System.Drawing.Size(64, 20);
			this.label48.Text = "Unit/sec";
			// 
			// label49
			// 
			this.label49.Location = new System.Drawing.Point(176, 32);
			this.label49.Size = new System.Drawing.Size(56, 20);
			this.label49.Text = "Unit/sec";
			// 
			// txbGpJerk
			// 
			this.txbGpJerk.Location = new System.Drawing.Point(64, 136);
			this.txbGpJerk.Text = "0";
			// 
			// txbGpDec
			// 
			this.txbGpDec.Location = new System.Drawing.Point(64, 108);
			this.txbGpDec.Text = "50000";
			// 
			// txbGpAcc
			// 
			this.txbGpAcc.Location = new System.Drawing.Point(64, 80);
			this.txbGpAcc.Text = "50000";
			// 
			// txbGpVelHigh
			// 
			this.txbGpVelHigh.Location = new System.Drawing.Point(64, 52);
			this.txbGpVelHigh.Text = "8000";
			// 
			// txbGpVelLow
			// 
			this.txbGpVelLow.Location = new System.Drawing.Point(64, 24);
			this.txbGpVelLow.Text = "100";
			// 
			// label51
			// 
			this.label51.Location = new System.Drawing.Point(8, 144);
			this.label51.Size = new System.Drawing.Size(32, 20);
			this.label51.Text = "Jerk:";
			// 
			// label52
			// 
			this.label52.Location = new System.Drawing.Point(8, 117);
			this.label52.Size = new System.Drawing.Size(32, 20);
			this.label52.Text = "Dec.:";
			// 
			// label53
			// 
			this.label53.Location = new System.Drawing.Point(8, 86);
			this.label53.Size = new System.Drawing.Size(32, 24);
			this.label53.Text = "Acc.:";
			// 
			// label54
			// 
			this.label54.Location = new System.Drawing.Point(8, 59);
			this.label54.Size = new System.Drawing.Size(56, 20);
			this.label54.Text = "VelHigh:";
			// 
			// label55
			// 
			this.label55.Location = new System.Drawing.Point(8, 32);
			this.label55.Size = new System.Drawing.Size(56, 20);
			this.label55.Text = "VelLow:";
			// 
			// label44
			// 
			this.label44.Location = new System.Drawing.Point(8, 8);
			this.label44.Text = "Operation Axis:";
			// 
			// panel8
			// 
			this.panel8.BackColor = System.Drawing.Color.LightSteelBlue;
			this.panel8.Controls.Add(this.label68);
			this.panel8.Controls.Add(this.tbxLineEnd3);
			this.panel8.Controls.Add(this.tbxLineEnd2);
			this.panel8.Controls.Add(this.tbxLineEnd1);
			this.panel8.Controls.Add(this.label60);
			this.panel8.Controls.Add(this.label61);
			this.panel8.Controls.Add(this.label62);
			this.panel8.Controls.Add(this.label65);
			this.panel8.Controls.Add(this.label66);
			this.panel8.Controls.Add(this.label67);
			this.panel8.Controls.Add(this.label57);
			this.panel8.Controls.Add(this.label58);
			this.panel8.Controls.Add(this.label59);
			this.panel8.Location = new System.Drawing.Point(264, 26);
			this.panel8.Size = new System.Drawing.Size(152, 136);
			// 
			// label68
			// 
			this.label68.Font = new System.Drawing.Font("PMingLiU", 9F, System.Drawing.FontStyle.Bold);
			this.label68.Location = new System.Drawing.Point(8, 8);
			this.label68.Size = new System.Drawing.Size(112, 11);
			this.label68.Text = "Line End";
			// 
			// tbxLineEnd3
			// 
			this.tbxLineEnd3.Location = new System.Drawing.Point(48, 104);
			this.tbxLineEnd3.Size = new System.Drawing.Size(56, 22);
			this.tbxLineEnd3.Text = "8000";
			// 
			// tbxLineEnd2
			// 
			this.tbxLineEnd2.Location = new System.Drawing.Point(48, 64);
			this.tbxLineEnd2.Size = new System.Drawing.Size(56, 22);
			this.tbxLineEnd2.Text = "8000";
			// 
			// tbxLineEnd1
			// 
			this.tbxLineEnd1.Location = new System.Drawing.Point(48, 24);
			this.tbxLineEnd1.Size = new System.Drawing.Size(56, 22);
			this.tbxLineEnd1.Text = "8000";
			// 
			// label60
			// 
			this.label60.Location = new System.Drawing.Point(-48, 124);
			this.label60.Size = new System.Drawing.Size(32, 20);
			this.label60.Text = "Jerk:";
			// 
			// label61
			// 
			this.label61.Location = new System.Drawing.Point(-48, 97);
			this.label61.Size = new System.Drawing.Size(32, 20);
			this.label61.Text = "Dec.:";
			// 
			// label62
			// 
			this.label62.Location = new System.Drawing.Point(-48, 66);
			this.label62.Size = new System.Drawing.Size(32, 24);
			this.label62.Text = "Acc.:";
			// 
			// label65
			// 
			this.label65.Location = new System.Drawing.Point(8, 104);
			this.label65.Size = new System.Drawing.Size(30, 32);
			this.label65.Text = "3rd Axis:";
			// 
			// label66
			// 
			this.label66.Location = new System.Drawing.Point(8, 64);
			this.label66.Size = new System.Drawing.Size(48, 32);
			this.label66.Text = "2nd Axis:";
			// 
			// label67
			// 
			this.label67.Location = new System.Drawing.Point(8, 24);
			this.label67.Size = new System.Drawing.Size(40, 36);
			this.label67.Text = "1st Axis:";
			// 
			// label57
			// 
			this.label57.Location = new System.Drawing.Point(112, 112);
			this.label57.Size = new System.Drawing.Size(72, 20);
			this.label57.Text = "Unit";
			// 
			// label58
			// 
			this.label58.Location = new System.Drawing.Point(112, 72);
			this.label58.Size = new System.Drawing.Size(64, 24);
			this.label58.Text = "Unit";
			// 
			// label59
			// 
			this.label59.Location = new System.Drawing.Point(112, 32);
			this.label59.Size = new System.Drawing.Size(48, 20);
			this.label59.Text = "Unit";
			// 
			// panel9
			// 
			this.panel9.BackColor = System.Drawing.Color.LightSteelBlue;
			this.panel9.Controls.Add(this.tbxArcEnd2);
			this.panel9.Controls.Add(this.tbxArcEnd1);
			this.panel9.Controls.Add(this.tbxArcCenter2);
			this.panel9.Controls.Add(this.tbxArcCenter1);
			this.panel9.Controls.Add(this.label69);
			this.panel9.Controls.Add(this.label72);
			this.panel9.Controls.Add(this.label70);
			this.panel9.Controls.Add(this.label71);
			this.panel9.Controls.Add(this.label73);
			this.panel9.Controls.Add(this.label74);
			this.panel9.Controls.Add(this.label75);
			this.panel9.Controls.Add(this.label76);
			this.panel9.Controls.Add(this.label77);
			this.panel9.Location = new System.Drawing.Point(424, 26);
			this.panel9.Size = new System.Drawing.Size(152, 136);
			// 
			// tbxArcEnd2
			// 
			this.tbxArcEnd2.Location = new System.Drawing.Point(44, 102);
			this.tbxArcEnd2.Size = new System.Drawing.Size(56, 22);
			this.tbxArcEnd2.Text = "0";
			// 
			// tbxArcEnd1
			// 
			this.tbxArcEnd1.Location = new System.Drawing.Point(44, 76);
			this.tbxArcEnd1.Size = new System.Drawing.Size(56, 22);
			this.tbxArcEnd1.Text = "16000";
			// 
			// tbxArcCenter2
			// 
			this.tbxArcCenter2.Location = new System.Drawing.Point(44, 50);
			this.tbxArcCenter2.Size = new System.Drawing.Size(56, 22);
			this.tbxArcCenter2.Text = "0";
			// 
			// tbxArcCenter1
			// 
			this.tbxArcCenter1.Location = new System.Drawing.Point(44, 24);
			this.tbxArcCenter1.Size = new System.Drawing.Size(56, 22);
			this.tbxArcCenter1.Text = "8000";
			// 
			// label69
			// 
			this.label69.Font = new System.Drawing.Font("PMingLiU", 9F, System.Drawing.FontStyle.Bold);
			this.label69.Location = new System.Drawing.Point(8, 8);
			this.label69.Size = new System.Drawing.Size(128, 11);
			this.label69.Text = "Arc Center/End";
			// 
			// label72
			// 
			this.label72.Location = new System.Drawing.Point(12, 56);
			this.label72.Size = new System.Drawing.Size(44, 20);
			this.label72.Text = "C2:";
			// 
			// label70
			// 
			this.label70.Location = new System.Drawing.Point(12, 109);
			this.label70.Size = new System.Drawing.Size(44, 20);
			this.label70.Text = "E2:";
			// 
			// label71
			// 
			this.label71.Location = new System.Drawing.Point(12, 81);
			this.label71.Size = new System.Drawing.Size(44, 20);
			this.label71.Text = "E1:";
			// 
			// label73
			// 
			this.label73.Location = new System.Drawing.Point(12, 29);
			this.label73.Size = new System.Drawing.Size(44, 20);
			this.label73.Text = "C1:";
			// 
			// label74
			// 
			this.label74.Location = new System.Drawing.Point(116, 110);
			this.label74.Size = new System.Drawing.Size(80, 20);
			this.label74.Text = "Unit";
			// 
			// label75
			// 
			this.label75.Location = new System.Drawing.Point(116, 84);
			this.label75.Size = new System.Drawing.Size(72, 20);
			this.label75.Text = "Unit";
			// 
			// label76
			// 
			this.label76.Location = new System.Drawing.Point(116, 57);
			this.label76.Size = new System.Drawing.Size(64, 24);
			this.label76.Text = "Unit";
			// 
			// label77
			// 
			this.label77.Location = new System.Drawing.Point(116, 32);
			this.label77.Size = new System.Drawing.Size(48, 20);
			this.label77.Text = "Unit";
			// 
			// btnSetParaMulti
			// 
			this.btnSetParaMulti.Location = new System.Drawing.Point(8, 240);
			this.btnSetParaMulti.Size = new System.Drawing.Size(88, 24);
			this.btnSetParaMulti.Text = "Set Parameter";
			this.btnSetParaMulti.Click += new System.EventHandler(this.btnSetParaMulti_Click);
			// 
			// txbGroupState
			// 
			this.txbGroupState.Location = new System.Drawing.Point(96, 360);
			this.txbGroupState.Size = new System.Drawing.Size(160, 22);
			this.txbGroupState.Text = "0";
			// 
			// label64
			// 
			this.label64.Location = new System.Drawing.Point(16, 368);
			this.label64.Size = new System.Drawing.Size(88, 20);
			this.label64.Text = "Group State:";
			// 
			// panel7
			// 
			this.panel7.BackColor = System.Drawing.SystemColors.InactiveBorder;
			this.panel7.Controls.Add(this.btnResetCntMulti);
			this.panel7.Controls.Add(this.txbCmdAxis3);
			this.panel7.Controls.Add(this.txbFeedBackAxis3);
			this.panel7.Controls.Add(this.txbCmdAxis2);
			this.panel7.Controls.Add(this.txbFeedBackAxis2);
			this.panel7.Controls.Add(this.txbCmdAxis1);
			this.panel7.Controls.Add(this.txbFeedBackAxis1);
			this.panel7.Controls.Add(this.txbCmdAxis0);
			this.panel7.Controls.Add(this.txbFeedBackAxis0);
			this.panel7.Controls.Add(this.label82);
			this.panel7.Controls.Add(this.label81);
			this.panel7.Controls.Add(this.label83);
			this.panel7.Controls.Add(this.label86);
			this.panel7.Controls.Add(this.label87);
			this.panel7.Controls.Add(this.label85);
			this.panel7.Controls.Add(this.label84);
			this.panel7.Location = new System.Drawing.Point(8, 280);
			this.panel7.Size = new System.Drawing.Size(568, 72);
			// 
			// btnResetCntMulti
			// 
			this.btnResetCntMulti.Location = new System.Drawing.Point(448, 46);
			this.btnResetCntMulti.Size = new System.Drawing.Size(96, 24);
			this.btnResetCntMulti.Text = "Reset Counter";
			this.btnResetCntMulti.Click += new System.EventHandler(this.btnResetCntMulti_Click);
			// 
			// txbCmdAxis3
			// 
			this.txbCmdAxis3.Location = new System.Drawing.Point(352, 22);
			this.txbCmdAxis3.Size = new System.Drawing.Size(80, 22);
			this.txbCmdAxis3.Text = "0";
			// 
			// txbFeedBackAxis3
			// 
			this.txbFeedBackAxis3.Location = new System.Drawing.Point(352, 46);
			this.txbFeedBackAxis3.Size = new System.Drawing.Size(80, 22);
			this.txbFeedBackAxis3.Text = "0";
			// 
			// txbCmdAxis2
			// 
			this.txbCmdAxis2.Location = new System.Drawing.Point(264, 22);
			this.txbCmdAxis2.Size = new System.Drawing.Size(80, 22);
			this.txbCmdAxis2.Text = "0";
			// 
			// txbFeedBackAxis2
			// 
			this.txbFeedBackAxis2.Location = new System.Drawing.Point(264, 46);
			this.txbFeedBackAxis2.Size = new System.Drawing.Size(80, 22);
			this.txbFeedBackAxis2.Text = "0";
			// 
			// txbCmdAxis1
			// 
			this.txbCmdAxis1.Location = new System.Drawing.Point(176, 22);
			this.txbCmdAxis1.Size = new System.Drawing.Size(80, 22);
			this.txbCmdAxis1.Text = "0";
			// 
			// txbFeedBackAxis1
			// 
			this.txbFeedBackAxis1.Location = new System.Drawing.Point(176, 46);
			this.txbFeedBackAxis1.Size = new System.Drawing.Size(80, 22);
			this.txbFeedBackAxis1.Text = "0";
			// 
			// txbCmdAxis0
			// 
			this.txbCmdAxis0.Location = new System.Drawing.Point(88, 22);
			this.txbCmdAxis0.Size = new System.Drawing.Size(80, 22);
			this.txbCmdAxis0.Text = "0";
			// 
			// txbFeedBackAxis0
			// 
			this.txbFeedBackAxis0.Location = new System.Drawing.Point(88, 46);
			this.txbFeedBackAxis0.Size = new System.Drawing.Size(80, 22);
			this.txbFeedBackAxis0.Text = "0";
			// 
			// label82
			// 
			this.label82.Location = new System.Drawing.Point(16, 54);
			this.label82.Size = new System.Drawing.Size(80, 20);
			this.label82.Text = "Feedback:";
			// 
			// label81
			// 
			this.label81.Location = new System.Drawing.Point(16, 30);
			this.label81.Size = new System.Drawing.Size(80, 20);
			this.label81.Text = "Command:";
			// 
			// label83
			// 
			this.label83.Font = new System.Drawing.Font("PMingLiU", 9F, System.Drawing.FontStyle.Bold);
			this.label83.Location = new System.Drawing.Point(8, 8);
			this.label83.Text = "Position";
			// 
			// label86
			// 
			this.label86.Location = new System.Drawing.Point(296, 8);
			this.label86.Size = new System.Drawing.Size(24, 16);
			this.label86.Text = "Z";
			// 
			// label87
			// 
			this.label87.Location = new System.Drawing.Point(384, 8);
			this.label87.Size = new System.Drawing.Size(24, 16);
			this.label87.Text = "U";
			// 
			// label85
			// 
			this.label85.Location = new System.Drawing.Point(208, 8);
			this.label85.Size = new System.Drawing.Size(24, 16);
			this.label85.Text = "Y";
			// 
			// label84
			// 
			this.label84.Location = new System.Drawing.Point(120, 8);
			this.label84.Size = new System.Drawing.Size(24, 16);
			this.label84.Text = "X";
			// 
			// cbxZaxis
			// 
			this.cbxZaxis.Location = new System.Drawing.Point(312, 3);
			this.cbxZaxis.Text = "Z-Axis";
			this.cbxZaxis.Click += new System.EventHandler(this.cbxZaxis_Click);
			// 
			// cbxYaxis
			// 
			this.cbxYaxis.Location = new System.Drawing.Point(208, 3);
			this.cbxYaxis.Text = "Y-Axis";
			this.cbxYaxis.Click += new System.EventHandler(this.cbxYaxis_Click);
			// 
			// cbxXaxis
			// 
			this.cbxXaxis.Location = new System.Drawing.Point(104, 3);
			this.cbxXaxis.Text = "X-Axis";
			this.cbxXaxis.Click += new System.EventHandler(this.cbxXaxis_Click);
			// 
			// cbxUaxis
			// 
			this.cbxUaxis.Location = new System.Drawing.Point(416, 3);
			this.cbxUaxis.Text = "U-Axis";
			this.cbxUaxis.Click += new System.EventHandler(this.cbxUaxis_Click);
			// 
			// PositionTimer
			// 
			this.PositionTimer.Tick += new System.EventHandler(this.PositionTimer_Tick);
			// 
			// imageLEDList
			// 
			this.imageLEDList.Images.Add(((System.Drawing.Image)(resources.GetObject("resource"))));
			this.imageLEDList.Images.Add(((System.Drawing.Image)(resources.GetObject("resource1"))));
			this.imageLEDList.ImageSize = new System.Drawing.Size(21, 19);
			// 
			// FormLib5240
			// 
			this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.None;
			this.ClientSize = new System.Drawing.Size(632, 464);
			this.ControlBox = false;
			this.Controls.Add(this.tabMainControl);
			this.Text = "ADAM5240";
			this.WindowState = System.Windows.Forms.FormWindowState.Maximized;
			this.Closing += new System.ComponentModel.CancelEventHandler(this.FormLib5240_Closing);
			this.Load += new System.EventHandler(this.FormADAM5240_Load);

		}
		#endregion

		/// <summary>
		/// Start-up order matters: first the LED and line-end tables, then the device, the four
		/// axes and the group, then the saved settings, then the selected axis, and the timer last.
		/// </summary>
		private void FormADAM5240_Load(object sender, System.EventArgs e)
		{
			
			//LED -> ordered by motion IO status bit
			LedArray[1] = pboxLED_1;		//Alarm			ALM
			LedArray[2] = pboxLED_2;		//Positive Limit	+EL
			LedArray[3] = pboxLED_3;		//Negative Limit	-EL
			LedArray[4] = pboxLED_4;		//Origin		ORG

			// Bits 0, 5, 7, 8, 10 to 12 and 15 get no LED, and their slots stay null.
			LedArray[6] = pboxLED_6;		//Emergency		EMG
					
			LedArray[9] = pboxLED_9;		//Index signal		EZ
			
			LedArray[13] = pboxLED_13;		//In Position		INP

			LedArray[14] = pboxLED_14;		//Servo On		SVON

			LedArray[16] = pboxLED_16;		//Positive SW Limit	SLMT+
			LedArray[17] = pboxLED_17;		//Negative SW Limit	SLMT-
			
			//Line Data Sorting
			LineEndArray[0] = tbxLineEnd1;
			LineEndArray[1] = tbxLineEnd2;
			LineEndArray[2] = tbxLineEnd3;

			// The settings and path dialogs filter on .ini. The chosen files are read and written
			// with the binary file methods of MOT_DEV_CONFIG and CGroupObject.PathMove.
			SaveSettingDialog.FileName = "AdvMotConf.ini";
			SaveSettingDialog.Filter = "Config files(*.ini)|*.ini";
			LoadSettingDialog.Filter = "Config files(*.ini)|*.ini";

			LoadPathDataDialog.Filter = "Path files(*.ini)|*.ini";

			// DeviceNumber feeds both the label and the CDeviceObject constructor.
			DeviceNumber = BaseClass.m_DeviceNumber;
			// Hex with no prefix, since the label beside it already reads "0X". For example, 26
			// shows as "1a".
			labDeviceNum.Text = Convert.ToString((long)DeviceNumber, 16);
			CmyDeviceObject = new CDeviceObject(DeviceNumber);
			// On a failed open the form closes and returns. FormLib5240_Closing then sees the
			// group as null and does nothing.
			if(CmyDeviceObject.DeviceOpen()==false)
			{
				MessageBox.Show("Device can't be initialed", "ADAM5240", MessageBoxButtons.OK, MessageBoxIcon.Asterisk,MessageBoxDefaultButton.Button1);
				this.Close();
				return;
			}

			// All four axis objects are created before any is opened, so the cleanup loop below
			// can call AxisClose on each without meeting a null.
			CmyAxis[0] = new CAxisObject(CmyDeviceObject, 0);
			CmyAxis[1] = new CAxisObject(CmyDeviceObject, 1);
			CmyAxis[2] = new CAxisObject(CmyDeviceObject, 2);
			CmyAxis[3] = new CAxisObject(CmyDeviceObject, 3);
			foreach(CAxisObject o in CmyAxis)
			{
				// If any axis fails to open, loading stops. The axes already opened and the device
				// are closed here, because Closing returns early while CmyGroup is null.
				if(o.AxisOpen()==false)
				{
					MessageBox.Show("Axis can't be initialed", "ADAM5240", MessageBoxButtons.OK, MessageBoxIcon.Asterisk,MessageBoxDefaultButton.Button1);
					foreach(CAxisObject a in CmyAxis)
						a.AxisClose();
					CmyDeviceObject.DeviceClose();
					this.Close();
					return;
				}
			}
			// No driver group exists yet. Until an axis box is ticked, the object only caches the
			// profile values that GetConfigFile writes into it.
			CmyGroup = new CGroupObject();

			// This must run after CmyGroup is created, because LoadDevInfo and LoadFromInfo write
			// into the group.
			GetConfigFile();

			UInt32 Val = 0;
			Motion.mAcm_AxGetMotionIO(CmyAxis[0].m_AxisHandle, ref Val);
			// Caches the servo-on bit read from the hardware. btnSVON_Click toggles based on this
			// value.
			CmyAxis[0].m_bSevoStatus = (Val & (uint)Math.Pow(2, (double)MP_IO_STATUS.MIO_ALL_SVON)) ==
				(uint)Math.Pow(2, (double)MP_IO_STATUS.MIO_ALL_SVON);
			// Fills the form for axis 0 before the combo box selection is set.
			UpdateFormInfo(CmyAxis[0]);
			SelectedAxis = 0;
			// Setting SelectedIndex raises SelectedIndexChanged, so
			// CboSelectedAxis_SelectedIndexChanged runs here as well.
			CboSelectedAxis.SelectedIndex = SelectedAxis;

			// Started last, so the first tick finds all four axes and the group in place.
			PositionTimer.Enabled = true;
		}

		/// <summary>
		/// Fills the single-axis boxes from the given axis and every group box from CmyGroup, so
		/// switching axis also refreshes page 1. Group profile values come from the driver once a
		/// group exists, and from the cache before that.
		/// </summary>
		private void UpdateFormInfo(CAxisObject MyAxis)
		{
			// The boxes show the values stored on the axis object, not whatever text was in the
			// boxes before.
			txbDistance.Text = Convert.ToString(MyAxis.m_Ptpdistance);
			txbVelLow.Text = Convert.ToString(MyAxis.VelLow);
			txbVelHigh.Text = Convert.ToString(MyAxis.VelHigh);
			txbAcc.Text = Convert.ToString(MyAxis.Acc);
			txbDec.Text = Convert.ToString(MyAxis.Dec);
			txbJerk.Text = Convert.ToString(MyAxis.Jerk);

			// A mode outside 0 to 2 leaves the radio buttons as they were.
			switch(MyAxis.m_moveMode)
			{
				case 0:
					rdoPtoPMove.Checked = true;
					break;
				case 1:
					rdoContinueMove.Checked = true;
					break;
				case 2:
					rdoHoming.Checked = true;
					break;
			}

			txbGpVelHigh.Text = CmyGroup.GpVelHigh.ToString();
			txbGpVelLow.Text = CmyGroup.GpVelLow.ToString();
			txbGpAcc.Text = CmyGroup.GpAcc.ToString();
			txbGpDec.Text = CmyGroup.GpDec.ToString();
			txbGpJerk.Text = CmyGroup.GpJerk.ToString();

			// Arc and line points come from the group's arrays, which LoadFromInfo fills from the
			// saved file at start-up.
			tbxArcCenter1.Text = CmyGroup.CenterArray[0].ToString();
			tbxArcCenter2.Text = CmyGroup.CenterArray[1].ToString();
			tbxArcEnd1.Text = CmyGroup.EndArray[0].ToString();
			tbxArcEnd2.Text = CmyGroup.EndArray[1].ToString();

			// 0 means CW and any other value means CCW. btnARC_Click and btnSetParaMulti_Click use
			// the same pairing.
			if(CmyGroup.ArcDirection == 0)
				rdoCW.Checked = true;
			else
				rdoCCW.Checked = true;

			// 0 shows Relative and any other value shows Absolute.
			if(CmyGroup.m_GpMoveMentMode == 0)
				rdoGpRelative.Checked = true;
			else
				RdoGpAbsolute.Checked = true;

			// Box i gets group end point i through the LineEndArray table.
			for(int i = 0; i < 3; ++i)
				((TextBox)LineEndArray[i]).Text = CmyGroup.LineEndArray[i].ToString();

			txbGpVelLow.Text = CmyGroup.GpVelLow.ToString();
			txbGpVelHigh.Text = CmyGroup.GpVelHigh.ToString();
			txbGpAcc.Text = CmyGroup.GpAcc.ToString();
			txbGpDec.Text = CmyGroup.GpDec.ToString();
			txbGpJerk.Text = CmyGroup.GpJerk.ToString();
		}
		private void btnSetPara_Click(object sender, System.EventArgs e)
		{
			// Values are parsed and assigned one at a time. If one fails to parse, the fields
			// before it keep their new values and the fields after it keep their old ones.
			try
			{
				CmyAxis[SelectedAxis].VelLow = Convert.ToDouble(txbVelLow.Text);
				CmyAxis[SelectedAxis].VelHigh = Convert.ToDouble(txbVelHigh.Text);
				CmyAxis[SelectedAxis].Acc = Convert.ToDouble(txbAcc.Text);
				CmyAxis[SelectedAxis].Dec = Convert.ToDouble(txbDec.Text);
				CmyAxis[SelectedAxis].Jerk = Convert.ToDouble(txbJerk.Text);
				// The distance must be a whole number. Text such as "1.5", an empty box, or a
				// value beyond Int32 throws and goes to the catch.
				CmyAxis[SelectedAxis].m_Ptpdistance = Convert.ToInt32(txbDistance.Text);

				// Only m_moveMode is stored. The arrow buttons read the radio buttons themselves,
				// so this value is used by saving and by UpdateFormInfo.
				if(rdoPtoPMove.Checked == true)
					CmyAxis[SelectedAxis].m_moveMode = (int)HOME_MOVE_MODE.P2P_MOVE;
				else if(rdoContinueMove.Checked == true)
					CmyAxis[SelectedAxis].m_moveMode = (int)HOME_MOVE_MODE.CONTINUE_MOVE;
				else if(rdoHoming.Checked == true)
					CmyAxis[SelectedAxis].m_moveMode  = (int)HOME_MOVE_MODE.HOME_MOVE;
			}
			catch(Exception)
			{
				MessageBox.Show("The format of input value is incorrect", "ADAM5240", MessageBoxButtons.OK, MessageBoxIcon.Asterisk,MessageBoxDefaultButton.Button1);
			}
		}

		/// <summary>
		/// Turns the servo on when the cached flag reads off, and off otherwise. Only the selected
		/// axis is affected.
		/// </summary>
		private void btnSVON_Click(object sender, System.EventArgs e)
		{
			if(CmyAxis[SelectedAxis].m_bSevoStatus == false)
				CmyAxis[SelectedAxis].ServoON(true);
			else
				CmyAxis[SelectedAxis].ServoON(false);
		}

		private void btnStop_Click(object sender, System.EventArgs e)
		{
			// The error is cleared first, and Stop is then issued in every case.
			if(CmyAxis[SelectedAxis].GetAxisState() == AxisState.STA_AX_ERROR_STOP.ToString())
				CmyAxis[SelectedAxis].ResetError();

			CmyAxis[SelectedAxis].Stop();
		}

		private void btnGoNegative_Click(object sender, System.EventArgs e)
		{
			// An axis in error stop is reset first. A move is issued only once the axis reports
			// ready, and otherwise the click does nothing.
			if(CmyAxis[SelectedAxis].GetAxisState() == AxisState.STA_AX_ERROR_STOP.ToString())
				CmyAxis[SelectedAxis].ResetError();

			if(CmyAxis[SelectedAxis].GetAxisState() != AxisState.STA_AX_READY.ToString())
				return;

			// A point-to-point move is relative by the stored distance, negated here, so 1000
			// becomes a move of -1000. A continuous move passes direction 1 from this button.
			if(rdoPtoPMove.Checked == true)
				CmyAxis[SelectedAxis].RelativeMove(CmyAxis[SelectedAxis].m_Ptpdistance * (-1));
			else if(rdoContinueMove.Checked == true)
				CmyAxis[SelectedAxis].ContinueMove(1);
			else if(rdoHoming.Checked == true)
			{
				// Home switch mode 0 selects the plain direction value, and any other value
				// selects the home switch search (Switch...).
				if(CmyAxis[SelectedAxis].m_HomeSwitchMode == 0)
					CmyAxis[SelectedAxis].HomeStart((int)HomeDir.NegDir);
				else
					CmyAxis[SelectedAxis].HomeStart((int)HomeDir.SwitchNeg);
			}
					
		}

		/// <summary>
		/// Mirror of btnGoNegative_Click. The error reset and ready check are the same, the
		/// distance is used as is, the continuous direction is 0, and homing uses the positive
		/// directions.
		/// </summary>
		private void btnGoPositive_Click(object sender, System.EventArgs e)
		{
			if(CmyAxis[SelectedAxis].GetAxisState() == AxisState.STA_AX_ERROR_STOP.ToString())
				CmyAxis[SelectedAxis].ResetError();

			if(CmyAxis[SelectedAxis].GetAxisState() != AxisState.STA_AX_READY.ToString())
				return;

			// For example, with a stored distance of 1000 this moves the selected axis by +1000.
			if(rdoPtoPMove.Checked == true)
				CmyAxis[SelectedAxis].RelativeMove(CmyAxis[SelectedAxis].m_Ptpdistance);
			else if(rdoContinueMove.Checked == true)
				CmyAxis[SelectedAxis].ContinueMove(0);
			else if(rdoHoming.Checked == true)
			{
				if(CmyAxis[SelectedAxis].m_HomeSwitchMode == 0)
					CmyAxis[SelectedAxis].HomeStart((int)HomeDir.PosiDir);
				else
					CmyAxis[SelectedAxis].HomeStart((int)HomeDir.SwitchPosi);
			}
		}

		private void PositionTimer_Tick(object sender, System.EventArgs e)
		{
			// Only the visible tab is refreshed. Tab 0 shows the selected axis, and tab 1 shows
			// all four axes plus the group.
			if(tabMainControl.SelectedIndex == 0)
			{
				// Counters and velocity come from the selected axis object on every tick, so a
				// change of SelectedAxis shows on the next tick.
				txbCommand.Text = Convert.ToString(CmyAxis[SelectedAxis].CommandCounter);
				txbFeedback.Text = Convert.ToString(CmyAxis[SelectedAxis].FeedbackCounter);
				txbCmdVelocity.Text = Convert.ToString(CmyAxis[SelectedAxis].CmdVelocity);
				txbAxisState.Text = CmyAxis[SelectedAxis].GetAxisState();

				// Read once per tick and then tested bit by bit below.
				UInt32 io_status = CmyAxis[SelectedAxis].MotionIOStatus();
				for(int i = 0; i < 18; ++i)
				{
					// These are the bit numbers that have no LED. Their LedArray slots stay null,
					// so casting and setting Image on them would throw. This skip list must match
					// the indices left unassigned in FormADAM5240_Load.
					if(i == 0 || i == 5 || i == 7
						|| i == 8 || i == 10 || i == 11 || i == 12 || i == 15)
						continue;
					// Tests bit i of the status word. For example, i = 13 gives the mask 8192
					// (0x2000). When the bit is set the LED shows image 1, otherwise image 0.
					if((io_status & 
						(uint)Math.Pow(2, i)) == (uint)Math.Pow(2, i))
						((PictureBox)LedArray[i]).Image = imageLEDList.Images[1];
					else
						((PictureBox)LedArray[i]).Image = imageLEDList.Images[0];
				}

				StaAxisState.Text = CmyAxis[SelectedAxis].MotionStatus();

				// The code is shown in hex, so 255 reads "ff". The message is the ErrorCode name,
				// or the bare number if the code is not a member of that enum.
				txbAxLastErrCde.Text = Convert.ToString((long)CmyAxis[SelectedAxis].GetAxLastErrorCode(), 16);
				txbAxLastErrMsg.Text = ((ErrorCode)CmyAxis[SelectedAxis].GetAxLastErrorCode()).ToString();
			}
			else if(tabMainControl.SelectedIndex == 1)
			{
				// Page 1 shows all four axes, whether or not they are in the group.
				txbCmdAxis0.Text = Convert.ToString(CmyAxis[0].CommandCounter);
				txbFeedBackAxis0.Text = Convert.ToString(CmyAxis[0].FeedbackCounter);
				txbCmdAxis1.Text = Convert.ToString(CmyAxis[1].CommandCounter);
				txbFeedBackAxis1.Text = Convert.ToString(CmyAxis[1].FeedbackCounter);
				txbCmdAxis2.Text = Convert.ToString(CmyAxis[2].CommandCounter);
				txbFeedBackAxis2.Text = Convert.ToString(CmyAxis[2].FeedbackCounter);
				txbCmdAxis3.Text = Convert.ToString(CmyAxis[3].CommandCounter);
				txbFeedBackAxis3.Text = Convert.ToString(CmyAxis[3].FeedbackCounter);
				// The raw group state is cast to GroupState so it shows by name.
				txbGroupState.Text = ((GroupState)CmyGroup.GroupState()).ToString();

				// Starting at SUCCESS means that when DevAxesCount is 0 the loop never runs, and
				// the fallback below still fills the fields.
				uint LastErrorCode = (uint)ErrorCode.SUCCESS;
				// Shows the first axis, in index order, that has a non-zero last error.
				for(uint i = 0; i < CmyDeviceObject.DevAxesCount; ++i)
				{
					LastErrorCode = CmyAxis[i].GetAxLastErrorCode();
					if(LastErrorCode != (uint)ErrorCode.SUCCESS)
					{
						// The axis index is shown by its AxID name.
						txbErrAxis.Text = ((AxID)i).ToString();
						txbGpLastErrCde.Text = Convert.ToString((long)LastErrorCode, 16);
						txbGpLastErrMsg.Text = ((ErrorCode)LastErrorCode).ToString();
						break;
					}
				}
				// With no error on any axis, the fields fall back to X-Axis and code 0.
				if(LastErrorCode == (uint)ErrorCode.SUCCESS)
				{
					txbErrAxis.Text = "X-Axis";
					txbGpLastErrCde.Text = "0";
					txbGpLastErrMsg.Text = ((ErrorCode)LastErrorCode).ToString();
				}
			}
		}

		/// <summary>
		/// Only the selected axis's counters are reset.
		/// </summary>
		private void btnResetCounter_Click(object sender, System.EventArgs e)
		{
			CmyAxis[SelectedAxis].ResetCounter();
		}
		private void btnHome_Click(object sender, System.EventArgs e)
		{
			// Each settings dialog works on the axis that is selected when the button is pressed.
			FormHomeSetting HomeSetting = new FormHomeSetting(CmyAxis[SelectedAxis]);
			// Modal. The settings the dialog changes apply to the axis object it was given.
			HomeSetting.ShowDialog();
		}

		private void btnMotionIO_Click(object sender, System.EventArgs e)
		{
			// Modal, working on the selected axis object, as the Home dialog does.
			FormMotionIOSetting MotionIOSetting = new FormMotionIOSetting(CmyAxis[SelectedAxis]);
			MotionIOSetting.ShowDialog();
		}

		private void btnPulseIOset_Click(object sender, System.EventArgs e)
		{			
			// Modal, working on the selected axis object, as the Home dialog does.
			FormPulseIOSetting PulseIOSetting = new FormPulseIOSetting(CmyAxis[SelectedAxis]);
			PulseIOSetting.ShowDialog();

		}

		private void FormLib5240_Closing(object sender, System.ComponentModel.CancelEventArgs e)
		{
			// Load closes the form before these exist when the device or an axis fails to open,
			// and has already closed what it opened.
			if(CmyGroup == null || CmyAxis[0] == null)
				return;
			if(CmyGroup != null)
			{
				// The state is read again after the reset, so a group that was in error is not
				// also sent a stop.
				if(CmyGroup.GroupState() == (uint)GroupState.STA_Gp_ErrorStop)
					CmyGroup.GroupResetError();
				if(CmyGroup.GroupState() == (uint)GroupState.STA_Gp_Motion)
					CmyGroup.GroupStop();
			}

			// Every axis is reset if it is in error stop and then stopped, whatever its state.
			foreach(CAxisObject o in CmyAxis)
			{
				// Axis state is compared by its name text, as in the move and stop handlers.
				if(o.GetAxisState() == AxisState.STA_AX_ERROR_STOP.ToString())
					o.ResetError();
				// The stop is sent after any reset, so an axis that was in error stop is also
				// stopped.
				o.Stop();
			}
			// The timer is stopped before the handles below are closed, so no later tick reads a
			// closed axis.
			PositionTimer.Enabled = false;

			// Saving happens here, after the stops, so the counters restored by LoadFromInfo at
			// the next start are the final ones.
			SaveConfigFile();
			// The group is closed first, then the axes, then the device. This is the reverse of
			// the order in which they were opened.
			CmyGroup.GroupClose();
			foreach(CAxisObject o in CmyAxis)
				o.AxisClose();
			CmyDeviceObject.DeviceClose();

		}

		private void SaveConfigFile()
		{
			try
			{
				// Both structures are filled before the registry lookup. A failure anywhere is
				// shown as a message, and closing still goes on.
				StructFileIO.MOT_DEV_CONFIG DeviceConfig = new StructFileIO.MOT_DEV_CONFIG();
				// Form_Dev_Info holds the form values and counters, and MOT_DEV_CONFIG holds the
				// axis and group hardware settings, as SaveFromInfo and SaveDevInfo fill them.
				Form_Dev_Info FormConfig = new Form_Dev_Info();
				SaveFromInfo(FormConfig);
				SaveDevInfo(DeviceConfig);

				uint HK = 0x80000002;		//HKEY_LOCAL_MACHINE
				string Key_Name = "Software\\Advantech\\Advantech Adam.NET Utility\\";
				string Key_Axis = "Path";
				string strPath = Registry.GetString(HK, Key_Name, Key_Axis);
				// Drops the last character of the stored path, and the suffixes below then begin
				// with a backslash. A null or empty value throws here, and the catch reports it.
				strPath = strPath.Substring(0, strPath.Length -1);

				// The device number is joined in with its default ToString. A number of 18 gives
				// the files F18.dat (form values) and 18.dat (device settings), while the label
				// shows "12".
				string FormFileConfigFile = strPath + "\\Adam.NET Utility\\program\\plug\\F"  + CmyDeviceObject.m_DeviceNumber + ".dat";
				string MotDevFile =strPath + "\\Adam.NET Utility\\program\\plug\\" + CmyDeviceObject.m_DeviceNumber + ".dat";

				// The device file is written first. If that throws, the form file is not written.
				DeviceConfig.WriteToBinaryFile(MotDevFile);
				FormConfig.WriteToBinaryFile(FormFileConfigFile);
			}
			catch(Exception e)
			{
				MessageBox.Show(e.Message, "ADAM5240", MessageBoxButtons.OK, MessageBoxIcon.Asterisk,MessageBoxDefaultButton.Button1);
			}
			return;
		}
        /// <summary>
        /// Called once from Load. It builds the same two paths as SaveConfigFile, and the two must
        /// stay identical for settings to carry across runs.
        /// </summary>
        private void GetConfigFile()
		{
			try
			{
				uint HK = 0x80000002;		//HKEY_LOCAL_MACHINE
				string Key_Name = "Software\\Advantech\\Advantech Adam.NET Utility\\";
				string Key_Axis = "Path";
				string strPath = Registry.GetString(HK, Key_Name, Key_Axis);
				// Same trim as in SaveConfigFile. A missing registry value throws into the catch,
				// and the defaults stay.
				strPath = strPath.Substring(0, strPath.Length -1);


				string FormFileConfigFile = strPath + "\\Adam.NET Utility\\program\\plug\\F" +  CmyDeviceObject.m_DeviceNumber + ".dat";
				string MotDevFile = strPath + "\\Adam.NET Utility\\program\\plug\\" + CmyDeviceObject.m_DeviceNumber + ".dat";
				
				// Both files must exist and read whole. If either one is missing or short, nothing
				// is loaded and the defaults stay in place.
				if(File.Exists(FormFileConfigFile) == false)
					return;

				if(File.Exists(MotDevFile) == false)
					return;

				Form_Dev_Info FormConfig = new Form_Dev_Info();
				if(FormConfig.ReadFromBinaryFile(FormFileConfigFile) == false)
					return;
				
				StructFileIO.MOT_DEV_CONFIG MotDevConfig = new StructFileIO.MOT_DEV_CONFIG();
				if(MotDevConfig.ReadFromBinaryFile(MotDevFile) == false)
					return;
				
				// Device settings are applied before the saved form values and counters.
				LoadDevInfo(MotDevConfig);
				LoadFromInfo(FormConfig);				
			}
			catch(Exception e)
			{
				MessageBox.Show(e.Message, "ADAM5240", MessageBoxButtons.OK, MessageBoxIcon.Asterisk,MessageBoxDefaultButton.Button1);
			}
		}

		/// <summary>
		/// Copies per-axis settings for each axis the device reports. Group settings come from
		/// group entry 0 only.
		/// </summary>
		private void LoadDevInfo(StructFileIO.MOT_DEV_CONFIG MotDevConfig)
		{
			//Restore Axis Data
			for(int i = 0; i < CmyDeviceObject.DevAxesCount; ++i)
			{
				// Each assignment goes through a CAxisObject setter. The loop runs to
				// DevAxesCount, while CmyAxis has four slots.
				CmyAxis[i].AlmEnable = MotDevConfig.MotAxConfig(i).AlmEnable;
				CmyAxis[i].AlmLogic = MotDevConfig.MotAxConfig(i).AlmLogic;
				CmyAxis[i].ElLogic = MotDevConfig.MotAxConfig(i).ElLogic;
				CmyAxis[i].ElReact = MotDevConfig.MotAxConfig(i).ElReact;
				CmyAxis[i].EzLogic = MotDevConfig.MotAxConfig(i).EzLogic;
				CmyAxis[i].InpEnable = MotDevConfig.MotAxConfig(i).InpEnable;
				CmyAxis[i].InpLogic = MotDevConfig.MotAxConfig(i).InpLogic;
				CmyAxis[i].MaxAcc = MotDevConfig.MotAxConfig(i).MaxAcc;
				CmyAxis[i].MaxDec = MotDevConfig.MotAxConfig(i).MaxDec;
				CmyAxis[i].MaxVel = MotDevConfig.MotAxConfig(i).MaxVel;
				CmyAxis[i].OrgLogic = MotDevConfig.MotAxConfig(i).OrgLogic;
				CmyAxis[i].PulseInMode =  MotDevConfig.MotAxConfig(i).PlsInMde;
				CmyAxis[i].PulseOutMode =  MotDevConfig.MotAxConfig(i).PlsOutMde;
				CmyAxis[i].PulsePerUnit = MotDevConfig.MotAxConfig(i).PlsPerUnit;
				CmyAxis[i].SwMelEnable = MotDevConfig.MotAxConfig(i).SwMelEnable;
				CmyAxis[i].SwMelValue = MotDevConfig.MotAxConfig(i).SwMelValue;
				CmyAxis[i].SwPelEnable = MotDevConfig.MotAxConfig(i).SwPelEnable;
				CmyAxis[i].SwPelValue = MotDevConfig.MotAxConfig(i).SwPelValue;
			}


			//Restore Group Data
			CmyGroup.GpMaxVel = MotDevConfig.MotGpConfig(0).MaxVel;
			CmyGroup.GpMaxAcc = MotDevConfig.MotGpConfig(0).MaxAcc;
			CmyGroup.GpMaxDec = MotDevConfig.MotGpConfig(0).MaxDec;
		}
		/// <summary>
		/// Restores the counters, velocity profile and move modes for each axis, then the group's
		/// line, arc and speed values.
		/// </summary>
		private void LoadFromInfo(Form_Dev_Info FormConfig)
		{
			//Restore Axis Data
			for(int i = 0; i < CmyDeviceObject.DevAxesCount; ++i)
			{
				// The saved counters are written back, so the positions continue from the values
				// saved at the last close.
				CmyAxis[i].CommandCounter = FormConfig.FormAxInfo(i).cmdPosition;
				CmyAxis[i].FeedbackCounter = FormConfig.FormAxInfo(i).feedbackPosition;
				CmyAxis[i].m_Ptpdistance = FormConfig.FormAxInfo(i).Ptpdistance;
				CmyAxis[i].VelLow = FormConfig.FormAxInfo(i).VelLow;
				CmyAxis[i].VelHigh = FormConfig.FormAxInfo(i).VelHigh;
				CmyAxis[i].Acc = FormConfig.FormAxInfo(i).Acc;
				CmyAxis[i].Dec = FormConfig.FormAxInfo(i).Dec;
				CmyAxis[i].Jerk = FormConfig.FormAxInfo(i).Jerk;
				CmyAxis[i].HomeMode = FormConfig.FormAxInfo(i).homeMode;
				CmyAxis[i].m_moveMode = FormConfig.FormAxInfo(i).moveMode;
				CmyAxis[i].m_HomeSwitchMode = FormConfig.FormAxInfo(i).homeSwitchMode;
			}
			//Restore Group Data
			CmyGroup.LineEndArray[0] = FormConfig.FormGPInfo(0).GpLineEndArray(0).LineEndValue;
			CmyGroup.LineEndArray[1] = FormConfig.FormGPInfo(0).GpLineEndArray(1).LineEndValue;
			CmyGroup.LineEndArray[2] = FormConfig.FormGPInfo(0).GpLineEndArray(2).LineEndValue;
			CmyGroup.CenterArray[0] = FormConfig.FormGPInfo(0).GpCenterArray(0).CenterValue;
			CmyGroup.CenterArray[1] = FormConfig.FormGPInfo(0).GpCenterArray(1).CenterValue;
			CmyGroup.EndArray[0] = FormConfig.FormGPInfo(0).GpEndArray(0).EndValue;
			CmyGroup.EndArray[1] = FormConfig.FormGPInfo(0).GpEndArray(1).EndValue;
			CmyGroup.ArcDirection = FormConfig.FormGPInfo(0).GpArcDirection;
			CmyGroup.m_GpMoveMentMode = FormConfig.FormGPInfo(0).MovementMode;
			// At start-up these setters also only cache, and the values reach the driver when the
			// group is created.
			CmyGroup.GpVelHigh = FormConfig.FormGPInfo(0).GpVelHigh;
			CmyGroup.GpVelLow = FormConfig.FormGPInfo(0).GpVelLow;
			CmyGroup.GpAcc = FormConfig.FormGPInfo(0).GpAcc;
			CmyGroup.GpDec = FormConfig.FormGPInfo(0).GpDec;
			CmyGroup.GpJerk = FormConfig.FormGPInfo(0).GpJerk;
		}
		/// <summary>
		/// Field-for-field mirror of LoadDevInfo. A field added to one must be added to the other,
		/// or it will not survive a save and load.
		/// </summary>
		private void SaveDevInfo(StructFileIO.MOT_DEV_CONFIG MotDevConfig)
		{
			//Store Axis Data
			for(int i = 0; i < CmyDeviceObject.DevAxesCount; ++i)
			{
				MotDevConfig.MotAxConfig(i).AlmEnable = CmyAxis[i].AlmEnable;
				MotDevConfig.MotAxConfig(i).AlmLogic = CmyAxis[i].AlmLogic;
				MotDevConfig.MotAxConfig(i).ElLogic = CmyAxis[i].ElLogic;
				MotDevConfig.MotAxConfig(i).ElReact = CmyAxis[i].ElReact;
				MotDevConfig.MotAxConfig(i).EzLogic = CmyAxis[i].EzLogic;
				MotDevConfig.MotAxConfig(i).InpEnable = CmyAxis[i].InpEnable;
				MotDevConfig.MotAxConfig(i).InpLogic = CmyAxis[i].InpLogic;
				MotDevConfig.MotAxConfig(i).MaxAcc = CmyAxis[i].MaxAcc;
				MotDevConfig.MotAxConfig(i).MaxDec = CmyAxis[i].MaxDec;
				MotDevConfig.MotAxConfig(i).MaxVel = CmyAxis[i].MaxVel;
				MotDevConfig.MotAxConfig(i).OrgLogic = CmyAxis[i].OrgLogic;
				MotDevConfig.MotAxConfig(i).PlsInMde =  CmyAxis[i].PulseInMode;
				MotDevConfig.MotAxConfig(i).PlsOutMde = CmyAxis[i].PulseOutMode;
				MotDevConfig.MotAxConfig(i).PlsPerUnit = CmyAxis[i].PulsePerUnit;
				MotDevConfig.MotAxConfig(i).SwMelEnable = CmyAxis[i].SwMelEnable;
				MotDevConfig.MotAxConfig(i).SwMelValue = CmyAxis[i].SwMelValue;
				MotDevConfig.MotAxConfig(i).SwPelEnable = CmyAxis[i].SwPelEnable;
				MotDevConfig.MotAxConfig(i).SwPelValue = CmyAxis[i].SwPelValue;
			}

			//Store Group Data
			MotDevConfig.MotGpConfig(0).MaxVel = CmyGroup.GpMaxVel;
			MotDevConfig.MotGpConfig(0).MaxAcc = CmyGroup.GpMaxAcc;
			MotDevConfig.MotGpConfig(0).MaxDec = CmyGroup.GpMaxDec;
		}

		/// <summary>
		/// Mirror of LoadFromInfo. Counters are read at the moment of saving, which Closing does
		/// after it has stopped motion.
		/// </summary>
		private void SaveFromInfo(Form_Dev_Info FormConfig)
		{
			//Store Axis Data
			for(int i = 0; i < CmyDeviceObject.DevAxesCount; ++i)
			{
				FormConfig.FormAxInfo(i).cmdPosition = CmyAxis[i].CommandCounter;
				FormConfig.FormAxInfo(i).feedbackPosition = CmyAxis[i].FeedbackCounter;
				FormConfig.FormAxInfo(i).Ptpdistance = CmyAxis[i].m_Ptpdistance;
				FormConfig.FormAxInfo(i).VelLow = CmyAxis[i].VelLow;
				FormConfig.FormAxInfo(i).VelHigh = CmyAxis[i].VelHigh;
				FormConfig.FormAxInfo(i).Acc = CmyAxis[i].Acc;
				FormConfig.FormAxInfo(i).Dec = CmyAxis[i].Dec;
				FormConfig.FormAxInfo(i).Jerk = CmyAxis[i].Jerk;
				FormConfig.FormAxInfo(i).homeMode = CmyAxis[i].HomeMode;
				FormConfig.FormAxInfo(i).moveMode = CmyAxis[i].m_moveMode;
				FormConfig.FormAxInfo(i).homeSwitchMode = CmyAxis[i].m_HomeSwitchMode;
			}
			//Store Group Data
			FormConfig.FormGPInfo(0).GpLineEndArray(0).LineEndValue = CmyGroup.LineEndArray[0];
			FormConfig.FormGPInfo(0).GpLineEndArray(1).LineEndValue = CmyGroup.LineEndArray[1];
			FormConfig.FormGPInfo(0).GpLineEndArray(2).LineEndValue = CmyGroup.LineEndArray[2];
			FormConfig.FormGPInfo(0).GpCenterArray(0).CenterValue = CmyGroup.CenterArray[0];
			FormConfig.FormGPInfo(0).GpCenterArray(1).CenterValue = CmyGroup.CenterArray[1];
			FormConfig.FormGPInfo(0).GpEndArray(0).EndValue = CmyGroup.EndArray[0];
			FormConfig.FormGPInfo(0).GpEndArray(1).EndValue = CmyGroup.EndArray[1];
			FormConfig.FormGPInfo(0).GpArcDirection = CmyGroup.ArcDirection;
			FormConfig.FormGPInfo(0).MovementMode = CmyGroup.m_GpMoveMentMode;
			FormConfig.FormGPInfo(0).GpVelHigh = CmyGroup.GpVelHigh;
			FormConfig.FormGPInfo(0).GpVelLow = CmyGroup.GpVelLow;
			FormConfig.FormGPInfo(0).GpAcc = CmyGroup.GpAcc;
			FormConfig.FormGPInfo(0).GpDec = CmyGroup.GpDec;
			FormConfig.FormGPInfo(0).GpJerk = CmyGroup.GpJerk;
		}

		private void CboSelectedAxis_SelectedIndexChanged(object sender, System.EventArgs e)
		{
			// Set before UpdateFormInfo so the timer and every single-axis handler switch to the
			// new axis at once.
			SelectedAxis = CboSelectedAxis.SelectedIndex;
			UpdateFormInfo(CmyAxis[SelectedAxis]);

			UInt32 Val = 0;
			// The return of this IO read is not checked. It is the same read Load makes for axis
			// 0.
			Motion.mAcm_AxGetMotionIO(CmyAxis[SelectedAxis].m_AxisHandle, ref Val);
			// The servo-on state is read again for the newly chosen axis, so the SVON button
			// toggles the right way.
			CmyAxis[SelectedAxis].m_bSevoStatus = (Val & (uint)Math.Pow(2, (double)MP_IO_STATUS.MIO_ALL_SVON)) ==
				(uint)Math.Pow(2, (double)MP_IO_STATUS.MIO_ALL_SVON);
		}

		private void btnLine_Click(object sender, System.EventArgs e)
		{
			try
			{
				// A group in error is reset first. A line move starts only from the ready state,
				// and otherwise the click does nothing.
				if(CmyGroup.GroupState() == (uint)GroupState.STA_Gp_ErrorStop)
					CmyGroup.GroupResetError();
				
				if(CmyGroup.GroupState() != (uint)GroupState.STA_Gp_Ready)
					return;

				// The end points are read from the boxes at click time, so Set Parameter is not
				// needed first. Relative or absolute comes from the radio button, not from
				// m_GpMoveMentMode.
				for(int i = 0; i < 3; ++i)
					CmyGroup.LineEndArray[i] = Convert.ToInt32(((TextBox)LineEndArray[i]).Text);

				// A parse failure above, or an exception from Line, ends in the same "Invalid Line
				// Command" message.
				CmyGroup.Line(rdoGpRelative.Checked);

			}
			catch(Exception)
			{
				MessageBox.Show("Invalid Line Command", "ADAM5240", MessageBoxButtons.OK, MessageBoxIcon.Asterisk,MessageBoxDefaultButton.Button1);
			}
		}

		private void btnARC_Click(object sender, System.EventArgs e)
		{
			try
			{
				if(CmyGroup.GroupState() == (uint)GroupState.STA_Gp_ErrorStop)
					CmyGroup.GroupResetError();
				
				if(CmyGroup.GroupState() != (uint)GroupState.STA_Gp_Ready)
					return;

				// The centre, end and direction are taken from the form on each click. A
				// non-integer entry throws before Arc is called.
				CmyGroup.CenterArray[0] = Convert.ToInt32(tbxArcCenter1.Text);
				// A failure part way leaves the earlier array entries already replaced.
				CmyGroup.CenterArray[1] = Convert.ToInt32(tbxArcCenter2.Text);
				CmyGroup.EndArray[0] = Convert.ToInt32(tbxArcEnd1.Text);
				CmyGroup.EndArray[1] = Convert.ToInt32(tbxArcEnd2.Text);
				// The arc direction follows the radio buttons on each click, not the stored
				// ArcDirection.
				if(rdoCW.Checked == true)
					CmyGroup.ArcDirection = (int)ArcDir.DIR_CW;
				else
					CmyGroup.ArcDirection = (int)ArcDir.DIR_CCW;

				CmyGroup.Arc(rdoGpRelative.Checked);

			}
			catch(Exception)
			{
				MessageBox.Show("Invalid Arc Command", "ADAM5240", MessageBoxButtons.OK, MessageBoxIcon.Asterisk,MessageBoxDefaultButton.Button1);
			}
		}

		/// <summary>
		/// Stores every group value from the form. The speeds go through the setters and reach the
		/// driver only when a group exists. As in btnSetPara_Click, a parse failure stops part way
		/// and keeps the values already assigned.
		/// </summary>
		private void btnSetParaMulti_Click(object sender, System.EventArgs e)
		{
			try
			{
				CmyGroup.GpVelHigh = Convert.ToDouble(txbGpVelHigh.Text);
				CmyGroup.GpVelLow = Convert.ToDouble(txbGpVelLow.Text);
				CmyGroup.GpAcc = Convert.ToDouble(txbGpAcc.Text);
				CmyGroup.GpDec = Convert.ToDouble(txbGpDec.Text);
				CmyGroup.GpJerk = Convert.ToDouble(txbGpJerk.Text);
				CmyGroup.CenterArray[0] = Convert.ToInt32(tbxArcCenter1.Text);
				CmyGroup.CenterArray[1] = Convert.ToInt32(tbxArcCenter2.Text);
				CmyGroup.EndArray[0] = Convert.ToInt32(tbxArcEnd1.Text);
				CmyGroup.EndArray[1] = Convert.ToInt32(tbxArcEnd2.Text);

				if(rdoCW.Checked == true)
					CmyGroup.ArcDirection = (int)ArcDir.DIR_CW;
				else
					CmyGroup.ArcDirection = (int)ArcDir.DIR_CCW;

				// Only stored, for saving and for UpdateFormInfo. Line and Arc take relative or
				// absolute from the radio button at click time.
				if(rdoGpRelative.Checked == true)
					CmyGroup.m_GpMoveMentMode = (int)MOVEMENT_MODE.RELATIVE;
				else
					CmyGroup.m_GpMoveMentMode = (int)MOVEMENT_MODE.ABSOLUTE;

				// Index i of LineEndArray (the text boxes) maps to index i of the group's
				// LineEndArray.
				for(int i = 0; i < 3; ++i)
					CmyGroup.LineEndArray[i] = Convert.ToInt32(((TextBox)LineEndArray[i]).Text);


			}
			catch(Exception)
			{
				MessageBox.Show("The format of input value is incorrect", "ADAM5240", MessageBoxButtons.OK, MessageBoxIcon.Asterisk,MessageBoxDefaultButton.Button1);
			}

		}

		private void btnStopMulti_Click(object sender, System.EventArgs e)
		{
			if(CmyGroup.GroupState() == (uint)GroupState.STA_Gp_ErrorStop)
				CmyGroup.GroupResetError();
			// The group stop is issued whether or not the group is moving.
			CmyGroup.GroupStop();
		}

		private void btnResetCntMulti_Click(object sender, System.EventArgs e)
		{
			// Counters on all four axes are reset, whether or not an axis is in the group.
			CmyAxis[0].ResetCounter();
			CmyAxis[1].ResetCounter();
			CmyAxis[2].ResetCounter();
			CmyAxis[3].ResetCounter();
		}

		private void btnSVONMulti_Click(object sender, System.EventArgs e)
		{
			// All four axes are switched the same way, based only on axis 0's cached servo status.
			if(CmyAxis[0].m_bSevoStatus == false)
			{
				CmyAxis[0].ServoON(true);
				CmyAxis[1].ServoON(true);
				CmyAxis[2].ServoON(true);
				CmyAxis[3].ServoON(true);
			}
			else
			{
				CmyAxis[0].ServoON(false);
				CmyAxis[1].ServoON(false);
				CmyAxis[2].ServoON(false);
				CmyAxis[3].ServoON(false);
			}
		}

		private void btnPathEditor_Click(object sender, System.EventArgs e)
		{
			// The path editor runs on its own. Its output is used only through the file picked in
			// btnPathMove_Click.
			PathEditorCE PathEditor = new PathEditorCE();
			PathEditor.ShowDialog();
		}

		/// <summary>
		/// Axis 0 is X. The order in which boxes are ticked sets the group's axis order, so the
		/// first ticked axis takes the first line-end and arc value.
		/// </summary>
		private void cbxXaxis_Click(object sender, System.EventArgs e)
		{
			// Click is raised after the box has toggled, so Checked already holds the new state.
			if(cbxXaxis.Checked == true)
			{
				// The group is held to three axes because the line move reads only three end-point
				// boxes.
				if(CmyGroup.AxisCount == 3)
				{
					MessageBox.Show("Only three axes can be selected", "ADAM5240", MessageBoxButtons.OK, MessageBoxIcon.Asterisk,MessageBoxDefaultButton.Button1);
					// Setting Checked in code does not raise Click, so this undo does not reach
					// RemoveAxis. The group keeps its three axes.
					cbxXaxis.Checked = false;
					return;
				}
				CmyGroup.AddAxis(CmyAxis[0]);
			}
			else
				CmyGroup.RemoveAxis(CmyAxis[0]);
		}

		private void cbxYaxis_Click(object sender, System.EventArgs e)
		{
			// Same as cbxXaxis_Click, for axis 1.
			if(cbxYaxis.Checked == true)
			{
				if(CmyGroup.AxisCount == 3)
				{
					MessageBox.Show("Only three axes can be selected", "ADAM5240", MessageBoxButtons.OK, MessageBoxIcon.Asterisk,MessageBoxDefaultButton.Button1);
					cbxYaxis.Checked = false;
					return;
				}
				CmyGroup.AddAxis(CmyAxis[1]);
			}
			else
				CmyGroup.RemoveAxis(CmyAxis[1]);
		}

		private void cbxZaxis_Click(object sender, System.EventArgs e)
		{
			// Same as cbxXaxis_Click, for axis 2.
			if(cbxZaxis.Checked == true)
			{
				if(CmyGroup.AxisCount == 3)
				{
					MessageBox.Show("Only three axes can be selected", "ADAM5240", MessageBoxButtons.OK, MessageBoxIcon.Asterisk,MessageBoxDefaultButton.Button1);
					cbxZaxis.Checked = false;
					return;
				}
				CmyGroup.AddAxis(CmyAxis[2]);
			}
			else
				CmyGroup.RemoveAxis(CmyAxis[2]);
		}

		private void cbxUaxis_Click(object sender, System.EventArgs e)
		{
			// Same as cbxXaxis_Click, for axis 3.
			if(cbxUaxis.Checked == true)
			{
				if(CmyGroup.AxisCount == 3)
				{
					MessageBox.Show("Only three axes can be selected", "ADAM5240", MessageBoxButtons.OK, MessageBoxIcon.Asterisk,MessageBoxDefaultButton.Button1);
					cbxUaxis.Checked = false;
					return;
				}
				CmyGroup.AddAxis(CmyAxis[3]);
			}
			else
				CmyGroup.RemoveAxis(CmyAxis[3]);
		}

		private void btnWriteToINI_Click(object sender, System.EventArgs e)
		{
			try
			{
				// Only device settings are saved here, not the velocity profile or group moves.
				// The snapshot is taken before the dialog opens.
				StructFileIO.MOT_DEV_CONFIG MotDevConfig = new StructFileIO.MOT_DEV_CONFIG();
				SaveDevInfo(MotDevConfig);

				if(SaveSettingDialog.ShowDialog() != DialogResult.OK)
					return;
				// A false return and an exception both end in the same failure message.
				bool bRet = MotDevConfig.WriteToBinaryFile(SaveSettingDialog.FileName);
				if(bRet == false)
					MessageBox.Show("Failed to save setting.", "ADAM5240", MessageBoxButtons.OK, MessageBoxIcon.Asterisk,MessageBoxDefaultButton.Button1);
				return;
			}
			catch(Exception)
			{
				MessageBox.Show("Failed to save setting.", "ADAM5240", MessageBoxButtons.OK, MessageBoxIcon.Asterisk,MessageBoxDefaultButton.Button1);
				return;
			}
		}

		private void btnReadFromINI_Click(object sender, System.EventArgs e)
		{
			try
			{
				// Cancelling the dialog leaves all settings untouched.
				if(LoadSettingDialog.ShowDialog() != DialogResult.OK)
					return;

				bool bRet;

				StructFileIO.MOT_DEV_CONFIG MotDevConfig = new StructFileIO.MOT_DEV_CONFIG();
				// A false return means the file could not be read in full, and nothing is applied.
				bRet = MotDevConfig.ReadFromBinaryFile(LoadSettingDialog.FileName);

				if(bRet == false)
				{
					MessageBox.Show("Failed to load setting.", "ADAM5240", MessageBoxButtons.OK, MessageBoxIcon.Asterisk,MessageBoxDefaultButton.Button1);
					return;
				}

				// Only device settings are applied from the file. UpdateFormInfo then refreshes
				// the form from the axis and group values.
				LoadDevInfo(MotDevConfig);
				// The form is refreshed for the selected axis only. Other axes show their new
				// values when selected.
				UpdateFormInfo(CmyAxis[SelectedAxis]);
			}
			catch(Exception)
			{
				MessageBox.Show("Failed to load setting.", "ADAM5240", MessageBoxButtons.OK, MessageBoxIcon.Asterisk,MessageBoxDefaultButton.Button1);
			}
		}

		private void btnPathMove_Click(object sender, System.EventArgs e)
		{
			if(CmyGroup.GroupState() == (uint)GroupState.STA_Gp_ErrorStop)
				CmyGroup.GroupResetError();
				
			// Like line and arc, a path move starts only when the group is ready after any error
			// reset.
			if(CmyGroup.GroupState() != (uint)GroupState.STA_Gp_Ready)
				return;

			if(LoadPathDataDialog.ShowDialog() != DialogResult.OK)
				return;

			// PathMove fills this with the segment count of the loaded path.
			uint PathLast = 0;
			string PathFile = LoadPathDataDialog.FileName;

			// PathMove reports driver errors in its own message boxes, and it unloads the path
			// after the move call.
			CmyGroup.PathMove(PathFile, ref PathLast);

		}

		private void btnSpeedRange_Click(object sender, System.EventArgs e)
		{
			// Modal. The dialog may change the axis maxima before the caps below are applied.
			FormSpeedRange SpeedRange = new FormSpeedRange(CmyAxis[SelectedAxis]);
			SpeedRange.ShowDialog();
			// Only upper bounds are applied after the range dialog. For example, with MaxVel 5000,
			// a VelHigh of 8000 becomes 5000. Jerk and distance are left unchanged.
			if(CmyAxis[SelectedAxis].VelHigh > CmyAxis[SelectedAxis].MaxVel)
				CmyAxis[SelectedAxis].VelHigh = CmyAxis[SelectedAxis].MaxVel;
			if(CmyAxis[SelectedAxis].VelLow > CmyAxis[SelectedAxis].MaxVel)
				CmyAxis[SelectedAxis].VelLow = CmyAxis[SelectedAxis].MaxVel;
			if(CmyAxis[SelectedAxis].Acc > CmyAxis[SelectedAxis].MaxAcc)
				CmyAxis[SelectedAxis].Acc = CmyAxis[SelectedAxis].MaxAcc;
			if(CmyAxis[SelectedAxis].Dec > CmyAxis[SelectedAxis].MaxDec)
				CmyAxis[SelectedAxis].Dec = CmyAxis[SelectedAxis].MaxDec;
			
			// The boxes are refreshed with the capped values. The jerk and distance boxes are left
			// as they were.
			txbVelHigh.Text = Convert.ToString(CmyAxis[SelectedAxis].VelHigh);
			txbVelLow.Text = Convert.ToString(CmyAxis[SelectedAxis].VelLow);
			txbAcc.Text = Convert.ToString(CmyAxis[SelectedAxis].Acc);
			txbDec.Text = Convert.ToString(CmyAxis[SelectedAxis].Dec);
		}

		private void btnGpSpeedRange_Click(object sender, System.EventArgs e)
		{
			// Modal. FormGpSpeedRange writes the three group maxima through the CGroupObject
			// setters.
			FormGpSpeedRange GroupSpeedRange = new FormGpSpeedRange(CmyGroup);
			GroupSpeedRange.ShowDialog();
			// Same rule for the group: speeds are capped at GpMaxVel, and Acc and Dec at their
			// group maximums.
			if(CmyGroup.GpVelHigh > CmyGroup.GpMaxVel)
				CmyGroup.GpVelHigh = CmyGroup.GpMaxVel;
			if(CmyGroup.GpVelLow > CmyGroup.GpMaxVel)
				CmyGroup.GpVelLow = CmyGroup.GpMaxVel;
			if(CmyGroup.GpAcc > CmyGroup.GpMaxAcc)
				CmyGroup.GpAcc = CmyGroup.GpMaxAcc;
			if(CmyGroup.GpDec > CmyGroup.GpMaxDec)
				CmyGroup.GpDec = CmyGroup.GpMaxDec;
			// For example, a GpMaxVel lowered to 3000 turns a GpVelHigh of 5000 into 3000, and
			// that value is shown here.
			txbGpVelHigh.Text = Convert.ToString(CmyGroup.GpVelHigh);
			txbGpVelLow.Text = Convert.ToString(CmyGroup.GpVelLow);
			txbGpAcc.Text = Convert.ToString(CmyGroup.GpAcc);
			txbGpDec.Text = Convert.ToString(CmyGroup.GpDec);
		}
	}
}
