/*
 * Provides the objects the COM source calls into. Each one implements an event interface and
 * forwards incoming calls to the delegate stored on it. `ClassInterfaceType.None` exposes only the
 * implemented interface to COM. Providers write the cookie after `Advise` and read it back for
 * `Unadvise`.
 */
using System.Runtime.InteropServices;

namespace Interop.CtxMgrImp {
	[ClassInterface(ClassInterfaceType.None)]
	public sealed class _DIHPCUECtxMgrEvents_SinkHelper : _DIHPCUECtxMgrEvents {
		/// <summary>
		/// When no delegate of this kind is set, as on a sink advised for the other event, the call
		/// is silently dropped.
		/// </summary>
		public void ContextRemoved(string bstrUid) {
			if (this.m_ContextRemovedDelegate != null) {
				this.m_ContextRemovedDelegate(bstrUid);
			}
		}

		public void ContextAdded(string bstrUid) {
			if (this.m_ContextAddedDelegate != null) {
				this.m_ContextAddedDelegate(bstrUid);
			}
		}

		internal _DIHPCUECtxMgrEvents_SinkHelper() {
			this.m_dwCookie = 0;
			this.m_ContextRemovedDelegate = null;
			this.m_ContextAddedDelegate = null;
		}

		public _DIHPCUECtxMgrEvents_ContextRemovedEventHandler m_ContextRemovedDelegate;

		public _DIHPCUECtxMgrEvents_ContextAddedEventHandler m_ContextAddedDelegate;

		/// <summary>
		/// Stays 0 until the provider stores the cookie from `Advise`.
		/// </summary>
		public int m_dwCookie;
	}

	[ClassInterface(ClassInterfaceType.None)]
	public sealed class _DIHPCUECtxInfoEvents_SinkHelper : _DIHPCUECtxInfoEvents {
		internal _DIHPCUECtxInfoEvents_SinkHelper() {
			this.m_dwCookie = 0;
		}

		public int m_dwCookie;
	}

	[ClassInterface(ClassInterfaceType.None)]
	public sealed class _DIHPCUEDriveMapperEvents_SinkHelper : _DIHPCUEDriveMapperEvents {
		internal _DIHPCUEDriveMapperEvents_SinkHelper() {
			this.m_dwCookie = 0;
		}

		public int m_dwCookie;
	}
}
