/*
 * Hands out one Resources object, created on the first read of the static property and returned on
 * each later read; the factory itself cannot be instantiated.
 */
using System.Resources; 
using System.Runtime.InteropServices;

namespace IXVEVO.CUE.Gallery.PrintTab
{
	/// <summary>
	/// Description of ResourcesFactory.
	/// </summary>
	[ComVisible(false)] 
	public sealed class ResourcesFactory
	{
		private ResourcesFactory()
		{
		}
		
		private static Resources _Resources = null;

		public static Resources Resources
		{
			get 
			{
				if(_Resources == null)
				{
					_Resources = new Resources();
				}
				return _Resources;
			}
		}
		
	}
}
