// Example of the program's own video playback control (IXVEVO.CUE.Video.VideoPlaybackControl):
// a form holding the control, which opens and plays the video file named on the command line.
// Each change of the playing state is written to the console.
using System;
using System.Drawing;
using System.IO;
using System.Windows.Forms;
using IXVEVO.CUE.Video;

namespace VideoPlayback
{
	static class Program
	{
		[STAThread]
		static int Main(string[] args)
		{
			if (args.Length != 1 || !File.Exists(args[0]))
			{
				Console.Error.WriteLine("usage: VideoPlayback.exe <video file>");
				return 1;
			}
			string video = Path.GetFullPath(args[0]);

			Form form = new Form();
			form.Text = Path.GetFileName(video);
			form.ClientSize = new Size(480, 400);

			VideoPlaybackControl control = new VideoPlaybackControl();
			control.Dock = DockStyle.Fill;
			control.VideoStateChangedEvent += delegate(object sender, VideoStateChangedEventArgs e)
			{
				Console.WriteLine("{0} at {1:0} ms", e.VideoState, control.GetPlayerState()._PlayingPosition);
			};
			form.Controls.Add(control);
			form.Load += delegate { control.OpenVideo(video); };

			Application.Run(form);
			return 0;
		}
	}
}
