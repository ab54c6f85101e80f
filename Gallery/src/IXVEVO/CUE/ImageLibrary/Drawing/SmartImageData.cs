using System;
using IXVEVO.CUE.Utilities.Diagnostics;
using IXVEVO.CUE.Imaging;
using MetadataCollectionType = IXVEVO.CUE.Imaging.MetadataCollection;

namespace IXVEVO.CUE.ImageLibrary.Drawing
{
    /// <summary>
    /// Holds one picture's metadata in two collections: comments for camera settings and smart tags
    /// for enhancement levels. An entry is found by its ID together with its IsSmartTag flag.
    /// Either collection may be null. Then getters return their defaults and setters drop the
    /// value.
    /// </summary>
    public class SmartImageData: IDisposable, ICloneable
    {
        #region Member Variables

        private static HPDebug _HPDebug = IXVEVO.CUE.Utilities.Diagnostics.HPDebug.GetInstance();
        public MetadataCollectionType _SmartImageComments = null;
        public MetadataCollectionType _SmartImageTags = null;

        #endregion

        /// <summary>
        /// Default constructor
        /// </summary>
        public SmartImageData()
        {
        }

        /// <summary>
        /// Constructor.
        /// </summary>
        /// <param name="smartImageComments"></param>
        /// <param name="smartImageTags"></param>
        public SmartImageData(MetadataCollectionType smartImageComments,
                              MetadataCollectionType smartImageTags)
        {
            _SmartImageComments = smartImageComments;
            _SmartImageTags = smartImageTags;
        }

        /// <summary>
        /// Retrieves Smart Image Data from metadataCollection
        /// </summary>
        /// <param name="metadataManager"></param>
        public static SmartImageData FromMetadataManager(IMetadataManager metadataManager)
        {
            // Read failures are logged and swallowed, so callers always get an instance. With a
            // null manager, or if either read throws, both collections stay null.
            try
            {
                if (metadataManager != null)
                    return new SmartImageData(metadataManager.GetAllSmartImageComments(),
                                              metadataManager.GetAllSmartTags());
            }
            catch (Exception ex)
            {
                _HPDebug.Format("Exception in GetAllSmartImageComments/GetAllSmartTags {0}", ex.ToString());
            }
            return new SmartImageData(); // default constructed
        }

        /// <summary>
        /// Sets Smart Tag and Smart Image comment to metadatamanager
        /// </summary>
        /// <param name="metadataManager"></param>
        public void SetToMetadataManager(IMetadataManager metadataManager)
        {
            // Each collection is written in its own try block, so a failure writing comments is
            // logged and the tags are still written. A null collection leaves the manager's
            // matching data untouched.
            if (metadataManager != null)
            {
                if (_SmartImageComments != null)
                {
                    try
                    {
                        metadataManager.SetAllMetadataCollectionComments(_SmartImageComments);
                    }
                    catch (Exception ex)
                    {
                        _HPDebug.Format("Exception in SetAllMetadataCollectionComments {0}", ex.ToString());
                    }
                }

                if (_SmartImageTags != null)
                {
                    try
                    {
                        metadataManager.SetAllSmartTags(_SmartImageTags);
                    }
                    catch (Exception ex)
                    {
                        _HPDebug.Format("Exception in SetAllSmartTags {0}", ex.ToString());
                    }
                }
            }
        }

        // Destructor.
        ~SmartImageData()
        {
            // The finalizer passes false, so the collections are left alone there and are only
            // released through Dispose().
            Dispose(false);
        }

        #region IDisposable members

        /// <summary>
        /// Dispose function.  This function only calls the virtual
        /// Dispose(bool) overload and suppresses finalization.
        /// </summary>
        public void Dispose()
        {
            Dispose(true);
            // Suppressed after disposing so the finalizer does not run Dispose(false) again.
            GC.SuppressFinalize(this);
        }

        /// <summary>
        /// Takes the field by ref so the caller's field itself ends up null. The collection is
        /// disposed only if it implements IDisposable. A null input returns at once.
        /// </summary>
        protected void DisposeAndNullifyMetadataCollection(ref MetadataCollectionType toDispose)
        {
            if (toDispose == null)
                return;

            IDisposable i = toDispose as IDisposable;
            if (i != null)
            {
                i.Dispose();
            }
            toDispose = null;
        }

        /// <summary>
        /// This function is virtual so derived classes may override it.
        /// When disposing, it disposes and clears both metadata collections,
        /// in the same way the standard C# language dispose pattern implements IDisposable.
        /// </summary>
        protected virtual void Dispose(bool disposing)
        {
            // Afterwards both fields are null, so getters return defaults and setters do nothing.
            // A second Dispose is harmless because null fields are skipped.
            if (disposing)
            {
                DisposeAndNullifyMetadataCollection(ref _SmartImageComments);
                DisposeAndNullifyMetadataCollection(ref _SmartImageTags);
            }
        }

        #endregion

        #region ICloneable members

        object ICloneable.Clone()
        {
            return this.Clone();
        }

        /// <summary>
        /// Disposes whatever target held before replacing it with source.Clone(). A null source
        /// leaves target null rather than keeping the old collection.
        /// </summary>
        public void CopyCollection(ref MetadataCollectionType target, MetadataCollectionType source)
        {
            DisposeAndNullifyMetadataCollection(ref target);
            if (source != null)
                target = source.Clone();
        }

        /// <remarks>
        /// This field is dangerous as it is public and can be changed w/o the knowledge of this class.
        /// </remarks>
        public SmartImageData Clone()
        {
            // A fresh instance has null collections, so CopyCollection finds nothing old to
            // dispose here. A null collection in this instance stays null in the clone.
            SmartImageData clone = new SmartImageData();

            CopyCollection(ref clone._SmartImageComments, this._SmartImageComments);
            CopyCollection(ref clone._SmartImageTags, this._SmartImageTags);

            return clone;
        }

        /// <summary>
        /// Returns null for a null candidate instead of throwing.
        /// </summary>
        static public SmartImageData Clone(SmartImageData cloneCandidate)
        {
            if (cloneCandidate == null)
                return null;
            return cloneCandidate.Clone();
        }

        #endregion

        #region Generic smart image data get/set methods

        /// <defaultActionTag>
        /// Returns the current Smart Image comment or tag.  If the current image has no comment or tag associated with it, then 
        /// null is returned.
        /// </defaultActionTag>
        /// <param name="collection">either _SmartImageComments or _SmartImageTags.  This represents the collection of tags or comments for the image</param>
        /// <param name="ID">The ID of the comment or tag.</param>
        /// <param name="isSmartTag">True if the tag represents a Smart Tag, false otherwise.</param>
        /// <param name="isValid">output parameter.  False indicates the result of the function is invalid (e.g. image has no comment or tag)</param>
        /// <returns>
        /// Returns the data of the metadata object represented by the input parameters.
        /// </returns>
        /// <modifies>
        /// isValid
        /// </modifies>
        /// <effects>
        /// Returns the metadata data.  isValid tells whether data was found.
        /// </effects>
        /// <requires>
        /// none
        /// </requires>
        private object GetSmartImageData(MetadataCollectionType collection, int ID, bool isSmartTag, out bool isValid)
        {
            // isValid becomes true only when a matching entry exists and its Data is non-null.
            isValid = false;
            if (collection == null)
                return null;
            for (int i = 0; i < collection.Count; i++)
            {
                // A match needs both the ID and the flag, so the same ID can exist once as a
                // comment and once as a smart tag. The first match ends the search, and a later
                // duplicate is never read.
                if (collection[i].IsSmartTag == isSmartTag && collection[i].ID == ID)
                {
                    if (collection[i].Data != null)
                    {
                        isValid = true;
                        return collection[i].Data;
                    }
                    else
                    {
                        // A matching entry with null Data counts as not found, and no further
                        // entry is checked.
                        return null;
                    }
                }
            }
            return null;
        }

        /// <summary>
        /// Sets a smart image comment/tag to the input object value.  If the comment or tag does not exist in the collection, then it
        /// is added.  If the comment or tag does exist, then the existing comment is replaced with the new value.
        /// </summary>
        /// <param name="collection">The collection of metadata to store the object.  collection is either _SmartImageComments
        /// or _SmartImageTags. </param>
        /// <param name="ID">The identifier of the metadata.</param>
        /// <param name="isSmartTag">True if the tag represents a Smart Tag, false otherwise.</param>
        /// <param name="newData">The newData of the comment/tag.</param>
        /// <requires>
        /// newData is not null.
        /// </requires>
        private void SetSmartImageData(MetadataCollectionType collection, int ID, bool isSmartTag, object newData)
        {
            // With a null collection the value is dropped without an error.
            if (collection == null)
                return;

            bool IDFound = false;
            for (int i = 0; i < collection.Count; i++)
            {
                // Only the first matching entry is updated, which is the same entry
                // GetSmartImageData reads.
                if (collection[i].IsSmartTag == isSmartTag && collection[i].ID == ID)
                {
                    collection[i].Data = newData;
                    IDFound = true;
                    break;
                }
            }
            if (!IDFound)
            {
                // With no match, a new entry carrying the ID, flag and data is created by the
                // factory and appended.
                MetadataFactory factory = new MetadataFactory();
                IMetadata metadata = factory.CreateInstance();
                metadata.IsSmartTag = isSmartTag;
                metadata.ID = ID;
                metadata.Data = newData;
                collection.Add(metadata);
            }
        }

        /// <defaultActionTag>
        /// Returns the current Smart Image comment or tag.  If the current image has no comment or tag associated with it, then 
        /// 0 is returned.
        /// </defaultActionTag>
        /// <returns>
        /// Returns the current byte metadata value.
        /// </returns>
        /// <requires>
        /// </requires>
        private byte GetSmartImageByteData(MetadataCollectionType collection, int ID, bool isSmartTag, out bool isValid)
        {
            isValid = false;
            // Stored Data must be a byte[] with at least one element. Only element 0 is returned,
            // and a missing entry gives 0.
            byte[] data = (byte[])GetSmartImageData(collection, ID, isSmartTag, out isValid);
            if (isValid && data != null)
                return data[0];
            else
                return 0;
        }

        /// <summary>
        /// Sets a smart image comment/tag to the input byte value.  If the comment or tag does not exist in the collection, then it
        /// is added.  If the comment or tag does exist, then the existing comment is replaced with the new value.
        /// </summary>
        /// <param name="collection">The collection of metadata to store the object.  collection is either _SmartImageComments
        /// or _SmartImageTags. </param>
        /// <param name="ID">The identifier of the metadata.</param>
        /// <param name="isSmartTag">True iff the tag represents a Smart Tag.</param>
        /// <param name="data">The byte data value.</param>
        private void SetSmartImageByteData(MetadataCollectionType collection, int ID, bool isSmartTag, byte data)
        {
            // Stored as a one-element array because GetSmartImageByteData reads element 0.
            byte[] dataArray = new byte[1];
            dataArray[0] = data;
            this.SetSmartImageData(collection, ID, isSmartTag, dataArray);
        }

        /// <defaultActionTag>
        /// Returns the current Smart Image comment or tag.  If the current image has no comment or tag associated with it, then 
        /// 0 is returned.
        /// </defaultActionTag>
        /// <returns>
        /// Returns the current short data value.
        /// </returns>
        /// <requires>
        /// </requires>
        private short GetSmartImageShortData(MetadataCollectionType collection, int ID, bool isSmartTag, out bool isValid)
        {
            isValid = false;
            // Stored Data must be a short[] with at least one element. Only element 0 is returned,
            // and a missing entry gives 0.
            short[] data = (short[])GetSmartImageData(collection, ID, isSmartTag, out isValid);
            if (isValid && data != null)
                return data[0];
            else
                return 0;
        }

        /// <summary>
        /// Sets a smart image comment/tag to the input short value.  If the comment or tag does not exist in the collection, then it
        /// is added.  If the comment or tag does exist, then the existing comment is replaced with the new value.
        /// </summary>
        /// <param name="collection">The collection of metadata to store the object.  collection is either _SmartImageComments
        /// or _SmartImageTags. </param>
        /// <param name="ID">The identifier of the metadata.</param>
        /// <param name="isSmartTag">True iff the tag represents a Smart Tag.</param>
        /// <param name="data">The short image data.</param>
        private void SetSmartImageShortData(MetadataCollectionType collection, int ID, bool isSmartTag, short data)
        {
            // Stored as a one-element array because GetSmartImageShortData reads element 0.
            short[] dataArray = new short[1];
            dataArray[0] = data;
            this.SetSmartImageData(collection, ID, isSmartTag, dataArray);
        }

        /// <defaultActionTag>
        /// Returns the current Smart Image comment or tag.  If the current image has no comment or tag associated with it, then 
        /// 1 is returned.
        /// </defaultActionTag>
        /// <returns>
        /// Returns the current float data value.
        /// </returns>
        /// <requires>
        /// </requires>
        private float GetSmartImageFloatData(MetadataCollectionType collection, int ID, bool isSmartTag, out bool isValid)
        {
            // These starting values are overwritten by the out call. The numerator and denominator
            // are then discarded, and only the ratio is returned.
            float numerator = 1;
            float denominator = 1;
            return GetSmartImageFloatData(collection, ID, isSmartTag, out numerator, out denominator, out isValid);
        }

        /// <defaultActionTag>
        /// Returns the current Smart Image comment or tag.  If the current image has no comment or tag associated with it, then 
        /// 1 is returned.
        /// </defaultActionTag>
        /// <param name="numerator">The numerator of the float data type</param>
        /// <param name="denominator">The denominator of the float data type</param>
        /// <returns>
        /// Returns the ratio data as a float datatype.
        /// </returns>
        /// <requires>
        /// </requires>
        private float GetSmartImageFloatData(MetadataCollectionType collection,
                                             int ID,
                                             bool isSmartTag,
                                             out float numerator,
                                             out float denominator,
                                             out bool isValid)
        {
            isValid = false;
            // The 1/1 defaults make a missing entry read as 1, not 0.
            numerator = 1;
            denominator = 1;
            // Stored Data must be a Rational.
            Rational ratioData = (Rational)GetSmartImageData(collection, ID, isSmartTag, out isValid);
            if (isValid && ratioData != null)
            {
                numerator = ratioData.Numerator;
                denominator = ratioData.Denominator;
                // The division is done on the float copies, so numerator 3 and denominator 2 give
                // 1.5, not 1.
                return (numerator / denominator);
            }
            else
            {
                return 1;
            }
        }

        #endregion

        #region
        public void DebugOutput(string heading)
        {
            // Each getter reads with defaults, so a missing entry is logged as 0, or as 1 for the
            // two ratios, not as absent. Exceptions are logged rather than thrown.
            try
            {
                _HPDebug.CallStack(2);
                _HPDebug.Format(heading);
                _HPDebug.Format("Custom rendered: {0}", GetCustomRendered());
                _HPDebug.Format("Exposure mode: {0}", GetExposureMode());
                _HPDebug.Format("Digital Zoom Ratio: {0}", GetDigitalZoomRatio());
                _HPDebug.Format("Gain Control: {0}", GetGainControl());
                _HPDebug.Format("Contrast: {0}", GetContrast());
                _HPDebug.Format("Sharpness: {0}", GetSharpness());
                _HPDebug.Format("Flash: {0}", GetFlash());
                _HPDebug.Format("LCEnhancementLevel: {0}", GetLCEnhancementLevel());
                _HPDebug.Format("RedEyeRemovalLevel: {0}", GetRedEyeRemovalLevel());
            }
            catch (Exception ex)
            {
                _HPDebug.Format("Exception: {0}", ex.ToString());
            }
        }
        #endregion
        
        #region Accessor functions
        /// <summary>
        /// Only a stored value of exactly 1 reads as true. A missing entry and any other value read
        /// as false.
        /// </summary>
        public bool GetCustomRendered()
        {
            bool isValid = false;
            short value = GetSmartImageShortData(_SmartImageComments,
                                                 228,
                                                 false,
                                                 out isValid);
            return value == 1;
        }

        public void SetCustomRendered(bool customRendered)
        {
            // True is stored as 1 and false as 0, matching the single value GetCustomRendered
            // tests for.
            short value = (short)(customRendered ? 1 : 0);
            SetSmartImageShortData(_SmartImageComments,
                                   228,
                                   false,
                                   value);
        }

        /// <summary>
        /// A missing entry reads as 0, the same as a stored 0.
        /// </summary>
        public short GetExposureMode()
        {
            bool isValid = false;
            short value = GetSmartImageShortData(_SmartImageComments,
                                                 229,
                                                 false,
                                                 out isValid);
            return value;
        }

        public void SetExposureMode(short exposureMode)
        {
            SetSmartImageShortData(_SmartImageComments,
                                   229,
                                   false,
                                   exposureMode);
        }

        /// <summary>
        /// Read from the comments collection as a Rational, and a missing entry reads as 1. This
        /// class offers no setter for this value.
        /// </summary>
        public float GetDigitalZoomRatio()
        {
            bool isValid = false;
            float value = GetSmartImageFloatData(_SmartImageComments,
                                                 231,
                                                 false,
                                                 out isValid);
            return value;
        }

        /// <summary>
        /// Read as a Rational, and a missing entry reads as 1. This class offers no setter for this
        /// value.
        /// </summary>
        public float GetGainControl()
        {
            bool isValid = false;
            float value = GetSmartImageFloatData(_SmartImageComments,
                                                 234,
                                                 false,
                                                 out isValid);
            return value;
        }

        public short GetContrast()
        {
            bool isValid = false;
            short value = GetSmartImageShortData(_SmartImageComments,
                                                 235,
                                                 false,
                                                 out isValid);
            return value;
        }

        public void SetContrast(short contrast)
        {
            SetSmartImageShortData(_SmartImageComments,
                                   235,
                                   false,
                                   contrast);
        }

        public short GetSharpness()
        {
            bool isValid = false;
            short value = GetSmartImageShortData(_SmartImageComments,
                                                 237,
                                                 false,
                                                 out isValid);
            return value;
        }

        public void SetSharpness(short sharpness)
        {
            SetSmartImageShortData(_SmartImageComments,
                                   237,
                                   false,
                                   sharpness);
        }

        public short GetFlash()
        {
            bool isValid = false;
            short value = GetSmartImageShortData(_SmartImageComments,
                                                 32,
                                                 false,
                                                 out isValid);
            return value;
        }

        public void SetFlash(short flash)
        {
            SetSmartImageShortData(_SmartImageComments,
                                   32,
                                   false,
                                   flash);
        }
        #endregion

        #region Smart Tags

        /// <summary>
        /// Read from the tags collection with the smart-tag flag set, and a missing entry reads as
        /// 0.
        /// </summary>
        public byte GetLCEnhancementLevel()
        {
            bool isValid = false;
            byte value = GetSmartImageByteData(_SmartImageTags,
                                               97,
                                               true,
                                               out isValid);
            return value;
        }

        /// <summary>
        /// With a null tags collection the level is dropped, and nothing is stored until
        /// SetToMetadataManager is called.
        /// </summary>
        public void SetLCEnhancementLevel(byte lcEnhancementLevel)
        {
            SetSmartImageByteData(_SmartImageTags,
                                  97,
                                  true,
                                  lcEnhancementLevel);
        }

        public byte GetRedEyeRemovalLevel()
        {
            bool isValid = false;
            byte value = GetSmartImageByteData(_SmartImageTags,
                                               113,
                                               true,
                                               out isValid);
            return value;
        }

        public void SetRedEyeRemovalLevel(byte redEyeRemovalLevel)
        {
            SetSmartImageByteData(_SmartImageTags,
                                  113,
                                  true,
                                  redEyeRemovalLevel);
        }

        #endregion
    }
}
