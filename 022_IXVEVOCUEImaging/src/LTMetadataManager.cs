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

    public sealed class LTMetadataManager : IMetadataManager, ICloneable, IDisposable
    {
        private const Codecs.GetInfoFlagsConstants GetInfoFlags = (Codecs.GetInfoFlagsConstants) 1;
        private static readonly ImageFormat[] FormatsWithComments = new ImageFormat[] { (ImageFormat) 96, (ImageFormat) 98, (ImageFormat) 101, (ImageFormat) 97, (ImageFormat) 10, (ImageFormat) 11, (ImageFormat) 3, (ImageFormat) 138, (ImageFormat) 167, (ImageFormat) 17, (ImageFormat) 93, (ImageFormat) 94, (ImageFormat) 80, (ImageFormat) 82 };
        private static readonly ImageFormat[] ExifFormats = new ImageFormat[] { (ImageFormat) 96, (ImageFormat) 98, (ImageFormat) 101, (ImageFormat) 97 };
        private string _FileName = string.Empty;
        private MetadataCollection _CommentsToSet = new MetadataCollection();
        private MarkerCollection _AppMarkerCollection = null;
        private IMetadataManager _IMetadataManager = null;
        private int _LastPageRequested = 0;
        private static readonly ImageFormat[] JpegFormats = new ImageFormat[] { (ImageFormat) 10, (ImageFormat) 98, (ImageFormat) 101, (ImageFormat) 97, (ImageFormat) 11 };
        private int _QFactor = 2;

        internal LTMetadataManager()
        {
            this._IMetadataManager = this;
        }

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

        object ICloneable.Clone()
        {
            return this.Clone();
        }

        internal LTMetadataManager Clone()
        {
            LTMetadataManager manager = new LTMetadataManager(this._FileName);
            manager._CommentsToSet = this._CommentsToSet.Clone();
            return manager;
        }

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
            MetadataCollection metadatas = new MetadataCollection();
            using (Codecs codecs = new Codecs())
            {
                codecs.GetInfo(this._FileName, this._LastPageRequested, GetInfoFlags);
                if (this.IsExif(codecs.InfoImageFormat))
                {
                    for (Comment.TypeConstants constants = (Comment.TypeConstants) 0; ((int) constants) <= 244; constants = (Comment.TypeConstants) (((int) constants) + 1))
                    {
                        try
                        {
                            metadatas.Add(this._IMetadataManager.GetMetadataObj((int) constants));
                        }
                        catch (Exception exception)
                        {
                            exception.Message.ToString();
                        }
                    }
                }
            }
            return metadatas;
        }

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
            MetadataCollection metadatas = new MetadataCollection();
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
                                metadatas.Add(metadataObj);
                            }
                        }
                        catch (Exception exception)
                        {
                            exception.Message.ToString();
                        }
                    }
                }
            }
            return metadatas;
        }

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
            MetadataCollection metadatas = new MetadataCollection();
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
                                metadatas.Add(metadataObj);
                            }
                        }
                        catch (Exception exception)
                        {
                            exception.Message.ToString();
                        }
                    }
                }
            }
            return metadatas;
        }

        void IMetadataManager.SetAllMetadataCollectionComments(MetadataCollection commentsToSet)
        {
            for (int i = 0; i < commentsToSet.Count; i++)
            {
                this._IMetadataManager.SetMetadataObj(commentsToSet[i]);
            }
        }

        IMetadata IMetadataManager.GetMetadataObj(int metadataID)
        {
            if (this._FileName.Length <= 0)
            {
                throw new MetadataManagerException("Cannot GetMetadataObj when a file has not been loaded");
            }
            try
            {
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
                throw new MetadataManagerException("Couldn't get metadata object: " + exception.Message, exception);
            }
        }

        void IMetadataManager.SetMetadataObj(IMetadata metadata)
        {
            this._CommentsToSet.Add(metadata);
        }

        void IMetadataManager.ClearAll()
        {
            if ((this._FileName != null) && (this._FileName.Length != 0))
            {
                using (Codecs codecs = new Codecs())
                {
                    LTMetadata metadata = new LTMetadata();
                    for (Comment.TypeConstants constants = (Comment.TypeConstants) 0; ((int) constants) <= 244; constants = (Comment.TypeConstants) (((int) constants) + 1))
                    {
                        try
                        {
                            ((IMetadata) metadata).ID = (int) constants;
                            metadata.ClearComment(codecs);
                        }
                        catch
                        {
                        }
                    }
                }
            }
        }

        void IMetadataManager.SetSaveQFactor(int qValue)
        {
            this._QFactor = qValue;
        }

        void IMetadataManager.Save(string longOutputFileName)
        {
            if (this._FileName.Length <= 0)
            {
                throw new MetadataManagerException("In order to call Save() with only the output parameter, you need to LoadData() or se the constructor that takes a file name");
            }
            ImageFormat infoImageFormat;
            PixelFormat infoPixelFormat;
            string shortFilename = IXVEVO.CUE.IO.PathUtilities.LegacyPaths.GetShortFilename(longOutputFileName, true);
            using (Codecs codecs = new Codecs())
            {
                codecs.GetInfo(this._FileName, this._LastPageRequested, GetInfoFlags);
                infoImageFormat = codecs.InfoImageFormat;
                infoPixelFormat = codecs.InfoPixelFormat;
            }
            using (Image image = Image.FromFile(this._FileName))
            {
                this._IMetadataManager.Save(image, shortFilename, (int) infoImageFormat, (int) infoPixelFormat, 0, Size.Empty, 1);
            }
        }

        void IMetadataManager.Save(object image, string longOutputFileName, int imageFormat, int pixelFormat, Size stampSize, int page)
        {
            string shortFilename = IXVEVO.CUE.IO.PathUtilities.LegacyPaths.GetShortFilename(longOutputFileName, true);
            this._IMetadataManager.Save(image, shortFilename, imageFormat, pixelFormat, 0, stampSize, page);
        }

        void IMetadataManager.Save(object image, string longOutputFileName, int imageFormat, int pixelFormat, int modify, Size stampSize, int page)
        {
            Image image2 = null;
            string shortFilename = IXVEVO.CUE.IO.PathUtilities.LegacyPaths.GetShortFilename(longOutputFileName, true);
            if (image == null)
            {
                try
                {
                    image2 = Image.FromFile(this._FileName);
                    this.SaveFile(image2, shortFilename, imageFormat, pixelFormat, modify, page, stampSize);
                }
                catch (UnauthorizedAccessException exception)
                {
                    exception.Message.ToString();
                    throw;
                }
                catch (Exception exception2)
                {
                    throw new MetadataManagerException("Couldn't save file: " + exception2.Message, exception2);
                }
                catch
                {
                    throw new MetadataManagerException("Couldn't save file.");
                }
                finally
                {
                    if (image2 != null)
                    {
                        image2.Dispose();
                    }
                }
            }
            else if (typeof(System.Drawing.Image).IsAssignableFrom(image.GetType()))
            {
                try
                {
                    image2 = Image.FromImage((System.Drawing.Image) image);
                    this.SaveFile(image2, shortFilename, imageFormat, pixelFormat, modify, page, stampSize);
                }
                catch (Exception exception3)
                {
                    throw new MetadataManagerException("Save failed: " + exception3.Message, exception3);
                }
                catch
                {
                    throw new MetadataManagerException("Save failed.");
                }
                finally
                {
                    if (image2 != null)
                    {
                        image2.Dispose();
                    }
                }
            }
            else
            {
                if (typeof(Image).IsAssignableFrom(image.GetType()))
                {
                    image2 = (Image) image;
                    this.SaveFile(image2, shortFilename, imageFormat, pixelFormat, modify, page, stampSize);
                    return;
                }
                throw new ArgumentException("Invalid image object.", "image");
            }
        }

        void IMetadataManager.Save(object image, Stream stream, int imageFormat, int pixelFormat, int modify, int page)
        {
            if (stream == null)
            {
                throw new ArgumentNullException("stream", "Couldn't save file.");
            }
            Image image2 = null;
            bool flag = false;
            if (image == null)
            {
                throw new ArgumentNullException("image", "Image can't be null when using a stream.");
            }
            if (typeof(System.Drawing.Image).IsAssignableFrom(image.GetType()))
            {
                try
                {
                    flag = true;
                    image2 = Image.FromImage((System.Drawing.Image) image);
                    if (image2 == null)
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
                image2 = (Image) image;
            }
            else
            {
                throw new ArgumentException("image", "Not a System.Drawing.Image or a LEAD.Drawing.Image");
            }
            try
            {
                using (Codecs codecs = new Codecs())
                {
                    codecs.SavePage = page;
                    codecs.Save(image2, stream, (ImageFormat) imageFormat, (PixelFormat) pixelFormat, (Codecs.SaveModifyConstants) modify);
                }
            }
            catch (Exception exception2)
            {
                throw new MetadataManagerException(exception2.Message, exception2);
            }
            catch
            {
                throw new MetadataManagerException("Save Failed.");
            }
            finally
            {
                if (flag && (image2 != null))
                {
                    image2.Dispose();
                }
            }
        }

        void IMetadataManager.LoadFileData(string longFileName)
        {
            string shortFilename = IXVEVO.CUE.IO.PathUtilities.LegacyPaths.GetShortFilename(longFileName);
            this.LoadData(shortFilename);
        }

        void IMetadataManager.LoadFileDataAll(string longFileName)
        {
            string shortFilename = IXVEVO.CUE.IO.PathUtilities.LegacyPaths.GetShortFilename(longFileName);
            this.LoadData(shortFilename);
        }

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

        MetadataCollection IMetadataManager.GetAllSmartTags()
        {
            MetadataCollection metadatas = new MetadataCollection();
            IMetadata metadataObj = this._IMetadataManager.GetMetadataObj(0xee);
            if (metadataObj != null)
            {
                if (metadataObj.Data == null)
                {
                    return metadatas;
                }
                byte[] data = (byte[]) metadataObj.Data;
                if (data.Length < 4)
                {
                    return metadatas;
                }
                byte[] buffer2 = new byte[] { data[1], data[0] };
                byte[] buffer3 = new byte[] { data[3], data[2] };
                ushort num = BitConverter.ToUInt16(buffer2, 0);
                if (num != 1)
                {
                    buffer2 = new byte[] { data[0], data[1] };
                    buffer3 = new byte[] { data[2], data[3] };
                    num = BitConverter.ToUInt16(buffer2, 0);
                }
                if (num != 1)
                {
                    return metadatas;
                }
                ushort num2 = BitConverter.ToUInt16(buffer3, 0);
                uint startindex = 4;
                ArrayList list = new ArrayList();
                for (int i = 0; i < num2; i++)
                {
                    byte[] tag = this.GetTag(data, ref startindex);
                    list.Add(tag);
                }
                for (int j = 0; j < list.Count; j++)
                {
                    IMetadata metadata2 = new LTMetadata();
                    this.ParseTag((byte[]) list[j], metadata2);
                    try
                    {
                        if (metadata2.Data != null)
                        {
                            metadatas.Add(metadata2);
                        }
                    }
                    catch (Exception exception)
                    {
                        exception.Message.ToString();
                    }
                }
            }
            return metadatas;
        }

        void IMetadataManager.SetAllSmartTags(MetadataCollection smartTags)
        {
            if (smartTags.Count != 0)
            {
                IMetadata dataObj = new LTMetadata();
                dataObj.IsSmartTag = false;
                dataObj.ID = 0xee;
                MetadataCollection metadatas = this._IMetadataManager.GetAllSmartTags();
                MetadataCollection metadatas2 = metadatas.Clone();
                for (int i = 0; i < smartTags.Count; i++)
                {
                    bool flag = false;
                    for (int j = 0; j < metadatas2.Count; j++)
                    {
                        if (metadatas2[j].ID == smartTags[i].ID)
                        {
                            metadatas2[j] = smartTags[i];
                            flag = true;
                            break;
                        }
                    }
                    if (!flag)
                    {
                        metadatas2.Add(smartTags[i]);
                    }
                }
                ushort num3 = 1;
                ushort count = (ushort) metadatas2.Count;
                int index = 0;
                int length = (count * 0x1c) + 4;
                byte[] buffer2 = new byte[length];
                this.WriteUInt16(num3, buffer2, ref index);
                this.WriteUInt16(count, buffer2, ref index);
                for (int k = 0; k < metadatas2.Count; k++)
                {
                    byte[] buffer3 = this.MakeTag(metadatas2[k]);
                    buffer3.CopyTo(buffer2, index);
                    index += 0x1a;
                    buffer2[index++] = 0;
                    buffer2[index++] = 0;
                }
                dataObj.Data = buffer2;
                this._IMetadataManager.SetMetadataObj(dataObj);
            }
        }

        void IMetadataManager.ClearSmartTag(int smartTagID)
        {
        }

        void IMetadataManager.ClearAllSmartTags()
        {
        }

        private void AddAppropriateValue(string desiredTag, StringCollection tagKeys, StringCollection tagValues, ref StringCollection tagDesiredKeys, ref StringCollection tagDesiredValues, Resources resources)
        {
            string str2 = "";
            string str3 = "";
            if (tagKeys.Contains(desiredTag))
            {
                str2 = tagValues[tagKeys.IndexOf(desiredTag)];
                if (desiredTag == "ExposureTime")
                {
                    desiredTag = "ShutterSpeedValue";
                }
                str3 = resources.StringResourceManager.GetString(desiredTag, CultureInfo.CurrentUICulture);
                tagDesiredKeys.Add(str3);
                tagDesiredValues.Add(str2);
            }
        }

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
            this._IMetadataManager.GetDisplayCompleteMetadataList(out tagKeys, out tagValues);
            Size infoSize = Size.Empty;
            using (Codecs codecs = new Codecs())
            {
                codecs.GetInfo(this._FileName, 1, GetInfoFlags);
                infoSize = codecs.InfoSize;
            }
            this.AddWidthAndHeightValue(infoSize, ref tagKeyCollection, ref tagValueCollection, resources);
            this.AddAppropriateValue(((Comment.TypeConstants) 34).ToString(), tagKeys, tagValues, ref tagKeyCollection, ref tagValueCollection, resources);
            this.AddAppropriateValue(((Comment.TypeConstants) 35).ToString(), tagKeys, tagValues, ref tagKeyCollection, ref tagValueCollection, resources);
            this.AddAppropriateValue(((Comment.TypeConstants) 162).ToString(), tagKeys, tagValues, ref tagKeyCollection, ref tagValueCollection, resources);
            this.AddAppropriateValue(((Comment.TypeConstants) 32).ToString(), tagKeys, tagValues, ref tagKeyCollection, ref tagValueCollection, resources);
            this.AddAppropriateValue(((Comment.TypeConstants) 27).ToString(), tagKeys, tagValues, ref tagKeyCollection, ref tagValueCollection, resources);
            return true;
        }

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
            Size empty = Size.Empty;
            using (Codecs codecs = new Codecs())
            {
                codecs.GetInfo(this._FileName, 1, GetInfoFlags);
                infoSize = codecs.InfoSize;
                empty = codecs.InfoResolutionSize;
            }
            this.AddWidthAndHeightValue(infoSize, ref tagKeyCollection, ref tagValueCollection, resources);
            this.AddAppropriateValue(((Comment.TypeConstants) 34).ToString(), tagKeys, tagValues, ref tagKeyCollection, ref tagValueCollection, resources);
            this.AddAppropriateValue(((Comment.TypeConstants) 35).ToString(), tagKeys, tagValues, ref tagKeyCollection, ref tagValueCollection, resources);
            this.AddAppropriateValue(((Comment.TypeConstants) 162).ToString(), tagKeys, tagValues, ref tagKeyCollection, ref tagValueCollection, resources);
            this.AddAppropriateValue(((Comment.TypeConstants) 32).ToString(), tagKeys, tagValues, ref tagKeyCollection, ref tagValueCollection, resources);
            this.AddAppropriateValue(((Comment.TypeConstants) 160).ToString(), tagKeys, tagValues, ref tagKeyCollection, ref tagValueCollection, resources);
            this.AddAppropriateValue(((Comment.TypeConstants) 27).ToString(), tagKeys, tagValues, ref tagKeyCollection, ref tagValueCollection, resources);
            this.AddXAndYResolution(empty, ref tagKeyCollection, ref tagValueCollection, resources);
            this.AddAppropriateValue(((Comment.TypeConstants) 30).ToString(), tagKeys, tagValues, ref tagKeyCollection, ref tagValueCollection, resources);
            this.AddAppropriateValue(((Comment.TypeConstants) 230).ToString(), tagKeys, tagValues, ref tagKeyCollection, ref tagValueCollection, resources);
            this.AddAppropriateValue(((Comment.TypeConstants) 235).ToString(), tagKeys, tagValues, ref tagKeyCollection, ref tagValueCollection, resources);
            this.AddAppropriateValue(((Comment.TypeConstants) 236).ToString(), tagKeys, tagValues, ref tagKeyCollection, ref tagValueCollection, resources);
            this.AddAppropriateValue(((Comment.TypeConstants) 237).ToString(), tagKeys, tagValues, ref tagKeyCollection, ref tagValueCollection, resources);
            this.AddAppropriateValue(((Comment.TypeConstants) 33).ToString(), tagKeys, tagValues, ref tagKeyCollection, ref tagValueCollection, resources);
            this.AddAppropriateValue(((Comment.TypeConstants) 232).ToString(), tagKeys, tagValues, ref tagKeyCollection, ref tagValueCollection, resources);
            this.AddAppropriateValue(((Comment.TypeConstants) 231).ToString(), tagKeys, tagValues, ref tagKeyCollection, ref tagValueCollection, resources);
            this.AddAppropriateValue(((Comment.TypeConstants) 22).ToString(), tagKeys, tagValues, ref tagKeyCollection, ref tagValueCollection, resources);
            this.AddAppropriateValue(((Comment.TypeConstants) 5).ToString(), tagKeys, tagValues, ref tagKeyCollection, ref tagValueCollection, resources);
            this.AddAppropriateValue(((Comment.TypeConstants) 6).ToString(), tagKeys, tagValues, ref tagKeyCollection, ref tagValueCollection, resources);
            this.AddAppropriateValue(((Comment.TypeConstants) 0).ToString(), tagKeys, tagValues, ref tagKeyCollection, ref tagValueCollection, resources);
            this.AddAppropriateValue(((Comment.TypeConstants) 43).ToString(), tagKeys, tagValues, ref tagKeyCollection, ref tagValueCollection, resources);
            this.AddAppropriateValue(((Comment.TypeConstants) 45).ToString(), tagKeys, tagValues, ref tagKeyCollection, ref tagValueCollection, resources);
            this.AddAppropriateValue(((Comment.TypeConstants) 21).ToString(), tagKeys, tagValues, ref tagKeyCollection, ref tagValueCollection, resources);
            return true;
        }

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
                    string str2 = "";
                    int id = displayComments[i].ID;
                    Type type = displayComments[i].Data.GetType();
                    if (type.Equals(typeof(string)))
                    {
                        if (id == 0x16)
                        {
                            string s = (string) displayComments[i].Data;
                            if (s.IndexOf(":") == 4)
                            {
                                s = s.Remove(4, 1);
                                s = s.Insert(4, "/");
                            }
                            if (s.IndexOf(":") == 7)
                            {
                                s = s.Remove(7, 1);
                                s = s.Insert(7, "/");
                            }
                            try
                            {
                                str2 = DateTime.Parse(s, CultureInfo.InvariantCulture).ToString(CultureInfo.CurrentCulture);
                            }
                            catch
                            {
                                str2 = (string) displayComments[i].Data;
                            }
                        }
                        else
                        {
                            str2 = (string) displayComments[i].Data;
                        }
                    }
                    else if (type.Equals(typeof(int[])))
                    {
                        StringBuilder builder = new StringBuilder();
                        int[] data = (int[]) displayComments[i].Data;
                        for (int n = 0; n < data.GetLength(0); n++)
                        {
                            builder.Append(data[n].ToString(CultureInfo.CurrentCulture));
                        }
                        str2 = builder.ToString();
                    }
                    else if (type.Equals(typeof(short[])))
                    {
                        short[] numArray2 = (short[]) displayComments[i].Data;
                        switch (id)
                        {
                            case 30:
                                str2 = this.GetMeteringModeString(numArray2[0], resources);
                                break;

                            case 0x20:
                                str2 = this.GetFlashString(numArray2[0], resources);
                                break;

                            case 160:
                                str2 = this.GetExposureProgString(numArray2[0], resources);
                                break;

                            case 0xa2:
                                str2 = this.GetIsoSpeedRatings(numArray2[0], resources);
                                break;

                            case 230:
                                str2 = this.GetWhiteBalanceString(numArray2[0], resources);
                                break;

                            case 0xeb:
                                str2 = this.GetContrastString(numArray2[0], resources);
                                break;

                            case 0xec:
                                str2 = this.GetSaturationString(numArray2[0], resources);
                                break;

                            case 0xed:
                                str2 = this.GetSharpnessString(numArray2[0], resources);
                                break;

                            default:
                            {
                                StringBuilder builder2 = new StringBuilder();
                                for (int num3 = 0; num3 < numArray2.GetLength(0); num3++)
                                {
                                    builder2.Append(numArray2[num3].ToString(CultureInfo.CurrentCulture));
                                }
                                str2 = builder2.ToString();
                                break;
                            }
                        }
                    }
                    else if (type.Equals(typeof(URational)))
                    {
                        switch (id)
                        {
                            case 0x23:
                            {
                                URational rational = (URational) displayComments[i].Data;
                                if (rational.Denominator != 0)
                                {
                                    decimal num4 = Decimal.Divide((decimal) rational.Numerator, (decimal) rational.Denominator);
                                    str2 = string.Format(CultureInfo.CurrentCulture, "{0:#0.0#}", new object[] { num4 });
                                }
                                else
                                {
                                    str2 = "";
                                }
                                break;
                            }
                            case 0x21:
                            {
                                URational rational2 = (URational) displayComments[i].Data;
                                if (rational2.Denominator != 0)
                                {
                                    decimal num5 = Decimal.Divide((decimal) rational2.Numerator, (decimal) rational2.Denominator);
                                    str2 = string.Format(CultureInfo.CurrentCulture, "{0:#0.0#}", new object[] { num5 });
                                }
                                else
                                {
                                    str2 = "";
                                }
                                break;
                            }
                            case 0x22:
                            {
                                URational rational3 = (URational) displayComments[i].Data;
                                if (rational3.Numerator < rational3.Denominator)
                                {
                                    rational3.Denominator /= rational3.Numerator;
                                    rational3.Numerator = 1;
                                }
                                else if (rational3.Numerator != 0)
                                {
                                    rational3.Numerator /= rational3.Denominator;
                                    rational3.Denominator = 1;
                                }
                                str2 = ((uint) rational3.Numerator).ToString(CultureInfo.CurrentCulture) + "/" + ((uint) rational3.Denominator).ToString(CultureInfo.CurrentCulture);
                                break;
                            }
                            case 0x2b:
                            case 0x2d:
                            {
                                URational rational4 = (URational) displayComments[i].Data;
                                int num3 = rational4.Data.GetLength(0);
                                if (num3 == 2)
                                {
                                    if (rational4.Denominator != 0)
                                    {
                                        int quotient = rational4.Numerator / rational4.Denominator;
                                        str2 = quotient.ToString(CultureInfo.CurrentCulture);
                                    }
                                }
                                else
                                {
                                    for (int num7 = 0; num7 < num3; num7 += 2)
                                    {
                                        if (((num3 - num7) >= 2) && (rational4.Data[num7 + 1] != 0))
                                        {
                                            int quotient = rational4.Data[num7] / rational4.Data[num7 + 1];
                                            str2 = str2 + quotient.ToString(CultureInfo.CurrentCulture) + " ";
                                        }
                                    }
                                }
                                break;
                            }
                            default:
                            {
                                URational rational5 = (URational) displayComments[i].Data;
                                int num3 = rational5.Data.GetLength(0);
                                if (num3 == 2)
                                {
                                    str2 = ((uint) rational5.Numerator).ToString(CultureInfo.CurrentCulture) + "/" + ((uint) rational5.Denominator).ToString(CultureInfo.InvariantCulture);
                                }
                                else
                                {
                                    for (int num6 = 0; num6 < num3; num6 += 2)
                                    {
                                        if ((num3 - num6) >= 2)
                                        {
                                            str2 = str2 + ((uint) rational5.Data[num6]).ToString(CultureInfo.CurrentCulture) + "/" + ((uint) rational5.Data[num6 + 1]) + " ";
                                        }
                                    }
                                }
                                break;
                            }
                        }
                    }
                    else if (type.Equals(typeof(Rational)))
                    {
                        if (id == 0x1b)
                        {
                            Rational rational6 = (Rational) displayComments[i].Data;
                            if (rational6.Denominator != 0)
                            {
                                decimal num8 = Decimal.Divide((decimal) rational6.Numerator, (decimal) rational6.Denominator);
                                str2 = string.Format(CultureInfo.CurrentCulture, "{0:#0.0#}", new object[] { num8 });
                            }
                            else
                            {
                                str2 = "";
                            }
                        }
                        else
                        {
                            Rational rational7 = (Rational) displayComments[i].Data;
                            int num3 = rational7.Data.GetLength(0);
                            if (num3 == 2)
                            {
                                int num13 = rational7.Numerator;
                                string str4 = num13.ToString(CultureInfo.CurrentCulture);
                                string str5 = "/";
                                num13 = rational7.Denominator;
                                str2 = str4 + str5 + num13.ToString(CultureInfo.CurrentCulture);
                            }
                            else
                            {
                                for (int num9 = 0; num9 < num3; num9 += 2)
                                {
                                    if ((num3 - num9) >= 2)
                                    {
                                        str2 = rational7.Data[num9].ToString(CultureInfo.CurrentCulture) + "/" + rational7.Data[num9 + 1] + " ";
                                    }
                                }
                            }
                        }
                    }
                    else if (type.Equals(typeof(double[])))
                    {
                        double[] numArray3 = (double[]) displayComments[i].Data;
                        for (int num10 = 0; num10 < numArray3.GetLength(0); num10++)
                        {
                            str2 = numArray3[num10].ToString(CultureInfo.CurrentCulture);
                        }
                    }
                    else if (type.Equals(typeof(float[])))
                    {
                        float[] numArray4 = (float[]) displayComments[i].Data;
                        for (int num11 = 0; num11 < numArray4.GetLength(0); num11++)
                        {
                            str2 = numArray4[num11].ToString(CultureInfo.CurrentCulture);
                        }
                    }
                    else if (type.Equals(typeof(byte[])))
                    {
                        byte[] buffer = (byte[]) displayComments[i].Data;
                        string str3 = "";
                        int length = buffer.GetLength(0);
                        for (int num12 = 0; num12 < length; num12++)
                        {
                            int num13 = buffer[num12] - 0x30;
                            str3 = str3 + num13.ToString(CultureInfo.CurrentCulture);
                        }
                        if (id == 0x15)
                        {
                            str2 = this.GetExifVersion(str3, resources);
                        }
                        else
                        {
                            str2 = str3;
                        }
                    }
                    if ((friendlyName != null) && (str2.Length > 0))
                    {
                        tagKeyCollection.Add(friendlyName);
                        tagValueCollection.Add(str2);
                    }
                }
            }
            return true;
        }

        private void AddWidthAndHeightValue(Size size, ref StringCollection tagKeyCollection, ref StringCollection tagValueCollection, Resources resources)
        {
            string str = resources.StringResourceManager.GetString("IMAGEDIMENSIONS", CultureInfo.CurrentUICulture);
            tagKeyCollection.Add(str);
            string str2 = size.Width + "x" + size.Height;
            tagValueCollection.Add(str2);
        }

        private void AddXAndYResolution(Size resolutionSize, ref StringCollection tagKeyCollection, ref StringCollection tagValueCollection, Resources resources)
        {
            string str = resources.StringResourceManager.GetString("RESOLUTION", CultureInfo.CurrentUICulture);
            tagKeyCollection.Add(str);
            string str2 = "";
            if (resolutionSize.Width == resolutionSize.Height)
            {
                str2 = resolutionSize.Width.ToString(CultureInfo.CurrentCulture);
            }
            else
            {
                str2 = resolutionSize.Width.ToString(CultureInfo.CurrentCulture) + "x" + resolutionSize.Height.ToString(CultureInfo.CurrentCulture);
            }
            tagValueCollection.Add(str2);
        }

        private string GetIsoSpeedRatings(short isoSpeedValue, Resources resources)
        {
            string str = "";
            if (isoSpeedValue != 0)
            {
                str = isoSpeedValue.ToString(CultureInfo.CurrentCulture);
            }
            return str;
        }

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

        private void LoadData(string filename)
        {
            if (string.Compare(filename, this._FileName, true, CultureInfo.InvariantCulture) != 0)
            {
                try
                {
                    this._FileName = filename;
                    this._LastPageRequested = 0;
                    using (Codecs codecs = new Codecs())
                    {
                        codecs.GetInfo(this._FileName, this._LastPageRequested, GetInfoFlags);
                        if (this.IsExif(codecs.InfoImageFormat))
                        {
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
                    throw new MetadataManagerException("LoadFileData: " + exception.Message, exception);
                }
            }
        }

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
                            catch (Exception exception2)
                            {
                                throw new MetadataManagerException(exception2.Message);
                            }
                        }
                    }
                }
            }
        }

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
                            catch (Exception exception2)
                            {
                                throw new MetadataManagerException(exception2.Message);
                            }
                        }
                    }
                }
            }
        }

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
            if ((this._AppMarkerCollection == null) && this.IsExif((ImageFormat) imageFormat))
            {
                this._AppMarkerCollection = new MarkerCollection();
            }
            this.SetCommentsToSetCollection();
            using (Codecs codecs = new Codecs())
            {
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
                    if (stampSize == Size.Empty)
                    {
                        codecs.Save(image, outputFile, (ImageFormat) imageFormat, (PixelFormat) pixelFormat, (Codecs.SaveModifyConstants) modify);
                    }
                    else
                    {
                        codecs.Save(image, outputFile, (ImageFormat) imageFormat, (PixelFormat) pixelFormat, stampSize, (PixelFormat) pixelFormat);
                    }
                }
                catch (Exception exception2)
                {
                    throw new MetadataManagerException("Save failed: " + exception2.Message, "Save", exception2);
                }
                catch
                {
                    throw new MetadataManagerException("", "Save");
                }
                finally
                {
                    this.ClearCommentsToSetCollection();
                    codecs.SetCurrentMarkers(null);
                }
            }
        }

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

        public byte[] GetTag(byte[] fullArray, ref uint index)
        {
            ArrayList list = new ArrayList();
            int count = 0;
            while ((index < (fullArray.Length - 1)) && ((fullArray[index] != 0) || (fullArray[index + 1] != 0)))
            {
                list.Add(fullArray[index]);
                count++;
                index += (uint) 1;
            }
            index += (uint) 2;
            byte[] array = new byte[count];
            list.CopyTo(0, array, 0, count);
            return array;
        }

        public void ParseTag(byte[] tag, IMetadata metadata)
        {
            if (tag.Length >= 0x1a)
            {
                try
                {
                    uint num;
                    byte[] bytes = new byte[] { tag[0], tag[1], tag[2], tag[3] };
                    string str = Encoding.ASCII.GetString(bytes);
                    num = uint.Parse(str, NumberStyles.HexNumber, CultureInfo.InvariantCulture);
                    metadata.IsSmartTag = true;
                    metadata.ID = (int) num;
                    bytes = new byte[] { tag[6], tag[7], tag[8], tag[9] };
                    string str2 = Encoding.ASCII.GetString(bytes);
                    ushort num2 = ushort.Parse(str2, NumberStyles.HexNumber, CultureInfo.InvariantCulture);
                    bytes = new byte[] { tag[12], tag[13], tag[14], tag[15] };
                    string str3 = Encoding.ASCII.GetString(bytes);
                    uint num3 = uint.Parse(str3, NumberStyles.HexNumber, CultureInfo.InvariantCulture);
                    int length = tag.Length - 0x12;
                    byte[] buffer2 = new byte[length];
                    Array.Copy(tag, 0x12, buffer2, 0, length);
                    string s = Encoding.ASCII.GetString(buffer2);
                    StringBuilder builder = new StringBuilder();
                    builder.AppendFormat("subTag = {0}, type = {1}, count = {2} ", num.ToString(CultureInfo.InvariantCulture), num2.ToString(CultureInfo.InvariantCulture), num3.ToString(CultureInfo.InvariantCulture));
                    if (num == 0)
                    {
                        builder.AppendFormat("data = {0}", s);
                    }
                    switch (((DataFormat) num2))
                    {
                        case DataFormat.ASCII:
                        case DataFormat.UNDEFINED:
                            metadata.Data = s;
                            break;

                        case DataFormat.UBYTE:
                        {
                            byte[] buffer3 = new byte[num3];
                            num = 0;
                            while (num < num3)
                            {
                                buffer3[num] = byte.Parse(s, NumberStyles.HexNumber, CultureInfo.InvariantCulture);
                                metadata.Data = buffer3;
                                num += (uint) 1;
                            }
                            break;
                        }
                        case DataFormat.USHORT:
                        {
                            ushort[] numArray = new ushort[num3];
                            num = 0;
                            while (num < num3)
                            {
                                numArray[num] = ushort.Parse(s, NumberStyles.HexNumber, CultureInfo.InvariantCulture);
                                metadata.Data = numArray;
                                num += (uint) 1;
                            }
                            break;
                        }
                        case DataFormat.ULONG:
                        {
                            uint[] numArray2 = new uint[num3];
                            num = 0;
                            while (num < num3)
                            {
                                numArray2[num] = uint.Parse(s, NumberStyles.HexNumber, CultureInfo.InvariantCulture);
                                metadata.Data = numArray2;
                                num += (uint) 1;
                            }
                            break;
                        }
                        case DataFormat.SSHORT:
                        {
                            short[] numArray3 = new short[num3];
                            num = 0;
                            while (num < num3)
                            {
                                numArray3[num] = short.Parse(s, NumberStyles.HexNumber, CultureInfo.InvariantCulture);
                                metadata.Data = numArray3;
                                num += (uint) 1;
                            }
                            break;
                        }
                        case DataFormat.SLONG:
                        {
                            int[] numArray4 = new int[num3];
                            num = 0;
                            while (num < num3)
                            {
                                numArray4[num] = int.Parse(s, NumberStyles.HexNumber, CultureInfo.InvariantCulture);
                                metadata.Data = numArray4;
                                num += (uint) 1;
                            }
                            break;
                        }
                    }
                }
                catch (Exception)
                {
                    metadata.ID = -1;
                    metadata.IsSmartTag = false;
                }
            }
        }

        private byte[] MakeTag(IMetadata newTag)
        {
            byte[] buffer5;
            long index = 0L;
            uint num2 = (uint) newTag.ID;
            byte[] buffer2 = new byte[0x1a];
            string s = num2.ToString("X", CultureInfo.InvariantCulture);
            byte[] bytes = GetBytes(s);
            int length = bytes.Length;
            for (int i = 0; i < (4 - length); i++)
            {
                buffer2[index++] = 0x20;
            }
            bytes.CopyTo(buffer2, index);
            index += length;
            this.WriteDelimiter(buffer2, ref index);
            ushort type = this.GetType(num2);
            string str2 = type.ToString("X", CultureInfo.InvariantCulture);
            buffer5 = GetBytes(str2);
            int count = buffer5.Length;
            for (int j = 0; j < (4 - count); j++)
            {
                buffer2[index++] = 0x20;
            }
            buffer5.CopyTo(buffer2, index);
            index += count;
            this.WriteDelimiter(buffer2, ref index);
            ushort num5 = this.GetCount(num2);
            string str3 = num5.ToString("X", CultureInfo.InvariantCulture);
            byte[] buffer4 = GetBytes(str3);
            int num7 = buffer4.Length;
            for (int k = 0; k < (4 - num7); k++)
            {
                buffer2[index++] = 0x20;
            }
            buffer4.CopyTo(buffer2, index);
            index += num7;
            this.WriteDelimiter(buffer2, ref index);
            StringBuilder builder = new StringBuilder();
            switch (((DataFormat) type))
            {
                case DataFormat.ASCII:
                case DataFormat.UNDEFINED:
                    buffer5 = Encoding.ASCII.GetBytes(newTag.Data.ToString());
                    buffer5.CopyTo(buffer2, index);
                    index += num5;
                    break;

                case DataFormat.UBYTE:
                {
                    byte[] buffer3 = (byte[]) newTag.Data;
                    string str4 = "";
                    for (int m = 0; m < num5; m++)
                    {
                        builder.Append(buffer3[m].ToString("X", CultureInfo.InvariantCulture));
                    }
                    str4 = builder.ToString();
                    buffer5 = GetBytes(str4);
                    for (int n = 0; n < (8 - buffer5.Length); n++)
                    {
                        buffer2[index++] = 0x20;
                    }
                    buffer5.CopyTo(buffer2, index);
                    break;
                }
                case DataFormat.USHORT:
                {
                    ushort[] numArray = (ushort[]) newTag.Data;
                    string str6 = "";
                    builder = new StringBuilder();
                    for (int num10 = 0; num10 < num5; num10++)
                    {
                        builder.Append(numArray[num10].ToString("X", CultureInfo.InvariantCulture));
                    }
                    str6 = builder.ToString();
                    buffer5 = GetBytes(str6);
                    for (int num11 = 0; num11 < (8 - buffer5.Length); num11++)
                    {
                        buffer2[index++] = 0x20;
                    }
                    buffer5.CopyTo(buffer2, index);
                    break;
                }
                case DataFormat.SSHORT:
                {
                    short[] numArray4 = (short[]) newTag.Data;
                    string str7 = "";
                    builder = new StringBuilder();
                    for (int num17 = 0; num17 < num5; num17++)
                    {
                        builder.Append(numArray4[num17].ToString("X", CultureInfo.InvariantCulture));
                    }
                    str7 = builder.ToString();
                    buffer5 = GetBytes(str7);
                    for (int num18 = 0; num18 < (8 - buffer5.Length); num18++)
                    {
                        buffer2[index++] = 0x20;
                    }
                    buffer5.CopyTo(buffer2, index);
                    break;
                }
                case DataFormat.ULONG:
                {
                    uint[] numArray2 = (uint[]) newTag.Data;
                    string str8 = "";
                    builder = new StringBuilder();
                    for (int num12 = 0; num12 < num5; num12++)
                    {
                        builder.Append(numArray2[num12].ToString("X", CultureInfo.InvariantCulture));
                    }
                    str8 = builder.ToString();
                    buffer5 = GetBytes(str8);
                    for (int num13 = 0; num13 < (8 - buffer5.Length); num13++)
                    {
                        buffer2[index++] = 0x20;
                    }
                    buffer5.CopyTo(buffer2, index);
                    break;
                }
                case DataFormat.SLONG:
                {
                    int[] numArray3 = (int[]) newTag.Data;
                    string str9 = string.Empty;
                    builder = new StringBuilder();
                    for (int num14 = 0; num14 < num5; num14++)
                    {
                        builder.Append(numArray3[num14].ToString("X", CultureInfo.InvariantCulture));
                    }
                    str9 = builder.ToString();
                    buffer5 = GetBytes(str9);
                    for (int num15 = 0; num15 < (8 - buffer5.Length); num15++)
                    {
                        buffer2[index++] = 0x20;
                    }
                    buffer5.CopyTo(buffer2, index);
                    break;
                }
                default:
                {
                    for (int num16 = 0; num16 < 8; num16++)
                    {
                        buffer2[index++] = 0x20;
                    }
                    break;
                }
            }
            return buffer2;
        }

        private void WriteDelimiter(byte[] tagArray, ref long index)
        {
            char[] chArray = new char[] { 'A', '0' };
            for (int i = 0; i < chArray.Length; i++)
            {
                tagArray[index++] = (byte) chArray[i];
            }
        }

        private ushort GetType(uint id)
        {
            ushort num = 0;
            switch (((SmartTagID) ((int) id)))
            {
                case SmartTagID.HPDSD_VERSION_IDENTIFIER:
                    num = 7;
                    break;

                case SmartTagID.HPDSD_IQ_FACTOR:
                case SmartTagID.HPDSD_FOCUS_LEVEL:
                case SmartTagID.HPDSD_LC_ENHANCE_LEVEL:
                case SmartTagID.HPDSD_REDEYE_REMOVAL_LEVEL:
                    num = 1;
                    break;

                case SmartTagID.HPDSD_PAN_EVENT:
                case SmartTagID.HPDSD_PAN_ORIENTATION:
                case SmartTagID.HPDSD_PAN_SEQUENCE:
                case SmartTagID.HPDSD_PAN_OVERLAP:
                case SmartTagID.HPDSD_STEREO_EVENT:
                case SmartTagID.HPDSD_STEREO_PAIR:
                case SmartTagID.HPDSD_CAPTURE_3D_DIST:
                case SmartTagID.HPDSD_PASSPORT_PHOTO_EVENT:
                    num = 4;
                    break;

                case SmartTagID.HPDSD_CAPTURE_3D_LONGIT:
                case SmartTagID.HPDSD_CAPTURE_3D_LATIT:
                    num = 9;
                    break;

                case SmartTagID.HPDSD_TOP_LEFT_CROP_MARK:
                case SmartTagID.HPDSD_BOTTOM_RIGHT_CROP_MARK:
                    num = 3;
                    break;

                default:
                    num = 0;
                    break;
            }
            return num;
        }

        private ushort GetCount(uint id)
        {
            ushort num = 0;
            switch (((SmartTagID) ((int) id)))
            {
                case SmartTagID.HPDSD_VERSION_IDENTIFIER:
                    num = 8;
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
                    num = 1;
                    break;

                case SmartTagID.HPDSD_TOP_LEFT_CROP_MARK:
                case SmartTagID.HPDSD_BOTTOM_RIGHT_CROP_MARK:
                    num = 2;
                    break;

                default:
                    num = 0;
                    break;
            }
            return num;
        }

        internal static byte[] GetBytes(string hexString)
        {
            byte[] buffer = Encoding.ASCII.GetBytes(hexString);
            return buffer;
        }

        private void WriteUInt16(ushort num, byte[] dataArray, ref int index)
        {
            byte[] bytes = new byte[2];
            bytes = BitConverter.GetBytes(num);
            Array.Reverse(bytes);
            for (int i = 0; i < bytes.Length; i++)
            {
                dataArray[index++] = bytes[i];
            }
        }

        ~LTMetadataManager()
        {
            this.Dispose(false);
        }

        private void Dispose(bool disposing)
        {
        }
    }
}
