/*
 * Declares one parameterless factory method that returns a new IMetadata.
 */
namespace IXVEVO.CUE.Imaging
{
  public interface IMetadataFactory
  {
    IMetadata CreateInstance();
  }
}
