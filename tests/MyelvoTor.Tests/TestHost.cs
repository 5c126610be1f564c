using System;
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Threading;
using System.Windows.Forms;
using MyelvoTor;

namespace MyelvoTor.Tests
{
	/// <summary>
	/// Runs test bodies on one UI thread, against the stub server started here, and reaches the
	/// program's private members the way its own event wiring does.
	/// </summary>
	public static class Host
	{
		public const int Port = 18181;
		private static readonly BlockingCollection<Action> Queue = new BlockingCollection<Action>();
		private static readonly Lazy<StubServer.Server> Server = new Lazy<StubServer.Server>(() =>
			new StubServer.Server(Port, Path.Combine(Path.GetTempPath(), "stubserver-tests-" + Guid.NewGuid().ToString("N"))));

		static Host()
		{
			// The program loads its art beside the running .exe, which here is the test host.
			foreach (string folder in new[] { "res", "ResourceData" })
			{
				CopyFolder(Path.Combine(AppDomain.CurrentDomain.BaseDirectory, folder), Path.Combine(Application.StartupPath, folder));
			}
			Thread ui = new Thread(() => {
				// What the program's event handlers throw fails the test (Mono would end the program).
				Application.ThreadException += (s, e) => DialogError = DialogError ?? e.Exception; foreach (Action a in Queue.GetConsumingEnumerable()) a(); }) { IsBackground = true };
			ui.SetApartmentState(ApartmentState.STA);
			ui.Start();
		}

		public static StubServer.Server StubServer => Server.Value;

		/// <summary>Copies the files below from to the same places below to.</summary>
		public static void CopyFolder(string from, string to)
		{
			foreach (string file in Directory.GetFiles(from, "*", SearchOption.AllDirectories))
			{
				string target = to + file.Substring(from.TrimEnd('/').Length);
				Directory.CreateDirectory(Path.GetDirectoryName(target));
				File.Copy(file, target, true);
			}
		}

		/// <summary>Counts the test bodies run, so that a watch for a window ends with its test.</summary>
		private static int RunNumber;

		/// <summary>What a dialog handler threw; the dialog was then hidden.</summary>
		private static Exception DialogError;

		/// <summary>Runs body on the UI thread with the stub server up, and rethrows what it throws.</summary>
		public static void Run(Action body)
		{
			MyelvoTor.Properties.Settings.Default.ServerUrl = "http://127.0.0.1:" + Port + "/";
			_ = Server.Value;
			Exception error = null;
			using (ManualResetEventSlim done = new ManualResetEventSlim())
			{
				Queue.Add(() =>
				{
					// A window that stays up for 10 s with nobody to answer it is closed, and the test fails.
					Dictionary<Form, DateTime> shown = new Dictionary<Form, DateTime>();
					System.Windows.Forms.Timer guard = new System.Windows.Forms.Timer { Interval = 1000 };
					guard.Tick += (s, e) =>
					{
						foreach (Form f in Application.OpenForms.Cast<Form>().Where(f => f.Visible && f.Modal).ToList())
						{
							if (!shown.ContainsKey(f)) shown[f] = DateTime.Now;
							else if (DateTime.Now - shown[f] > TimeSpan.FromSeconds(10))
							{
								DialogError = DialogError ?? new Exception("unanswered window: " + f.Text + " " + string.Join(" ", AllControls(f).Select(c => c.Text)));
								f.Hide();
							}
						}
					};
					guard.Start();
					try
					{
						DialogError = null;
						RunNumber++;
						body();
						if (DialogError != null) throw new Exception("from a window: " + DialogError.Message, DialogError);
					}
					catch (Exception ex) { error = DialogError != null && !ex.Message.StartsWith("from a window") ? new Exception("from a window: " + DialogError.Message, DialogError) : ex; }
					finally
					{
						guard.Dispose();
						foreach (Form f in Application.OpenForms.Cast<Form>().ToList()) f.Dispose();
						done.Set();
					}
				});
				done.Wait();
			}
			if (error != null) throw new Exception(error.Message, error);
		}

		/// <summary>Pumps messages until the condition holds; fails after timeout.</summary>
		public static void WaitFor(Func<bool> condition, int timeoutMs = 15000)
		{
			DateTime end = DateTime.Now.AddMilliseconds(timeoutMs);
			while (!condition())
			{
				if (DateTime.Now > end) throw new TimeoutException("condition not reached");
				Application.DoEvents();
				Thread.Sleep(15);
			}
		}

		/// <summary>Pumps messages for a while.</summary>
		public static void Pump(int ms)
		{
			DateTime end = DateTime.Now.AddMilliseconds(ms);
			while (DateTime.Now < end) { Application.DoEvents(); Thread.Sleep(10); }
		}

		/// <summary>
		/// Calls handler once with the first shown form that matches, while the program waits in
		/// its modal loop.
		/// </summary>
		public static void OnDialog(Func<Form, bool> match, Action<Form> handler)
		{
			// Watched from another thread and answered through the window's own message queue, so
			// the answer comes whichever message loop (a timer's, a modal window's) is running.
			int run = RunNumber;
			new Thread(() =>
			{
				for (DateTime end = DateTime.Now.AddSeconds(60); DateTime.Now < end && run == RunNumber; Thread.Sleep(50))
				{
					Form form;
					try { form = Application.OpenForms.Cast<Form>().ToArray().FirstOrDefault(f => f.IsHandleCreated && f.Visible && match(f)); }
					catch (Exception) { continue; }
					if (form == null) continue;
					form.BeginInvoke((MethodInvoker)delegate
					{
						try { handler(form); }
						catch (Exception ex) { DialogError = ex; form.Hide(); }
					});
					return;
				}
			}) { IsBackground = true }.Start();
		}

		/// <summary>
		/// Waits until the modal form is the active window, as it is for a user who clicks it: Mono
		/// ignores the Close() of a modal form that is not yet active.
		/// </summary>
		public static void WaitUntilActive(Form form) => WaitFor(() => Form.ActiveForm == form);

		/// <summary>Closes the next message box and gives back its text.</summary>
		public static Func<string> OnMessageBox()
		{
			string text = null;
			OnDialog(f => f.GetType().Name == "MessageBoxForm", f =>
			{
				WaitUntilActive(f);
				text = string.Join("\n", AllControls(f).Select(c => c.Text).Where(t => t != "").Prepend(f.Text));
				text += "\n" + (string)f.GetType().GetField("msgbox_text", BindingFlags.NonPublic | BindingFlags.Instance)?.GetValue(f);
				f.Close();
			});
			return () => text;
		}

		/// <summary>Answers the next file dialog (Mono's) with path: its name box and its Open or Save button.</summary>
		public static void ChooseFile(string path) => OnDialog(f => f.GetType().Name == "DialogForm", f =>
		{
			var flags = BindingFlags.NonPublic | BindingFlags.Instance;
			object dialog = f.GetType().GetField("owner", flags).GetValue(f);
			((ComboBox)typeof(FileDialog).GetField("fileNameComboBox", flags).GetValue(dialog)).Text = path;
			typeof(FileDialog).GetMethod("OnClickOpenSaveButton", flags).Invoke(dialog, new object[] { null, EventArgs.Empty });
		});

		public static IEnumerable<Control> AllControls(Control parent) =>
			parent.Controls.Cast<Control>().SelectMany(c => new[] { c }.Concat(AllControls(c)));

		/// <summary>Whether the window takes the user's clicks and keys: Mono keeps this apart from Form.Enabled.</summary>
		public static bool TakesInput(Form form) =>
			(bool)typeof(Form).Assembly.GetType("System.Windows.Forms.XplatUI").GetMethod("IsEnabled", BindingFlags.NonPublic | BindingFlags.Static).Invoke(null, new object[] { form.Handle });

		public static T Get<T>(object target, string name) =>
			(T)target.GetType().GetField(name, BindingFlags.NonPublic | BindingFlags.Public | BindingFlags.Instance).GetValue(target);

		public static object Call(object target, string name, params object[] args) =>
			target.GetType().GetMethod(name, BindingFlags.NonPublic | BindingFlags.Public | BindingFlags.Instance).Invoke(target, args);

		/// <summary>The main window as the program starts it, shown with the guide turned off and its list loaded.</summary>
		public static MainForm ShowMainForm(bool guide = false)
		{
			Directory.CreateDirectory(Module1.DataFolder);
			File.Delete(Module1.DataFolder + "codelist.txt");
			EditRegistry.WriteKey("Software\\zenlerix\\", "showguide", guide ? "false" : "true");
			EditRegistry.WriteKey("Software\\zenlerix\\", "accesscode", "XTCRNEHFIN");
			MainForm form = new MainForm();
			form.Show();
			WaitFor(() => Items(form).Count > 0 && !form.m_DataList.FirstUpdateBgw.IsBusy);
			return form;
		}

		/// <summary>The list's items, in their order on screen.</summary>
		public static List<PictureExCrl> Items(MainForm form) =>
			form.m_DataList.Controls.OfType<PictureExCrl>().OrderBy(c => c.Top).ThenBy(c => c.Left).ToList();

		public static List<string> Ids(MainForm form) => Items(form).Select(c => c.dIdStr).ToList();
	}
}
