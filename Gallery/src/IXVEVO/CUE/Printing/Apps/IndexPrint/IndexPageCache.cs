using System;

using IXVEVO.CUE.Printing.Subsystem;
using Tracing = IXVEVO.CUE.Gallery.PrintTab.Tracing;


namespace IXVEVO.CUE.Printing.Apps.IndexPrint
{
  /// <summary>
  /// This class represents the data cached for all the index page types (e.g., letter, A4, etc).
  /// </summary>
  [System.Runtime.InteropServices.ComVisibleAttribute(false)]
  [System.Runtime.InteropServices.ClassInterface(System.Runtime.InteropServices.ClassInterfaceType.None)]
  public class IndexPageCache
  {
    /// <summary>Name Of Class -- Used For Tracing Purposes</summary>
    private const string CLASSNAME = "IndexPageCache";

    /// <summary>
    /// Use this constant to create a new array of IndexPageCacheData object.
    /// </summary>
    public static int NUM_PAGE_TYPE_OPTIONS = 6;

    /// <summary>
    /// Has one slot per page type, indexed through GetIndexPageCacheIndex; a slot stays null until
    /// data for that paper type is stored.
    /// </summary>
    private IndexPageCacheData[] _IndexPageCacheArray;

    /// <summary>
    /// Cached data, one entry per page type.
    /// </summary>
    public IndexPageCacheData[] IndexPageCacheArray
    {
      get
      {
        return _IndexPageCacheArray;
      }
    }

    /// <summary>
    /// Constructor
    /// </summary>
    public IndexPageCache()
    {
      string msg = string.Empty;
      try
      {
        //entering function trace message
        msg = string.Format("{0} entered", "IndexPageCache Ctor");
        IndexPrintTrace.TraceMsg(Tracing.GetTrace().Enter,
          CLASSNAME, "IndexPageCache Ctor", msg);

        msg = "Construct Index Page Cache Array Object.";
        IndexPrintTrace.TraceMsg(Tracing.GetTrace().Info,
          CLASSNAME, "IndexPageCache Ctor", msg);

        // The array size must match the number of cases in GetIndexPageCacheIndex; the index 5 for
        // _10x15cm needs NUM_PAGE_TYPE_OPTIONS to be at least 6, and the field is public and
        // writable.
        _IndexPageCacheArray = new IndexPageCacheData[NUM_PAGE_TYPE_OPTIONS];
        for (int i = 0; i < NUM_PAGE_TYPE_OPTIONS; i++)
        {
          // New arrays already hold nulls, so this loop only makes the empty state explicit.
          _IndexPageCacheArray[i] = null;
        }
      }
      finally
      {
        // exiting function trace message
        msg = string.Format("{0} exited", "IndexPageCache Ctor");
        IndexPrintTrace.TraceMsg(Tracing.GetTrace().Exit,
          CLASSNAME, "IndexPageCache Ctor", msg);
      }
    }

    /// <summary>
    /// Call this method when the following data item of the index print model change:
    /// * IndexPrintData.Title
    /// * IndexPrintData.PrintPageNum
    /// * IndexPrintData.FontObj
    /// </summary>
    /// <param name="indexPageData"></param>
    /// <param name="printData"></param>
    public void ModifyTitleAndCaptions(IndexPageCacheData indexPageData, IndexPrintData printData)
    {
      string msg = string.Empty;
      try
      {
        //entering function trace message
        msg = string.Format("{0} entered", "ModifyTitleAndCaptions");
        IndexPrintTrace.TraceMsg(Tracing.GetTrace().Enter,
          CLASSNAME, "ModifyTitleAndCaptions", msg);

        msg = "Create and Populate ActivePreviewDataModelChanges Object";
        IndexPrintTrace.TraceMsg(Tracing.GetTrace().Info,
          CLASSNAME, "ModifyTitleAndCaptions", msg);

        ActivePreviewDataModelChanges activePreviewDataModelChanges = new ActivePreviewDataModelChanges();
        // Both change flags are always set, so title and page-number captions are rebuilt on every
        // call even if only one of them changed.
        activePreviewDataModelChanges.PageNumCaptionChanged = true;
        activePreviewDataModelChanges.TitleChanged = true;
        activePreviewDataModelChanges.UserPageNumCaption = printData.PrintPageNumFlag;

        if (printData.TitleFlag)
        {
          activePreviewDataModelChanges.UserTitle = printData.Title;
        }
        else
        {
          // An empty title is shown when the title is turned off, but the stored Title below still
          // keeps the text so it comes back when the flag is turned on.
          activePreviewDataModelChanges.UserTitle = string.Empty;
        }

        indexPageData.UIFont = printData.FontObj;
        indexPageData.NumThumbnailsPerPage = printData.NumThumbnailsPerPage;

        msg = "Modify Title And Captions Using ActivePreviewDataModelChanges Object";
        IndexPrintTrace.TraceMsg(Tracing.GetTrace().Info,
          CLASSNAME, "ModifyTitleAndCaptions", msg);
        // The font and thumbnail count are assigned before this call so the captions are laid out
        // with the new values.
        indexPageData.ModifyTitleAndCaptions(activePreviewDataModelChanges);
        indexPageData.Title = printData.Title;
        indexPageData.PageNumFlag = printData.PrintPageNumFlag;
      }
      finally
      {
        // exiting function trace message
        msg = string.Format("{0} exited", "ModifyTitleAndCaptions");
        IndexPrintTrace.TraceMsg(Tracing.GetTrace().Exit,
          CLASSNAME, "ModifyTitleAndCaptions", msg);
      }
    }

    /// <summary>
    /// This function returns the corresponding index into IndexPageCacheArray.
    /// </summary>
    /// <param name="paperType"></param>
    /// <returns></returns>
    public static int GetIndexPageCacheIndex(PaperTypes paperType)
    {
      string msg = string.Empty;
      int paperTypeIndex;
      try
      {
        //entering function trace message
        msg = string.Format("{0} entered", "GetIndexPageCacheIndex");
        IndexPrintTrace.TraceMsg(Tracing.GetTrace().Enter,
          CLASSNAME, "GetIndexPageCacheIndex", msg);

        // These index values must stay in step with the array size set in the constructor.
        switch (paperType)
        {
          case PaperTypes.Letter:
            paperTypeIndex = 0;
            break;

          case PaperTypes.A4:
            paperTypeIndex = 1;
            break;

          case PaperTypes.Index:
            paperTypeIndex = 2;
            break;

          case PaperTypes.L:
            paperTypeIndex = 3;
            break;

          case PaperTypes.L2:
            paperTypeIndex = 4;
            break;

          case PaperTypes._10x15cm:
            paperTypeIndex = 5;
            break;
          default:
            msg = string.Format("Unrecognized PaperTypes value encountered [{0}].",
              paperType.ToString());
            // Thrown only so that the catch below can log it; callers never see it and receive
            // index 0, the Letter slot.
            throw new System.ArgumentException(msg);
        }
        // switch (paperType)
      }
      catch (System.ArgumentException ex)
      {
        msg = string.Format("***** ERROR ***** {0}\n Using {1} as Default!",
          ex.Message, PaperTypes.Letter.ToString());
        IndexPrintTrace.TraceMsg(Tracing.GetTrace().Exception,
          CLASSNAME, "GetIndexPageCacheIndex", msg);
        paperTypeIndex = 0;
      }
      finally
      {
        // exiting function trace message
        msg = string.Format("{0} exited", "GetIndexPageCacheIndex");
        IndexPrintTrace.TraceMsg(Tracing.GetTrace().Exit,
          CLASSNAME, "GetIndexPageCacheIndex", msg);
      }
      // try-catch-finally block ends

      return paperTypeIndex;
    }

    /// <summary>
    /// This function determines whether a give paper type supports title.
    /// </summary>
    /// <param name="paperType"></param>
    /// <returns>True if the given paper type supports user-entered (via options form) title; false otherwise.</returns>
    public static bool SupportsTitle(PaperTypes paperType)
    {
      string msg = string.Empty;
      bool supportTitle;
      try
      {
        //entering function trace message
        msg = string.Format("{0} entered", "HasTitle");
        IndexPrintTrace.TraceMsg(Tracing.GetTrace().Enter,
          CLASSNAME, "HasTitle", msg);

        switch (paperType)
        {
          case PaperTypes.Letter:
            supportTitle = true;
            break;

          case PaperTypes.A4:
            supportTitle = true;
            break;

          case PaperTypes.Index:
            supportTitle = false;
            break;

          case PaperTypes.L:
            supportTitle = false;
            break;

          case PaperTypes.L2:
            supportTitle = false;
            break;

          case PaperTypes._10x15cm:
            supportTitle = false;
            break;

          default:
            msg = string.Format("Unrecognized PaperTypes value encountered [{0}].",
              paperType.ToString());
            // An unknown paper type falls back to Letter behaviour, which supports a title.
            throw new System.ArgumentException(msg);
        }
        // switch (paperType)
      }
      catch (System.ArgumentException ex)
      {
        msg = string.Format("***** ERROR ***** {0}\n Using {1} as Default!",
          ex.Message, PaperTypes.Letter.ToString());
        IndexPrintTrace.TraceMsg(Tracing.GetTrace().Exception,
          CLASSNAME, "HasTitle", msg);
        supportTitle = true;
      }
      finally
      {
        // exiting function trace message
        msg = string.Format("{0} exited", "HasTitle");
        IndexPrintTrace.TraceMsg(Tracing.GetTrace().Exit,
          CLASSNAME, "HasTitle", msg);
      }
      // try-catch-finally block ends

      return supportTitle;
    }
  }
}
