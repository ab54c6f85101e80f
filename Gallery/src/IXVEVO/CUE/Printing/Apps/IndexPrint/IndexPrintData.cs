/*
 * Holds the settings for an index print job as plain get and set properties. The constructor
 * supplies the defaults: one copy, zero thumbnails per page, Letter paper, a new PrintDocument, no
 * page numbers, an empty title and no font. Nothing is validated, so any value a caller assigns is
 * kept as given.
 */
using System.Drawing;
using System.Drawing.Printing;

namespace IXVEVO.CUE.Printing.Apps.IndexPrint
{
  public class IndexPrintData
  {
    private Font _FontObj;
    private int _NumCopies;
    private int _NumThumbnailsPerPage;
    private PaperTypes _PaperTypesObj;
    private PrintDocument _PrintDocObj;
    private bool _PrintPageNumFlag;
    private string _Title;
    private bool _TitleFlag;

    #region Properties

    public Font FontObj
    {
      get { return _FontObj; }
      set { _FontObj = value; }
    }

    public int NumCopies
    {
      get { return _NumCopies; }
      set { _NumCopies = value; }
    }

    public int NumThumbnailsPerPage
    {
      get { return _NumThumbnailsPerPage; }
      set { _NumThumbnailsPerPage = value; }
    }

    public PaperTypes PaperTypesObj
    {
      get { return _PaperTypesObj; }
      set { _PaperTypesObj = value; }
    }

    public PrintDocument PrintDocObj
    {
      get { return _PrintDocObj; }
      set { _PrintDocObj = value; }
    }

    public bool PrintPageNumFlag
    {
      get { return _PrintPageNumFlag; }
      set { _PrintPageNumFlag = value; }
    }

    public string Title
    {
      get { return _Title; }
      set { _Title = value; }
    }

    public bool TitleFlag
    {
      get { return _TitleFlag; }
      set { _TitleFlag = value; }
    }

    #endregion //Properties

    #region Constructors

    public IndexPrintData()
    {
      // FontObj stays null until a caller assigns a font.
      _FontObj = null;
      _NumCopies = 1;
      // Zero until a caller sets a real count.
      _NumThumbnailsPerPage = 0;
      _PaperTypesObj = PaperTypes.Letter;
      // Each instance starts with its own PrintDocument, so PrintDocObj is non-null unless a
      // caller assigns null.
      _PrintDocObj = new PrintDocument();
      _PrintPageNumFlag = false;
      // TitleFlag is not assigned here, so it keeps the bool default of false.
      _Title = string.Empty;
    }

    #endregion //Constructors
  }
}
