namespace IXVEVO.CUE.Imaging
{
	/// <summary>
	/// Summary description for Ascii.
	/// </summary>
	public class Ascii
	{
		#region Private Data
		
		/// <summary>
		/// Data.
		/// </summary>
		private byte		_Data;

		#endregion



		#region Public Properties

		/// <summary>
		/// Gets or sets the data value.
		/// </summary>
		public byte Data
		{
			// Holds one raw byte value. It is not checked against the 0 to 127 ASCII range.
			get {  return _Data;  }
			set {  _Data = value;  }
		}

		#endregion



		#region Constructors

		/// <summary>
		/// Initialize new instance of <see cref="Ascii"/>.
		/// </summary>
		public Ascii()
		{
			// Zero is the default for a new instance.
			_Data = 0;
		}

		/// <summary>
		/// Initialize new instance of <see cref="Ascii"/>.
		/// </summary>
		/// <param name="data">Data.</param>
		public Ascii( byte data )
		{
			// Any byte is accepted, including values above 127.
			_Data = data;
		}
		
		#endregion

	}
}
