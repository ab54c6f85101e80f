/*
 * Typed wrapper for the ImageFolder print option, holding two string attributes in the base class
 * attribute table: the folder location and the cleanup policy. Every constructor sets both
 * attributes. The location defaults to the system temp path and the cleanup policy to
 * OnInitAndExit, which matches the default CleanUp of PrintAppLaunchDataReader. The properties
 * read and write the same attribute keys that the reader later matches when it parses the
 * ImageFolder element.
 */
using System;
using System.IO;

using IXVEVO.CUE.IO.PathUtilities;

namespace IXVEVO.CUE.Utilities.PrintAppLaunchUtils
{
	public class ImageFolderPrintOption : PrintOption
	{

		public ImageFolderPrintOption() : base( StringConstants.IMAGEFOLDER_TAG )
		{
			// Path.GetTempPath() normally ends with a directory separator.
			// PrintAppLaunchDataReader.Parse trims one trailing slash or backslash before
			// resolving the path.
			this.AddAttribute( StringConstants.IMAGEFOLDER_ATTRIBUTENAME_LOCATION, Path.GetTempPath() );
			this.AddAttribute( StringConstants.IMAGEFOLDER_ATTRIBUTENAME_CLEANUP, StringConstants.IMAGEFOLDER_ATTRIBUTEVALUE_CLEANUP_ONINITANDEXIT );
		}

		public ImageFolderPrintOption( String cleanupOption ): base( StringConstants.IMAGEFOLDER_TAG )
		{
			this.AddAttribute( StringConstants.IMAGEFOLDER_ATTRIBUTENAME_LOCATION, Path.GetTempPath() );
			// The cleanup text is stored as given, with no check. The reader maps only None,
			// OnExit, OnInit and OnInitAndExit (case-insensitive) and keeps its default for any
			// other value.
			this.AddAttribute( StringConstants.IMAGEFOLDER_ATTRIBUTENAME_CLEANUP, cleanupOption );
		}

		public ImageFolderPrintOption( String locationOption, String cleanupOption ): base( StringConstants.IMAGEFOLDER_TAG )
		{
			this.AddAttribute( StringConstants.IMAGEFOLDER_ATTRIBUTENAME_LOCATION, locationOption );
			this.AddAttribute( StringConstants.IMAGEFOLDER_ATTRIBUTENAME_CLEANUP, cleanupOption );
		}

		public String Location
		{
			get
			{
				// When the attribute is missing, the getter returns String.Empty rather than null.
				if( this.Attributes.ContainsKey( StringConstants.IMAGEFOLDER_ATTRIBUTENAME_LOCATION ) )
				{
					return this.Attributes[ StringConstants.IMAGEFOLDER_ATTRIBUTENAME_LOCATION ];
				}
				else
				{
					return String.Empty;
				}
			}
			set
			{
				if( this.Attributes.ContainsKey( StringConstants.IMAGEFOLDER_ATTRIBUTENAME_LOCATION ) )
				{
					// The setter overwrites the existing entry in place. It adds the entry only
					// when the key is absent, so the key never appears twice.
					this.Attributes[ StringConstants.IMAGEFOLDER_ATTRIBUTENAME_LOCATION ] = value;
				}
				else
				{
					this.AddAttribute( StringConstants.IMAGEFOLDER_ATTRIBUTENAME_LOCATION, value );
				}
			}
		}

		public String CleanUp
		{
			get
			{
				if( this.Attributes.ContainsKey( StringConstants.IMAGEFOLDER_ATTRIBUTENAME_CLEANUP ) )
				{
					return this.Attributes[ StringConstants.IMAGEFOLDER_ATTRIBUTENAME_CLEANUP ];
				}
				else
				{
					return String.Empty;
				}
			}
			set
			{
				if( this.Attributes.ContainsKey( StringConstants.IMAGEFOLDER_ATTRIBUTENAME_CLEANUP ) )
				{
					this.Attributes[ StringConstants.IMAGEFOLDER_ATTRIBUTENAME_CLEANUP ] = value;
				}
				else
				{
					this.AddAttribute( StringConstants.IMAGEFOLDER_ATTRIBUTENAME_CLEANUP, value );
				}
			}
		}
	}
}
