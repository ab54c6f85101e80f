/*
 * Wraps one LEAD Comment, an image metadata tag, behind IMetadata; when flagged as a smart tag it
 * holds a value of its own instead. The ID setter and the Data accessors branch on that flag:
 * smart tags keep their value in _Data and take their name from SmartTagID, while ordinary tags
 * route values through the Comment by its DataType, with int and unsigned int arrays read back as
 * Rational and URational. ReadAndSetTag reads a Comment from a file through a codec; the
 * three-argument constructor can wrap such a Comment, and SetMetadata and ClearComment write or
 * remove it on a codec. Set IsSmartTag before ID, and ID before Data, as Clone does.
 */
using System;
using System.Globalization;
using LEAD.Drawing.Imaging.Codecs;

namespace IXVEVO.CUE.Imaging
{
	/// <summary>
	/// One metadata entry keyed by an integer ID that doubles as a Comment.TypeConstants value for
	/// ordinary tags or a SmartTagID value for smart tags; the static arrays below only group type
	/// constants and hold no per-instance state.
	/// </summary>
	internal class LTMetadata : IMetadata, ICloneable
	{
		#region Private Constants

		/// <summary>
		/// EXIF tag min.
		/// </summary>
		private const int _PROPRIETARY_MIN = 32768;

		/// <summary>
		/// EXIF tag max.
		/// </summary>
		private const int _PROPRIETARY_MAX = 65534;

		/// <summary>
		/// EXIF (TIFF #33432)
		/// </summary>
		private const int _COPYRIGHT = 33432;

		/// <summary>
		/// General EXIF.
		/// </summary>
		private const int _GENERAL_EXIF = 34665;

		/// <summary>
		/// GPS EXIF.
		/// </summary>
		private const int _EXIF_GPS = 34853;

		#endregion


        #region Public Static Members
        /// <summary>
        /// An array containing all the Comments that are considered "displayable".
        /// 
        /// See the LEAD Codecs documentation in the following section:
        /// 
        /// Imaging (LEADTOOLS) -> Imaging Codecs -> Overview -> Metadata Support -> Displayable Metadata Supported
        /// </summary>
		public static readonly Comment.TypeConstants[] DisplayComments = new Comment.TypeConstants[]
			{
                Comment.TypeConstants.RELATED_SOUNDFILE,
                Comment.TypeConstants.EXIFDATETIME,
				Comment.TypeConstants.MAKER,
                Comment.TypeConstants.MODEL,
                Comment.TypeConstants.COMPUTERIDNUMBER,
                Comment.TypeConstants.SOFTWARE,
                Comment.TypeConstants.SELTIMERSHUTTERSPEED,
                Comment.TypeConstants.CAMERAAUTHOR,
                Comment.TypeConstants.DATEANDTIME,
                Comment.TypeConstants.DIGICAMERA,
				Comment.TypeConstants.IMAGE_CAPTION,
                Comment.TypeConstants.DIRECTORYNAME,
                Comment.TypeConstants.EXIF_CAMERA_OWENER,
                Comment.TypeConstants.EXIF_ARTIST,
                Comment.TypeConstants.DOCUMENTTYPE, 
                Comment.TypeConstants.ORGANIZATION,
                Comment.TypeConstants.GPSLATITUDE,
                Comment.TypeConstants.GPSLONGITUDE,
                Comment.TypeConstants.PAGE_NAME,
                Comment.TypeConstants.PAGE_NO,
                Comment.TypeConstants.PIXEL_MAP,
                Comment.TypeConstants.SOURCE_COLOR_SAMPLING,
				Comment.TypeConstants.DATETIME,
                Comment.TypeConstants.LOCATION,
                Comment.TypeConstants.KEYWORD,
                Comment.TypeConstants.PART_NO,
                Comment.TypeConstants.RECORD_NO,
                Comment.TypeConstants.TITLE,
                Comment.TypeConstants.COPYRIGHT_STRING,
                Comment.TypeConstants.SECURITY_STRING,
                Comment.TypeConstants.SERIAL_NO,
                Comment.TypeConstants.LEADTOOLS_NAME,     
                Comment.TypeConstants.M_WATERMARK,
                Comment.TypeConstants.ORIENTATION
			};

        /// <summary>
        /// An array containing the Comments that are read for smart images.
        ///     
        /// See the LEAD Codecs documentation in the following section:
        /// 
        /// Imaging (LEADTOOLS) -> Imaging Codecs -> Overview -> Metadata Support -> Metadata IXVEVO defines for JPEG Files
        /// </summary>
        public static readonly Comment.TypeConstants[] SmartImageComments = new Comment.TypeConstants[]
			{
				Comment.TypeConstants.MAKER,
				Comment.TypeConstants.MODEL,
				Comment.TypeConstants.SOFTWARE,
				Comment.TypeConstants.DATEANDTIME,
				Comment.TypeConstants.DIRECTORYNAME,
				Comment.TypeConstants.ORGANIZATION,
				Comment.TypeConstants.DATETIME
			};

        /// <summary>
        /// The GPS comments.
        /// </summary>
		public static readonly Comment.TypeConstants[] GPSComments = new Comment.TypeConstants[]
			{
				Comment.TypeConstants.GPSVERSIONID, 
				Comment.TypeConstants.GPSLATITUDEREF, 
				Comment.TypeConstants.GPSLATITUDE, 
				Comment.TypeConstants.GPSLONGITUDEREF, 
				Comment.TypeConstants.GPSLONGITUDE, 
				Comment.TypeConstants.GPSALTITUDEREF, 
				Comment.TypeConstants.GPSALTITUDE, 
				Comment.TypeConstants.GPSTIMESTAMP, 
				Comment.TypeConstants.GPSSATELLITES, 
				Comment.TypeConstants.GPSSTATUS, 
				Comment.TypeConstants.GPSMEASUREMODE, 
				Comment.TypeConstants.GPSDOP, 
				Comment.TypeConstants.GPSSPEEDREF, 
				Comment.TypeConstants.GPSSPEED, 
				Comment.TypeConstants.GPSTRACKREF, 
				Comment.TypeConstants.GPSTRACK, 
				Comment.TypeConstants.GPSIMGDIRECTIONREF, 
				Comment.TypeConstants.GPSIMGDIRECTION, 
				Comment.TypeConstants.GPSMAPDATUM, 
				Comment.TypeConstants.GPSDESTLATITUDEREF, 
				Comment.TypeConstants.GPSDESTLATITUDE, 
				Comment.TypeConstants.GPSDESTLONGITUDEREF, 
				Comment.TypeConstants.GPSDESTLONGITUDE, 
				Comment.TypeConstants.GPSDESTBEARINGREF, 
				Comment.TypeConstants.GPSDESTBEARING, 
				Comment.TypeConstants.GPSDESTDISTANCE,
				Comment.TypeConstants.GPSPROCESSINGMETHOD,
				Comment.TypeConstants.GPSAREAINFORMATION,
				Comment.TypeConstants.GPSDATESTAMP,
				Comment.TypeConstants.GPSDIFFERENTIAL
			}; 
		#endregion


		#region Private Data
		
		/// <summary>
		/// Comment data.
		/// </summary>
		private object _Data;
		
		#endregion



		#region Public Properties

		/// <summary>
		/// Gets the friendly name of this Metadata.
		/// </summary>
		string IMetadata.FriendlyName
		{
			// Empty until an ID is assigned through the setter or the three-argument constructor.
			get	{	return _FriendlyName;	}
		}

		/// <summary>
		/// Gets or sets the id.
		/// </summary>
		int IMetadata.ID
		{
			get	{	return _ID;	}

			// Assigning the same ID again is a no-op, so the Comment keeps its data.
			set
			{
				if( _ID != value )
				{
					// Smart tags never touch _Comment here, so their ID and name change without
					// clearing any stored value.
					if( _IsSmartTag )
					{
						_ID = value;
                        _FriendlyName = ((SmartTagID)_ID).ToString(CultureInfo.InvariantCulture);
						return;
					}

					// Changing an ordinary tag's ID discards the Comment's previous contents
					// before the new type is applied, so any data set under the old ID is lost.
					_Comment.Clear();

					_ID = value;

                    // The ID is cast straight to the LEAD comment type, so an ordinary tag's ID
                    // must be a Comment.TypeConstants value.
                    _Comment.Type = (Comment.TypeConstants)value;
                    _FriendlyName = _Comment.Type.ToString(CultureInfo.InvariantCulture);
				}
			}
		}

		/// <summary>
		/// Gets or sets the data.
		/// </summary>
		object IMetadata.Data
		{
			// Smart tags return whatever object was stored; ordinary tags decode the Comment, so
			// the type returned depends on the Comment's DataType.
			get
			{
				if( _IsSmartTag )
					return( _Data );

				return( GetDataValue() );
			}

			// Smart tags accept any object without checks; ordinary tags go through SetDataValue,
			// which casts to the array or string its DataType expects.
			set
			{
				if( _IsSmartTag )
				{
					_Data = value;
					return;
				}

				SetDataValue( value );
			}
		}

		/// <summary>
		/// Gets or sets if is smart tag.
		/// </summary>
		bool IMetadata.IsSmartTag
		{
			// Must be set before ID, because the ID setter reads this flag to choose the naming
			// path and whether to clear the Comment.
			set	{	_IsSmartTag = value;	}
			get	{	return( _IsSmartTag );	}
		}


		#endregion



		#region Private Members

		/// <summary>
		/// ID.
		/// </summary>
		private int	_ID	= -1;
		
		/// <summary>
		/// Comment object if this is a Smart Tag.
		/// </summary>
		private Comment	_Comment	= null;

		/// <summary>
		/// Comment type.
		/// </summary>
		protected string _FriendlyName = "";

		/// <summary>
		/// Is Smart Tag.
		/// </summary>
		private bool _IsSmartTag = false;

		#endregion





		#region Constructors and Destructor

		/// <summary>
		/// Initialize new instance of this class.
		/// </summary>
		internal LTMetadata()
		{
			// The parameterless constructor gives the instance an empty Comment, so the ID and
			// Data setters have an object to work on; Clone relies on this.
			_Comment = new Comment();
		}

		/// <summary>
		/// Initialize new instance of this class and build metadata object.
		/// </summary>
		internal LTMetadata( string filename, int id, Comment comment)
		{
			// Fields are reset to their defaults before the supplied ID and Comment are stored.
			_ID = -1;
			_Comment = null;
			_FriendlyName = "";
			_IsSmartTag = false;
			
			_ID = id;
			_Comment = comment;			
			
			try
			{
				// The friendly name is the enum member name for the ID, taken without an explicit
				// culture here, unlike the ID setter.
				_FriendlyName = ((Comment.TypeConstants)_ID).ToString();
			}
			catch( Exception ex )
			{
				// Any failure while naming the tag is wrapped in MetadataManagerException with the
				// original exception kept as the inner one.
				throw new MetadataManagerException( "Couldn't create LTMetadata object.", ex );
			}
			catch
			{
				throw new MetadataManagerException( "Couldn't create LTMetadata object." );
			}
		}

		#endregion
		

		#region Private Methods

		/// <summary>
		/// Set data value.
		/// </summary>
		/// <param name="data">Data.</param>
		private void SetDataValue( object data )
		{
			// Without a Comment the value is dropped silently, with no exception.
			if( _Comment is Comment == false )
				return;

			// IDs start at -1, so an instance whose ID was never assigned rejects writes.
			if( _ID <= -1 )
				throw new MetadataManagerException("ID must be set before you can set the comment data value.");
				
			// A value of the wrong runtime type fails the cast here with InvalidCastException,
			// which is not wrapped.
			switch( _Comment.DataType )
			{
				case Comment.DataTypeConstants.ByteArray:
					_Comment.ByteArray = (byte[]) data;
					break;
				
				case Comment.DataTypeConstants.IntArray:
					_Comment.IntArray = (int[]) data;
					break;

				case Comment.DataTypeConstants.ShortArray:
					_Comment.ShortArray = (short[]) data;
					break;

				case Comment.DataTypeConstants.String:
					_Comment.String = (string) data;
					break;
                
                // Unsigned integer data is stored through IntArray too, so callers pass an int[]
                // for it, not uint[].
                case Comment.DataTypeConstants.UIntArray:
                    _Comment.IntArray = (int[])data;
                    break;

                default:
                    throw new ArgumentOutOfRangeException("Comment DataType is invalid");
			}
		}

		/// <summary>
		/// Get data value.
		/// </summary>
		/// <returns></returns>
		private object GetDataValue()
		{
			// Returns null when the ID is unset, there is no Comment, or the DataType matches none
			// of the cases below.
			object data = null;

			try
			{
				if( _ID < 0 )
					return( data );
					
				if( _Comment is Comment == false )
					return( data );

				switch( _Comment.DataType )
				{
					case Comment.DataTypeConstants.ByteArray:
						data = _Comment.ByteArray;
						break;
					
					// Integer arrays come back wrapped, not raw. A caller writing back a value
					// read here must first unwrap the Rational or URational to its int array,
					// because SetDataValue casts to int[].
					case Comment.DataTypeConstants.IntArray:
						data = new Rational( _Comment.IntArray );
						break;

					case Comment.DataTypeConstants.ShortArray:
						data = _Comment.ShortArray;
						break;

					case Comment.DataTypeConstants.String:
						data = _Comment.String;
						break;
                    
                    case Comment.DataTypeConstants.UIntArray:
                        data = new URational(_Comment.IntArray);
						break;
				}
			}
			catch( Exception ex )
			{
				// Errors while reading the Comment are rethrown as MetadataManagerException,
				// keeping the cause as the inner exception.
				throw new MetadataManagerException( "Couldn't get comment data", ex );
			}
			catch
			{
				throw new MetadataManagerException( "Couldn't get comment data" );
			}

			return( data ); 
		}

        #endregion



        #region Internal Methods

        /// <summary>
        /// Clear Comment With codec.
        /// </summary>
        /// <param name="codec">LEAD codec object.</param>
		internal void ClearComment( Codecs codec )
		{
			// A missing codec is an error, but a missing Comment is treated as nothing to clear.
			if( codec is Codecs == false )
				throw new MetadataManagerException( "Codec is null, can't clear comment." );
				
			if( _Comment is Comment == false )
				return;
			
			try
			{
                // Clears by the Comment's type on the codec, not by instance, so it removes
                // whatever comment of that type the codec currently holds.
                codec.ClearCommment(_Comment.Type);
			}
			catch( Exception ex )
			{
				throw new MetadataManagerException( ex.Message,"ClearComment", ex );
			}
			catch
			{
				throw new MetadataManagerException( "Failed to Clear Comment." );
			}
		}

        /// <summary>
        /// Set metadata.
        /// </summary>
        /// <param name="codec">LEAD codec.</param>
		internal void SetMetadata( Codecs codec )
		{
			// Unlike ClearComment, a missing Comment here is an error rather than a no-op.
			if( codec is Codecs == false )
				throw new ArgumentNullException( "Codec is null" );

			if( _Comment is Comment)
			{
				try
				{
					codec.SetComment( _Comment );
				}
				catch( Exception ex )
				{
					// The codec's message is appended to the text, and "SetComment" is passed as
					// the second argument of the exception.
					throw new MetadataManagerException( "Couldn't set comment." + ex.Message, "SetComment", ex );
				}
				catch
				{
					throw new MetadataManagerException( "Couldn't set comment.", "SetComment" );
				}
			}
			else
			{
				throw new MetadataManagerException( "Can't set metadata, missing tag/comment info.");
			}
		}

        /// <summary>
        /// Read specific comment data and initilize a LTMetadata object.
        /// </summary>
        /// <param name="filename">File name.</param>
        /// <param name="codec">Codec to use to extract comment.</param>
        /// <param name="type">Type of metadata tag to extract.</param>
        /// <returns>A LEAD comment object.</returns>
        internal static Comment ReadAndSetTag(string filename, Codecs codec, Comment.TypeConstants type)
        {
            // Static; it returns the codec's Comment for the given type, or null if reading fails
            // for any reason, so callers must check for null.
            try
            {
                return (codec.ReadComment(filename, 0, type));
            }
            catch (Exception)
            {
                // The failure is swallowed, so the caller cannot tell a read error from a missing
                // tag.
                codec.ClearCommment(type);          //We don't want to keep causing the same exception
                return (null);
            }
            catch
            {
                codec.ClearCommment(type);              //We don't want to keep causing the same exception
                return (null);
            }
        }
        #endregion

        #region ICloneable Implementation

        /// <summary>
        /// Cloned this object.
        /// </summary>
        object ICloneable.Clone()
		{
			// A fresh instance brings its own empty Comment, so the clone never shares this
			// object's Comment.
			IMetadata returnValue = new LTMetadata();
			
			// The flag is copied first, so the ID assignment on the next line takes the matching
			// smart-tag or ordinary path.
			returnValue.IsSmartTag = ((IMetadata) this).IsSmartTag;
			// The ID must be in place before any Data is assigned, since SetDataValue rejects an
			// unset ID.
			returnValue.ID = ((IMetadata) this).ID;
			
			// If this instance has no Comment, the clone's fresh Comment is dropped so both match.
			if( _Comment == null )
			{
				((LTMetadata)returnValue)._Comment = null;
			}
			else
			{
				if( returnValue.IsSmartTag )
				{
					// The value's runtime type is tested against each supported type in turn.
					// Arrays are cloned so the copy shares no storage; a string is shared as is,
					// since strings are immutable.
					Type oType = ((IMetadata) this).Data.GetType();
					
					if( oType.Equals( typeof(byte[]) ) )
					{
						byte[] original = (byte[]) ((IMetadata) this).Data;
						byte[] copy = (byte[]) original.Clone();
						returnValue.Data = copy;
					}

					if( oType.Equals( typeof(int[]) ) )
					{
						int[] original = (int[]) ((IMetadata) this).Data;
						int[] copy = (int[]) original.Clone();
						returnValue.Data = copy;
					}
                    
                    if( oType.Equals( typeof(uint[]) ) )
                    {
                        uint[] original = (uint[]) ((IMetadata) this).Data;
                        uint[] copy = (uint[]) original.Clone();
                        returnValue.Data = copy;
                    }
						
					// Rational values are rebuilt around a cloned copy of their int array, so
					// changing the clone's numbers leaves the source unchanged.
					if( oType.Equals( typeof(URational) ) )
					{
						URational original = (URational) ((IMetadata) this).Data;
						returnValue.Data = new URational( (int[]) original.Data.Clone() );
					}
                    
                    if( oType.Equals( typeof(Rational) ) )
					{
						Rational original = (Rational) ((IMetadata) this).Data;
						returnValue.Data = new Rational( (int[]) original.Data.Clone() );
					}
						
					if( oType.Equals( typeof(short[]) ) )
					{
						short[] original = (short[]) ((IMetadata) this).Data;
						short[] copy = (short[]) original.Clone();
						returnValue.Data = copy;
					}
						
					if( oType.Equals( typeof(string) ) )
					{
						string original = (string) ((IMetadata) this).Data;
						returnValue.Data = original;
					}
				}
				else
				{
					// Ordinary tags copy the raw Comment arrays element by element, then store
					// them through the clone's Data setter, which writes them into its Comment.
					switch( _Comment.DataType )
					{
						case Comment.DataTypeConstants.ByteArray:
							byte[] bytes = new byte[ _Comment.ByteArray.Length ];
							_Comment.ByteArray.CopyTo( bytes, 0 );
							returnValue.Data = bytes;
							break;
					
						case Comment.DataTypeConstants.IntArray:
							int[] ints = new int[ _Comment.IntArray.Length ];
							_Comment.IntArray.CopyTo( ints, 0 );
							returnValue.Data = ints;
							break;

						case Comment.DataTypeConstants.ShortArray:
							short[] shorts = new short[ _Comment.ShortArray.Length ];
							_Comment.ShortArray.CopyTo( shorts, 0 );
							returnValue.Data = shorts;
							break;

						case Comment.DataTypeConstants.String:
							returnValue.Data = _Comment.String;
							break;
                        // Unsigned values are read from IntArray and copied as int[], matching the
                        // way SetDataValue stores them.
                        case Comment.DataTypeConstants.UIntArray:
                            int[] unsignedInts = new int[_Comment.IntArray.Length];
                            _Comment.IntArray.CopyTo(unsignedInts, 0);
                            returnValue.Data = unsignedInts;
                            break;
						
					}
				}
			}
			
			// Returned as object through the ICloneable interface; callers cast it back to
			// IMetadata.
			return( returnValue );
		}
		#endregion

		
    }
}
