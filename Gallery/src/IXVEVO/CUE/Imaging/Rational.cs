/*
 * Holds a numerator and denominator in a two-element int array, at index 0 and index 1. URational
 * uses the same storage.
 */
namespace IXVEVO.CUE.Imaging
{
  /// <summary>
  /// Is a non-user implemented class that is used by the
  /// MetadataManager class
  /// </summary>
  public class Rational
  {
    #region members
    protected int[] _Data;
    #endregion

    #region indexers
    public int Numerator
    {
        get { return _Data[0]; }
        set { _Data[0] = value; }
    }

    public int Denominator
    {
        get { return _Data[1]; }
        set { _Data[1] = value; }
    }

    public int[] Data
    {
      get { return _Data; }
      set { _Data = value; }
    }
    #endregion

    public Rational()
    {
      _Data = new int[2];
    }

    public Rational(int[] data)
    {
      // Stores the caller's array itself, so later changes to that array show through. An array
      // shorter than two makes Numerator or Denominator throw.
      _Data = data;
    }
  }

  public class URational : Rational
  {
    public URational()
    {
      _Data = new int[2];
    }

    public URational(int[] data)
    {
      _Data = data;
    }

  }

}
