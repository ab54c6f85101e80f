using System;
using System.IO;
using System.Drawing;
using System.Collections.Specialized;

namespace IXVEVO.CUE.Imaging
{
  public interface IMetadataManager : System.ICloneable, IDisposable
  {
    string FileName
    {
      get;
    }

    #region file formats, raster pixel formats and actions
    int GetCurrentImageFormat(int page);
    int GetCurrentPixelFormat(int page);

    /// <summary>
    /// Set the QFactor for the next Save() that uses
    /// File.PNG, File.GIF_LZW, File.KODAK_CMYK, or File.KODAK_YCC
    /// as the saveFormat.
    /// </summary>
    void SetSaveQFactor(int qValue);

    //FileWritable is needed by EvalJob to check access to the file.
    bool FileWritable(string path);

    /// <summary>
    /// The difference from LoadFileDataAll is not shown here.
    /// </summary>
    void LoadFileData(string filename);
    void LoadFileDataAll(string filename);

    void Save(String outputFile);
    void Save(Object image, String outputFile, int imageFormat,
                            int pixelFormat, Size stampSize, int page);
    /// <summary>
    /// The modify argument takes an LTModifyConstants value, and pixelFormat takes an LTPixelFormat
    /// value.
    /// </summary>
    void Save(Object image, String outputFile, int imageFormat, int pixelFormat,
                            int modify, Size stampSize, int page);
    void Save(Object image, Stream stream, int imageFormat, int pixelFormat, 
                                        int modify, int page);

    #endregion


    #region manage metadata
    IMetadata GetMetadataObj(int metadataID);
    void SetMetadataObj(IMetadata metadata);

    //Returns a metadata collection of all the standard comments (not just the ExifVersion ones)
    MetadataCollection GetStandardComments();

    /// <summary>
    /// Clears all metadata; the smart tags have their own clear methods below.
    /// </summary>
    void ClearAll();


    #endregion


    #region manage smart tags
    MetadataCollection GetAllSmartTags();
    void SetAllSmartTags(MetadataCollection smartTags);
    void ClearSmartTag(int smartTagID);
    void ClearAllSmartTags();
    #endregion


    #region manage comments
    /// <summary>
    /// Returns a Metadata collection of all the Proprietary Hp comments
    /// </summary>
    MetadataCollection GetAllSmartImageComments();

    /// <summary>
    /// Imports the data from the collection to the object's collection.  
    /// Used by the CopyMetadata application.
    /// </summary>
    void SetAllMetadataCollectionComments(MetadataCollection metadataCollection);
    #endregion


    #region comments
    //The functions below are used to retrieve the strings for the
    //'IXVEVO comments and exif tab' in the Evalutaion Tool.  If no metadata
    //is read from the file, the displayLists are empty.
    MetadataCollection GetDisplayComments();
    /// <summary>
    /// The out collections hold keys and values that match up by position.
    /// </summary>
    bool GetDisplayShortMetadataList(out StringCollection tagKeyCollection, out StringCollection tagValueCollection);
    bool GetDisplayLongMetadataList(out StringCollection tagKeyCollection, out StringCollection tagValueCollection);
    bool GetDisplayCompleteMetadataList(out StringCollection tagKeyCollection, out StringCollection tagValueCollection);
    #endregion


  }
}
