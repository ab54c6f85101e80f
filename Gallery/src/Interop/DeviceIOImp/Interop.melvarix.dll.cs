/*
 * Exposes COM connection-point events and COM automation interfaces to .NET code. Each event
 * provider holds the connection point container given to its constructor. The first handler added
 * finds one connection point by interface id, and every handler then gets its own sink helper,
 * which is advised on that point and kept in a shared list. Removing a handler unadvises its
 * helper, and when the list empties the connection point is released and both fields are cleared
 * so the next add starts over. A sink helper forwards COM callbacks to its stored delegate, and
 * the interfaces below map their members to COM dispatch ids.
 */
using System;
using System.Collections;
using System.Reflection;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;
using System.Threading;

[assembly: AssemblyVersion("3.0.0.0")]

namespace Interop.DeviceIOImp
{
	internal sealed partial class _DIHPAiOIOPollEvents_EventProvider : _DIHPAiOIOPollEvents_Event, IDisposable
	{
		/// <summary>
		/// Set only by the constructor and read only by Init, which asks it for the connection
		/// point.
		/// </summary>
		private UCOMIConnectionPointContainer m_ConnectionPointContainer;

		/// <summary>
		/// Holds one sink helper per added handler across both events of this provider. It is null
		/// until the first add and again after the last remove, which is how remove tells that
		/// nothing is connected.
		/// </summary>
		private ArrayList m_aEventSinkHelpers;

		/// <summary>
		/// Connection point shared by every handler of this provider; null means Init must run
		/// before the next Advise.
		/// </summary>
		private UCOMIConnectionPoint m_ConnectionPoint;

		/// <summary>
		/// Looks up the connection point for the event interface identified by riid and starts an
		/// empty helper list. It runs under the lock of an add accessor whenever no connection
		/// point is held.
		/// </summary>
		private void Init()
		{
			UCOMIConnectionPoint pcp = null;
			// The Guid(byte[]) constructor reads the first three fields little-endian, so these
			// bytes are not in the order of the hyphenated text form.
			Guid riid = new Guid(new byte[]
			{
				33,
				81,
				127,
				105,
				148,
				4,
				214,
				17,
				162,
				176,
				0,
				96,
				176,
				251,
				216,
				114
			});
			// A failing call throws, leaving m_ConnectionPoint null, so the next add tries Init
			// again.
			this.m_ConnectionPointContainer.FindConnectionPoint(ref riid, out pcp);
			this.m_ConnectionPoint = pcp;
			// A fresh list replaces any earlier one; remove nulls this list at the same time it
			// nulls the connection point.
			this.m_aEventSinkHelpers = new ArrayList();
		}

		/// <summary>
		/// Each add makes a separate COM subscription, so adding the same delegate twice creates
		/// two helpers and gives two callbacks per event.
		/// </summary>
		public event _DIHPAiOIOPollEvents_DeviceStatusByteChangedEventHandler DeviceStatusByteChanged
		{
		add
		{
			// Locks on the provider itself so Init, Advise and the list update happen as one step
			// relative to other add and remove calls.
			Monitor.Enter(this);
			try
			{
				if (this.m_ConnectionPoint == null)
				{
					this.Init();
				}
				_DIHPAiOIOPollEvents_SinkHelper sinkHelper = new _DIHPAiOIOPollEvents_SinkHelper();
				int cookie = 0;
				// Advise hands the helper to the COM source and returns the cookie that Unadvise
				// needs later. The delegate is stored only afterwards, so a callback arriving in
				// between finds the delegate field still null.
				this.m_ConnectionPoint.Advise(sinkHelper, out cookie);
				sinkHelper.m_dwCookie = cookie;
				sinkHelper.m_DeviceStatusByteChangedDelegate = value;
				// The helper is listed only after Advise succeeds, so a failed Advise leaves no
				// entry to unadvise.
				this.m_aEventSinkHelpers.Add(sinkHelper);
			}
			finally
			{
				Monitor.Exit(this);
			}
		}

		remove
		{
			Monitor.Enter(this);
			try
			{
				// Null when nothing was ever added or the last helper was removed; removing a
				// handler then does nothing.
				if (this.m_aEventSinkHelpers == null)
				{
					return;
				}
				// This is the size before removal, which the release check below relies on.
				int count = this.m_aEventSinkHelpers.Count;
				for (int index = 0; index < count; index++)
				{
					_DIHPAiOIOPollEvents_SinkHelper sinkHelper = (_DIHPAiOIOPollEvents_SinkHelper)this.m_aEventSinkHelpers[index];
					// Helpers created for the other event leave this delegate null and are
					// skipped. Delegate Equals matches on the same target and method, and only the
					// first match is removed.
					if (sinkHelper.m_DeviceStatusByteChangedDelegate != null && sinkHelper.m_DeviceStatusByteChangedDelegate.Equals(value))
					{
						this.m_aEventSinkHelpers.RemoveAt(index);
						this.m_ConnectionPoint.Unadvise(sinkHelper.m_dwCookie);
						// Because count was taken before RemoveAt, a count of 1 means the list is
						// now empty. For example, with two helpers the first remove sees 2 and
						// keeps the connection. The second remove sees 1, releases the point and
						// nulls both fields so a later add runs Init again.
						if (count <= 1)
						{
							Marshal.ReleaseComObject(this.m_ConnectionPoint);
							this.m_ConnectionPoint = null;
							this.m_aEventSinkHelpers = null;
						}
						// Stopping here keeps the index loop from reading past the shortened list.
						break;
					}
				}
			}
			finally
			{
				Monitor.Exit(this);
			}
		}
		}

		/// <summary>
		/// Shares the connection point and helper list with DeviceStatusByteChanged. The point is
		/// released only when the last helper of either event is removed.
		/// </summary>
		public event _DIHPAiOIOPollEvents_DeviceStateChangeEventHandler DeviceStateChange
		{
		add
		{
			Monitor.Enter(this);
			try
			{
				if (this.m_ConnectionPoint == null)
				{
					this.Init();
				}
				_DIHPAiOIOPollEvents_SinkHelper sinkHelper = new _DIHPAiOIOPollEvents_SinkHelper();
				int cookie = 0;
				this.m_ConnectionPoint.Advise(sinkHelper, out cookie);
				sinkHelper.m_dwCookie = cookie;
				sinkHelper.m_DeviceStateChangeDelegate = value;
				this.m_aEventSinkHelpers.Add(sinkHelper);
			}
			finally
			{
				Monitor.Exit(this);
			}
		}

		remove
		{
			Monitor.Enter(this);
			try
			{
				if (this.m_aEventSinkHelpers == null)
				{
					return;
				}
				int count = this.m_aEventSinkHelpers.Count;
				for (int index = 0; index < count; index++)
				{
					_DIHPAiOIOPollEvents_SinkHelper sinkHelper = (_DIHPAiOIOPollEvents_SinkHelper)this.m_aEventSinkHelpers[index];
					// Skips helpers that carry only a DeviceStatusByteChanged delegate.
					if (sinkHelper.m_DeviceStateChangeDelegate != null && sinkHelper.m_DeviceStateChangeDelegate.Equals(value))
					{
						this.m_aEventSinkHelpers.RemoveAt(index);
						this.m_ConnectionPoint.Unadvise(sinkHelper.m_dwCookie);
						if (count <= 1)
						{
							Marshal.ReleaseComObject(this.m_ConnectionPoint);
							this.m_ConnectionPoint = null;
							this.m_aEventSinkHelpers = null;
						}
						break;
					}
				}
			}
			finally
			{
				Monitor.Exit(this);
			}
		}
		}

		/// <summary>
		/// The cast throws if pContainer does not implement the container interface. No connection
		/// point is looked up until the first handler is added.
		/// </summary>
		public _DIHPAiOIOPollEvents_EventProvider(object pContainer)
		{
			this.m_ConnectionPointContainer = (UCOMIConnectionPointContainer)pContainer;
		}

		/// <summary>
		/// Runs DisconnectSinks and then tells the runtime not to finalize this object.
		/// </summary>
		public void Dispose()
		{
			this.DisconnectSinks();
			GC.SuppressFinalize(this);
		}
	}

	/// <summary>
	/// ClassInterface None exposes only the implemented event interface to COM. The public cookie
	/// field can be filled by a provider after Advise.
	/// </summary>
	[ClassInterface(ClassInterfaceType.None)]
	public sealed class _DIHPAiODevEventsEvents_SinkHelper : _DIHPAiODevEventsEvents
	{
		public int m_dwCookie;

		internal _DIHPAiODevEventsEvents_SinkHelper()
		{
			m_dwCookie = 0;
		}
	}

	internal sealed partial class _DIHPAiODevEventsEvents_EventProvider : _DIHPAiODevEventsEvents_Event, IDisposable
	{
		private UCOMIConnectionPointContainer m_ConnectionPointContainer;

		private ArrayList m_aEventSinkHelpers;

		private UCOMIConnectionPoint m_ConnectionPoint;

		/// <summary>
		/// Same lookup as the poll events provider, using this event interface's id.
		/// </summary>
		private void Init()
		{
			UCOMIConnectionPoint pcp = null;
			Guid riid = new Guid(new byte[]
			{
				143,
				25,
				174,
				163,
				162,
				237,
				167,
				76,
				161,
				203,
				179,
				10,
				136,
				238,
				231,
				235
			});
			this.m_ConnectionPointContainer.FindConnectionPoint(ref riid, out pcp);
			this.m_ConnectionPoint = pcp;
			this.m_aEventSinkHelpers = new ArrayList();
		}

		/// <summary>
		/// The cast fails at construction if pContainer is not a connection point container.
		/// </summary>
		public _DIHPAiODevEventsEvents_EventProvider(object pContainer)
		{
			this.m_ConnectionPointContainer = (UCOMIConnectionPointContainer)pContainer;
		}

		public void Dispose()
		{
			this.DisconnectSinks();
			GC.SuppressFinalize(this);
		}
	}

	/// <summary>
	/// Carries only the Advise cookie; no callback forwarding is declared here.
	/// </summary>
	[ClassInterface(ClassInterfaceType.None)]
	public sealed class _DIHPAiOCallerIDsEvents_SinkHelper : _DIHPAiOCallerIDsEvents
	{
		public int m_dwCookie;

		internal _DIHPAiOCallerIDsEvents_SinkHelper()
		{
			m_dwCookie = 0;
		}
	}

	internal sealed partial class _DIHPAiOCallerIDsEvents_EventProvider : _DIHPAiOCallerIDsEvents_Event, IDisposable
	{
		private UCOMIConnectionPointContainer m_ConnectionPointContainer;

		private ArrayList m_aEventSinkHelpers;

		private UCOMIConnectionPoint m_ConnectionPoint;

		/// <summary>
		/// Finds this interface's connection point and resets the helper list, as in the other
		/// providers.
		/// </summary>
		private void Init()
		{
			UCOMIConnectionPoint pcp = null;
			Guid riid = new Guid(new byte[]
			{
				109,
				191,
				59,
				63,
				167,
				34,
				71,
				71,
				167,
				66,
				220,
				172,
				82,
				92,
				123,
				30
			});
			this.m_ConnectionPointContainer.FindConnectionPoint(ref riid, out pcp);
			this.m_ConnectionPoint = pcp;
			this.m_aEventSinkHelpers = new ArrayList();
		}

		public _DIHPAiOCallerIDsEvents_EventProvider(object pContainer)
		{
			this.m_ConnectionPointContainer = (UCOMIConnectionPointContainer)pContainer;
		}

		public void Dispose()
		{
			this.DisconnectSinks();
			GC.SuppressFinalize(this);
		}
	}

	/// <summary>
	/// Sink for the speed-dial event interface that forwards TransferProgress to a stored delegate.
	/// </summary>
	[ClassInterface(ClassInterfaceType.None)]
	public sealed class _DIHPAiOSpeedDialsEvents_SinkHelper : _DIHPAiOSpeedDialsEvents
	{
		public int m_dwCookie;

		/// <summary>
		/// Set by the provider's add accessor after Advise; while it is null, callbacks are
		/// dropped.
		/// </summary>
		public  _DIHPAiOSpeedDialsEvents_TransferProgressEventHandler m_TransferProgressDelegate;

		/// <summary>
		/// Called by the COM source through the event interface and passes the four integers on
		/// unchanged. With no delegate stored, the call returns without effect.
		/// </summary>
		public void TransferProgress(int bUpload, int lBytesTransfered, int lBytesTotal, int lBytesPerSecond)
		{
			if (this.m_TransferProgressDelegate != null)
			{
				this.m_TransferProgressDelegate(bUpload, lBytesTransfered, lBytesTotal, lBytesPerSecond);
				return;
			}
		}

		internal _DIHPAiOSpeedDialsEvents_SinkHelper()
		{
			m_dwCookie = 0;
			m_TransferProgressDelegate = null;
		}
	}

	internal sealed partial class _DIHPAiOSpeedDialsEvents_EventProvider : _DIHPAiOSpeedDialsEvents_Event, IDisposable
	{
		private UCOMIConnectionPointContainer m_ConnectionPointContainer;

		private ArrayList m_aEventSinkHelpers;

		private UCOMIConnectionPoint m_ConnectionPoint;

		private void Init()
		{
			UCOMIConnectionPoint pcp = null;
			Guid riid = new Guid(new byte[]
			{
				19,
				81,
				127,
				105,
				148,
				4,
				214,
				17,
				162,
				176,
				0,
				96,
				176,
				251,
				216,
				114
			});
			this.m_ConnectionPointContainer.FindConnectionPoint(ref riid, out pcp);
			this.m_ConnectionPoint = pcp;
			this.m_aEventSinkHelpers = new ArrayList();
		}

		/// <summary>
		/// This provider's only event, so the list holds one helper per added handler and empties
		/// once each has been removed.
		/// </summary>
		public event _DIHPAiOSpeedDialsEvents_TransferProgressEventHandler TransferProgress
		{
		add
		{
			Monitor.Enter(this);
			try
			{
				if (this.m_ConnectionPoint == null)
				{
					this.Init();
				}
				_DIHPAiOSpeedDialsEvents_SinkHelper sinkHelper = new _DIHPAiOSpeedDialsEvents_SinkHelper();
				int cookie = 0;
				// The cookie must be kept on the helper; without it, remove cannot Unadvise this
				// subscription.
				this.m_ConnectionPoint.Advise(sinkHelper, out cookie);
				sinkHelper.m_dwCookie = cookie;
				sinkHelper.m_TransferProgressDelegate = value;
				this.m_aEventSinkHelpers.Add(sinkHelper);
			}
			finally
			{
				Monitor.Exit(this);
			}
		}

		remove
		{
			Monitor.Enter(this);
			try
			{
				if (this.m_aEventSinkHelpers == null)
				{
					return;
				}
				int count = this.m_aEventSinkHelpers.Count;
				for (int index = 0; index < count; index++)
				{
					_DIHPAiOSpeedDialsEvents_SinkHelper sinkHelper = (_DIHPAiOSpeedDialsEvents_SinkHelper)this.m_aEventSinkHelpers[index];
					// Finds the first helper whose delegate equals the one being removed.
					if (sinkHelper.m_TransferProgressDelegate != null && sinkHelper.m_TransferProgressDelegate.Equals(value))
					{
						this.m_aEventSinkHelpers.RemoveAt(index);
						this.m_ConnectionPoint.Unadvise(sinkHelper.m_dwCookie);
						// count is the pre-removal size, so 1 means the removed helper was the
						// last one and the connection point is released.
						if (count <= 1)
						{
							Marshal.ReleaseComObject(this.m_ConnectionPoint);
							this.m_ConnectionPoint = null;
							this.m_aEventSinkHelpers = null;
						}
						break;
					}
				}
			}
			finally
			{
				Monitor.Exit(this);
			}
		}
		}

		public _DIHPAiOSpeedDialsEvents_EventProvider(object pContainer)
		{
			this.m_ConnectionPointContainer = (UCOMIConnectionPointContainer)pContainer;
		}

		public void Dispose()
		{
			this.DisconnectSinks();
			GC.SuppressFinalize(this);
		}
	}

	/// <summary>
	/// Holds only the Advise cookie for the junk-fax event interface.
	/// </summary>
	[ClassInterface(ClassInterfaceType.None)]
	public sealed class _DIHPAiOJunkFaxEvents_SinkHelper : _DIHPAiOJunkFaxEvents
	{
		public int m_dwCookie;

		internal _DIHPAiOJunkFaxEvents_SinkHelper()
		{
			m_dwCookie = 0;
		}
	}

	internal sealed partial class _DIHPAiOJunkFaxEvents_EventProvider : _DIHPAiOJunkFaxEvents_Event, IDisposable
	{
		private UCOMIConnectionPointContainer m_ConnectionPointContainer;

		private ArrayList m_aEventSinkHelpers;

		private UCOMIConnectionPoint m_ConnectionPoint;

		/// <summary>
		/// Same lazy lookup as the other providers, keyed by this interface's id.
		/// </summary>
		private void Init()
		{
			UCOMIConnectionPoint pcp = null;
			Guid riid = new Guid(new byte[]
			{
				21,
				81,
				127,
				105,
				148,
				4,
				214,
				17,
				162,
				176,
				0,
				96,
				176,
				251,
				216,
				114
			});
			this.m_ConnectionPointContainer.FindConnectionPoint(ref riid, out pcp);
			this.m_ConnectionPoint = pcp;
			this.m_aEventSinkHelpers = new ArrayList();
		}

		public _DIHPAiOJunkFaxEvents_EventProvider(object pContainer)
		{
			this.m_ConnectionPointContainer = (UCOMIConnectionPointContainer)pContainer;
		}

		public void Dispose()
		{
			this.DisconnectSinks();
			GC.SuppressFinalize(this);
		}
	}

	/// <summary>
	/// The values are numbered implicitly from 0 to 3 in declaration order, so reordering them
	/// changes the integers exchanged with COM.
	/// </summary>
	public enum CID_MEMBER_STATUS_ENUM
	{
		CID_MEMBER_NONE,
		CID_MEMBER_OK,
		CID_MEMBER_OK_PRIVATE,
		CID_MEMBER_OK_UNAVAILABLE
	}

	/// <summary>
	/// Also numbered implicitly from 0 to 3, so the declaration order fixes each member's integer
	/// value.
	/// </summary>
	public enum CID_STATUS_ENUM
	{
		CID_STATUS_NONE,
		CID_STATUS_OK,
		CID_STATUS_CHECKSUM_FAILED,
		CID_STATUS_JUNK_BLOCKED
	}
	/// <summary>
	/// ComImport with this Guid lets the runtime obtain the interface from a COM object by that id.
	/// Each DispId ties a member to its dispatch member, and BStr marshaling converts strings in
	/// both directions.
	/// </summary>
	[ComImport]
	[TypeLibType(4160)]
	[Guid("697f5122-0494-11d6-a2b0-0060b0fbd872")]
	public interface DIHPAiO1284ID
	{
		/// <summary>
		/// The only property here with a setter; the assigned string is passed in as a BStr.
		/// </summary>
		[DispId(1)]
		string DataString
		{
			[MethodImpl(MethodImplOptions.InternalCall)]
			[return: MarshalAs(UnmanagedType.BStr)]
			[DispId(1)]
			get;
			[MethodImpl(MethodImplOptions.InternalCall)]
			[DispId(1)]
			[param: In]
			[param: MarshalAs(UnmanagedType.BStr)]
			set;
		}

		[DispId(2)]
		string Manufacturer
		{
			[MethodImpl(MethodImplOptions.InternalCall)]
			[return: MarshalAs(UnmanagedType.BStr)]
			[DispId(2)]
			get;
		}

		[DispId(3)]
		string Model
		{
			[MethodImpl(MethodImplOptions.InternalCall)]
			[return: MarshalAs(UnmanagedType.BStr)]
			[DispId(3)]
			get;
		}

		[DispId(4)]
		string CommandSet
		{
			[MethodImpl(MethodImplOptions.InternalCall)]
			[return: MarshalAs(UnmanagedType.BStr)]
			[DispId(4)]
			get;
		}

		[DispId(5)]
		string Class
		{
			[MethodImpl(MethodImplOptions.InternalCall)]
			[return: MarshalAs(UnmanagedType.BStr)]
			[DispId(5)]
			get;
		}

		[DispId(6)]
		string Description
		{
			[MethodImpl(MethodImplOptions.InternalCall)]
			[return: MarshalAs(UnmanagedType.BStr)]
			[DispId(6)]
			get;
		}

		[DispId(7)]
		string FirmwareRevsion
		{
			[MethodImpl(MethodImplOptions.InternalCall)]
			[return: MarshalAs(UnmanagedType.BStr)]
			[DispId(7)]
			get;
		}

		[DispId(8)]
		string SerialNumber
		{
			[MethodImpl(MethodImplOptions.InternalCall)]
			[return: MarshalAs(UnmanagedType.BStr)]
			[DispId(8)]
			get;
		}

		[DispId(9)]
		string Status
		{
			[MethodImpl(MethodImplOptions.InternalCall)]
			[return: MarshalAs(UnmanagedType.BStr)]
			[DispId(9)]
			get;
		}

		/// <summary>
		/// Returned as a plain int, so it needs no string marshaling.
		/// </summary>
		[DispId(10)]
		int StatusByte
		{
			[MethodImpl(MethodImplOptions.InternalCall)]
			[DispId(10)]
			get;
		}

		[DispId(11)]
		string Dot3Info
		{
			[MethodImpl(MethodImplOptions.InternalCall)]
			[return: MarshalAs(UnmanagedType.BStr)]
			[DispId(11)]
			get;
		}

		[DispId(12)]
		string Dot4Info
		{
			[MethodImpl(MethodImplOptions.InternalCall)]
			[return: MarshalAs(UnmanagedType.BStr)]
			[DispId(12)]
			get;
		}

		[DispId(13)]
		int AiO
		{
			[MethodImpl(MethodImplOptions.InternalCall)]
			[DispId(13)]
			get;
		}

		[DispId(14)]
		string PnPID
		{
			[MethodImpl(MethodImplOptions.InternalCall)]
			[return: MarshalAs(UnmanagedType.BStr)]
			[DispId(14)]
			get;
		}

		/// <summary>
		/// A method rather than a property; it takes and returns nothing.
		/// </summary>
		[DispId(15)]
		[MethodImpl(MethodImplOptions.InternalCall)]
		void Clear();

		[DispId(16)]
		string SKU
		{
			[MethodImpl(MethodImplOptions.InternalCall)]
			[return: MarshalAs(UnmanagedType.BStr)]
			[DispId(16)]
			get;
		}

		[DispId(17)]
		string VCDStatus
		{
			[MethodImpl(MethodImplOptions.InternalCall)]
			[return: MarshalAs(UnmanagedType.BStr)]
			[DispId(17)]
			get;
		}
	}
	/// <summary>
	/// Extends the base interface under its own Guid. Clear is declared again with new and DispId
	/// 15, so it refers to the same dispatch member as the base Clear.
	/// </summary>
	[TypeLibType(4160)]
	[Guid("8a496fc5-e8fb-4f2c-9576-f186aa6e0cfe")]
	[ComImport]
	public interface DIHPAiO1284ID2 : DIHPAiO1284ID
	{
		[MethodImpl(MethodImplOptions.InternalCall)]
		[DispId(15)]
		new void Clear();

		/// <summary>
		/// Takes two integers in and returns three values through out parameters; the string one is
		/// marshaled from a BStr.
		/// </summary>
		[MethodImpl(MethodImplOptions.InternalCall)]
		[DispId(20)]
		void ExtractCounterData([In] int lExpCntrID, [In] int lFormat, out int plDevCntrID, out int plValue, [MarshalAs(UnmanagedType.BStr)] out string pbstrValue);
	}
	/// <summary>
	/// GetEnumerator uses dispatch id -4, the standard COM new-enumerator id. The custom marshaler
	/// wraps the returned COM enumerator as an IEnumerator so foreach works on the collection.
	/// </summary>
	[ComImport]
	[Guid("3C3E5C94-58B3-47AF-ADAA-FE38E9767A1A")]
	[TypeLibType(4160)]
	public interface DIHPAiOCallerIDs : IEnumerable
	{
		[DispId(-4)]
		[MethodImpl(MethodImplOptions.InternalCall)]
		[return: MarshalAs(UnmanagedType.CustomMarshaler, MarshalType = "System.Runtime.InteropServices.CustomMarshalers.EnumeratorToEnumVariantMarshaler, CustomMarshalers, Version=1.0.5000.0, Culture=neutral, PublicKeyToken=b03f5f7f11d50a3a")]
		new IEnumerator GetEnumerator();

		[MethodImpl(MethodImplOptions.InternalCall)]
		[DispId(5)]
		void UploadFromDevice();
	}
	/// <summary>
	/// Declares two methods, each taking BStr string input.
	/// </summary>
	[Guid("274FC5F8-4797-47F2-873C-6BA76C6C9029")]
	[TypeLibType(4160)]
	[ComImport]
	public interface DIHPAiODevCharSet
	{
		/// <summary>
		/// Returns a string and reports a length through plDevByteLen; wcIllegalChar is passed as
		/// an int.
		/// </summary>
		[DispId(5)]
		[return: MarshalAs(UnmanagedType.BStr)]
		[MethodImpl(MethodImplOptions.InternalCall)]
		string ValidateString([In] [MarshalAs(UnmanagedType.BStr)] string bstrInput, [In] int wcIllegalChar, out int plDevByteLen);

		/// <summary>
		/// Both string arguments are passed in as BStrs, and no result is returned.
		/// </summary>
		[DispId(6)]
		[MethodImpl(MethodImplOptions.InternalCall)]
		void TestConversion([In] [MarshalAs(UnmanagedType.BStr)] string bstrFileName, [In] [MarshalAs(UnmanagedType.BStr)] string bstrSection);
	}

	/// <summary>
	/// Enumerated the same way as DIHPAiOCallerIDs, through dispatch id -4 and the same custom
	/// marshaler.
	/// </summary>
	[ComImport]
	[Guid("F0ABEEC7-1039-40F4-8256-EAD57ECD85EE")]
	[TypeLibType(4160)]
	public interface DIHPAiODevEvents : IEnumerable
	{
		[DispId(-4)]
		[MethodImpl(MethodImplOptions.InternalCall)]
		[return: MarshalAs(UnmanagedType.CustomMarshaler, MarshalType = "System.Runtime.InteropServices.CustomMarshalers.EnumeratorToEnumVariantMarshaler, CustomMarshalers, Version=1.0.5000.0, Culture=neutral, PublicKeyToken=b03f5f7f11d50a3a")]
		new IEnumerator GetEnumerator();

		[MethodImpl(MethodImplOptions.InternalCall)]
		[DispId(5)]
		void UploadFromDevice();
	}
}
