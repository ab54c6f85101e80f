using IXVEVO.CUE.Utilities.InteropServices.FliteRecorder;

namespace IXVEVO.CUE.Windows.Controls.OneVoice
{
	/// <summary>
	/// The usage counters the OneVoice dialogs update through FliteRecorder.UpdateCounter.
	/// </summary>
	public struct UpdateFliteRecorderEnum
	{
		// help launched from a dialog's help button, counted against the photo editor
		public const int WhatsThisCount = (int)ObmeLia_SWCEnum.ObmeLia_SWCPCPhotoEditor;
	}
}
