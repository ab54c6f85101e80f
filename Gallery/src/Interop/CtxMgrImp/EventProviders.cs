/*
 * Bridges COM connection-point events to .NET events. Each provider keeps the connection-point
 * container passed to its constructor and does nothing until the first handler is added. At that
 * point `Init` looks up one connection point by event-interface GUID and creates the list of sink
 * helpers. Every added handler gets its own sink object advised on that connection point, and the
 * returned cookie is stored so the handler can later be unadvised. Removing the last sink releases
 * the connection point and nulls both fields, so a later add runs `Init` again. The
 * `ContextRemoved` and `ContextAdded` accessors lock on the provider instance.
 */
using System;
using System.Collections;
using System.Runtime.InteropServices;
using System.Threading;

namespace Interop.CtxMgrImp {
	internal sealed partial class _DIHPCUECtxMgrEvents_EventProvider : _DIHPCUECtxMgrEvents_Event, IDisposable {
		private void Init() {
			UCOMIConnectionPoint connectionPoint = null;
			// These bytes give the event interface's identifier that `FindConnectionPoint`
			// searches for. The list is created alongside, so both fields become non-null
			// together.
			Guid guid = new Guid(new byte[] { 72, 29, 89, 184, 173, 178, 0, 78, 169, 167, 194, 0, 78, 254, 82, 216 });
			this.m_ConnectionPointContainer.FindConnectionPoint(ref guid, out connectionPoint);
			this.m_ConnectionPoint = connectionPoint;
			this.m_aEventSinkHelpers = new ArrayList();
		}

		public event _DIHPCUECtxMgrEvents_ContextRemovedEventHandler ContextRemoved {
		add {
			// Locking on `this` keeps `Init`, `Advise` and the list changes from interleaving with
			// a concurrent add or remove.
			Monitor.Enter(this);
			try {
				// A null connection point means either nothing was ever added or the last sink was
				// removed, so `Init` reconnects.
				if (this.m_ConnectionPoint == null) {
					this.Init();
				}
				_DIHPCUECtxMgrEvents_SinkHelper sinkHelper = new _DIHPCUECtxMgrEvents_SinkHelper();
				int dwCookie;
				// The cookie returned by `Advise` is the only handle `Unadvise` accepts, so it is
				// kept on the sink.
				this.m_ConnectionPoint.Advise(sinkHelper, out dwCookie);
				sinkHelper.m_dwCookie = dwCookie;
				// Each sink carries only one delegate. The other stays null, so this sink ignores
				// the other event.
				sinkHelper.m_ContextRemovedDelegate = value;
				this.m_aEventSinkHelpers.Add(sinkHelper);
			} finally {
				Monitor.Exit(this);
			}
		}

		remove {
			Monitor.Enter(this);
			try {
				// A null list means nothing is connected, so removing any handler is a no-op.
				if (this.m_aEventSinkHelpers == null) {
					return;
				}
				int count = this.m_aEventSinkHelpers.Count;
				for (int i = 0; i < count; i++) {
					_DIHPCUECtxMgrEvents_SinkHelper sinkHelper = (_DIHPCUECtxMgrEvents_SinkHelper)this.m_aEventSinkHelpers[i];
					// Matching uses delegate equality, and only the first match is removed. A
					// handler added twice needs two removes.
					if (sinkHelper.m_ContextRemovedDelegate != null && sinkHelper.m_ContextRemovedDelegate.Equals(value)) {
						this.m_aEventSinkHelpers.RemoveAt(i);
						this.m_ConnectionPoint.Unadvise(sinkHelper.m_dwCookie);
						// `count` was read before `RemoveAt`, so `count <= 1` means the list is
						// now empty. For example, with one sink, `count` is 1, so after removal
						// the connection point is released and both fields are nulled.
						if (count <= 1) {
							Marshal.ReleaseComObject(this.m_ConnectionPoint);
							this.m_ConnectionPoint = null;
							this.m_aEventSinkHelpers = null;
						}
						break;
					}
				}
			} finally {
				Monitor.Exit(this);
			}
		}
		}

		public event _DIHPCUECtxMgrEvents_ContextAddedEventHandler ContextAdded {
		add {
			Monitor.Enter(this);
			try {
				if (this.m_ConnectionPoint == null) {
					this.Init();
				}
				_DIHPCUECtxMgrEvents_SinkHelper sinkHelper = new _DIHPCUECtxMgrEvents_SinkHelper();
				int dwCookie;
				this.m_ConnectionPoint.Advise(sinkHelper, out dwCookie);
				sinkHelper.m_dwCookie = dwCookie;
				sinkHelper.m_ContextAddedDelegate = value;
				this.m_aEventSinkHelpers.Add(sinkHelper);
			} finally {
				Monitor.Exit(this);
			}
		}

		remove {
			Monitor.Enter(this);
			try {
				if (this.m_aEventSinkHelpers == null) {
					return;
				}
				int count = this.m_aEventSinkHelpers.Count;
				for (int i = 0; i < count; i++) {
					_DIHPCUECtxMgrEvents_SinkHelper sinkHelper = (_DIHPCUECtxMgrEvents_SinkHelper)this.m_aEventSinkHelpers[i];
					// A sink advised for `ContextRemoved` has a null `ContextAdded` delegate and
					// is skipped here.
					if (sinkHelper.m_ContextAddedDelegate != null && sinkHelper.m_ContextAddedDelegate.Equals(value)) {
						this.m_aEventSinkHelpers.RemoveAt(i);
						this.m_ConnectionPoint.Unadvise(sinkHelper.m_dwCookie);
						if (count <= 1) {
							Marshal.ReleaseComObject(this.m_ConnectionPoint);
							this.m_ConnectionPoint = null;
							this.m_aEventSinkHelpers = null;
						}
						break;
					}
				}
			} finally {
				Monitor.Exit(this);
			}
		}
		}

		/// <summary>
		/// The argument must implement `UCOMIConnectionPointContainer`, or the cast throws
		/// `InvalidCastException`.
		/// </summary>
		public _DIHPCUECtxMgrEvents_EventProvider(object container) {
			this.m_ConnectionPointContainer = (UCOMIConnectionPointContainer)container;
		}

		public void Dispose() {
			this.DisconnectSinks();
			GC.SuppressFinalize(this);
		}

		private UCOMIConnectionPointContainer m_ConnectionPointContainer;

		private ArrayList m_aEventSinkHelpers;

		private UCOMIConnectionPoint m_ConnectionPoint;
	}

	internal sealed partial class _DIHPCUECtxInfoEvents_EventProvider : _DIHPCUECtxInfoEvents_Event, IDisposable {
		private void Init() {
			UCOMIConnectionPoint connectionPoint = null;
			// Same lazy lookup as the provider above, keyed by this event interface's identifier.
			Guid guid = new Guid(new byte[] { 193, 125, 61, 76, 22, 39, 177, 73, 162, 47, 124, 232, 21, 111, 128, 227 });
			this.m_ConnectionPointContainer.FindConnectionPoint(ref guid, out connectionPoint);
			this.m_ConnectionPoint = connectionPoint;
			this.m_aEventSinkHelpers = new ArrayList();
		}

		public _DIHPCUECtxInfoEvents_EventProvider(object container) {
			this.m_ConnectionPointContainer = (UCOMIConnectionPointContainer)container;
		}

		public void Dispose() {
			this.DisconnectSinks();
			GC.SuppressFinalize(this);
		}

		private UCOMIConnectionPointContainer m_ConnectionPointContainer;

		private ArrayList m_aEventSinkHelpers;

		private UCOMIConnectionPoint m_ConnectionPoint;
	}

	internal sealed partial class _DIHPCUEDriveMapperEvents_EventProvider : _DIHPCUEDriveMapperEvents_Event, IDisposable {
		private void Init() {
			UCOMIConnectionPoint connectionPoint = null;
			// Same lazy lookup as the provider above, keyed by this event interface's identifier.
			Guid guid = new Guid(new byte[] { 11, 255, 163, 3, 33, 205, 175, 66, 174, 164, 15, 43, 103, 3, 127, 83 });
			this.m_ConnectionPointContainer.FindConnectionPoint(ref guid, out connectionPoint);
			this.m_ConnectionPoint = connectionPoint;
			this.m_aEventSinkHelpers = new ArrayList();
		}

		public _DIHPCUEDriveMapperEvents_EventProvider(object container) {
			this.m_ConnectionPointContainer = (UCOMIConnectionPointContainer)container;
		}

		public void Dispose() {
			this.DisconnectSinks();
			GC.SuppressFinalize(this);
		}

		private UCOMIConnectionPointContainer m_ConnectionPointContainer;

		private ArrayList m_aEventSinkHelpers;

		private UCOMIConnectionPoint m_ConnectionPoint;
	}
}
