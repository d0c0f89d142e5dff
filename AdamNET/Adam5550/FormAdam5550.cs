/*
 * Forms for the local controller's modules. Each subclass only forwards its status bar,
 * connection, slot, type and interval to FormAdamModule with address -1, so listing, polling and
 * writing all come from the shared base form. The ref parameters are read once and passed on by
 * value, and the width and height arguments take no part.
 */
using System;
using System.Windows.Forms;
using Advantech.Adam;
using Advantech.AdamForm;

namespace Advantech.Adam5550
{
	// The forms of the local controller's modules, over the shared module form.
	public class FormAdam5013_17_18_A5550 : FormAdamModule
	{
		/// <summary>
		/// Any Adam5000Type may be passed; only the base form's output check decides whether a
		/// Write row appears.
		/// </summary>
		public FormAdam5013_17_18_A5550(ref StatusBar statusBar, ref AdamControl adam, int slot, Adam5000Type adamType, int interval, int width, int height)
			: base(statusBar, adam, -1, slot, adamType, interval) { }
	}

	public class FormAdam5017H_17UH_18P_A5550 : FormAdamModule
	{
		public FormAdam5017H_17UH_18P_A5550(ref StatusBar statusBar, ref AdamControl adam, int slot, Adam5000Type adamType, int interval, int width, int height)
			: base(statusBar, adam, -1, slot, adamType, interval) { }
	}

	public class FormAdam5024_A5550 : FormAdamModule
	{
		public FormAdam5024_A5550(ref StatusBar statusBar, ref AdamControl adam, int slot, Adam5000Type adamType, int interval, int width, int height)
			: base(statusBar, adam, -1, slot, adamType, interval) { }
	}

	public class FormAdam50XXDIO_A5550 : FormAdamModule
	{
		/// <summary>
		/// The digital I/O forms take no size arguments; otherwise they build the same window as
		/// the analog ones.
		/// </summary>
		public FormAdam50XXDIO_A5550(ref StatusBar statusBar, ref AdamControl adam, int slot, Adam5000Type adamType, int interval)
			: base(statusBar, adam, -1, slot, adamType, interval) { }
	}

	public class FormAdam50XXDIO_M_A5550 : FormAdamModule
	{
		public FormAdam50XXDIO_M_A5550(ref StatusBar statusBar, ref AdamControl adam, int slot, Adam5000Type adamType, int interval)
			: base(statusBar, adam, -1, slot, adamType, interval) { }
	}

	public class FormAdam5081_A5550 : FormAdamModule
	{
		public FormAdam5081_A5550(ref StatusBar statusBar, ref AdamControl adam, int slot, Adam5000Type adamType, int interval, int width, int height)
			: base(statusBar, adam, -1, slot, adamType, interval) { }
	}
}
