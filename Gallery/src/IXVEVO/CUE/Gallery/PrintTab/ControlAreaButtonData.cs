/*
 * Struct that holds one PrintAppPluginData value, set by the constructor or the read-write
 * PluginData property. Each copy of the struct carries its own copy of that field.
 */
using System.Resources;
using System.Runtime.InteropServices;

namespace IXVEVO.CUE.Gallery.PrintTab
{
	[ComVisible(false)]
	public struct ControlAreaButtonData {
		private PrintAppPluginData _PluginData;

		public ControlAreaButtonData(PrintAppPluginData pluginData) {
			this._PluginData = pluginData;
		}

		public PrintAppPluginData PluginData {
			get {
				return this._PluginData;
			}
			set {
				this._PluginData = value;
			}
		}
	}
}
