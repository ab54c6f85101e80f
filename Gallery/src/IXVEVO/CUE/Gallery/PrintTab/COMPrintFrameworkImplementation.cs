#region Using directives

using System;
using System.Runtime.InteropServices;

using IXVEVO.CUE.Gallery.Asset;
#endregion
namespace IXVEVO.CUE.Gallery.PrintTab
{
	/// <summary>
	/// Handles COM interop. This class is necessary for the COM interface
	/// to be visible in other applications.
	/// </summary>
	[ClassInterface(ClassInterfaceType.None)]
	[ComVisible(true)]
	public class COMPrintFrameworkImplementation : ICOMPrintFramework
	{
		/// <summary>
		/// Implements the print framework
		/// </summary>
		public COMPrintFrameworkImplementation()
		{
		}

		#region ICOMPrintFramework implementation
		/// <summary>
		/// Implementation of ICOMPrintFramework interface.
		/// Builds an asset list from the given files.
		/// </summary>
		/// <param name="category">
		/// Type of asset we're presenting in the print framework (photo/video)
		/// </param>
		/// <param name="fileNames">String array of file names to present</param>
		/// <returns>
		/// Returns non-zero if the function fails.
		/// </returns>
		public int ShowPrintFramework(string[] fileNames,
			Category category)
		{
			// Any exception maps to -1. This includes a null fileNames array or one failed asset
			// creation, and it stops the whole batch.
			try 
			{
				AssetList list = new AssetList();
				for (int i=0; i < fileNames.Length; i++)
				{
					// Still images and videos share one factory, while document images go through
					// their own. Names that match no known type are skipped and do not count as a
					// failure.
					if (AssetTypes.IsStillImage(fileNames[i]) || AssetTypes.IsVideo(fileNames[i]))
					{
						list.Add(AssetBase.CreateAsset(fileNames[i]));
					}
					else if (AssetTypes.IsDocImage(fileNames[i]))
					{
						list.Add(AssetBase.CreateDocAsset(fileNames[i]));
					}
				}
			} 
			catch (Exception) 
			{
				return -1;
			}

			return 0;
		}
		#endregion
	}
}
