/*
 * Keeps three ordered lists of asset locations (audio, still and video) that are read from, or
 * written to, an MPV manifest through an interop mapper and album info object that each instance
 * creates once. LoadFromMpv builds a new instance and has the mapper fill its album info from a
 * manifest file. It then sorts each foreground item into one of the lists by its type group. The
 * Add and Clear methods edit those lists, and the Get methods return them by type, optionally
 * filtered by file extension. CreateMpvDocument turns the lists back into interop asset objects in
 * audio, still, video order, puts them on the same album info as its foreground list and has the
 * mapper save a manifest. The Get methods, LoadFromMpv and GetMpvDocContents report failure as
 * null and CreateMpvDocument as false, while the Add and Clear methods let argument errors reach
 * the caller.
 */
using System;
using System.IO;
using System.Collections.Specialized;
using System.Globalization;
using IXVEVO.CUE.hpodai.interop;
using IXVEVO.CUE.hpodmpv_md.interop;

namespace IXVEVO.CUE.Util
{
    public class MpvAssetData
    {
        //*******************************************************************************************************
        // Private Member Properties
        //*******************************************************************************************************

        private HPODAlbumInfoClass		_albumInfo			= null;
        /// <summary>
        /// Interop mapper created once per instance. LoadFromMpv calls its extractFromManifest to
        /// read a manifest into the album info, and CreateMpvDocument calls its saveToManifest to
        /// write one from that same album info.
        /// </summary>
        private HPODAIMapperClass		_mapper				= null;
        /// <summary>
        /// Path of the manifest this instance was loaded from, set only by LoadFromMpv through the
        /// MpvDocFile setter and handed to the mapper there. CreateMpvDocument takes its own target
        /// path and does not read this field.
        /// </summary>
        private string					_mpvDocFile			= null;
        /// <summary>
        /// Each of the three lists keeps insertion order and, being a StringCollection, accepts
        /// duplicates and nulls. LoadFromMpv appends in manifest order, the Add methods append at
        /// the end, and CreateMpvDocument writes the lists back in that same order.
        /// </summary>
        private StringCollection		_mpvAudioAssets		= null;     // URL of all MPV Audio Assets (Backgrounds are Stills)
        /// <summary>
        /// Filled by LoadFromMpv from foreground items of the audio-still type group; each entry
        /// becomes one still interop asset when CreateMpvDocument runs.
        /// </summary>
        private StringCollection		_mpvStillAssets		= null;     // URL of all Still Assets (Stand-Alone Stills and Backgrounds)
        /// <summary>
        /// Filled by LoadFromMpv from foreground items of the video-audio type group; each entry
        /// becomes one video interop asset when CreateMpvDocument runs.
        /// </summary>
        private StringCollection		_mpvVideoAssets		= null;     // URL of all Video Assets (Stand-Alone Video and Foregrounds)

        //*******************************************************************************************************
        // Protected Member Properties
        //*******************************************************************************************************

        /// <summary>
        ///     Provides GET/SET Accessor to HPODAlbumInfoClass.
        /// </summary>
        protected HPODAlbumInfoClass AlbumInfo
        {
            // The same album info object is filled by the mapper in LoadFromMpv and later passed
            // to saveToManifest by CreateMpvDocument, which replaces only its foreground asset
            // list. Assigning a different object here means the next write starts from that object
            // instead of what the manifest placed in the old one.
            get { return _albumInfo; }
            set { _albumInfo = value; }
        }

        /// <summary>
        ///     Provides GET/SET Accessor to HPODAIMapperClass.
        /// </summary>
        protected HPODAIMapperClass Mapper
        {
            // LoadFromMpv checks this for null before use, but CreateMpvDocument does not, so a
            // null assigned here surfaces there as an exception that its general handler turns
            // into false.
            get { return _mapper; }
            set { _mapper = value; }
        }

        /// <summary>
        ///     Provides GET/SET Accessor to Mpv Document File.
        /// </summary>
        protected string MpvDocFile
        {
            get { return _mpvDocFile; }
            set 
            {
                // Null and empty strings are both stored as null, so readers need only a null
                // test: assigning "" leaves the property null rather than empty.
                if (value == null)
                {
                    _mpvDocFile = null;
                    return;
                }
 
                if (value.Length < 1)
                {
                    _mpvDocFile = null;
                    return;
                }

                // Any other string, including one made only of spaces, is kept exactly as given;
                // no path check is made here.
                _mpvDocFile = value;
            }
        }

        /// <summary>
        ///     Provides GET/SET Accessor to MpvAudioAssets Collection.
        /// </summary>
        protected StringCollection MpvAudioAssets
        {
            // GetAssetUrls(Asset_Audio) returns this collection object itself, so a caller holding
            // that result sees, and can make, changes to the stored audio list.
            get { return _mpvAudioAssets; }
            set { _mpvAudioAssets = value; }
        }

        /// <summary>
        ///     Provides GET/SET Accessor to MpvStillAssets Collection.
        /// </summary>
        protected StringCollection MpvStillAssets
        {
            // Returned as the same object by GetAssetUrls(Asset_Still), so changes through that
            // result change this list.
            get { return _mpvStillAssets; }
            set { _mpvStillAssets = value; }
        }

        /// <summary>
        ///     Provides GET/SET Accessor to MpvVideoAssets Collection.
        /// </summary>
        protected StringCollection MpvVideoAssets
        {
            // Returned as the same object by GetAssetUrls(Asset_Video), so changes through that
            // result change this list.
            get { return _mpvVideoAssets; }
            set { _mpvVideoAssets = value; }
        }

        //*******************************************************************************************************
        // Public Constructors
        //*******************************************************************************************************

        /// <summary>
        ///     Public Default Constructor.
        /// </summary>
        public MpvAssetData()
        {
            //*******************************************************************************************************
            // General
            //*******************************************************************************************************

            string strMsg = null;

            //*******************************************************************************************************
            // Trace Constants
            //*******************************************************************************************************

            const string mpvAssetDataClass		= "MpvAssetData";
            const string mctorMpvAssets			= "Default Constructor";

            //*******************************************************************************************************
            // Try Main Construction Logic.
            //*******************************************************************************************************

            try
            {
                // The constructor builds every member the other methods use, in the order album
                // info, mapper, then the three lists. Only a NullReferenceException is caught
                // below, so any other failure, such as one raised while creating the interop
                // objects, leaves the constructor and reaches the caller.
                strMsg = "S T A R T  Default Constructor.";
                MpvAssetDataTrace.TraceMsg(mpvAssetDataClass, mctorMpvAssets, strMsg);

                //***************************************************************************************************
                // Construct MPV Library Objects.
                //***************************************************************************************************

                strMsg = "Construct MPV Library Objects.";
                MpvAssetDataTrace.TraceMsg(mpvAssetDataClass, mctorMpvAssets, strMsg);

                // The album info object is built here once. LoadFromMpv fills it from a manifest,
                // and CreateMpvDocument gives it the foreground list it writes, so both depend on
                // this instance.
                AlbumInfo = new HPODAlbumInfoClass();
                if (AlbumInfo == null)
                { throw new NullReferenceException("Unable to Construct MPV Library Album Info Object."); }

                // The mapper is created next to the album info because LoadFromMpv and
                // CreateMpvDocument both hand that album info to this mapper.
                Mapper = new HPODAIMapperClass();
                if (Mapper == null)
                { throw new NullReferenceException("Unable to Construct MPV Library Mapper Object."); }

                //***************************************************************************************************
                // Create MPV Process Collections.
                //***************************************************************************************************

                strMsg = "Create Collections.";
                MpvAssetDataTrace.TraceMsg(mpvAssetDataClass, mctorMpvAssets, strMsg);

                // The lists start empty, so an instance made with new holds no assets until an Add
                // method is called. LoadFromMpv is static and always builds a fresh instance; it
                // cannot reload an existing one.
                MpvAudioAssets = new StringCollection();
                if (MpvAudioAssets == null)
                { throw new NullReferenceException("Unable to Create Audio Assets Collection."); }

                MpvStillAssets = new StringCollection();
                if (MpvStillAssets == null)
                { throw new NullReferenceException("Unable to Create Still Assets Collection."); }

                MpvVideoAssets = new StringCollection();
                if (MpvVideoAssets == null)
                { throw new NullReferenceException("Unable to Create Video Assets Collection."); }
            }
            //*******************************************************************************************************
            // Catch Any Null Reference Exceptions.
            //*******************************************************************************************************

            catch (NullReferenceException nullRefEx)
            {
                // The exception is traced and not rethrown, so the caller still receives an object
                // and cannot tell from the constructor alone that construction stopped early,
                // leaving later members null.
                strMsg = string.Format(" *** Null Reference Exception : {0}", nullRefEx.Message);
                MpvAssetDataTrace.TraceMsg(mpvAssetDataClass, mctorMpvAssets, strMsg);
            }

            //*******************************************************************************************************
            // Exit MPV Construction Logic.
            //*******************************************************************************************************

            finally
            {
                // The finally block runs on every path, so each START trace is paired with an END
                // trace even when an exception leaves the method; every method below follows the
                // same pattern.
                strMsg = "E N D  Default Constructor.";
                MpvAssetDataTrace.TraceMsg(mpvAssetDataClass, mctorMpvAssets, strMsg);
            }
        }

        //*******************************************************************************************************
        // Public Methods
        //*******************************************************************************************************

        /// <summary>
        ///     Provides access to all MPV Asset URLs.
        /// </summary>
        /// <returns>
        ///     Returns StringCollection Containing all Audio, Still, and
        ///     Video Asset URLs. If Null, then an error occurred.
        /// </returns>
        public StringCollection GetAllAssetUrls()
        {
            //*******************************************************************************************************
            // General
            //*******************************************************************************************************

            StringCollection assetUrlList = null;                           // Returned List of Asset URLs.

            string strMsg					= null;

            //*******************************************************************************************************
            // Trace Constants
            //*******************************************************************************************************

            const string 	mpvAssetDataClass	= "MpvAssetData";
            const string 	mtdGetAllAssetUrls	= "GetAllAssetUrls()";          // Method Name.
            
            //*******************************************************************************************************

            try
            {
                strMsg = "S T A R T  GetAllAssetUrls().";
                MpvAssetDataTrace.TraceMsg(mpvAssetDataClass, mtdGetAllAssetUrls, strMsg);

                //***************************************************************************************************

                strMsg = "Initialize Collection.";
                MpvAssetDataTrace.TraceMsg(mpvAssetDataClass, mtdGetAllAssetUrls, strMsg);

                assetUrlList = new StringCollection();
                if (assetUrlList == null)
                { throw new NullReferenceException("Unable to Create Asset Collection."); }

                //***************************************************************************************************
                strMsg = "Invoke Common Logic Method GetAssetUrls().";
                // The result comes entirely from GetAssetUrls(Asset_All), which builds a new
                // collection of audio, then still, then video URLs: for 2 audio, 1 still and 3
                // video entries it returns 6 strings in that order. A null from that call is
                // passed straight through.
                MpvAssetDataTrace.TraceMsg(mpvAssetDataClass, mtdGetAllAssetUrls, strMsg);

                //***************************************************************************************************
                // Invoke Common Logic Method
                //***************************************************************************************************

                assetUrlList = this.GetAssetUrls(AssetType.Asset_All);
            }

            //*******************************************************************************************************
            // Exception Handlers
            //*******************************************************************************************************

            catch (NullReferenceException nullRefEx)
            {
                // GetAssetUrls catches its own exceptions and returns null, so this handler covers
                // only failures in this method's own steps; in either case the caller gets null.
                strMsg = string.Format(" *** Null Reference Exception : {0}", nullRefEx.Message);
                MpvAssetDataTrace.TraceMsg(mpvAssetDataClass, mtdGetAllAssetUrls, strMsg);

                // An Exception Occurred. Return Null.

                return (null);
            }
			finally
			{
				strMsg = "E N D  GetAllAssetUrls().";
				MpvAssetDataTrace.TraceMsg(mpvAssetDataClass, mtdGetAllAssetUrls, strMsg);
			}

            //*******************************************************************************************************
            return (assetUrlList);
        }

        /// <summary>
        ///     Provides access to all MPV Audio Asset URLs.
        /// </summary>
        /// <returns>
        ///     Returns StringCollection Containing all Audio Asset URLs.
        ///     If Null, then an error occurred.
        /// </returns>
        public StringCollection GetAudioAssetUrls()
        {
            //*******************************************************************************************************
            // General
            //*******************************************************************************************************

            StringCollection assetUrlList = null;                           // Returned List of Asset URLs.

            string strMsg					= null;

            //*******************************************************************************************************
            // Trace Constants
            //*******************************************************************************************************

            const string 	mpvAssetDataClass		= "MpvAssetData";
            const string 	mtdGetAudioAssetUrls	= "GetAudioAssetUrls()";    // Method Name.
            
            //*******************************************************************************************************

            try
            {
                strMsg = "S T A R T  GetAudioAssetUrls().";
                MpvAssetDataTrace.TraceMsg(mpvAssetDataClass, mtdGetAudioAssetUrls, strMsg);

                //***************************************************************************************************

                strMsg = "Initialize Collection.";
                MpvAssetDataTrace.TraceMsg(mpvAssetDataClass, mtdGetAudioAssetUrls, strMsg);

                assetUrlList = new StringCollection();
                if (assetUrlList == null)
                { throw new NullReferenceException("Unable to Create Asset Collection."); }

                //***************************************************************************************************
                // Invoke Common Logic Method
                //***************************************************************************************************

                strMsg = "Invoke Common Logic Method GetAssetUrls().";
                MpvAssetDataTrace.TraceMsg(mpvAssetDataClass, mtdGetAudioAssetUrls, strMsg);

                // This returns the live audio list, not a copy: adding to or clearing the returned
                // collection changes this object, and a later AddAudioAssetUrl call is visible
                // through it.
                assetUrlList = this.GetAssetUrls(AssetType.Asset_Audio);
            }

            //*******************************************************************************************************
            // Exception Handlers
            //*******************************************************************************************************

            catch (NullReferenceException nullRefEx)
            {
                // Reached only by a failure in this method's own steps; a null stored list comes
                // back from GetAssetUrls as a plain null without an exception.
                strMsg = string.Format(" *** Null Reference Exception : {0}", nullRefEx.Message);
                MpvAssetDataTrace.TraceMsg(mpvAssetDataClass, mtdGetAudioAssetUrls, strMsg);

                // An Exception Occurred. Return Null.

                return (null);
            }
			finally
			{
				strMsg = "E N D  GetAudioAssetUrls().";
				MpvAssetDataTrace.TraceMsg(mpvAssetDataClass, mtdGetAudioAssetUrls, strMsg);
			}

            //*******************************************************************************************************
            return (assetUrlList);
        }

        /// <summary>
        ///     Provides access to all MPV Still Asset URLs.
        /// </summary>
        /// <returns>
        ///     Returns StringCollection Containing all Still Asset URLs.
        ///     If Null, then an error occurred.
        /// </returns>
        public StringCollection GetStillAssetUrls()
        {
            //*******************************************************************************************************
            // General
            //*******************************************************************************************************

            StringCollection assetUrlList = null;                           // Returned List of Asset URLs.

            string strMsg					= null;

            //*******************************************************************************************************
            // Trace Constants
            //*******************************************************************************************************

            const string 	mpvAssetDataClass		= "MpvAssetData";
            const string 	mtdGetStillAssetUrls	= "GetStillAssetUrls()";    // Method Name.
            
            //*******************************************************************************************************

            try
            {
                strMsg = "S T A R T  GetStillAssetUrls().";
                MpvAssetDataTrace.TraceMsg(mpvAssetDataClass, mtdGetStillAssetUrls, strMsg);

                //***************************************************************************************************

                strMsg = "Initialize Collection.";
                MpvAssetDataTrace.TraceMsg(mpvAssetDataClass, mtdGetStillAssetUrls, strMsg);

                assetUrlList = new StringCollection();
                if (assetUrlList == null)
                { throw new NullReferenceException("Unable to Create Asset Collection."); }

                //***************************************************************************************************
                // Invoke Common Logic Method
                //***************************************************************************************************

                strMsg = "Invoke Common Logic Method GetAssetUrls().";
                MpvAssetDataTrace.TraceMsg(mpvAssetDataClass, mtdGetStillAssetUrls, strMsg);

                // As with audio, the stored still list itself is returned, so ClearStillAssets
                // empties what the caller already holds.
                assetUrlList = this.GetAssetUrls(AssetType.Asset_Still);
            }

            //*******************************************************************************************************
            // Exception Handlers
            //*******************************************************************************************************

            catch (NullReferenceException nullRefEx)
            {
                strMsg = string.Format(" *** Null Reference Exception : {0}", nullRefEx.Message);
                MpvAssetDataTrace.TraceMsg(mpvAssetDataClass, mtdGetStillAssetUrls, strMsg);

                // An Exception Occurred. Return Null.

                return (null);
            }
			finally
			{
				strMsg = "E N D  GetStillAssetUrls().";
				MpvAssetDataTrace.TraceMsg(mpvAssetDataClass, mtdGetStillAssetUrls, strMsg);
			}

            //*******************************************************************************************************
            return (assetUrlList);
        }

        /// <summary>
        ///     Provides access to all MPV Video Asset URLs.
        /// </summary>
        /// <returns>
        ///     Returns StringCollection Containing all Video Asset URLs.
        ///     If Null, then an error occurred.
        /// </returns>
        public StringCollection GetVideoAssetUrls()
        {
            //*******************************************************************************************************
            // General
            //*******************************************************************************************************

            StringCollection assetUrlList = null;                           // Returned List of Asset URLs.

            string strMsg					= null;

            //*******************************************************************************************************
            // Trace Constants
            //*******************************************************************************************************

            const string 	mpvAssetDataClass		= "MpvAssetData";
            const string 	mtdGetVideoAssetUrls	= "GetVideoAssetUrls()";    // Method Name.
            
            //*******************************************************************************************************

            try
            {
                strMsg = "S T A R T  GetVideoAssetUrls().";
                MpvAssetDataTrace.TraceMsg(mpvAssetDataClass, mtdGetVideoAssetUrls, strMsg);

                //***************************************************************************************************

                strMsg = "Initialize Collection.";
                MpvAssetDataTrace.TraceMsg(mpvAssetDataClass, mtdGetVideoAssetUrls, strMsg);

                assetUrlList = new StringCollection();
                if (assetUrlList == null)
                { throw new NullReferenceException("Unable to Create Asset Collection."); }

                //***************************************************************************************************
                // Invoke Common Logic Method
                //***************************************************************************************************

                strMsg = "Invoke Common Logic Method GetAssetUrls().";
                MpvAssetDataTrace.TraceMsg(mpvAssetDataClass, mtdGetVideoAssetUrls, strMsg);

                // As with audio, the stored video list itself is returned, so the caller and this
                // object share one collection.
                assetUrlList = this.GetAssetUrls(AssetType.Asset_Video);
            }

            //*******************************************************************************************************
            // Exception Handlers
            //*******************************************************************************************************

            catch (NullReferenceException nullRefEx)
            {
                strMsg = string.Format(" *** Null Reference Exception : {0}", nullRefEx.Message);
                MpvAssetDataTrace.TraceMsg(mpvAssetDataClass, mtdGetVideoAssetUrls, strMsg);

                // An Exception Occurred. Return Null.

                return (null);
            }
			finally
			{
				strMsg = "E N D  GetVideoAssetUrls().";
				MpvAssetDataTrace.TraceMsg(mpvAssetDataClass, mtdGetVideoAssetUrls, strMsg);
			}

            //*******************************************************************************************************
            return (assetUrlList);
        }

        /// <summary>
        ///     Provides access to given MPV Asset URLs.
        /// </summary>
        /// <param name="type">
        ///     Specifies Assets to return.
        /// </param>
        /// <returns>
        ///     Returns StringCollection Containing specified Asset URLs.
        ///     If Null, then an error occurred.
        /// </returns>
        public StringCollection GetAssetUrls(AssetType type)
        {
            //*******************************************************************************************************
            // General
            //*******************************************************************************************************

            StringCollection assetUrlList = null;                           // Returned List of Asset URLs.

            string[] srcAssetArray			= null;

            string strMsg					= null;

            //*******************************************************************************************************
            // Trace Constants
            //*******************************************************************************************************

            const string 	mpvAssetDataClass		= "MpvAssetData";
            const string	mtdGetAssetUrls			= "GetAssetUrls()";         // Method Name.
            
            //*******************************************************************************************************

            try
            {
                strMsg = "S T A R T  GetAssetUrls().";
                MpvAssetDataTrace.TraceMsg(mpvAssetDataClass, mtdGetAssetUrls, strMsg);

                //***************************************************************************************************

                strMsg = "Initialize Collection.";
                MpvAssetDataTrace.TraceMsg(mpvAssetDataClass, mtdGetAssetUrls, strMsg);

                assetUrlList = new StringCollection();
                if (assetUrlList == null)
                { throw new NullReferenceException("Unable to Create Asset Collection."); }

                //***************************************************************************************************

                strMsg = "Determine Asset Type.";
                MpvAssetDataTrace.TraceMsg(mpvAssetDataClass, mtdGetAssetUrls, strMsg);

                // Asset_All returns a newly built collection that callers may change freely, while
                // each single type returns the stored collection itself; code that edits a result
                // must know which case it received.
                switch (type)
                {
                    case AssetType.Asset_All:
                    {
                        strMsg = "Add Audio Assets To Asset List.";
                        MpvAssetDataTrace.TraceMsg(mpvAssetDataClass, mtdGetAssetUrls, strMsg);

                        // Convert Asset List to Array ...

                        srcAssetArray = new string[MpvAudioAssets.Count];
                        // StringCollection.AddRange takes a string array, so each stored list is
                        // first copied into an array sized to its Count. An empty list yields a
                        // zero-length array and adds nothing.
                        MpvAudioAssets.CopyTo(srcAssetArray, 0);

                        // Add Specified Asset Types ...

                        assetUrlList.AddRange(srcAssetArray);

                        //******************************************************************************
                        
                        strMsg = "Add Still Assets To Asset List.";
                        MpvAssetDataTrace.TraceMsg(mpvAssetDataClass, mtdGetAssetUrls, strMsg);

                        // Convert Asset List to Array ...

                        srcAssetArray = new string[MpvStillAssets.Count];
                        // Stills go after all audio entries, so positions in the combined list are
                        // offsets: with 2 audio items the first still sits at index 2.
                        MpvStillAssets.CopyTo(srcAssetArray, 0);

                        // Add Specified Asset Types ...

                        assetUrlList.AddRange(srcAssetArray);

                        //******************************************************************************
                        
                        strMsg = "Add Video Assets To Asset List.";
                        MpvAssetDataTrace.TraceMsg(mpvAssetDataClass, mtdGetAssetUrls, strMsg);

                        // Convert Asset List to Array ...

                        srcAssetArray = new string[MpvVideoAssets.Count];
                        // Videos come last: with 2 audio entries and 1 still entry the first video
                        // sits at index 3.
                        MpvVideoAssets.CopyTo(srcAssetArray, 0);

                        // Add Specified Asset Types ...

                        assetUrlList.AddRange(srcAssetArray);

                        break;
                    }

                    // The single-type cases hand back the field reference. If that field is null
                    // the result is null without any exception, whereas Asset_All would fail on
                    // Count and reach null through the catch below.
                    case AssetType.Asset_Audio:
                    {
                        strMsg = "Assign AssetList.";
                        MpvAssetDataTrace.TraceMsg(mpvAssetDataClass, mtdGetAssetUrls, strMsg);

                        // Add Specified Asset Types ...

                        assetUrlList = MpvAudioAssets;
                        break;
                    }

                    case AssetType.Asset_Still:
                    {
                        strMsg = "Assign AssetList.";
                        MpvAssetDataTrace.TraceMsg(mpvAssetDataClass, mtdGetAssetUrls, strMsg);

                        // Add Specified Asset Types ...
                        
                        assetUrlList = MpvStillAssets;
                        break;
                    }

                    case AssetType.Asset_Video:
                    {
                        strMsg = "Assign AssetList.";
                        MpvAssetDataTrace.TraceMsg(mpvAssetDataClass, mtdGetAssetUrls, strMsg);

                        // Add Specified Asset Types ...

                        assetUrlList = MpvVideoAssets;
                        break;
                    }

                    // Reached only by an AssetType value outside the four named ones, such as an
                    // integer cast to the enum. The ArgumentException is traced below and turned
                    // into null.
                    default:
                    {
                        throw new ArgumentException("Unknown Asset Type.");
                    }
                }
            }

            //*******************************************************************************************************
            // Exception Handlers
            //*******************************************************************************************************

            catch (ArgumentException argumentEx)
            {
                strMsg = string.Format(" *** Argument Exception : {0}", argumentEx.Message);
                MpvAssetDataTrace.TraceMsg(mpvAssetDataClass, mtdGetAssetUrls, strMsg);

                // An Exception Occurred. Return Null.

                return (null);
            }
            catch (NullReferenceException nullRefEx)
            {
                // Covers a stored list being null when Asset_All reads its Count; the caller sees
                // null, the same signal as an unknown type.
                strMsg = string.Format(" *** Null Reference Exception : {0}", nullRefEx.Message);
                MpvAssetDataTrace.TraceMsg(mpvAssetDataClass, mtdGetAssetUrls, strMsg);

                // An Exception Occurred. Return Null.

                return (null);
            }
			finally
			{
				strMsg = "E N D  GetAssetUrls().";
				MpvAssetDataTrace.TraceMsg(mpvAssetDataClass, mtdGetAssetUrls, strMsg);
			}
			
            //*******************************************************************************************************
            return (assetUrlList);
        }

        /// <summary>
        ///     Provides access to all MPV Asset URLs.
        /// </summary>
        /// <param name="extensions">
        ///     Each string in the collection is a different Asset Extension 
        ///     to be filtered on. I.E. "wav", "wma", "jpg", "wmv", "wvx", etc.
        /// </param>
        /// <returns>
        ///     Returns StringCollection Containing all Audio, Still, and
        ///     Video Asset URLs that meet the extension filter. If Null, 
        ///     then an error occurred.
        /// </returns>
        public StringCollection GetAllAssetUrls(StringCollection extensions)
        {
            //*******************************************************************************************************
            // General
            //*******************************************************************************************************

            StringCollection filteredList = null;                           // Resulting Filered List of Asset URLs.

            string strMsg					= null;

            //*******************************************************************************************************
            // Trace Constants
            //*******************************************************************************************************

            const string 	mpvAssetDataClass		= "MpvAssetData";
            const string 	mtdGetAllAssetUrls		= "GetAllAssetUrls()";      // Method Name.
            
            //*******************************************************************************************************

            try
            {
                strMsg = "S T A R T  GetAllAssetUrls().";
                MpvAssetDataTrace.TraceMsg(mpvAssetDataClass, mtdGetAllAssetUrls, strMsg);

                //***************************************************************************************************
                // Invoke Common Logic Method
                //***************************************************************************************************

                strMsg = "Invoke Common Logic Method GetAssetUrls().";
                MpvAssetDataTrace.TraceMsg(mpvAssetDataClass, mtdGetAllAssetUrls, strMsg);

                // Delegates to the two-argument GetAssetUrls. This method has no catch, so it
                // returns whatever that call returns, including null when a stored list or the
                // extension collection is null.
                filteredList = this.GetAssetUrls(AssetType.Asset_All, extensions);
            }
			finally
			{
				strMsg = "E N D  GetAllAssetUrls().";
				MpvAssetDataTrace.TraceMsg(mpvAssetDataClass, mtdGetAllAssetUrls, strMsg);
			}
			
            //*******************************************************************************************************
            return (filteredList);
        }

        /// <summary>
        ///     Provides access to all MPV Audio Asset URLs.
        /// </summary>
        /// <param name="extensions">
        ///     Each string in the collection is a different Asset Extension 
        ///     to be filtered on. I.E. "wav", "wma", "jpg", "wmv", "wvx", etc.
        /// </param>
        /// <returns>
        ///     Returns StringCollection Containing all Audio Asset URLs that
        ///     meet the extension filter. If Null, then an error occurred.
        /// </returns>
        public StringCollection GetAudioAssetUrls(StringCollection extensions)
        {
            //*******************************************************************************************************
            // General
            //*******************************************************************************************************

            StringCollection filteredList = null;                           // Resulting Filered List of Asset URLs.

            string strMsg					= null;

            //*******************************************************************************************************
            // Trace Constants
            //*******************************************************************************************************

            const string 	mpvAssetDataClass		= "MpvAssetData";
            const string 	mtdGetAudioAssetUrls	= "GetAudioAssetUrls()";    // Method Name.
            
            //*******************************************************************************************************

            try
            {
                strMsg = "S T A R T  GetAudioAssetUrls().";
                MpvAssetDataTrace.TraceMsg(mpvAssetDataClass, mtdGetAudioAssetUrls, strMsg);

                //***************************************************************************************************
                // Invoke Common Logic Method
                //***************************************************************************************************

                strMsg = "Invoke Common Logic Method GetAssetUrls().";
                MpvAssetDataTrace.TraceMsg(mpvAssetDataClass, mtdGetAudioAssetUrls, strMsg);

                // The filter builds a new collection, so unlike GetAudioAssetUrls() the result is
                // detached from the stored audio list and can be changed without affecting it.
                filteredList = this.GetAssetUrls(AssetType.Asset_Audio, extensions);
            }
			finally
			{
				strMsg = "E N D  GetAudioAssetUrls().";
				MpvAssetDataTrace.TraceMsg(mpvAssetDataClass, mtdGetAudioAssetUrls, strMsg);
			}
			
            //*******************************************************************************************************
            return (filteredList);
        }

        /// <summary>
        ///     Provides access to all MPV Still Asset URLs.
        /// </summary>
        /// <param name="extensions">
        ///     Each string in the collection is a different Asset Extension 
        ///     to be filtered on. I.E. "jpg", etc.
        /// </param>
        /// <returns>
        ///     Returns StringCollection Containing all Still Asset URLs that
        ///     meet the extension filter. If Null, then an error occurred.
        /// </returns>
        public StringCollection GetStillAssetUrls(StringCollection extensions)
        {
            //*******************************************************************************************************
            // General
            //*******************************************************************************************************

            StringCollection filteredList = null;                           // Resulting Filered List of Asset URLs.

            string strMsg					= null;

            //*******************************************************************************************************
            // Trace Constants
            //*******************************************************************************************************

            const string 	mpvAssetDataClass		= "MpvAssetData";
            const string 	mtdGetStillAssetUrls	= "GetStillAssetUrls()";    // Method Name.
            
            //*******************************************************************************************************

            try
            {
                strMsg = "S T A R T  GetStillAssetUrls().";
                MpvAssetDataTrace.TraceMsg(mpvAssetDataClass, mtdGetStillAssetUrls, strMsg);

                //***************************************************************************************************
                // Invoke Common Logic Method
                //***************************************************************************************************

                strMsg = "Invoke Common Logic Method GetAssetUrls().";
                MpvAssetDataTrace.TraceMsg(mpvAssetDataClass, mtdGetStillAssetUrls, strMsg);

                // Extensions are compared without their dot and ignoring case, so passing "jpg"
                // matches "a.JPG" while ".jpg" matches nothing.
                filteredList = this.GetAssetUrls(AssetType.Asset_Still, extensions);
            }
			finally
			{
				strMsg = "E N D  GetStillAssetUrls().";
				MpvAssetDataTrace.TraceMsg(mpvAssetDataClass, mtdGetStillAssetUrls, strMsg);
			}
			
            //*******************************************************************************************************
            return (filteredList);
        }

        /// <summary>
        ///     Provides access to all MPV Video Asset URLs.
        /// </summary>
        /// <param name="extensions">
        ///     Each string in the collection is a different Asset Extension 
        ///     to be filtered on. I.E. "wmv", "wvx", etc.
        /// </param>
        /// <returns>
        ///     Returns StringCollection Containing all Video Asset URLs that
        ///     meet the extension filter. If Null, then an error occurred.
        /// </returns>
        public StringCollection GetVideoAssetUrls(StringCollection extensions)
        {
            //*******************************************************************************************************
            // General
            //*******************************************************************************************************

            StringCollection filteredList = null;                           // Resulting Filered List of Asset URLs.

            string strMsg					= null;

            //*******************************************************************************************************
            // Trace Constants
            //*******************************************************************************************************

            const string 	mpvAssetDataClass		= "MpvAssetData";
            const string 	mtdGetVideoAssetUrls	= "GetVideoAssetUrls()";    // Method Name.
            
            //*******************************************************************************************************

            try
            {
                strMsg = "S T A R T  GetVideoAssetUrls().";
                MpvAssetDataTrace.TraceMsg(mpvAssetDataClass, mtdGetVideoAssetUrls, strMsg);

                //***************************************************************************************************
                // Invoke Common Logic Method
                //***************************************************************************************************

                strMsg = "Invoke Common Logic Method GetAssetUrls().";
                MpvAssetDataTrace.TraceMsg(mpvAssetDataClass, mtdGetVideoAssetUrls, strMsg);

                // An empty extensions collection yields an empty result, not null; a null
                // extensions collection yields null.
                filteredList = this.GetAssetUrls(AssetType.Asset_Video, extensions);
            }
			finally
			{
				strMsg = "E N D  GetVideoAssetUrls().";
				MpvAssetDataTrace.TraceMsg(mpvAssetDataClass, mtdGetVideoAssetUrls, strMsg);
			}
			
            //*******************************************************************************************************
            return (filteredList);
        }

        /// <summary>
        ///     Provides access to all MPV Asset URLs.
        /// </summary>
        /// <param name="type">
        ///     Specifies Assets to return.
        /// </param>
        /// <param name="extensions">
        ///     Each string in the collection is a different Asset Extension 
        ///     to be filtered on. I.E. "wav", "wma", "jpg", "wmv", "wvx", etc.
        /// </param>
        /// <returns>
        ///     Returns StringCollection Containing all Audio, Still, and
        ///     Video Asset URLs that meet the extension filter and asset parameter. 
        ///     If Null, then an error occurred.
        /// </returns>
        public StringCollection GetAssetUrls(AssetType type, StringCollection extensions)
        {
            //*******************************************************************************************************
            // General
            //*******************************************************************************************************

            StringCollection srcAssetList = null;                           // Assets to Return

            StringCollection filteredList = null;                           // Resulting Filered List of Asset URLs.

            string strMsg					= null;

            //*******************************************************************************************************
            // Trace Constants
            //*******************************************************************************************************

            const string 	mpvAssetDataClass		= "MpvAssetData";
            const string	mtdGetVideoAssets		= "GetVideoAssets()";       // Method Name.
            
            //*******************************************************************************************************

            try
            {
                strMsg = "S T A R T  GetAssetUrls().";
                MpvAssetDataTrace.TraceMsg(mpvAssetDataClass, mtdGetVideoAssets, strMsg);

                //***************************************************************************************************
                // Initialize Collections
                //***************************************************************************************************

                strMsg = "Initialize Collection.";
                MpvAssetDataTrace.TraceMsg(mpvAssetDataClass, mtdGetVideoAssets, strMsg);

                filteredList = new StringCollection();
                if (filteredList == null)
                { throw new NullReferenceException("Unable to Create Asset Collection."); }

                //***************************************************************************************************
                // Invoke Common Logic Method
                //***************************************************************************************************

                strMsg = "Get Asset URL List.";
                MpvAssetDataTrace.TraceMsg(mpvAssetDataClass, mtdGetVideoAssets, strMsg);

                // The unfiltered list is fetched first; for a single type it is the stored
                // collection itself, which the filter only reads, so filtering never changes the
                // stored list.
                srcAssetList = this.GetAssetUrls(type);

                //***************************************************************************************************
                
                strMsg = "Get Assets Matching Extensions.";
                MpvAssetDataTrace.TraceMsg(mpvAssetDataClass, mtdGetVideoAssets, strMsg);

                // GetAssetsMatchingExtensions returns null for a null source or null extensions
                // and otherwise a new list. This method has no catch, so any other exception from
                // the helpers passes to the caller, with the END trace still written.
                filteredList = this.GetAssetsMatchingExtensions(srcAssetList, extensions);
            }
			finally
			{
				strMsg = "E N D  GetAssetUrls().";
				MpvAssetDataTrace.TraceMsg(mpvAssetDataClass, mtdGetVideoAssets, strMsg);
			}
			
            //*******************************************************************************************************
            return (filteredList);
        }

        //*******************************************************************************************************

        /// <summary>
        ///     Reads the given MPV Document and produces an MpvAssetData object.
        /// </summary>
        /// <param name="mpvDocFile">
        ///     The MPV Document Location.
        /// </param>
        /// <returns>
        ///     Returns a reference to the new MpvAssetData object.
        ///     If null, an error occurred.
        /// </returns>
        public static MpvAssetData LoadFromMpv(string mpvDocFile)
        {
            //******************************************************************************************************
            // General
            //******************************************************************************************************

            MpvAssetData mpvData						= null;

            int mpvAssetCount							= 0;        // Count of ALL Assets
            int mpvAssetIdx								= 0;        // Asset List Loop Counter.

            IHPODAIAssetList		mpvAssetList		= null;     // Asset List Object.

            IHPODAIBase				mpvBaseAsset		= null;		// Base Asset Object

            //******************************************************************************************************

            string					strMsg				= null;

            //*******************************************************************************************************
            // Trace Constants
            //*******************************************************************************************************

            const string 	mpvAssetDataClass			= "MpvAssetData";
            const string	mtdLoadFromMpvStatic		= "S T A T I C  LoadFromMpv()";

            //*****************************************************************************************************
            // Main Try Block.
            //*****************************************************************************************************

            try
            {
                strMsg = "S T A R T  LoadFromMpv() ... S T A T I C.";
                MpvAssetDataTrace.TraceMsg(mpvAssetDataClass, mtdLoadFromMpvStatic, strMsg);

                //*************************************************************
                // Check Input.

                strMsg = "Check Input Document File Name.";
                MpvAssetDataTrace.TraceMsg(mpvAssetDataClass, mtdLoadFromMpvStatic, strMsg);

                // Null and empty paths are rejected before any object is built. Both are raised as
                // NullReferenceException so that the single catch below turns them into a null
                // result.
                if (mpvDocFile == null)
                { throw new NullReferenceException("Null MPV Document Location."); }

                if (mpvDocFile.Length < 1)
                { throw new NullReferenceException("Invalid MPV Document Location."); }

                //***************************************************************************************************
                // Construct New Object & Assign File Name

                strMsg = "Construct New MpvAssetData Object.";
                MpvAssetDataTrace.TraceMsg(mpvAssetDataClass, mtdLoadFromMpvStatic, strMsg);

                // A new instance is built on each call. If a later step fails, the partly filled
                // object is discarded, because the catch returns null instead of mpvData.
                mpvData = new MpvAssetData();
                if (mpvData == null)
                { throw new NullReferenceException("Unable to Create MpvAssetData Object."); }

                strMsg = "Assign MPV File Location";
                MpvAssetDataTrace.TraceMsg(mpvAssetDataClass, mtdLoadFromMpvStatic, strMsg);

                // The setter would turn an empty string into null, but that case was already
                // rejected above, so the stored path equals the argument.
                mpvData.MpvDocFile = mpvDocFile;

                //***************************************************************************************************
                // Check Mapper & AlbumInfo Objects

                strMsg = "Ensure Mapper and AlbumInfo Object are NOT Null.";
                MpvAssetDataTrace.TraceMsg(mpvAssetDataClass, mtdLoadFromMpvStatic, strMsg);

                // Only the mapper is checked here; AlbumInfo is checked after the extract call,
                // which receives it as an untyped object and fills it in place.
                if (mpvData.Mapper == null)
                { throw new NullReferenceException("Null MPV Library Mapper Object."); }

                //***************************************************************************************************
                // Populate Album Info
                
                strMsg = "Read MPV File and Populate the HPOD AlbumInfo Object.";
                MpvAssetDataTrace.TraceMsg(mpvAssetDataClass, mtdLoadFromMpvStatic, strMsg);

                // The mapper reads the manifest at MpvDocFile into the album info passed here.
                // Only a NullReferenceException from this call is caught, so other exceptions
                // raised while reading leave LoadFromMpv and reach the caller instead of producing
                // null.
                mpvData.Mapper.extractFromManifest(mpvData.MpvDocFile, (object)mpvData.AlbumInfo);
                if (mpvData.AlbumInfo == null)
                { throw new NullReferenceException("Null MPV Libaray AlbumInfo Object."); }

                //***************************************************************************************************
                // Process Foreground Assets
                //***************************************************************************************************

                //*****************************************************
                // Get Foreground Asset List.

                strMsg = "Get Foreground Asset List.";
                MpvAssetDataTrace.TraceMsg(mpvAssetDataClass, mtdLoadFromMpvStatic, strMsg);

                // Only the foreground asset list is turned into URLs; the rest of the album info
                // stays on the instance and is passed back to the mapper when CreateMpvDocument
                // saves.
                mpvAssetList = mpvData.AlbumInfo.ForegroundAssetList;
                if (mpvAssetList == null)
                { throw new NullReferenceException("Null Foreground Asset List Object."); }

                //*****************************************************
                // Loop Through Each Asset

                strMsg = "Loop Through All Assets in List.";
                MpvAssetDataTrace.TraceMsg(mpvAssetDataClass, mtdLoadFromMpvStatic, strMsg);

                // The count is read once before the loop and used as its inclusive upper bound.
                mpvAssetCount = mpvAssetList.Count;

                // The loop bounds treat the interop list as one-based: for a Count of 3 it reads
                // indexes 1, 2 and 3.
                for (mpvAssetIdx = 1; mpvAssetIdx <= mpvAssetCount; mpvAssetIdx++)
                {
                    // Each item is read through the base interface first, so its type group can
                    // choose which sub-interface to cast to and which list receives its source
                    // file.
                    mpvBaseAsset = (IHPODAIBase)mpvAssetList[mpvAssetIdx];

                    //**************************************
                    // Use Generic Object To Get Asset Info.

                    if (mpvBaseAsset == null)
                    { throw new NullReferenceException("Null Base Object."); }

                    // Three groups are mapped: audio origination to the audio list, audio still to
                    // the still list and video audio to the video list. Each matching item adds
                    // exactly one entry, in manifest order.
                    switch (mpvBaseAsset.GetAssetTypeGroup())
                    {
                        //************************************
                        // Foreground Audio Asset 

                        case tagHPODAssetTypeGroup.taghpodGRPAUDIOORIGINATION:
                        {
                            // Convert Generic Object to SubType

                            IHPODAIAudio pAudioAsset = (IHPODAIAudio)mpvBaseAsset;

                            // Add Sub-Type Asset URL ...

                            mpvData.MpvAudioAssets.Add(pAudioAsset.AudioSourceFile);

                            break;
                        }

                        //************************************
                        // Foreground Still Asset 

                        case tagHPODAssetTypeGroup.taghpodGRPAUDIOSTILL:
                        {
                            // Convert Generic Object to SubType

                            IHPODAIStillAudio pStillAsset = (IHPODAIStillAudio)mpvBaseAsset;

                            // Add Sub-Type Asset URL ...

                            mpvData.MpvStillAssets.Add(pStillAsset.StillSourceFile);

                            break;
                        }

                        //************************************
                        // Foreground Video Asset 

                        case tagHPODAssetTypeGroup.taghpodGRPVIDEOAUDIO:
                        {
                            // Convert Generic Object to SubType

                            IHPODAIVideoAudio pVideoAsset = (IHPODAIVideoAudio)mpvBaseAsset;

                            // Add Sub-Type Asset URL ...

                            mpvData.MpvVideoAssets.Add(pVideoAsset.VisualSourceFile);

                            break;
                        }

                        //************************************
                        // UnHandled 

                        default:
                        {
                            // Items of any other type group are traced and skipped. They are
                            // absent from the URL lists, and therefore from the new foreground
                            // list a later CreateMpvDocument writes.
                            strMsg = "Un-Handled Base Object.";
                            MpvAssetDataTrace.TraceMsg(mpvAssetDataClass, mtdLoadFromMpvStatic, strMsg);

                            break;
                        }
                    }
                }               
            }
            //*******************************************************************************************************
            // Catch Any Null Reference Exceptions.
            //*******************************************************************************************************

            catch (NullReferenceException nullRefEx)
            {
                // Any null along the way, including a null item in the foreground list, makes the
                // whole load return null; entries already added are lost with the discarded
                // object.
                strMsg = string.Format(" *** Null Reference Exception : {0}", nullRefEx.Message);
                MpvAssetDataTrace.TraceMsg(mpvAssetDataClass, mtdLoadFromMpvStatic, strMsg);

                // An Exception Occurred. Return Null.

                return (null);
            }

            //*******************************************************************************************************
            // Clean Up and Exit.
            //*******************************************************************************************************

            finally
            {
                strMsg = "E N D  LoadFromMpv() ... S T A T I C.";
                MpvAssetDataTrace.TraceMsg(mpvAssetDataClass, mtdLoadFromMpvStatic, strMsg);
            }

            //*******************************************************************************************************
            return (mpvData);
        }

        //*******************************************************************************************************

        /// <summary>
        ///     Adds single asset URL to the Audio Asset List.
        ///     Use this method to add a single asset URL.
        /// </summary>
        /// <param name="assetUrl">
        ///     Single Asset URL.
        /// </param>
        public void AddAudioAssetUrl(string assetUrl)
        {
            string strMsg = null;

            //*******************************************************************************************************
            // Trace Constants
            //*******************************************************************************************************

            const string 	mpvAssetDataClass		= "MpvAssetData";
            const string 	mtdAddAudioAssetUrl		= "AddAudioAssetUrl()";     // Method Name.
            
            //*******************************************************************************************************

            try
            {
                strMsg = "S T A R T  AddAudioAssetUrl().";
                MpvAssetDataTrace.TraceMsg(mpvAssetDataClass, mtdAddAudioAssetUrl, strMsg);

                //***************************************************************************************************

                strMsg = "Check Input.";
                MpvAssetDataTrace.TraceMsg(mpvAssetDataClass, mtdAddAudioAssetUrl, strMsg);

                // Only null is rejected; an empty string or a URL already in the list is accepted
                // and stored again.
                if (assetUrl == null)
                { throw new ArgumentNullException("Invalid (Null) Asset URL."); }

                //***************************************************************************************************
                // Invoke Common Logic Method

                strMsg = "Invoke Common Logic Method AddAssetUrl().";
                MpvAssetDataTrace.TraceMsg(mpvAssetDataClass, mtdAddAudioAssetUrl, strMsg);

                // AddAssetUrl repeats the null check and picks the audio list. Its
                // ArgumentException and NullReferenceException cases are not caught here and pass
                // straight to the caller.
                this.AddAssetUrl(AssetType.Asset_Audio, assetUrl);
            }
            
            //*******************************************************************************************************
            // Exception Handlers
            //*******************************************************************************************************

            catch (ArgumentNullException argNullEx)
            {
                // When the audio list itself is null, AddAssetUrl traces its ArgumentNullException
                // and rethrows it, and it is traced again here before reaching the caller.
                strMsg = string.Format(" *** Argument Null Exception : {0}", argNullEx.Message);
                MpvAssetDataTrace.TraceMsg(mpvAssetDataClass, mtdAddAudioAssetUrl, strMsg);

                // An Exception Occurred. Rethrow.

                throw argNullEx;
            }
			finally
			{
				strMsg = "E N D  AddAudioAssetUrl().";
				MpvAssetDataTrace.TraceMsg(mpvAssetDataClass, mtdAddAudioAssetUrl, strMsg);
			}
			
            //*******************************************************************************************************
        }

        /// <summary>
        ///     Adds single asset URL to the Still Asset List.
        ///     Use this method to add a single asset URL.
        /// </summary>
        /// <param name="assetUrl">
        ///     Single Asset URL.
        /// </param>
        public void AddStillAssetUrl(string assetUrl)
        {
            string strMsg = null;

            //*******************************************************************************************************
            // Trace Constants
            //*******************************************************************************************************

            const string 	mpvAssetDataClass		= "MpvAssetData";
            const string 	mtdAddStillAssetUrl		= "AddStillAssetUrl()";     // Method Name.
            
            //*******************************************************************************************************

            try
            {
                strMsg = "S T A R T  AddStillAssetUrl().";
                MpvAssetDataTrace.TraceMsg(mpvAssetDataClass, mtdAddStillAssetUrl, strMsg);

                //***************************************************************************************************

                strMsg = "Check Input.";
                MpvAssetDataTrace.TraceMsg(mpvAssetDataClass, mtdAddStillAssetUrl, strMsg);

                if (assetUrl == null)
                { throw new ArgumentNullException("Invalid (Null) Asset URL."); }

                //***************************************************************************************************
                // Invoke Common Logic Method

                strMsg = "Invoke Common Logic Method AddAssetUrl().";
                MpvAssetDataTrace.TraceMsg(mpvAssetDataClass, mtdAddStillAssetUrl, strMsg);

                // This follows the same path as the audio overload with the still list as target;
                // a null URL never reaches AddAssetUrl because the check above throws first.
                this.AddAssetUrl(AssetType.Asset_Still, assetUrl);
            }

            //*******************************************************************************************************
            // Exception Handlers
            //*******************************************************************************************************

            catch (ArgumentNullException argNullEx)
            {
                strMsg = string.Format(" *** Argument Null Exception : {0}", argNullEx.Message);
                MpvAssetDataTrace.TraceMsg(mpvAssetDataClass, mtdAddStillAssetUrl, strMsg);

                // An Exception Occurred. Rethrow.

                throw argNullEx;
            }
			finally
			{
				strMsg = "E N D  AddStillAssetUrl().";
				MpvAssetDataTrace.TraceMsg(mpvAssetDataClass, mtdAddStillAssetUrl, strMsg);
			}
			
            //*******************************************************************************************************
        }

        /// <summary>
        ///     Adds single asset URL to the Video Asset List.
        ///     Use this method to add a single asset URL.
        /// </summary>
        /// <param name="assetUrl">
        ///     Single Asset URL.
        /// </param>
        public void AddVideoAssetUrl(string assetUrl)
        {
            string strMsg = null;

            //*******************************************************************************************************
            // Trace Constants
            //*******************************************************************************************************

            const string 	mpvAssetDataClass		= "MpvAssetData";
            const string 	mtdAddVideoAssetUrl		= "AddVideoAssetUrl()";     // Method Name.
            
            //*******************************************************************************************************

            try
            {
                strMsg = "S T A R T  AddVideoAssetUrl().";
                MpvAssetDataTrace.TraceMsg(mpvAssetDataClass, mtdAddVideoAssetUrl, strMsg);

                //***************************************************************************************************

                strMsg = "Check Input.";
                MpvAssetDataTrace.TraceMsg(mpvAssetDataClass, mtdAddVideoAssetUrl, strMsg);

                if (assetUrl == null)
                { throw new ArgumentNullException("Invalid (Null) Asset URL."); }

                //***************************************************************************************************
                // Invoke Common Logic Method

                strMsg = "Invoke Common Logic Method AddAssetUrl().";
                MpvAssetDataTrace.TraceMsg(mpvAssetDataClass, mtdAddVideoAssetUrl, strMsg);

                // The URL is appended to the end of the video list, so CreateMpvDocument writes it
                // after every stored audio and still URL.
                this.AddAssetUrl(AssetType.Asset_Video, assetUrl);
            }

            //*******************************************************************************************************
            // Exception Handlers
            //*******************************************************************************************************

            catch (ArgumentNullException argNullEx)
            {
                strMsg = string.Format(" *** Argument Null Exception : {0}", argNullEx.Message);
                MpvAssetDataTrace.TraceMsg(mpvAssetDataClass, mtdAddVideoAssetUrl, strMsg);

                // An Exception Occurred. Rethrow.

                throw argNullEx;
            }
			finally
			{
				strMsg = "E N D  AddVideoAssetUrl().";
				MpvAssetDataTrace.TraceMsg(mpvAssetDataClass, mtdAddVideoAssetUrl, strMsg);
			}
			
            //*******************************************************************************************************
        }

        /// <summary>
        ///     Adds single asset URL to Given Asset List.
        ///     Use this method to add a single asset URL.
        /// </summary>
        /// <param name="type">
        ///     AssetType Specification. Cannot Specify Asset_All for
        ///     This Method.
        /// </param>
        /// <param name="assetUrl">
        ///     Single Asset URL.
        /// </param>
        public void AddAssetUrl(AssetType type, string assetUrl)
        {
            string strMsg = null;

            //*******************************************************************************************************
            // Trace Constants
            //*******************************************************************************************************

            const string 	mpvAssetDataClass		= "MpvAssetData";
            const string 	mtdAddAssetUrl			= "AddAssetUrl()";      // Method Name.
            
            //*******************************************************************************************************

            try
            {
                strMsg = "S T A R T  AddAssetUrl().";
                MpvAssetDataTrace.TraceMsg(mpvAssetDataClass, mtdAddAssetUrl, strMsg);

                //***************************************************************************************************

                strMsg = "Check Input.";
                MpvAssetDataTrace.TraceMsg(mpvAssetDataClass, mtdAddAssetUrl, strMsg);

                if (assetUrl == null)
                { throw new ArgumentNullException("Invalid (Null) Asset URL."); }

                //***************************************************************************************************

                strMsg = "Determine Asset Type.";
                MpvAssetDataTrace.TraceMsg(mpvAssetDataClass, mtdAddAssetUrl, strMsg);

                switch (type)
                {
                    // A single URL goes into exactly one list, so Asset_All is refused with an
                    // ArgumentException that the second catch below traces and rethrows.
                    case AssetType.Asset_All:
                    {
                        throw new ArgumentException("Cannot Specify ALL Types. Must Specify Specific Type.");
                    }

                    case AssetType.Asset_Audio:
                    {
                        strMsg = "Check If Audio Collection Is Null.";
                        MpvAssetDataTrace.TraceMsg(mpvAssetDataClass, mtdAddAssetUrl, strMsg);

                        // A null list is reported as ArgumentNullException rather than
                        // NullReferenceException, so it is handled by the first catch below.
                        if (MpvAudioAssets == null)
                        { throw new ArgumentNullException("Audio Asset Collection is Null."); }

                        strMsg = "Add Audio Asset To List.";
                        MpvAssetDataTrace.TraceMsg(mpvAssetDataClass, mtdAddAssetUrl, strMsg);

                        MpvAudioAssets.Add(assetUrl);
                        break;
                    }

                    case AssetType.Asset_Still:
                    {
                        strMsg = "Check If Still Collection Is Null.";
                        MpvAssetDataTrace.TraceMsg(mpvAssetDataClass, mtdAddAssetUrl, strMsg);

                        if (MpvStillAssets == null)
                        { throw new ArgumentNullException("Still Asset Collection is Null."); }

                        strMsg = "Add Still Asset To List.";
                        MpvAssetDataTrace.TraceMsg(mpvAssetDataClass, mtdAddAssetUrl, strMsg);

                        MpvStillAssets.Add(assetUrl);
                        break;
                    }

                    case AssetType.Asset_Video:
                    {
                        strMsg = "Check If Video Collection Is Null.";
                        MpvAssetDataTrace.TraceMsg(mpvAssetDataClass, mtdAddAssetUrl, strMsg);

                        if (MpvVideoAssets == null)
                        { throw new ArgumentNullException("Video Asset Collection is Null."); }

                        strMsg = "Add Video Asset To List.";
                        MpvAssetDataTrace.TraceMsg(mpvAssetDataClass, mtdAddAssetUrl, strMsg);

                        MpvVideoAssets.Add(assetUrl);
                        break;
                    }

                    default:
                    {
                        // Reached only by a value outside the four named AssetType members; the
                        // same ArgumentException path as Asset_All follows.
                        throw new ArgumentException("Unknown Asset Type.");
                    }
                }
            }

            //*******************************************************************************************************
            // Exception Handlers
            //*******************************************************************************************************

            catch (ArgumentNullException argNullEx)
            {
                // ArgumentNullException derives from ArgumentException, so its catch has to stay
                // before the ArgumentException catch; the compiler rejects the opposite order.
                strMsg = string.Format(" *** Argument Null Exception : {0}", argNullEx.Message);
                MpvAssetDataTrace.TraceMsg(mpvAssetDataClass, mtdAddAssetUrl, strMsg);

                // An Exception Occurred. Rethrow.

                throw argNullEx;
            }
            catch (ArgumentException argEx)
            {
                strMsg = string.Format(" *** Argument Exception : {0}", argEx.Message);
                MpvAssetDataTrace.TraceMsg(mpvAssetDataClass, mtdAddAssetUrl, strMsg);

                // An Exception Occurred. Rethrow.

                throw argEx;
            }
            catch (NullReferenceException nullRefEx)
            {
                // Traces a NullReferenceException raised inside this method before passing it on,
                // so all three failure kinds leave with a trace entry.
                strMsg = string.Format(" *** Null Reference Exception : {0}", nullRefEx.Message);
                MpvAssetDataTrace.TraceMsg(mpvAssetDataClass, mtdAddAssetUrl, strMsg);

                // An Exception Occurred. Rethrow.

                throw nullRefEx;
            }
			finally
			{
				strMsg = "E N D  AddAssetUrl().";
				MpvAssetDataTrace.TraceMsg(mpvAssetDataClass, mtdAddAssetUrl, strMsg);
			}
			
            //*******************************************************************************************************
        }

        /// <summary>
        ///     Adds multiple asset URLs to the Audio Asset List.
        ///     Use this method to add a single asset array.
        /// </summary>
        /// <param name="assetUrls">
        ///     Array of Asset URLs.
        /// </param>
        public void AddAudioAssetUrl(string[] assetUrls)
        {
            string strMsg = null;

            //*******************************************************************************************************
            // Trace Constants
            //*******************************************************************************************************

            const string 	mpvAssetDataClass		= "MpvAssetData";
            const string 	mtdAddAudioAssetUrl		= "AddAudioAssetUrl()";     // Method Name.
            
            //*******************************************************************************************************

            try
            {
                strMsg = "S T A R T  AddAudioAssetUrl().";
                MpvAssetDataTrace.TraceMsg(mpvAssetDataClass, mtdAddAudioAssetUrl, strMsg);

                //***************************************************************************************************

                strMsg = "Check Input.";
                MpvAssetDataTrace.TraceMsg(mpvAssetDataClass, mtdAddAudioAssetUrl, strMsg);

                if (assetUrls == null)
                { throw new ArgumentNullException("Invalid (Null) Asset URL."); }

                // A null array and a zero-length array are refused with different exception types.
                // The elements themselves are not checked, so an array holding nulls is accepted.
                if (assetUrls.Length < 1)
                { throw new ArgumentException("Empty Asset URL List Specified."); }

                //***************************************************************************************************
                // Invoke Common Logic Method

                strMsg = "Invoke Common Logic Method AddAssetUrl().";
                MpvAssetDataTrace.TraceMsg(mpvAssetDataClass, mtdAddAudioAssetUrl, strMsg);

                // The array overload of AddAssetUrl is chosen by the argument type. It checks null
                // and length again before appending all elements in array order.
                this.AddAssetUrl(AssetType.Asset_Audio, assetUrls);
            }

            //*******************************************************************************************************
            // Exception Handlers
            //*******************************************************************************************************

            catch (ArgumentNullException argNullEx)
            {
                strMsg = string.Format(" *** Argument Null Exception : {0}", argNullEx.Message);
                MpvAssetDataTrace.TraceMsg(mpvAssetDataClass, mtdAddAudioAssetUrl, strMsg);

                // An Exception Occurred. Rethrow.

                throw argNullEx;
            }
            catch (ArgumentException argEx)
            {
                // An ArgumentException from the empty-array check or from AddAssetUrl is traced
                // here and rethrown; because the ArgumentNullException catch comes first, that
                // type is handled only there.
                strMsg = string.Format(" *** Argument Exception : {0}", argEx.Message);
                MpvAssetDataTrace.TraceMsg(mpvAssetDataClass, mtdAddAudioAssetUrl, strMsg);

                // An Exception Occurred. Rethrow.

                throw argEx;
            }
			finally
			{
				strMsg = "E N D  AddAudioAssetUrl().";
				MpvAssetDataTrace.TraceMsg(mpvAssetDataClass, mtdAddAudioAssetUrl, strMsg);
			}
			
            //*******************************************************************************************************
        }

        /// <summary>
        ///     Adds multiple asset URLs to the Still Asset List.
        ///     Use this method to add a single asset array.
        /// </summary>
        /// <param name="assetUrls">
        ///     Array of Asset URLs.
        /// </param>
        public void AddStillAssetUrl(string[] assetUrls)
        {
            string strMsg = null;

            //*******************************************************************************************************
            // Trace Constants
            //*******************************************************************************************************

            const string 	mpvAssetDataClass		= "MpvAssetData";
            const string 	mtdAddStillAssetUrl		= "AddStillAssetUrl()";     // Method Name.
            
            //*******************************************************************************************************

            try
            {
                strMsg = "S T A R T  AddStillAssetUrl().";
                MpvAssetDataTrace.TraceMsg(mpvAssetDataClass, mtdAddStillAssetUrl, strMsg);

                //***************************************************************************************************

                strMsg = "Check Input.";
                MpvAssetDataTrace.TraceMsg(mpvAssetDataClass, mtdAddStillAssetUrl, strMsg);

                if (assetUrls == null)
                { throw new ArgumentNullException("Invalid (Null) Asset URL."); }

                if (assetUrls.Length < 1)
                { throw new ArgumentException("Empty Asset URL List Specified."); }

                //***************************************************************************************************
                // Invoke Common Logic Method

                strMsg = "Invoke Common Logic Method AddAssetUrl().";
                MpvAssetDataTrace.TraceMsg(mpvAssetDataClass, mtdAddStillAssetUrl, strMsg);

                // Every element is appended after the existing still entries: for a stored list of
                // 2 and an array of 3, the new URLs land at indexes 2, 3 and 4.
                this.AddAssetUrl(AssetType.Asset_Still, assetUrls);
            }

            //*******************************************************************************************************
            // Exception Handlers
            //*******************************************************************************************************

            catch (ArgumentNullException argNullEx)
            {
                strMsg = string.Format(" *** Argument Null Exception : {0}", argNullEx.Message);
                MpvAssetDataTrace.TraceMsg(mpvAssetDataClass, mtdAddStillAssetUrl, strMsg);

                // An Exception Occurred. Rethrow.

                throw argNullEx;
            }
            catch (ArgumentException argEx)
            {
                strMsg = string.Format(" *** Argument Exception : {0}", argEx.Message);
                MpvAssetDataTrace.TraceMsg(mpvAssetDataClass, mtdAddStillAssetUrl, strMsg);

                // An Exception Occurred. Rethrow.

                throw argEx;
            }
			finally
			{
				strMsg = "E N D  AddStillAssetUrl().";
				MpvAssetDataTrace.TraceMsg(mpvAssetDataClass, mtdAddStillAssetUrl, strMsg);
			}
			
            //*******************************************************************************************************
        }

        /// <summary>
        ///     Adds multiple asset URLs to the Video Asset List.
        ///     Use this method to add a single asset array.
        /// </summary>
        /// <param name="assetUrls">
        ///     Array of Asset URLs.
        /// </param>
        public void AddVideoAssetUrl(string[] assetUrls)
        {
            string strMsg = null;

            //*******************************************************************************************************
            // Trace Constants
            //*******************************************************************************************************

            const string 	mpvAssetDataClass		= "MpvAssetData";
            const string 	mtdAddVideoAssetUrl		= "AddVideoAssetUrl()";     // Method Name.
            
            //*******************************************************************************************************

            try
            {
                strMsg = "S T A R T  AddVideoAssetUrl().";
                MpvAssetDataTrace.TraceMsg(mpvAssetDataClass, mtdAddVideoAssetUrl, strMsg);

                //***************************************************************************************************

                strMsg = "Check Input.";
                MpvAssetDataTrace.TraceMsg(mpvAssetDataClass, mtdAddVideoAssetUrl, strMsg);

                if (assetUrls == null)
                { throw new ArgumentNullException("Invalid (Null) Asset URL."); }

                if (assetUrls.Length < 1)
                { throw new ArgumentException("Empty Asset URL List Specified."); }

                //***************************************************************************************************
                // Invoke Common Logic Method

                strMsg = "Invoke Common Logic Method AddAssetUrl().";
                MpvAssetDataTrace.TraceMsg(mpvAssetDataClass, mtdAddVideoAssetUrl, strMsg);

                // This mirrors the audio and still array overloads, with the video list as target.
                this.AddAssetUrl(AssetType.Asset_Video, assetUrls);
            }

            //*******************************************************************************************************
            // Exception Handlers
            //*******************************************************************************************************

            catch (ArgumentNullException argNullEx)
            {
                strMsg = string.Format(" *** Argument Null Exception : {0}", argNullEx.Message);
                MpvAssetDataTrace.TraceMsg(mpvAssetDataClass, mtdAddVideoAssetUrl, strMsg);

                // An Exception Occurred. Rethrow.

                throw argNullEx;
            }
            catch (ArgumentException argEx)
            {
                strMsg = string.Format(" *** Argument Exception : {0}", argEx.Message);
                MpvAssetDataTrace.TraceMsg(mpvAssetDataClass, mtdAddVideoAssetUrl, strMsg);

                // An Exception Occurred. Rethrow.

                throw argEx;
            }
			finally
			{
				strMsg = "E N D  AddVideoAssetUrl().";
				MpvAssetDataTrace.TraceMsg(mpvAssetDataClass, mtdAddVideoAssetUrl, strMsg);
			}
			
            //*******************************************************************************************************
        }

        /// <summary>
        ///     Adds multiple asset URLs to Given Asset List.
        ///     Use this method to add a single asset array.
        /// </summary>
        /// <param name="type">
        ///     AssetType Specification. Cannot Specify Asset_All for
        ///     This Method.
        /// </param>
        /// <param name="assetUrls">
        ///     Array of Asset URLs.
        /// </param>
        public void AddAssetUrl(AssetType type, string[] assetUrls)
        {
            string strMsg = null;

            //*******************************************************************************************************
            // Trace Constants
            //*******************************************************************************************************

            const string 	mpvAssetDataClass		= "MpvAssetData";
            const string 	mtdAddAssetUrl			= "AddAssetUrl()";      // Method Name.
            
            //*******************************************************************************************************

            try
            {
                strMsg = "S T A R T  AddAssetUrl().";
                MpvAssetDataTrace.TraceMsg(mpvAssetDataClass, mtdAddAssetUrl, strMsg);

                //***************************************************************************************************

                strMsg = "Check Input.";
                MpvAssetDataTrace.TraceMsg(mpvAssetDataClass, mtdAddAssetUrl, strMsg);

                if (assetUrls == null)
                { throw new ArgumentNullException("Invalid (Null) Asset URL."); }

                // Rejecting a zero-length array means callers get an ArgumentException instead of
                // a call that adds nothing.
                if (assetUrls.Length < 1)
                { throw new ArgumentException("Empty Asset URL List Specified."); }

                //***************************************************************************************************

                strMsg = "Determine Asset Type.";
                MpvAssetDataTrace.TraceMsg(mpvAssetDataClass, mtdAddAssetUrl, strMsg);

                switch (type)
                {
                    case AssetType.Asset_All:
                    {
                        throw new ArgumentException("Cannot Specify ALL Types. Must Specify Specific Type.");
                    }

                    case AssetType.Asset_Audio:
                    {
                        strMsg = "Check If Audio Collection Is Null.";
                        MpvAssetDataTrace.TraceMsg(mpvAssetDataClass, mtdAddAssetUrl, strMsg);

                        if (MpvAudioAssets == null)
                        { throw new ArgumentNullException("Audio Asset Collection is Null."); }

                        strMsg = "Add Audio Asset Array To List.";
                        MpvAssetDataTrace.TraceMsg(mpvAssetDataClass, mtdAddAssetUrl, strMsg);

                        // AddRange appends the array's elements, so later reassignments in the
                        // caller's array do not affect the stored URLs. Null elements are stored
                        // as null, unlike with the single-URL overload.
                        MpvAudioAssets.AddRange(assetUrls);
                        break;
                    }

                    case AssetType.Asset_Still:
                    {
                        strMsg = "Check If Still Collection Is Null.";
                        MpvAssetDataTrace.TraceMsg(mpvAssetDataClass, mtdAddAssetUrl, strMsg);

                        if (MpvStillAssets == null)
                        { throw new ArgumentNullException("Still Asset Collection is Null."); }

                        strMsg = "Add Still Asset Array To List.";
                        MpvAssetDataTrace.TraceMsg(mpvAssetDataClass, mtdAddAssetUrl, strMsg);

                        MpvStillAssets.AddRange(assetUrls);
                        break;
                    }

                    case AssetType.Asset_Video:
                    {
                        strMsg = "Check If Video Collection Is Null.";
                        MpvAssetDataTrace.TraceMsg(mpvAssetDataClass, mtdAddAssetUrl, strMsg);

                        if (MpvVideoAssets == null)
                        { throw new ArgumentNullException("Video Asset Collection is Null."); }

                        strMsg = "Add Video Asset Array To List.";
                        MpvAssetDataTrace.TraceMsg(mpvAssetDataClass, mtdAddAssetUrl, strMsg);

                        MpvVideoAssets.AddRange(assetUrls);
                        break;
                    }

                    default:
                    {
                        throw new ArgumentException("Unknown Asset Type.");
                    }
                }
            }

            //*******************************************************************************************************
            // Exception Handlers
            //*******************************************************************************************************

            catch (ArgumentNullException argNullEx)
            {
                strMsg = string.Format(" *** Argument Null Exception : {0}", argNullEx.Message);
                MpvAssetDataTrace.TraceMsg(mpvAssetDataClass, mtdAddAssetUrl, strMsg);

                // An Exception Occurred. Rethrow.

                throw argNullEx;
            }
            catch (ArgumentException argEx)
            {
                strMsg = string.Format(" *** Argument Exception : {0}", argEx.Message);
                MpvAssetDataTrace.TraceMsg(mpvAssetDataClass, mtdAddAssetUrl, strMsg);

                // An Exception Occurred. Rethrow.

                throw argEx;
            }
            catch (NullReferenceException nullRefEx)
            {
                // Traced and rethrown, so a null reference in this method reaches the caller as in
                // the single-URL overload.
                strMsg = string.Format(" *** Null Reference Exception : {0}", nullRefEx.Message);
                MpvAssetDataTrace.TraceMsg(mpvAssetDataClass, mtdAddAssetUrl, strMsg);

                // An Exception Occurred. Rethrow.

                throw nullRefEx;
            }
			finally
			{
				strMsg = "E N D  AddAssetUrl().";
				MpvAssetDataTrace.TraceMsg(mpvAssetDataClass, mtdAddAssetUrl, strMsg);
			}
			
            //*******************************************************************************************************
        }

        /// <summary>
        ///     Clears all MPV Asset URLs.
        /// </summary>
        public void ClearAllAssets()
        {
            string strMsg = null;

            //*******************************************************************************************************
            // Trace Constants
            //*******************************************************************************************************

            const string 	mpvAssetDataClass		= "MpvAssetData";
            const string 	mtdClearAllAssets		= "ClearAllAssets()";       // Method Name.
            
            //*******************************************************************************************************

            try
            {
                strMsg = "S T A R T  ClearAllAssets().";
                MpvAssetDataTrace.TraceMsg(mpvAssetDataClass, mtdClearAllAssets, strMsg);

                //***************************************************************************************************
                // Invoke Common Logic Method

                strMsg = "Invoke Common ClearAssets() Logic.";
                MpvAssetDataTrace.TraceMsg(mpvAssetDataClass, mtdClearAllAssets, strMsg);

                // Clears the audio, still and video lists in that order through ClearAssets. There
                // is no catch here, so an exception from ClearAssets reaches the caller after the
                // END trace.
                this.ClearAssets(AssetType.Asset_All);
            }
			finally
			{
				strMsg = "E N D  ClearAllAssets().";
				MpvAssetDataTrace.TraceMsg(mpvAssetDataClass, mtdClearAllAssets, strMsg);
			}
        }

        /// <summary>
        ///     Clears specified MPV Asset URLs.
        /// </summary>
        public void ClearAudioAssets()
        {
            string strMsg = null;

            //*******************************************************************************************************
            // Trace Constants
            //*******************************************************************************************************

            const string 	mpvAssetDataClass		= "MpvAssetData";
            const string 	mtdClearAudioAssets		= "ClearAudioAssets()";     // Method Name.
            
            //*******************************************************************************************************

            try
            {
                strMsg = "S T A R T  ClearAudioAssets().";
                MpvAssetDataTrace.TraceMsg(mpvAssetDataClass, mtdClearAudioAssets, strMsg);

                //***************************************************************************************************
                // Invoke Common Logic Method

                strMsg = "Invoke Common ClearAssets() Logic.";
                MpvAssetDataTrace.TraceMsg(mpvAssetDataClass, mtdClearAudioAssets, strMsg);

                // Only the audio list is emptied, and the collection object stays the same, so a
                // reference returned earlier by GetAudioAssetUrls() now sees an empty list.
                this.ClearAssets(AssetType.Asset_Audio);
            }
			finally
			{
				strMsg = "E N D  ClearAudioAssets().";
				MpvAssetDataTrace.TraceMsg(mpvAssetDataClass, mtdClearAudioAssets, strMsg);
			}
        }

        /// <summary>
        ///     Clears specified MPV Asset URLs.
        /// </summary>
        public void ClearStillAssets()
        {
            string strMsg = null;

            //*******************************************************************************************************
            // Trace Constants
            //*******************************************************************************************************

            const string 	mpvAssetDataClass		= "MpvAssetData";
            const string 	mtdClearStillAssets		= "ClearStillAssets()";     // Method Name.
            
            //*******************************************************************************************************

            try
            {
                strMsg = "S T A R T  ClearStillAssets().";
                MpvAssetDataTrace.TraceMsg(mpvAssetDataClass, mtdClearStillAssets, strMsg);

                //***************************************************************************************************
                // Invoke Common Logic Method

                strMsg = "Invoke Common ClearAssets() Logic.";
                MpvAssetDataTrace.TraceMsg(mpvAssetDataClass, mtdClearStillAssets, strMsg);

                // Only the still list is emptied; audio and video entries stay in place.
                this.ClearAssets(AssetType.Asset_Still);
            }
			finally
			{
				strMsg = "E N D  ClearStillAssets().";
				MpvAssetDataTrace.TraceMsg(mpvAssetDataClass, mtdClearStillAssets, strMsg);
			}
        }

        /// <summary>
        ///     Clears specified MPV Asset URLs.
        /// </summary>
        public void ClearVideoAssets()
        {
            string strMsg = null;

            //*******************************************************************************************************
            // Trace Constants
            //*******************************************************************************************************

            const string 	mpvAssetDataClass		= "MpvAssetData";
            const string 	mtdClearVideoAssets		= "ClearVideoAssets()";     // Method Name.
            
            //*******************************************************************************************************

            try
            {
                strMsg = "S T A R T  ClearVideoAssets().";
                MpvAssetDataTrace.TraceMsg(mpvAssetDataClass, mtdClearVideoAssets, strMsg);

                //***************************************************************************************************
                // Invoke Common Logic Method

                strMsg = "Invoke Common ClearAssets() Logic.";
                MpvAssetDataTrace.TraceMsg(mpvAssetDataClass, mtdClearVideoAssets, strMsg);

                // Only the video list is emptied; audio and still entries stay in place.
                this.ClearAssets(AssetType.Asset_Video);
            }
			finally
			{
				strMsg = "E N D  ClearVideoAssets().";
				MpvAssetDataTrace.TraceMsg(mpvAssetDataClass, mtdClearVideoAssets, strMsg);
			}
        }

        /// <summary>
        ///     Clears specified MPV Asset URLs.
        /// </summary>
        /// <param name="type">
        ///     Specifies type of Asset To Clear.
        /// </param>
        public void ClearAssets(AssetType type)
        {
            string strMsg = null;

            //*******************************************************************************************************
            // Trace Constants
            //*******************************************************************************************************

            const string 	mpvAssetDataClass		= "MpvAssetData";
            const string 	mtdClearAssets			= "ClearAssets()";      // Method Name.
            
            //*******************************************************************************************************

            try
            {
                strMsg = "S T A R T  ClearAssets().";
                MpvAssetDataTrace.TraceMsg(mpvAssetDataClass, mtdClearAssets, strMsg);

                //***************************************************************************************************
                
                strMsg = "Determine Asset Type.";
                MpvAssetDataTrace.TraceMsg(mpvAssetDataClass, mtdClearAssets, strMsg);

                // Clearing empties each collection in place rather than replacing it. The album
                // info and the mapper are left untouched, so a later CreateMpvDocument writes the
                // cleared lists onto the album info as it was.
                switch (type)
                {
                    case AssetType.Asset_All:
                    {
                        //*******************************
                        // Clear All Asset Collections 

                        MpvAudioAssets.Clear();
                        // If the audio list is null, the NullReferenceException raised on it is
                        // not caught in this method, and the still and video lists are left as
                        // they were.
                        MpvStillAssets.Clear();
                        MpvVideoAssets.Clear();

                        break;
                    }

                    case AssetType.Asset_Audio:
                    {
                        MpvAudioAssets.Clear();
                        break;
                    }

                    case AssetType.Asset_Still:
                    {
                        MpvStillAssets.Clear();
                        break;
                    }

                    case AssetType.Asset_Video:
                    {
                        MpvVideoAssets.Clear();
                        break;
                    }

                    default:
                    {
                        // An AssetType value outside the four named ones ends here. It is traced
                        // and rethrown below, not turned into a return value.
                        throw new ArgumentException("Unknown Asset Type.");
                    }
                }
            }

            //*******************************************************************************************************
            // Exception Handlers
            //*******************************************************************************************************

            catch (ArgumentException argEx)
            {
                strMsg = string.Format(" *** Argument Exception : {0}", argEx.Message);
                MpvAssetDataTrace.TraceMsg(mpvAssetDataClass, mtdClearAssets, strMsg);

                // An Exception Occurred. Rethrow.

                throw argEx;
            }
			finally
			{
				strMsg = "E N D  ClearAssets().";
				MpvAssetDataTrace.TraceMsg(mpvAssetDataClass, mtdClearAssets, strMsg);
			}

            //*******************************************************************************************************
        }

        //*******************************************************************************************************

        /// <summary>
        ///     Creates an MPV document from the existing URL lists.
        /// </summary>
        /// <param name="mpvDocLoc">
        ///     Location of MPV Document to Create/Write
        /// </param>
        /// <returns>
        ///     Returns boolean True if OK.  If False, then an error occurred.
        /// </returns>
        public bool CreateMpvDocument(string mpvDocLoc)
        {
            //***************************************************
            // General

            IHPODAIAssetList		mpvAssetList    = null;     // Generic Asset List Interface.            

            string          strMsg          = null;
            
            //***************************************************
            // Trace Constants

            const string    mpvAssetDataClass = "MpvAssetData";
            const string    mtdCreateMpvDoc = "CreateMpvDocument()"; // Method Name.

            try
            {
                strMsg = "S T A R T  CreateMpvDocument().";
                MpvAssetDataTrace.TraceMsg(mpvAssetDataClass, mtdCreateMpvDoc, strMsg);

                //*************************************************
                
                strMsg = "Check Input.";
                MpvAssetDataTrace.TraceMsg(mpvAssetDataClass, mtdCreateMpvDoc, strMsg);

                // Null and empty target paths are refused before any interop object is built. Both
                // end as a false return through the catches below.
                if (mpvDocLoc == null)
                { throw new ArgumentNullException("MPV Document Location is null."); }

                if (mpvDocLoc.Length < 1)
                { throw new ArgumentException("Empty MPV Document Location."); }

                //*************************************************
                // Create HPODM Asset List.
                
                strMsg = "Create HPOD MPV Asset List.";
                MpvAssetDataTrace.TraceMsg(mpvAssetDataClass, mtdCreateMpvDoc, strMsg);

                // A new Foreground Asset List: the album's own list still holds what LoadFromMpv read,
                // and the URL lists below already hold those assets as edited.

                mpvAssetList = new HPODAIAssetListClass();

                if (mpvAssetList == null)
                { throw new ArgumentNullException("HPOD MPV Asset List is null."); }

                //*******************************
                // Add Audio Assets To HPODM 

                strMsg = "Add Audio Assets To HPOD MPV Asset List.";
                MpvAssetDataTrace.TraceMsg(mpvAssetDataClass, mtdCreateMpvDoc, strMsg);

                // Audio, still and video items are added in that order, so the written foreground
                // list keeps this ordering.
                this.AddAssetToHPODAssetList(AssetType.Asset_Audio, this.MpvAudioAssets, ref mpvAssetList);
            
                //*******************************
                // Add Still Assets To HPODM 

                strMsg = "Add Still Assets To HPOD MPV Asset List.";
                MpvAssetDataTrace.TraceMsg(mpvAssetDataClass, mtdCreateMpvDoc, strMsg);

                // AddAssetToHPODAssetList traces and swallows its own argument errors, so a
                // failure while adding one type leaves that type partly or wholly missing while
                // the document is still written and true returned. Other exceptions from it reach
                // the handlers here and give false.
                this.AddAssetToHPODAssetList(AssetType.Asset_Still, this.MpvStillAssets, ref mpvAssetList);
            
                //*******************************
                // Add Video Assets To HPODM 

                strMsg = "Add Video Assets To HPOD MPV Asset List.";
                MpvAssetDataTrace.TraceMsg(mpvAssetDataClass, mtdCreateMpvDoc, strMsg);

                // Video entries are appended last: with 2 audio, 1 still and 3 video URLs the new
                // list holds 6 items, and the videos are its last three.
                this.AddAssetToHPODAssetList(AssetType.Asset_Video, this.MpvVideoAssets, ref mpvAssetList);
            
                //***************************************************
                // Write MPV Document using HPOD Library.

                strMsg = "Write MPV Doc Using HPOD MPV Asset List.";
                MpvAssetDataTrace.TraceMsg(mpvAssetDataClass, mtdCreateMpvDoc, strMsg);

                // The list is assigned back to the album info before saving, so the mapper writes
                // the list that was just built.
                AlbumInfo.ForegroundAssetList = (HPODAIAssetList)mpvAssetList;
                // The manifest is written to mpvDocLoc, which may differ from the path LoadFromMpv
                // read. Any exception from the cast or the save is caught by the general handler
                // below and reported as false.
                Mapper.saveToManifest(AlbumInfo, mpvDocLoc);
            }

            //*******************************************************************************************************
            // Exception Handlers
            //*******************************************************************************************************

            catch (ArgumentNullException argNullEx)
            {
                // The catches are ordered from the most specific type to Exception, so every
                // failure in this method becomes false with its message traced.
                strMsg = string.Format(" *** Argument Null Exception : {0}", argNullEx.Message);
                MpvAssetDataTrace.TraceMsg(mpvAssetDataClass, mtdCreateMpvDoc, strMsg);

                // An Exception Occurred. Return False.
                return (false);
            }
            catch (ArgumentException argEx)
            {
                strMsg = string.Format(" *** Argument Exception : {0}", argEx.Message);
                MpvAssetDataTrace.TraceMsg(mpvAssetDataClass, mtdCreateMpvDoc, strMsg);

                // An Exception Occurred. Return False.
                
                return (false);
            }
            catch (Exception ex)
            {
                strMsg = string.Format(" *** Exception : {0}", ex.Message);
                MpvAssetDataTrace.TraceMsg(mpvAssetDataClass, mtdCreateMpvDoc, strMsg);

                // An Exception Occurred. Return False.

                return (false);
            }
			finally
			{
				strMsg = "E N D  CreateMpvDocument().";
				MpvAssetDataTrace.TraceMsg(mpvAssetDataClass, mtdCreateMpvDoc, strMsg);
			}

            //*******************************************************************************************************
            // Return Result = OK.

            return (true);
        }

        //*******************************************************************************************************
        // Private Methods
        //*******************************************************************************************************

        /// <summary>
        ///     Adds all MPV Assets in given list to given MPV Asset List.
        ///     Use this method to add an list of assets to an MPV Document.
        ///     This method does NOT allow AssetType_All to be specified.
        /// </summary>
        /// <param name="type">
        ///     AssetType Specification.
        /// </param>
        /// <param name="assetTypeList">
        ///     StringCollection of Given MPV Asset URLs. 
        /// </param>
        /// <param name="mpvAssetList">
        ///     Ref of Target MPV Asset List.
        /// </param>
        private void AddAssetToHPODAssetList(AssetType type, StringCollection assetTypeList, ref IHPODAIAssetList mpvAssetList)
        {
            string strMsg = null;

            //******************************************************
            // Asset URL For Given Type.

            string assetType	= null;

            //*******************************************************************************************************
            // Trace Constants
            //*******************************************************************************************************

            const string mpvAssetDataClass		= "MpvAssetData";
            const string mtdAddAssetToHPODAssetList = "AddAssetToHPODAssetList()";      // Method Name.
            
            //*******************************************************************************************************

            try
            {
                strMsg = "S T A R T  AddAssetToHPODAssetList().";
                MpvAssetDataTrace.TraceMsg(mpvAssetDataClass, mtdAddAssetToHPODAssetList, strMsg);

                //*************************************************************************************************
                
                strMsg = "Check Input.";
                MpvAssetDataTrace.TraceMsg(mpvAssetDataClass, mtdAddAssetToHPODAssetList, strMsg);

                // Each interop asset needs one concrete type, so Asset_All is refused here; the
                // default case below uses the same message for values outside the enum's named
                // members.
                if (type == AssetType.Asset_All)
                { throw new ArgumentException("Incorrect Asset Type.  Do NOT use All in this context."); }

                if (mpvAssetList == null)
                { throw new ArgumentNullException("HPDOC MPV Asset List Reference is Null."); }
                
                if (assetTypeList == null)
                { throw new ArgumentNullException("Type Asset List Reference is Null."); }

                // An empty collection returns at once without touching the target list; the END
                // trace still runs from the finally block.
                if (assetTypeList.Count < 1)
                { return; }

                //***************************************
                // Determine Asset Type - Add To Lists

                strMsg = "Determine Asset Type.";
                MpvAssetDataTrace.TraceMsg(mpvAssetDataClass, mtdAddAssetToHPODAssetList, strMsg);

                switch (type)
                {
                    //***************************************************
                    // Audio Asset

                    case AssetType.Asset_Audio:
                    {
                        // Each URL becomes a new interop audio object tagged as an external audio
                        // file and is appended to the target in collection order.
                        for (int assetIdx = 0; assetIdx < assetTypeList.Count; assetIdx++)
                        {
                            // Grab Asset URL

                            assetType = assetTypeList[assetIdx];

                            // Create Audio Asset ...

                            HPODAIAudioClass audioAsset = new HPODAIAudioClass();
                            if (audioAsset == null)
                            { throw new ArgumentNullException("Unable to Create HPOD Audio Asset."); }

                            // Populate Object Parameters ...

                            audioAsset.AssetType = tagHPODAssetType.taghpodAASSETTYPEAUDIOORIGEXTERNALFILE;
                            // AudioSourceFile is the same property LoadFromMpv reads for
                            // audio-origination items, so the URL lands where the loader looks for
                            // it.
                            audioAsset.AudioSourceFile = assetType;
                                    
                            // Add to Foreground Asset List ...

                            mpvAssetList.Add(audioAsset);
                        }

                        break;
                    }

                    //***************************************************
                    // Still Asset

                    case AssetType.Asset_Still:
                    {
                        // Loop Through Each Asset ...

                        for (int assetIdx = 0; assetIdx < assetTypeList.Count; assetIdx++)
                        {
                            // Grab Asset URL ...

                            assetType = assetTypeList[assetIdx];

                            // Create Still Audio Asset ...

                            HPODAIStillAudioClass stillAsset = new HPODAIStillAudioClass();
                            if (stillAsset == null)
                            { throw new ArgumentNullException("Unable to Create HPOD Still Asset."); }

                            // Populate Object Parameters ...

                            stillAsset.AssetType = tagHPODAssetType.taghpodAASSETTYPEAUDIOSTILLEXTERNALFILE;
                            // The still object receives the URL as its still source file, the
                            // property LoadFromMpv reads for audio-still items.
                            stillAsset.StillSourceFile = assetType;
                                    
                            // Add to Foreground Asset List ...

                            mpvAssetList.Add(stillAsset);
                        }

                        break;
                    }

                    //***************************************************
                    // Video Asset

                    case AssetType.Asset_Video:
                    {
                        // Loop Through Each Asset ...

                        for (int assetIdx = 0; assetIdx < assetTypeList.Count; assetIdx++)
                        {
                            // Grab Asset URL ...

                            assetType = assetTypeList[assetIdx];

                            // Create Video Audio Asset ...

                            HPODAIVideoAudioClass videoAsset = new HPODAIVideoAudioClass();
                            if (videoAsset == null)
                            { throw new ArgumentNullException("Unable to Create HPOD Video Asset."); }

                            // Populate Object Parameters ...

                            videoAsset.AssetType = tagHPODAssetType.taghpodAASSETTYPEVIDEOAUDIOEXTERNALFILE;
                            // VisualSourceFile is the property LoadFromMpv reads for video-audio
                            // items.
                            videoAsset.VisualSourceFile = assetType;

                            // Add to Foreground Asset List ...

                            mpvAssetList.Add(videoAsset);
                        }

                        break;
                    }

                    default:
                    {
                        throw new ArgumentException("Incorrect Asset Type.  Do NOT use All in this context.");
                    }
                }
            }

            //*******************************************************************************************************
            // Exception Handlers
            //*******************************************************************************************************

            catch (ArgumentNullException argNullEx)
            {
                // Argument errors are traced and not rethrown, so the caller, CreateMpvDocument,
                // cannot tell that a list was skipped; items appended before a failure stay in the
                // target list.
                strMsg = string.Format(" *** Argument Null Exception : {0}", argNullEx.Message);
                MpvAssetDataTrace.TraceMsg(mpvAssetDataClass, mtdAddAssetToHPODAssetList, strMsg);
            }
            catch (ArgumentException argEx)
            {
                strMsg = string.Format(" *** Argument Exception : {0}", argEx.Message);
                MpvAssetDataTrace.TraceMsg(mpvAssetDataClass, mtdAddAssetToHPODAssetList, strMsg);
            }
			finally
			{
				strMsg = "E N D  AddAssetToHPODAssetList().";
				MpvAssetDataTrace.TraceMsg(mpvAssetDataClass, mtdAddAssetToHPODAssetList, strMsg);
			}
			
            //*******************************************************************************************************
        }

        //*******************************************************************************************************
        // Static Methods
        //*******************************************************************************************************

        /// <summary>
        ///     Extracts the contents of an MPV document as a string.
        /// </summary>
        /// <param name="mpvDocLoc">
        ///     Location of MPV Document to Read.
        /// </param>
        /// <returns>
        ///     Returns string containing contents of file.
        ///     If null, then an error occurred.
        /// </returns>
        public static string GetMpvDocContents(string mpvDocLoc)
        {
            //***************************************************
            // Result

            string mpvDocData			= null;

            //***************************************************
            // General

            string strMsg = null;

            //***************************************************
            // Trace Constants

            const string    mpvAssetDataClass = "MpvAssetData";
            const string    mtdGetMpvDocContents = "GetMpvDocContents() ... S T A T I C"; // Method Name.

            try
            {
                strMsg = "S T A R T  GetMpvDocContents() ... S T A T I C.";
                MpvAssetDataTrace.TraceMsg(mpvAssetDataClass, mtdGetMpvDocContents, strMsg);

                strMsg = "Check Input.";
                MpvAssetDataTrace.TraceMsg(mpvAssetDataClass, mtdGetMpvDocContents, strMsg);

                //************************************************
                // Check Input

                if (mpvDocLoc == null)
                { throw new ArgumentNullException("MPV Document Location is null."); }

                if (mpvDocLoc.Length < 1)
                { throw new ArgumentException("Empty MPV Document Location."); }

                // File.Exists returns false rather than throwing for a path it cannot check, so
                // missing files and unusable paths both end here as an ArgumentException and a
                // null result.
                if (File.Exists(mpvDocLoc) == false)
                { throw new ArgumentException("MPV Document Does NOT Exist at Given Location."); }
                
                strMsg = "Create File Stream Associated with MPV Document Location.";
                MpvAssetDataTrace.TraceMsg(mpvAssetDataClass, mtdGetMpvDocContents, strMsg);

                // Create Stream From File ...

                FileStream mpvStream = File.Open(mpvDocLoc, FileMode.Open, FileAccess.Read);
                if (mpvStream == null)
                { throw new ArgumentNullException("Unable to Create File Stream."); }

                strMsg = "Create StreamReader Associated with File Stream.";
                MpvAssetDataTrace.TraceMsg(mpvAssetDataClass, mtdGetMpvDocContents, strMsg);

                // Create Stream Reader from Input Stream ...

                StreamReader streamReader = new StreamReader(mpvStream);
                if (streamReader == null)
                { throw new ArgumentNullException("Unable to Create Stream Reader."); }

                //************************************************
                
                strMsg = "Stream File Contents to String.";
                // ReadToEnd decodes with the reader's default UTF-8 setting, which a byte order
                // mark at the start of the file can switch to another encoding.
                MpvAssetDataTrace.TraceMsg(mpvAssetDataClass, mtdGetMpvDocContents, strMsg);

                // Stream Input to String ...

                mpvDocData = streamReader.ReadToEnd();
                // Closing the reader also closes the file stream it wraps.
                streamReader.Close();
            }

            //*******************************************************************************************************
            // Exception Handlers
            //*******************************************************************************************************

            catch (ArgumentNullException argNullEx)
            {
                // Only argument errors become null. An IOException, for example when the file
                // vanishes between the existence check and File.Open, or an access error passes to
                // the caller.
                strMsg = string.Format(" *** Argument Null Exception : {0}", argNullEx.Message);
                MpvAssetDataTrace.TraceMsg(mpvAssetDataClass, mtdGetMpvDocContents, strMsg);

                // An Exception Occurred. Return Null.

                return (null);
            }
            catch (ArgumentException argEx)
            {
                strMsg = string.Format(" *** Argument Exception : {0}", argEx.Message);
                MpvAssetDataTrace.TraceMsg(mpvAssetDataClass, mtdGetMpvDocContents, strMsg);

                // An Exception Occurred. Return Null.

                return (null);
            }
			finally
			{
				strMsg = "E N D  GetMpvDocContents() ... S T A T I C.";
				MpvAssetDataTrace.TraceMsg(mpvAssetDataClass, mtdGetMpvDocContents, strMsg);
			}

            //*******************************************************************************************************
            return (mpvDocData);
        }

        //*******************************************************************************************************
        // Helper Methods
        //*******************************************************************************************************

        private StringCollection GetAssetsMatchingExtensions(StringCollection assetList, StringCollection extList)
        {
            // Matching Asset List

            StringCollection filteredList = null;

            //*************************************
            // Compare Used

            string cmpExtension			= null;
            string cmpAssetUrl			= null;

            //*************************************
            // General

            string strMsg				= null;

            //*******************************************************************************************************
            // Trace Constants
            //*******************************************************************************************************

            const string mpvAssetDataClass		= "MpvAssetData";
            const string mtdGetAssetsMatchingExtensions	= "GetAssetsMatchingExtensions()";  // Method Name.
            
            //*******************************************************************************************************

            try
            {
                strMsg = "S T A R T  GetAssetsMatchingExtensions().";
                MpvAssetDataTrace.TraceMsg(mpvAssetDataClass, mtdGetAssetsMatchingExtensions, strMsg);

                // A null source or extension list is raised as NullReferenceException so that the
                // catch below turns it into a null result for GetAssetUrls.
                if (assetList == null)
                { throw new NullReferenceException("Asset List Reference is Null."); }

                if (extList == null)
                { throw new NullReferenceException("Extension List Reference is Null."); }

                //********************************************
                // Create Matching List.

                strMsg = "Create Matching List.";
                MpvAssetDataTrace.TraceMsg(mpvAssetDataClass, mtdGetAssetsMatchingExtensions, strMsg);

                filteredList = new StringCollection();
                if (filteredList == null)
                { throw new NullReferenceException("Unable to create Matching Asset List."); }
            
                //********************************************
                // Loop Through Collection and Add Matches

                strMsg = "Find Matching Assets.";
                MpvAssetDataTrace.TraceMsg(mpvAssetDataClass, mtdGetAssetsMatchingExtensions, strMsg);

                // Assets are the outer loop, so the result keeps the source order: for sources
                // a.wav, b.jpg and c.wma and extensions wma and wav, the result is a.wav then
                // c.wma.
                for (int assetIdx = 0; assetIdx < assetList.Count; assetIdx++)
                {
                    // Grab Asset URL ...

                    cmpAssetUrl = assetList[assetIdx];

                    // Every extension is checked against the asset, so an asset whose extension
                    // matches two entries, such as jpg and JPG, is added once for each.
                    for (int extIdx = 0; extIdx < extList.Count; extIdx++)
                    {
                        // Grab Extension ...

                        cmpExtension = extList[extIdx];

                        // Grab Extension From Asset URL ...

                        string assetExtension = GetExtension(cmpAssetUrl);

                        // Compare Extensions ...

                        if (string.Compare(cmpExtension, assetExtension, true, CultureInfo.InvariantCulture) == 0)
                        {
                            // Match ...

                            strMsg = string.Format("Match Found on Extension [{0}]. Add Asset URL [{1}] to Matching Asset List.", cmpExtension, cmpAssetUrl);
                            MpvAssetDataTrace.TraceMsg(mpvAssetDataClass, mtdGetAssetsMatchingExtensions, strMsg);

                            filteredList.Add(cmpAssetUrl);
                            // continue moves on to the next extension, not the next asset, so
                            // matching does not stop at the first hit.
                            continue;
                        }
                    }
                }                

                return (filteredList);
            }

            //*******************************************************************************************************
            // Exception Handlers
            //*******************************************************************************************************

            catch (NullReferenceException nullRefEx)
            {
                strMsg = string.Format(" *** Null Reference Exception : {0}", nullRefEx.Message);
                MpvAssetDataTrace.TraceMsg(mpvAssetDataClass, mtdGetAssetsMatchingExtensions, strMsg);

                // An Exception Occurred. Return Null.

                return (null);
            }
			finally
			{
				strMsg = "E N D  GetAssetsMatchingExtensions().";
				MpvAssetDataTrace.TraceMsg(mpvAssetDataClass, mtdGetAssetsMatchingExtensions, strMsg);
			}

            //*******************************************************************************************************
        }

        /// <summary>
        /// Returns the text after the last dot of the URL, without the dot and with its case kept:
        /// "C:\media\Song.WAV" gives "WAV". A null URL, a URL with no dot, or one whose only dot is
        /// its first character gives null; a URL ending in a dot gives an empty string.
        /// </summary>
        private string GetExtension(string assetURL)
        {
            // The Returned Extension
            string assetExtension		= null;

            // The Last Dot Position in AssetURL
            int lastDotPosition			= 0;

            //*************************************
            
            string strMsg				= null;

            //*******************************************************************************************************
            // Trace Constants
            //*******************************************************************************************************

            const string mpvAssetDataClass	= "MpvAssetData";
            const string mtdGetExtension	= "GetExtension()";     // Method Name.
                        
            //*******************************************************************************************************
            try
            {
                strMsg = "S T A R T  GetExtension().";
                MpvAssetDataTrace.TraceMsg(mpvAssetDataClass, mtdGetExtension, strMsg);

                if (assetURL == null)
                { throw new NullReferenceException("Asset URL Reference is Null."); }

                // Find Last Dot //

                lastDotPosition = assetURL.LastIndexOf(".");
                // A position of 0 counts as not found as well as -1, so ".wav" yields no
                // extension.
                if (lastDotPosition < 1)
                { throw new ArgumentOutOfRangeException("Asset URL Final Dot Not Found."); }

                //  Substring from position after dot //

                assetExtension = assetURL.Substring(lastDotPosition + 1);

                //********************************************************

                return (assetExtension);
            }

            //*******************************************************************************************************
            // Exception Handlers
            //*******************************************************************************************************

            catch (NullReferenceException nullRefEx)
            {
                // Both failure kinds return null, which GetAssetsMatchingExtensions compares
                // against each wanted extension; a non-null extension never equals null, so such
                // URLs are left out of a filtered list.
                strMsg = string.Format(" *** Null Reference Exception : {0}", nullRefEx.Message);
                MpvAssetDataTrace.TraceMsg(mpvAssetDataClass, mtdGetExtension, strMsg);

                // An Exception Occurred. Return Null.

                return (null);
            }
            catch (ArgumentOutOfRangeException argRangeEx)
            {
                strMsg = string.Format(" *** Argument Out Of Range Exception : {0}", argRangeEx.Message);
                MpvAssetDataTrace.TraceMsg(mpvAssetDataClass, mtdGetExtension, strMsg);

                // An Exception Occurred. Return Null.

                return (null);
            }
			finally
			{
				strMsg = "E N D  GetExtension().";
				MpvAssetDataTrace.TraceMsg(mpvAssetDataClass, mtdGetExtension, strMsg);
			}

            //*******************************************************************************************************
        }
    }
}
