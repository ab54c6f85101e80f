using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Text;
using System.Threading;
using System.Windows.Forms;
using Xunit;
using Timer = System.Windows.Forms.Timer;

namespace Gallery.Tests
{
	/// <summary>The helpers the test classes share: temp folders, test files, waiting, finding controls, the printed PDFs.</summary>
	static class TestHelpers
	{
		/// <summary>The PrintAppID of Quick Print, the default app for photos.</summary>
		public const string QuickPrintID = "{5C6E086C-651D-49b3-9817-667F28BA0491}";
		/// <summary>The PrintAppID of the print program launcher, the app the print tab loads in the background.</summary>
		public const string ProgramID = "{DFFC8BC5-EE10-4423-BFE0-3719B92D9D17}";

		public static string NewTempFolder()
		{
			string folder = Path.Combine(Path.GetTempPath(), "tests-" + Guid.NewGuid().ToString("N"));
			Directory.CreateDirectory(folder);
			return folder;
		}

		/// <summary>JPEG photos of 600 x 400 pixels, each of the next colour in turn; every fourth one stands upright.</summary>
		public static string[] Photos(string folder, int count, params Color[] colours)
		{
			string[] photos = new string[count];
			for (int i = 0; i < count; i++)
			{
				photos[i] = Path.Combine(folder, "photo" + i + ".jpg");
				using (Bitmap bitmap = (i % 4 == 3) ? new Bitmap(400, 600) : new Bitmap(600, 400))
				using (Graphics g = Graphics.FromImage(bitmap))
				{
					g.Clear(colours[i % colours.Length]);
					bitmap.Save(photos[i], System.Drawing.Imaging.ImageFormat.Jpeg);
				}
			}
			return photos;
		}

		// A two-page document: a white page and a blue one.
		public static string TwoPageTiff(string path)
		{
			using (Bitmap one = new Bitmap(400, 500), two = new Bitmap(400, 500))
			{
				using (Graphics g = Graphics.FromImage(one)) g.Clear(Color.White);
				using (Graphics g = Graphics.FromImage(two)) g.Clear(Color.Blue);
				LEAD.Drawing.Image document = LEAD.Drawing.Image.FromImage(one);
				document.InsertFrame(LEAD.Drawing.Image.FromImage(two), null, -1);
				document.Save(path, LEAD.Drawing.Imaging.ImageFormat.Tif);
			}
			return path;
		}

		/// <summary>
		/// Writes the header of an AVI file (25 frames a second, 2 seconds, 160x120, with a sound
		/// stream), which is what the video engine reads of it.
		/// </summary>
		public static string WriteAvi(string folder, string name)
		{
			string path = Path.Combine(folder, name);
			using (BinaryWriter writer = new BinaryWriter(File.Create(path)))
			{
				Action<string> tag = text => writer.Write(Encoding.ASCII.GetBytes(text));
				tag("RIFF"); writer.Write(0u); tag("AVI ");
				tag("LIST"); writer.Write((uint)(4 + 8 + 56 + 2 * (4 + 8 + 8 + 56))); tag("hdrl");
				tag("avih"); writer.Write(56u);
				writer.Write(40000u); writer.Write(0u); writer.Write(0u); writer.Write(0u);     // 40000 us a frame
				writer.Write(50u); writer.Write(0u); writer.Write(2u); writer.Write(0u);        // 50 frames, 2 streams
				writer.Write(160); writer.Write(120); writer.Write(new byte[16]);
				foreach (string type in new string[] { "vids", "auds" })
				{
					tag("LIST"); writer.Write((uint)(4 + 8 + 56)); tag("strl");
					tag("strh"); writer.Write(56u); tag(type); writer.Write(new byte[52]);
				}
				tag("JUNK"); writer.Write(4000u); writer.Write(new byte[4000]);
			}
			return path;
		}

		public static T Find<T>(Control root, string name) where T : Control
		{
			return root.Controls.Find(name, true).OfType<T>().FirstOrDefault();
		}

		public static T Field<T>(object owner, string name)
		{
			return (T)owner.GetType().GetField(name, BindingFlags.NonPublic | BindingFlags.Instance).GetValue(owner);
		}

		/// <summary>Whether the colours are alike: their red, green and blue differences add up to less than the tolerance.</summary>
		public static bool Near(Color a, Color b, int tolerance)
		{
			return Math.Abs(a.R - b.R) + Math.Abs(a.G - b.G) + Math.Abs(a.B - b.B) < tolerance;
		}

		/// <summary>Runs the message loop until the condition holds or the seconds are over.</summary>
		public static bool WaitFor(Func<bool> condition, int seconds)
		{
			DateTime end = DateTime.Now.AddSeconds(seconds);
			while (!condition())
			{
				if (DateTime.Now > end)
					return false;
				Application.DoEvents();
				Thread.Sleep(50);
			}
			return true;
		}

		/// <summary>
		/// Waits for the print apps the print tab loads in the background (their buttons join the Images sub tab), so
		/// no loading is left running when the window goes.
		/// </summary>
		public static Control WaitForPrintApps(Control window)
		{
			Control images = Find<Control>(window, "_ImagesSubTabPanel");
			Assert.True(WaitFor(() => images.Controls[ProgramID] != null, 30));
			return images;
		}

		// Answers the modal dialogs a test opens: each step waits until a form of its type is the top modal form,
		// then acts on it. After 20 seconds the answering stops, closing the dialog a step still waits on.
		public static Timer Answer(params KeyValuePair<string, Action<Form>>[] steps)
		{
			int next = 0;
			DateTime giveUp = DateTime.Now.AddSeconds(20);
			Timer timer = new Timer();
			timer.Interval = 100;
			timer.Tick += delegate
			{
				Form top = Application.OpenForms.Cast<Form>().LastOrDefault(f => f.Modal && f.Visible);
				if (next == steps.Length || DateTime.Now > giveUp)
				{
					timer.Stop();
					if (next < steps.Length && top != null)
					{
						top.Close();
					}
					return;
				}
				if (top != null && top.GetType().Name == steps[next].Key && top.Enabled)
				{
					steps[next++].Value(top);
				}
			};
			timer.Start();
			return timer;
		}

		public static KeyValuePair<string, Action<Form>> Step(string formType, Action<Form> action)
		{
			return new KeyValuePair<string, Action<Form>>(formType, action);
		}

		/// <summary>The PDF files the PDF printer stand-in (the CUPS queue PDF) has written.</summary>
		public static string[] Pdfs()
		{
			string[] folders = {
				Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.UserProfile), "PDF"),
				"/var/spool/cups-pdf/ANONYMOUS" };
			return folders.Where(Directory.Exists).SelectMany(folder => Directory.GetFiles(folder, "*.pdf")).ToArray();
		}

		/// <summary>The PDF files the PDF printer stand-in has written since the given time.</summary>
		public static string[] PdfsSince(DateTime start)
		{
			return Pdfs().Where(file => File.GetLastWriteTime(file) >= start && new FileInfo(file).Length > 0).ToArray();
		}

		/// <summary>The output of a program (the PDF tools of poppler-utils, lp, lpstat).</summary>
		public static string Run(string program, string arguments)
		{
			ProcessStartInfo info = new ProcessStartInfo(program, arguments);
			info.UseShellExecute = false;
			info.RedirectStandardOutput = true;
			using (Process process = Process.Start(info))
			{
				string output = process.StandardOutput.ReadToEnd();
				process.WaitForExit();
				return output;
			}
		}
	}

	/// <summary>Answers the message boxes the program shows while the test runs, keeping their titles.</summary>
	sealed class MessageAnswerer : IDisposable
	{
		readonly Timer _Timer = new Timer();
		public readonly List<string> Titles = new List<string>();

		public MessageAnswerer(Form keep)
		{
			_Timer.Interval = 200;
			_Timer.Tick += delegate
			{
				foreach (Form form in Application.OpenForms.Cast<Form>().ToArray())
				{
					if (form != keep && form.Modal)
					{
						Titles.Add(form.Text);
						form.Close();
					}
				}
			};
			_Timer.Start();
		}

		public void Dispose()
		{
			_Timer.Dispose();
		}
	}
}
