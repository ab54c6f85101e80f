// Stand-in for the LEAD imaging toolkit's error type (LEAD.Exception): an error code and message.
namespace LEAD
{
	public class Exception : System.Exception
	{
		/// <summary>The file cannot be opened or read.</summary>
		public const int FileOpenError = -10;
		/// <summary>The file is not in a format this toolkit reads.</summary>
		public const int InvalidFormat = -9;
		/// <summary>The format or operation is not supported (or its feature is locked).</summary>
		public const int FeatureNotSupported = -13;
		/// <summary>A parameter is out of range or missing.</summary>
		public const int InvalidParameter = -14;
		/// <summary>The file has no such page, comment or stamp.</summary>
		public const int NotFound = -2;

		private int _Code;

		public Exception(int code, string message) : base(message)
		{
			_Code = code;
		}

		public Exception(int code, string message, System.Exception inner) : base(message, inner)
		{
			_Code = code;
		}

		public int Code
		{
			get { return _Code; }
		}
	}
}
