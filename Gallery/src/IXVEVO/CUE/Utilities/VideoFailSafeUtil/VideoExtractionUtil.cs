using System;
using System.Globalization;
using Microsoft.Win32;
using IXVEVO.CUE.Utilities.VideoFailSafeUtil;

namespace IXVEVO.CUE.Utilities.VideoFailSafeUtil
{
	/// <summary>
	/// Checks whether the components needed for video control and video extraction are present.
	/// </summary>
	public sealed class VideoExtractionUtil
	{
		/// <summary>
		/// All members are static; the private constructor keeps the class from being instantiated.
		/// </summary>
		private VideoExtractionUtil()
		{

		}

		/// <summary>
		/// Maps one-to-one onto the static root keys of Microsoft.Win32.Registry. The switch
		/// statements below translate each value, and any other value is treated as unknown.
		/// </summary>
		public enum BaseKeyType
		{
			BASE_KEY_HKEY_CLASSES_ROOT = 0,
			BASE_KEY_HKEY_CURRENT_CONFIG,
			BASE_KEY_HKEY_CURRENT_USER,
			BASE_KEY_HKEY_DYN_DATA,
			BASE_KEY_HKEY_LOCAL_MACHINE,
			BASE_KEY_HKEY_PERFORMANCE_DATA,
			BASE_KEY_HKEY_USERS
		}

		/// <summary>
		/// Returns true only when the subkey can be opened for reading under the chosen root.
		/// Registry exceptions are not swallowed: each catch rethrows, so callers receive the same
		/// exception type.
		/// </summary>
		public static bool IsSubKeyUnderBaseKey(BaseKeyType baseKey, string strSubKey)
		{
			string strXMLData = string.Empty;
			bool bExists = false;

			RegistryKey regSubKey;

			try
			{
				switch (baseKey)
				{
					case BaseKeyType.BASE_KEY_HKEY_CLASSES_ROOT:
						regSubKey = Registry.ClassesRoot.OpenSubKey(strSubKey);
						break;
					case BaseKeyType.BASE_KEY_HKEY_CURRENT_CONFIG:
						regSubKey = Registry.CurrentConfig.OpenSubKey(strSubKey);
						break;
					case BaseKeyType.BASE_KEY_HKEY_CURRENT_USER:
						regSubKey = Registry.CurrentUser.OpenSubKey(strSubKey);
						break;
					case BaseKeyType.BASE_KEY_HKEY_DYN_DATA:
						regSubKey = Registry.DynData.OpenSubKey(strSubKey);
						break;
					case BaseKeyType.BASE_KEY_HKEY_LOCAL_MACHINE:
						regSubKey = Registry.LocalMachine.OpenSubKey(strSubKey);
						break;
					case BaseKeyType.BASE_KEY_HKEY_PERFORMANCE_DATA:
						regSubKey = Registry.PerformanceData.OpenSubKey(strSubKey);
						break;
					case BaseKeyType.BASE_KEY_HKEY_USERS:
						regSubKey = Registry.Users.OpenSubKey(strSubKey);
						break;
					default:
						//Unknown base key
						return bExists;
				}

				if (regSubKey != null)
				{
					// Registry location exists.
					bExists = true;
				}
				else
				{
					// Registry location does not exist.
					bExists = false;
				}
			}
			catch(System.ArgumentNullException ane)
			{
				// ArgumentNullException must be caught before ArgumentException, which it derives
				// from; the compiler rejects the reverse order.
				strXMLData = string.Format(CultureInfo.InvariantCulture, "*** SubKey is Null.\n{0}\n", ane.Message);
				throw ane;
			}
			catch(ArgumentException ae)
			{
				strXMLData = string.Format(CultureInfo.InvariantCulture, "*** The length of the specified subkey is longer than the maximum length allowed (255 characters).\n{0}\n", ae.Message);
				throw ae;
			}
			catch(ObjectDisposedException ode)
			{
				strXMLData = string.Format(CultureInfo.InvariantCulture, "*** The RegistryKey on which this method is being called, is closed (closed keys cannot be accessed).\n{0}\n", ode.Message);
				throw ode;
			}
			catch(System.Security.SecurityException se)
			{
				strXMLData = string.Format(CultureInfo.InvariantCulture, "*** The user does not have RegistryPermission.SetInclude(delete, currentKey) access.\n{0}\n", se.Message);
				throw se;
			}

			return bExists;
		}

		/// <summary>
		/// Returns the named value from the subkey, or null when the subkey does not exist. The key
		/// is opened read-only, and an absent value name also yields null from
		/// RegistryKey.GetValue.
		/// </summary>
		public static object GetSubKeyValue(BaseKeyType baseKey, string strSubKey, string strSubKeyName)
		{
			RegistryKey regSubKey;
			object objValue = null;
			string strXMLData = string.Empty;
			bool bExists = false;

			try
			{
				// Existence is checked first so that a missing key returns null instead of
				// reaching GetValue below.
				bExists = IsSubKeyUnderBaseKey(baseKey, strSubKey);
				if (!bExists)
				{
					regSubKey = null;
					return regSubKey;
				}

				// The key is opened a second time here, because the check above only reports
				// whether it is present.
				switch (baseKey)
				{
					case BaseKeyType.BASE_KEY_HKEY_CLASSES_ROOT:
						regSubKey = Registry.ClassesRoot.OpenSubKey(strSubKey);
						break;
					case BaseKeyType.BASE_KEY_HKEY_CURRENT_CONFIG:
						regSubKey = Registry.CurrentConfig.OpenSubKey(strSubKey);
						break;
					case BaseKeyType.BASE_KEY_HKEY_CURRENT_USER:
						regSubKey = Registry.CurrentUser.OpenSubKey(strSubKey);
						break;
					case BaseKeyType.BASE_KEY_HKEY_DYN_DATA:
						regSubKey = Registry.DynData.OpenSubKey(strSubKey);
						break;
					case BaseKeyType.BASE_KEY_HKEY_LOCAL_MACHINE:
						regSubKey = Registry.LocalMachine.OpenSubKey(strSubKey);
						break;
					case BaseKeyType.BASE_KEY_HKEY_PERFORMANCE_DATA:
						regSubKey = Registry.PerformanceData.OpenSubKey(strSubKey);
						break;
					case BaseKeyType.BASE_KEY_HKEY_USERS:
						regSubKey = Registry.Users.OpenSubKey(strSubKey);
						break;
					default:
						//Unknown base key
						return false;
				}
			}
			catch(System.ArgumentNullException ane)
			{
				strXMLData = string.Format(CultureInfo.InvariantCulture, "*** SubKey is Null.\n{0}\n", ane.Message);
				throw ane;
			}
			catch(ArgumentException ae)
			{
				strXMLData = string.Format(CultureInfo.InvariantCulture, "*** The length of the specified subkey is longer than the maximum length allowed (255 characters).\n{0}\n", ae.Message);
				throw ae;
			}
			catch(ObjectDisposedException ode)
			{
				strXMLData = string.Format(CultureInfo.InvariantCulture, "*** The RegistryKey on which this method is being called, is closed (closed keys cannot be accessed).\n{0}\n", ode.Message);
				throw ode;
			}
			catch(System.Security.SecurityException se)
			{
				strXMLData = string.Format(CultureInfo.InvariantCulture, "*** The user does not have RegistryPermission.SetInclude(delete, currentKey) access.\n{0}\n", se.Message);
				throw se;
			}

			// This block is kept separate so its catches describe failures to read the value
			// rather than failures to open the key.
			try
			{
				objValue = regSubKey.GetValue(strSubKeyName);
				return objValue;
			}
			catch(ArgumentException ae)
			{
				strXMLData = string.Format("*** The RegistryKey being manipulated does not exist.\n{0}\n", ae.Message);
				throw ae;
			}
			catch(ObjectDisposedException ode)
			{
				strXMLData = string.Format("*** The RegistryKey being manipulated is closed (closed keys cannot be accessed).\n{0}\n", ode.Message);
				throw ode;
			}
			catch(System.Security.SecurityException se)
			{
				strXMLData = string.Format("*** The user does not have RegistryPermission.SetInclude(read, currentKey) access.\n{0}\n", se.Message);
				throw se;
			}
		}


		/// <summary>
		/// Shared by all callers. Version queries read whatever this instance holds until
		/// UpdateDirectXInfoCache refreshes it.
		/// </summary>
		private static DirectXUtil _directXCacheInfo = new DirectXUtil();

		const string strInterfaceSubKey = @"SOFTWARE\Classes\Interface";
		/// <summary>
		/// Each constant is a COM interface registration under HKEY_LOCAL_MACHINE; the trailing
		/// comment names the interface.
		/// </summary>
		const string strIHPODDirectShowBuilderSubKey = @"SOFTWARE\Classes\Interface\{E55F87CD-D136-46E8-99A0-D614333C04C7}";		//IHPODDirectShowBuilder
		const string strIHPODMediaPropertiesSubKey = @"SOFTWARE\Classes\Interface\{1F756655-EC02-4587-BDD2-E60F9A314D06}";			//IHPODMediaProperties
		const string strIHPODVideoControlSubKey = @"SOFTWARE\Classes\Interface\{BC3751C2-192C-4B4F-A2F2-E42E225750B3}";			//IHPODVideoControl
		const string str_IHPODVideoControlEventsSubKey = @"SOFTWARE\Classes\Interface\{95D58C5F-38B4-4990-A31D-D0CA5385C4F1}";	//_IHPODVideoControlEvents
		const string strIHPODVidUtilSubKey = @"SOFTWARE\Classes\Interface\{035D1935-8002-4A39-9938-52393C8FAB2B}";					//IHPODVidUtil
		const string strIHPODVidUtilInternalSubKey = @"SOFTWARE\Classes\Interface\{D75748C2-E5C7-456D-AAD7-F554E1C79D38}";			//IHPODVidUtilInternal

		/// <summary>
		/// Compared against the major version only; the minor and letter versions are never
		/// checked.
		/// </summary>
		public const int minDirectXVersion = 9;

		/// <summary>
		/// Used by an AP to fetch Video Extraction Information.
		/// Allows you to pass back a complete set of information without the use of direct get method calls.
		/// Can be used to simply pass back a true or false about Video Extraction being supported.
		/// May need to be driven by a test script that simply records yep or nope.
		/// </summary>
		/// <param name="minDirectXVer">[out] Value containing the Min DirectX Version Level test result.</param>
		/// <param name="controlComps">[out] Value containing the Video Control Required Components test result.</param>
		/// <returns>
		///     true  = Media Player Control is Supported
		///     false = Media Player Control is Not Supported
		/// </returns>
		public static bool IsVideoControlSupported(ref bool minDirectXVer, ref bool controlComps)
		{
			// Both tests always run, so both ref results are filled even when the first one fails.
			// Registry exceptions from the component test propagate out of this method.
			minDirectXVer = TestMinimumDirectXVersion(minDirectXVersion);
			controlComps = TestVideoControlComponents();

			if (minDirectXVer && controlComps)
			{
				return true;
			}
			else
			{
				return false;
			}
		}

		/// <summary>
		/// Used by an AP to fetch Video Extraction Information.
		/// Allows you to pass back a complete set of information without the use of direct get method calls.
		/// Can be used to simply pass back a true or false about Video Extraction being supported.
		/// May need to be driven by a test script that simply records yep or nope.
		/// </summary>
		/// <param name="bMinDirectXVer">[out] Value containing the Min DirectX Version Level test result.</param>
		/// <param name="bExtractComps">[out] Value containing the Video Extraction Required Components test result.</param>
		/// <returns>
		///     true  = Video Extraction is Supported
		///     false = Video Extraction is Not Supported
		/// </returns>
		public static bool IsVideoExtractionSupported(ref bool bMinDirectXVer, ref bool bExtractComps)
		{
			// As in IsVideoControlSupported, both results are always assigned and the return value
			// is their logical AND.
			bMinDirectXVer = TestMinimumDirectXVersion(minDirectXVersion);
			bExtractComps = TestVideoExtractionComponents();

			if (bMinDirectXVer && bExtractComps)
			{
				return true;
			}
			else
			{
				return false;
			}
		}

		/// <summary>
		/// Simply invokes the members of the DirectXUtil class to ensure
		/// that the Version Informaion about DirectX is current.
		/// </summary>
		public static void UpdateDirectXInfoCache()
		{
			_directXCacheInfo.ExtractSystemInfo();
		}

		/// <summary>
		/// Simply extracts the Direct X Version and returns it thru parameter list.
		/// </summary>
		/// <param name="nMajorVer">The actual Major Version number for the installed DirectX version.</param>
		/// <param name="nMinorVer">The actual Minor Version number for the installed DirectX version.</param>
		/// <param name="strLetterVer">The actual letter Version field for the installed DirectX version.</param>
		/// <returns>
		///     true  = This indicates that the DirectX version info was obtained.
		///     false = This indicates that there was a problem in obtaining the DirectX version info.
		///     out Parameters are initialized to 0 if there is an error.
		/// </returns>
		public static bool GetDirectXVersion(ref int nMajorVer, ref int nMinorVer, ref string strLetterVer)
		{
			string strXMLData = string.Empty;

			try
			{
				// A conversion failure or an unpopulated cache lands in the catch below. It zeroes
				// all three outputs and writes the message to Trace instead of throwing.
				nMajorVer = Convert.ToInt32(_directXCacheInfo.DirectXVersionMajor, CultureInfo.InvariantCulture);
				nMinorVer = Convert.ToInt32(_directXCacheInfo.DirectXVersionMinor, CultureInfo.InvariantCulture);
				strLetterVer = _directXCacheInfo.DirectXVersionLetter;
				return true;
			}
			catch(System.Exception ex)
			{
				nMajorVer = 0;
				nMinorVer = 0;
				strLetterVer = string.Empty;
				strXMLData = string.Format(CultureInfo.InvariantCulture, "\n  ***** Unable To Extract Version Using DirectXUtil object.\n{0}\n", ex.Message);
				System.Diagnostics.Trace.WriteLine(strXMLData);
				return false;
			}
		}

		/// <summary>
		/// Takes the desired Direct X version level and tests whether you are supported or not.
		/// </summary>
		/// <param name="minMajorVer">Major Version number of the DirectX minimum level desired.</param>
		/// <returns>
		///     true  = You have a DirectX version supported Video Extraction code.
		///     false = You do not have a DirectX version supported Video Extraction code.
		/// </returns>
		public static bool TestMinimumDirectXVersion(int minMajorVer)
		{
			int nMajorVer = 0;
			int nMinorVer = 0;
			string strLetterVer = string.Empty;

			// The result is ignored. On failure nMajorVer stays 0, so any minimum above 0 fails.
			// Example: minMajorVer 9 passes against an installed major of 11, and fails against 8
			// or a failed read.
			GetDirectXVersion(ref nMajorVer, ref nMinorVer, ref strLetterVer);

			if (minMajorVer <= nMajorVer)
			{
				return true;
			}
			else
			{
				return false;
			}
		}

		/// <summary>
		/// Video control needs four interface keys under HKEY_LOCAL_MACHINE: the builder, the media
		/// properties, the video control and its events interface. Registry exceptions are not
		/// caught here.
		/// </summary>
		public static bool TestVideoControlComponents()
		{
			int nMissingComponents = 0;
			bool bExists = false;
			string strData = string.Empty;
			BaseKeyType bktScanLocation = BaseKeyType.BASE_KEY_HKEY_LOCAL_MACHINE;

			// Each component is tested individually and every missing one is counted.

			bExists = IsSubKeyUnderBaseKey(bktScanLocation, strIHPODDirectShowBuilderSubKey);
			if (!bExists) nMissingComponents++;

			bExists = IsSubKeyUnderBaseKey(bktScanLocation, strIHPODMediaPropertiesSubKey);
			if (!bExists) nMissingComponents++;

			bExists = IsSubKeyUnderBaseKey(bktScanLocation, strIHPODVideoControlSubKey);
			if (!bExists) nMissingComponents++;

			bExists = IsSubKeyUnderBaseKey(bktScanLocation, str_IHPODVideoControlEventsSubKey);
			if (!bExists) nMissingComponents++;

			// All components test are expected to pass before we can call this complete.
			if (nMissingComponents < 1)
			{
				return true;
			}
			else
			{
				return false;
			}
		}

		/// <summary>
		/// Extraction shares the builder and media properties keys with video control and adds the
		/// two VidUtil interfaces. A single missing key makes the result false.
		/// </summary>
		public static bool TestVideoExtractionComponents()
		{
			int nMissingComponents = 0;
			bool bExists = false;
			string strData = string.Empty;
			BaseKeyType bktScanLocation = BaseKeyType.BASE_KEY_HKEY_LOCAL_MACHINE;

			// Each component is tested individually and every missing one is counted.

			bExists = IsSubKeyUnderBaseKey(bktScanLocation, strIHPODDirectShowBuilderSubKey);
			if (!bExists) nMissingComponents++;

			bExists = IsSubKeyUnderBaseKey(bktScanLocation, strIHPODMediaPropertiesSubKey);
			if (!bExists) nMissingComponents++;

			bExists = IsSubKeyUnderBaseKey(bktScanLocation, strIHPODVidUtilSubKey);
			if (!bExists) nMissingComponents++;

			bExists = IsSubKeyUnderBaseKey(bktScanLocation, strIHPODVidUtilInternalSubKey);
			if (!bExists) nMissingComponents++;

			// All components test are expected to pass before we can call this complete.
			if (nMissingComponents < 1)
			{
				return true;
			}
			else
			{
				return false;
			}
		}



	}
}
