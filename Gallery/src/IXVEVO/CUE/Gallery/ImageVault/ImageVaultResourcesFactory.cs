/*
 * Creates one shared Resources instance on first use and hands it out through a static property.
 */
namespace IXVEVO.CUE.Gallery.ImageVault
{
	/// <summary>
	/// Summary description for ResourcesFactory.
	/// </summary>
	public class ImageVaultResourcesFactory : object
	{
		/// <summary>
		/// The private constructor means the class is reached only through its static property.
		/// </summary>
		private ImageVaultResourcesFactory()
		{
		}
		private static Resources _Resources = null;
		public static Resources Resources
		{
			get
			{
                if (_Resources != null)
                    return _Resources;

                _Resources = new Resources();
                return _Resources;
			}
		}
	}
}
