/*
 * Supplies one shared ResourceManager for the "IXVEVO.CUE.Printing.ActivePreview.graphics"
 * resources in the assembly that holds Resources, plus fixed string keys for zoom-in, zoom-out,
 * rotate-left and rotate-right, each with "-f2" and "-f3" forms. The constructor is private, so
 * all members are reached statically.
 */
using System.Reflection;
using System.Resources;

namespace IXVEVO.CUE.Printing.ActivePreview
{
	/// <summary>
	///	Resource manager object representing a collection of subobjects for the purpose of easily
	///	locating resources.
	/// </summary>
	public class Resources
	{
		////////////////////////////////////////////////////////
		/// Constructors
		////////////////////////////////////////////////////////
		private Resources(){}

		////////////////////////////////////////////////////////
		/// Properties
		////////////////////////////////////////////////////////

		static private ResourceManager _GraphicsResourceManager = null;
		/// <summary>
		/// Resource manager that gets all graphics resources from the right place.</summary>
		static public ResourceManager GraphicsResourceManager
		{
			get
			{
				// The manager is built on first read and reused after that; the check is not
				// locked, so two first reads at once may each build one, and the last write is
				// kept.
				if (_GraphicsResourceManager == null)
				{
					_GraphicsResourceManager = new ResourceManager(
						"IXVEVO.CUE.Printing.ActivePreview.graphics" , 
						Assembly.GetAssembly(typeof(Resources)));
				}
				return _GraphicsResourceManager;
			}
		}
		/// <summary>
		/// The fields are static readonly rather than const, so other assemblies read the current
		/// value at run time instead of copying it in at build time.
		/// </summary>
		static public readonly string ZoomIn = "zoomIn";
		static public readonly string ZoomInF2 = "zoomIn-f2";
		static public readonly string ZoomInF3 = "zoomIn-f3";

		static public readonly string ZoomOut = "zoomOut";
		static public readonly string ZoomOutF2 = "zoomOut-f2";
		static public readonly string ZoomOutF3 = "zoomOut-f3";

		static public readonly string RotateLeft = "rotateLeft";
		static public readonly string RotateLeftF2 = "rotateLeft-f2";
		static public readonly string RotateLeftF3 = "rotateLeft-f3";

		static public readonly string RotateRight = "rotateRight";
		static public readonly string RotateRightF2 = "rotateRight-f2";
		static public readonly string RotateRightF3 = "rotateRight-f3";
	}
}
