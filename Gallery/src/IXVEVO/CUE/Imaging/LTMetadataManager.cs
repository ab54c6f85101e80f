/*
 * Reads, formats and rewrites image metadata through the LEAD codecs. A file is loaded by name,
 * its Exif comments are read one tag at a time, and the results are turned into localized key and
 * value strings for display. Edits are only queued by SetMetadataObj and the smart-tag setters;
 * SaveFile applies the queue, sets app markers and JPEG quality, saves, and then calls
 * ClearComment for each queued comment. Each read opens a fresh Codecs object on the stored file
 * and the page last requested. Smart tags are fixed 26-byte ASCII hex records packed inside the
 * DeviceSettingDescription comment: GetTag and ParseTag unpack them, and MakeTag packs them.
 */
namespace IXVEVO.CUE.Imaging
{
    using System;
    using System.Collections;
    using System.Collections.Specialized;
    using System.Globalization;
    using System.IO;
    using System.Text;
    using LEAD.Drawing;
    using LEAD.Drawing.Imaging;
    using LEAD.Drawing.Imaging.Codecs;
    using Size = System.Drawing.Size;

    /// <summary>
    /// Implements IMetadataManager explicitly, so its members can only be called through an
    /// interface reference. That is why the class keeps _IMetadataManager pointing at itself and
    /// routes internal calls through it.
    /// </summary>
    public sealed class LTMetadataManager : IMetadataManager, ICloneable, IDisposable
    {
        /// <summary>
        /// Flags value passed unchanged to every Codecs.GetInfo call in this class.
        /// </summary>
        private const Codecs.GetInfoFlagsConstants GetInfoFlags = (Codecs.GetInfoFlagsConstants) 1;
        private static readonly ImageFormat[] FormatsWithComments = new ImageFormat[] { (ImageFormat) 96, (ImageFormat) 98, (ImageFormat) 101, (ImageFormat) 97, (ImageFormat) 10, (ImageFormat) 11, (ImageFormat) 3, (ImageFormat) 138, (ImageFormat) 167, (ImageFormat) 17, (ImageFormat) 93, (ImageFormat) 94, (ImageFormat) 80, (ImageFormat) 82 };
        /// <summary>
        /// Formats that IsExif accepts. Only these formats have their comments read by the list
        /// methods and their app markers loaded by LoadData.
        /// </summary>
        private static readonly ImageFormat[] ExifFormats = new ImageFormat[] { ImageFormat.Exif, ImageFormat.ExifJpeg, ImageFormat.ExifJpeg411, ImageFormat.ExifYcc };
        /// <summary>
        /// Short-form path of the loaded file. While it is empty, methods that test its Length
        /// throw MetadataManagerException and the format queries return -1.
        /// </summary>
        private string _FileName = string.Empty;
        /// <summary>
        /// Queue of comments waiting to be written. SetMetadataObj appends to it, SaveFile applies
        /// it, and nothing in this class removes entries, so every later save applies them again.
        /// </summary>
        private MetadataCollection _CommentsToSet = new MetadataCollection();
        /// <summary>
        /// App markers loaded from an Exif source file in LoadData and handed to the codec on save.
        /// It is null for non-Exif sources until SaveFile creates an empty collection for an Exif
        /// output format.
        /// </summary>
        private MarkerCollection _AppMarkerCollection = null;
        /// <summary>
        /// Always this instance, viewed through the interface so that the explicit implementations
        /// can call one another.
        /// </summary>
        private IMetadataManager _IMetadataManager = null;
        /// <summary>
        /// Page used by every later GetInfo call that reads metadata. It is set by the two format
        /// queries and reset to 0 when a different file is loaded.
        /// </summary>
        private int _LastPageRequested = 0;
        /// <summary>
        /// Formats for which CanSetQFactor lets SaveFile pass _QFactor to the codec.
        /// </summary>
        private static readonly ImageFormat[] JpegFormats = new ImageFormat[] { ImageFormat.Jpeg, ImageFormat.ExifJpeg, ImageFormat.ExifJpeg411, ImageFormat.ExifYcc, ImageFormat.JTif };
        /// <summary>
        /// Quality factor applied on JPEG-family saves. Callers change it with SetSaveQFactor.
        /// </summary>
        private int _QFactor = 2;

        /// <summary>
        /// Creates a manager with no file loaded. LoadFileData must be called before any read or
        /// save that checks _FileName.
        /// </summary>
        internal LTMetadataManager()
        {
            this._IMetadataManager = this;
        }

        /// <summary>
        /// Loads the given file right away. Any failure during loading, including the
        /// MetadataManagerException that LoadData raises, is wrapped again with the original
        /// exception kept as the inner exception.
        /// </summary>
        internal LTMetadataManager(string filename)
        {
            this._IMetadataManager = this;
            if (this._IMetadataManager == null)
            {
                throw new MetadataManagerException("Couldn't create MetadataManager.");
            }
            try
            {
                this._IMetadataManager.LoadFileData(filename);
            }
            catch (Exception exception)
            {
                throw new MetadataManagerException(exception.Message, exception);
            }
        }

        /// <summary>
        /// Explicit ICloneable entry point that forwards to the typed Clone.
        /// </summary>
        object ICloneable.Clone()
        {
            return this.Clone();
        }

        /// <summary>
        /// Builds the copy by loading the same file again, which repeats GetInfo and the marker
        /// load. Only the comment queue is carried over, through MetadataCollection.Clone; the
        /// copy's page is reset to 0 and its quality factor to 2.
        /// </summary>
        internal LTMetadataManager Clone()
        {
            LTMetadataManager manager = new LTMetadataManager(this._FileName);
            manager._CommentsToSet = this._CommentsToSet.Clone();
            return manager;
        }

        /// <summary>
        /// Suppresses finalization first, so that the finalizer's Dispose(false) never runs after
        /// an explicit dispose.
        /// </summary>
        void IDisposable.Dispose()
        {
            GC.SuppressFinalize(this);
            this.Dispose(true);
        }

        string IMetadataManager.FileName
        {
            get
            {
                return this._FileName;
            }
        }

        /// <summary>
        /// Records the page even when no file is loaded, because later metadata reads use that
        /// page. The method returns -1 when no file is loaded or when GetInfo throws for any
        /// reason, so callers must treat -1 as "unknown".
        /// </summary>
        int IMetadataManager.GetCurrentPixelFormat(int page)
        {
            this._LastPageRequested = page;
            if ((this._FileName != null) && (this._FileName.Length != 0))
            {
                try
                {
                    using (Codecs codecs = new Codecs())
                    {
                        codecs.GetInfo(this._FileName, page, GetInfoFlags);
                        return (int) codecs.InfoPixelFormat;
                    }
                }
                catch (Exception exception)
                {
                    exception.Message.ToString();
                    return -1;
                }
                catch
                {
                    return -1;
                }
            }
            return -1;
        }

        /// <summary>
        /// Works like GetCurrentPixelFormat but returns the ImageFormat value cast to int, the same
        /// encoding the Save overloads take as imageFormat. It returns -1 when no file is loaded or
        /// when reading fails.
        /// </summary>
        int IMetadataManager.GetCurrentImageFormat(int page)
        {
            this._LastPageRequested = page;
            if ((this._FileName != null) && (this._FileName.Length != 0))
            {
                try
                {
                    using (Codecs codecs = new Codecs())
                    {
                        codecs.GetInfo(this._FileName, page, GetInfoFlags);
                        return (int) codecs.InfoImageFormat;
                    }
                }
                catch (Exception exception)
                {
                    exception.Message.ToString();
                    return -1;
                }
                catch
                {
                    return -1;
                }
            }
            return -1;
        }

        /// <summary>
        /// Returns an empty collection for non-Exif files. For Exif files it tries every comment
        /// type from 0 through 244 (245 IDs) on the last requested page.
        /// </summary>
        MetadataCollection IMetadataManager.GetStandardComments()
        {
            if (this._IMetadataManager == null)
            {
                throw new MetadataManagerException("Don't have a MetadataManager.");
            }
            if (this._FileName.Length <= 0)
            {
                throw new MetadataManagerException("Cannot GetStandardComments when a file has not been loaded");
            }
            MetadataCollection comments = new MetadataCollection();
            using (Codecs codecs = new Codecs())
            {
                codecs.GetInfo(this._FileName, this._LastPageRequested, GetInfoFlags);
                if (this.IsExif(codecs.InfoImageFormat))
                {
                    for (Comment.TypeConstants type = (Comment.TypeConstants) 0; ((int) type) <= 244; type = (Comment.TypeConstants) (((int) type) + 1))
                    {
                        try
                        {
                            // A failing ID is skipped silently. A null result for a missing tag is
                            // added without the null check that the display and smart-image
                            // variants make.
                            comments.Add(this._IMetadataManager.GetMetadataObj((int) type));
                        }
                        catch (Exception exception)
                        {
                            exception.Message.ToString();
                        }
                    }
                }
            }
            return comments;
        }

        /// <summary>
        /// Reads only the IDs listed in LTMetadata.DisplayComments, in that order, skipping IDs
        /// that are missing or fail to read. Non-Exif files yield an empty collection.
        /// GetDisplayCompleteMetadataList builds its strings from this result.
        /// </summary>
        MetadataCollection IMetadataManager.GetDisplayComments()
        {
            if (this._IMetadataManager == null)
            {
                throw new MetadataManagerException("Don't have a MetadataManager.");
            }
            if (this._FileName.Length <= 0)
            {
                throw new MetadataManagerException("Cannot GetDisplayComments when a file has not been loaded");
            }
            MetadataCollection comments = new MetadataCollection();
            using (Codecs codecs = new Codecs())
            {
                codecs.GetInfo(this._FileName, this._LastPageRequested, GetInfoFlags);
                if (this.IsExif(codecs.InfoImageFormat))
                {
                    for (int i = 0; i < LTMetadata.DisplayComments.Length; i++)
                    {
                        try
                        {
                            IMetadata metadataObj = this._IMetadataManager.GetMetadataObj((int) LTMetadata.DisplayComments[i]);
                            if (metadataObj != null)
                            {
                                comments.Add(metadataObj);
                            }
                        }
                        catch (Exception exception)
                        {
                            exception.Message.ToString();
                        }
                    }
                }
            }
            return comments;
        }

        /// <summary>
        /// Same pattern as GetDisplayComments, but over LTMetadata.SmartImageComments.
        /// </summary>
        MetadataCollection IMetadataManager.GetAllSmartImageComments()
        {
            if (this._IMetadataManager == null)
            {
                throw new MetadataManagerException("Don't have a MetadataManager.");
            }
            if (this._FileName.Length <= 0)
            {
                throw new MetadataManagerException("Cannot GetAllSmartImageComments when a file has not been loaded");
            }
            MetadataCollection comments = new MetadataCollection();
            using (Codecs codecs = new Codecs())
            {
                codecs.GetInfo(this._FileName, this._LastPageRequested, GetInfoFlags);
                if (this.IsExif(codecs.InfoImageFormat))
                {
                    for (int i = 0; i < LTMetadata.SmartImageComments.Length; i++)
                    {
                        try
                        {
                            IMetadata metadataObj = this._IMetadataManager.GetMetadataObj((int) LTMetadata.SmartImageComments[i]);
                            if (metadataObj != null)
                            {
                                comments.Add(metadataObj);
                            }
                        }
                        catch (Exception exception)
                        {
                            exception.Message.ToString();
                        }
                    }
                }
            }
            return comments;
        }

        /// <summary>
        /// Only queues each comment through SetMetadataObj; nothing is written until a save. A null
        /// collection throws on the Count access.
        /// </summary>
        void IMetadataManager.SetAllMetadataCollectionComments(MetadataCollection commentsToSet)
        {
            for (int i = 0; i < commentsToSet.Count; i++)
            {
                this._IMetadataManager.SetMetadataObj(commentsToSet[i]);
            }
        }

        /// <summary>
        /// Reads one comment from the loaded file on _LastPageRequested. It returns null when
        /// LTMetadata.ReadAndSetTag finds no comment for that ID. Unlike the list methods, it does
        /// not check whether the format is Exif.
        /// </summary>
        IMetadata IMetadataManager.GetMetadataObj(int metadataID)
        {
            if (this._FileName.Length <= 0)
            {
                throw new MetadataManagerException("Cannot GetMetadataObj when a file has not been loaded");
            }
            try
            {
                // The lock object is the shared Type instance, so every manager in the process
                // reads tags one at a time. SetCommentsToSetCollection and
                // ClearCommentsToSetCollection take the same lock.
                lock (typeof(IMetadataManager))
                {
                    using (Codecs codecs = new Codecs())
                    {
                        codecs.GetInfo(this._FileName, this._LastPageRequested, GetInfoFlags);
                        Comment comment = LTMetadata.ReadAndSetTag(this._FileName, codecs, (Comment.TypeConstants) metadataID);
                        if (comment != null)
                        {
                            return new LTMetadata(this._FileName, metadataID, comment);
                        }
                        return null;
                    }
                }
            }
            catch (SystemException exception)
            {
                // Only SystemException-derived failures are wrapped here; any other exception type
                // reaches the caller unchanged.
                throw new MetadataManagerException("Couldn't get metadata object: " + exception.Message, exception);
            }
        }

        /// <summary>
        /// Appends without checking for an existing entry with the same ID, so queuing a tag twice
        /// leaves both entries in the queue.
        /// </summary>
        void IMetadataManager.SetMetadataObj(IMetadata metadata)
        {
            this._CommentsToSet.Add(metadata);
        }

        /// <summary>
        /// Runs only when a file is loaded, and calls ClearComment on one Codecs object for every
        /// type ID from 0 through 244, reusing a single LTMetadata whose ID changes each turn.
        /// Failures for individual IDs are ignored. The comment queue is left as it is.
        /// </summary>
        void IMetadataManager.ClearAll()
        {
            if ((this._FileName != null) && (this._FileName.Length != 0))
            {
                using (Codecs codecs = new Codecs())
                {
                    LTMetadata metadata = new LTMetadata();
                    for (Comment.TypeConstants type = (Comment.TypeConstants) 0; ((int) type) <= 244; type = (Comment.TypeConstants) (((int) type) + 1))
                    {
                        try
                        {
                            ((IMetadata) metadata).ID = (int) type;
                            metadata.ClearComment(codecs);
                        }
                        catch
                        {
                        }
                    }
                }
            }
        }

        /// <summary>
        /// The value is only stored here; SaveFile uses it for JPEG-family output formats.
        /// </summary>
        void IMetadataManager.SetSaveQFactor(int qValue)
        {
            this._QFactor = qValue;
        }

        /// <summary>
        /// Re-saves the loaded file to a new path, keeping the source's format and pixel format as
        /// read from the last requested page. Save modify is 0, there is no stamp size, and the
        /// page is 1.
        /// </summary>
        void IMetadataManager.Save(string longOutputFileName)
        {
            if (this._FileName.Length <= 0)
            {
                throw new MetadataManagerException("In order to call Save() with only the output parameter, you need to LoadData() or se the constructor that takes a file name");
            }
            ImageFormat infoImageFormat;
            PixelFormat infoPixelFormat;
            // The output name is converted to its short form here, and the seven-argument overload
            // converts the result again before writing.
            string shortFilename = IXVEVO.CUE.IO.PathUtilities.LegacyPaths.GetShortFilename(longOutputFileName, true);
            using (Codecs codecs = new Codecs())
            {
                codecs.GetInfo(this._FileName, this._LastPageRequested, GetInfoFlags);
                infoImageFormat = codecs.InfoImageFormat;
                infoPixelFormat = codecs.InfoPixelFormat;
            }
            // The image is loaded by this method, so the using block disposes it once the save
            // returns or throws.
            using (Image image = Image.FromFile(this._FileName))
            {
                this._IMetadataManager.Save(image, shortFilename, (int) infoImageFormat, (int) infoPixelFormat, 0, Size.Empty, 1);
            }
        }

        /// <summary>
        /// Same as the seven-argument overload with modify set to 0.
        /// </summary>
        void IMetadataManager.Save(object image, string longOutputFileName, int imageFormat, int pixelFormat, Size stampSize, int page)
        {
            string shortFilename = IXVEVO.CUE.IO.PathUtilities.LegacyPaths.GetShortFilename(longOutputFileName, true);
            this._IMetadataManager.Save(image, shortFilename, imageFormat, pixelFormat, 0, stampSize, page);
        }

        /// <summary>
        /// Accepts null, a System.Drawing.Image, or a LEAD Image. For null and System.Drawing.Image
        /// this method creates the LEAD image and disposes it. A LEAD Image passed in stays owned
        /// by the caller. A passed stampSize other than Size.Empty selects the stamp save in
        /// SaveFile.
        /// </summary>
        void IMetadataManager.Save(object image, string longOutputFileName, int imageFormat, int pixelFormat, int modify, Size stampSize, int page)
        {
            Image leadImage = null;
            string shortFilename = IXVEVO.CUE.IO.PathUtilities.LegacyPaths.GetShortFilename(longOutputFileName, true);
            if (image == null)
            {
                try
                {
                    // With no image passed, the loaded source file is re-read from disk, so a
                    // manager with no file loaded fails here and the failure is wrapped.
                    leadImage = Image.FromFile(this._FileName);
                    this.SaveFile(leadImage, shortFilename, imageFormat, pixelFormat, modify, page, stampSize);
                }
                catch (UnauthorizedAccessException exception)
                {
                    exception.Message.ToString();
                    // Access-denied failures are rethrown unchanged so that callers can tell
                    // permission problems apart from other save errors, which are wrapped.
                    throw;
                }
                catch (Exception exception)
                {
                    throw new MetadataManagerException("Couldn't save file: " + exception.Message, exception);
                }
                catch
                {
                    throw new MetadataManagerException("Couldn't save file.");
                }
                finally
                {
                    if (leadImage != null)
                    {
                        leadImage.Dispose();
                    }
                }
            }
            else if (typeof(System.Drawing.Image).IsAssignableFrom(image.GetType()))
            {
                try
                {
                    // The conversion makes a separate LEAD image, which the finally block
                    // disposes; the caller's System.Drawing.Image is left alone.
                    leadImage = Image.FromImage((System.Drawing.Image) image);
                    this.SaveFile(leadImage, shortFilename, imageFormat, pixelFormat, modify, page, stampSize);
                }
                catch (Exception exception)
                {
                    throw new MetadataManagerException("Save failed: " + exception.Message, exception);
                }
                catch
                {
                    throw new MetadataManagerException("Save failed.");
                }
                finally
                {
                    if (leadImage != null)
                    {
                        leadImage.Dispose();
                    }
                }
            }
            else
            {
                // A caller's LEAD image is used directly and not disposed, and exceptions from
                // SaveFile propagate without wrapping on this path.
                if (typeof(Image).IsAssignableFrom(image.GetType()))
                {
                    leadImage = (Image) image;
                    this.SaveFile(leadImage, shortFilename, imageFormat, pixelFormat, modify, page, stampSize);
                    return;
                }
                throw new ArgumentException("Invalid image object.", "image");
            }
        }

        /// <summary>
        /// Writes the image to a stream through the codec only. Unlike the file overloads, it
        /// applies no queued comments, no app markers and no quality factor. Both the stream and
        /// the image are required.
        /// </summary>
        void IMetadataManager.Save(object image, Stream stream, int imageFormat, int pixelFormat, int modify, int page)
        {
            if (stream == null)
            {
                throw new ArgumentNullException("stream", "Couldn't save file.");
            }
            Image leadImage = null;
            bool ownsLeadImage = false;
            if (image == null)
            {
                throw new ArgumentNullException("image", "Image can't be null when using a stream.");
            }
            if (typeof(System.Drawing.Image).IsAssignableFrom(image.GetType()))
            {
                try
                {
                    // Set before the conversion so that the finally block disposes whatever
                    // FromImage produced, even if a later step fails.
                    ownsLeadImage = true;
                    leadImage = Image.FromImage((System.Drawing.Image) image);
                    if (leadImage == null)
                    {
                        throw new MetadataManagerException("LEAD image is null.");
                    }
                }
                catch (Exception exception)
                {
                    throw new MetadataManagerException("Exception when getting LEAD image: ", exception);
                }
                catch
                {
                    throw new MetadataManagerException("Exception when getting LEAD image.");
                }
            }
            else if (typeof(Image).IsAssignableFrom(image.GetType()))
            {
                leadImage = (Image) image;
            }
            else
            {
                throw new ArgumentException("image", "Not a System.Drawing.Image or a LEAD.Drawing.Image");
            }
            try
            {
                using (Codecs codecs = new Codecs())
                {
                    // The page to write is set on the codec object rather than passed to Save.
                    codecs.SavePage = page;
                    codecs.Save(leadImage, stream, (ImageFormat) imageFormat, (PixelFormat) pixelFormat, (Codecs.SaveModifyConstants) modify);
                }
            }
            catch (Exception exception)
            {
                throw new MetadataManagerException(exception.Message, exception);
            }
            catch
            {
                throw new MetadataManagerException("Save Failed.");
            }
            finally
            {
                // A LEAD image supplied by the caller is never disposed here; only the converted
                // copy is.
                if (ownsLeadImage && (leadImage != null))
                {
                    leadImage.Dispose();
                }
            }
        }

        /// <summary>
        /// Converts the name to its short form before LoadData. Because LoadData compares names,
        /// loading the same file twice keeps the current markers and page.
        /// </summary>
        void IMetadataManager.LoadFileData(string longFileName)
        {
            string shortFilename = IXVEVO.CUE.IO.PathUtilities.LegacyPaths.GetShortFilename(longFileName);
            this.LoadData(shortFilename);
        }

        /// <summary>
        /// Behaves exactly like LoadFileData.
        /// </summary>
        void IMetadataManager.LoadFileDataAll(string longFileName)
        {
            string shortFilename = IXVEVO.CUE.IO.PathUtilities.LegacyPaths.GetShortFilename(longFileName);
            this.LoadData(shortFilename);
        }

        /// <summary>
        /// Tests writability by opening the path for read and write access. Because of
        /// FileMode.OpenOrCreate, a missing file is created as an empty file as a side effect. Any
        /// exception yields false.
        /// </summary>
        bool IMetadataManager.FileWritable(string path)
        {
            FileStream stream = null;
            try
            {
                stream = File.Open(path, FileMode.OpenOrCreate, FileAccess.ReadWrite);
            }
            catch (UnauthorizedAccessException)
            {
                return false;
            }
            catch (Exception)
            {
                return false;
            }
            finally
            {
                if (stream != null)
                {
                    stream.Close();
                }
            }
            return true;
        }

        /// <summary>
        /// Unpacks smart tags from the DeviceSettingDescription comment. The buffer holds a 2-byte
        /// version that must be 1, a 2-byte tag count, and then that many records, each ending in
        /// two zero bytes. A missing comment, null data, a buffer shorter than 4 bytes or another
        /// version gives an empty collection. The Data must be a byte array or the cast throws.
        /// </summary>
        MetadataCollection IMetadataManager.GetAllSmartTags()
        {
            MetadataCollection smartTags = new MetadataCollection();
            IMetadata metadataObj = this._IMetadataManager.GetMetadataObj(LTStandardComment.DeviceSettingDescription);
            if (metadataObj != null)
            {
                if (metadataObj.Data == null)
                {
                    return smartTags;
                }
                byte[] data = (byte[]) metadataObj.Data;
                if (data.Length < 4)
                {
                    return smartTags;
                }
                // First reads the header big-endian: on a little-endian host, swapping the bytes
                // before BitConverter makes 00 01 read as 1. This matches what SetAllSmartTags
                // writes.
                byte[] versionBytes = new byte[] { data[1], data[0] };
                byte[] countBytes = new byte[] { data[3], data[2] };
                ushort version = BitConverter.ToUInt16(versionBytes, 0);
                // If the big-endian read is not 1, the header is read again in host byte order.
                // For example, 01 00 03 00 gives version 1 and count 3 on a little-endian host.
                if (version != 1)
                {
                    versionBytes = new byte[] { data[0], data[1] };
                    countBytes = new byte[] { data[2], data[3] };
                    version = BitConverter.ToUInt16(versionBytes, 0);
                }
                if (version != 1)
                {
                    return smartTags;
                }
                ushort tagCount = BitConverter.ToUInt16(countBytes, 0);
                // Records start right after the 4-byte header. GetTag advances this index past
                // each record and its terminator.
                uint startindex = 4;
                ArrayList tags = new ArrayList();
                for (int i = 0; i < tagCount; i++)
                {
                    // If the buffer holds fewer records than the header claims, the extra calls
                    // return empty arrays, which ParseTag leaves unparsed.
                    byte[] tag = this.GetTag(data, ref startindex);
                    tags.Add(tag);
                }
                for (int j = 0; j < tags.Count; j++)
                {
                    IMetadata smartTag = new LTMetadata();
                    this.ParseTag((byte[]) tags[j], smartTag);
                    try
                    {
                        // Only tags that ParseTag gave data are returned. Records shorter than 26
                        // bytes, unhandled types and a count of 0 leave Data unassigned.
                        if (smartTag.Data != null)
                        {
                            smartTags.Add(smartTag);
                        }
                    }
                    catch (Exception exception)
                    {
                        exception.Message.ToString();
                    }
                }
            }
            return smartTags;
        }

        /// <summary>
        /// Merges the given tags into those already stored in the file and queues the result as one
        /// DeviceSettingDescription comment. An empty input does nothing. The existing tags are
        /// read from disk, so two calls without a save in between each start from the file's tags,
        /// and both results are queued.
        /// </summary>
        void IMetadataManager.SetAllSmartTags(MetadataCollection smartTags)
        {
            if (smartTags.Count != 0)
            {
                IMetadata dataObj = new LTMetadata();
                // This object is the container comment itself, so it is not marked as a smart tag.
                dataObj.IsSmartTag = false;
                dataObj.ID = LTStandardComment.DeviceSettingDescription;
                MetadataCollection existingTags = this._IMetadataManager.GetAllSmartTags();
                MetadataCollection mergedTags = existingTags.Clone();
                for (int i = 0; i < smartTags.Count; i++)
                {
                    bool replaced = false;
                    // A tag whose ID matches an existing one replaces it in place and keeps its
                    // position. Tags with new IDs are appended in input order.
                    for (int j = 0; j < mergedTags.Count; j++)
                    {
                        if (mergedTags[j].ID == smartTags[i].ID)
                        {
                            mergedTags[j] = smartTags[i];
                            replaced = true;
                            break;
                        }
                    }
                    if (!replaced)
                    {
                        mergedTags.Add(smartTags[i]);
                    }
                }
                ushort version = 1;
                // The count is truncated to 16 bits, matching the 2-byte header field that
                // GetAllSmartTags reads.
                ushort count = (ushort) mergedTags.Count;
                int index = 0;
                // Each record takes 28 bytes (a 26-byte MakeTag record plus two terminator zeros),
                // after a 4-byte header. For example, two tags need 2 × 28 + 4 = 60 bytes.
                int length = (count * 0x1c) + 4;
                byte[] data = new byte[length];
                // Version 1 and then the count, each written most significant byte first by
                // WriteUInt16.
                this.WriteUInt16(version, data, ref index);
                this.WriteUInt16(count, data, ref index);
                for (int k = 0; k < mergedTags.Count; k++)
                {
                    byte[] tag = this.MakeTag(mergedTags[k]);
                    tag.CopyTo(data, index);
                    // MakeTag always returns a 26-byte array, so the index moves by a fixed 0x1a.
                    // The two zero bytes that follow are the record terminator GetTag looks for.
                    index += 0x1a;
                    data[index++] = 0;
                    data[index++] = 0;
                }
                dataObj.Data = data;
                // Only queued; the tags reach the file on the next SaveFile.
                this._IMetadataManager.SetMetadataObj(dataObj);
            }
        }

        void IMetadataManager.ClearSmartTag(int smartTagID)
        {
        }

        void IMetadataManager.ClearAllSmartTags()
        {
        }

        /// <summary>
        /// Adds one localized key and value pair when desiredTag is found among the keys of the
        /// complete list. The match is exact and case-sensitive. A missing tag adds nothing. The
        /// value comes from the same position in tagValues.
        /// </summary>
        private void AddAppropriateValue(string desiredTag, StringCollection tagKeys, StringCollection tagValues, ref StringCollection tagDesiredKeys, ref StringCollection tagDesiredValues, Resources resources)
        {
            string value = "";
            string key = "";
            if (tagKeys.Contains(desiredTag))
            {
                value = tagValues[tagKeys.IndexOf(desiredTag)];
                // Only the resource lookup uses the substituted name; the value was already taken
                // under ExposureTime.
                if (desiredTag == "ExposureTime")
                {
                    desiredTag = "ShutterSpeedValue";
                }
                // The key text is looked up by the tag name in the current UI culture.
                key = resources.StringResourceManager.GetString(desiredTag, CultureInfo.CurrentUICulture);
                tagDesiredKeys.Add(key);
                tagDesiredValues.Add(value);
            }
        }

        /// <summary>
        /// Builds the short display list: image dimensions first, then exposure time, f-number,
        /// ISO, flash and exposure bias, for those tags that the complete list contains. It always
        /// returns true and throws only when no file is loaded.
        /// </summary>
        bool IMetadataManager.GetDisplayShortMetadataList(out StringCollection tagKeyCollection, out StringCollection tagValueCollection)
        {
            if (this._FileName.Length <= 0)
            {
                throw new MetadataManagerException("Cannot GetDisplayShortMetadataList when a file has not been loaded");
            }
            tagKeyCollection = new StringCollection();
            tagValueCollection = new StringCollection();
            StringCollection tagKeys = null;
            StringCollection tagValues = null;
            Resources resources = new Resources();
            // The complete list supplies the formatted values that the helper picks from by tag
            // name.
            this._IMetadataManager.GetDisplayCompleteMetadataList(out tagKeys, out tagValues);
            Size infoSize = Size.Empty;
            using (Codecs codecs = new Codecs())
            {
                // Dimensions are read from page 1, not from _LastPageRequested.
                codecs.GetInfo(this._FileName, 1, GetInfoFlags);
                infoSize = codecs.InfoSize;
            }
            // Dimensions are always added, even when no Exif tag matched.
            this.AddWidthAndHeightValue(infoSize, ref tagKeyCollection, ref tagValueCollection, resources);
            this.AddAppropriateValue(Comment.TypeConstants.ExposureTime.ToString(), tagKeys, tagValues, ref tagKeyCollection, ref tagValueCollection, resources);
            this.AddAppropriateValue(Comment.TypeConstants.FNumber.ToString(), tagKeys, tagValues, ref tagKeyCollection, ref tagValueCollection, resources);
            this.AddAppropriateValue(Comment.TypeConstants.IsoSpeedRatings.ToString(), tagKeys, tagValues, ref tagKeyCollection, ref tagValueCollection, resources);
            this.AddAppropriateValue(Comment.TypeConstants.Flash.ToString(), tagKeys, tagValues, ref tagKeyCollection, ref tagValueCollection, resources);
            this.AddAppropriateValue(Comment.TypeConstants.ExposureBias.ToString(), tagKeys, tagValues, ref tagKeyCollection, ref tagValueCollection, resources);
            return true;
        }

        /// <summary>
        /// Same as the short list but with more tags. Resolution is always inserted after exposure
        /// bias, and the rest follow in a fixed order ending with the Exif version.
        /// </summary>
        bool IMetadataManager.GetDisplayLongMetadataList(out StringCollection tagKeyCollection, out StringCollection tagValueCollection)
        {
            if (this._FileName.Length <= 0)
            {
                throw new MetadataManagerException("Cannot GetDisplayLongMetadataList when a file has not been loaded");
            }
            tagKeyCollection = new StringCollection();
            tagValueCollection = new StringCollection();
            StringCollection tagKeys = null;
            StringCollection tagValues = null;
            Resources resources = new Resources();
            this._IMetadataManager.GetDisplayCompleteMetadataList(out tagKeys, out tagValues);
            Size infoSize = Size.Empty;
            Size resolutionSize = Size.Empty;
            using (Codecs codecs = new Codecs())
            {
                // Both the size and the resolution come from one GetInfo call on page 1.
                codecs.GetInfo(this._FileName, 1, GetInfoFlags);
                infoSize = codecs.InfoSize;
                resolutionSize = codecs.InfoResolutionSize;
            }
            this.AddWidthAndHeightValue(infoSize, ref tagKeyCollection, ref tagValueCollection, resources);
            this.AddAppropriateValue(Comment.TypeConstants.ExposureTime.ToString(), tagKeys, tagValues, ref tagKeyCollection, ref tagValueCollection, resources);
            this.AddAppropriateValue(Comment.TypeConstants.FNumber.ToString(), tagKeys, tagValues, ref tagKeyCollection, ref tagValueCollection, resources);
            this.AddAppropriateValue(Comment.TypeConstants.IsoSpeedRatings.ToString(), tagKeys, tagValues, ref tagKeyCollection, ref tagValueCollection, resources);
            this.AddAppropriateValue(Comment.TypeConstants.Flash.ToString(), tagKeys, tagValues, ref tagKeyCollection, ref tagValueCollection, resources);
            this.AddAppropriateValue(Comment.TypeConstants.ExposureProgram.ToString(), tagKeys, tagValues, ref tagKeyCollection, ref tagValueCollection, resources);
            this.AddAppropriateValue(Comment.TypeConstants.ExposureBias.ToString(), tagKeys, tagValues, ref tagKeyCollection, ref tagValueCollection, resources);
            this.AddXAndYResolution(resolutionSize, ref tagKeyCollection, ref tagValueCollection, resources);
            this.AddAppropriateValue(Comment.TypeConstants.MeteringMode.ToString(), tagKeys, tagValues, ref tagKeyCollection, ref tagValueCollection, resources);
            this.AddAppropriateValue(Comment.TypeConstants.WhiteBalance.ToString(), tagKeys, tagValues, ref tagKeyCollection, ref tagValueCollection, resources);
            this.AddAppropriateValue(Comment.TypeConstants.Contrast.ToString(), tagKeys, tagValues, ref tagKeyCollection, ref tagValueCollection, resources);
            this.AddAppropriateValue(Comment.TypeConstants.Saturation.ToString(), tagKeys, tagValues, ref tagKeyCollection, ref tagValueCollection, resources);
            this.AddAppropriateValue(Comment.TypeConstants.Sharpness.ToString(), tagKeys, tagValues, ref tagKeyCollection, ref tagValueCollection, resources);
            this.AddAppropriateValue(Comment.TypeConstants.FocalLength.ToString(), tagKeys, tagValues, ref tagKeyCollection, ref tagValueCollection, resources);
            this.AddAppropriateValue(Comment.TypeConstants.FocalLengthIn35mmFilm.ToString(), tagKeys, tagValues, ref tagKeyCollection, ref tagValueCollection, resources);
            this.AddAppropriateValue(Comment.TypeConstants.DigitalZoomRatio.ToString(), tagKeys, tagValues, ref tagKeyCollection, ref tagValueCollection, resources);
            this.AddAppropriateValue(Comment.TypeConstants.EXIFDATETIME.ToString(), tagKeys, tagValues, ref tagKeyCollection, ref tagValueCollection, resources);
            this.AddAppropriateValue(Comment.TypeConstants.MAKER.ToString(), tagKeys, tagValues, ref tagKeyCollection, ref tagValueCollection, resources);
            this.AddAppropriateValue(Comment.TypeConstants.MODEL.ToString(), tagKeys, tagValues, ref tagKeyCollection, ref tagValueCollection, resources);
            this.AddAppropriateValue(Comment.TypeConstants.EXIF_ARTIST.ToString(), tagKeys, tagValues, ref tagKeyCollection, ref tagValueCollection, resources);
            this.AddAppropriateValue(Comment.TypeConstants.GPSLATITUDE.ToString(), tagKeys, tagValues, ref tagKeyCollection, ref tagValueCollection, resources);
            this.AddAppropriateValue(Comment.TypeConstants.GPSLONGITUDE.ToString(), tagKeys, tagValues, ref tagKeyCollection, ref tagValueCollection, resources);
            this.AddAppropriateValue(Comment.TypeConstants.ExifVersion.ToString(), tagKeys, tagValues, ref tagKeyCollection, ref tagValueCollection, resources);
            return true;
        }

        /// <summary>
        /// Turns each display comment that has data into a string, choosing the conversion by the
        /// runtime type of Data and, for some IDs, by the tag ID. Pairs come out in
        /// GetDisplayComments order. An entry is kept only when it has a friendly name and a
        /// non-empty value, so every formatter that returns "" removes its tag from the list.
        /// </summary>
        bool IMetadataManager.GetDisplayCompleteMetadataList(out StringCollection tagKeyCollection, out StringCollection tagValueCollection)
        {
            tagKeyCollection = new StringCollection();
            tagValueCollection = new StringCollection();
            Resources resources = new Resources();
            MetadataCollection displayComments = this._IMetadataManager.GetDisplayComments();
            for (int i = 0; i < displayComments.Count; i++)
            {
                if ((displayComments[i] != null) && (displayComments[i].Data != null))
                {
                    string friendlyName = displayComments[i].FriendlyName;
                    string value = "";
                    int id = displayComments[i].ID;
                    Type type = displayComments[i].Data.GetType();
                    if (type.Equals(typeof(string)))
                    {
                        // Exif date text uses colons in the date part. A colon at index 4 and the
                        // next colon at index 7 are each replaced with a slash so that
                        // DateTime.Parse can read the text with the invariant culture. The time
                        // colons are left in place.
                        if (id == LTStandardComment.SzDateTimeOriginal)
                        {
                            string dateText = (string) displayComments[i].Data;
                            if (dateText.IndexOf(":") == 4)
                            {
                                dateText = dateText.Remove(4, 1);
                                dateText = dateText.Insert(4, "/");
                            }
                            if (dateText.IndexOf(":") == 7)
                            {
                                dateText = dateText.Remove(7, 1);
                                dateText = dateText.Insert(7, "/");
                            }
                            try
                            {
                                // The parsed date is shown in the current culture. If parsing
                                // fails, the unmodified text is shown instead.
                                value = DateTime.Parse(dateText, CultureInfo.InvariantCulture).ToString(CultureInfo.CurrentCulture);
                            }
                            catch
                            {
                                value = (string) displayComments[i].Data;
                            }
                        }
                        else
                        {
                            value = (string) displayComments[i].Data;
                        }
                    }
                    else if (type.Equals(typeof(int[])))
                    {
                        // Integer arrays are joined with no separator; for example, {1, 2} becomes
                        // "12".
                        StringBuilder builder = new StringBuilder();
                        int[] data = (int[]) displayComments[i].Data;
                        for (int n = 0; n < data.GetLength(0); n++)
                        {
                            builder.Append(data[n].ToString(CultureInfo.CurrentCulture));
                        }
                        value = builder.ToString();
                    }
                    else if (type.Equals(typeof(short[])))
                    {
                        // For the known IDs below, only the first element is used, and it is
                        // mapped to a localized word. Other IDs join all elements with no
                        // separator.
                        short[] shortValues = (short[]) displayComments[i].Data;
                        switch (id)
                        {
                            case LTStandardComment.MeteringMode:
                                value = this.GetMeteringModeString(shortValues[0], resources);
                                break;

                            case LTStandardComment.Flash:
                                value = this.GetFlashString(shortValues[0], resources);
                                break;

                            case LTStandardComment.Exposureprogram:
                                value = this.GetExposureProgString(shortValues[0], resources);
                                break;

                            case LTStandardComment.IsoSpeedRatings:
                                value = this.GetIsoSpeedRatings(shortValues[0], resources);
                                break;

                            case LTStandardComment.WhiteBalance:
                                value = this.GetWhiteBalanceString(shortValues[0], resources);
                                break;

                            case LTStandardComment.Contrast:
                                value = this.GetContrastString(shortValues[0], resources);
                                break;

                            case LTStandardComment.Saturation:
                                value = this.GetSaturationString(shortValues[0], resources);
                                break;

                            case LTStandardComment.Sharpness:
                                value = this.GetSharpnessString(shortValues[0], resources);
                                break;

                            default:
                            {
                                StringBuilder builder = new StringBuilder();
                                for (int n = 0; n < shortValues.GetLength(0); n++)
                                {
                                    builder.Append(shortValues[n].ToString(CultureInfo.CurrentCulture));
                                }
                                value = builder.ToString();
                                break;
                            }
                        }
                    }
                    else if (type.Equals(typeof(URational)))
                    {
                        switch (id)
                        {
                            case LTStandardComment.FNumber:
                            {
                                URational fNumber = (URational) displayComments[i].Data;
                                if (fNumber.Denominator != 0)
                                {
                                    // Shown with one or two decimals; for example, 28/10 gives
                                    // "2.8" and 8/1 gives "8.0". A zero denominator gives an empty
                                    // value, so the tag is dropped.
                                    decimal quotient = Decimal.Divide(fNumber.Numerator, fNumber.Denominator);
                                    value = string.Format(CultureInfo.CurrentCulture, "{0:#0.0#}", new object[] { quotient });
                                }
                                else
                                {
                                    value = "";
                                }
                                break;
                            }
                            case LTStandardComment.FocalLength:
                            {
                                URational focalLength = (URational) displayComments[i].Data;
                                if (focalLength.Denominator != 0)
                                {
                                    decimal quotient = Decimal.Divide(focalLength.Numerator, focalLength.Denominator);
                                    value = string.Format(CultureInfo.CurrentCulture, "{0:#0.0#}", new object[] { quotient });
                                }
                                else
                                {
                                    value = "";
                                }
                                break;
                            }
                            case LTStandardComment.ExposureTime:
                            {
                                URational exposureTime = (URational) displayComments[i].Data;
                                // Reduces the value to a 1/n or n/1 form using integer division.
                                // For example, 10/1250 becomes 1/125 and 3/1000 becomes 1/333,
                                // while 20/10 becomes 2/1.
                                if (exposureTime.Numerator < exposureTime.Denominator)
                                {
                                    exposureTime.Denominator /= exposureTime.Numerator;
                                    exposureTime.Numerator = 1;
                                }
                                else if (exposureTime.Numerator != 0)
                                {
                                    exposureTime.Numerator /= exposureTime.Denominator;
                                    exposureTime.Denominator = 1;
                                }
                                value = ((uint) exposureTime.Numerator).ToString(CultureInfo.CurrentCulture) + "/" + ((uint) exposureTime.Denominator).ToString(CultureInfo.CurrentCulture);
                                break;
                            }
                            case LTStandardComment.GpsLatitude:
                            case LTStandardComment.GpsLongitude:
                            {
                                // A single pair becomes its truncated quotient. A longer array is
                                // read as pairs, each shown as its truncated quotient followed by
                                // a space; for example, {40,1, 26,1, 4600,100} gives "40 26 46 ".
                                // Pairs with a zero denominator are skipped.
                                URational coordinate = (URational) displayComments[i].Data;
                                int dataLength = coordinate.Data.GetLength(0);
                                if (dataLength == 2)
                                {
                                    if (coordinate.Denominator != 0)
                                    {
                                        int quotient = coordinate.Numerator / coordinate.Denominator;
                                        value = quotient.ToString(CultureInfo.CurrentCulture);
                                    }
                                }
                                else
                                {
                                    for (int n = 0; n < dataLength; n += 2)
                                    {
                                        if (((dataLength - n) >= 2) && (coordinate.Data[n + 1] != 0))
                                        {
                                            int quotient = coordinate.Data[n] / coordinate.Data[n + 1];
                                            value = value + quotient.ToString(CultureInfo.CurrentCulture) + " ";
                                        }
                                    }
                                }
                                break;
                            }
                            default:
                            {
                                URational rational = (URational) displayComments[i].Data;
                                int dataLength = rational.Data.GetLength(0);
                                // Other unsigned rationals are shown as "numerator/denominator". A
                                // longer array becomes space-separated pairs, with an odd trailing
                                // element ignored.
                                if (dataLength == 2)
                                {
                                    value = ((uint) rational.Numerator).ToString(CultureInfo.CurrentCulture) + "/" + ((uint) rational.Denominator).ToString(CultureInfo.InvariantCulture);
                                }
                                else
                                {
                                    for (int n = 0; n < dataLength; n += 2)
                                    {
                                        if ((dataLength - n) >= 2)
                                        {
                                            value = value + ((uint) rational.Data[n]).ToString(CultureInfo.CurrentCulture) + "/" + ((uint) rational.Data[n + 1]) + " ";
                                        }
                                    }
                                }
                                break;
                            }
                        }
                    }
                    else if (type.Equals(typeof(Rational)))
                    {
                        // Exposure bias is signed and shown like the f-number; for example, -2/3
                        // gives "-0.67". A zero denominator drops the tag.
                        if (id == LTStandardComment.ExposureBias)
                        {
                            Rational exposureBias = (Rational) displayComments[i].Data;
                            if (exposureBias.Denominator != 0)
                            {
                                decimal quotient = Decimal.Divide(exposureBias.Numerator, exposureBias.Denominator);
                                value = string.Format(CultureInfo.CurrentCulture, "{0:#0.0#}", new object[] { quotient });
                            }
                            else
                            {
                                value = "";
                            }
                        }
                        else
                        {
                            Rational rational = (Rational) displayComments[i].Data;
                            int dataLength = rational.Data.GetLength(0);
                            // A single signed pair is shown as "numerator/denominator" in the
                            // current culture.
                            if (dataLength == 2)
                            {
                                value = rational.Numerator.ToString(CultureInfo.CurrentCulture) + "/" + rational.Denominator.ToString(CultureInfo.CurrentCulture);
                            }
                            else
                            {
                                for (int n = 0; n < dataLength; n += 2)
                                {
                                    if ((dataLength - n) >= 2)
                                    {
                                        value = rational.Data[n].ToString(CultureInfo.CurrentCulture) + "/" + rational.Data[n + 1] + " ";
                                    }
                                }
                            }
                        }
                    }
                    else if (type.Equals(typeof(double[])))
                    {
                        double[] doubleValues = (double[]) displayComments[i].Data;
                        for (int n = 0; n < doubleValues.GetLength(0); n++)
                        {
                            value = doubleValues[n].ToString(CultureInfo.CurrentCulture);
                        }
                    }
                    else if (type.Equals(typeof(float[])))
                    {
                        float[] floatValues = (float[]) displayComments[i].Data;
                        for (int n = 0; n < floatValues.GetLength(0); n++)
                        {
                            value = floatValues[n].ToString(CultureInfo.CurrentCulture);
                        }
                    }
                    else if (type.Equals(typeof(byte[])))
                    {
                        byte[] bytes = (byte[]) displayComments[i].Data;
                        string digits = "";
                        int length = bytes.GetLength(0);
                        for (int n = 0; n < length; n++)
                        {
                            // Each byte is taken as an ASCII digit by subtracting the code of '0'.
                            // For example, the bytes of "0220" give the text "0220". Bytes that
                            // are not digits turn into other, possibly negative, numbers.
                            int digit = bytes[n] - 0x30;
                            digits = digits + digit.ToString(CultureInfo.CurrentCulture);
                        }
                        // Only the Exif version is mapped to a localized name; other byte tags
                        // show the digit text as it is.
                        if (id == LTStandardComment.ExifVersion)
                        {
                            value = this.GetExifVersion(digits, resources);
                        }
                        else
                        {
                            value = digits;
                        }
                    }
                    // The friendly name is the key shown to the user, so tags without one are left
                    // out even when they have a value.
                    if ((friendlyName != null) && (value.Length > 0))
                    {
                        tagKeyCollection.Add(friendlyName);
                        tagValueCollection.Add(value);
                    }
                }
            }
            return true;
        }

        /// <summary>
        /// Always adds an entry formatted as width "x" height; for example, 1600 and 1200 give
        /// "1600x1200".
        /// </summary>
        private void AddWidthAndHeightValue(Size size, ref StringCollection tagKeyCollection, ref StringCollection tagValueCollection, Resources resources)
        {
            string key = resources.StringResourceManager.GetString("IMAGEDIMENSIONS", CultureInfo.CurrentUICulture);
            tagKeyCollection.Add(key);
            string value = size.Width + "x" + size.Height;
            tagValueCollection.Add(value);
        }

        /// <summary>
        /// Shows one number when both axes match; for example, 72 and 72 give "72", while 300 and
        /// 150 give "300x150".
        /// </summary>
        private void AddXAndYResolution(Size resolutionSize, ref StringCollection tagKeyCollection, ref StringCollection tagValueCollection, Resources resources)
        {
            string key = resources.StringResourceManager.GetString("RESOLUTION", CultureInfo.CurrentUICulture);
            tagKeyCollection.Add(key);
            string value = "";
            if (resolutionSize.Width == resolutionSize.Height)
            {
                value = resolutionSize.Width.ToString(CultureInfo.CurrentCulture);
            }
            else
            {
                value = resolutionSize.Width.ToString(CultureInfo.CurrentCulture) + "x" + resolutionSize.Height.ToString(CultureInfo.CurrentCulture);
            }
            tagValueCollection.Add(value);
        }

        /// <summary>
        /// An ISO value of 0 gives an empty string, so the caller drops the tag.
        /// </summary>
        private string GetIsoSpeedRatings(short isoSpeedValue, Resources resources)
        {
            string str = "";
            if (isoSpeedValue != 0)
            {
                str = isoSpeedValue.ToString(CultureInfo.CurrentCulture);
            }
            return str;
        }

        /// <summary>
        /// Only the digit texts "0210" and "0220" map to resource names; any other version gives an
        /// empty string and the tag is dropped.
        /// </summary>
        private string GetExifVersion(string exifVersionValue, Resources resources)
        {
            string str = "";
            if (exifVersionValue == "0210")
            {
                str = resources.StringResourceManager.GetString("EXIF_2_1", CultureInfo.CurrentUICulture);
                return str;
            }
            if (exifVersionValue == "0220")
            {
                str = resources.StringResourceManager.GetString("EXIF_2_2", CultureInfo.CurrentUICulture);
            }
            return str;
        }

        /// <summary>
        /// Values 1 through 8 each map to a named program. Every other value, including 0 and
        /// negatives, maps to OTHER.
        /// </summary>
        private string GetExposureProgString(short exposureProgValue, Resources resources)
        {
            string str = "";
            switch (exposureProgValue)
            {
                case 1:
                    str = resources.StringResourceManager.GetString("MANUAL", CultureInfo.CurrentUICulture);
                    return str;

                case 2:
                    str = resources.StringResourceManager.GetString("NORMAL_PROGRAM", CultureInfo.CurrentUICulture);
                    return str;

                case 3:
                    str = resources.StringResourceManager.GetString("APERTURE_PRIORITY", CultureInfo.CurrentUICulture);
                    return str;

                case 4:
                    str = resources.StringResourceManager.GetString("SHUTTER_PRIORITY", CultureInfo.CurrentUICulture);
                    return str;

                case 5:
                    str = resources.StringResourceManager.GetString("CREATIVE_PROGRAM", CultureInfo.CurrentUICulture);
                    return str;

                case 6:
                    str = resources.StringResourceManager.GetString("ACTION_PROGRAM", CultureInfo.CurrentUICulture);
                    return str;

                case 7:
                    str = resources.StringResourceManager.GetString("PORTRAIT_MODE", CultureInfo.CurrentUICulture);
                    return str;

                case 8:
                    str = resources.StringResourceManager.GetString("LANDSCAPE_MODE", CultureInfo.CurrentUICulture);
                    return str;

                default:
                    str = resources.StringResourceManager.GetString("OTHER", CultureInfo.CurrentUICulture);
                    return str;
            }
        }

        /// <summary>
        /// Values 0 through 6 have their own names.
        /// </summary>
        private string GetMeteringModeString(short meteringModeValue, Resources resources)
        {
            string str = "";
            switch (meteringModeValue)
            {
                case 0:
                    str = resources.StringResourceManager.GetString("UNKNOWN", CultureInfo.CurrentUICulture);
                    return str;

                case 1:
                    str = resources.StringResourceManager.GetString("AVERAGE", CultureInfo.CurrentUICulture);
                    return str;

                case 2:
                    str = resources.StringResourceManager.GetString("CENTER_WEIGHTED_AVERAGE", CultureInfo.CurrentUICulture);
                    return str;

                case 3:
                    str = resources.StringResourceManager.GetString("SPOT", CultureInfo.CurrentUICulture);
                    return str;

                case 4:
                    str = resources.StringResourceManager.GetString("MULTISPOT", CultureInfo.CurrentUICulture);
                    return str;

                case 5:
                    str = resources.StringResourceManager.GetString("PATTERN", CultureInfo.CurrentUICulture);
                    return str;

                case 6:
                    str = resources.StringResourceManager.GetString("PARTIAL", CultureInfo.CurrentUICulture);
                    return str;
            }
            // Values 7 through 274 map to RESERVED. Anything else, including negatives and values
            // above 274, maps to OTHER.
            if ((meteringModeValue >= 7) && (meteringModeValue <= 274))
            {
                str = resources.StringResourceManager.GetString("RESERVED", CultureInfo.CurrentUICulture);
            }
            else
            {
                str = resources.StringResourceManager.GetString("OTHER", CultureInfo.CurrentUICulture);
            }
            return str;
        }

        /// <summary>
        /// Only 0 (auto) and 1 (manual) have names; any other value gives an empty string and the
        /// tag is dropped.
        /// </summary>
        private string GetWhiteBalanceString(short whiteBalanceValue, Resources resources)
        {
            string str = "";
            switch (whiteBalanceValue)
            {
                case 1:
                    return resources.StringResourceManager.GetString("MANUAL_WHITE_BALANCE", CultureInfo.CurrentUICulture);

                case 0:
                    str = resources.StringResourceManager.GetString("AUTO_WHITE_BALANCE", CultureInfo.CurrentUICulture);
                    break;
            }
            return str;
        }

        /// <summary>
        /// 0 is normal, 1 is low and 2 is high. Other values give an empty string, which removes
        /// the tag. Saturation below uses the same mapping.
        /// </summary>
        private string GetContrastString(short contrastValue, Resources resources)
        {
            string str = "";
            switch (contrastValue)
            {
                case 0:
                    str = resources.StringResourceManager.GetString("NORMAL", CultureInfo.CurrentUICulture);
                    return str;

                case 1:
                    str = resources.StringResourceManager.GetString("LOW", CultureInfo.CurrentUICulture);
                    return str;

                case 2:
                    str = resources.StringResourceManager.GetString("HIGH", CultureInfo.CurrentUICulture);
                    break;
            }
            return str;
        }

        /// <summary>
        /// Only bit 0 is tested. For example, 0x19 has it set and gives YES, while 0x10 gives NO.
        /// The other bits are ignored.
        /// </summary>
        private string GetFlashString(short flashValue, Resources resources)
        {
            string str = "";
            if ((flashValue & 1) > 0)
            {
                str = resources.StringResourceManager.GetString("YES", CultureInfo.CurrentUICulture);
                return str;
            }
            str = resources.StringResourceManager.GetString("NO", CultureInfo.CurrentUICulture);
            return str;
        }

        private string GetSaturationString(short saturationValue, Resources resources)
        {
            string str = "";
            switch (saturationValue)
            {
                case 0:
                    str = resources.StringResourceManager.GetString("NORMAL", CultureInfo.CurrentUICulture);
                    return str;

                case 1:
                    str = resources.StringResourceManager.GetString("LOW", CultureInfo.CurrentUICulture);
                    return str;

                case 2:
                    str = resources.StringResourceManager.GetString("HIGH", CultureInfo.CurrentUICulture);
                    break;
            }
            return str;
        }

        /// <summary>
        /// 0 is normal, 1 is soft and 2 is hard; other values give an empty string.
        /// </summary>
        private string GetSharpnessString(short sharpnessValue, Resources resources)
        {
            string str = "";
            switch (sharpnessValue)
            {
                case 0:
                    str = resources.StringResourceManager.GetString("NORMAL", CultureInfo.CurrentUICulture);
                    return str;

                case 1:
                    str = resources.StringResourceManager.GetString("SOFT", CultureInfo.CurrentUICulture);
                    return str;

                case 2:
                    str = resources.StringResourceManager.GetString("HARD", CultureInfo.CurrentUICulture);
                    break;
            }
            return str;
        }

        /// <summary>
        /// Makes the named file current. For Exif files it loads the file's app markers so that a
        /// later save can write them back, and for other formats it drops any markers loaded
        /// earlier.
        /// </summary>
        private void LoadData(string filename)
        {
            // The comparison ignores case. Asking for the current file again does nothing, so its
            // page and markers survive.
            if (string.Compare(filename, this._FileName, true, CultureInfo.InvariantCulture) != 0)
            {
                try
                {
                    // The name and page are stored before GetInfo runs, so if reading fails the
                    // manager keeps the new name while the markers stay as they were.
                    this._FileName = filename;
                    this._LastPageRequested = 0;
                    using (Codecs codecs = new Codecs())
                    {
                        codecs.GetInfo(this._FileName, this._LastPageRequested, GetInfoFlags);
                        if (this.IsExif(codecs.InfoImageFormat))
                        {
                            // The previous marker collection is disposed before it is replaced.
                            if (this._AppMarkerCollection != null)
                            {
                                this._AppMarkerCollection.Dispose();
                            }
                            this._AppMarkerCollection = new MarkerCollection();
                            this._AppMarkerCollection.Load(filename);
                        }
                        else if (this._AppMarkerCollection != null)
                        {
                            this._AppMarkerCollection.Dispose();
                            this._AppMarkerCollection = null;
                        }
                    }
                }
                catch (SystemException exception)
                {
                    // Only SystemException-derived failures are wrapped, with the prefix naming
                    // the public entry point.
                    throw new MetadataManagerException("LoadFileData: " + exception.Message, exception);
                }
            }
        }

        /// <summary>
        /// Writes every queued comment through LTMetadata.SetMetadata on one Codecs object while
        /// holding the shared lock. Every queued item must be an LTMetadata. The first item that
        /// fails stops the loop, so any items after it are not applied.
        /// </summary>
        private void SetCommentsToSetCollection()
        {
            lock (typeof(IMetadataManager))
            {
                using (Codecs codecs = new Codecs())
                {
                    for (int i = 0; i < this._CommentsToSet.Count; i++)
                    {
                        LTMetadata metadata = null;
                        try
                        {
                            // A queued IMetadata of another class fails this cast and aborts with
                            // ArgumentException.
                            metadata = (LTMetadata) this._CommentsToSet[i];
                        }
                        catch (SystemException exception)
                        {
                            throw new ArgumentException("Couldn't cast as LTMetadata object: " + exception.Message, "metadata" , exception);
                        }
                        if (metadata != null)
                        {
                            try
                            {
                                metadata.SetMetadata(codecs);
                            }
                            catch (Exception exception)
                            {
                                // The message is kept but the original exception is not attached.
                                throw new MetadataManagerException(exception.Message);
                            }
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Mirrors SetCommentsToSetCollection, calling ClearComment for each queued comment. It
        /// iterates a clone, and the queue itself keeps its entries.
        /// </summary>
        private void ClearCommentsToSetCollection()
        {
            MetadataCollection clone = this._CommentsToSet.Clone();
            lock (typeof(IMetadataManager))
            {
                using (Codecs codecs = new Codecs())
                {
                    for (int i = 0; i < clone.Count; i++)
                    {
                        LTMetadata metadata = null;
                        try
                        {
                            metadata = (LTMetadata) clone[i];
                        }
                        catch (SystemException exception)
                        {
                            throw new ArgumentException("Couldn't cast as LTMetadata object: " + exception.Message, "metadata", exception);
                        }
                        if (metadata != null)
                        {
                            try
                            {
                                metadata.ClearComment(codecs);
                            }
                            catch (Exception exception)
                            {
                                throw new MetadataManagerException(exception.Message);
                            }
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Applies the queued comments, the app markers and the JPEG quality, and then writes the
        /// image to the file. The finally block always calls ClearComment for the queued comments
        /// and removes the markers from the codec, whether or not the save succeeded. The queue
        /// itself keeps its entries.
        /// </summary>
        private void SaveFile(Image image, string outputFile, int imageFormat, int pixelFormat, int modify, int page, Size stampSize)
        {
            if (image == null)
            {
                throw new ArgumentNullException("image");
            }
            if ((outputFile == null) || (outputFile.Length == 0))
            {
                throw new ArgumentException("File name to save to is empty.", outputFile);
            }
            // An Exif output needs a marker collection even when the source had none, so an empty
            // one is created and kept for later saves.
            if ((this._AppMarkerCollection == null) && this.IsExif((ImageFormat) imageFormat))
            {
                this._AppMarkerCollection = new MarkerCollection();
            }
            // Comments are applied before the save. If one of them fails, the method throws before
            // anything is written and before the clearing step in the finally block is reached.
            this.SetCommentsToSetCollection();
            using (Codecs codecs = new Codecs())
            {
                // Quality is set only for formats listed in JpegFormats; other formats ignore
                // _QFactor.
                if (this.CanSetQFactor((ImageFormat) imageFormat))
                {
                    codecs.SetSaveQFactor((Codecs.QFactorConstants) (-10), this._QFactor);
                }
                if (this._AppMarkerCollection != null)
                {
                    try
                    {
                        codecs.SetCurrentMarkers(this._AppMarkerCollection);
                    }
                    catch (Exception exception)
                    {
                        throw new MetadataManagerException("Save failed: " + exception.Message, "Save", exception);
                    }
                    catch
                    {
                        throw new MetadataManagerException("", "Save");
                    }
                }
                try
                {
                    // Size.Empty selects the plain save with the modify flags. Any other size
                    // selects the overload that takes stampSize, passing the same pixel format
                    // twice, and modify is not used on that path.
                    if (stampSize == Size.Empty)
                    {
                        codecs.Save(image, outputFile, (ImageFormat) imageFormat, (PixelFormat) pixelFormat, (Codecs.SaveModifyConstants) modify);
                    }
                    else
                    {
                        codecs.Save(image, outputFile, (ImageFormat) imageFormat, (PixelFormat) pixelFormat, stampSize, (PixelFormat) pixelFormat);
                    }
                }
                catch (Exception exception)
                {
                    throw new MetadataManagerException("Save failed: " + exception.Message, "Save", exception);
                }
                catch
                {
                    throw new MetadataManagerException("", "Save");
                }
                finally
                {
                    // Clearing the comments and the markers in finally keeps one save's metadata
                    // from carrying into the codec state of the next save, even after a failure.
                    this.ClearCommentsToSetCollection();
                    codecs.SetCurrentMarkers(null);
                }
            }
        }

        /// <summary>
        /// Linear search of ExifFormats; any format not in that list returns false.
        /// </summary>
        private bool IsExif(ImageFormat imageFormat)
        {
            for (int i = 0; i < ExifFormats.Length; i++)
            {
                if (imageFormat == ExifFormats[i])
                {
                    return true;
                }
            }
            return false;
        }

        /// <summary>
        /// Linear search of JpegFormats.
        /// </summary>
        private bool CanSetQFactor(ImageFormat imageFormat)
        {
            for (int i = 0; i < JpegFormats.Length; i++)
            {
                if (imageFormat == JpegFormats[i])
                {
                    return true;
                }
            }
            return false;
        }

        /// <summary>
        /// Returns the bytes from index up to the next pair of zero bytes, and moves index past
        /// that pair. For example, with 'A','B',0,0 at the index, it returns "AB" and index grows
        /// by 4. At the end of the buffer it returns an empty array and still adds 2.
        /// </summary>
        public byte[] GetTag(byte[] fullArray, ref uint index)
        {
            ArrayList tagBytes = new ArrayList();
            int count = 0;
            // The loop stops when both bytes of a pair are zero, so a single zero byte inside a
            // record is kept.
            while ((index < (fullArray.Length - 1)) && ((fullArray[index] != 0) || (fullArray[index + 1] != 0)))
            {
                tagBytes.Add(fullArray[index]);
                count++;
                index += 1;
            }
            index += 2;
            byte[] tag = new byte[count];
            tagBytes.CopyTo(0, tag, 0, count);
            return tag;
        }

        /// <summary>
        /// Decodes one record in the layout MakeTag writes: hex ID in bytes 0 to 3, hex type in
        /// bytes 6 to 9, hex count in bytes 12 to 15, and data from byte 18 to the end. Bytes 4 and
        /// 5, 10 and 11, and 16 and 17 are the delimiters and are not checked. Records shorter than
        /// 26 bytes are left unparsed.
        /// </summary>
        public void ParseTag(byte[] tag, IMetadata metadata)
        {
            if (tag.Length >= 0x1a)
            {
                try
                {
                    uint subTag;
                    byte[] bytes = new byte[] { tag[0], tag[1], tag[2], tag[3] };
                    string idText = Encoding.ASCII.GetString(bytes);
                    // NumberStyles.HexNumber allows leading and trailing white space, so the space
                    // padding MakeTag adds to short fields parses without trouble; for example, "
                    // 1F" reads as 31.
                    subTag = uint.Parse(idText, NumberStyles.HexNumber, CultureInfo.InvariantCulture);
                    metadata.IsSmartTag = true;
                    metadata.ID = (int) subTag;
                    bytes = new byte[] { tag[6], tag[7], tag[8], tag[9] };
                    string typeText = Encoding.ASCII.GetString(bytes);
                    ushort type = ushort.Parse(typeText, NumberStyles.HexNumber, CultureInfo.InvariantCulture);
                    bytes = new byte[] { tag[12], tag[13], tag[14], tag[15] };
                    string countText = Encoding.ASCII.GetString(bytes);
                    uint count = uint.Parse(countText, NumberStyles.HexNumber, CultureInfo.InvariantCulture);
                    // The data is everything after the 18 header bytes; a 26-byte record leaves 8
                    // bytes of data.
                    int length = tag.Length - 0x12;
                    byte[] dataBytes = new byte[length];
                    Array.Copy(tag, 0x12, dataBytes, 0, length);
                    string dataText = Encoding.ASCII.GetString(dataBytes);
                    StringBuilder builder = new StringBuilder();
                    builder.AppendFormat("subTag = {0}, type = {1}, count = {2} ", subTag.ToString(CultureInfo.InvariantCulture), type.ToString(CultureInfo.InvariantCulture), count.ToString(CultureInfo.InvariantCulture));
                    if (subTag == 0)
                    {
                        builder.AppendFormat("data = {0}", dataText);
                    }
                    // The type field chooses how the data text is split. Types not listed leave
                    // Data unassigned, so GetAllSmartTags drops the record.
                    switch (((DataFormat) type))
                    {
                        case DataFormat.ASCII:
                        case DataFormat.UNDEFINED:
                            metadata.Data = dataText;
                            break;

                        case DataFormat.UBYTE:
                        {
                            byte[] byteValues = new byte[count];
                            uint n = 0;
                            while (n < count)
                            {
                                // The data text is cut into count equal slices, and slice n starts
                                // at n times length divided by count. For example, count 2 over 8
                                // characters gives 4-character slices at 0 and 4. With a count of
                                // 0 the loop never runs and Data stays unassigned.
                                byteValues[n] = byte.Parse(dataText.Substring((int) (n * length / count), (int) (length / count)), NumberStyles.HexNumber, CultureInfo.InvariantCulture);
                                metadata.Data = byteValues;
                                n += 1;
                            }
                            break;
                        }
                        case DataFormat.USHORT:
                        {
                            ushort[] ushortValues = new ushort[count];
                            uint n = 0;
                            while (n < count)
                            {
                                ushortValues[n] = ushort.Parse(dataText.Substring((int) (n * length / count), (int) (length / count)), NumberStyles.HexNumber, CultureInfo.InvariantCulture);
                                metadata.Data = ushortValues;
                                n += 1;
                            }
                            break;
                        }
                        case DataFormat.ULONG:
                        {
                            uint[] uintValues = new uint[count];
                            uint n = 0;
                            while (n < count)
                            {
                                uintValues[n] = uint.Parse(dataText.Substring((int) (n * length / count), (int) (length / count)), NumberStyles.HexNumber, CultureInfo.InvariantCulture);
                                metadata.Data = uintValues;
                                n += 1;
                            }
                            break;
                        }
                        case DataFormat.SSHORT:
                        {
                            short[] shortValues = new short[count];
                            uint n = 0;
                            while (n < count)
                            {
                                shortValues[n] = short.Parse(dataText.Substring((int) (n * length / count), (int) (length / count)), NumberStyles.HexNumber, CultureInfo.InvariantCulture);
                                metadata.Data = shortValues;
                                n += 1;
                            }
                            break;
                        }
                        case DataFormat.SLONG:
                        {
                            int[] intValues = new int[count];
                            uint n = 0;
                            while (n < count)
                            {
                                intValues[n] = int.Parse(dataText.Substring((int) (n * length / count), (int) (length / count)), NumberStyles.HexNumber, CultureInfo.InvariantCulture);
                                metadata.Data = intValues;
                                n += 1;
                            }
                            break;
                        }
                    }
                }
                catch (Exception)
                {
                    // On any parse failure the record is marked as not a smart tag, with ID -1.
                    metadata.ID = -1;
                    metadata.IsSmartTag = false;
                }
            }
        }

        /// <summary>
        /// Builds one 26-byte record for a smart tag. Its ID, type and count are written as
        /// right-aligned, space-padded four-character hex fields, each followed by the "A0"
        /// delimiter. The value then fills an 8-byte field. The type and count come from the ID,
        /// not from the data. The ID must fit in four hex digits for ParseTag to find the fields
        /// where it expects them.
        /// </summary>
        private byte[] MakeTag(IMetadata newTag)
        {
            byte[] fieldBytes;
            long index = 0L;
            uint id = (uint) newTag.ID;
            byte[] tag = new byte[0x1a];
            string idText = id.ToString("X", CultureInfo.InvariantCulture);
            byte[] idBytes = GetBytes(idText);
            int idLength = idBytes.Length;
            // Space padding to the left right-aligns the hex text; for example, ID 0x1F becomes "
            // 1F".
            for (int i = 0; i < (4 - idLength); i++)
            {
                tag[index++] = 0x20;
            }
            idBytes.CopyTo(tag, index);
            index += idLength;
            this.WriteDelimiter(tag, ref index);
            // The ID alone decides the data format. Unknown IDs get type 0 and fall through to the
            // all-spaces default below.
            ushort type = this.GetType(id);
            string typeText = type.ToString("X", CultureInfo.InvariantCulture);
            fieldBytes = GetBytes(typeText);
            int typeLength = fieldBytes.Length;
            for (int j = 0; j < (4 - typeLength); j++)
            {
                tag[index++] = 0x20;
            }
            fieldBytes.CopyTo(tag, index);
            index += typeLength;
            this.WriteDelimiter(tag, ref index);
            ushort count = this.GetCount(id);
            string countText = count.ToString("X", CultureInfo.InvariantCulture);
            byte[] countBytes = GetBytes(countText);
            int countLength = countBytes.Length;
            for (int k = 0; k < (4 - countLength); k++)
            {
                tag[index++] = 0x20;
            }
            countBytes.CopyTo(tag, index);
            index += countLength;
            this.WriteDelimiter(tag, ref index);
            StringBuilder builder = new StringBuilder();
            switch (((DataFormat) type))
            {
                case DataFormat.ASCII:
                case DataFormat.UNDEFINED:
                    // The text of Data is copied as ASCII without padding. If it is longer than
                    // the 8 bytes left, CopyTo throws.
                    fieldBytes = Encoding.ASCII.GetBytes(newTag.Data.ToString());
                    fieldBytes.CopyTo(tag, index);
                    index += count;
                    break;

                case DataFormat.UBYTE:
                {
                    byte[] values = (byte[]) newTag.Data;
                    string hex = "";
                    // Each byte is written in hex without a fixed width, and the joined text is
                    // right-aligned in the 8-byte field.
                    for (int m = 0; m < count; m++)
                    {
                        builder.Append(values[m].ToString("X", CultureInfo.InvariantCulture));
                    }
                    hex = builder.ToString();
                    fieldBytes = GetBytes(hex);
                    // Leading spaces right-align the hex text in the 8-byte value field. Text
                    // longer than 8 characters gets no padding and makes CopyTo throw.
                    for (int n = 0; n < (8 - fieldBytes.Length); n++)
                    {
                        tag[index++] = 0x20;
                    }
                    fieldBytes.CopyTo(tag, index);
                    break;
                }
                case DataFormat.USHORT:
                {
                    ushort[] values = (ushort[]) newTag.Data;
                    string hex = "";
                    builder = new StringBuilder();
                    for (int m = 0; m < count; m++)
                    {
                        // Each value takes exactly four hex digits, so the two values of a crop
                        // mark fill the field; for example, 0x10 and 0x200 give "00100200".
                        builder.Append(values[m].ToString("X4", CultureInfo.InvariantCulture));
                    }
                    hex = builder.ToString();
                    fieldBytes = GetBytes(hex);
                    for (int n = 0; n < (8 - fieldBytes.Length); n++)
                    {
                        tag[index++] = 0x20;
                    }
                    fieldBytes.CopyTo(tag, index);
                    break;
                }
                case DataFormat.SSHORT:
                {
                    short[] values = (short[]) newTag.Data;
                    string hex = "";
                    builder = new StringBuilder();
                    for (int m = 0; m < count; m++)
                    {
                        builder.Append(values[m].ToString("X", CultureInfo.InvariantCulture));
                    }
                    hex = builder.ToString();
                    fieldBytes = GetBytes(hex);
                    for (int n = 0; n < (8 - fieldBytes.Length); n++)
                    {
                        tag[index++] = 0x20;
                    }
                    fieldBytes.CopyTo(tag, index);
                    break;
                }
                case DataFormat.ULONG:
                {
                    uint[] values = (uint[]) newTag.Data;
                    string hex = "";
                    builder = new StringBuilder();
                    for (int m = 0; m < count; m++)
                    {
                        // A single value of 42 becomes "2A", which is padded to "      2A" and
                        // read back by ParseTag as 42.
                        builder.Append(values[m].ToString("X", CultureInfo.InvariantCulture));
                    }
                    hex = builder.ToString();
                    fieldBytes = GetBytes(hex);
                    for (int n = 0; n < (8 - fieldBytes.Length); n++)
                    {
                        tag[index++] = 0x20;
                    }
                    fieldBytes.CopyTo(tag, index);
                    break;
                }
                case DataFormat.SLONG:
                {
                    int[] values = (int[]) newTag.Data;
                    string hex = string.Empty;
                    builder = new StringBuilder();
                    for (int m = 0; m < count; m++)
                    {
                        builder.Append(values[m].ToString("X", CultureInfo.InvariantCulture));
                    }
                    hex = builder.ToString();
                    fieldBytes = GetBytes(hex);
                    for (int n = 0; n < (8 - fieldBytes.Length); n++)
                    {
                        tag[index++] = 0x20;
                    }
                    fieldBytes.CopyTo(tag, index);
                    break;
                }
                default:
                {
                    // Unknown types get an all-space value field, which keeps the record at 26
                    // bytes.
                    for (int n = 0; n < 8; n++)
                    {
                        tag[index++] = 0x20;
                    }
                    break;
                }
            }
            return tag;
        }

        /// <summary>
        /// Writes the two-byte "A0" separator between fields. ParseTag skips these positions
        /// without checking them.
        /// </summary>
        private void WriteDelimiter(byte[] tagArray, ref long index)
        {
            char[] delimiter = new char[] { 'A', '0' };
            for (int i = 0; i < delimiter.Length; i++)
            {
                tagArray[index++] = (byte) delimiter[i];
            }
        }

        /// <summary>
        /// Maps a smart-tag ID to the data format MakeTag writes; any ID not listed gets 0.
        /// </summary>
        private ushort GetType(uint id)
        {
            ushort type = 0;
            switch (((SmartTagID) id))
            {
                case SmartTagID.HPDSD_VERSION_IDENTIFIER:
                    type = (ushort) DataFormat.UNDEFINED;
                    break;

                case SmartTagID.HPDSD_IQ_FACTOR:
                case SmartTagID.HPDSD_FOCUS_LEVEL:
                case SmartTagID.HPDSD_LC_ENHANCE_LEVEL:
                case SmartTagID.HPDSD_REDEYE_REMOVAL_LEVEL:
                    type = (ushort) DataFormat.UBYTE;
                    break;

                case SmartTagID.HPDSD_PAN_EVENT:
                case SmartTagID.HPDSD_PAN_ORIENTATION:
                case SmartTagID.HPDSD_PAN_SEQUENCE:
                case SmartTagID.HPDSD_PAN_OVERLAP:
                case SmartTagID.HPDSD_STEREO_EVENT:
                case SmartTagID.HPDSD_STEREO_PAIR:
                case SmartTagID.HPDSD_CAPTURE_3D_DIST:
                case SmartTagID.HPDSD_PASSPORT_PHOTO_EVENT:
                    type = (ushort) DataFormat.ULONG;
                    break;

                case SmartTagID.HPDSD_CAPTURE_3D_LONGIT:
                case SmartTagID.HPDSD_CAPTURE_3D_LATIT:
                    type = (ushort) DataFormat.SLONG;
                    break;

                case SmartTagID.HPDSD_TOP_LEFT_CROP_MARK:
                case SmartTagID.HPDSD_BOTTOM_RIGHT_CROP_MARK:
                    type = (ushort) DataFormat.USHORT;
                    break;

                default:
                    type = 0;
                    break;
            }
            return type;
        }

        /// <summary>
        /// Number of values written for each smart-tag ID: 8 for the version identifier, 2 for the
        /// crop marks, 1 for the other known IDs and 0 for unknown ones. MakeTag loops over this
        /// many elements of Data, so Data must hold at least that many.
        /// </summary>
        private ushort GetCount(uint id)
        {
            ushort count = 0;
            switch (((SmartTagID) id))
            {
                case SmartTagID.HPDSD_VERSION_IDENTIFIER:
                    count = 8;
                    break;

                case SmartTagID.HPDSD_IQ_FACTOR:
                case SmartTagID.HPDSD_FOCUS_LEVEL:
                case SmartTagID.HPDSD_LC_ENHANCE_LEVEL:
                case SmartTagID.HPDSD_REDEYE_REMOVAL_LEVEL:
                case SmartTagID.HPDSD_PAN_EVENT:
                case SmartTagID.HPDSD_PAN_ORIENTATION:
                case SmartTagID.HPDSD_PAN_SEQUENCE:
                case SmartTagID.HPDSD_PAN_OVERLAP:
                case SmartTagID.HPDSD_STEREO_EVENT:
                case SmartTagID.HPDSD_STEREO_PAIR:
                case SmartTagID.HPDSD_CAPTURE_3D_DIST:
                case SmartTagID.HPDSD_CAPTURE_3D_LONGIT:
                case SmartTagID.HPDSD_CAPTURE_3D_LATIT:
                case SmartTagID.HPDSD_PASSPORT_PHOTO_EVENT:
                    count = 1;
                    break;

                case SmartTagID.HPDSD_TOP_LEFT_CROP_MARK:
                case SmartTagID.HPDSD_BOTTOM_RIGHT_CROP_MARK:
                    count = 2;
                    break;

                default:
                    count = 0;
                    break;
            }
            return count;
        }

        /// <summary>
        /// Plain ASCII encoding, so any character outside ASCII becomes '?'.
        /// </summary>
        internal static byte[] GetBytes(string hexString)
        {
            return Encoding.ASCII.GetBytes(hexString);
        }

        /// <summary>
        /// Writes the value most significant byte first on a little-endian host; for example, 1
        /// becomes 00 01. This is the order that GetAllSmartTags reads first.
        /// </summary>
        private void WriteUInt16(ushort value, byte[] dataArray, ref int index)
        {
            byte[] bytes = BitConverter.GetBytes(value);
            Array.Reverse(bytes);
            for (int i = 0; i < bytes.Length; i++)
            {
                dataArray[index++] = bytes[i];
            }
        }

        /// <summary>
        /// Runs only when IDisposable.Dispose was not called, because that method suppresses
        /// finalization.
        /// </summary>
        ~LTMetadataManager()
        {
            this.Dispose(false);
        }

        private void Dispose(bool disposing)
        {
        }
    }
}
