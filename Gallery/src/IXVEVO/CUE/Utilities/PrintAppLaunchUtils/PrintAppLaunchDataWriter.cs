using System;
using System.Globalization;
using System.Text;
using System.Xml;

using IXVEVO.CUE.IO.PathUtilities;

namespace IXVEVO.CUE.Utilities.PrintAppLaunchUtils
{
	public sealed class PrintAppLaunchDataWriter
	{
		private PrintAppLaunchDataWriter() 
		{ 			
			// noop
		}

		/// <summary>
		/// Returns the path of the written temp file, or null if any step failed, in which case the
		/// partly written file is left on disk. Options are written in collection order, so callers
		/// must add them in the order the schema expects.
		/// </summary>
		public static String CreateLaunchDataXML( PrintOptionCollection options, PrintOptionCollection assets )
		{			
			// The temp file path is chosen before writing begins, so it is known even if the write
			// fails.
			String                        xmlFile			= TempFileUtil.GetTempFile( "cynotro", StringConstants.XML_FILE_EXTENSION );
			String                        version			= "1.0";

			UnicodeEncoding               unicodeEncoding	= null;
			XmlTextWriter                 xmlTextWriter     = null;
			
			try
			{
				//	create the unicode output stream..
				unicodeEncoding = new UnicodeEncoding();

				//	create the xml writer...
				xmlTextWriter = new XmlTextWriter( xmlFile, unicodeEncoding );

				//	set the xmlTextWriter to indented mode...
				xmlTextWriter.Formatting = Formatting.Indented;

				//	write the xml declaration...
				xmlTextWriter.WriteStartDocument();

				//	write the xml start comment tag..				
				String s = String.Format( CultureInfo.InvariantCulture, "{0} XML Document", StringConstants.PRINTAPPLAUNCHDATA_TAG );
				xmlTextWriter.WriteComment( s );

				//	start the root node..
				xmlTextWriter.WriteStartElement( StringConstants.PRINTAPPLAUNCHDATA_TAG );
				xmlTextWriter.WriteAttributeString( StringConstants.PRINTAPPLAUNCHDATA_ATTRIBUTENAME_VERSION, version );

				// Write options / attributes into XML Document.. 
				// Per the XSD Schema constraints...
				//   *** ORDER IS IMPORTANT ***
				if( options != null )
				{
					for( int i = 0; i < options.Count; i++ )
					{
						PrintOption option = options[ i ];
						try
						{
							option.WriteXML( xmlTextWriter );
						}
						catch( Exception e )
						{
							throw e;
						}
					}
				}

				//	Write out ALL assets passed inside <Assets>...
				xmlTextWriter.WriteStartElement( StringConstants.ASSETS_TAG );

				if( assets != null && assets.Count > 0 )
				{
					for( int i = 0; i < assets.Count; i++ )
					{
						PrintOption asset = assets[ i ];
						try
						{
							asset.WriteXML( xmlTextWriter );
						}
						catch( Exception e )
						{
							throw e;
						}
					}
				}

				xmlTextWriter.WriteEndElement();

				//	Finish <PrintAppLaunchData>...
				xmlTextWriter.WriteEndElement();

				//	write the xml end tag...
				xmlTextWriter.WriteEndDocument();
			} 
			catch
			{
				xmlFile = null;
			}
			finally
			{
				if( xmlTextWriter != null )
				{
					// Runs after a failure too, so a partial document is flushed to the file.
					xmlTextWriter.Flush();
					xmlTextWriter.Close();
				}
			}

			//	return the file..
			return xmlFile;
		} // public static String CreateLaunchDataXML( PrintOptionCollection options, PrintOptionCollection assets )
	} // public sealed class PrintAppLaunchDataWriter
}
