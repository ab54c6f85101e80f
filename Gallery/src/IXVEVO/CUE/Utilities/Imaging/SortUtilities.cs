using System;
using System.Collections;
using System.Collections.Specialized;
using System.IO;

namespace IXVEVO.CUE.Utilities.Imaging
{
  public class CompareByDate : IComparer
  {
    private bool _reverse = false;
    public CompareByDate()
    {
      _reverse = false;
    }

    public CompareByDate( bool reverse )
    {
      _reverse = reverse;
    }
    #region IComparer Members


    int IComparer.Compare( object x, object y )
    {
      int result = 0;

      IImageDate image1 = x as IImageDate;
      IImageDate image2 = y as IImageDate;

      // Null or path-less entries sort before real files, and two such entries compare equal.
      // Anything that is not an IImageDate counts as null.
      if ((image1 == null || image1.AccessPathName.Length <= 0) &&
          (image2 == null || image2.AccessPathName.Length <= 0))
      {
        result = 0;
      }
      else if (image1 == null || image1.AccessPathName.Length <= 0)
      {
        result = -1;
      }
      else if (image2 == null || image2.AccessPathName.Length <= 0)
      {
        result = 1;
      }
      else
      {
        // A missing file does not throw. GetLastWriteTime returns a fixed early date, so missing
        // files sort first.
        DateTime dtx = System.IO.File.GetLastWriteTime( image1.AccessPathName );
        DateTime dty = System.IO.File.GetLastWriteTime( image2.AccessPathName );

        result = dtx.CompareTo( dty );
      }
      // Negating the result also flips where null entries land, so they sort last when reversed.
      if (_reverse)
        result = -result;
      return result;
    }
    #endregion
  }

  /// <summary>
  /// This sorting utility class contain routines to sort an arraylist of FileImageData,
  /// by various image attributes, from variaous image storage sources.
  /// </summary>
  public sealed class SortUtilities
  {
    #region Constructors

    private SortUtilities()
    {
    }
    #endregion

    public static void SortFilesByDate( StringCollection pathNames )
    {
      // A null collection throws here. An empty one round-trips unchanged.
      string[] names = new string[ pathNames.Count ];
      pathNames.CopyTo( names, 0 );

      // Each path is keyed by its last write time, and empty or null paths sort first. The order
      // of equal keys is whatever Array.Sort produces, which is not guaranteed stable.
      DateTime[] dates = new DateTime[ names.Length ];
      for (int i = 0; i < names.Length; i++)
        dates[ i ] = (names[ i ] == null || names[ i ].Length <= 0) ? DateTime.MinValue : File.GetLastWriteTime( names[ i ] );
      Array.Sort( dates, names );

      pathNames.Clear();
      pathNames.AddRange( names );
    }

    // these are the actual compare objects instances
    public static IComparer _CompareByDate = new CompareByDate( false );
    public static IComparer _CompareByDateReverse = new CompareByDate( true );
    public static IComparer _CompareByDateGiven = new CompareByDateGiven( false );
    public static IComparer _CompareByDateGivenReverse = new CompareByDateGiven( true );
    public static IComparer _CompareByFileName = new CompareByFilename( false );
    public static IComparer _CompareByFileNameReverse = new CompareByFilename( true );
  }
}
