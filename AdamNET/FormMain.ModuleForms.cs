/*
 * Handles a click on a module node in the device tree. It acts only when the node's ImageIndex is
 * 12. The route is chosen by tree shape: parent image 34 opens the AdamControl driver; grandparent
 * 2 or 25 opens a serial port (grandparent 25 reads its settings from the dsUserDfd data set, or
 * opens sockets when the parent is not 10, 20 or 36); grandparent 4 opens TCP and UDP sockets to a
 * unit found through adamList. In each route the node's children are cleared, a switch on the type
 * from GetAdam5000Type rebuilds the channel entries, and the matching module form is placed in
 * panelMain. The connection fields and form fields are replaced on every selection, and
 * statusBarMain is handed by ref to each form.
 */
using System;
using System.Windows.Forms;

namespace AdamNET
{
	public partial class FormMain : System.Windows.Forms.Form
	{
		/// <summary>
		/// The parameter is the tree node itself, not event arguments. It must be at least two
		/// levels deep, because every route reads e.Parent and all but the driver route read
		/// e.Parent.Parent. A node with an ImageIndex other than 12 changes only the status text. A
		/// grandparent index other than 2, 25 or 4, with a parent other than 34, does nothing
		/// further.
		/// </summary>
		private void treeViewAfterSelect_5k_50XX(System.Windows.Forms.TreeNode e)
		{
			// Set on every call before any test, so a message from an earlier selection is
			// replaced; the failure paths below overwrite it again.
			statusBarMain.Text = "It is ready!" ;
			if ( e.ImageIndex == 12 )
			{
				// Shared scratch values whose meaning depends on the route: channel and idx come
				// from different tags or table cells in each branch, as noted where they are
				// filled.
				int	idx, 
					ch, 
					ch_total, 
					channel, 
					port ;
				string	szIP ;
				byte[] ip ;
				// Filled only in the Ethernet route, from the adamList entry picked by the
				// parent's Tag.
				Advantech.Adam.AdamInformation adamInfo ;
				TreeNode	node ;
				Advantech.Adam.Adam5000Type adamType ;
				string	szPassword ;
				
				// Adam 5000 //
				if ( e.Parent.ImageIndex == 34 )
				{
					// In the driver route, channel is the module node's own Tag; the serial routes
					// take it from the parent instead.
					channel = System.Convert.ToInt32(e.Tag) ;
					// A new AdamControl replaces the field on every selection, and OpenDevice
					// decides whether anything is cleared or shown.
					adamCtl = new Advantech.Adam.AdamControl() ;

					if ( adamCtl.OpenDevice() ) 
					{
						// Old children are removed before the type switch, so selecting the same
						// node again does not add a second set of entries.
						e.Nodes.Clear() ;
						// The module type is derived only from the node's text, so the label
						// drives every choice in the switch below.
						adamType = this.GetAdam5000Type(e.Text) ;
						switch ( adamType )
						{
							case Advantech.Adam.Adam5000Type.Adam5013:
							case Advantech.Adam.Adam5000Type.Adam5017:
							case Advantech.Adam.Adam5000Type.Adam5018:
								// statusBarMain and adamCtl are passed by ref, so the form's
								// constructor can reassign these fields. Every form in this route
								// takes the first entry of m_ScanTime_A5550 as its scan time.
								frmAdam5013_17_18_A5550 = new Advantech.Adam5550.FormAdam5013_17_18_A5550( ref statusBarMain, ref adamCtl, channel, adamType, this.m_ScanTime_A5550[0], this.Width, this.Height) ;
								this.panelMain.ScrollBarEnable( frmAdam5013_17_18_A5550 ) ;
								frmAdam5013_17_18_A5550.Show() ;
								break ;

							case Advantech.Adam.Adam5000Type.Adam5017H:
							case Advantech.Adam.Adam5000Type.Adam5017UH:
							case Advantech.Adam.Adam5000Type.Adam5017U:
							case Advantech.Adam.Adam5000Type.Adam5018P:
								// In this route ADAM-5017U and 5018P join the 5017H form group;
								// the serial and socket routes send them to FormAdam5000AI
								// instead.
								frmAdam5017H_17UH_18P_A5550 = new Advantech.Adam5550.FormAdam5017H_17UH_18P_A5550( ref statusBarMain, ref adamCtl, channel, adamType, this.m_ScanTime_A5550[0], this.Width, this.Height) ;
								this.panelMain.ScrollBarEnable( frmAdam5017H_17UH_18P_A5550 ) ;
								frmAdam5017H_17UH_18P_A5550.Show() ;
								break ;
							
							case Advantech.Adam.Adam5000Type.Adam5024:
								frmAdam5024_A5550 = new Advantech.Adam5550.FormAdam5024_A5550( ref statusBarMain, ref adamCtl, channel, adamType, this.m_ScanTime_A5550[0], this.Width, this.Height) ;
								this.panelMain.ScrollBarEnable( frmAdam5024_A5550 ) ;
								frmAdam5024_A5550.Show() ;
								break ;

							case Advantech.Adam.Adam5000Type.Adam5050:
							case Advantech.Adam.Adam5000Type.Adam5051:
							case Advantech.Adam.Adam5000Type.Adam5052:
							case Advantech.Adam.Adam5000Type.Adam5055:
							case Advantech.Adam.Adam5000Type.Adam5056:
							case Advantech.Adam.Adam5000Type.Adam5060:
							case Advantech.Adam.Adam5000Type.Adam5068:
							case Advantech.Adam.Adam5000Type.Adam5069:
								// The digital I/O forms in this route take no window width and
								// height, unlike the analog forms above.
								frmAdam50XXDIO_A5550 = new Advantech.Adam5550.FormAdam50XXDIO_A5550( ref statusBarMain, ref adamCtl, channel, adamType, this.m_ScanTime_A5550[0]) ;
								this.panelMain.ScrollBarEnable( frmAdam50XXDIO_A5550 ) ;
								frmAdam50XXDIO_A5550.Show() ;
								break ;

							case Advantech.Adam.Adam5000Type.Adam5053:
								// ADAM-5053 has a form only in this route; the serial and socket
								// switches have no case for it.
								frmAdam50XXDIO_M_A5550 = new Advantech.Adam5550.FormAdam50XXDIO_M_A5550( ref statusBarMain, ref adamCtl, channel, adamType, this.m_ScanTime_A5550[0]) ;
								this.panelMain.ScrollBarEnable( frmAdam50XXDIO_M_A5550 ) ;
								frmAdam50XXDIO_M_A5550.Show() ;
								break ;

							// ADAM-5080 here, and ADAM-5091 below, leave the node cleared with no
							// children and no form.
							case Advantech.Adam.Adam5000Type.Adam5080:

								break ;

							case Advantech.Adam.Adam5000Type.Adam5081:
								// Only four DO entries are built here, with Tags 100 to 103. The
								// 100 offset keeps them apart from Ch entries, whose Tags start at
								// 0 in the other routes.
								ch_total = 4 ;
								for ( ch = 0 ; ch < ch_total ; ch ++ )
								{
									node = new TreeNode("DO-" + ch) ;
									node.ImageIndex = 14 ;
									node.SelectedImageIndex = 15 ;
									node.Tag = ch + 100 ;
									e.Nodes.Add(node) ;
								}
								treeView1.EndUpdate() ;

								// The ADAM-5081 form takes the same arguments as the analog forms,
								// including the window size.
								frmAdam5081_A5550 = new Advantech.Adam5550.FormAdam5081_A5550( ref statusBarMain, ref adamCtl, channel, adamType, this.m_ScanTime_A5550[0], this.Width, this.Height) ;
								this.panelMain.ScrollBarEnable( frmAdam5081_A5550 ) ;
								frmAdam5081_A5550.Show() ;
								break ;

							case Advantech.Adam.Adam5000Type.Adam5202:
								// ADAM-5202 gets no live view: a generic form that shows a fixed
								// message is placed in the panel instead.
								frmUnKnownModule = new Advantech.AdamForm.FormUnKnownModule("ADAM-5202 AMONet Module only supports KW software.\nPlease switch to Multiprog Environment if need setting up and operating!") ;
								this.panelMain.ScrollBarEnable( frmUnKnownModule ) ;
								frmUnKnownModule.Show() ;
								break ;

							case Advantech.Adam.Adam5000Type.Adam5091:

								break ;

							// Any type not listed above is served by a plug-in DLL loaded at run
							// time. Every failure in this block, from a bad path to a missing
							// type, method or DLL, lands in the catch below.
							default:
								try
								{
									string	szLibName, szDllPath, szClassName, szLoadAssemble, szDllName ;
									string[] a_szPath = null ;
									char[] charSeparators = @"\".ToCharArray();

									// FullPath joins node texts with the tree's path separator and
									// is split here on a backslash, so "a\b\c" gives three parts.
									// a_szPath[1] is the text of the node one level below the
									// root.
									a_szPath = this.treeView1.SelectedNode.FullPath.Split(charSeparators);

									// The library name is "Lib" plus the four characters just
									// before the first '('. For the part "ABCD-1234(x)", idx_a is
									// 9, Substring(5, 4) gives "1234", and szLibName is "Lib1234".
									// With no '(' or fewer than four characters before it,
									// Substring throws and the catch reports the error.
									int idx_a = a_szPath[1].IndexOf("(");
									szLibName = "Lib" + a_szPath[1].Substring(idx_a-4, 4);

									szDllName = "" ;
									// GetAdamNETAppDir supplies the install folder, and plug-ins
									// are looked up in its program\plug subfolder. If the folder
									// cannot be read, a message box is shown and no load is tried.
									if ( this.GetAdamNETAppDir(out szDllName) )
									{
										szDllName += @"\program\plug\" ;
										szDllPath = szDllName + szLibName + ".DLL" ;
										szClassName = "BaseClass" ;
										szLoadAssemble = szLibName + "." + szClassName ;
										// The first probe loads szLibName.DLL and creates its
										// BaseClass, found by the full name szLibName.BaseClass,
										// for example Lib1234.BaseClass.
										System.Reflection.Assembly asm = System.Reflection.Assembly.LoadFrom(szDllPath);
										System.Type type = asm.GetType(szLoadAssemble);
										object obj = System.Activator.CreateInstance(type);

										System.Reflection.MethodInfo	m2 ;
										m2 = type.GetMethod("GetTargetAssemble");
										// GetTargetAssemble receives the full tree path and
										// returns an assembly name. If that name differs from the
										// probed library, the load is repeated from that DLL, so
										// from here on asm, type and obj refer to the chosen
										// assembly.
										string szAssemble = (string)m2.Invoke(obj, new Object[] { this.treeView1.SelectedNode.FullPath });
										if ( szAssemble != szLibName )
										{
											szDllPath = szDllName + szAssemble + ".DLL" ;
											szClassName = "BaseClass" ;
											szLoadAssemble = szAssemble + "." + szClassName ;
											asm = System.Reflection.Assembly.LoadFrom(szDllPath);
											type = asm.GetType(szLoadAssemble);
											obj = System.Activator.CreateInstance(type);
										}

										// GetTreeNodes on the chosen BaseClass supplies the child
										// entries for the full path, as a TreeNodeCollection.
										m2 = type.GetMethod("GetTreeNodes");
										TreeNodeCollection	mNodes = (TreeNodeCollection)m2.Invoke(obj, new Object[] { this.treeView1.SelectedNode.FullPath });
										// This block works on treeView1.SelectedNode rather than
										// e, so it relies on e being the selected node. The new
										// children are added inside BeginUpdate and EndUpdate, and
										// the whole tree is then expanded.
										this.treeView1.SelectedNode.Nodes.Clear() ;
										this.treeView1.BeginUpdate() ;
										for ( int i = 0 ; i < mNodes.Count ; i ++ )
										{
											this.treeView1.SelectedNode.Nodes.Add(mNodes[i]);
										}
										this.treeView1.ExpandAll() ;
										this.treeView1.EndUpdate() ;

										// The form class is "Form" plus the assembly name, inside
										// that assembly, for example Lib1234.FormLib1234 when
										// there is no redirect. CreateInstance is called without
										// arguments, so the class needs a parameterless
										// constructor.
										szClassName = "Form" + szAssemble;
										szLoadAssemble = szAssemble + "." + szClassName ;
										type = asm.GetType(szLoadAssemble);										
										obj = System.Activator.CreateInstance(type);
										// The cast throws if the class is not a Form; that is
										// caught below like any load error. The form is kept in
										// ProgForm.
										this.ProgForm = (Form)obj;
										this.panelMain.ScrollBarEnable( ProgForm ) ;
										this.ProgForm.Show() ;
									}
									else
										System.Windows.Forms.MessageBox.Show("Failed to get install directory path!","Error", MessageBoxButtons.OK, MessageBoxIcon.Information, MessageBoxDefaultButton.Button1 );

								}
								catch( Exception ee )
								{
									// The status text always speaks of a missing DLL, whatever the
									// exception was; the box shows the exception's own message.
									statusBarMain.Text = "Failed to find the dll file of local system!";
									System.Windows.Forms.MessageBox.Show( ee.Message );
								}
								break ;
						}
					}
					else
					{
						// If the driver cannot be opened, the children are left as they were and
						// the method returns early.
						System.Windows.Forms.MessageBox.Show("Failed to open ADAM-5550 device driver!","Error", MessageBoxButtons.OK, MessageBoxIcon.Information, MessageBoxDefaultButton.Button1 ) ;
						return ;
					}
				}

				// com port //
				else if ( e.Parent.Parent.ImageIndex == 2 )
				{
					// Parents with image 10 or 20 get child channel entries built here. Image 36,
					// handled below, opens the same port but adds no children.
					if ( e.Parent.ImageIndex == 10 ||
						 e.Parent.ImageIndex == 20 )
					{
						// Three tags drive this route: the grandparent's Tag is the port number
						// given to AdamCom, the parent's Tag is the channel, and the module node's
						// own Tag is the idx passed to the form.
						port = System.Convert.ToInt32(e.Parent.Parent.Tag) ;
						channel = System.Convert.ToInt32(e.Parent.Tag) ;
						idx = System.Convert.ToInt32(e.Tag) ;
						adamCom = new Advantech.Adam.AdamCom(port) ;

						if ( adamCom.OpenComPort() )
						{
							// The parent's image sets the checksum: 10 turns it off and 20 turns
							// it on.
							if ( e.Parent.ImageIndex == 10 )
								adamCom.Checksum = false ;
							else
								adamCom.Checksum = true ;
							// Line settings come from comSet, indexed by the port number.
							adamCom.SetComPortState( comSet[adamCom.GetPortNum()].Baudrate, comSet[adamCom.GetPortNum()].Databits,
								comSet[adamCom.GetPortNum()].Parity, comSet[adamCom.GetPortNum()].Stopbits ) ;
						
							// The configured timeout fills three of the five arguments; the other
							// two are 0.
							adamCom.SetComPortTimeout( comSet[port].Timeout, comSet[port].Timeout, 0, comSet[port].Timeout, 0 ) ;

							e.Nodes.Clear() ;
							adamType = this.GetAdam5000Type(e.Text) ;
							// There is no default case here, so a type missing from this switch,
							// such as ADAM-5053, gets only the cleared node and no form.
							switch ( adamType )
							{
								case Advantech.Adam.Adam5000Type.Adam5013:
								case Advantech.Adam.Adam5000Type.Adam5017:
								case Advantech.Adam.Adam5000Type.Adam5018:
									// The channel count is looked up per type. One "Ch-n" node
									// with Tag n is added per channel inside BeginUpdate and
									// EndUpdate, so the tree redraws once.
									ch_total = Advantech.Adam.AnalogInput.GetChannelTotal(adamType);
									treeView1.BeginUpdate();
									for ( ch = 0 ; ch < ch_total ; ch ++ )
									{
										node = new TreeNode("Ch-" + ch) ;
										node.ImageIndex = 14 ;
										node.SelectedImageIndex = 15 ;
										node.Tag = ch ;
										e.Nodes.Add(node) ;
									}
									treeView1.EndUpdate();

									// The bool argument is false for parents 10 and 20 and true
									// for parent 36. The scan interval is the one in comSet for
									// this port.
									frmAdam5013_17_18 = new Advantech.AdamForm.FormAdam5013_17_18(ref statusBarMain, ref adamCom, channel, idx, adamType, comSet[port].ScanInterval, false, this.Width, this.Height) ;
									this.panelMain.ScrollBarEnable( frmAdam5013_17_18 ) ;
									frmAdam5013_17_18.Show() ;
									break ;

								case Advantech.Adam.Adam5000Type.Adam5017H:
								case Advantech.Adam.Adam5000Type.Adam5017UH:
									ch_total = Advantech.Adam.AnalogInput.GetChannelTotal(adamType);
									treeView1.BeginUpdate();
									for ( ch = 0 ; ch < ch_total ; ch ++ )
									{
										node = new TreeNode("Ch-" + ch) ;
										node.ImageIndex = 14 ;
										node.SelectedImageIndex = 15 ;
										node.Tag = ch ;
										e.Nodes.Add(node) ;
									}
									treeView1.EndUpdate();

									// ADAM-5017H and 5017UH share one form class, with the child
									// count taken from the same lookup.
									frmAdam5017H_17UH_18P = new Advantech.AdamForm.FormAdam5017H_17UH_18P(ref statusBarMain, ref adamCom, channel, idx, adamType, comSet[port].ScanInterval, false, this.Width, this.Height) ;
									this.panelMain.ScrollBarEnable( frmAdam5017H_17UH_18P ) ;
									frmAdam5017H_17UH_18P.Show() ;
									break ;
							
								case Advantech.Adam.Adam5000Type.Adam5024:
									// ADAM-5024 and the digital I/O types below get only a form
									// and no child nodes.
									frmAdam5024 = new Advantech.AdamForm.FormAdam5024(ref statusBarMain, ref adamCom, channel, idx, adamType, comSet[port].ScanInterval, false, this.Width, this.Height) ;
									this.panelMain.ScrollBarEnable( frmAdam5024 ) ;
									frmAdam5024.Show() ;									
									break ;

								case Advantech.Adam.Adam5000Type.Adam5050:
								case Advantech.Adam.Adam5000Type.Adam5051:
								case Advantech.Adam.Adam5000Type.Adam5052:
								case Advantech.Adam.Adam5000Type.Adam5055:
								case Advantech.Adam.Adam5000Type.Adam5056:
								case Advantech.Adam.Adam5000Type.Adam5060:
								case Advantech.Adam.Adam5000Type.Adam5068:
								case Advantech.Adam.Adam5000Type.Adam5069:
									frmAdam50XXDIO = new Advantech.AdamForm.FormAdam50XXDIO( ref statusBarMain, ref adamCom, channel, idx, adamType, comSet[port].ScanInterval, false, this.Width, this.Height ) ;
									this.panelMain.ScrollBarEnable( frmAdam50XXDIO ) ;
									frmAdam50XXDIO.Show() ;									
									break ;

								case Advantech.Adam.Adam5000Type.Adam5080:
									// ADAM-5080 uses a fixed four channel nodes instead of the
									// lookup.
									ch_total = 4 ;
									treeView1.BeginUpdate();
									for ( ch = 0 ; ch < ch_total ; ch ++ )
									{
										node = new TreeNode("Ch-" + ch) ;
										node.ImageIndex = 14 ;
										node.SelectedImageIndex = 15 ;
										node.Tag = ch ;
										e.Nodes.Add(node) ;
									}
									treeView1.EndUpdate();

									frmAdam5080 = new Advantech.AdamForm.FormAdam5080( ref statusBarMain, ref adamCom, channel, idx, adamType, comSet[port].ScanInterval, false, this.Width, this.Height ) ;
									this.panelMain.ScrollBarEnable( frmAdam5080 ) ;
									frmAdam5080.Show() ;
									break ;

								case Advantech.Adam.Adam5000Type.Adam5081:
									// On a serial link ADAM-5081 gets eight Ch nodes with Tags 0
									// to 7, then four DO nodes with Tags 100 to 103, all in one
									// update block.
									ch_total = 8 ;
									treeView1.BeginUpdate();
									for ( ch = 0 ; ch < ch_total ; ch ++ )
									{
										node = new TreeNode("Ch-" + ch) ;
										node.ImageIndex = 14 ;
										node.SelectedImageIndex = 15 ;
										node.Tag = ch ;
										e.Nodes.Add(node) ;
									}

									ch_total = 4 ;
									for ( ch = 0 ; ch < ch_total ; ch ++ )
									{
										node = new TreeNode("DO-" + ch) ;
										node.ImageIndex = 14 ;
										node.SelectedImageIndex = 15 ;
										node.Tag = ch + 100 ;
										e.Nodes.Add(node) ;
									}
									treeView1.EndUpdate();

									frmAdam5081 = new Advantech.AdamForm.FormAdam5081( ref statusBarMain, ref adamCom, channel, idx, adamType, comSet[port].ScanInterval, false, this.Width, this.Height ) ;
									this.panelMain.ScrollBarEnable( frmAdam5081 ) ;
									frmAdam5081.Show() ;
									break ;
							
								case Advantech.Adam.Adam5000Type.Adam5018P:
								case Advantech.Adam.Adam5000Type.Adam5017U:
									// ADAM-5018P and 5017U build their nodes the same way but open
									// FormAdam5000AI.
									ch_total = Advantech.Adam.AnalogInput.GetChannelTotal(adamType);
									treeView1.BeginUpdate();
									for ( ch = 0 ; ch < ch_total ; ch ++ )
									{
										node = new TreeNode("Ch-" + ch) ;
										node.ImageIndex = 14 ;
										node.SelectedImageIndex = 15 ;
										node.Tag = ch ;
										e.Nodes.Add(node) ;
									}
									treeView1.EndUpdate();

									frmAdam5000AI = new Advantech.AdamForm.FormAdam5000AI(ref statusBarMain, ref adamCom, channel, idx, adamType, comSet[port].ScanInterval, false, this.Width, this.Height) ;
									this.panelMain.ScrollBarEnable( frmAdam5000AI ) ;
									frmAdam5000AI.Show() ;
									break ;
							}
						}
						else
						{
							// On failure the children are not touched; adamCom still holds the new
							// object that could not open its port.
							System.Windows.Forms.MessageBox.Show("Failed to open COM port!","Error", MessageBoxButtons.OK, MessageBoxIcon.Information, MessageBoxDefaultButton.Button1 ) ;
							return ;
						}
					}
					else if ( e.Parent.ImageIndex == 36 )
					{
						// Same tag reading as the 10/20 branch. This branch sets no Checksum
						// value.
						port = System.Convert.ToInt32(e.Parent.Parent.Tag) ;
						channel = System.Convert.ToInt32(e.Parent.Tag) ;
						idx = System.Convert.ToInt32(e.Tag) ;
						adamCom = new Advantech.Adam.AdamCom(port) ;

						if ( adamCom.OpenComPort() )
						{
							adamCom.SetComPortState( comSet[adamCom.GetPortNum()].Baudrate, comSet[adamCom.GetPortNum()].Databits,
								comSet[adamCom.GetPortNum()].Parity, comSet[adamCom.GetPortNum()].Stopbits ) ;
						
							adamCom.SetComPortTimeout( comSet[port].Timeout, comSet[port].Timeout, 0, comSet[port].Timeout, 0 ) ;

							// The children are cleared but not refilled, so the node ends up with
							// no entries for any type.
							e.Nodes.Clear() ;
							adamType = this.GetAdam5000Type(e.Text) ;
							switch ( adamType )
							{
								case Advantech.Adam.Adam5000Type.Adam5013:
								case Advantech.Adam.Adam5000Type.Adam5017:
								case Advantech.Adam.Adam5000Type.Adam5018:
									// The only difference from the matching call in the 10/20
									// branch is the true argument.
									frmAdam5013_17_18 = new Advantech.AdamForm.FormAdam5013_17_18(ref statusBarMain, ref adamCom, channel, idx, adamType, comSet[port].ScanInterval, true, this.Width, this.Height) ;
									this.panelMain.ScrollBarEnable( frmAdam5013_17_18 ) ;
									frmAdam5013_17_18.Show() ;
									break ;

								case Advantech.Adam.Adam5000Type.Adam5017H:
								case Advantech.Adam.Adam5000Type.Adam5017UH:
									frmAdam5017H_17UH_18P = new Advantech.AdamForm.FormAdam5017H_17UH_18P(ref statusBarMain, ref adamCom, channel, idx, adamType, comSet[port].ScanInterval, true, this.Width, this.Height) ;
									this.panelMain.ScrollBarEnable( frmAdam5017H_17UH_18P ) ;
									frmAdam5017H_17UH_18P.Show() ;
									break ;
							
								case Advantech.Adam.Adam5000Type.Adam5024:
									frmAdam5024 = new Advantech.AdamForm.FormAdam5024(ref statusBarMain, ref adamCom, channel, idx, adamType, comSet[port].ScanInterval, true, this.Width, this.Height) ;
									this.panelMain.ScrollBarEnable( frmAdam5024 ) ;
									frmAdam5024.Show() ;									
									break ;

								case Advantech.Adam.Adam5000Type.Adam5050:
								case Advantech.Adam.Adam5000Type.Adam5051:
								case Advantech.Adam.Adam5000Type.Adam5052:
								case Advantech.Adam.Adam5000Type.Adam5055:
								case Advantech.Adam.Adam5000Type.Adam5056:
								case Advantech.Adam.Adam5000Type.Adam5060:
								case Advantech.Adam.Adam5000Type.Adam5068:
								case Advantech.Adam.Adam5000Type.Adam5069:
									frmAdam50XXDIO = new Advantech.AdamForm.FormAdam50XXDIO( ref statusBarMain, ref adamCom, channel, idx, adamType, comSet[port].ScanInterval, true, this.Width, this.Height ) ;
									this.panelMain.ScrollBarEnable( frmAdam50XXDIO ) ;
									frmAdam50XXDIO.Show() ;									
									break ;

								case Advantech.Adam.Adam5000Type.Adam5080:
									frmAdam5080 = new Advantech.AdamForm.FormAdam5080( ref statusBarMain, ref adamCom, channel, idx, adamType, comSet[port].ScanInterval, true, this.Width, this.Height ) ;
									this.panelMain.ScrollBarEnable( frmAdam5080 ) ;
									frmAdam5080.Show() ;
									break ;

								case Advantech.Adam.Adam5000Type.Adam5081:
									// ADAM-5081 here gets only the form, without the eight Ch and
									// four DO nodes built in the 10/20 branch.
									frmAdam5081 = new Advantech.AdamForm.FormAdam5081( ref statusBarMain, ref adamCom, channel, idx, adamType, comSet[port].ScanInterval, true, this.Width, this.Height ) ;
									this.panelMain.ScrollBarEnable( frmAdam5081 ) ;
									frmAdam5081.Show() ;
									break ;
							
								case Advantech.Adam.Adam5000Type.Adam5018P:
								case Advantech.Adam.Adam5000Type.Adam5017U:
									frmAdam5000AI = new Advantech.AdamForm.FormAdam5000AI(ref statusBarMain, ref adamCom, channel, idx, adamType, comSet[port].ScanInterval, true, this.Width, this.Height) ;
									this.panelMain.ScrollBarEnable( frmAdam5000AI ) ;
									frmAdam5000AI.Show() ;
									break ;
							}
						}
						else
						{
							System.Windows.Forms.MessageBox.Show("Failed to open COM port!","Error", MessageBoxButtons.OK, MessageBoxIcon.Information, MessageBoxDefaultButton.Button1 ) ;
							return ;
						}
					}
				}
				else if ( e.Parent.Parent.ImageIndex == 25 )
				{
					// The table is looked up by the grandparent's text, and DataTableCollection
					// returns null for an unknown name, so a missing table ends the call before
					// any port is opened.
					if ( dsUserDfd.Tables[e.Parent.Parent.Text]==null )return ;
					if ( e.Parent.ImageIndex == 10 ||
						 e.Parent.ImageIndex == 20 )
					{
						// Port and channel come from the table row at the parent node's Index, so
						// row order must match the order of the grandparent's children. Both cells
						// are read as text and converted, so an empty or non-numeric cell throws a
						// FormatException.
						port    = System.Convert.ToInt32(dsUserDfd.Tables[e.Parent.Parent.Text].Rows[e.Parent.Index]["ComPort"].ToString()) ;
						channel = System.Convert.ToInt32(dsUserDfd.Tables[e.Parent.Parent.Text].Rows[e.Parent.Index]["Address"].ToString()) ;

						int		timeout, scanInterval ;
						Advantech.Common.Baudrate	baudrate ;
						Advantech.Common.Databits	databits ;
						Advantech.Common.Parity		parity ;
						Advantech.Common.Stopbits	stopbits ;
						// Defaults that stand when GetCOMsetting leaves a value unchanged: 500 for
						// both timeout and scan interval, 9600 baud, eight data bits, no parity
						// and one stop bit. They are passed by ref so the row can override each
						// one.
						timeout = 500 ;
						scanInterval = 500 ;
						baudrate = Advantech.Common.Baudrate.baud_9600 ;
						databits = Advantech.Common.Databits.eight ;
						parity = Advantech.Common.Parity.none ;
						stopbits = Advantech.Common.Stopbits.bit_1 ;
						GetCOMsetting( ref timeout, ref scanInterval, ref baudrate, ref databits, ref parity, ref stopbits, dsUserDfd.Tables[e.Parent.Parent.Text].Rows[e.Parent.Index] ) ;

						// idx still comes from the module node's Tag, not from the table.
						idx = System.Convert.ToInt32(e.Tag) ;
						adamCom = new Advantech.Adam.AdamCom(port) ;

						if ( adamCom.OpenComPort() )
						{
							if ( e.Parent.ImageIndex == 10 )
								adamCom.Checksum = false ;
							else
								adamCom.Checksum = true ;
							// Unlike the comSet route, the line settings here are the local values
							// just filled from the row.
							adamCom.SetComPortState( baudrate, databits, parity, stopbits ) ;
						
							// Only the timeout is applied here. scanInterval is passed on to the
							// forms below.
							adamCom.SetComPortTimeout( timeout, timeout, 0, timeout, 0 ) ;

							e.Nodes.Clear() ;
							adamType = this.GetAdam5000Type(e.Text) ;
							switch ( adamType )
							{
								case Advantech.Adam.Adam5000Type.Adam5013:
								case Advantech.Adam.Adam5000Type.Adam5017:
								case Advantech.Adam.Adam5000Type.Adam5018:
									ch_total = Advantech.Adam.AnalogInput.GetChannelTotal(adamType);
									treeView1.BeginUpdate();
									for ( ch = 0 ; ch < ch_total ; ch ++ )
									{
										node = new TreeNode("Ch-" + ch) ;
										node.ImageIndex = 14 ;
										node.SelectedImageIndex = 15 ;
										node.Tag = ch ;
										e.Nodes.Add(node) ;
									}
									treeView1.EndUpdate();

									// scanInterval here is the row's value, or 500, not a comSet
									// entry.
									frmAdam5013_17_18 = new Advantech.AdamForm.FormAdam5013_17_18(ref statusBarMain, ref adamCom, channel, idx, adamType, scanInterval, false, this.Width, this.Height) ;
									this.panelMain.ScrollBarEnable( frmAdam5013_17_18 ) ;
									frmAdam5013_17_18.Show() ;
									break ;

								case Advantech.Adam.Adam5000Type.Adam5017H:
								case Advantech.Adam.Adam5000Type.Adam5017UH:
									ch_total = Advantech.Adam.AnalogInput.GetChannelTotal(adamType);
									treeView1.BeginUpdate();
									for ( ch = 0 ; ch < ch_total ; ch ++ )
									{
										node = new TreeNode("Ch-" + ch) ;
										node.ImageIndex = 14 ;
										node.SelectedImageIndex = 15 ;
										node.Tag = ch ;
										e.Nodes.Add(node) ;
									}
									treeView1.EndUpdate();

									frmAdam5017H_17UH_18P = new Advantech.AdamForm.FormAdam5017H_17UH_18P(ref statusBarMain, ref adamCom, channel, idx, adamType, scanInterval, false, this.Width, this.Height) ;
									this.panelMain.ScrollBarEnable( frmAdam5017H_17UH_18P ) ;
									frmAdam5017H_17UH_18P.Show() ;
									break ;
							
								case Advantech.Adam.Adam5000Type.Adam5024:
									frmAdam5024 = new Advantech.AdamForm.FormAdam5024(ref statusBarMain, ref adamCom, channel, idx, adamType, scanInterval, false, this.Width, this.Height) ;
									this.panelMain.ScrollBarEnable( frmAdam5024 ) ;
									frmAdam5024.Show() ;									
									break ;

								case Advantech.Adam.Adam5000Type.Adam5050:
								case Advantech.Adam.Adam5000Type.Adam5051:
								case Advantech.Adam.Adam5000Type.Adam5052:
								case Advantech.Adam.Adam5000Type.Adam5055:
								case Advantech.Adam.Adam5000Type.Adam5056:
								case Advantech.Adam.Adam5000Type.Adam5060:
								case Advantech.Adam.Adam5000Type.Adam5068:
								case Advantech.Adam.Adam5000Type.Adam5069:
									frmAdam50XXDIO = new Advantech.AdamForm.FormAdam50XXDIO( ref statusBarMain, ref adamCom, channel, idx, adamType, scanInterval, false, this.Width, this.Height ) ;
									this.panelMain.ScrollBarEnable( frmAdam50XXDIO ) ;
									frmAdam50XXDIO.Show() ;									
									break ;

								case Advantech.Adam.Adam5000Type.Adam5080:
									ch_total = 4 ;
									treeView1.BeginUpdate();
									for ( ch = 0 ; ch < ch_total ; ch ++ )
									{
										node = new TreeNode("Ch-" + ch) ;
										node.ImageIndex = 14 ;
										node.SelectedImageIndex = 15 ;
										node.Tag = ch ;
										e.Nodes.Add(node) ;
									}
									treeView1.EndUpdate();

									frmAdam5080 = new Advantech.AdamForm.FormAdam5080( ref statusBarMain, ref adamCom, channel, idx, adamType, scanInterval, false, this.Width, this.Height ) ;
									this.panelMain.ScrollBarEnable( frmAdam5080 ) ;
									frmAdam5080.Show() ;
									break ;

								case Advantech.Adam.Adam5000Type.Adam5081:
									// The same eight Ch and four DO layout as the comSet route,
									// with Tags 0 to 7 and 100 to 103.
									ch_total = 8 ;
									treeView1.BeginUpdate();
									for ( ch = 0 ; ch < ch_total ; ch ++ )
									{
										node = new TreeNode("Ch-" + ch) ;
										node.ImageIndex = 14 ;
										node.SelectedImageIndex = 15 ;
										node.Tag = ch ;
										e.Nodes.Add(node) ;
									}

									ch_total = 4 ;
									for ( ch = 0 ; ch < ch_total ; ch ++ )
									{
										node = new TreeNode("DO-" + ch) ;
										node.ImageIndex = 14 ;
										node.SelectedImageIndex = 15 ;
										node.Tag = ch + 100 ;
										e.Nodes.Add(node) ;
									}
									treeView1.EndUpdate();

									frmAdam5081 = new Advantech.AdamForm.FormAdam5081( ref statusBarMain, ref adamCom, channel, idx, adamType, scanInterval, false, this.Width, this.Height ) ;
									this.panelMain.ScrollBarEnable( frmAdam5081 ) ;
									frmAdam5081.Show() ;
									break ;
							
								case Advantech.Adam.Adam5000Type.Adam5018P:
								case Advantech.Adam.Adam5000Type.Adam5017U:
									ch_total = Advantech.Adam.AnalogInput.GetChannelTotal(adamType);
									treeView1.BeginUpdate();
									for ( ch = 0 ; ch < ch_total ; ch ++ )
									{
										node = new TreeNode("Ch-" + ch) ;
										node.ImageIndex = 14 ;
										node.SelectedImageIndex = 15 ;
										node.Tag = ch ;
										e.Nodes.Add(node) ;
									}
									treeView1.EndUpdate();

									frmAdam5000AI = new Advantech.AdamForm.FormAdam5000AI(ref statusBarMain, ref adamCom, channel, idx, adamType, scanInterval, false, this.Width, this.Height) ;
									this.panelMain.ScrollBarEnable( frmAdam5000AI ) ;
									frmAdam5000AI.Show() ;
									break ;
							}
						}
						else
						{
							System.Windows.Forms.MessageBox.Show("Failed to open COM port!","Error", MessageBoxButtons.OK, MessageBoxIcon.Information, MessageBoxDefaultButton.Button1 ) ;
							return ;
						}
					}
					else if ( e.Parent.ImageIndex == 36 )
					{
						// Same row lookup as the 10/20 branch above: port from ComPort and channel
						// from Address.
						port    = System.Convert.ToInt32(dsUserDfd.Tables[e.Parent.Parent.Text].Rows[e.Parent.Index]["ComPort"].ToString()) ;
						channel = System.Convert.ToInt32(dsUserDfd.Tables[e.Parent.Parent.Text].Rows[e.Parent.Index]["Address"].ToString()) ;

						int		timeout, scanInterval ;
						Advantech.Common.Baudrate	baudrate ;
						Advantech.Common.Databits	databits ;
						Advantech.Common.Parity		parity ;
						Advantech.Common.Stopbits	stopbits ;
						timeout = 500 ;
						scanInterval = 500 ;
						baudrate = Advantech.Common.Baudrate.baud_9600 ;
						databits = Advantech.Common.Databits.eight ;
						parity = Advantech.Common.Parity.none ;
						stopbits = Advantech.Common.Stopbits.bit_1 ;
						// The same defaults as above are set, then GetCOMsetting may override them
						// from the same row.
						GetCOMsetting( ref timeout, ref scanInterval, ref baudrate, ref databits, ref parity, ref stopbits, dsUserDfd.Tables[e.Parent.Parent.Text].Rows[e.Parent.Index] ) ;

						idx = System.Convert.ToInt32(e.Tag) ;
						adamCom = new Advantech.Adam.AdamCom(port) ;

						if ( adamCom.OpenComPort() )
						{
							// The parent's index is 36 in this branch, so this test is false and
							// Checksum is always set to true.
							if ( e.Parent.ImageIndex == 10 )
								adamCom.Checksum = false ;
							else
								adamCom.Checksum = true ;
							adamCom.SetComPortState( baudrate, databits, parity, stopbits ) ;
						
							adamCom.SetComPortTimeout( timeout, timeout, 0, timeout, 0 ) ;

							// As in the other parent-36 branch, the children are cleared and not
							// refilled.
							e.Nodes.Clear() ;
							adamType = this.GetAdam5000Type(e.Text) ;
							switch ( adamType )
							{
								case Advantech.Adam.Adam5000Type.Adam5013:
								case Advantech.Adam.Adam5000Type.Adam5017:
								case Advantech.Adam.Adam5000Type.Adam5018:
									frmAdam5013_17_18 = new Advantech.AdamForm.FormAdam5013_17_18(ref statusBarMain, ref adamCom, channel, idx, adamType, scanInterval, true, this.Width, this.Height) ;
									this.panelMain.ScrollBarEnable( frmAdam5013_17_18 ) ;
									frmAdam5013_17_18.Show() ;
									break ;

								case Advantech.Adam.Adam5000Type.Adam5017H:
								case Advantech.Adam.Adam5000Type.Adam5017UH:
									frmAdam5017H_17UH_18P = new Advantech.AdamForm.FormAdam5017H_17UH_18P(ref statusBarMain, ref adamCom, channel, idx, adamType, scanInterval, true, this.Width, this.Height) ;
									this.panelMain.ScrollBarEnable( frmAdam5017H_17UH_18P ) ;
									frmAdam5017H_17UH_18P.Show() ;
									break ;
							
								case Advantech.Adam.Adam5000Type.Adam5024:
									frmAdam5024 = new Advantech.AdamForm.FormAdam5024(ref statusBarMain, ref adamCom, channel, idx, adamType, scanInterval, true, this.Width, this.Height) ;
									this.panelMain.ScrollBarEnable( frmAdam5024 ) ;
									frmAdam5024.Show() ;									
									break ;

								case Advantech.Adam.Adam5000Type.Adam5050:
								case Advantech.Adam.Adam5000Type.Adam5051:
								case Advantech.Adam.Adam5000Type.Adam5052:
								case Advantech.Adam.Adam5000Type.Adam5055:
								case Advantech.Adam.Adam5000Type.Adam5056:
								case Advantech.Adam.Adam5000Type.Adam5060:
								case Advantech.Adam.Adam5000Type.Adam5068:
								case Advantech.Adam.Adam5000Type.Adam5069:
									frmAdam50XXDIO = new Advantech.AdamForm.FormAdam50XXDIO( ref statusBarMain, ref adamCom, channel, idx, adamType, scanInterval, true, this.Width, this.Height ) ;
									this.panelMain.ScrollBarEnable( frmAdam50XXDIO ) ;
									frmAdam50XXDIO.Show() ;									
									break ;

								case Advantech.Adam.Adam5000Type.Adam5080:
									frmAdam5080 = new Advantech.AdamForm.FormAdam5080( ref statusBarMain, ref adamCom, channel, idx, adamType, scanInterval, true, this.Width, this.Height ) ;
									this.panelMain.ScrollBarEnable( frmAdam5080 ) ;
									frmAdam5080.Show() ;
									break ;

								case Advantech.Adam.Adam5000Type.Adam5081:
									frmAdam5081 = new Advantech.AdamForm.FormAdam5081( ref statusBarMain, ref adamCom, channel, idx, adamType, scanInterval, true, this.Width, this.Height ) ;
									this.panelMain.ScrollBarEnable( frmAdam5081 ) ;
									frmAdam5081.Show() ;
									break ;
							
								case Advantech.Adam.Adam5000Type.Adam5018P:
								case Advantech.Adam.Adam5000Type.Adam5017U:
									frmAdam5000AI = new Advantech.AdamForm.FormAdam5000AI(ref statusBarMain, ref adamCom, channel, idx, adamType, scanInterval, true, this.Width, this.Height) ;
									this.panelMain.ScrollBarEnable( frmAdam5000AI ) ;
									frmAdam5000AI.Show() ;
									break ;
							}
						}
						else
						{
							System.Windows.Forms.MessageBox.Show("Failed to open COM port!","Error", MessageBoxButtons.OK, MessageBoxIcon.Information, MessageBoxDefaultButton.Button1 ) ;
							return ;
						}
					}

					// IP //
					else
					{
						if ( dsUserDfd.Tables[e.Parent.Parent.Text]==null )return ;
						// The IP comes from the row's IP column at the parent's Index. Here
						// channel is the module node's own Tag, unlike the serial routes.
						szIP = dsUserDfd.Tables[e.Parent.Parent.Text].Rows[e.Parent.Index]["IP"].ToString() ;
						channel = System.Convert.ToInt32(e.Tag) ;
						// adamModbus is the TCP connection used for the password check. It is
						// later passed to the form along with a UDP socket.
						adamModbus = new Advantech.Adam.AdamSocket();
						if ( adamModbus.Connect( Advantech.Adam.AdamType.Adam5000Tcp, szIP, System.Net.Sockets.ProtocolType.Tcp ) )
						{
							// bRet turns true only if one of the three password sources below is
							// accepted.
							bool bRet = false ;

							// The password is chosen in this order: the saved "Password" column if
							// it is not empty, then the session value in "Buffer" unless it still
							// holds the marker "BUFFnull", and only then the password dialog. A
							// "Buffer" value the unit refuses is set back to the marker.
							if ( dsUserDfd.Tables[e.Parent.Parent.Text].Rows[e.Parent.Index]["Password"].ToString() != "")
							{
								// A saved password the unit refuses is not cleared. It is tried
								// again on every selection, and the dialog is not offered while
								// the column holds a value.
								szPassword = dsUserDfd.Tables[e.Parent.Parent.Text].Rows[e.Parent.Index]["Password"].ToString() ;
								if( adamModbus.Configuration().IsValidPassword(szPassword) == true )
									bRet = true ;
							}
							else if( dsUserDfd.Tables[e.Parent.Parent.Text].Rows[e.Parent.Index]["Buffer"].ToString() != "BUFFnull" )
							{
								szPassword = dsUserDfd.Tables[e.Parent.Parent.Text].Rows[e.Parent.Index]["Buffer"].ToString() ;
								if( adamModbus.Configuration().IsValidPassword(szPassword) == true )
									bRet = true ;
								else
									dsUserDfd.Tables[e.Parent.Parent.Text].Rows[e.Parent.Index]["Buffer"] = "BUFFnull" ;
							}
							else
							{
								// The dialog is modal. The typed password is written to Buffer
								// only when IsCorrectPassword succeeds, and the dialog is disposed
								// either way.
								Advantech.AdamForm.FormPassword frmPassword = new Advantech.AdamForm.FormPassword( ref adamModbus, null, this.Width, this.Height );
								frmPassword.ShowDialog() ;
								if ( frmPassword.IsCorrectPassword() ) {
									bRet = true ;
									szPassword = frmPassword.szPassword ;
									dsUserDfd.Tables[e.Parent.Parent.Text].Rows[e.Parent.Index]["Buffer"] = szPassword ;
								}
								frmPassword.Dispose();
								frmPassword = null;
							}

							// If no source is accepted, the children stay as they were and only
							// the status text changes.
							if ( bRet == true )
							{
								e.Nodes.Clear() ;
								// A second socket to the same IP is opened over UDP. Both sockets
								// are passed to the forms below.
								adamUDP = new Advantech.Adam.AdamSocket();
								adamUDP.Connect( Advantech.Adam.AdamType.Adam5000Tcp, szIP, System.Net.Sockets.ProtocolType.Udp );
									
								adamType = this.GetAdam5000Type(e.Text) ;

								switch ( adamType )
								{
									case Advantech.Adam.Adam5000Type.Adam5013:
									case Advantech.Adam.Adam5000Type.Adam5017:
									case Advantech.Adam.Adam5000Type.Adam5018:
										ch_total = Advantech.Adam.AnalogInput.GetChannelTotal(adamType);
										treeView1.BeginUpdate();
										for ( ch = 0 ; ch < ch_total ; ch ++ )
										{
											node = new TreeNode("Ch-" + ch) ;
											node.ImageIndex = 14 ;
											node.SelectedImageIndex = 15 ;
											node.Tag = ch ;
											e.Nodes.Add(node) ;
										}
										treeView1.EndUpdate();

										// The socket forms take both sockets by ref and m_iTimeout
										// in place of a scan interval, with no idx argument.
										frmAdam5013_17_18 = new Advantech.AdamForm.FormAdam5013_17_18( ref statusBarMain, ref adamUDP, ref adamModbus, channel, adamType, m_iTimeout, this.Width, this.Height ) ;
										this.panelMain.ScrollBarEnable( frmAdam5013_17_18 ) ;
										frmAdam5013_17_18.Show() ;
										break ;

									case Advantech.Adam.Adam5000Type.Adam5017H:
									case Advantech.Adam.Adam5000Type.Adam5017UH:
										ch_total = Advantech.Adam.AnalogInput.GetChannelTotal(adamType);
										treeView1.BeginUpdate();
										for ( ch = 0 ; ch < ch_total ; ch ++ )
										{
											node = new TreeNode("Ch-" + ch) ;
											node.ImageIndex = 14 ;
											node.SelectedImageIndex = 15 ;
											node.Tag = ch ;
											e.Nodes.Add(node) ;
										}
										treeView1.EndUpdate();

										frmAdam5017H_17UH_18P = new Advantech.AdamForm.FormAdam5017H_17UH_18P( ref statusBarMain, ref adamUDP, ref adamModbus, channel, adamType, m_iTimeout, this.Width, this.Height ) ;
										this.panelMain.ScrollBarEnable( frmAdam5017H_17UH_18P ) ;
										frmAdam5017H_17UH_18P.Show() ;
										break ;
							
									case Advantech.Adam.Adam5000Type.Adam5024:
										frmAdam5024 = new Advantech.AdamForm.FormAdam5024(ref statusBarMain, ref adamUDP, ref adamModbus, channel, adamType, m_iTimeout, this.Width, this.Height) ;
										this.panelMain.ScrollBarEnable( frmAdam5024 ) ;
										frmAdam5024.Show() ;									
										break ;

									case Advantech.Adam.Adam5000Type.Adam5050:
									case Advantech.Adam.Adam5000Type.Adam5051:
									case Advantech.Adam.Adam5000Type.Adam5052:
									case Advantech.Adam.Adam5000Type.Adam5055:
									case Advantech.Adam.Adam5000Type.Adam5056:
									case Advantech.Adam.Adam5000Type.Adam5060:
									case Advantech.Adam.Adam5000Type.Adam5068:
									case Advantech.Adam.Adam5000Type.Adam5069:
										frmAdam50XXDIO = new Advantech.AdamForm.FormAdam50XXDIO( ref statusBarMain, ref adamUDP, ref adamModbus, channel, adamType, m_iTimeout, this.Width, this.Height ) ;
										this.panelMain.ScrollBarEnable( frmAdam50XXDIO ) ;
										frmAdam50XXDIO.Show() ;									
										break ;

									case Advantech.Adam.Adam5000Type.Adam5080:
										ch_total = 4 ;
										treeView1.BeginUpdate();
										for ( ch = 0 ; ch < ch_total ; ch ++ )
										{
											node = new TreeNode("Ch-" + ch) ;
											node.ImageIndex = 14 ;
											node.SelectedImageIndex = 15 ;
											node.Tag = ch ;
											e.Nodes.Add(node) ;
										}
										treeView1.EndUpdate();

										frmAdam5080 = new Advantech.AdamForm.FormAdam5080( ref statusBarMain, ref adamUDP, ref adamModbus, channel, adamType, m_iTimeout, this.Width, this.Height ) ;
										this.panelMain.ScrollBarEnable( frmAdam5080 ) ;
										frmAdam5080.Show() ;
										break ;

									case Advantech.Adam.Adam5000Type.Adam5081:
										// For ADAM-5081 the channel count is asked of the unit
										// over UDP. An address mode of true gives 4 Ch nodes and
										// false gives 8; the four DO nodes with Tags 100 to 103
										// follow either way. If the query fails, no nodes or form
										// are added and only the status text is set.
										bool	bAddrMode ;
										if( adamUDP.Configuration().GetModbusAddressMode( out bAddrMode ) == true )
										{
											if( bAddrMode )
												ch_total = 4 ;
											else
												ch_total = 8 ;
											treeView1.BeginUpdate();
											for ( ch = 0 ; ch < ch_total ; ch ++ )
											{
												node = new TreeNode("Ch-" + ch) ;
												node.ImageIndex = 14 ;
												node.SelectedImageIndex = 15 ;
												node.Tag = ch ;
												e.Nodes.Add(node) ;
											}

											ch_total = 4 ;
											for ( ch = 0 ; ch < ch_total ; ch ++ )
											{
												node = new TreeNode("DO-" + ch) ;
												node.ImageIndex = 14 ;
												node.SelectedImageIndex = 15 ;
												node.Tag = ch + 100 ;
												e.Nodes.Add(node) ;
											}
											treeView1.EndUpdate();

											frmAdam5081 = new Advantech.AdamForm.FormAdam5081( ref statusBarMain, ref adamUDP, ref adamModbus, channel, adamType, m_iTimeout, this.Width, this.Height ) ;											
											this.panelMain.ScrollBarEnable( frmAdam5081 ) ;
											frmAdam5081.Show() ;
										}
										else
											statusBarMain.Text = "GetModbusAddressMode() failed!" ;
										break ;
							
									case Advantech.Adam.Adam5000Type.Adam5018P:
									case Advantech.Adam.Adam5000Type.Adam5017U:
										ch_total = Advantech.Adam.AnalogInput.GetChannelTotal(adamType);
										treeView1.BeginUpdate();
										for ( ch = 0 ; ch < ch_total ; ch ++ )
										{
											node = new TreeNode("Ch-" + ch) ;
											node.ImageIndex = 14 ;
											node.SelectedImageIndex = 15 ;
											node.Tag = ch ;
											e.Nodes.Add(node) ;
										}
										treeView1.EndUpdate();

										// ADAM-5018P and 5017U get their count from the lookup and
										// open FormAdam5000AI, as in the serial routes.
										frmAdam5000AI = new Advantech.AdamForm.FormAdam5000AI(ref statusBarMain, ref adamUDP, ref adamModbus, channel, adamType, m_iTimeout, this.Width, this.Height) ;
										this.panelMain.ScrollBarEnable( frmAdam5000AI ) ;
										frmAdam5000AI.Show() ;
										break ;
								}
							}
							else
								statusBarMain.Text = "Password if invalid!" ;
						}
						else
						{
							statusBarMain.Text = "Failed to connect module!" ;
							// The outer test already requires ImageIndex 12, so this always holds,
							// and the parent's icons change to 30 and 31 after a failed connect.
							if ( e.ImageIndex == 12 )
							{
								e.Parent.ImageIndex = 30 ;
								e.Parent.SelectedImageIndex = 31 ;
							}
						}
					}
				}
				// Adam 5000 Ethernet //
				else if ( e.Parent.Parent.ImageIndex == 4 )
				{
					// The parent's Tag indexes both adamList and m_sPwdBuf, so the two must stay
					// in step. The module node's Tag is the channel.
					idx = System.Convert.ToInt32(e.Parent.Tag) ;
					channel = System.Convert.ToInt32(e.Tag) ;
					adamInfo = (Advantech.Adam.AdamInformation)this.adamList[idx] ;
					ip = adamInfo.IP ;
					// The four IP bytes are written in order, ip[0] to ip[3], as a dotted-decimal
					// string for Connect.
					szIP = String.Format("{0}.{1}.{2}.{3}", ip[0], ip[1], ip[2], ip[3]) ;
					adamModbus = new Advantech.Adam.AdamSocket();
					if ( adamModbus.Connect( Advantech.Adam.AdamType.Adam5000Tcp, szIP, System.Net.Sockets.ProtocolType.Tcp ) )
					{
						bool bRet = false ;
						// A null entry means no password has been accepted yet in this session, so
						// the dialog is shown. Once a password is accepted it is kept in the
						// buffer and checked silently on later selections, until the unit refuses
						// it: then the buffer is cleared and the next selection shows the dialog.
						if ( this.m_sPwdBuf[idx] == null )
						{
							// The dialog checks the password over the TCP socket. Only an accepted
							// password is stored in this unit's buffer slot.
							Advantech.AdamForm.FormPassword frmPassword = new Advantech.AdamForm.FormPassword( ref adamModbus, null, this.Width, this.Height );
							frmPassword.ShowDialog() ;
							if ( frmPassword.IsCorrectPassword() ) {
								bRet = true ;
								this.m_sPwdBuf[idx] = frmPassword.szPassword ;
							}
							frmPassword.Dispose();
							frmPassword = null;
						}
						else if ( adamModbus.Configuration().IsValidPassword(this.m_sPwdBuf[idx]) == true )
						{
							bRet = true ;
						}
						else
							this.m_sPwdBuf[idx] = null ;

						if ( bRet == true )
						{
							e.Nodes.Clear() ;
							// As in the IP route, a UDP socket to the same address is opened next
							// to the TCP one.
							adamUDP = new Advantech.Adam.AdamSocket();
							adamUDP.Connect( Advantech.Adam.AdamType.Adam5000Tcp, szIP, System.Net.Sockets.ProtocolType.Udp );
									
							adamType = this.GetAdam5000Type(e.Text) ;
							switch ( adamType )
							{
								case Advantech.Adam.Adam5000Type.Adam5013:
								case Advantech.Adam.Adam5000Type.Adam5017:
								case Advantech.Adam.Adam5000Type.Adam5018:
									ch_total = Advantech.Adam.AnalogInput.GetChannelTotal(adamType);
									treeView1.BeginUpdate();
									for ( ch = 0 ; ch < ch_total ; ch ++ )
									{
										node = new TreeNode("Ch-" + ch) ;
										node.ImageIndex = 14 ;
										node.SelectedImageIndex = 15 ;
										node.Tag = ch ;
										e.Nodes.Add(node) ;
									}
									treeView1.EndUpdate();

									frmAdam5013_17_18 = new Advantech.AdamForm.FormAdam5013_17_18( ref statusBarMain, ref adamUDP, ref adamModbus, channel, adamType, m_iTimeout, this.Width, this.Height ) ;
									this.panelMain.ScrollBarEnable( frmAdam5013_17_18 ) ;
									frmAdam5013_17_18.Show() ;
									break ;

								case Advantech.Adam.Adam5000Type.Adam5017H:
								case Advantech.Adam.Adam5000Type.Adam5017UH:
									// In this route ADAM-5017H and 5017UH get a fixed eight Ch
									// nodes, while the other routes use
									// AnalogInput.GetChannelTotal.
									ch_total = 8 ;
									treeView1.BeginUpdate();
									for ( ch = 0 ; ch < ch_total ; ch ++ )
									{
										node = new TreeNode("Ch-" + ch) ;
										node.ImageIndex = 14 ;
										node.SelectedImageIndex = 15 ;
										node.Tag = ch ;
										e.Nodes.Add(node) ;
									}
									treeView1.EndUpdate();

									frmAdam5017H_17UH_18P = new Advantech.AdamForm.FormAdam5017H_17UH_18P( ref statusBarMain, ref adamUDP, ref adamModbus, channel, adamType, m_iTimeout, this.Width, this.Height ) ;
									this.panelMain.ScrollBarEnable( frmAdam5017H_17UH_18P ) ;
									frmAdam5017H_17UH_18P.Show() ;
									break ;
							
								case Advantech.Adam.Adam5000Type.Adam5024:
									frmAdam5024 = new Advantech.AdamForm.FormAdam5024(ref statusBarMain, ref adamUDP, ref adamModbus, channel, adamType, m_iTimeout, this.Width, this.Height) ;
									this.panelMain.ScrollBarEnable( frmAdam5024 ) ;
									frmAdam5024.Show() ;									
									break ;

								case Advantech.Adam.Adam5000Type.Adam5050:
								case Advantech.Adam.Adam5000Type.Adam5051:
								case Advantech.Adam.Adam5000Type.Adam5052:
								case Advantech.Adam.Adam5000Type.Adam5055:
								case Advantech.Adam.Adam5000Type.Adam5056:
								case Advantech.Adam.Adam5000Type.Adam5060:
								case Advantech.Adam.Adam5000Type.Adam5068:
								case Advantech.Adam.Adam5000Type.Adam5069:
									frmAdam50XXDIO = new Advantech.AdamForm.FormAdam50XXDIO( ref statusBarMain, ref adamUDP, ref adamModbus, channel, adamType, m_iTimeout, this.Width, this.Height ) ;
									this.panelMain.ScrollBarEnable( frmAdam50XXDIO ) ;
									frmAdam50XXDIO.Show() ;									
									break ;

								case Advantech.Adam.Adam5000Type.Adam5080:
									ch_total = 4 ;
									treeView1.BeginUpdate();
									for ( ch = 0 ; ch < ch_total ; ch ++ )
									{
										node = new TreeNode("Ch-" + ch) ;
										node.ImageIndex = 14 ;
										node.SelectedImageIndex = 15 ;
										node.Tag = ch ;
										e.Nodes.Add(node) ;
									}
									treeView1.EndUpdate();

									frmAdam5080 = new Advantech.AdamForm.FormAdam5080( ref statusBarMain, ref adamUDP, ref adamModbus, channel, adamType, m_iTimeout, this.Width, this.Height ) ;
									this.panelMain.ScrollBarEnable( frmAdam5080 ) ;
									frmAdam5080.Show() ;
									break ;

								case Advantech.Adam.Adam5000Type.Adam5081:
									bool	bAddrMode ;
									// Same address-mode query as the IP route: true gives 4 Ch
									// nodes and false gives 8, followed by four DO nodes with Tags
									// 100 to 103.
									if( adamUDP.Configuration().GetModbusAddressMode( out bAddrMode ) == true )
									{
										if( bAddrMode )
											ch_total = 4 ;
										else
											ch_total = 8 ;
										treeView1.BeginUpdate();
										for ( ch = 0 ; ch < ch_total ; ch ++ )
										{
											node = new TreeNode("Ch-" + ch) ;
											node.ImageIndex = 14 ;
											node.SelectedImageIndex = 15 ;
											node.Tag = ch ;
											e.Nodes.Add(node) ;
										}

										ch_total = 4 ;
										for ( ch = 0 ; ch < ch_total ; ch ++ )
										{
											node = new TreeNode("DO-" + ch) ;
											node.ImageIndex = 14 ;
											node.SelectedImageIndex = 15 ;
											node.Tag = ch + 100 ;
											e.Nodes.Add(node) ;
										}
										treeView1.EndUpdate();

										frmAdam5081 = new Advantech.AdamForm.FormAdam5081( ref statusBarMain, ref adamUDP, ref adamModbus, channel, adamType, m_iTimeout, this.Width, this.Height ) ;
										this.panelMain.ScrollBarEnable( frmAdam5081 ) ;
										frmAdam5081.Show() ;
									}
									else
										statusBarMain.Text = "GetModbusAddressMode() failed!" ;
									break ;
							
								case Advantech.Adam.Adam5000Type.Adam5018P:
								case Advantech.Adam.Adam5000Type.Adam5017U:
									// The last case mirrors the IP route: the count comes from the
									// lookup and the form is FormAdam5000AI with both sockets and
									// m_iTimeout.
									ch_total = Advantech.Adam.AnalogInput.GetChannelTotal(adamType);
									treeView1.BeginUpdate();
									for ( ch = 0 ; ch < ch_total ; ch ++ )
									{
										node = new TreeNode("Ch-" + ch) ;
										node.ImageIndex = 14 ;
										node.SelectedImageIndex = 15 ;
										node.Tag = ch ;
										e.Nodes.Add(node) ;
									}
									treeView1.EndUpdate();

									frmAdam5000AI = new Advantech.AdamForm.FormAdam5000AI(ref statusBarMain, ref adamUDP, ref adamModbus, channel, adamType, m_iTimeout, this.Width, this.Height) ;
									this.panelMain.ScrollBarEnable( frmAdam5000AI ) ;
									frmAdam5000AI.Show() ;
									break ;
							}
						}
						else
							statusBarMain.Text = "Password if invalid!" ;
					}
					else
						System.Windows.Forms.MessageBox.Show("Failed to connect module!","Error", MessageBoxButtons.OK, MessageBoxIcon.Information, MessageBoxDefaultButton.Button1 ) ;
				}
			}

		}
	}
}
