using System;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Threading;
using System.Windows.Forms;
using IXVEVO.CUE.Gallery.Framework;
using IXVEVO.CUE.Printing.Subsystem;
using IXVEVO.CUE.Windows.Forms;
using Xunit;
using static Gallery.Tests.TestHelpers;

namespace Gallery.Tests
{
	public class ExitTests
	{
		// The main window runs as Program.Main runs it (SingletonApplication). After a modal dialog (Help > About),
		// a print's progress window runs its own message loop on its own thread, as LayoutDrawPrintExecution runs it,
		// and closes when the print ends: the program keeps running and keeps its single-instance lock, which it gives up
		// when its window closes.
		[Fact]
		public void ClosingThePrintProgressWindowLeavesTheProgramRunningUntilItsWindowCloses()
		{
			string name = "Gallery.Tests.Exit." + Guid.NewGuid().ToString("N");
			GalleryFramework window = null;
			Thread main = new Thread(delegate()
			{
				window = new GalleryFramework(new string[0]);
				SingletonApplication.Run(window, name);
			});
			main.SetApartmentState(ApartmentState.STA);
			main.Start();
			try
			{
				Assert.True(WaitFor(() => window != null && window.IsHandleCreated && window.Visible, 60));
				bool aboutClosed = false;
				window.BeginInvoke(new MethodInvoker(delegate { window.LaunchAboutBox(); aboutClosed = true; }));
				Form about = null;
				Assert.True(WaitFor(() => (about = Application.OpenForms.Cast<Form>().FirstOrDefault(form => form != window && form.Modal)) != null, 30));
				about.BeginInvoke(new MethodInvoker(about.Close));
				Assert.True(WaitFor(() => aboutClosed, 30));

				LayoutDrawPrintExecution print = new LayoutDrawPrintExecution();
				FieldInfo progressField = typeof(LayoutDrawPrintExecution).GetField("_ProgressBar", BindingFlags.NonPublic | BindingFlags.Instance);
				Exception ended = null;
				Thread progress = new Thread(delegate()
				{
					try { typeof(LayoutDrawPrintExecution).GetMethod("ProgressUIThreadFunc", BindingFlags.NonPublic | BindingFlags.Instance).Invoke(print, null); }
					catch (TargetInvocationException e) { ended = e.InnerException; }
				});
				progress.Start();
				ProgressUI ui = null;
				Assert.True(WaitFor(() => (ui = (ProgressUI)progressField.GetValue(print)) != null && ui.IsHandleCreated, 30));
				ui.CloseMe();
				Assert.True(progress.Join(30000));
				Assert.Null(ended);

				Assert.True(main.IsAlive);
				using (Mutex singleton = new Mutex(false, name))
					Assert.False(singleton.WaitOne(0), "the single-instance lock was given up while the window is open");
			}
			finally
			{
				if (window != null && !window.IsDisposed)
					window.BeginInvoke(new MethodInvoker(window.Close));
				Assert.True(main.Join(60000));
				File.Delete(Path.Combine(Path.GetTempPath(), name + ".lock"));
			}
			using (Mutex singleton = new Mutex(false, name))
			{
				Assert.True(singleton.WaitOne(0), "the single-instance lock was kept after the window closed");
				singleton.ReleaseMutex();
			}
		}
	}
}
