namespace IXVEVO.CUE.Video
{
	/// <summary>
	/// PlayError defines what happens when the play error is triggered
	/// </summary>
	public enum PlayError
	{
		/// <summary>
		/// Names the operation that failed; UnknownErr covers everything else.
		/// </summary>
		PlayErr,
		PauseErr,
		StopErr,
		MuteErr,
		UnMuteErr,
		SeekErr,
		UnknownErr
	}
	
}
