using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace Tests
{
	/// <summary>
	/// Drives the forms as a user would: reads and sets their controls, clicks, and answers the
	/// message boxes and dialogs they open from a timer while the modal loop runs.
	/// </summary>
	static class Ui
	{
		const BindingFlags Any = BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.Instance | BindingFlags.Static;

		static Ui()
		{
			// Mono reads this once, at the first registry access: the machine registry of the tests.
			Environment.SetEnvironmentVariable("MONO_REGISTRY_PATH", NewFolder());
		}

		static System.Collections.Concurrent.BlockingCollection<Action> m_Work = new System.Collections.Concurrent.BlockingCollection<Action>();

		/// <summary>
		/// Runs the test body on the one thread that owns every form (Mono's WinForms keeps a
		/// message queue per thread), and hands back what it threw.
		/// </summary>
		public static void Do(Action body)
		{
			if (m_Thread == null)
			{
				m_Thread = new System.Threading.Thread(() => { foreach (Action a in m_Work.GetConsumingEnumerable()) a(); });
				m_Thread.IsBackground = true;
				m_Thread.SetApartmentState(System.Threading.ApartmentState.STA);
				m_Thread.Start();
			}
			Exception error = null;
			var done = new System.Threading.ManualResetEvent(false);
			m_Work.Add(() =>
			{
				try { body(); }
				catch (Exception e) { error = e; }
				done.Set();
			});
			done.WaitOne();
			if (error != null)
				System.Runtime.ExceptionServices.ExceptionDispatchInfo.Capture(error).Throw();
		}

		static System.Threading.Thread m_Thread;

		public static string NewFolder()
		{
			string dir = Path.Combine(Path.GetTempPath(), "adamtest-" + Guid.NewGuid().ToString("N"));
			Directory.CreateDirectory(dir);
			return dir;
		}

		/// <summary>
		/// An install folder with its plug folder, and the registry value Path that points at it.
		/// Returns the plug folder.
		/// </summary>
		public static string Install()
		{
			string root = NewFolder();
			string plug = Path.Combine(root, "Adam.NET Utility", "program", "plug");
			Directory.CreateDirectory(plug);
			Microsoft.Win32.Registry.SetValue(@"HKEY_LOCAL_MACHINE\Software\Advantech\Advantech Adam.NET Utility", "Path", root + "/");
			return plug;
		}

		public static T Get<T>(object o, string name)
		{
			Type t = o as Type ?? o.GetType();
			for (; t != null; t = t.BaseType)
			{
				FieldInfo f = t.GetField(name, Any);
				if (f != null)
					return (T)f.GetValue(o is Type ? null : o);
			}
			throw new MissingFieldException(name);
		}

		public static object Call(object o, string name, params object[] args)
		{
			MethodInfo m = o.GetType().GetMethod(name, Any);
			try
			{
				return m.Invoke(o, args.Length == 0 && m.GetParameters().Length == 2 ? new object[] { null, EventArgs.Empty } : args);
			}
			catch (TargetInvocationException e)
			{
				throw e.InnerException;
			}
		}

		public static void Click(object form, string button)
		{
			Get<Button>(form, button).PerformClick();
		}

		public static void SetText(object form, string box, string text)
		{
			Get<Control>(form, box).Text = text;
		}

		public static string MessageText(Form f)
		{
			return f.GetType().Name == "MessageBoxForm" ? Get<string>(f, "msgbox_text") : null;
		}

		/// <summary>
		/// Runs the action; every message box it shows is closed and its text returned. Each other
		/// form that opens is handed to the answers until one takes it (returns true).
		/// </summary>
		public static List<string> Run(Action action, params Func<Form, bool>[] answers)
		{
			List<string> messages = new List<string>();
			HashSet<Form> seen = new HashSet<Form>();
			Timer timer = new Timer();
			timer.Interval = 50;
			timer.Tick += delegate
			{
				foreach (Form f in Application.OpenForms.Cast<Form>().ToArray())
				{
					if (seen.Contains(f) || !f.Visible)
						continue;
					string text = MessageText(f);
					if (text != null)
					{
						seen.Add(f);
						messages.Add(text);
						f.BeginInvoke(new MethodInvoker(f.Close));
					}
					else if (answers.Any(a => a(f)))
						seen.Add(f);
				}
			};
			timer.Start();
			try
			{
				action();
			}
			finally
			{
				timer.Stop();
				timer.Dispose();
			}
			return messages;
		}

		/// <summary>
		/// Answers a file dialog with the given file name.
		/// </summary>
		public static Func<Form, bool> FileDialog(string file)
		{
			return f =>
			{
				if (f.GetType().FullName != "System.Windows.Forms.CommonDialog+DialogForm")
					return false;
				f.Controls.OfType<ComboBox>().First(c => c.DropDownStyle != ComboBoxStyle.DropDownList).Text = file;
				Button ok = f.Controls.OfType<Button>().First(b => b.Text == "Save" || b.Text == "Open");
				f.BeginInvoke(new MethodInvoker(ok.PerformClick));
				return true;
			};
		}

		/// <summary>
		/// Answers a form of type T: sets it up, then clicks the named button.
		/// </summary>
		public static Func<Form, bool> Dialog<T>(Action<T> fill, string button)
		{
			return f =>
			{
				if (!(f is T))
					return false;
				fill((T)(object)f);
				Control b = f.Controls.OfType<Button>().FirstOrDefault(x => x.Text == button) ?? Get<Control>(f, button);
				f.BeginInvoke(new MethodInvoker(((Button)b).PerformClick));
				return true;
			};
		}

		public static void Wait(int milliseconds)
		{
			DateTime end = DateTime.Now.AddMilliseconds(milliseconds);
			while (DateTime.Now < end)
			{
				Application.DoEvents();
				System.Threading.Thread.Sleep(10);
			}
		}
	}
}
