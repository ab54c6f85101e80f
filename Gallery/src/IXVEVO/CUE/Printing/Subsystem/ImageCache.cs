using System;
using System.Diagnostics;

namespace IXVEVO.CUE.Printing.Subsystem
{
    /// <summary>
    /// A class that provides an LRU cache to hold memory streams for calls to PrintImage.
    /// </summary>
    internal partial class ImageCache
    {
        /// <summary>
        /// A cache of memorystreams, each holding a raw image
        /// </summary>
        static private System.IO.MemoryStream[] _ImgStreams = new System.IO.MemoryStream[5];
        /// <summary>
        /// A cache of ids, one for each memory stream that matches it (usually the file name)
        /// </summary>
        static private String[] _ImgStrings = new String[] { "", "", "", "", "" };
        /// <summary>
        /// The current LRU rank of each of those streams (0 is recently used, 4 is not)
        /// </summary>
        static private int[] _ImgLRURank = new int[5];
        /// <summary>
        /// Files are copied into the cache in reads of this size, 1024 * 1024 = 1,048,576 bytes
        /// each.
        /// </summary>
        const int BLOCK_SIZE = 1024 * 1024;
        /// <summary>
        /// GDI+ JPEG quality runs from 0 to 100, so 100 asks the encoder for its highest quality.
        /// </summary>
        const int BEST_QUALITY = 100;


        /// <summary>
        /// Just for safety's sake, doesn't allow for a default constructor
        /// </summary>
        private ImageCache() { }


        /// <summary>
        /// This stream is not stored in the cache, so the caller owns it and must dispose it. Its
        /// Position is left at the end of the written data, so rewind it before reading.
        /// </summary>
        public static System.IO.MemoryStream GetStreamForImage(System.Drawing.Image img,
                                                               System.Drawing.Imaging.ImageFormat rawFormat)
        {
            System.IO.MemoryStream stream = new System.IO.MemoryStream();
            // JPEG and EXIF are matched by Guid because ImageFormat instances are compared by
            // Guid, not by reference. Both go through the bitmap copy so the quality parameter can
            // be applied.
            if (rawFormat.Guid == System.Drawing.Imaging.ImageFormat.Jpeg.Guid
                || rawFormat.Guid == System.Drawing.Imaging.ImageFormat.Exif.Guid)
            {
                System.Drawing.Imaging.Encoder qualityEncoder = System.Drawing.Imaging.Encoder.Quality;
                System.Drawing.Imaging.EncoderParameter ratio = new System.Drawing.Imaging.EncoderParameter(qualityEncoder,
                                                                                                             (long)BEST_QUALITY);
                SaveJPEGToStream(img, stream, ratio);
            }
            else
            {
                // Every other format is saved with the GDI+ default settings for that format.
                img.Save(stream, rawFormat);
            }
            return stream;
        }


        /// <summary>
        /// calls into GetImage(uniqueID, img, null, rawFormat) to return the image at uniqueID
        /// </summary>
        /// <param name="uniqueID">
        /// uniqueID - unique identifier - usually a unique pathname.
        /// </param>
        /// <param name="img">
        /// img - the current image, which is used if an image is not already cached.
        /// </param>
        /// <param name="rawFormat">
        /// rawFormat - rawFormat or image, which is used if a new image is written to the cache.
        /// </param>
        /// <returns name="MemoryStream">MemoryStream - the current image stream</returns>
        public static System.IO.MemoryStream GetImage(String uniqueID, 
                                                      System.Drawing.Image img, 
                                                      System.Drawing.Imaging.ImageFormat rawFormat)
        {
            // The cast to object selects the private four-argument overload rather than this one.
            return GetImage(uniqueID, img, null, (System.Object)rawFormat);
        }


        /// <summary>
        /// calls into GetImage(uniqueID, null, null, null) to return the imageat uniqueID
        /// </summary>
        /// <param name="uniqueID">
        /// uniqueID - unique identifier - usually a unique pathname.
        /// </param>
        /// <returns name="MemoryStream">MemoryStream - the current image stream</returns>
        public static System.IO.MemoryStream GetImage(String uniqueID)
        {
            // With all three extras null, the private overload treats uniqueID as a file path to
            // load.
            return GetImage(uniqueID, null, null, null);
        }


        /// <summary>
        /// calls into GetImage(uniqueID, img, encVal, null) to return the image at uniqueID
        /// </summary>
        /// <param name="uniqueID">
        /// uniqueID - unique identifier - usually a unique pathname.
        /// </param>
        /// <param name="img">
        /// img - the current image, which is used if an image is not already cached.
        /// </param>
        /// <param name="encVal">
        /// encVal - encoder type, used if a new image is written to the cache.
        /// </param>
        /// <returns name="MemoryStream">MemoryStream - the current image stream</returns>
        public static System.IO.MemoryStream GetImage(String uniqueID, 
                                                      System.Drawing.Image img, 
                                                      System.Drawing.Imaging.EncoderValue encVal)
        {
            // Boxing encVal as object selects the private overload and marks this as the
            // rotate/transform path.
            return GetImage(uniqueID, img, (System.Object)encVal, null);
        }


        /// <summary>
        /// returns true if the uniqueName matches any element in the _ImgStrings array.
        /// </summary>
        /// <param name="uniqueName">
        /// uniqueName - unique identifier - usually a unique pathname.
        /// </param>
        public static bool IsMember(String uniqueName)
        {
            for (int i = 0; i < _ImgStrings.Length; i++)
            {
                // Names match case-insensitively with the invariant culture. "A.JPG" and "a.jpg"
                // therefore share one slot.
                if (String.Compare(uniqueName, _ImgStrings[i], true, System.Globalization.CultureInfo.InvariantCulture) == 0)
                {
                    return true;
                }
            }
            return false;
        }


        /// <summary>
        /// returns the index of the element that matches the uniqueName, or -1 if it is not found.
        /// </summary>
        /// <param name="uniqueName">
        /// uniqueName - unique identifier - usually a unique pathname.
        /// </param>
        /// <returns name="Int32">The index in the _ImgStrings array that matches this name</returns>
        public static int GetIndexOf(String uniqueName)
        {
            // This uses the same case-insensitive comparison as IsMember, so the two always agree
            // on membership.
            for (int i = 0; i < _ImgStrings.Length; i++)
            {
                if (String.Compare(uniqueName, _ImgStrings[i], true, System.Globalization.CultureInfo.InvariantCulture) == 0)
                {
                    return i;
                }
            }
            return -1;
        }


        /// <summary>
        /// This empties every slot. Any stream handed out earlier is closed, and every rank returns
        /// to 0.
        /// </summary>
        public static void DisposeImages()
        {
            for (int i = 0; i < _ImgStreams.Length; i++)
            {
                DisposeContentsAt(i);
            }
        }


        /// <summary>
        /// copies every property item (metadata) of one image onto another, ignoring failures
        /// </summary>
        /// <param name="copyFrom">
        /// copyFrom - the image whose metadata is read.
        /// </param>
        /// <param name="copyTo">
        /// copyTo - the image that receives the metadata.
        /// </param>
        public static void CopyImageMetadata(System.Drawing.Image copyFrom, System.Drawing.Image copyTo)
        {
            // The whole copy is inside one try, so a failure part way leaves copyTo holding only
            // the items set before it.
            try
            {
                System.Drawing.Imaging.PropertyItem[] items = copyFrom.PropertyItems;
                if (items != null)
                {
                    for (int i = 0; i < items.Length; i++)
                    {
                        System.Drawing.Imaging.PropertyItem item = items[i];
                        copyTo.SetPropertyItem(item);
                    }
                }
            }
            catch
            {
                //
                // metadata is optional, so a failure to copy it is not an error
                //
            }
        }


        /// <summary>
        /// returns the image at uniqueID, adding it to the cache first if it is not there yet
        /// </summary>
        /// <param name="uniqueID">
        /// uniqueID - unique identifier - usually a unique pathname.
        /// </param>
        /// <param name="img">
        /// img - the current image, either accepted by GetImage as an argument or
        /// retrieved from an image file by it.
        /// </param>
        /// <param name="encVal">
        /// encVal - encoder value, used if a new image is written to the cache.
        /// </param>
        /// <param name="rawFormat">
        /// rawFormat - image format type, used if a new image is written to the cache.
        /// </param>
        /// <returns name="MemoryStream">MemoryStream - the current image stream</returns>
        private static System.IO.MemoryStream GetImage(String uniqueID,
                                                       System.Drawing.Image img,
                                                       object encVal,
                                                       object rawFormat)
        {
            // A hit reuses the stored bytes. Nothing is reloaded or re-encoded, and the img and
            // encoder arguments are ignored.
            int index = GetIndexOf(uniqueID);
            //
            // start with the fastest
            //
            if (index != -1)
            {
                //
                // this one was used, slot it into the ImgsLRU[0]
                //
                IncreaseOtherRanks(index);
                // The returned stream is the cached instance, not a copy. It is closed when its
                // slot is evicted, so callers must not dispose it or keep it past later adds.
                return GetImageAt(index);
            }
            else
            {
                //
                // we're in a pathname, single variable call to add the image to the cache
                //
                if (img == null && encVal == null && rawFormat == null)
                {
                    // Only the path form may have all three extras null.
                    index = AddImage(uniqueID);
                }
                //
                // we're adding based on the uniqueID, the img, and the encoder value we're supposed to use
                //
                else if (img != null && encVal != null && rawFormat == null)
                {
                    // The image plus an encoder value, with no format, selects the
                    // transform/rotate encoding.
                    index = AddImage(uniqueID, img, (System.Drawing.Imaging.EncoderValue)encVal);
                }
                //
                // we're adding with an explict usage of the rawFormat object, not the encoderValue
                //
                else if (img != null && encVal == null && rawFormat != null)
                {
                    // The image plus a format, with no encoder value, selects a plain save in that
                    // format.
                    index = AddImage(uniqueID, img, (System.Drawing.Imaging.ImageFormat)rawFormat);
                }
                else
                {
                    // Any other mix, such as both encVal and rawFormat, or an image with neither,
                    // is rejected.
                    throw new ArgumentException("Invalid arguments to GetImage()");
                }

                // The slot was just given rank 0 by AddImage, so ranks are updated the same way as
                // on a hit.
                IncreaseOtherRanks(index);
                return GetImageAt(index);
            }
        }


        /// <summary>
        /// This loads the bytes of the file at uniqueName into a cache slot as they are, without
        /// decoding them.
        /// </summary>
        private static int AddImage(String uniqueName)
        {
            //
            // first check if the uniquename is already in the list
            //
            int preExistingIndex = GetIndexOf(uniqueName);
            // GetImage has already checked for the name, but this keeps the method correct when it
            // is called on its own.
            if (preExistingIndex != -1)
            {
                return preExistingIndex;
            }

            //
            // the id is not already in the list, add it unless the existing is the fifth item
            //

            //
            // get the index of the highest current rank (likely to be 4)
            //
            int replaceIndex = GetCurrentHighestRank();
            //
            // free up the one that is going to be replaced by this new image
            //
            DisposeContentsAt(replaceIndex); 

            //
            // in here, we have to branch based on if the string is an actual file or not
            //
            if (System.IO.File.Exists(uniqueName))
            {
                // The reader and file stream are declared outside the try so the finally block can
                // close them whichever way the read ends.
                System.IO.FileStream refIntoFile = null;
                System.IO.BinaryReader reader = null;
                try
                {
                    // The victim slot is emptied before the file is checked. If the file is
                    // missing or unreadable, the evicted entry is lost and the slot is left empty.
                    _ImgStreams[replaceIndex] = new System.IO.MemoryStream();
                    //
                    // open the file for reading, letting others read it too
                    //
                    refIntoFile = new System.IO.FileStream(uniqueName, 
                                                            System.IO.FileMode.Open, 
                                                            System.IO.FileAccess.Read, 
                                                            System.IO.FileShare.Read);
                    //
                    // allocate a block to read 
                    //
                    byte[] block = new byte[BLOCK_SIZE];
                    // The file is copied in 1 MiB chunks instead of being read in one call.
                    reader = new System.IO.BinaryReader(refIntoFile);
                    int bytesRead = 0;
                    do
                    {
                        // The loop ends when Read returns 0. That final pass writes zero bytes,
                        // which leaves the stream unchanged.
                        bytesRead = reader.Read(block, 0, BLOCK_SIZE);
                        // Writing advances the stream's Position, so GetImageAt must rewind it
                        // before the stream is returned.
                        _ImgStreams[replaceIndex].Write(block, 0, bytesRead);
                    }
                    while (bytesRead != 0);
                }
                catch
                {
                    //
                    // the file read failed. It's really only important to make sure the
                    // the item we're caching is not corrupt, so we're going to keep going
                    // but we're going to make sure here that the memory stream is good,
                    // and if it's not we're just going to grab the image out of the file.
                    //
                    try 
                    {
                        //
                        // this guys received the object that is was going to add to the cache
                        //
                        if (_ImgStreams[replaceIndex] != null)
                        {
                            // This drops whatever partial bytes the failed read left, so the slot
                            // is rebuilt from scratch.
                            DisposeContentsAt(replaceIndex);
                        }
                        //
                        // this is going to create a copy of the file, which sucks
                        //
                        System.Drawing.Image img = System.Drawing.Image.FromFile(uniqueName, true);
                        // This fallback decodes the file and saves it again in its own RawFormat,
                        // so the cached bytes may differ from the file.
                        _ImgStreams[replaceIndex] = new System.IO.MemoryStream();
                        img.Save(_ImgStreams[replaceIndex], img.RawFormat);
                        if (img != null)
                        {
                            img.Dispose();
                        }
                    }
                    //
                    // if we've got to here - there's nothing we can do
                    //
                    catch (Exception fileImageException)
                    {
                        // The exception is traced before it is rethrown. The slot stays empty,
                        // with rank 0 and no name.
                        Trace.WriteLineIf(PrintCoreTracing.GetTrace().Exception,
                                          "ImageCache - fatal error, will not be able to load file");
                        throw fileImageException;
                    }
                }
                finally
                {
                    if (reader != null)
                    {
                        // The reader is closed before its underlying file stream.
                        reader.Close();
                    }
                    if (refIntoFile != null)
                    {
                        refIntoFile.Close();
                    }
                }
            }
            //
            // whoa - there is no file there at all.
            //
            else
            {
                Trace.WriteLineIf(PrintCoreTracing.GetTrace().Warning,
                                  "File: " + uniqueName + " not found");
                // A missing file never occupies a slot. The slot emptied above stays free for the
                // next add.
                throw new System.IO.FileNotFoundException("Image not found at that file location");
            }
            Trace.WriteLineIf(PrintCoreTracing.GetTrace().Info,
                                "Image Cache - Just added memorystream: " + replaceIndex + " name:" + uniqueName);
            //
            // set the ID and return the index	replaced out
            //
            _ImgStrings[replaceIndex] = uniqueName;
            // Rank 0 marks this slot as the most recently used. The name is set only after the
            // stream is fully written, so a failed add never leaves a name matching a partial
            // stream.
            _ImgLRURank[replaceIndex] = 0; // this one's current to LRU
            return replaceIndex;
        }


        /// <summary>
        /// invokes the heart of ImageCache - it adds the image indicated by uniqueName
        /// at the image, and using rawformat indicated 
        /// (should be something like System.Drawing.Imaging.ImageFormat.Jpeg)
        /// </summary>
        /// <param name="uniqueName">
        /// uniqueID - unique identifier - usually a unique pathname.
        /// </param>
        /// <param name="img">
        /// img - the current image, either accepted by GetImage as an argument or
        /// retrieved from an image file by it.
        /// </param>
        /// <param name="rawFormat">
        /// rawFormat - image format type, used if a new image is written to the cache.
        /// </param>
        /// <returns name="Int32">Int32</returns>
        private static int AddImage(String uniqueName, 
                                    System.Drawing.Image img, 
                                    System.Drawing.Imaging.ImageFormat rawFormat)
        {
            //
            // first check if the uniquename is already in the list
            //
            int preExistingIndex = GetIndexOf(uniqueName);
            // This guards against a duplicate entry when the method is called directly.
            if (preExistingIndex != -1)
            {
                return preExistingIndex;
            }

            //
            // the id is not already in the list, add it unless the existing is the fifth item
            //

            //
            // get the index of the highest current rank (likely to be 4)
            //
            int replaceIndex = GetCurrentHighestRank();
            //
            // free up the one that is going to be replaced by this new image
            //
            DisposeContentsAt(replaceIndex); 

            // The slot has already been emptied at this point, so a null img throws and leaves
            // that slot empty.
            if (img != null)
            {
                _ImgStreams[replaceIndex] = new System.IO.MemoryStream();
                try
                {
                    // For JPEG and EXIF, the image is re-encoded through a Bitmap copy at quality
                    // 100. Any other format is saved directly.
                    if (rawFormat.Guid == System.Drawing.Imaging.ImageFormat.Jpeg.Guid
                         || rawFormat.Guid == System.Drawing.Imaging.ImageFormat.Exif.Guid)
                    {
                        System.Drawing.Imaging.Encoder qualityEncoder = System.Drawing.Imaging.Encoder.Quality;
                        System.Drawing.Imaging.EncoderParameter ratio = new System.Drawing.Imaging.EncoderParameter(qualityEncoder,
                                                                                                                     (long)BEST_QUALITY);
                        SaveJPEGToStream(img, _ImgStreams[replaceIndex], ratio);
                    }
                    else
                    {
                        img.Save(_ImgStreams[replaceIndex], rawFormat);
                    }
                }
                catch (Exception imgSaveException)
                {
                    //
                    // free up the memory we just decided to allocate
                    //
                    if (_ImgStreams[replaceIndex] != null)
                    {
                        // On any save failure the slot is emptied before rethrowing, so a
                        // half-written stream is never cached under the name.
                        DisposeContentsAt(replaceIndex);
                    }
                    throw imgSaveException;
                }
            }
            else
            {
                throw new System.NullReferenceException("img is null");
            }

            Trace.WriteLineIf(PrintCoreTracing.GetTrace().Info,
                                "Image Cache - Just added memorystream: " + replaceIndex + " name:" + uniqueName);
            //
            // set the ID and return the index	replaced out
            //
            _ImgStrings[replaceIndex] = uniqueName;
            _ImgLRURank[replaceIndex] = 0; // this one's current to LRU
            return replaceIndex;
        }


        /// <summary>
        /// This saves the image as a JPEG with a GDI+ transformation, such as a rotation, applied
        /// by the encoder.
        /// </summary>
        private static int AddImage(String uniqueName,
                                    System.Drawing.Image img,
                                    System.Drawing.Imaging.EncoderValue encVal)
        {
            //
            // first check if the uniquename is already in the list
            //
            int preExistingIndex = GetIndexOf(uniqueName);
            if (preExistingIndex != -1)
            {
                return preExistingIndex;
            }

            //
            // the id is not already in the list, add it unless the existing is the fifth item
            //

            //
            // get the index of the highest current rank (likely to be 4)
            //
            int replaceIndex = GetCurrentHighestRank();
            //
            // free up the one that is going to be replaced by this new image
            //
            DisposeContentsAt(replaceIndex); 
            if (img != null)
            {
                _ImgStreams[replaceIndex] = new System.IO.MemoryStream();
                try
                {  
                    // This parameter uses the Transformation encoder, and encVal selects which
                    // transform is applied.
                    System.Drawing.Imaging.Encoder transformEncoder = System.Drawing.Imaging.Encoder.Transformation;

                    System.Drawing.Imaging.EncoderParameter ratio = new System.Drawing.Imaging.EncoderParameter(transformEncoder,
                                                                                                                 (long)encVal);
                    // This is always a JPEG save, whatever the image's own format.
                    SaveJPEGToStream(img, _ImgStreams[replaceIndex], ratio);
                }
                catch (Exception imgSaveException)
                {
                    String exceptionMessage = imgSaveException.Message;
                    Trace.WriteLine("Exception saving image to stream using GDI+ encoders");
                    Trace.WriteLine(imgSaveException.Message);
                    Trace.WriteLine(imgSaveException.StackTrace);
                    Trace.WriteLine("Handling by just printing a bmp version");
                    // Position is rewound so the BMP overwrites the stream from its start.
                    _ImgStreams[replaceIndex].Position = 0;
                    // The fallback applies the rotation to img itself, which changes the caller's
                    // image. Encoder values other than these three rotations are saved unrotated.
                    switch (encVal)
                    {
                        case System.Drawing.Imaging.EncoderValue.TransformRotate180:
                            img.RotateFlip(System.Drawing.RotateFlipType.Rotate180FlipNone);
                            break;
                        case System.Drawing.Imaging.EncoderValue.TransformRotate270:
                            img.RotateFlip(System.Drawing.RotateFlipType.Rotate270FlipNone);
                            break;
                        case System.Drawing.Imaging.EncoderValue.TransformRotate90:
                            img.RotateFlip(System.Drawing.RotateFlipType.Rotate90FlipNone);
                            break;
                    }
                    // In this path the slot holds BMP bytes, not JPEG, and the entry is still
                    // cached under uniqueName.
                    img.Save(_ImgStreams[replaceIndex], System.Drawing.Imaging.ImageFormat.Bmp);
                    // even at this point, we have a memory stream we stored the image in, so
                    // we're going to still give it back on the release
                }
            }
            else
            {
                // This throws after the slot was emptied, so the evicted entry is lost.
                throw new System.Exception("img is null");
            }


            Trace.WriteLineIf(PrintCoreTracing.GetTrace().Info,
                                "Image Cache - Just added memorystream: " + replaceIndex + " name:" + uniqueName);
            //
            // set the ID and return the index	replaced out
            //
            _ImgStrings[replaceIndex] = uniqueName;
            _ImgLRURank[replaceIndex] = 0; // this one's current to LRU
            return replaceIndex;
        }


        /// <summary>
        /// Returns the first installed GDI+ encoder whose MIME type equals mimeType exactly
        /// (case-sensitive), or null if there is none.
        /// </summary>
        private static System.Drawing.Imaging.ImageCodecInfo GetImageCodecInfo(String mimeType)
        {
            System.Drawing.Imaging.ImageCodecInfo[] encoders;
            encoders = System.Drawing.Imaging.ImageCodecInfo.GetImageEncoders();

            int j;
            // With no encoders installed, the loop is skipped and null is returned.
            int encoderCount = encoders.GetLength(0);
            if ((encoderCount) > 0)
            {
                for (j = 0; j < encoderCount; ++j)
                {
                    if (String.Compare(encoders[j].MimeType, mimeType, false, System.Globalization.CultureInfo.InvariantCulture) == 0)
                    {
                        return encoders[j];
                    }
                }
            }
            return null;
        }


        /// <summary>
        /// saves a jpeg to the stream provided using the encoder parameter
        /// </summary>
        /// <remarks>
        /// Writes a bitmap copy of the image to the stream as a jpeg, using the parameter passed
        /// </remarks>
        /// <param name="image">
        /// System.Drawing.Image - the image to be drawn, this forces us to load the file and manage the
        /// memory here
        /// </param>
        /// <param name="stream">
        /// System.IO.Stream - a stream implementation that accepts the bits of the jpeg, avoiding
        /// us having to save this you know, to the desktop.
        /// </param>
        /// <param name="jpgEncoderParam">
        /// System.Drawing.Imaging.EncoderParameter - a value that is encoded so that we don't
        /// </param>
        private static void SaveJPEGToStream(System.Drawing.Image image,
                                             System.IO.Stream stream,
                                             System.Drawing.Imaging.EncoderParameter jpgEncoderParam)
        {
            // Not 100% sure, but we have cases in the Platinum code where the original image's properties are
            // not available on FinalSave. We'll need to back out and preserve the image metadata data using a bitmap. Really
            // this is a marked improvement over having no data, so even though it uses a surprising amount of memory
            // (for one of the stream object lists) it seems to work. We also dispose immediately after we use it so,
            // probably its a wash.

            // we need to have a bitmap version of the original image
            System.Drawing.Image tempImage = new System.Drawing.Bitmap(image);

            // tempImage is a new Bitmap copy, so the caller's image is never saved or changed by
            // this method. The finally block disposes only the copy.
            try
            {
                // This throws if no JPEG encoder is installed, so callers never save with a null
                // codec.
                System.Drawing.Imaging.ImageCodecInfo myImageCodecInfo = GetImageCodecInfo("image/jpeg");
                if (myImageCodecInfo == null)
                {
                    throw new Exception("Failed to get image codec info in save to stream");
                }

                // Exactly one parameter, either quality or transformation, is passed to the
                // encoder.
                System.Drawing.Imaging.EncoderParameters encodersList = new System.Drawing.Imaging.EncoderParameters(1);
                encodersList.Param[0] = jpgEncoderParam;
                // We're doing this so that the save-to-stream below DOES NOT dispose of the image we sent in - DOES not save
                // the image
                CopyImageMetadata(image, tempImage);
                // Metadata was copied to the bitmap just before this save, so property items on
                // the source can appear in the output.
                tempImage.Save(stream, myImageCodecInfo, encodersList);
            }
            finally
            {
                if (tempImage!=null)
                {
                    tempImage.Dispose();
                }
            }
        }


        /// <summary>
        /// i must be a filled slot. An emptied slot holds null and would throw here.
        /// </summary>
        private static System.IO.MemoryStream GetImageAt(int i)
        {
            //
            // before reusing that thing, re-establish the position of the stream
            //
            _ImgStreams[i].Position = 0;
            Trace.WriteLineIf(PrintCoreTracing.GetTrace().Info,
                              "ImageCache - About to return image at: " + i + " name: " + _ImgStrings[i]);
            return _ImgStreams[i];
        }


        /// <summary>
        /// deallocates the memorystream at the index
        /// </summary>
        /// <remarks>
        /// This of course renders any subsequent calls to image.RawFormat or whatever on the
        /// image bogus.
        /// </remarks>
        /// <param name="i">Int32</param>
        private static void DisposeContentsAt(int i)
        {
             //
            // free up the one that is going to be replaced by this new image
            //
            if (_ImgStreams[i] != null)
            {
                // This closes the stream even if a caller still holds it, and that caller's later
                // reads will fail.
                _ImgStreams[i].Close();
            }
            Trace.WriteLineIf(PrintCoreTracing.GetTrace().Info, "Image Cache - Disposing memorystream: " + i + " name:" + _ImgStrings[i]);
            //
            // null, but it's important to set this to 0 so that things get flushed out
            // without this bit of code, one can have a very crazy IndexOutOfRange error
            // for the _ImgLRURank array, and some really long LRU calc iterations
            //
            _ImgStreams[i] = null;
            // Rank 0 makes an emptied slot look recently used. Because the scan below takes the
            // last highest rank, emptied slots are not preferred for reuse.
            _ImgLRURank[i] = 0;
            _ImgStrings[i] = "";
        }


        /// <summary>
        /// for equidistant ranks, doesn't really matter, but will return the 
        /// HIGHEST index that's not been used
        /// </summary>
        /// <returns name="Int32">Int32</returns>
        private static int GetCurrentHighestRank()
        {
            // With all ranks at their starting value of 0, the >= test makes the last index (4)
            // win, so the first adds fill slots from the end.
            int chosenIndex = 0;
            int highestRank = 0;
            for (int i = 0; i < _ImgLRURank.Length; i++)
            {
                // Using >= rather than > means ties go to the higher index.
                if (_ImgLRURank[i] >= highestRank)
                {
                    chosenIndex = i;
                    highestRank = _ImgLRURank[i];
                }
            }
            return chosenIndex;
        }
    }
}
