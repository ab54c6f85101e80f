using System;
using System.Runtime.CompilerServices;
using System.Collections.Specialized;
using System.Diagnostics;
using System.Text;

namespace IXVEVO.CUE.Gallery.ImageManager
{
    #region CLASS DOCUMENTATION
    /// <summary>
    /// Class <c>Keywords</c> is the Keywords.cs file.
    /// It represents the Keywords class, which contains information that defines a Keywords.
    /// </summary>
    /// <remarks>
    /// All methods are public static in the Keywords class.
    /// <para>When titles are listed, the first one (index = 0) is the KeywordFavorite; the others are sorted alphabetically.</para>
    /// </remarks>
    #endregion
    [System.CLSCompliant(true)]
    public class Keywords
    {
        #region PROGRESS_UPDATE_EVENT_ARGS and HANDLER
        /// <summary>
        /// <c>ProgressUpdateEventArgs</c> for writing EXIF/caption/keyword events for Delete and Modify when ReadWriteKeywordsInExifStatus has been set to True.
        /// </summary>
        [System.CLSCompliant(true)]
        public class ProgressUpdateEventArgs : System.EventArgs
        {
            /// <summary>Current count.</summary>
            public int Current;
            /// <summary>Total count.</summary>
            public int Total;
            /// <summary>CatalogID.</summary>
            public int CatalogID;
        }
        /// <summary>
        /// Progress Update Event Handler.
        /// </summary>
        [System.CLSCompliant(true)]
        public delegate void ProgressUpdateHandler(object sender, ProgressUpdateEventArgs e);
        #endregion

        #region MEMBER_VARIABLES
        /// <summary>
        /// Maximum Keyword Length.
        /// </summary>
        public const int _MaximumKeywordLength = 95;

        /// <summary>
        /// Progress Update Event.
        /// </summary>
        public static event ProgressUpdateHandler ProgressUpdate;
        /// <summary>
        /// Title of the favourites keyword. It is empty until CreateKeywordFavorites or the setter
        /// assigns it.
        /// </summary>
        private static string _KeywordFavorites;
        /// <summary>
        /// ID of the favourites keyword as returned by CreateNewKeyword; 0 or below means creation
        /// failed.
        /// </summary>
        private static short _KeywordFavoritesID;
        /// <summary>
        /// Keyword IDs as decimal strings, such as "12", in load and creation order. Each entry is
        /// also a key in _Keywords, which maps it to the title.
        /// </summary>
        private static StringCollection _KeywordIDList;
        /// <summary>
        /// String Dictionary.
        /// </summary>
        public static StringDictionary _Keywords;
        #endregion

        #region INTERNAL_EVENT_HANDLER
        /// <summary>
        /// Synchronized on a static member locks on the Keywords type object. Every public method
        /// here carries the same attribute, so they run one at a time across threads. The inner
        /// locks are always taken _Keywords first, then _KeywordIDList; new code should keep that
        /// order.
        /// </summary>
        [MethodImpl(MethodImplOptions.Synchronized)]
        static Keywords()
        {
            long startTime = System.DateTime.Now.Ticks;
            _KeywordFavorites = string.Empty;
            _KeywordFavoritesID = 0;

            long localStart1 = System.DateTime.Now.Ticks;
            _Keywords = new StringDictionary();
            if (ImageManager.PerformanceLog)
                Trace.WriteLine("Keywords Constructor: Creating StringDictionary - " + ((System.DateTime.Now.Ticks - localStart1) / TimeSpan.TicksPerMillisecond) + " ms");

            localStart1 = System.DateTime.Now.Ticks;
            _KeywordIDList = new StringCollection();
            if (ImageManager.PerformanceLog)
                Trace.WriteLine("Keywords Constructor: Creating StringCollection - " + ((System.DateTime.Now.Ticks - localStart1) / TimeSpan.TicksPerMillisecond) + " ms");

            // Initialize keywords after all other variables so that the read ops can be synchronized.
            InitKeywords();

            // Register for a notification when a Modification is made to the Keyword (IDList) so we can do partial 
            // updates in the Views.
            ChangeManager.ChangeManagerCallbacks._KeywordListModified += new ChangeManager.ChangeManagerCallbacks.KeywordListModifiedHandler(_KeywordListModifiedExternalEventHandler);
            if (ImageManager.PerformanceLog)
                Trace.WriteLine("Keywords Constructor: Total time - " + ((System.DateTime.Now.Ticks - startTime) / TimeSpan.TicksPerMillisecond) + " ms");
        }

        /// <summary>
        /// External event handler for modification of group.
        /// </summary>
        /// <param name="sender">Sender object without data.</param>
        /// <param name="keywordListEventArgs">Modification event data bearer.</param>
        [MethodImpl(MethodImplOptions.Synchronized)]
        private static void _KeywordListModifiedExternalEventHandler(object sender, ImageManager.KeywordListModifiedEventArgs keywordListEventArgs)
        {
            string keyword = string.Empty;		// Keyword title fetched from the Catalog
            string keywordTitle = string.Empty;	// The keyword that _KeywordIDList and _Keywords are indexed at

            // The args come from another component, so a null is logged and ignored rather than
            // allowed to throw.
            if (null == keywordListEventArgs)
            {
                Trace.WriteLine("SearchByKeyword._KeywordListModifiedExternalEventHandler: keywordListEventArgs is null - unexpected.");
                return;
            }

            short keywordID = keywordListEventArgs.KeywordID;
            // An ID of 0 is the failure value elsewhere in this class, so no cache entry is made
            // for it.
            if (0 == keywordID)
            {
                Trace.WriteLine("SearchByKeyword._KeywordListModifiedExternalEventHandler: keywordID value is zero. Unexpected");
                return;
            }

            ImageManager.KeywordListModified keywordListModifiedTag = keywordListEventArgs.Change;

            switch (keywordListModifiedTag)
            {
                case ImageManager.KeywordListModified.Add:

                    // Cache keys are the ID's decimal text: ID 12 becomes "12".
                    keywordTitle = keywordID.ToString();

                    lock (_Keywords.SyncRoot)
                    {
                        lock (_KeywordIDList.SyncRoot)
                        {
                            // Fetch keyword from DB
                            keyword = GetKeywordTitleAtDB(keywordID);

                            // StringDictionary.Add throws if the key is already present, so a
                            // duplicate Add notification for an ID already cached ends with an
                            // exception from this handler.
                            _KeywordIDList.Add(keywordTitle);
                            _Keywords.Add(keywordTitle, keyword);
                        }
                    }
                    break;

                case ImageManager.KeywordListModified.Delete:

                    keywordTitle = keywordID.ToString();

                    lock (_Keywords.SyncRoot)
                    {
                        lock (_KeywordIDList.SyncRoot)
                        {
                            // Removing an absent key from either collection does nothing, so a
                            // Delete for an unknown ID is harmless.
                            _KeywordIDList.Remove(keywordTitle);
                            _Keywords.Remove(keywordTitle);
                        }
                    }
                    break;

                case ImageManager.KeywordListModified.Modify:

                    keywordTitle = keywordID.ToString();
                    lock (_Keywords.SyncRoot)
                    {
                        lock (_KeywordIDList.SyncRoot)
                        {
                            // Fetch keyword from DB
                            keyword = GetKeywordTitleAtDB(keywordID);

                            // Assigning through the indexer adds the key when it is missing, but
                            // it does not add the ID to _KeywordIDList.
                            _Keywords[keywordTitle] = keyword;
                        }
                    }
                    break;
            }

            return;
        }
        #endregion

        public static string KeywordFavorites
        {
            get
            {
                // Empty means no favourites title has been set yet; the value is still returned.
                if (string.Empty == _KeywordFavorites)
                    Trace.WriteLine("ImageManager.Keywords.GetKeywordFavoritesString: KeywordFavorites not yet initialized");

                // A null assigned through the setter is reported to callers as an empty string.
                if (null == _KeywordFavorites)
                {
                    Trace.WriteLine("ImageManager.Keywords.GetKeywordFavoritesString: KeywordFavorites not properly initialized.  It is null.  Returning empty string.");
                    return string.Empty;
                }
                return _KeywordFavorites;
            }
            set
            {
                _KeywordFavorites = value;
            }
        }

        #region KEYWORD_IMPLEMENTATION
        /// <summary>
        /// Creates a new keyword favorite if it does not already exist.
        /// </summary>
        /// <param name="keywordFavorites">New KeywordFavorite text.</param>
        [System.CLSCompliant(true)]
        [MethodImpl(MethodImplOptions.Synchronized)]
        public static void CreateKeywordFavorites(string keywordFavorites)
        {
            long startTime = System.DateTime.Now.Ticks;
            if (null == keywordFavorites || string.Empty == keywordFavorites)
            {
                Trace.WriteLine("ImageManager.Keywords.CreateKeywordFavorites: Error situation - keywordFavorites is either null or empty.");
                return;
            }

            // The check is made on the currently stored favourites title, before it is replaced by
            // the argument. When that title is already in the cache, nothing is created or
            // changed.
            if (!KeywordExists(_KeywordFavorites))
            {
                _KeywordFavorites = keywordFavorites;
                // CreateNewKeyword returns the existing ID when the title is already present, so
                // this never adds a second entry with the same title.
                _KeywordFavoritesID = CreateNewKeyword(_KeywordFavorites);
                if (_KeywordFavoritesID <= 0)
                    Trace.WriteLine("ImageManager.Keywords.CreateKeywordFavorites: Error situation - KeywordFavorites (with string value of " + _KeywordFavorites + "), during creation, received an invalid ID: " + _KeywordFavoritesID);
            }
            else
            {
                Trace.WriteLine("ImageManager.Keywords.CreateKeywordFavorites: KeywordFavorites already exist.  Keyword is: " + _KeywordFavorites);
            }
            if (ImageManager.PerformanceLog)
                Trace.WriteLine("Keywords.CreateKeywordFavorites time: " + ((System.DateTime.Now.Ticks - startTime) / TimeSpan.TicksPerMillisecond) + " ms");
        }

        /// <summary>
        /// Checks if keywordString is the keywordFavorites string.
        /// </summary>
        /// <param name="keywordString">Keyword string to test against.</param>
        /// <returns>A true/false value of whether the supplied string is equivalent to the KeywordFavorites string.</returns>
        [System.CLSCompliant(true)]
        [MethodImpl(MethodImplOptions.Synchronized)]
        public static bool SameAsKeywordFavoritesString(string keywordString)
        {
            if (null == keywordString)
                return false;

            // The comparison is case-sensitive: "Favorites" and "favorites" do not match.
            if (0 == string.Compare(_KeywordFavorites, keywordString, false))
                return true;

            return false;
        }

        /// <summary>
        /// Clears the _KeywordsID/_KeywordList synchronized data structures. 
        /// </summary>
        [System.CLSCompliant(true)]
        [MethodImpl(MethodImplOptions.Synchronized)]
        public static void ClearKeywordsList()
        {
            // Only the cache is cleared; the database keeps its keywords. InitKeywords reloads the
            // cache from the database.
            lock (_Keywords.SyncRoot)
            {
                lock (_KeywordIDList.SyncRoot)
                {
                    _KeywordIDList.Clear();
                    _Keywords.Clear();
                }
            }
        }

        /// <summary>
        /// Initializes keywords array based on keywords existing in the database.
        /// </summary>
        /// <remarks>
        ///	LOCKED DATA:
        ///	_KeywordIDList - Locked. Updated. Written.
        ///	_Keywords - Locked. Updated. Written.
        ///	</remarks>
        [System.CLSCompliant(true)]
        [MethodImpl(MethodImplOptions.Synchronized)]
        public static void InitKeywords()
        {
            long start = System.DateTime.Now.Ticks;		// Start the stopwatch.
            // Retrieves a local array of types short - get the keyword groups.
            lock (_Keywords.SyncRoot)
            {
                lock (_KeywordIDList.SyncRoot)
                {
                    // GetGroupList may return something other than short[]; the as cast then gives
                    // null and nothing is loaded.
                    short[] keywordArray = ImageManager.GetGroupList(ImageManager.GroupTag.Keyword) as short[];
                    // All IDs are collected before any title is read, so the title loop below
                    // makes its GetGroupInfo calls only after the ID list is complete.
                    for(int i = 0; null != keywordArray && i < keywordArray.Length; i++)
                        _KeywordIDList.Add(keywordArray[i].ToString());

                    // Have to do getGroupInfo calls after _keywordIdList and init loops for all keywords  
                    // because of possible lock conflict

                    // If found, load it into the keywords array
                    if(null != keywordArray)
                    {
                        // The loop runs over the whole ID list, so keywordArray[i] lines up with
                        // _KeywordIDList[i] only when the list was empty before this call. Calling
                        // it again without ClearKeywordsList first would add the IDs twice.
                        for(int i=0; i < _KeywordIDList.Count; i++)
                        {
                            //Convert.ToInt16 will parse the keyword ID into the index the keyword is stored at from the databaset
                            string title = (string)ImageManager.GetGroupInfo(ImageManager.GroupTag.Keyword, Convert.ToInt16(_KeywordIDList[i]), (short)ImageManager.GroupTag.KeywordTitle);
                            // An ID with no title gets no _Keywords entry, though its ID stays in
                            // _KeywordIDList.
                            if (null!=title)
                            {
                                _Keywords.Add(keywordArray[i].ToString(),title);
                            }
                        }
                    }
                }
            }
            long stop = System.DateTime.Now.Ticks;
            if (ImageManager.PerformanceLog)
                Trace.WriteLine("Keywords.InitKeywords: " + ((stop - start) / TimeSpan.TicksPerMillisecond) + " ms");
        }

        [System.CLSCompliant(true)]
        [MethodImpl(MethodImplOptions.Synchronized)]
        public static bool IsStringTooLong(string keywordString)
        {
            if (null == keywordString)
                return false;

            // The limit is inclusive: 95 characters pass and 96 are too long. A null string is
            // never too long.
            if (keywordString.Length > _MaximumKeywordLength)
                return true;

            return false;
        }

        /// <summary>
        /// Returns the keyword ID list. 
        /// </summary>
        ///	<returns>short[]</returns>
        [System.CLSCompliant(true)]
        [MethodImpl(MethodImplOptions.Synchronized)]
        public static short[] GetKeywordIDs()
        {
            // The IDs are parsed back from their cached text in list order; "12" gives 12.
            short[] keywordIDs = new short[_KeywordIDList.Count];
            for (int i = 0; i < keywordIDs.Length; i++)
            {
                keywordIDs[i] = Convert.ToInt16(_KeywordIDList[i]);
            }
            return keywordIDs;
        }

        /// <summary>
        /// Gets the keyword titles.
        /// </summary>
        [System.CLSCompliant(true)]
        [MethodImpl(MethodImplOptions.Synchronized)]
        public static string[] GetKeywordTitles()
        {
            string[] keywordTitles;

            try
            {
                lock (_Keywords.SyncRoot)
                {
                    lock (_KeywordIDList.SyncRoot)
                    {
                        // With no keywords the result is an empty array, never null.
                        if (0 == _Keywords.Count)
                        {
                            return new string[0];
                        }

                        keywordTitles = new string[_Keywords.Count + ((string.Empty != KeywordFavorites && !_Keywords.ContainsValue(KeywordFavorites)) ? 1 : 0)];

                        int count;

                        // If _KeywordFavorites is empty string, start filling at the first position
                        if (string.Empty == KeywordFavorites)
                        {
                            count = 0;
                        }
                        else
                        {
                            // Otherwise, leave a place for _keywordFavorites
                            keywordTitles[0] = KeywordFavorites;
                            count = 1;
                        }

                        string tempString = string.Empty;

                        if (keywordTitles.Length > count)
                        {
                            // Copy the _Keywords to the newly created array. 
                            for (int i = 0; i < _Keywords.Count; i++)
                            {
                                tempString = _Keywords[_KeywordIDList[i]];

                                // Don't put KeywordFavorites (as we load the array)
                                if (string.Empty == KeywordFavorites || 0 != string.Compare(tempString, KeywordFavorites, false))
                                {
                                    keywordTitles[count] = tempString;
                                    count++;
                                }

                            }

                            // Sort all but first element
                            if (keywordTitles.Length > 2)
                            {
                                Array.Sort(keywordTitles, null, 1, keywordTitles.Length - 1);
                            }

                        }
                    }
                }
            }
            catch (Exception exception)
            {
                if (ImageManager.ErrorLog)
                    Trace.WriteLine("ImageManager.GetKeywordTitles: Exception thrown.  Message: " + exception.Message);
                keywordTitles = new string[0];
            }
            catch
            {
                if (ImageManager.ErrorLog)
                    Trace.WriteLine("ImageManager.GetKeywordTitles: Exception thrown.  Unknown exception.");
                keywordTitles = new string[0];
            }

            return keywordTitles;
        }

        /// <summary>
        /// Gets the keyword title at the database keyword ID value.
        /// </summary>
        /// <returns>A string containing the keyword found. If not found returns an empty string.</returns>
        [System.CLSCompliant(true)]
        [MethodImpl(MethodImplOptions.Synchronized)]
        public static string GetKeywordTitleAtDB(short keywordID)
        {
            // This reads straight from the database and does not consult the cache. The cast
            // throws if the stored value is not a string.
            return (string)ImageManager.GetGroupInfo(ImageManager.GroupTag.Keyword, keywordID, (short)ImageManager.GroupTag.KeywordTitle);
        }

        /// <summary>
        /// Gets the keyword title at the keywordID value.  This value should be used in conjunction with GetKeywordIDs().
        /// </summary>
        /// <returns>Returns an empty string when the title is not found.</returns>
        [System.CLSCompliant(true)]
        [MethodImpl(MethodImplOptions.Synchronized)]
        public static string GetKeywordTitleAt(short keywordID)
        {
            // This reads the cache only. The StringDictionary indexer gives null for an ID it does
            // not hold.
            if (0 == _Keywords.Count)
            {
                return string.Empty;
            }

            try
            {
                string keyword;
                lock (_Keywords.SyncRoot)
                {
                    keyword = _Keywords[keywordID.ToString()];
                }
                return keyword;
            }
            catch (Exception exception)
            {
                if (ImageManager.ErrorLog)
                    Trace.WriteLine("Keywords.GetKeywordTitleAt: Throws exception. Message: " + exception.Message);
            }
            catch
            {
                if (ImageManager.ErrorLog)
                    Trace.WriteLine("Keywords.GetKeywordTitleAt: Throws unknown exception.");
            }

            return string.Empty;
        }

        /// <summary>
        /// Gets the keyword ID at the keyword text value.
        /// </summary>
        /// <returns>A short containing the keyword ID found for the keyword string. If not found returns 0.</returns>
        [System.CLSCompliant(true)]
        [MethodImpl(MethodImplOptions.Synchronized)]
        public static short GetKeywordID(string keyword)
        {
            lock (_Keywords.SyncRoot)
            {
                lock (_KeywordIDList.SyncRoot)
                {
                    if (0 == _Keywords.Count)
                    {
                        return 0;
                    }

                    try
                    {
                        string tmpString = string.Empty;
                        // This is a linear scan with a case-sensitive compare, and the first
                        // matching ID wins.
                        for (int i = 0; i < _Keywords.Count; i++)
                        {
                            tmpString = _Keywords[_KeywordIDList[i]];
                            if (0 == string.Compare(keyword, tmpString, false))
                            {
                                return Convert.ToInt16(_KeywordIDList[i]);
                            }
                        }
                    }
                    catch (Exception exception)
                    {
                        if (ImageManager.ErrorLog)
                            Trace.WriteLine("Keywords.GetKeywordTitleAt: Throws exception. Message: " + exception.Message);
                    }
                    catch
                    {
                        if (ImageManager.ErrorLog)
                            Trace.WriteLine("Keywords.GetKeywordTitleAt: Throws unknown exception.");
                    }
                }
            }

            return 0;
        }

        /// <summary>
        /// Checks to see if the keyword string exists.
        /// </summary>
        /// <returns>Returns either true or false, depending on whether the keyword existed in the catalog.</returns>
        [System.CLSCompliant(true)]
        [MethodImpl(MethodImplOptions.Synchronized)]
        public static bool KeywordExists(string keyword)
        {
            try
            {
                bool retval;
                lock (_Keywords.SyncRoot)
                {
                    // ContainsValue compares titles case-sensitively, so "Sky" and "sky" count as
                    // different keywords.
                    retval = _Keywords.ContainsValue(keyword);
                }
                return retval;
            }
            catch (Exception exception)
            {
                if (ImageManager.ErrorLog)
                    Trace.WriteLine("Keywords.KeywordExists: Throws exception. Message: " + exception.Message);
            }
            catch
            {
                if (ImageManager.ErrorLog)
                    Trace.WriteLine("Keywords.KeywordExists: Throws unknown exception.");
            }

            return false;
        }

        /// <summary>
        /// Creates a new keyword if it does not already exist and returns its keyword ID.
        /// </summary>
        /// <param name="keyword">Keyword title string.</param>
        [System.CLSCompliant(true)]
        [MethodImpl(MethodImplOptions.Synchronized)]
        public static short CreateNewKeyword(string keyword)
        {
            short retVal = 0;	// used to return the keyword ID or 0 for failure
            // The handler is detached while the keyword is created so the Add notification raised
            // below is not handled here as well. Otherwise the same ID would be added a second
            // time to _KeywordIDList and _Keywords. It is reattached after the catch blocks, so a
            // failed creation still restores it.
            ChangeManager.ChangeManagerCallbacks._KeywordListModified -= new ChangeManager.ChangeManagerCallbacks.KeywordListModifiedHandler(_KeywordListModifiedExternalEventHandler);
            
            try
            {
                // The title is trimmed before the existence check and before storage, so " Sky "
                // and "Sky" resolve to one keyword. A null keyword throws here, and the catch then
                // returns 0.
                keyword = keyword.Trim();

                // If keyword does not exist create new keyword else just retrieve KeywordID
                if (!KeywordExists(keyword))
                {
                    lock (_Keywords.SyncRoot)
                    {
                        // The ID comes from the database, and the title is stored under it before
                        // the cache entry is added. A failure in either call leaves the cache
                        // unchanged and returns 0.
                        retVal = ImageManager.CreateGroup((short)ImageManager.GroupTag.Keyword);
                        string retKeywordID = retVal.ToString();
                        ImageManager.SetGroupInfo(ImageManager.GroupTag.Keyword, retVal, ImageManager.GroupTag.KeywordTitle, keyword);

                        _Keywords.Add(retKeywordID, keyword);
                        _KeywordIDList.Add(retKeywordID);
                    }

                    // Notify all listeners that a change to the _KeywordList has been made.
                    ChangeManager.KeywordListModified(null, new ImageManager.KeywordListModifiedEventArgs(ImageManager.KeywordListModified.Add, retVal));
                }
                else
                {
                    // An existing keyword yields its ID and raises no notification.
                    retVal = GetKeywordID(keyword);
                }
            }
            catch (Exception exception)
            {
                if (ImageManager.ErrorLog)
                    Trace.WriteLine("Keywords.CreateNewKeyword: Throws exception. Message: " + exception.Message);
                retVal = 0;
            }
            catch
            {
                if (ImageManager.ErrorLog)
                    Trace.WriteLine("Keywords.CreateNewKeyword: Throws unknown exception.");
                retVal = 0;
            }

            ChangeManager.ChangeManagerCallbacks._KeywordListModified += new ChangeManager.ChangeManagerCallbacks.KeywordListModifiedHandler(_KeywordListModifiedExternalEventHandler);

            return retVal;
        }

        /// <summary>
        /// Assigns keyword to image ids.
        /// </summary>
        /// <param name="imageIDs">An array of image IDs to assign the keyword to.</param>
        /// <param name="keywordID">A keyword ID to assign to the image.</param>
        [System.CLSCompliant(true)]
        [MethodImpl(MethodImplOptions.Synchronized)]
        public static void AssignKeyword(int[] imageIDs, short keywordID)
        {
            try
            {
                // ID 0 is the failure value from CreateNewKeyword, so nothing is assigned.
                if (0 == keywordID)
                    return;

                // Display updates are merged until UpdateDisplay, so a batch of images refreshes
                // the display once instead of once per image.
                ImageManager.MergeDisplayUpdates();

                // Assign keyword to each image.
                // rather than refresh the display now (for performance's sake,) 
                // queue it up until all the assignments are done.
                for (int i = 0; i < imageIDs.Length; i++)
                    AssignKeyword(imageIDs[i], keywordID);

                ImageManager.UpdateDisplay();
            }
            catch (Exception exception)
            {
                if (ImageManager.ErrorLog)
                    Trace.WriteLine("Keywords.AssignKeyword (int [], string): Throws exception. Message: " + exception.Message);
            }
            catch
            {
                if (ImageManager.ErrorLog)
                    Trace.WriteLine("Keywords.AssignKeyword (int [], string): Throws unknown exception.");
            }
        }

        /// <summary>
        /// Assigns keyword to image ID's;  if need be then create a new keyword.
        /// </summary>
        /// <param name="imageIDs">An array of image IDs to assign the keyword to.</param>
        /// <param name="keyword">A keyword string to assign to the image.</param>
        [System.CLSCompliant(true)]
        [MethodImpl(MethodImplOptions.Synchronized)]
        public static void AssignKeyword(int[] imageIDs, string keyword)
        {
            try
            {
                if (string.Empty == keyword || null == keyword)
                    return;

                // The keyword is created when it is missing, so this both creates and assigns.
                short keywordID = CreateNewKeyword(keyword);
                if (0 == keywordID)
                    return;

                AssignKeyword(imageIDs, keywordID);
            }
            catch (Exception exception)
            {
                if (ImageManager.ErrorLog)
                    Trace.WriteLine("Keywords.AssignKeyword (int [], string): Throws exception. Message: " + exception.Message);
            }
            catch
            {
                if (ImageManager.ErrorLog)
                    Trace.WriteLine("Keywords.AssignKeyword (int [], string): Throws unknown exception.");
            }
        }

        /// <summary>
        /// Assigns keyword to image ID's;  if need be then create a new keyword.
        /// </summary>
        /// <param name="imageID">An image ID to assign the keyword to.</param>
        /// <param name="keyword">A keyword string to assign to the image.</param>
        [System.CLSCompliant(true)]
        [MethodImpl(MethodImplOptions.Synchronized)]
        public static void AssignKeyword(int imageID, string keyword)
        {
            try
            {
                if (string.Empty == keyword || null == keyword)
                    return;
                // A failed creation returns 0, and that 0 is passed on to the assignment below.
                short retVal = CreateNewKeyword(keyword);

                AssignKeyword(imageID, retVal);
            }
            catch (Exception exception)
            {
                if (ImageManager.ErrorLog)
                    Trace.WriteLine("Keywords.AssignKeyword (int, string): Throws exception. Message: " + exception.Message);
            }
            catch
            {
                if (ImageManager.ErrorLog)
                    Trace.WriteLine("Keywords.AssignKeyword (int, string): Throws unknown exception.");
            }
        }

        /// <summary>
        /// Assigns keyword to image.
        /// </summary>
        /// <param name="imageID">An image ID to assign the keyword to.</param>
        /// <param name="keywordID">A keyword ID to assign to the image.</param>
        [System.CLSCompliant(true)]
        [MethodImpl(MethodImplOptions.Synchronized)]
        public static void AssignKeyword(int imageID, short keywordID)
        {
            AssignKeyword(imageID, keywordID, false);
        }

        /// <summary>
        /// With updateDBOnly true, only the database link is made and the image file is left
        /// untouched. The change notification is raised in both cases.
        /// </summary>
        [System.CLSCompliant(true)]
        [MethodImpl(MethodImplOptions.Synchronized)]
        public static void AssignKeyword(int imageID, short keywordID, bool updateDBOnly)
        {
            try
            {
                ImageManager.SetImageGroup(ImageManager.CatalogOperation.Add, ImageManager.GroupTag.Keyword, keywordID, imageID);

                // By passing the updateDBOnly to this parameter = true, we indicate that we have just brought the Caption/Keywords from the EXIF in.
                // therefore, we do not want to write the EXIF information back out
                if (!updateDBOnly)
                {
                    // The keywords are written into the file only when reading and writing
                    // keywords in EXIF is enabled.
                    if (EXIF.ReadWriteKeywordsInEXIF)
                    {
                        EXIF.WriteIZCaptionKeywords(imageID, false);
                    }
		        }
                // The notification is raised after the database update and after any file write.
                // If either throws, no notification is raised.
                ChangeManager.ImageKeywordListModified(null, new ImageManager.ImageKeywordListModifiedEventArgs(ImageManager.KeywordListModified.Add, imageID, keywordID));
            }
            catch (Exception exception)
            {
                if (ImageManager.ErrorLog)
                    Trace.WriteLine("Keywords.AssignKeyword (int, short): Throws exception. Message: " + exception.Message);
            }
            catch
            {
                if (ImageManager.ErrorLog)
                    Trace.WriteLine("Keywords.AssignKeyword (int, short): Throws unknown exception.");
            }
        }

        /// <summary>
        /// Gets all keyword IDs assigned to an image.
        /// </summary>
        /// <param name="imageID">Image ID to get the assigned keyword IDs from.</param>
        /// <returns>A null if imageID not in Collection, or if the imageID is not found or if an exception has occurred.</returns>
        [System.CLSCompliant(true)]
        [MethodImpl(MethodImplOptions.Synchronized)]
        public static short[] GetKeywordIDsForImage(int imageID)
        {
            try
            {
                // Retrieves a local short[]
                object objKeywordArray = ImageManager.GetImageGroups(ImageManager.GroupTag.Keyword, imageID);
                // A result of any other type becomes null, as it does when the image has no
                // keywords.
                return objKeywordArray as short[];
            }
            catch (Exception exception)
            {
                if (ImageManager.ErrorLog)
                    Trace.WriteLine("Keywords.GetKeywordIDsForImage: Throws exception. Message: " + exception.Message);
                return null;
            }
            catch
            {
                if (ImageManager.ErrorLog)
                    Trace.WriteLine("Keywords.GetKeywordIDsForImage: Throws unknown exception.");
                return null;
            }
        }

        /// <summary>
        /// Gets all keyword titles assigned to an image.
        /// </summary>
        /// <param name="imageID">Image ID to get the assigned keyword string titles from.</param>
        /// <returns>A null if imageID not in Collection, or if the imageID is not found or if an exception has occurred.</returns>
        [System.CLSCompliant(true)]
        [MethodImpl(MethodImplOptions.Synchronized)]
        public static string[] GetKeywordStringsForImage(int imageID)
        {
            try
            {
                short[] keywordArray = GetKeywordIDsForImage(imageID);

                // An image with no keywords gives null, not an empty array.
                if (null != keywordArray && keywordArray.Length > 0)
                {
                    string[] KeywordStringArray = new string[keywordArray.Length];
                    for (int i = 0; i < keywordArray.Length; i++)
                    {
                        object objKeywordInfo = ImageManager.GetGroupInfo(ImageManager.GroupTag.Keyword, keywordArray[i], (short)ImageManager.GroupTag.KeywordTitle);
                        // An entry whose title is missing or not a string is null in the result.
                        KeywordStringArray[i] = objKeywordInfo as string;
                    }
                    return KeywordStringArray;
                }
                return null;
            }
            catch (Exception exception)
            {
                if (ImageManager.ErrorLog)
                    Trace.WriteLine("Keywords.GetKeywordStringsForImage: Throws exception. Message: " + exception.Message);
                return null;
            }
            catch
            {
                if (ImageManager.ErrorLog)
                    Trace.WriteLine("Keywords.GetKeywordStringsForImage: Throws unknown exception.");
                return null;
            }
        }

        [System.CLSCompliant(true)]
        [MethodImpl(MethodImplOptions.Synchronized)]
        public static string Keyword2Tooltip(string smicTag)
        {
            string retTag = smicTag;
            char[] separators = {'&'};
            string[] words = null;
            StringBuilder sb = null;
            
            // The split keeps at most 10 pieces, and any '&' after the ninth stays inside the last
            // piece. A null smicTag throws here.
            words = retTag.Split(separators, 10);
            if(words.Length > 1)
            {
                sb = new StringBuilder();
                // Each piece after the first is prefixed with "&&&", and an empty piece adds "&&".
                // For example, "a&b" becomes "a&&&b" and "a&&b" becomes "a&&&&&b". A leading '&'
                // turns into "&" followed by the prefix of the next piece, so "&b" gives "&&&&b".
                if(words[0] == "")
                    sb.Append("&");
                else
                    sb.Append(words[0]);
                for(int ndx = 1; ndx < words.Length; ndx++)
                {
                    string myWord = words[ndx];
                    if(myWord == "")
                        sb.Append("&&");
                    else
                    {
                        sb.Append("&&&");
                        sb.Append(myWord);
                    }
                }
                retTag = sb.ToString();
            }
            
            return retTag;
        }
    
        [System.CLSCompliant(true)]
        [MethodImpl(MethodImplOptions.Synchronized)]
        public static string Keyword2LabelText(string smicTag)
        {
            string retTag = smicTag;
           // Every '&' is doubled, so "R&D" becomes "R&&D". A null throws.
           retTag = retTag.Replace("&", "&&");
            return retTag;
        }

        [System.CLSCompliant(true)]
        [MethodImpl(MethodImplOptions.Synchronized)]
        public static string LabelText2Keyword(string labelText) 
        {
            string retTag = labelText;
            // This reverses Keyword2LabelText: "R&&D" becomes "R&D".
            retTag = retTag.Replace("&&", "&");
            return retTag;
        }

        /// <summary>
        /// Deletes the keyword. If DB plugin does not support exif value modifications then there will be no change to exif data.
        /// (In other words, if writing is not turned on the exif data will remain unchanged).
        /// </summary>
        /// <param name="keyword">Keyword being deleted as a string.</param>
        /// <returns>Returns true on success.</returns>
        [System.CLSCompliant(true)]
        [MethodImpl(MethodImplOptions.Synchronized)]
        public static bool DeleteKeyword(string keyword)
        {
            bool retVal = false;

            short keywordID = 0;
            try
            {
                // Get the keyword ID;
                keywordID = GetKeywordID(keyword);
                // An unknown title resolves to ID 0, and the method then returns false without
                // changing anything.
                if (0 == keywordID)
                {
                    retVal = false;
                }
                else
                {
                    DeleteKeyword(keywordID);
                    retVal = true;
                }
            }
            catch (Exception exception)
            {
                if (ImageManager.ErrorLog)
                    Trace.WriteLine("Keywords.DeletedKeyword: Deleting keyword " + keyword + " throws exception.  Message: " + exception.Message);
                retVal = false;
            }
            catch
            {
                if (ImageManager.ErrorLog)
                    Trace.WriteLine("Keywords.DeletedKeyword: Throws unknown exception.");
                retVal = false;
            }

            return retVal;
        }

        /// <summary>
        /// Deletes the keyword. If DB plugin does not support exif value modifications then there will be no change to exif data. (In other words, if writing is not turned on the exif data
        /// will remain unchanged)
        /// </summary>
        /// <param name="keywordID">Keyword being deleted as a keyword ID.</param>
        [System.CLSCompliant(true)]
        [MethodImpl(MethodImplOptions.Synchronized)]
        public static void DeleteKeyword(short keywordID)
        {
            try
            {
                // A keyword ID of 0 is not valid;  trying to delete it will be a mistake
                if( 0 == keywordID)
                    return;

                // Unregister locally so we don't receive the notification
                ChangeManager.ChangeManagerCallbacks._KeywordListModified -= new ChangeManager.ChangeManagerCallbacks.KeywordListModifiedHandler(_KeywordListModifiedExternalEventHandler);

                int [] modifiedImages = null;

                // Write the new keywords for the images
                if (EXIF.ReadWriteKeywordsInEXIF)
                {
                    // First get the catalog ID's affected so we can edit each one's EXIF
                    // Will return a null if list is empty or none found
                    try
                    {
                        modifiedImages = (int[])ImageManager.GetListFromGroup(ImageManager.ImageTagRead.ImageID, ImageManager.GroupTag.Keyword, keywordID);
            
                    }
                    catch
                    {
                    }
                }
                // Update DB:  Deletes all references to keywordID and deletes keywordID itself.
                ImageManager.DeleteGroup(ImageManager.GroupTag.Keyword, keywordID);
                
                
                string keywordIDString = keywordID.ToString();
                // The cache is updated directly under the type lock only, so the ID and title are
                // gone before the files are rewritten.
                _KeywordIDList.Remove(keywordIDString);
                _Keywords.Remove(keywordIDString);

                // Write the new keywords for the images
                if (EXIF.ReadWriteKeywordsInEXIF)
                {
                    try
                    {
                        // skip if there aren't any
                        if (null != modifiedImages)
                        {
                            ProgressUpdateEventArgs progressUpdate = new ProgressUpdateEventArgs();
                            progressUpdate.Total = modifiedImages.Length;

                            // One event-args object is reused for every image. Current counts from
                            // 1, so the last event reports Current == Total; for 4 images the
                            // events carry 1/4, 2/4, 3/4 and 4/4. Handlers that keep the object
                            // see only its latest values.
                            for (int i =0; i<modifiedImages.Length; i++)
                            {
                                EXIF.WriteIZCaptionKeywords(modifiedImages[i], false);

                                // Report back progress via event (if registered)
                                if (null != ProgressUpdate)
                                {
                                    progressUpdate.Current = i+1; 
                                    progressUpdate.CatalogID = modifiedImages[i];
                                    ProgressUpdate(null, progressUpdate);
                                }
                            }
                        }
                    }
                    catch
                    {		
                    }
                }
			    // Listeners are told after the database, the cache and the files are all updated.
			    // Failures in the file writes are swallowed and do not stop this notification.
			    ChangeManager.KeywordListModified(null, new ImageManager.KeywordListModifiedEventArgs(ImageManager.KeywordListModified.Delete, keywordID));
            }
            catch (Exception exception)
            {
                if (ImageManager.ErrorLog)
                    Trace.WriteLine("Keywords.DeletedKeyword: Deleting keyword ID:" + keywordID + " throws exception.  Message: " + exception.Message);
            }
            catch
            {
                if (ImageManager.ErrorLog)
                    Trace.WriteLine("Keywords.DeletedKeyword: Deleting keyword ID:" + keywordID + " throws unknown exception.");
            }

            ChangeManager.ChangeManagerCallbacks._KeywordListModified += new ChangeManager.ChangeManagerCallbacks.KeywordListModifiedHandler(_KeywordListModifiedExternalEventHandler);
        }

        [System.CLSCompliant(true)]
        [MethodImpl(MethodImplOptions.Synchronized)]
        public static void RemoveKeyword(int imageID, string keyword)
        {
            try
            {
                if (string.Empty == keyword || null == keyword)
                    return;

                // The ID is resolved through CreateNewKeyword, so removing an unknown title
                // creates it in the catalogue first.
                short keywordID = CreateNewKeyword(keyword);

                RemoveKeyword(imageID, keywordID);
            }
            catch (Exception exception)
            {
                if (ImageManager.ErrorLog)
                    Trace.WriteLine("Keywords.RemoveKeyword: Throws exception.  Message: " + exception.Message);
            }
            catch
            {
                if (ImageManager.ErrorLog)
                    Trace.WriteLine("Keywords.RemoveKeyword: Throws unknown exception.");
            }
        }

        /// <summary>
        /// Removes the keyword for an image (by ID).
        /// </summary>
        /// <param name="imageID">Image to remove the keyword from.</param>
        /// <param name="keywordID">Keyword ID used to remove the keyword from the image.</param>
        [System.CLSCompliant(true)]
        [MethodImpl(MethodImplOptions.Synchronized)]
        public static void RemoveKeyword(int imageID, short keywordID)
        {
            try
            {
                // Is this image associated with the keyword ID passed in?
                short[] keywordIDArray = GetKeywordIDsForImage(imageID);
                // Null means the image has no keywords or the lookup failed; nothing changes and
                // nothing is raised.
                if (null == keywordIDArray)
                    return;

                bool isFound = false;
                for (int i = 0; i < keywordIDArray.Length; i++)
                {
                    if (keywordIDArray[i] == keywordID)
                    {
                        isFound = true;
                        break;
                    }
                }
                // If is found - delete it
                if (isFound)
                {
                    ImageManager.SetImageGroup(ImageManager.CatalogOperation.Delete, ImageManager.GroupTag.Keyword, keywordID, imageID);
                    if (EXIF.ReadWriteKeywordsInEXIF)
                    {
                        EXIF.WriteIZCaptionKeywords(imageID, false);
                    }
                }
                // This is raised whenever the image has any keywords, even when this keyword was
                // not among them.
                ChangeManager.ImageKeywordListModified(null, new ImageManager.ImageKeywordListModifiedEventArgs(ImageManager.KeywordListModified.Delete, imageID, keywordID));
            }
            catch (Exception exception)
            {
                if (ImageManager.ErrorLog)
                    Trace.WriteLine("Keywords.RemoveKeyword: Throws exception.  Message: " + exception.Message);
            }
            catch
            {
                if (ImageManager.ErrorLog)
                    Trace.WriteLine("Keywords.RemoveKeyword: Throws unknown exception.");
            }
        }

        /// <summary>
        /// Renames the keyword.
        /// </summary>
        /// <param name="keywordToBeRenamed">The keyword to be renamed.</param>
        /// <param name="newKeywordTitle">The new title for the keyword.</param>
        [System.CLSCompliant(true)]
        [MethodImpl(MethodImplOptions.Synchronized)]
        public static void RenameKeyword(string keywordToBeRenamed, string newKeywordTitle)
        {
            try
            {
                // An empty or null new title is ignored and the keyword keeps its old title.
                if (!(string.Empty == newKeywordTitle) && null != newKeywordTitle)
                {
                    // An unknown old title resolves to 0, and 0 is then passed on to be renamed.
                    short keywordID = GetKeywordID(keywordToBeRenamed);

                    RenameKeyword(keywordID, newKeywordTitle);
                }
            }
            catch (Exception exception)
            {
                if (ImageManager.ErrorLog)
                    Trace.WriteLine("Keywords.RenameKeyword: Throws exception.  Message: " + exception.Message);
            }
            catch
            {
                if (ImageManager.ErrorLog)
                    Trace.WriteLine("Keywords.RenameKeyword: Throws unknown exception.");
            }
        }

        /// <summary>
        /// Renames the keyword.
        /// </summary>
        /// <param name="keywordID">The keyword ID to be renamed.</param>
        /// <param name="newKeywordTitle">The new title for the keyword.</param>
        [System.CLSCompliant(true)]
        [MethodImpl(MethodImplOptions.Synchronized)]
        public static void RenameKeyword(short keywordID, string newKeywordTitle)
        {
            try
            {
                // The handler is detached so the Modify notification raised below does not
                // fetch the title again for an entry this method has just set. It is
                // reattached at the end of the method, after the catch blocks.
                ChangeManager.ChangeManagerCallbacks._KeywordListModified -= new ChangeManager.ChangeManagerCallbacks.KeywordListModifiedHandler(_KeywordListModifiedExternalEventHandler);

                if (!(string.Empty == newKeywordTitle) && null != newKeywordTitle)
                {

                    // The database is updated first and the cached title second. If SetGroupInfo
                    // throws, the cache keeps the old title and no notification is raised.
                    ImageManager.SetGroupInfo(ImageManager.GroupTag.Keyword, keywordID, ImageManager.GroupTag.KeywordTitle, newKeywordTitle);
                    // Also update the local _Keywords dictionary
                    _Keywords[keywordID.ToString()] = newKeywordTitle;

                    // Listeners are told of the rename before the image files are rewritten, so
                    // views update even if the metadata writes below fail or take long.
                    ChangeManager.KeywordListModified(null, new ImageManager.KeywordListModifiedEventArgs(ImageManager.KeywordListModified.Modify, keywordID));

                    // Write the new keywords for the images
                    if (EXIF.ReadWriteKeywordsInEXIF)
                    {
                        try
                        {
                            // First get the catalog ID's affected so we can edit each one's EXIF
                            // Will return a null if list is empty or none found
                            int [] modifiedImages = (int[])ImageManager.GetListFromGroup(ImageManager.ImageTagRead.ImageID, ImageManager.GroupTag.Keyword, keywordID);
                            if (null != modifiedImages)
                            {
                                ProgressUpdateEventArgs progressUpdate = new ProgressUpdateEventArgs();
                                progressUpdate.Total = modifiedImages.Length;

                                // Current counts from 1, as in DeleteKeyword: for 3 images the
                                // events report 1/3, 2/3 and 3/3. The same args object is reused
                                // for every event.
                                for (int i = 0; i < modifiedImages.Length; i++)
                                {
                                    EXIF.WriteIZCaptionKeywords(modifiedImages[i], false);

                                    // Report back progress via event (if registered)
                                    if (null != ProgressUpdate)
                                    {
                                        progressUpdate.Current = i + 1; 
                                        progressUpdate.CatalogID = modifiedImages[i];
                                        ProgressUpdate(null, progressUpdate);
                                    }
                                }
                            }
                        }
                        catch
                        {		
                        }
                    }
                }
            }
            catch (Exception exception)
            {
                if (ImageManager.ErrorLog)
                    Trace.WriteLine("Keywords.RenameKeyword (short, string): Throws exception.  keywordID: " + keywordID + "newKeywordTitle: " + newKeywordTitle + " Message: " + exception.Message);
            }
            catch
            {
                if (ImageManager.ErrorLog)
                    Trace.WriteLine("Keywords.RenameKeyword (short, string): Throws unknown exception.  keywordID: " + keywordID + "newKeywordTitle: " + newKeywordTitle);
            }

            ChangeManager.ChangeManagerCallbacks._KeywordListModified += new ChangeManager.ChangeManagerCallbacks.KeywordListModifiedHandler(_KeywordListModifiedExternalEventHandler);
        }

        /// <summary>
        /// Checks whether or not a given keyword is assigned to a particular image.
        /// </summary>
        [System.CLSCompliant(true)]
        [MethodImpl(MethodImplOptions.Synchronized)]
        public static bool IsKeywordIDAssigned(int imageID, int keywordIDToCheck)
        {
            int tmpIndex = imageID;
            int tempKeywordIDToCheck = keywordIDToCheck;
            short[] temp = null;
            return IsKeywordIDAssigned(tmpIndex, tempKeywordIDToCheck, out temp);
        }

        /// <summary>
        /// Checks whether or not a given keyword is assigned to a particular image.  Returns all keywordIDs for a particular image.
        /// </summary>
        [System.CLSCompliant(true)]
        [MethodImpl(MethodImplOptions.Synchronized)]
        public static bool IsKeywordIDAssigned(int imageID, int keywordIDToCheck, out short[] allKeywordIDsAssigned)
        {
            short[] assignedKeywordIDsArray = GetKeywordIDsForImage(imageID);
            // The out array is set even when the result is false. It may be null or empty.
            allKeywordIDsAssigned = assignedKeywordIDsArray;

            // Parse through the array and find if a particular keyword ID is one of them
            if (null != assignedKeywordIDsArray && assignedKeywordIDsArray.Length > 0)
            {
                // A keywordIDToCheck of 0 means "any keyword": the result is true as soon as the
                // image has at least one.
                if (keywordIDToCheck == 0)
                    return true;

                for(int i = 0; i < assignedKeywordIDsArray.Length; i++)
                {
                    if (assignedKeywordIDsArray[i] == keywordIDToCheck)
                        return true;
                }
                return false;
            }
            return false;
        }

        [System.CLSCompliant(true)]
        [MethodImpl(MethodImplOptions.Synchronized)]
        public static bool TestKeyword(string keyword)
        {
            try
            {
                // Whitespace-only titles are rejected, matching the trim that CreateNewKeyword
                // applies before storing.
                if ((null == keyword)
                    || (string.Empty == keyword)
                    || (string.Empty == keyword.Trim()))
                    return false;

                return true;
            }
            catch (Exception exception)
            {
                if (ImageManager.ErrorLog)
                    Trace.WriteLine("Keywords.TestKeyword: Throws exception. Message: " + exception.Message);
                return false;
            }
            catch
            {
                if (ImageManager.ErrorLog)
                    Trace.WriteLine("Keywords.TestKeyword: Throws unknown exception.");
                return false;
            }
        }
        #endregion
    }
}
