/*
 * Queries a native library for the installed DirectX version when constructed and exposes the
 * major, minor and letter parts as strings. Failures are written to the trace output rather than
 * thrown.
 */
using System;
using System.Runtime.InteropServices;
using System.Diagnostics;
using System.Globalization;

namespace IXVEVO.CUE.Utilities.VideoFailSafeUtil
{
	/// <summary>
	/// Summary description for DirectXUtil.
	/// </summary>
	public class DirectXUtil
	{
		#region Function Calls from External Components

		/// <summary>
		/// Native call that fills the three out values and returns whether a version was found. If
		/// the library or entry point cannot be loaded, the call throws, and the catch in
		/// ExtractSystemInfo handles it.
		/// </summary>
		[DllImport("hpqcrtw.dll")]
		public static extern bool DirectXSetupGetVersion(out int nMajor,
			out int nMinor, out char cLetter);
	
		#endregion

		#region Private Data Members

		// DirectX Version Fields
		private string _strDirectXVersionMajor;
		private string _strDirectXVersionMinor;
		private string _strDirectXVersionLetter;

		#endregion

		#region Public Properties

		/// <summary>
		/// Gets/Sets the major verion number for DirectX
		/// </summary>
		public string DirectXVersionMajor
		{
			set { _strDirectXVersionMajor = value; }
			get { return _strDirectXVersionMajor; }
		}

		/// <summary>
		/// Gets/Sets the minor verion number for DirectX
		/// </summary>
		public string DirectXVersionMinor
		{
			set { _strDirectXVersionMinor = value; }
			get { return _strDirectXVersionMinor; }
		}

		/// <summary>
		/// Gets/Sets the letter verion number for DirectX
		/// </summary>
		public string DirectXVersionLetter
		{
			set { _strDirectXVersionLetter = value; }
			get { return _strDirectXVersionLetter; }
		}

		#endregion 

		#region Constructors

		/// <summary>
		/// Constructor
		/// </summary>
		public DirectXUtil()
		{
			// The properties are filled as soon as an instance exists. ExtractSystemInfo can be
			// called again to refresh them.
			ExtractSystemInfo();
		}

		#endregion

		#region Extract System Info Method

		/// <summary>
		/// Extracts the system information for DirectX
		/// </summary>
		public void ExtractSystemInfo()
		{
			try
			{
				bool bFound = false;

				int nMajor = 0;
				int nMinor = 0;
				Char cLetter = ' ';
				string message = string.Empty;

				// Defaults are set before the native call, so if the call throws, the properties
				// read 0, 0 and an empty letter.
				_strDirectXVersionMajor = "0";
				_strDirectXVersionMinor = "0";
				_strDirectXVersionLetter = string.Empty;

				bFound = DirectXUtil.DirectXSetupGetVersion(out nMajor, out nMinor, out cLetter);

				// The values are converted with the invariant culture whatever bFound is, so on a
				// false return the properties hold whatever the native call left in the out
				// values.
				_strDirectXVersionMajor = nMajor.ToString(CultureInfo.InvariantCulture);
				_strDirectXVersionMinor = nMinor.ToString(CultureInfo.InvariantCulture);
				// The letter is a single character, so a version reported as 9, 0 and c gives the
				// strings 9, 0 and c.
				_strDirectXVersionLetter = cLetter.ToString(CultureInfo.InvariantCulture);

				if (bFound)
				{
					message = string.Format(CultureInfo.InvariantCulture,
						"\n  >> DirectX Version Installed:\n" + 
						"       + Major: {0}\n" +
						"       + Minor: {1}\n" +
						"       + Letter: {2}\n",
						_strDirectXVersionMajor, _strDirectXVersionMinor, _strDirectXVersionLetter);
				}
				else
				{
					// Only the failure path writes to the trace: first this note, then the field
					// values.
					Trace.WriteLine("\n  ***** Unable To Get Version Using DirectXSetupGetVersion Method.\n");
					message = string.Format(CultureInfo.InvariantCulture,
						"\n  >> Set DirectX Version Fields:\n" + 
						"       + Major: {0}\n" +
						"       + Minor: {1}\n" +
						"       + Letter: {2}\n",
						_strDirectXVersionMajor, _strDirectXVersionMinor, _strDirectXVersionLetter);
					Trace.WriteLine(message);
				}
			}
			catch(Exception except)
			{
				// Any exception, including a failure to load the native library, is caught and
				// traced rather than propagated, and the fields keep the values set before the
				// failure.
				string message = string.Format(CultureInfo.InvariantCulture,
					"\n  ***** Unable To Get Version Using DXVersionInfo Module.\n{0}\n", except.Message);
				Trace.WriteLine(message);
			}
		}
		#endregion
	}
}
