/*
 * Internal factory contract that builds IMetadataManager instances, optionally bound to a file.
 */
namespace IXVEVO.CUE.Imaging
{
  interface IMetadataManagerFactory
  {
    IMetadataManager CreateInstance(string filename);
    IMetadataManager CreateInstance();
  }
}
