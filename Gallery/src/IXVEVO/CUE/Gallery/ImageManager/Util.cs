using System;
using System.Text;
using System.Diagnostics;
using System.Runtime.InteropServices;
using System.Runtime.CompilerServices;
using System.IO;
using System.Globalization;

namespace IXVEVO.CUE.Gallery.ImageManager
{
	/// <summary>
	/// Summary description for Util.
	/// </summary>
	public class Util
	{
		/// <summary>
		/// Maximum string length for API calls
		/// </summary>
		public const int MaxStringLength = 1024;
		#region API calls
		/// <summary>
		/// API call to get Volume Drive type for a given drive
		/// </summary>
		[DllImport("kernel32.dll")]
		private static extern uint GetDriveType (string lpRootPathName);

		/// <summary>
		/// API call to get long format of given path
		/// </summary>
		[DllImport("Kernel32.dll", SetLastError=true,CharSet=CharSet.Auto)]
		public static extern int GetLongPathName(StringBuilder fileName,StringBuilder buffer,int cchBuffer);

		[DllImport("Kernel32.dll", SetLastError=true,CharSet=CharSet.Auto)]
		public static extern int GetShortPathName(String fileName,StringBuilder buffer,int cchBuffer);

		[DllImport("Kernel32.dll", SetLastError=true,CharSet=CharSet.Auto)]
		private static extern int GetFullPathName(String fileNamePath, int cchBuffer, StringBuilder pathFileName, out IntPtr filePart);
		#endregion
		
		#region Public Methods
		#region Enums DriveTypes
		/// <summary>
		/// Drive types result when GetTypeOfDrive is call
		/// </summary>
		public enum DriveTypes:int
		{
			/// <summary>
			/// Values match the native GetDriveType return codes and must not be renumbered.
			/// </summary>
			Unknown	 = 0x0000,	// The drive type cannot be determined.
			NoRootDir= 0x0001,	// The root path is invalid; for example, there is no volume mounted at the specified path.
			Removable= 0x0002,	// The drive is a type that has removable media; for example, a floppy drive, or a flash card reader.
			Fixed    = 0x0003,	// The drive is a type that cannot be removed; for example, a hard disk drive.
			Remote   = 0x0004,	// The drive is a remote (network) drive.
			CDROM    = 0x0005,	// The drive is a CD-ROM drive.
			RamDisk	 = 0x0006,	// The driveis a RAM disk.
		}
		#endregion

		#region GetTypeOfDrive
		/// <summary>
		/// Returns the type of drive based on drive name parameter
		/// </summary>
		/// <param name="lpRootPathName">String containing full drive name</param>
		/// <returns>DriveTypes enumerator value</returns>
		public static Util.DriveTypes GetTypeOfDrive(String lpRootPathName)
		{
			Util.DriveTypes result = Util.DriveTypes.Unknown;
			try
			{
				// The native value is cast without a range check, so a code outside the enum
				// passes through unchanged.
				result = (Util.DriveTypes)GetDriveType(lpRootPathName);		
			}
			catch (Exception exception)
			{
				Trace.WriteLine("GetTypeOfDrive: Fail to get drive type. Message: " + exception.Message);
				result = Util.DriveTypes.Unknown;
			}
			return result;
		}
		#endregion

		#region GetShortPathName
		/// <summary>
		/// Returns the short path version of the longpath parameter
		/// </summary>
		/// <param name="longFileName">string containing the long path name</param>
		/// <returns></returns>
		public static string GetShortPathName(String longFileName)
		{
			StringBuilder builder = new StringBuilder(Util.MaxStringLength);

			try
			{
				// if the path doesn't exist then create it
				if (!Directory.Exists(longFileName) && !File.Exists(longFileName))
				{
					Directory.CreateDirectory(longFileName);
				}
				
				int result = GetShortPathName(longFileName, builder, builder.Capacity);

				// if the function returns 0, an error occurred
				if (result == 0)
				{
					return string.Empty;
				}
			}
			catch
			{
				return string.Empty;
			}	

			return builder.ToString();
		}
		#endregion

		#region GetCompleteFullPathName
		/// <summary>
		/// Returns the complete full path name. If an error occurs, returns NULL
		/// </summary>
		/// <param name="fileNamePath">string containing full path name to get the complete full path name of</param>
		/// <returns></returns>
		public static string GetCompleteFullPathName(string fileNamePath)
		{
			string fullPathName = null;

			// Create buffer to store path string
			StringBuilder pathFileName = new StringBuilder(fileNamePath, fileNamePath.Length);

			// Create buffer to store file name in path
			StringBuilder fileNameBuffer = new StringBuilder(Util.MaxStringLength);

			// Create buffer to get complete full path and file name
			StringBuilder completePathName = new StringBuilder(Util.MaxStringLength);

			// Get capacity of string buffer
			int capacity = Util.MaxStringLength;
			
			//Call GetFullPathName API
			IntPtr filePart;
			GetFullPathName(fileNamePath, capacity, completePathName, out filePart);

			fullPathName = completePathName.ToString();

			return fullPathName;
		}
		#endregion

		#region GetProperCasingFullPathName
		/// <summary>
		/// Return complete full path name with proper casing from directory.GetFiles.
		/// It runs GetFiles to directory, then compares the file name against the parameter file to create a string with proper casing.
		/// </summary>
		/// <returns>Return NULL if not found.</returns>
		public static string GetProperCasingFullPathName(string fileNamePath)
		{
			DirectoryInfo directoryInfo = null;
			FileInfo[] fileInfos = null;
            
			try
			{
				// A root path makes Path.GetDirectoryName return null and the constructor throw,
				// which lands in the catch and gives an empty string.
				directoryInfo = new DirectoryInfo(Path.GetDirectoryName(fileNamePath));
				fileInfos = directoryInfo.GetFiles();
			}
			catch (Exception exception)
			{
				Trace.WriteLine("ImageManager.Util.GetProperCasingFullPathName: Can't access directory for " + fileNamePath + " Returning empty string. Message: " + exception.Message);
				return string.Empty;
			}

			for (int i = 0 ; i < fileInfos.Length ; i++)
			{
				// Invariant, case-insensitive match returns the name as stored on disk; only files
				// are searched, not subdirectories.
				if (0 == String.Compare(fileNamePath,fileInfos[i].FullName, true, CultureInfo.InvariantCulture))
				{
					return fileInfos[i].FullName;
				}
			}
			
			return String.Empty;
		}
		#endregion

		#region AttributesSet
		/// <summary>
		/// Check an attribute flag against the file attributes of a object (file or dir)
		/// </summary>
		/// <param name="attributeFlagsToCheck">file attribute flag(s) to check</param>
		/// <param name="fileAttributesOfItem">object (file/dir) attributes to compare against</param>
		/// <returns></returns>
		public static bool AttributesSet(FileAttributes attributeFlagsToCheck, FileAttributes fileAttributesOfItem)
		{
			// True only when every requested flag is set; an empty flag set always returns true.
			if ((attributeFlagsToCheck & fileAttributesOfItem) == attributeFlagsToCheck)			
				return true;
			return false;
		}
		#endregion

		#region CommentDate
		public class CommentDateNullException : ApplicationException 
		{
			public CommentDateNullException( string message):base(message)
			{
			}
		}

		public class CommentDateZeroException : ApplicationException 
		{
			public CommentDateZeroException(string message):base(message)
			{
			}
		}

		public class CommentDateBefore1900Exception : ApplicationException 
		{
			public CommentDateBefore1900Exception(string message):base(message)
			{
			}
		}

		/// <summary>
		/// Formats the string parameter leadEXIFCommentData as a c# DateTime
		/// </summary>
		[MethodImpl(MethodImplOptions.Synchronized)]
			public static DateTime CommentDate(string leadEXIFCommentData)
		{
			// Fixed offsets expect the "YYYY:MM:DD HH:MM:SS" layout; input shorter than 19
			// characters throws ArgumentOutOfRangeException before any validation below.
			string year = leadEXIFCommentData.Substring(0, 4);
			string month = leadEXIFCommentData.Substring(5, 2);
			string day = leadEXIFCommentData.Substring(8, 2);
			string hour = leadEXIFCommentData.Substring(11, 2);
			string min = leadEXIFCommentData.Substring(14, 2);
			string sec = leadEXIFCommentData.Substring(17, 2);
			DateTime newDateTime;

			// Defensive check: the exception is thrown prior to any processing, so that data loss does not occur
			// and the picture is skipped.
			if (null == year || null == month || null == day || null == hour || null == min || null == sec) 
			{
				Util.CommentDateNullException exception;
				exception = new Util.CommentDateNullException("CommentDate: Unexpected null string in EXIF date/time string");
				throw exception;
			}


			
			int yearInt=0;  
			int monthInt=0;
			int dayInt=0;
			int hourInt=0;
			int minInt=0;
			int secInt=0;

			try
			{
				// Convert.ToInt16 throws FormatException for non-digit text and OverflowException
				// above 32767; both are logged and rethrown to the caller.
				yearInt = Convert.ToInt16(year, CultureInfo.InvariantCulture);
				monthInt = Convert.ToInt16(month, CultureInfo.InvariantCulture);
				dayInt = Convert.ToInt16(day, CultureInfo.InvariantCulture);
				hourInt = Convert.ToInt16(hour, CultureInfo.InvariantCulture);
				minInt = Convert.ToInt16(min, CultureInfo.InvariantCulture);
				secInt = Convert.ToInt16(sec, CultureInfo.InvariantCulture);
			}
			catch (Exception e)
			{
				Trace.WriteLine("CommentDate: Conversion from string to integer failed. String values are: Y M D H Min Sec: " + yearInt + monthInt + dayInt + hourInt + minInt + secInt + " Message: " + e.Message);
				throw;
			}

			// 
			// Some sample cameras return the time 0000:00:00 00:00:00
			//
			/// Throw an exception when year = 0.  This implies time not set.
			if (0==yearInt)
			{
				if (_ErrorLog) Trace.WriteLine("CommentDate: Invalid Year 0 is detected.  The leadEXIFCommentData string is: " + leadEXIFCommentData);
				Util.CommentDateZeroException exc;
				exc = new Util.CommentDateZeroException("CommentDate: Invalid Year 0 is detected.");
				throw exc;
			}

			/// Throw an exception when year <= 1900
			if (yearInt <= 1900)
			{
				if (_ErrorLog) Trace.WriteLine("CommentDate: Invalid Year is detected: " + yearInt + ".  The leadEXIFCommentData string is: " + leadEXIFCommentData);
				Util.CommentDateBefore1900Exception exc;
				exc = new Util.CommentDateBefore1900Exception("CommentDate: Invalid year is detected. Year is less than 1900.  Year entered: " + yearInt);
				throw exc;
			}

			/// Throw an exception when month = 0 at this point
			if (0 == monthInt )
			{
				if (_ErrorLog) Trace.WriteLine("CommentDate: Invalid Month 0 is detected.  The leadEXIFCommentData string is: " + leadEXIFCommentData); 
				Util.CommentDateZeroException exc;
				exc = new Util.CommentDateZeroException("CommentDate: Invalid Month 0 is detected.");
				throw exc;
			}

			/// Throw an exception when day = 0 at this point
			if (0 == dayInt)
			{
				if (_ErrorLog) Trace.WriteLine("CommentDate: Invalid Day 0 is detected.  The leadEXIFCommentData string is: " + leadEXIFCommentData); 
				Util.CommentDateZeroException exc;
				exc = new Util.CommentDateZeroException("CommentDate: Invalid Day 0 is detected.");
				throw exc;
			}

			// Hour, minute and second of zero are legal, so only year, month and day are checked
			// above; out-of-range values such as month 13 fail here.
			try
			{
				// Build the date with c# DateTime, which also validates the values.
				newDateTime = new DateTime(yearInt, monthInt, dayInt, hourInt, minInt, secInt);
			}
			catch (Exception e)
			{
				Trace.WriteLine("CommentDate: Date Time assignment with converted values failed for Y M D H Min Sec: " + yearInt + " " + monthInt + " "+ dayInt + " " + hourInt + " " + minInt + " " + secInt + " Message: " + e.Message); 
				throw;
			}
			return newDateTime;
		}
		#endregion
		#region IsDateChanged

		/// <summary>
		/// Enum used by IsDateChanged, defining the method used to compare the dates.
		/// </summary>
		public enum IsDateChangedComparisonMode:short
		{
			CompareWithOADateConversion,
			None
		}

		/// <summary>
		/// Given two dates, determine whether or not they are the same.
		/// The dates can be compared either as c# DateTime values, or in OLE Automation format
		/// (float, num days from 12/30/1899).
		/// </summary>
		/// <param name="date1"></param>
		/// <param name="date2"></param>
		/// <param name="mode">The method used to compare the dates</param>
		/// <returns></returns>
		public static bool IsDateChanged(DateTime date1, DateTime date2, IsDateChangedComparisonMode mode)
		{
			bool retVal = false;

			switch (mode) 
			{
				case IsDateChangedComparisonMode.CompareWithOADateConversion :
					// OA dates are doubles in days, so two DateTimes that differ only by a few
					// ticks can map to the same double and compare as unchanged.
					if (date1.ToOADate() != date2.ToOADate()) 
					{
						retVal = true;
					}
					else
					{
						retVal = false;
					}
					break;
				case IsDateChangedComparisonMode.None :
				// Unknown enum values fall back to exact DateTime comparison, which compares ticks
				// only and ignores Kind.
				default :
					if (date1 != date2) 
					{
						retVal = true;
					}
					else
					{
						retVal = false;
					}
					break;
			}

			return retVal;
		}
		#endregion

		#region CommentGPS

		public class CommentGPSNullException : ApplicationException 
		{
			public CommentGPSNullException( string message):base(message)
			{
			}
		}

		public class CommentGPSInvalidException : ApplicationException 
		{
			public CommentGPSInvalidException( string message):base(message)
			{
			}
		}

		/// <summary>
		/// Read once when the type is initialised; later changes to the trace switch do not affect
		/// logging here.
		/// </summary>
		private static bool _ErrorLog = Tracing.ImageManagerTraceSwitch.Error;
		private static bool _DataLog = Tracing.ImageManagerTraceSwitch.DetailedInfo;
		/// <summary>
		/// Arc units expressed in milliseconds: 1 degree = 3600 s, 1 minute = 60 s.
		/// </summary>
		private const long MilliSecPerDegree = 3600000, MilliSecPerMinute = 60000, MilliSec = 1000;

		private static Int64 CalcGPSValue(int[] EXIFGPSValues, string EXIFGPSRef, string GPSRef)
		{
			// Each rational is numerator/denominator scaled to milliseconds of arc; e.g. 48/1 deg,
			// 30/1 min, 15/1 sec gives 172800000 + 1800000 + 15000 = 174615000.
			Int64 numberValue = (0 == EXIFGPSValues[1]) ? 0 : ((EXIFGPSValues[0]*MilliSecPerDegree)/EXIFGPSValues[1]);
			// Integer division truncates each part separately, so fractional milliseconds are
			// dropped; a part with a zero denominator (unknown) counts as 0.
			numberValue += (0 == EXIFGPSValues[3]) ? 0 : ((EXIFGPSValues[2]*MilliSecPerMinute)/EXIFGPSValues[3]);
			numberValue += (0 == EXIFGPSValues[5]) ? 0 : ((EXIFGPSValues[4]*MilliSec)/EXIFGPSValues[5]);

			// Lat S and Long W in EXIF EXIFGPSRef correspond to negative coordinates
			if (0 == String.Compare(EXIFGPSRef, GPSRef, true, CultureInfo.InvariantCulture ))
			{
				numberValue = numberValue * -1;
			}

			return numberValue;
		}

		public static ulong CombineGPSValues(Int64 longitude, Int64 latitude)
		{
			// Latitude fills the high 32 bits and longitude the low 32 bits; casting through uint
			// keeps the two's-complement low word, so a negative value survives as its bit
			// pattern. 180 degrees is 648000000 ms, which fits in 32 bits.
			ulong combinedGPS = (((ulong)(uint) latitude) << 32 | (uint) longitude); 
			if (_DataLog) Trace.WriteLine("Util.CombineGPSValues: longitude=" + longitude + " latitude=" + latitude + " CombinedGPSValues=" + combinedGPS);
			return combinedGPS;
		}
		
		/// <summary>
		/// Formats the int[] parameter EXIFGPSLongitude as longitude, and similarly for Latitude.
		/// The value number is in units of milliseconds of arc.
		/// </summary>
		[MethodImpl(MethodImplOptions.Synchronized)]
		public static void CommentGPS(int[] EXIFGPSLongitude, string EXIFRefLongitude, int[] EXIFGPSLatitude, string EXIFRefLatitude, out Int64 GPSLongitude, out Int64 GPSLatitude)
		{
			// Checked before any work so the out values are never half assigned when a parameter
			// is missing.
			if (null == EXIFGPSLongitude || null == EXIFRefLongitude || null == EXIFGPSLatitude || null == EXIFRefLatitude)
			{
				Util.CommentGPSNullException exception;
				exception = new Util.CommentGPSNullException("CommentGPS: Unexpected null variables in GPS EXIF parameters");
				throw exception;
			}

			try
			{
				// Longitude is negated for West and latitude for South.
				GPSLongitude = CalcGPSValue(EXIFGPSLongitude, EXIFRefLongitude, "W");
				GPSLatitude = CalcGPSValue(EXIFGPSLatitude, EXIFRefLatitude, "S");
			}
			catch
			{
				Util.CommentGPSInvalidException exceptionNumberError;
				exceptionNumberError = new Util.CommentGPSInvalidException("CommentGPS: Cannot calculate GPS");
				throw exceptionNumberError;
			}

		}
		#endregion

		#endregion


	}
}
