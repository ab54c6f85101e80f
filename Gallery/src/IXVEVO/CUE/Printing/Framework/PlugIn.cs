using System.Runtime.InteropServices;
using IXVEVO.CUE.Gallery.PrintTab;
using IXVEVO.CUE.Printing.Apps.PrintFrameworkInterfaces;
using IXVEVO.CUE.Utilities.PlugInUtilities;

namespace IXVEVO.CUE.Printing.Framework
{
	/// <summary>
	/// One print app of the print framework: its descriptor, its component and the resources the
	/// component offers for its name and pictures (null when it offers none).
	/// </summary>
	[ComVisible(false)]
	public class PlugIn
	{
		private PrintAppPluginData _PrintAppPluginData;
		private IPrintComponent _IPrintComponent;
		private IDynamicResources _IDynamicResources;

		public PlugIn(PrintAppPluginData printAppPluginData, IPrintComponent printComponent)
		{
			_PrintAppPluginData = printAppPluginData;
			_IPrintComponent = printComponent;
			_IDynamicResources = printComponent as IDynamicResources;
		}

		public PrintAppPluginData PrintAppPluginData
		{
			get { return _PrintAppPluginData; }
		}

		/// <summary>
		/// The app's component; null when it could not be created.
		/// </summary>
		public IPrintComponent IPrintComponent
		{
			get { return _IPrintComponent; }
		}

		public IDynamicResources IDynamicResources
		{
			get { return _IDynamicResources; }
		}
	}
}
