namespace IXVEVO.CUE.Gallery.Interfaces
{
	/// <summary>
	/// JPEG compression data
	/// </summary>
	public sealed class JpegCompressionData
	{
		/// <summary>
		/// hide the constructors
		/// </summary>
		private JpegCompressionData() { }

		/// <summary>
		/// the default jpeg quality
		/// </summary>
		private static int _DefaultJpegCompression = 10;

		/// <summary>
		/// the default compression value to use if not explicitly set
		/// </summary>
		public static int DefaultJpegCompression
		{
			// Shares the lock on the type object with every other caller that locks this type.
			get
			{
				lock(typeof(JpegCompressionData))
				{
					return _DefaultJpegCompression;
				}
			}
			set
			{
				lock(typeof(JpegCompressionData))
				{
					// Any int is stored. No range check is made here, so consumers must clamp the
					// value themselves.
					_DefaultJpegCompression = value;
				}
			}
		}
	}
}
