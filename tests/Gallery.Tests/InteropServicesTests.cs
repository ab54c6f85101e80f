/*
 * Tests the interop services against the real folders of this machine: the context manager's macro
 * expansion, the destination component's lists, lookup and sending, the usage counters file and
 * the event logger. They share the user's local data folder, which the context manager resolves
 * and which outlives each run, so the tests compare against values read beforehand or look for a
 * fresh GUID rather than expecting empty files.
 */
using System;
using System.Collections.Specialized;
using System.IO;
using System.Xml;
using IXVEVO.CUE.Utilities.InteropServices.ContextManager;
using IXVEVO.CUE.Utilities.InteropServices.DestinationComponent;
using IXVEVO.CUE.Utilities.InteropServices.FliteRecorder;
using IXVEVO.CUE.Utilities.InteropServices.RedboxEventLogger;
using Xunit;

namespace Gallery.Tests
{
	public class InteropServicesTests
	{
		/// <summary>
		/// The base directory ends in a separator, for example "/opt/app/", which becomes
		/// "/opt/app" so it equals the macro's expansion.
		/// </summary>
		static string ProgramDir
		{
			get { return AppDomain.CurrentDomain.BaseDirectory.TrimEnd(Path.DirectorySeparatorChar); }
		}

		/// <summary>
		/// Resolved through the context manager itself; the first test checks this is
		/// LocalApplicationData joined with "Gallery".
		/// </summary>
		static string UserLocalAppDataDir
		{
			get { return new ContextManager().GetPath(MacroStrings.UserLocalAppDataDir); }
		}

		[Fact]
		public void ContextManagerExpandsMacrosToThisMachinesFolders()
		{
			ContextManager cm = new ContextManager();
			Assert.Equal(ProgramDir, cm.ExpandString(MacroStrings.ProgramDir));
			Assert.Equal(Path.Combine(ProgramDir, "Data", "Shared"), cm.GetPath(MacroStrings.SharedDataDir));
			Assert.Equal(Path.Combine(ProgramDir, "Data", "PrintSubsystemPlugins"), cm.GetPath("$PrintSubsystemPluginsDir$"));
			string local = Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.LocalApplicationData), "Gallery");
			Assert.Equal(local, cm.GetPath(MacroStrings.UserLocalAppDataDir));
			Assert.True(Directory.Exists(local));
			// The default-language macro expands to an abbreviation that the culture mapper must
			// turn into "en".
			Assert.Equal("en", IXVEVO.CUE.Utilities.CultureCodeMapper.CultureCodeMapper.GetDotNetCulture(cm.GetPath(MacroStrings.DefLangAbbrev)));
		}

		[Fact]
		public void ContextManagerGivesAnEmptyStringWhenTheExpansionFails()
		{
			// A null path gives an empty string rather than an exception.
			Assert.Equal(string.Empty, new ContextManager().GetPath(null));
		}

		[Fact]
		public void DestinationListAndASendCopyTheFilesIntoTheChosenFolder()
		{
			string source = Path.Combine(Path.GetTempPath(), "send-" + Guid.NewGuid().ToString("N") + ".jpg");
			File.WriteAllText(source, "image");
			using (DestinationComponent dc = new DestinationComponent())
			{
				StringDictionary email = dc.GetDestinationList(DestinationCategory.EMail);
				Assert.Equal(1, email.Count);
				Assert.True(email.ContainsKey(InternalNames.E_MAIL_PORTAL_INTERNAL_NAME));

				StringDictionary list = dc.GetDestinationList(DestinationCategory.ImageManagement);
				// The save-to-folder name can only be chosen because this image-management list
				// was the latest one fetched.
				Assert.Equal("Save to a folder", list[InternalNames.SAVE_TO_FILE_INTERNAL_NAME]);
				dc.SetDestination(InternalNames.SAVE_TO_FILE_INTERNAL_NAME);
				dc.Config.ImageType = ImageType.Photo;
				StringCollection files = new StringCollection();
				files.Add(source);
				dc.AddFiles(files, true, false);
				dc.SendToDestination();
			}
			// The copy lands under the local data folder's "Saved" with the source's file name,
			// and the source stays in place.
			string sent = Path.Combine(UserLocalAppDataDir, "Saved", Path.GetFileName(source));
			Assert.Equal("image", File.ReadAllText(sent));
			Assert.True(File.Exists(source));
			File.Delete(sent);
			File.Delete(source);
		}

		[Fact]
		public void OnlyANameFromTheLatestListCanBeChosen()
		{
			using (DestinationComponent dc = new DestinationComponent())
			{
				// The latest list is the printer list, which lacks the save-to-folder name, so the
				// send below must throw.
				dc.GetDestinationList(DestinationCategory.Printer);
				dc.SetDestination(InternalNames.SAVE_TO_FILE_INTERNAL_NAME);
				string file = Path.GetTempFileName();
				dc.AddFile(file, true, false);
				Assert.ThrowsAny<Exception>(() => dc.SendToDestination());
				File.Delete(file);
			}
		}

		[Fact]
		public void FindKnowsInstalledDestinationsOnly()
		{
			using (DestinationComponent dc = new DestinationComponent())
			{
				// A known installed id returns a Destination, and an unknown id returns null.
				using (Destination printer = dc.Find("0x0063558c"))
				{
					Assert.Equal(DestinationCategory.Printer, printer.Category);
					Assert.True(printer.MultiFile);
				}
				Assert.Null(dc.Find("0x7fffffff"));
				// An empty collection of files is refused with an ArgumentException.
				Assert.Throws<ArgumentException>(() => dc.AddFiles(new StringCollection(), true, false));
			}
		}

		/// <summary>
		/// Reads the counter with lid 182 and the given name; a missing file or element counts as
		/// 0, so the first run works.
		/// </summary>
		static int CounterValue(string name)
		{
			string file = Path.Combine(UserLocalAppDataDir, "UsageCounters.xml");
			if (!File.Exists(file))
			{
				return 0;
			}
			XmlDocument doc = new XmlDocument();
			doc.Load(file);
			XmlElement counter = (XmlElement)doc.SelectSingleNode("/usageCounters/counter[@lid='182' and @name='" + name + "']");
			return counter == null ? 0 : int.Parse(counter.GetAttribute("value"));
		}

		[Fact]
		public void UsageCountersAddUpInTheCountersFile()
		{
			int before = CounterValue(FliteRecorder.OrderPrintLaunches);
			using (FliteRecorder recorder = new FliteRecorder())
			{
				recorder.UpdateCounter(182, FliteRecorder.OrderPrintLaunches, 1);
				recorder.UpdateCounter(182, FliteRecorder.OrderPrintLaunches, 2);
			}
			// The two updates add 1 and 2, so a counter that was 5 must now read 8.
			Assert.Equal(before + 3, CounterValue(FliteRecorder.OrderPrintLaunches));
		}

		[Fact]
		public void EventLoggerAppendsTheEventUntilDisposed()
		{
			// A GUID makes the line unique, so the last line of an older log cannot match by
			// chance.
			string data = "event " + Guid.NewGuid().ToString("N");
			RedboxEventLogger logger = new RedboxEventLogger();
			Assert.True(logger.SendEvent(RedboxEventLogger.GALLERY_EDIT_EVENTCODE, RedboxEventLogger.GALLERY_EDIT_EVENTSOURCE,
				(int)RedboxEventLogger.RedBoxEventType.LogOnly, RedboxEventLogger.GALLERY_EDIT_EVENTDESCRIPTION,
				RedboxEventLogger.GALLERY_EDIT_EVENTCATEGORY, RedboxEventLogger.GALLERY_EDIT_EVENTTHRESHOLD, data));
			string[] lines = File.ReadAllLines(Path.Combine(UserLocalAppDataDir, "RedBoxEvents.log"));
			string last = lines[lines.Length - 1];
			Assert.Contains(RedboxEventLogger.GALLERY_EDIT_EVENTDESCRIPTION, last);
			Assert.EndsWith(data, last);
			logger.Dispose();
			// After Dispose, SendEvent reports failure instead of writing.
			Assert.False(logger.SendEvent(1, "source", 1, "after dispose", 1, 1, data));
		}
	}
}
