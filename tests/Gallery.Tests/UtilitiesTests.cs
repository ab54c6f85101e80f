/*
 * Tests the shared utility libraries: plug-in loading from XML descriptors, configuration
 * settings, trace switches from .trcf files, print-app launch data, undo and redo, photo sizes,
 * date stamps, culture codes, temp files and shell file operations. Most tests write their input
 * files into a fresh temp folder and remove it in finally. The small Counter and Add classes give
 * the undo manager something whose value shows every execute and reversal.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.IO;
using System.Reflection;
using IXVEVO.CUE.ConfigSettings;
using IXVEVO.CUE.IO.PathUtilities;
using IXVEVO.CUE.Utilities.CultureCodeMapper;
using IXVEVO.CUE.Utilities.Data;
using IXVEVO.CUE.Utilities.DateStamp;
using IXVEVO.CUE.Utilities.Diagnostics;
using IXVEVO.CUE.Utilities.PrintAppLaunchUtils;
using IXVEVO.CUE.Utilities.Shell;
using IXVEVO.CUE.Utilities.UndoRedoUtilities;
using IXVEVO.CUE.Utilities.WorldPhoto;
using Xunit;
using static Gallery.Tests.TestHelpers;

namespace Gallery.Tests
{
	public class UtilitiesTests
	{
		// The plug-in manager reads the descriptors in a folder and creates the instance one names.
		[Fact]
		public void PlugInManagerLoadsADescriptorAndCreatesItsInstance()
		{
			string folder = NewTempFolder();
			// A unique descriptor name keeps the per-user file that the finally block deletes from
			// matching another run's file.
			string descriptor = "plugin-" + Guid.NewGuid().ToString("N") + ".xml";
			// The descriptor names PhotoSizes and takes the name and version of the assembly that
			// holds PlugInMgr, so the type can be resolved from it.
			AssemblyName program = typeof(PlugInMgr).Assembly.GetName();
			File.WriteAllText(Path.Combine(folder, descriptor),
				"<?xml version=\"1.0\"?>\n<PlugInData>\n" +
				"  <PlugInName>PhotoSizes</PlugInName>\n" +
				"  <PlugInType>" + typeof(PhotoSizes).FullName + "</PlugInType>\n" +
				"  <AssemblyName>" + program.Name + "</AssemblyName>\n" +
				"  <AssemblyVersion>" + program.Version + "</AssemblyVersion>\n" +
				"  <AssemblyPublicKeyToken>null</AssemblyPublicKeyToken>\n" +
				"  <AssemblyCulture>neutral</AssemblyCulture>\n" +
				"</PlugInData>\n");
			try
			{
				PlugInMgr manager = new PlugInMgr();
				// The folder's files matching *.xml are read as PlugInData descriptors.
				manager.PopulatePlugInDataMap(folder, "*.xml", typeof(PlugInData));

				// With one descriptor loaded, its PlugInName becomes DefaultPlugInName.
				Assert.Equal("PhotoSizes", manager.DefaultPlugInName);
				object instance = manager.GetPlugInInstance("PhotoSizes");
				Assert.IsType<PhotoSizes>(instance);
				// The second lookup returns the same object, so an instance is created once and
				// reused; an unknown name gives null rather than an exception.
				Assert.Same(instance, manager.GetPlugInInstance("PhotoSizes"));
				Assert.Null(manager.GetPlugInInstance("NoSuchPlugIn"));
			}
			finally
			{
				Directory.Delete(folder, true);
				// The per-user file is named after the descriptor's full path with ':', '\' and
				// '/' turned into '_'; for example, /tmp/tests-x/plugin-y.xml becomes
				// _tmp_tests-x_plugin-y.xml.
				File.Delete(Path.Combine(Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.LocalApplicationData), @"IXVEVO\Digital Imaging\PlugInData"),
					Path.GetFullPath(Path.Combine(folder, descriptor)).Replace(':', '_').Replace('\\', '_').Replace('/', '_')));
			}
		}

		[Fact]
		public void PlugInManagerRejectsAMissingFolder()
		{
			// A folder named by a new GUID does not exist, and PopulatePlugInDataMap answers that
			// with ArgumentException.
			Assert.Throws<ArgumentException>(() => new PlugInMgr().PopulatePlugInDataMap(Path.Combine(Path.GetTempPath(), Guid.NewGuid().ToString("N")), "*.xml", typeof(PlugInData)));
		}

		// Settings come from the default file, change in memory and come back on Restore.
		[Fact]
		public void ConfigSettingsInitializeSetGetAndRestore()
		{
			string folder = NewTempFolder();
			try
			{
				string defaults = Path.Combine(folder, "defaults.config");
				// The default file holds one user setting and one all-users setting, each in its
				// own section.
				File.WriteAllText(defaults,
					"<?xml version=\"1.0\"?>\n<configuration>\n" +
					"  <UserSettings>\n    <add key=\"Zoom\" value=\"150\" />\n  </UserSettings>\n" +
					"  <AllUsersSettings>\n    <add key=\"Printer\" value=\"PDF\" />\n  </AllUsersSettings>\n" +
					"</configuration>\n");
				string user = Path.Combine(folder, "user.config");
				ConfigSettings settings = new ConfigSettings();
				// Initialize takes the default file, then the user file and the all-users file;
				// the user file does not exist yet.
				settings.Initialize(defaults, user, Path.Combine(folder, "allusers.config"));
				// Restore loads the defaults, and as the next assert shows, it also creates the
				// user file.
				settings.Restore();

				Assert.True(File.Exists(user));
				// GetSetting converts the stored text to the requested type, and its last argument
				// comes back only for a missing key, so 150 comes from the file and not from the
				// fallback 100.
				Assert.Equal(150, settings.GetSetting("UserSettings", "1.0", "Zoom", typeof(int), 100));
				Assert.Equal("PDF", settings.GetSetting("AllUsersSettings", "1.0", "Printer", typeof(string), null));

				// SetSetting changes only the value held in memory, so the later Restore brings
				// back the file's 150.
				settings.SetSetting("UserSettings", "1.0", "Zoom", 75);
				Assert.Equal(75, settings.GetSetting("UserSettings", "1.0", "Zoom", typeof(int), 100));

				settings.Restore();
				Assert.Equal(150, settings.GetSetting("UserSettings", "1.0", "Zoom", typeof(int), 100));
			}
			finally
			{
				Directory.Delete(folder, true);
			}
		}

		[Fact]
		public void ConfigSettingsNeedsAnExistingDefaultFileAndFallsBackToTheDefaultValue()
		{
			ConfigSettings settings = new ConfigSettings();
			// Initialize with a default file that does not exist is expected to throw
			// NullReferenceException, and GetSetting afterwards still returns the fallback 42.
			Assert.Throws<NullReferenceException>(() => settings.Initialize(Path.Combine(Path.GetTempPath(), Guid.NewGuid().ToString("N")), "u", "a"));
			Assert.Equal(42, settings.GetSetting("UserSettings", "1.0", "Missing", typeof(int), 42));
		}

		// A component's trace switch comes from its .trcf file.
		[Fact]
		public void TraceSwitchIsReadFromATrcfFile()
		{
			string folder = NewTempFolder();
			try
			{
				// The component name is a path without an extension; GetInstance reads that path
				// plus .trcf, and the switch takes the last part of the path as its name.
				string name = Path.Combine(folder, "Component");
				File.WriteAllText(name + ".trcf",
					"<?xml version=\"1.0\"?>\n<DiagnosticOptions>\n  <Info>true</Info>\n  <Error>false</Error>\n</DiagnosticOptions>\n");

				HPTrace trace = HPTrace.GetInstance(name);

				// Each element of DiagnosticOptions sets the switch property of the same name:
				// Info true, Error false.
				Assert.True(trace.IsEnabled);
				Assert.Equal("Component", trace.Switch.Name);
				Assert.True(trace.Switch.Info);
				Assert.False(trace.Switch.Error);
			}
			finally
			{
				Directory.Delete(folder, true);
			}
		}

		[Fact]
		public void TraceWithoutATrcfFileIsDisabled()
		{
			// A path with no .trcf file beside it gives a disabled trace rather than an error.
			HPTrace trace = HPTrace.GetInstance(Path.Combine(Path.GetTempPath(), Guid.NewGuid().ToString("N")));
			Assert.False(trace.IsEnabled);
		}

		// The launch data a print application is started with is written and read back.
		[Fact]
		public void PrintAppLaunchDataIsWrittenAndReadBack()
		{
			string folder = NewTempFolder();
			string xml = null;
			try
			{
				PrintOptionCollection options = new PrintOptionCollection();
				options.Add(new TitlePrintOption("Summer"));
				options.Add(new FramePrintOption(12));
				// The second argument is read back as ImageFolderCleanupOption.OnExit.
				options.Add(new ImageFolderPrintOption(Path.Combine(folder, "images"), "OnExit"));
				PrintOptionCollection assets = new PrintOptionCollection();
				// The asserts below show that the third argument becomes HasAudio and the fourth
				// becomes DeleteMe.
				assets.Add(new AssetPrintOption("/photos/a.jpg", "still", false, true));
				assets.Add(new AssetPrintOption("/photos/b.avi", "video", true, false));

				// CreateLaunchDataXML writes a file and returns its path, which both readers load
				// and the finally block deletes.
				xml = PrintAppLaunchDataWriter.CreateLaunchDataXML(options, assets);
				PrintAppLaunchDataReader all = PrintAppLaunchDataReader.LoadAllAssetsFromXML(xml);

				Assert.Equal("Summer", all.Title);
				Assert.Equal(12, all.FrameNumber);
				Assert.Equal(ImageFolderCleanupOption.OnExit, all.CleanUp);
				// The reader appends the current process id to the given image folder and creates
				// that folder, so process 1234 gets images/1234.
				Assert.Equal(Path.Combine(Path.Combine(folder, "images"), Process.GetCurrentProcess().Id.ToString()), all.ImageFolderLocation);
				Assert.True(Directory.Exists(all.ImageFolderLocation));
				Assert.Equal(2, all.AssetList.Count);
				// The type text "still" is read back as StillAsset.
				Assert.Equal(AssetTypeOption.StillAsset, all.AssetList[0].AssetType);
				Assert.Equal("/photos/a.jpg", all.AssetList[0].Location);
				Assert.True(all.AssetList[0].DeleteMe);

				// LoadVideoAssetsFromXML keeps only the video assets of the same file, so of the
				// two assets only b.avi remains.
				PrintAppLaunchDataReader video = PrintAppLaunchDataReader.LoadVideoAssetsFromXML(xml);
				Assert.Equal(1, video.AssetList.Count);
				Assert.Equal("/photos/b.avi", video.AssetList[0].Location);
				Assert.True(video.AssetList[0].HasAudio);
			}
			finally
			{
				Directory.Delete(folder, true);
				if (xml != null)
					File.Delete(xml);
			}
		}

		[Fact]
		public void PrintAppLaunchDataReaderGivesNullForAMissingFile()
		{
			// A missing launch-data file yields null instead of an exception.
			Assert.Null(PrintAppLaunchDataReader.LoadAllAssetsFromXML(Path.Combine(Path.GetTempPath(), Guid.NewGuid().ToString("N") + ".xml")));
		}

		/// <summary>
		/// The undo target: Undo and Redo walk the operations they are given, reversing or
		/// replaying each one.
		/// </summary>
		class Counter : IUndoRedoTarget
		{
			public int Value;

			public void Undo(OperationCollection operations)
			{
				foreach (Operation operation in operations)
					operation.UnExecute();
			}

			public void Redo(OperationCollection operations)
			{
				foreach (Operation operation in operations)
					operation.Execute(true);
			}
		}

		class Add : Operation
		{
			readonly Counter _Counter;
			readonly int _Amount;

			/// <summary>
			/// The counter goes to the base as the operation's target and is also kept here for
			/// Execute and UnExecute.
			/// </summary>
			public Add(Counter counter, int amount) : base(counter)
			{
				_Counter = counter;
				_Amount = amount;
			}

			public override void Execute(bool redo) { _Counter.Value += _Amount; }

			public override void UnExecute() { _Counter.Value -= _Amount; }
		}

		// An operation is undone and redone through the manager.
		[Fact]
		public void UndoAndRedoGoThroughTheTarget()
		{
			Counter counter = new Counter();
			Manager manager = ManagerFactory.CreateInstance();
			Add first = new Add(counter, 5);
			// The caller executes each operation before AddOperation, and the manager only records
			// it, so Value is 5 after the first and 7 after the second.
			first.Execute(false);
			manager.AddOperation(first);
			Add second = new Add(counter, 2);
			second.Execute(false);
			manager.AddOperation(second);

			// Undo reverses the last operation (7 - 2 = 5) and moves CurrentOperation back to the
			// first; Redo replays it to 7.
			manager.Undo();
			Assert.Equal(5, counter.Value);
			Assert.Same(first, manager.CurrentOperation);

			manager.Redo();
			Assert.Equal(7, counter.Value);
			Assert.Same(second, manager.CurrentOperation);
		}

		[Fact]
		public void ANewOperationAfterUndoDropsTheRedo()
		{
			Counter counter = new Counter();
			Manager manager = ManagerFactory.CreateInstance();
			manager.AddOperation(new Add(counter, 1));
			manager.Undo();
			// Adding after an undo drops the undone operation, so nothing is left to redo.
			manager.AddOperation(new Add(counter, 3));

			Assert.Throws<InvalidOperationException>(() => manager.Redo());
			// The dropped operation was already undone, so only the second remains: one Undo takes
			// it back and another throws.
			manager.Undo();
			Assert.Throws<InvalidOperationException>(() => manager.Undo());
		}

		// The photo-size file, the date stamp of a picture and the culture of a language code.
		[Fact]
		public void PhotoSizesDateStampAndCultureMapping()
		{
			string folder = NewTempFolder();
			try
			{
				// One region with two sizes, 4x6 marked as the default; Height and Width come from
				// the file, so in5x7 has width 5.
				File.WriteAllText(Path.Combine(folder, PhotoSizes.WORLD_PHOTO_SIZE_FILENAME),
					"<?xml version=\"1.0\"?>\n<RegionData>\n  <Regions>\n    <Region>\n" +
					"      <Name>LOCALE_USA</Name>\n      <Countries><Country><CountryName>USA</CountryName></Country></Countries>\n" +
					"      <Sizes>\n" +
					"        <WorldSize><Enum>in4x6</Enum><Units>Inches</Units><Height>6</Height><Width>4</Width></WorldSize>\n" +
					"        <WorldSize><Enum>in5x7</Enum><Units>Inches</Units><Height>7</Height><Width>5</Width></WorldSize>\n" +
					"      </Sizes>\n      <DefaultSmallPhotoSize>in4x6</DefaultSmallPhotoSize>\n" +
					"    </Region>\n  </Regions>\n</RegionData>\n");
				PhotoSizes sizes = new PhotoSizes();
				sizes.ReadPhotoSizeFile(folder);
				Assert.Equal(2, sizes.GetPhotoSizes(Locale.LOCALE_USA).Count);
				Assert.Equal(5f, sizes.GetSize(PhotoSizeEnum.in5x7).Width);
				Assert.Equal(PhotoSizeEnum.in4x6, sizes.GetDefaultSmallPhotoSize(Locale.LOCALE_USA));

				string picture = Path.Combine(folder, "picture.jpg");
				File.WriteAllText(picture, "not an image");
				// The file is text, not a picture, and the stamp's date is asserted to equal the
				// date of its last write time.
				File.SetLastWriteTime(picture, new DateTime(2004, 7, 9, 10, 20, 0));
				DateStamp stamp = new DateStamp();
				stamp.Filename = picture;
				Assert.Equal(new DateTime(2004, 7, 9), stamp.DateTime.Date);

				// An upper-case and a lower-case three-letter code both map to a culture name; an
				// unknown code gives null.
				Assert.Equal("de", CultureCodeMapper.GetDotNetCulture("DEU"));
				Assert.Equal("pt-br", CultureCodeMapper.GetDotNetCulture("ptb"));
				Assert.Null(CultureCodeMapper.GetDotNetCulture("xyz"));

				// GetTempFile creates the file, not just a name, and gives it the requested
				// extension.
				string temp = TempFileUtil.GetTempFile("utilities", "tmp");
				Assert.True(File.Exists(temp));
				Assert.EndsWith(".tmp", temp);
				File.Delete(temp);
			}
			finally
			{
				Directory.Delete(folder, true);
			}
		}

		// A date stamp moved to another picture stamps that picture's date.
		[Fact]
		public void ADateStampMovedToAnotherPictureTakesItsDate()
		{
			string folder = NewTempFolder();
			try
			{
				string first = Path.Combine(folder, "first.jpg");
				string second = Path.Combine(folder, "second.jpg");
				File.WriteAllText(first, "not an image");
				File.WriteAllText(second, "not an image");
				File.SetLastWriteTime(first, new DateTime(2004, 7, 9, 10, 20, 0));
				File.SetLastWriteTime(second, new DateTime(2005, 3, 1, 8, 0, 0));

				DateStamp stamp = new DateStamp(first);
				Assert.Equal(new DateTime(2004, 7, 9), stamp.DateTime.Date);
				// SetFromURL reads the date again from the new file.
				stamp.SetFromURL(second);
				Assert.Equal(new DateTime(2005, 3, 1), stamp.DateTime.Date);
			}
			finally
			{
				Directory.Delete(folder, true);
			}
		}

		[Fact]
		public void PhotoSizesRejectAMissingFileAndAnUnknownSize()
		{
			string folder = NewTempFolder();
			try
			{
				// Without the size file, ReadPhotoSizeFile throws a plain Exception; Assert.Throws
				// checks the exact type, so a derived type would fail the test.
				Assert.Throws<Exception>(() => new PhotoSizes().ReadPhotoSizeFile(folder));
				File.WriteAllText(Path.Combine(folder, PhotoSizes.WORLD_PHOTO_SIZE_FILENAME),
					"<RegionData><Regions><Region><Name>LOCALE_UK</Name></Region></Regions></RegionData>");
				PhotoSizes sizes = new PhotoSizes();
				sizes.ReadPhotoSizeFile(folder);
				Assert.Throws<ArgumentException>(() => sizes.GetSize(PhotoSizeEnum.in8x10));
				Assert.Throws<ArgumentException>(() => sizes.GetPhotoSizes(Locale.LOCALE_JAPAN));
			}
			finally
			{
				Directory.Delete(folder, true);
			}
		}

		[Fact]
		public void DateStampOfNoFileIsTheFixedDateAndRotationSnapsToQuarterTurns()
		{
			DateStamp stamp = new DateStamp();
			stamp.Filename = "";
			// An empty file name gives a fixed date rather than a file time.
			Assert.Equal(new DateTime(2001, 1, 1), stamp.DateTime);
			// -30 rounds down to -90, which wraps to 270, so Rotation stays a quarter turn between
			// 0 and 359.
			stamp.Rotation = -30;
			Assert.Equal(270, stamp.Rotation);
		}

		// The shell file operations copy, rename, move and delete through the shell library.
		[Fact]
		public void ShellFileOperationsCopyRenameMoveAndDelete()
		{
			string folder = NewTempFolder();
			try
			{
				string a = Path.Combine(folder, "a.txt");
				string b = Path.Combine(folder, "b.txt");
				File.WriteAllText(a, "A");
				File.WriteAllText(b, "B");
				string target = Path.Combine(folder, "target");

				// The target folder does not exist yet, and CopyFiles creates it.
				Assert.True(ShellFileOperations.CopyFiles(new string[] { a, b }, target, false));
				Assert.Equal("A", File.ReadAllText(Path.Combine(target, "a.txt")));
				Assert.Equal("B", File.ReadAllText(Path.Combine(target, "b.txt")));

				Shell32.SHNAMEMAPPING[] mappings = null;
				// Copying a.txt onto its existing copy with both extra flags set renames the new
				// copy and returns one name mapping, to "Copy of a.txt".
				Assert.True(ShellFileOperations.CopyFiles(new string[] { a }, target, false, true, true, ref mappings));
				Assert.Single(mappings);
				Assert.Equal(Path.Combine(target, "Copy of a.txt"), mappings[0].pszNewPath);
				Assert.True(File.Exists(Path.Combine(target, "Copy of a.txt")));

				ShellFileOperations.RenameFile(a, Path.Combine(folder, "c.txt"));
				Assert.False(File.Exists(a));
				Assert.True(File.Exists(Path.Combine(folder, "c.txt")));

				string moved = Path.Combine(folder, "moved");
				Directory.CreateDirectory(moved);
				// MoveFiles moves into an existing folder, and the sources are gone afterwards.
				Assert.True(ShellFileOperations.MoveFiles(new string[] { b, Path.Combine(folder, "c.txt") }, moved, false));
				Assert.True(File.Exists(Path.Combine(moved, "b.txt")));
				Assert.False(File.Exists(b));

				Assert.True(ShellFileOperations.DeleteFileToRecycleBin(Path.Combine(moved, "b.txt"), false));
				Assert.False(File.Exists(Path.Combine(moved, "b.txt")));
				// Active is false once no shell operation is running.
				Assert.False(ShellFileOperations.Active);
			}
			finally
			{
				Directory.Delete(folder, true);
			}
		}

		[Fact]
		public void ShellFileOperationsReportAMissingSource()
		{
			// A missing source makes MoveFile return false rather than throw.
			Assert.False(ShellFileOperations.MoveFile(Path.Combine(Path.GetTempPath(), Guid.NewGuid().ToString("N")), Path.GetTempPath(), false));
		}
	}
}
