/*
 * Stores an image's caption and keyword list in the JPEG EXIF UserComment, and copies EXIF date,
 * GPS, caption and keywords into the catalog through ImageManager and Keywords. The payload is an
 * 8-byte header followed by UTF-16 text of the form "IZC<caption>;kw1;kw2;", built by
 * ConstructUserComment and parsed by DeconstructUserComment. File access goes through LEADTOOLS
 * Codecs while ReadWriteUsingLEADTools is true, otherwise through metadata factories created on
 * first use and kept in static fields. Whether keywords are written is a per-user preference,
 * recorded by which of two marker files exists; the static constructor resolves their paths before
 * reading it. Most failures are traced and reported as false or empty results.
 */
using System;
using System.Collections;
using System.Diagnostics;
using System.Drawing;
using System.Drawing.Imaging;
using System.Drawing.Drawing2D;
using System.IO;
using System.Globalization;
using IXVEVO.CUE.Imaging;
using LEAD.Drawing;
using LEAD.Drawing.Imaging;
using LEAD.Drawing.Imaging.Codecs;
using System.Text;

namespace IXVEVO.CUE.Gallery.ImageManager
{
	public class EXIF
	{
		/// <summary>
		/// Compared case-insensitively with the invariant culture, so "PHOTO.JPG" counts as JPEG
		/// but ".jpeg" does not.
		/// </summary>
		private const string fileExtension = ".jpg";

		/// <summary>
		/// These two markers frame the caption in the decoded text; keywords follow the end marker,
		/// each one terminated by ';'.
		/// </summary>
		private const string CaptionStartHeader = "IZC<";
		private const string CaptionEndHeader = ">;";

		/// <summary>
		/// Created on the first non-LEADTOOLS read or write and reused afterwards; _MetadataMgr is
		/// replaced for every file that is accessed.
		/// </summary>
		static IXVEVO.CUE.Imaging.IMetadataManager _MetadataMgr = null;
		static IXVEVO.CUE.Imaging.IMetadata _Metadata = null;
		static IXVEVO.CUE.Imaging.MetadataManagerFactory _MetadataMgrFactory = null;
		static IXVEVO.CUE.Imaging.MetadataFactory _MetadataFactory = null;

		/// <summary>
		/// Chooses between the LEADTOOLS path and the metadata-factory path in the read and write
		/// methods; nothing in this class assigns it again.
		/// </summary>
		static bool ReadWriteUsingLEADTools = true;

		/// <summary>
		/// Bare file names until PrefFullFilePath prefixes the user's local app data folder. The ON
		/// file existing means keywords are read and written.
		/// </summary>
		static private string		_PrefFileNameON = "RWKeywordsEXIF.dat";
		static private string		_PrefFileNameOFF = "NoKeywordsEXIF.dat";

		/// <summary>
		/// In-memory copy of the preference, set by ReadWriteKeywordsInEXIFRefresh and
		/// ReadWriteKeywordsInEXIFPrefUpdate.
		/// </summary>
		static bool _ReadWriteKeywordsInEXIF = false;
		// User Comment Header as based on SPEC.
		static private byte[] _UserCommentHeader = new Byte[8];

		static public bool isJPEG(string fileName)
		{
			if ( 0 == String.Compare(EXIF.fileExtension, System.IO.Path.GetExtension(fileName),
								true, CultureInfo.InvariantCulture))
				return true;
			else
				return false;
		}

		/// <summary>
		/// Order matters: the paths must be made absolute before the refresh checks File.Exists, or
		/// the marker files would be looked up relative to the current directory.
		/// </summary>
		static EXIF()
		{
			PrefFullFilePath();
			ReadWriteKeywordsInEXIFRefresh();
		}

		/// <summary>
		/// Writes only to files that LEADTOOLS reports, from page 1, as one of four EXIF formats.
		/// Non-JPEG names, unreadable files and other formats return without writing and without
		/// signalling; write errors are traced, not thrown.
		/// </summary>
		static public void WriteComment(string fileNamePath, byte [] userComment)
		{
			if ( ! isJPEG(fileNamePath) )
			{
				return; 
			}
			 
			Codecs codecs ;
			try
			{
				codecs  = new Codecs();
				codecs.GetInfo(fileNamePath, 1);
			}catch(Exception e)
			{
				System.Diagnostics.Trace.WriteLine("ImageManager.WriteComment - exception: " + e.Message);
				return;
			}
			switch ( codecs.InfoImageFormat )
			{
				case LEAD.Drawing.Imaging.ImageFormat.Exif:
				case LEAD.Drawing.Imaging.ImageFormat.ExifYcc:
				case LEAD.Drawing.Imaging.ImageFormat.ExifJpeg422:
				case LEAD.Drawing.Imaging.ImageFormat.ExifJpeg411:
					break;
				default:
					return; 
			}
			
			try
			{
			Comment comment = new Comment();
			comment.Type = Comment.TypeConstants.ExifUserComment;
			comment.ByteArray = userComment;
			codecs.SetComment(comment);
			codecs.WriteComment(fileNamePath, 1);
			}catch(Exception e)
			{
				System.Diagnostics.Trace.WriteLine("ImageManager.WriteComment - exception: " + e.Message);
			}
		}

		/// <summary>
		/// Returns the raw UserComment bytes, header included. A non-JPEG name or any exception
		/// gives an empty array, which DeconstructUserComment turns into an empty caption and no
		/// keywords.
		/// </summary>
		static public byte [] ReadComment(string fileNamePath)
		{
			if ( ! isJPEG(fileNamePath) )
				return new byte[0]; 
			 
			try
			{
				Codecs codecs  = new Codecs();
				Comment comment = new Comment();
				comment.Type = Comment.TypeConstants.ExifUserComment;
				comment  = codecs.ReadComment(fileNamePath, 0,
					Comment.TypeConstants.ExifUserComment);
				return comment.ByteArray;
			}catch(Exception e)
			{
				System.Diagnostics.Trace.WriteLine("ImageManager.ReadComment - exception: " + e.Message);
				return new byte[0];
			}
		}

        static public bool ReadWriteKeywordsInEXIF
        {
            get 
			{
				return _ReadWriteKeywordsInEXIF;	
			}
        }

		/// <summary>
		/// If neither marker file exists, keyword writing defaults to on and the ON file is
		/// created. The final decision rests only on whether the ON file exists, so if creating it
		/// failed the flag ends up false. With only the OFF file present the flag is false.
		/// </summary>
		static public void ReadWriteKeywordsInEXIFRefresh()
		{
			if ( ! File.Exists(_PrefFileNameON) && 
				 ! File.Exists(_PrefFileNameOFF) )
			{	// by default enable writing/reading keywords to/from
				// the exif data
				_ReadWriteKeywordsInEXIF = true;
				ReadWriteKeywordsInEXIFPrefUpdate(true);
			}

			if ( File.Exists(_PrefFileNameON) )
			{
				_ReadWriteKeywordsInEXIF = true;
				return;
			}
			else
				_ReadWriteKeywordsInEXIF = false;
		}

		/// <summary>
		/// Writes the marker file for the chosen state, then deletes the opposite one, so normally
		/// at most one file exists. On an IO error the in-memory flag still takes the requested
		/// value for this session, but nothing is persisted.
		/// </summary>
		static public void ReadWriteKeywordsInEXIFPrefUpdate(bool enable)
		{
			try{
				if ( enable )
				{
					_ReadWriteKeywordsInEXIF = true;
					StreamWriter sw = File.CreateText(_PrefFileNameON);
					sw.WriteLine("version 1");
					sw.Close();
					if ( File.Exists(_PrefFileNameOFF) )
						File.Delete(_PrefFileNameOFF);
				}
				else
				{
					_ReadWriteKeywordsInEXIF = false;
					StreamWriter sw = File.CreateText(_PrefFileNameOFF);
					sw.WriteLine("version 1");
					sw.Close();
					if ( File.Exists(_PrefFileNameON) )
						File.Delete(_PrefFileNameON);
				}
			}catch(Exception e)
			{
				_ReadWriteKeywordsInEXIF = enable;
				System.Diagnostics.Trace.WriteLine(
					"ImageManager.EXIF.UpdateKeywordsInEXIF - exception.  Message: " + e.Message);
			}
		}

		/// <summary>
		/// If the ContextManager cannot be created or the folder path is bad, the names stay
		/// relative and the preference is read from and written to the current directory.
		/// </summary>
		public static void PrefFullFilePath()
		{
			IXVEVO.CUE.Utilities.InteropServices.ContextManager.ContextManager contextMgr;
			try
			{
				contextMgr = new IXVEVO.CUE.Utilities.InteropServices.ContextManager.ContextManager();
 			}
			catch ( Exception e )
			{
				Trace.WriteLine("Exif.PrefFullFilePath: ImageVault static instantation failed due to ContextManager instantiation failing - Message: " + e.Message );
				return;
			}
			try
			{
				_PrefFileNameOFF = 
					System.IO.Path.Combine(contextMgr.GetPath( IXVEVO.CUE.Utilities.InteropServices.ContextManager.MacroStrings.UserLocalAppDataDir),
											_PrefFileNameOFF);

				_PrefFileNameON = 
					System.IO.Path.Combine(contextMgr.GetPath( IXVEVO.CUE.Utilities.InteropServices.ContextManager.MacroStrings.UserLocalAppDataDir),
										   _PrefFileNameON);
			}
			catch( Exception e)
			{
				Trace.WriteLine("Exif.PrefFullFilePath: Problem creating keyword pref file - problem with path retrieved from Context Manager.  Message: " + e.Message);
			}
		}

		/// <summary>
		/// Writes the payload "IZC&lt;&gt;;" (empty caption, no keywords). Through the private
		/// overload this also raises the pre-write event.
		/// </summary>
		public static bool ClearUserComment(string fileNamePath)
		{
			string caption = String.Empty;
			string [] keywords = new string[0];

			return WriteIZCaptionKeywords(fileNamePath, caption, keywords);
		}
		
		public static bool ClearUserComment(int imageID)
		{
			string fileNamePath =
				ImageManager.GetFullPathFileName(imageID);
			return ClearUserComment(fileNamePath);
		}

		/// <summary>
		/// Skips the 8-byte header and decodes the rest as UTF-16 little-endian, the same encoding
		/// ConstructUserComment uses. Input shorter than the header gives empty results, and a null
		/// array throws. For example, "IZC&lt;Beach&gt;;sun;sea;" yields caption "Beach" and
		/// keywords {"sun","sea"}.
		/// </summary>
		public static void DeconstructUserComment(byte[] userCommentBytes,
			out string caption,
			out string[] keywords)	
		{
			int dataSize = userCommentBytes.Length - EXIF._UserCommentHeader.Length;
			if ( dataSize < 0 )
			{	// have to orphan the call
				caption = System.String.Empty;
				keywords = new string[0];
				return;
			}

			byte [] captionBytes = new Byte[dataSize];
			System.Array.Copy(userCommentBytes,
							  EXIF._UserCommentHeader.Length, 
							  captionBytes,
			                 0,
							  captionBytes.Length);
			string convertedString = 	Encoding.Unicode.GetString(captionBytes);

			// Comments not written in this format, such as those set by other software, give an
			// empty caption and no keywords.
			if ( convertedString.StartsWith(EXIF.CaptionStartHeader) )
			{
				// A missing ">;" terminator gives no caption and no keywords.
				int captionEndIndex = convertedString.IndexOf(EXIF.CaptionEndHeader, 0);
				if ( -1 == captionEndIndex )
				{
					caption = string.Empty;
					keywords = new string[0];
					return;
				}
				// The caption ends at the first ">;", so a caption that itself contains ">;" is
				// cut there and the rest is read as keywords.
				caption = convertedString.Substring(
					EXIF.CaptionStartHeader.Length,
					captionEndIndex - EXIF.CaptionStartHeader.Length);


				int keywordStartIndex = captionEndIndex + EXIF.CaptionEndHeader.Length;

				ArrayList keywordList = new ArrayList();
		
				bool parsingKeywords = true;
				int endOfKeyword;
				// Each keyword must end with ';'. Text after the last ';' is dropped, and ";;"
				// produces an empty-string keyword.
				while (parsingKeywords)
				{
					endOfKeyword = convertedString.IndexOf(";", keywordStartIndex);
					if ( -1 == endOfKeyword )
					{
						parsingKeywords = false;
						break;
					}
					string keyword = convertedString.Substring(
						keywordStartIndex, endOfKeyword - keywordStartIndex);
					keywordList.Add(keyword);
					keywordStartIndex = endOfKeyword + 1;
				}
				if ( keywordList.Count > 0 )
				{
					string [] tempString = new String[keywordList.Count];
					keywordList.CopyTo(tempString,0);
					keywords = tempString;
					return;
				}
				else
				{
					keywords = new string[0];
					return;
				}
				
			}
			else
			{
				caption = string.Empty;
				keywords = new string[0];
			}
		}

		/// <summary>
		/// A null caption concatenates as empty, and null or empty keywords add nothing. For
		/// example, caption "Beach" with {"sun"} gives "IZC&lt;Beach&gt;;sun;", 15 chars × 2 bytes
		/// = 30 bytes, plus the 8-byte header = 38 bytes. A keyword containing ';' would be split
		/// when read back.
		/// </summary>
		public static byte[] ConstructUserComment(string caption, string[] keywords)
		{
			string constructedString = string.Empty;
			constructedString =
				EXIF.CaptionStartHeader	+
				caption	+ EXIF.CaptionEndHeader;

			if ( null != keywords
				&& keywords.Length > 0 )
			{
				for ( int i = 0; i < keywords.Length; i++)
				{
					constructedString += keywords[i] + ";";
				}
			}

			byte [] constructedBytes =
									Encoding.Unicode.GetBytes(constructedString);

			// The header length is what DeconstructUserComment skips, so the two methods must
			// agree on it.
			byte [] concatenatedBytes = 
					new Byte[constructedBytes.Length + 
					EXIF._UserCommentHeader.Length];
		
			EXIF._UserCommentHeader.CopyTo(concatenatedBytes, 0);
			constructedBytes.CopyTo(concatenatedBytes, EXIF._UserCommentHeader.Length);

			return concatenatedBytes;
		}

		/// <summary>
		/// Maps the path to its catalog ID and delegates. Any exception, such as one from the ID
		/// lookup, is traced and reported as false.
		/// </summary>
		public static bool WriteIZCaptionKeywords(string fileNamePath, bool ignorePrefs)
		{
			if ( ! isJPEG(fileNamePath) )
			{
				return false;
			}

            try 
            {
				
				int imageID = ImageManager.GetImageID(fileNamePath);
				return WriteIZCaptionKeywords(imageID, ignorePrefs);
			}
            catch (Exception e )
            {
                System.Diagnostics.Trace.WriteLine("ImageManager.WriteIZCaptionKeywords - exception: " + e.Message );
            }

			return false;
		}

		/// <summary>
		/// The caption always comes from the catalog. Keywords are included when the preference is
		/// on, or when ignorePrefs forces them in, and are empty otherwise.
		/// </summary>
		public static bool WriteIZCaptionKeywords(int imageID, bool ignorePrefs)
		{
			string fileNamePath =
				ImageManager.GetFullPathFileName(imageID);

			if ( ! isJPEG(fileNamePath) )
			{
				return false;
			}

            try 
            {
				string [] keywords;
				if ( _ReadWriteKeywordsInEXIF || ignorePrefs )
				{
					keywords = Keywords.GetKeywordStringsForImage(imageID);
				}
				else
				{
					keywords = new string[0];
				}

                string caption =
					(string)ImageManager.GetImageData(ImageManager.ImageTagRead.Caption, imageID);
				
				return WriteIZCaptionKeywords(fileNamePath, caption, keywords);
			}
            catch (Exception e )
            {
                System.Diagnostics.Trace.WriteLine("ImageManager.WriteIZCaptionKeywords - exception: " + e.Message );
            }

			return false;
		}

		/// <summary>
		/// Always raises the pre-write event before writing.
		/// </summary>
		private static bool WriteIZCaptionKeywords(
			string fileNamePath, string caption, string [] keywords)
		{
			return WriteIZCaptionKeywords(fileNamePath, caption, keywords, true);
		}

		/// <summary>
		/// The payload is built before the event is raised, and the event fires before the file is
		/// touched. In the LEADTOOLS branch the result is true once the call returns, because
		/// WriteComment handles skips and errors itself. In the other branch a failure to create
		/// the factories or set the metadata returns false; the shared _Metadata object is reused
		/// with new data on each call.
		/// </summary>
		public static bool WriteIZCaptionKeywords(
				string fileNamePath, string caption, string [] keywords, bool preEXIFWriteEvent)		
		{
			if ( ! isJPEG(fileNamePath) )
			{
				return false;
			}

			byte [] userComment = EXIF.ConstructUserComment(caption, keywords);

			if (preEXIFWriteEvent )
			{	// used for events by EXIF keyword writing classes 
				ImageManager.PreEXIFWriteEventGenerate(fileNamePath);
			}
			
            if ( EXIF.ReadWriteUsingLEADTools )
            {
                try
                {
                    EXIF.WriteComment(fileNamePath, userComment);
                }
                catch (System.Exception e)
                {
                    System.Diagnostics.Trace.WriteLine("ImageManager.EXIF.WriteIZCaptionKeywords: exception - message: " + e.Message);
                }
                
            }
            else
            {
                if ((null == _MetadataMgrFactory))
                {
                    try
                    {
                        _MetadataMgrFactory = new IXVEVO.CUE.Imaging.MetadataManagerFactory();
                        _MetadataFactory = new IXVEVO.CUE.Imaging.MetadataFactory();
                        _Metadata = _MetadataFactory.CreateInstance();
                    }
                    catch (System.Exception e)
                    {
                        System.Diagnostics.Trace.WriteLine("ImageManager.WriteIZCaptionKeywords Cannot create MetaDataMnager - exception: " + e.Message);
                        return false;
                    }
                }

                try
                {
                    _MetadataMgr = _MetadataMgrFactory.CreateInstance(fileNamePath);
                    _Metadata.ID = LTStandardComment.UserComment;
                    _Metadata.Data = userComment;
                    _MetadataMgr.SetMetadataObj(_Metadata);
                }
                catch (System.Exception e)
                {
                    System.Diagnostics.Trace.WriteLine(
                        "ImageManager.EXIF.WriteIZCaptionKeywords - exception.  Message: " + e.Message);
                    return false;
                }
            }

			return true;
		}

		/// <summary>
		/// Unlike the ID overload, here ignorePrefs true leaves keywords out. The payload is
		/// rebuilt from scratch, so any keywords already in the file are not carried over when
		/// omitted.
		/// </summary>
		public static void WriteIZCaption(string fileNamePath, string caption, bool ignorePrefs)
		{
			if ( ! isJPEG(fileNamePath) )
			{
				return;
			}

			int iid = ImageManager.GetImageID(fileNamePath);
			string [] keywords;
			
			if ( ! _ReadWriteKeywordsInEXIF || ignorePrefs )
			{
				keywords = new string[0];
			}
			else
			{
				keywords = Keywords.GetKeywordStringsForImage(iid);
			}
			WriteIZCaptionKeywords( fileNamePath, caption, keywords );
		}

		/// <summary>
		/// Returns false without writing when the preference is off. Otherwise the catalog caption
		/// is kept and combined with the given keywords.
		/// </summary>
		public static bool WriteIZKeywords(string fileNamePath, string [] keywords)
		{
			if ( ! isJPEG(fileNamePath) )
			{
				return false;
			}
			
			if ( ! _ReadWriteKeywordsInEXIF )
			{
				return false;
			}	

			int iid = ImageManager.GetImageID(fileNamePath);
			string caption = (string)ImageManager.GetImageData(
				ImageManager.ImageTagRead.Caption, iid);

			return WriteIZCaptionKeywords( fileNamePath, caption, keywords );
		}
		
		/// <summary>
		/// In the LEADTOOLS branch a read failure becomes an empty comment, which decodes to empty
		/// results. The metadata-factory branch has no try block, so its exceptions reach the
		/// caller.
		/// </summary>
		public static void ReadIZCaptionKeywords(string fileNamePath,
			out string caption, out string [] keywords) 
		{
			byte [] userComment = new Byte[0];
			if ( ! isJPEG(fileNamePath) )
			{
				caption = string.Empty;
				keywords = new string[0];
				return;
			}

            if ( EXIF.ReadWriteUsingLEADTools )
            {
                try
                {
                    userComment = EXIF.ReadComment(fileNamePath);
                }
                catch (System.Exception e)
                {
                    System.Diagnostics.Trace.WriteLine("ImageManager.EXIF.ReadIZCaptionKeywords - exception: " + e.Message);
                    caption = string.Empty;
                    keywords = new string[0];
                    return;
                }
            }
            else
            {
                if ((null == _MetadataMgrFactory))
                {
                    _MetadataMgrFactory = new IXVEVO.CUE.Imaging.MetadataManagerFactory();
                    _MetadataFactory = new IXVEVO.CUE.Imaging.MetadataFactory();
                    _Metadata = _MetadataFactory.CreateInstance();
                }
                _MetadataMgr = _MetadataMgrFactory.CreateInstance(fileNamePath);
                IXVEVO.CUE.Imaging.IMetadata metaData = _MetadataMgr.GetMetadataObj(LTStandardComment.UserComment);
                userComment = (byte[])metaData.Data;
            }

            // Outputs are never null on return; callers can use them without checks.
            DeconstructUserComment(userComment, out caption, out keywords);
			if ( null == keywords )
			{
				keywords = new string[0];
			}

			if ( null == caption )
			{
				caption = String.Empty;
			}
		}

		/// <summary>
		/// Guards the null and empty cases, because DeconstructUserComment would throw on a null
		/// array.
		/// </summary>
		public static void ReadIZCaptionKeywords( byte [] userComment,
			out string caption,
			out string [] keywords )
		{
			if ( null == userComment || userComment.Length == 0 )
			{
				caption = String.Empty;
				keywords = new string[0];
				return;
			}

			EXIF.DeconstructUserComment(userComment, out caption, out keywords); 

			if ( null == keywords )
			{
				keywords = new string[0];
			}

			if ( null == caption )
			{
				caption = String.Empty;
			}
		}

		/// <summary>
		/// Returns false when the EXIF string cannot be parsed or equals the stored date. If the
		/// stored date cannot be read it is replaced by the current time, so the result is almost
		/// always true. On a parse failure, dateTime is left as the current time.
		/// </summary>
		public static bool IsEXIFDateTimeDifferentFromDB(int catalogID,
			string EXIFDateTime, out System.DateTime dateTime)
		{
			dateTime = System.DateTime.Now;
			try{
				try
				{
					dateTime = Util.CommentDate( EXIFDateTime );
				}catch
				{
					return false;
				}

				System.DateTime existingDateTime;
				try
				{
					existingDateTime = (System.DateTime)
						IXVEVO.CUE.Gallery.ImageManager.ImageManager.GetImageData(
											ImageManager.ImageTagRead.DateTime,
											catalogID);
				}
				catch
				{
					existingDateTime = System.DateTime.Now;
				}

				if ( dateTime.CompareTo(existingDateTime) == 0 )
					return false;

			}catch{}
			return true;
		}

		/// <summary>
		/// A parse failure of the EXIF date string is traced (when requested) and reported as
		/// false; the database is not touched.
		/// </summary>
		public static bool SaveEXIFDateTimeToDB(int catalogID,
			string EXIFDateTime, string pathNameForTrace, bool traceMsgOnError)
		{
			try{
			System.DateTime dateTime = Util.CommentDate( EXIFDateTime );
			return SaveEXIFDateTimeToDB(catalogID, dateTime, pathNameForTrace, traceMsgOnError);
			}catch ( System.Exception e)
			{
				if ( traceMsgOnError )
				{
					Trace.WriteLine( "Image Manager SaveEXIFDateTimeToDB: " +
						System.IO.Path.GetFileName( pathNameForTrace ) + " Error: " + e.Message );
				}
				return false;
			}
		}

		/// <summary>
		/// Writes the date through ImageManager.SetImageData; any exception from it becomes false,
		/// with an optional trace naming the file and date.
		/// </summary>
		public static bool SaveEXIFDateTimeToDB(int catalogID,
			System.DateTime dateTime, string pathNameForTrace, bool traceMsgOnError)
		{
			bool success = true;
			try{
				ImageManager.SetImageData( ImageManager.ImageTagModify.DateTime,
					catalogID, dateTime);
			}catch ( System.Exception e)
			{
				success = false;
				if ( traceMsgOnError )
				{
					Trace.WriteLine( "Image Manager SaveEXIFDateTimeToDB: " +
						System.IO.Path.GetFileName( pathNameForTrace ) + 
						" Exif Data: " + dateTime + " Error: " + e.Message );
				}
			}
			return success;
		}

		/// <summary>
		/// Converts the EXIF coordinate arrays and their reference strings into two longs with
		/// Util.CommentGPS before storing. Any failure in conversion or storage yields false.
		/// </summary>
		public static bool SaveGPSToDB(int catalogID,   
			int [] EXIFGPSLongitude,   
			string EXIFGPSRefLongitude,   
			int [] EXIFGPSLatitude,   
			string EXIFGPSRefLatitude,   
			string pathNameForTrace, bool traceMsgOnError)
		{
			bool success = true;
			try{
				// longitude and latitude are packed into a single stored value
				long GPSLongitude;
				long GPSLatitude;
				Util.CommentGPS( EXIFGPSLongitude, EXIFGPSRefLongitude,
					EXIFGPSLatitude, EXIFGPSRefLatitude,
					out GPSLongitude, out GPSLatitude );

				ulong GPSCombinedValue =
					Util.CombineGPSValues( GPSLongitude, GPSLatitude );

				ImageManager.SetImageData( ImageManager.ImageTagModify.GPS,
					catalogID, GPSCombinedValue);
			}catch ( System.Exception e)
			{
				success = false;
				if ( traceMsgOnError )
				{
					Trace.WriteLine( "Image Manager SaveGPSToDB: " +
						System.IO.Path.GetFileName( pathNameForTrace ) + " Error: " + e.Message );
				}
			}
			return success;
		}

		/// <summary>
		/// A null or empty comment decodes to nothing, so the inner overload writes nothing and
		/// returns false.
		/// </summary>
		public static bool SaveCaptionAndKeywordsToDB(
			int catalogID,
			byte [] EXIFUserComment,
			string pathNameForTrace, bool traceMsgOnError)
		{
			try{
			string caption;
			string [] keywords;
			ReadIZCaptionKeywords( EXIFUserComment, out caption,
				out keywords);
			return SaveCaptionAndKeywordsToDB( catalogID, caption,
				keywords, pathNameForTrace, traceMsgOnError );
			}catch ( System.Exception e)
			{
				if ( traceMsgOnError )
				{
					Trace.WriteLine( "Image Manager SaveCaptionAndKeywordsToDB: " +
					System.IO.Path.GetFileName( pathNameForTrace ) + " Error: " + e.Message );
				}
				return false;
			}
		}

		/// <summary>
		/// The result is true only if a caption or at least one keyword was written; an empty
		/// caption with no keywords returns false even without an error. If an exception stops the
		/// loop, keywords assigned before it stay assigned.
		/// </summary>
		public static bool SaveCaptionAndKeywordsToDB(
			int catalogID,
			string caption,
			string [] keywords,
			string pathNameForTrace, bool traceMsgOnError)
		{
			bool success = false;
			try{	// write caption only when one is present
				short keywordID = 0;
                if (caption != null && caption.Length > 0)
                {
                    ImageManager.SetImageData(ImageManager.ImageTagModify.Caption, catalogID, caption, true);

				success = true;
                }

				if ( null != keywords )
				{
					for ( int i = 0 ; i < keywords.Length; i++ )
					{
						keywordID = IXVEVO.CUE.Gallery.ImageManager.Keywords.CreateNewKeyword( keywords[i] );
						IXVEVO.CUE.Gallery.ImageManager.Keywords.AssignKeyword( catalogID, keywordID, true );
                        success = true;
					}
				}
			}catch ( System.Exception e )
			{
				if ( traceMsgOnError )
				{
					Trace.WriteLine( "Image Manager SaveCaptionAndKeywordsToDB: " +
						System.IO.Path.GetFileName( pathNameForTrace )
						+ " Error: " + e.Message );
				}
			}
			return success;
		}

	}
	
}
