/*
 * Hands out one Resources object, built lazily on the first read of ResourceFactory.Resources and
 * reused after that. Its ResourceManager reads the strings resource from the assembly that holds
 * Resources. ResourceFactory has a private constructor, so it cannot be instantiated.
 */
using System.Resources;

namespace IXVEVO.CUE.Video.Res 
{
	public class Resources
	{		
		static Resources()
		{ }
		private ResourceManager _stringsResourceManager = null;		
		public Resources() 
		{			
			this._stringsResourceManager = new ResourceManager("IXVEVO.CUE.Video.Res.strings",
				this.GetType().Assembly);									
		}				
		public ResourceManager StringResourceManager
		{				
			get { return this._stringsResourceManager; }				
		}
	}

	public sealed class ResourceFactory
	{
		private ResourceFactory()
		{ }
		private static Resources _Resources = null;
		public static Resources Resources
		{
			get 
			{
				if (_Resources == null)
					_Resources = new Resources();
				return _Resources;
			}
		}
	}
}
