/*
 * Typed wrapper for the Title print option. The title text is kept in the base class attribute
 * table under the "string" key, the same key the reader looks for on the Title element.
 */
using System;

using IXVEVO.CUE.IO.PathUtilities;

namespace IXVEVO.CUE.Utilities.PrintAppLaunchUtils
{
	public class TitlePrintOption : PrintOption
	{

		/// <summary>
		/// The parameterless constructor adds no attribute, so Text returns String.Empty until Text
		/// is set.
		/// </summary>
		public TitlePrintOption() : base( StringConstants.TITLE_TAG )
		{
			// noop..
		}

		public TitlePrintOption( String text ): base( StringConstants.TITLE_TAG )
		{
			this.AddAttribute( StringConstants.TITLE_ATTRIBUTENAME_STRING, text );
		}

		public String Text
		{
			get
			{
				if( this.Attributes.ContainsKey( StringConstants.TITLE_ATTRIBUTENAME_STRING ) )
				{
					return this.Attributes[ StringConstants.TITLE_ATTRIBUTENAME_STRING ];
				}
				else
				{
					return String.Empty;
				}
			}
			set
			{
				// The setter overwrites an existing entry and adds one only when the key is
				// absent, which keeps the key unique.
				if( this.Attributes.ContainsKey( StringConstants.TITLE_ATTRIBUTENAME_STRING ) )
				{
					this.Attributes[ StringConstants.TITLE_ATTRIBUTENAME_STRING ] = value;
				}
				else
				{
					this.AddAttribute( StringConstants.TITLE_ATTRIBUTENAME_STRING, value );
				}
			}
		}

	}
}
