/*
 * Builds LTMetadataManager instances, either for a named file or with no file, and rewraps
 * construction failures as MetadataManagerException with the cause inside.
 */
using System;

namespace IXVEVO.CUE.Imaging
{
  public sealed class MetadataManagerFactory : IMetadataManagerFactory
  {
    public IMetadataManager CreateInstance(string filename)
    {
      // A null or empty name returns null instead of throwing, so callers must check the result.
      if ((filename == null) || (filename.Length == 0))
      {
        return null;
      }
      try
      {
        return new LTMetadataManager(filename);
      }
      catch (Exception ex)
      {
        throw new MetadataManagerException("Couldn't create MetadataManager object.", ex);
      }
    }

    public IMetadataManager CreateInstance()
    {
      try
      {
        return new LTMetadataManager();
      }
      catch (Exception ex)
      {
        throw new MetadataManagerException("Couldn't create MetadataManager object.", ex);
      }
    }
  }
}
