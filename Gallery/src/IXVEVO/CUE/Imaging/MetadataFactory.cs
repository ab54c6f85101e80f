/*
 * Creates LTMetadata objects and wraps any construction failure in a MetadataManagerException that
 * keeps the cause as its inner exception.
 */
using System;

namespace IXVEVO.CUE.Imaging
{
  public sealed class MetadataFactory : IMetadataFactory
  {
    public IMetadata CreateInstance()
    {
      try
      {
        return new LTMetadata();
      }
      catch (Exception ex)
      {
        throw new MetadataManagerException("Couldn't create Metadata object.", ex);
      }
    }
  }
}
