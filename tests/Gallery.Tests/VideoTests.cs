/*
 * Tests run the video playback control, the video utility and the player's save calls against a
 * small AVI clip that WriteAvi puts in a temp folder. They check player states, positions, trim
 * marks, frame bitmaps, saved files and refused input. The asserted clip properties are 160 by 120
 * pixels, 50 frames and 2000 ms, which gives 40 ms a frame, and most of the expected numbers come
 * from that. Tests that write files delete their folder in a finally block. The save test installs
 * a Windows Forms synchronization context for its run and restores the previous one afterwards.
 */
using System;
using System.Drawing;
using System.Drawing.Imaging;
using System.IO;
using System.Linq;
using System.Threading;
using System.Windows.Forms;
using IXVEVO.CUE.Video;
using Xunit;
using static Gallery.Tests.TestHelpers;

namespace Gallery.Tests
{
	public class VideoTests
	{
		// A video opened in the playback control plays, pauses, is moved by the slider's
		// nudger, gets trim marks (play ends at the end mark and goes back to the start mark), is
		// rotated, muted and unmuted, and its current frame is saved to a file.
		[Fact]
		public void ThePlaybackControlPlaysSeeksTrimsRotatesMutesAndSavesTheFrame()
		{
			string folder = NewTempFolder();
			try
			{
				string clip = WriteAvi(folder, "clip.avi");
				using (Form form = new Form())
				{
					VideoPlaybackControl control = new VideoPlaybackControl();
					control.Dock = DockStyle.Fill;
					form.Controls.Add(control);
					form.Show();

					// The state is read straight after opening, before any play call, so the clip
					// must open paused and unmuted.
					control.OpenVideo(clip, true);
					Assert.Equal(VideoState.Paused, control.GetPlayerState()._VideoState);
					Assert.Equal(AudioState.Unmute, control.GetPlayerState()._AudioState);

					control.Play();
					// WaitFor's result is not asserted: it only holds the test until play has
					// passed 200 ms or three seconds have gone.
					WaitFor(() => control.GetPlayerState()._PlayingPosition > 200, 3);
					Assert.Equal(VideoState.Playing, control.GetPlayerState()._VideoState);
					control.Pause();
					Assert.Equal(VideoState.Paused, control.GetPlayerState()._VideoState);

					// Stop returns to 0 ms, so two nudger clicks at 40 ms a frame land on 80 ms.
					control.Stop();
					Button forward = (Button)control.Controls.Find("_IncreaseNudger", true)[0];
					forward.PerformClick();
					forward.PerformClick();
					Assert.Equal(80.0, control.GetPlayerState()._PlayingPosition, 3);    // two frames of 40 ms

					control.TrimMode = true;
					control.StartTime = 400;
					control.EndTime = 1200;
					// Stop with trim mode on goes to the start mark, 400 ms, not to 0.
					control.Stop();
					Assert.Equal(400.0, control.GetPlayerState()._TrimPositions._Left, 3);
					Assert.Equal(1200.0, control.GetPlayerState()._TrimPositions._Right, 3);
					Assert.Equal(400.0, control.GetPlayerState()._PlayingPosition, 3);
					// Play from 400 ms runs about 800 ms to the end mark at 1200 ms, well inside
					// the five-second wait, then stops and goes back to the start mark.
					control.Play();
					WaitFor(() => control.GetPlayerState()._VideoState == VideoState.Stopped, 5);
					Assert.Equal(VideoState.Stopped, control.GetPlayerState()._VideoState);
					Assert.Equal(400.0, control.GetPlayerState()._PlayingPosition, 3);

					control.Rotate(RotateFlipType.Rotate90FlipNone);
					control.MuteAudio();
					Assert.Equal(AudioState.Mute, control.GetPlayerState()._AudioState);
					Assert.Equal(-10000, control.GetPlayerState()._VolumeLevel);
					control.UnMuteAudio();
					Assert.Equal(AudioState.Unmute, control.GetPlayerState()._AudioState);
					Assert.NotEqual(-10000, control.GetPlayerState()._VolumeLevel);

					string frame = Path.Combine(folder, "frame.png");
					// The frame is saved after the quarter turn, so the 160 by 120 clip comes out
					// 120 wide and 160 high.
					control.SaveCurrentFrameToFile(frame, EnhancementType.None, ImageFormat.Png);
					using (Image image = Image.FromFile(frame))
					{
						Assert.Equal(new Size(120, 160), image.Size);      // turned a quarter
					}
				}
			}
			finally
			{
				Directory.Delete(folder, true);
			}
		}

		// The video utility gives the clip's properties, the bitmap at a time and at a frame
		// number (the frame at 400 ms is frame 10), and saves the images of a list of frames.
		[Fact]
		public void TheVideoUtilityGivesPropertiesFramesAndSavesAFrameList()
		{
			string folder = NewTempFolder();
			try
			{
				string clip = WriteAvi(folder, "clip.avi");
				VideoUtility utility = new VideoUtility();
				utility.OpenVideo(clip);
				try
				{
					VideoProperties properties = utility.GetVideoProperties();
					Assert.Equal(160, properties.Width);
					Assert.Equal(120, properties.Height);
					// 50 frames over 2000 ms is 25 frames a second, so 400 ms divided by 40 ms a
					// frame is frame 10.
					Assert.Equal(50, properties.TotalFrames);
					Assert.Equal(2000.0, properties.Duration, 3);
					Assert.Equal(25.0, properties.FramesPerSecond, 3);

					using (Bitmap atTime = utility.GetBitmapAtTime(400, EnhancementType.Normal))
					using (Bitmap atFrame = utility.GetBitmapAtFrameNumber(10, EnhancementType.Normal))
					using (Bitmap next = utility.GetBitmapAtFrameNumber(11, EnhancementType.Normal))
					{
						// Time and frame number must map through 40 ms a frame: frame 10 equals
						// the bitmap at 400 ms and differs from frame 11.
						Assert.Equal(new Size(160, 120), atFrame.Size);
						Assert.True(SamePixels(atTime, atFrame));
						Assert.False(SamePixels(atFrame, next));
					}

					// Frames 5 and 25 (5 + 20 * i) are saved as JPEG with no enhancement and no
					// rotation.
					ExtractionInfo[] frames = new ExtractionInfo[2];
					for (int i = 0; i < frames.Length; i++)
					{
						frames[i].FrameNumber = 5 + 20 * i;
						frames[i].ImageSaveLocation = Path.Combine(folder, "frame" + i + ".jpg");
						frames[i].FormatType = ImageFormat.Jpeg;
						frames[i].EnhancementType = EnhancementType.None;
						frames[i].RotateType = RotateFlipType.RotateNoneFlipNone;
					}
					utility.SaveImagesInFrameListToFiles(frames);
					foreach (ExtractionInfo saved in frames)
					{
						using (Image image = Image.FromFile(saved.ImageSaveLocation))
						{
							Assert.Equal(new Size(160, 120), image.Size);
						}
					}
				}
				finally
				{
					// Closing in the finally block runs even when an assert fails, and it comes
					// before the outer finally deletes the folder.
					utility.Close();
				}
			}
			finally
			{
				Directory.Delete(folder, true);
			}
		}

		/// <summary>
		/// Stops at the first differing pixel. It reads every pixel of every third row and uses a's
		/// size for both bitmaps, so b must be at least as large as a.
		/// </summary>
		static bool SamePixels(Bitmap a, Bitmap b)
		{
			for (int y = 0; y < a.Height; y += 3)
			{
				for (int x = 0; x < a.Width; x++)
				{
					if (a.GetPixel(x, y) != b.GetPixel(x, y))
						return false;
				}
			}
			return true;
		}

		// Saving a video shows the progress dialog until the engine reports the save
		// complete; cancelling the dialog stops the save and leaves no file.
		[Fact]
		public void SavingAVideoShowsItsProgressAndCanBeCancelled()
		{
			string folder = NewTempFolder();
			// The current context is kept so the finally block can put it back for later tests.
			SynchronizationContext context = SynchronizationContext.Current;
			// As on the program's window thread, the engine's events come back to this thread.
			SynchronizationContext.SetSynchronizationContext(new WindowsFormsSynchronizationContext());
			try
			{
				string clip = WriteAvi(folder, "clip.avi");
				string saved = Path.Combine(folder, "saved.avi");
				// Saving the whole clip, 0 to 2000 ms, as AVI with no rotation must give a file
				// equal byte for byte to the source.
				Assert.Equal(SaveResult.OK, Player.SaveVideo(clip, saved, SaveType.AVI, RotateFlipType.RotateNoneFlipNone, 0, 2000, 2000, true));
				Assert.Equal(File.ReadAllBytes(clip), File.ReadAllBytes(saved));

				string cancelled = Path.Combine(folder, "cancelled.avi");
				// A Windows Forms timer ticks on this thread while the progress dialog pumps
				// messages during the save. On each tick it looks for the dialog among the open
				// forms, stops itself first so it presses cancel only once, and then cancels.
				using (System.Windows.Forms.Timer clicker = new System.Windows.Forms.Timer())
				{
					clicker.Interval = 20;
					clicker.Tick += delegate
					{
						SaveProgressDialog dialog = Application.OpenForms.OfType<SaveProgressDialog>().FirstOrDefault();
						if (dialog != null)
						{
							clicker.Stop();
							((Button)dialog.CancelButton).PerformClick();
						}
					};
					clicker.Start();
					Assert.Equal(SaveResult.Canceled, Player.SaveVideo(clip, cancelled, SaveType.AVI, RotateFlipType.RotateNoneFlipNone, 0, 2000, 2000, true));
				}
				// A cancelled save must leave no partial file behind.
				Assert.False(File.Exists(cancelled));
			}
			finally
			{
				SynchronizationContext.SetSynchronizationContext(context);
				Directory.Delete(folder, true);
			}
		}

		// The engine's format mask offers MPEG-1 and AVI with their extensions; WMV is never offered.
		[Fact]
		public void TheSaveFormatsAreMpeg1AndAvi()
		{
			SaveFormat[] formats = Player.GetSupportedSaveFormats();

			// The order is asserted as well: MPEG-1 first, then AVI.
			Assert.Equal(new SaveType[] { SaveType.MPEG1, SaveType.AVI }, formats.Select(f => f.SaveType).ToArray());
			Assert.Equal(new string[] { ".mpg", ".avi" }, formats.Select(f => f.Extension).ToArray());
		}

		/// <summary>
		/// Both refusals come as ArgumentException: one for opening a path that does not exist, and
		/// one for saving a frame to the path "a.b" while the utility has a real clip open.
		/// </summary>
		[Fact]
		public void OpeningAMissingVideoOrSavingAFrameToAShortPathIsRefused()
		{
			string folder = NewTempFolder();
			try
			{
				VideoUtility utility = new VideoUtility();
				Assert.Throws<ArgumentException>(() => utility.OpenVideo(Path.Combine(folder, "missing.avi")));

				utility.OpenVideo(WriteAvi(folder, "clip.avi"));
				ExtractionInfo info = new ExtractionInfo();
				info.ImageSaveLocation = "a.b";
				info.FormatType = ImageFormat.Png;
				Assert.Throws<ArgumentException>(() => utility.SaveBitmapAtFrameNumber(info));
				utility.Close();
			}
			finally
			{
				Directory.Delete(folder, true);
			}
		}
	}
}
