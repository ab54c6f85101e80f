/*
 * Gives eleven COM event providers a finalizer and a DisconnectSinks method that share one cleanup
 * routine in EventProviderSinks. Each DisconnectSinks passes the provider as its lock object, its
 * connection point and sink-helper list by ref, and a lambda that reads the cookie from its own
 * sink-helper type. Dispose, where shown, calls DisconnectSinks and then suppresses finalization,
 * so the finalizer does the cleanup only when Dispose was never called. Because the fields are
 * passed by ref, the provider ends in the same state as after its last handler is removed.
 */
using System;
using System.Collections;
using System.Runtime.InteropServices;
using System.Threading;

namespace Interop.DeviceIOImp
{
	/// <summary>
	/// The cleanup the event providers run when they are finalized or disposed.
	/// </summary>
	internal static class EventProviderSinks
	{
		/// <summary>
		/// Unadvises every sink still advised on the connection point, releases the point and clears
		/// both fields, under the provider's lock as its add and remove accessors take it. Nothing is
		/// thrown: the finalizer thread runs this too, and a connection the server has already
		/// dropped is left as it is.
		/// </summary>
		internal static void Disconnect(object provider, ref UCOMIConnectionPoint connectionPoint, ref ArrayList sinkHelpers, Converter<object, int> cookieOf)
		{
			// This is the same monitor that lock(this) takes in the add and remove accessors, so
			// no subscription can change while the sinks are being unadvised.
			Monitor.Enter(provider);
			try
			{
				// A null point means nothing is subscribed or the cleanup already ran, so a second
				// call does nothing, for example a finalizer after a failed Dispose.
				if (connectionPoint != null)
				{
					foreach (object sinkHelper in sinkHelpers)
					{
						// The converter casts each entry to the provider's own sink-helper type
						// and returns the cookie that Advise gave that helper.
						connectionPoint.Unadvise(cookieOf(sinkHelper));
					}
					Marshal.ReleaseComObject(connectionPoint);
					// Clearing both fields through ref resets the provider itself, as removing the
					// last handler does, so a later add_ call runs Init again.
					connectionPoint = null;
					sinkHelpers = null;
				}
			}
			catch (Exception)
			{
			}
			finally
			{
				// Exit sits in finally, so the lock is released even when an exception from
				// Unadvise or the release was swallowed.
				Monitor.Exit(provider);
			}
		}
	}

	// The finalizers of the event providers whose Dispose runs their cleanup: each disconnects the
	// sinks still advised and releases the connection point; Dispose runs the same work and then
	// suppresses the finalizer.

	internal sealed partial class _DIHPAiODeviceIOEvents_EventProvider
	{
		~_DIHPAiODeviceIOEvents_EventProvider()
		{
			// Runs on the finalizer thread, which is why Disconnect lets no exception escape.
			this.DisconnectSinks();
		}

		private void DisconnectSinks()
		{
			// The lambda is the only per-provider part: it names
			// _DIHPAiODeviceIOEvents_SinkHelper, the type the add_ accessors store in the list.
			EventProviderSinks.Disconnect(this, ref this.m_ConnectionPoint, ref this.m_aEventSinkHelpers, sinkHelper => ((_DIHPAiODeviceIOEvents_SinkHelper)sinkHelper).m_dwCookie);
		}
	}

	internal sealed partial class _DIHPAiOJunkFaxesEvents_EventProvider
	{
		~_DIHPAiOJunkFaxesEvents_EventProvider()
		{
			this.DisconnectSinks();
		}

		private void DisconnectSinks()
		{
			EventProviderSinks.Disconnect(this, ref this.m_ConnectionPoint, ref this.m_aEventSinkHelpers, sinkHelper => ((_DIHPAiOJunkFaxesEvents_SinkHelper)sinkHelper).m_dwCookie);
		}
	}

	internal sealed partial class _DIHPAiODevFaxLogEvents_EventProvider
	{
		~_DIHPAiODevFaxLogEvents_EventProvider()
		{
			this.DisconnectSinks();
		}

		private void DisconnectSinks()
		{
			EventProviderSinks.Disconnect(this, ref this.m_ConnectionPoint, ref this.m_aEventSinkHelpers, sinkHelper => ((_DIHPAiODevFaxLogEvents_SinkHelper)sinkHelper).m_dwCookie);
		}
	}

	internal sealed partial class _DIHPAiOScanToDestsEvents_EventProvider
	{
		~_DIHPAiOScanToDestsEvents_EventProvider()
		{
			this.DisconnectSinks();
		}

		private void DisconnectSinks()
		{
			EventProviderSinks.Disconnect(this, ref this.m_ConnectionPoint, ref this.m_aEventSinkHelpers, sinkHelper => ((_DIHPAiOScanToDestsEvents_SinkHelper)sinkHelper).m_dwCookie);
		}
	}

	internal sealed partial class _DIHPAiOIOPollEvents_EventProvider
	{
		~_DIHPAiOIOPollEvents_EventProvider()
		{
			this.DisconnectSinks();
		}

		private void DisconnectSinks()
		{
			EventProviderSinks.Disconnect(this, ref this.m_ConnectionPoint, ref this.m_aEventSinkHelpers, sinkHelper => ((_DIHPAiOIOPollEvents_SinkHelper)sinkHelper).m_dwCookie);
		}
	}

	internal sealed partial class _DIHPAiODevEventsEvents_EventProvider
	{
		~_DIHPAiODevEventsEvents_EventProvider()
		{
			this.DisconnectSinks();
		}

		private void DisconnectSinks()
		{
			EventProviderSinks.Disconnect(this, ref this.m_ConnectionPoint, ref this.m_aEventSinkHelpers, sinkHelper => ((_DIHPAiODevEventsEvents_SinkHelper)sinkHelper).m_dwCookie);
		}
	}

	internal sealed partial class _DIHPAiOCallerIDsEvents_EventProvider
	{
		~_DIHPAiOCallerIDsEvents_EventProvider()
		{
			this.DisconnectSinks();
		}

		private void DisconnectSinks()
		{
			EventProviderSinks.Disconnect(this, ref this.m_ConnectionPoint, ref this.m_aEventSinkHelpers, sinkHelper => ((_DIHPAiOCallerIDsEvents_SinkHelper)sinkHelper).m_dwCookie);
		}
	}

	internal sealed partial class _DIHPAiOSpeedDialsEvents_EventProvider
	{
		~_DIHPAiOSpeedDialsEvents_EventProvider()
		{
			this.DisconnectSinks();
		}

		private void DisconnectSinks()
		{
			// The same cleanup as the other providers, reading cookies from
			// _DIHPAiOSpeedDialsEvents_SinkHelper entries.
			EventProviderSinks.Disconnect(this, ref this.m_ConnectionPoint, ref this.m_aEventSinkHelpers, sinkHelper => ((_DIHPAiOSpeedDialsEvents_SinkHelper)sinkHelper).m_dwCookie);
		}
	}

	internal sealed partial class _DIHPAiOJunkFaxEvents_EventProvider
	{
		~_DIHPAiOJunkFaxEvents_EventProvider()
		{
			this.DisconnectSinks();
		}

		private void DisconnectSinks()
		{
			EventProviderSinks.Disconnect(this, ref this.m_ConnectionPoint, ref this.m_aEventSinkHelpers, sinkHelper => ((_DIHPAiOJunkFaxEvents_SinkHelper)sinkHelper).m_dwCookie);
		}
	}

	internal sealed partial class _DIHPAiODevFileNamesEvents_EventProvider
	{
		~_DIHPAiODevFileNamesEvents_EventProvider()
		{
			this.DisconnectSinks();
		}

		private void DisconnectSinks()
		{
			EventProviderSinks.Disconnect(this, ref this.m_ConnectionPoint, ref this.m_aEventSinkHelpers, sinkHelper => ((_DIHPAiODevFileNamesEvents_SinkHelper)sinkHelper).m_dwCookie);
		}
	}

	internal sealed partial class _DIHPAiOVCDStatusEvents_EventProvider
	{
		~_DIHPAiOVCDStatusEvents_EventProvider()
		{
			this.DisconnectSinks();
		}

		private void DisconnectSinks()
		{
			// The same cleanup for the VCD status provider; its helpers are cast to
			// _DIHPAiOVCDStatusEvents_SinkHelper.
			EventProviderSinks.Disconnect(this, ref this.m_ConnectionPoint, ref this.m_aEventSinkHelpers, sinkHelper => ((_DIHPAiOVCDStatusEvents_SinkHelper)sinkHelper).m_dwCookie);
		}
	}
}
