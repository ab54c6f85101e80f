/*
 * Turns a COM connection point for status events into five .NET events. The sink helper implements
 * the event interface and forwards each call to its delegate field when one is set. The provider
 * shares one connection point and one list of sinks across all five events. Every add creates a
 * new sink carrying just that handler, advises it and records its cookie. Every remove unadvises
 * the first sink whose field for that event equals the handler. The connection point is found on
 * first use and released when the list empties, whichever events the sinks belonged to.
 */
using System;
using System.Runtime.InteropServices;
using System.Collections;

namespace Interop.DeviceIOImp
{
	
	/// <summary>
	/// Without a class interface, COM reaches the sink only through the status-event interface it
	/// implements.
	/// </summary>
	[ClassInterface(ClassInterfaceType.None)] 
	public sealed class _DIHPAiOVCDStatusEvents_SinkHelper : _DIHPAiOVCDStatusEvents 
	{ 
		
		public _DIHPAiOVCDStatusEvents_VCDStatusChangeNotificationEventHandler  m_VCDStatusChangeNotificationDelegate ; 
		public _DIHPAiOVCDStatusEvents_PrinterStateChangeNotificationEventHandler  m_PrinterStateChangeNotificationDelegate ; 
		public _DIHPAiOVCDStatusEvents_PenHealthNotificationEventHandler  m_PenHealthNotificationDelegate ; 
		public _DIHPAiOVCDStatusEvents_InkSupplyHealthNotificationEventHandler     m_InkSupplyHealthNotificationDelegate ; 
		/// <summary>
		/// m_dwCookie keeps the value Advise returned, so the provider's remove accessor can pass
		/// it to Unadvise.
		/// </summary>
		public _DIHPAiOVCDStatusEvents_InkSupplyNotificationEventHandler m_InkSupplyNotificationDelegate ; public int m_dwCookie ; 
		public void VCDStatusChangeNotification ( string bstrContextID , string bstrPrevStatus , string bstrCurrStatus ) 
		{ 
			if(null!=m_VCDStatusChangeNotificationDelegate) 
			{ 
				m_VCDStatusChangeNotificationDelegate(bstrContextID , bstrPrevStatus , bstrCurrStatus ); 
				return;
			} 
		} 
		public void PrinterStateChangeNotification ( string bstrContextID , ObmeLia_VCDPrtStateEnum ePrinterState ) 
		{ 
			if(null!=m_PrinterStateChangeNotificationDelegate) 
			{ 
				m_PrinterStateChangeNotificationDelegate(bstrContextID , ePrinterState ); 
				return;
			} 
		} 
		public void PenHealthNotification ( string bstrContextID , ObmeLia_VCDPSColorEnum ePenSupply  , ObmeLia_VCDPFTypeEnum eID , ObmeLia_VCDPHEnum eNotificationCode ) 
		{ 
			if(null!=m_PenHealthNotificationDelegate) 
			{ 
				m_PenHealthNotificationDelegate(bstrContextID , ePenSupply  , eID , eNotificationCode ); 
				return;
			} 
		} 
		public void InkSupplyHealthNotification ( string bstrContextID , ObmeLia_VCDPSColorEnum ePenSupply      , ObmeLia_VCDPFTypeEnum eID , ObmeLia_VCDISHEnum eNotificationCode ) 
		{
			if(null!=m_InkSupplyHealthNotificationDelegate) 
			{ 
				m_InkSupplyHealthNotificationDelegate(bstrContextID , ePenSupply      , eID , eNotificationCode ); 
				return;
			} 
		} 
		/// <summary>
		/// lCurrentLevel is forwarded as the raw integer the source sends; no scaling or range
		/// check happens here.
		/// </summary>
		public void InkSupplyNotification ( string bstrContextID , ObmeLia_VCDPSColorEnum ePenSupply      , ObmeLia_VCDISLEnum eNotificationCode      , int lCurrentLevel ) 
		{
			if(null!=m_InkSupplyNotificationDelegate) 
			{ 
				m_InkSupplyNotificationDelegate(bstrContextID , ePenSupply      , eNotificationCode      , lCurrentLevel ); 
				return;
			} 
		} 
		/// <summary>
		/// A new sink forwards nothing until the provider assigns its one delegate after advising
		/// it, so calls that arrive between Advise and that assignment are dropped.
		/// </summary>
		internal _DIHPAiOVCDStatusEvents_SinkHelper() 
		{ 
			m_dwCookie = 0 ; 
			m_VCDStatusChangeNotificationDelegate = null;
			m_PrinterStateChangeNotificationDelegate = null;
			m_PenHealthNotificationDelegate = null;
			m_InkSupplyHealthNotificationDelegate = null;
			m_InkSupplyNotificationDelegate = null;
		}
		
	} 

	internal sealed partial class _DIHPAiOVCDStatusEvents_EventProvider : _DIHPAiOVCDStatusEvents_Event , IDisposable
	{

		/// <summary>
		/// This field is set once from the constructor argument. Init asks it for the connection
		/// point each time the point has to be looked up again.
		/// </summary>
		private UCOMIConnectionPointContainer m_ConnectionPointContainer ; 
		/// <summary>
		/// The list holds one sink per registered handler across all five events. It is null before
		/// the first add and again after the last remove.
		/// </summary>
		private ArrayList m_aEventSinkHelpers ; 
		/// <summary>
		/// Null means not connected; the add accessors test this field to decide whether Init must
		/// run first.
		/// </summary>
		private UCOMIConnectionPoint m_ConnectionPoint ; 

		private void Init()
		{

			UCOMIConnectionPoint oTempPoint = null ; 
			Guid oIID_DIHPAiOVCDStatusEvents = new 
				Guid(new byte[] { 40, 81, 127, 105, 148, 4, 214, 17, 
					162, 176, 0, 96, 176, 251, 216, 114 });
			// Looks up the connection point for the fixed interface ID built just above. If the
			// container has none for it, the call fails, and the add that triggered Init throws
			// before any sink is advised.
			m_ConnectionPointContainer.FindConnectionPoint(ref oIID_DIHPAiOVCDStatusEvents , out oTempPoint) ; 
			m_ConnectionPoint = oTempPoint ; 
			m_aEventSinkHelpers = new ArrayList(); 

		}

		public event _DIHPAiOVCDStatusEvents_VCDStatusChangeNotificationEventHandler VCDStatusChangeNotification
		{
		add
		{ 
			// Locking on this serializes every add and remove of all five events, because they
			// share the connection point and the sink list.
			System.Threading.Monitor.Enter(this); 
			try 
			{ 
				if (null == m_ConnectionPoint)
				{ 
					Init(); 
				} 
				_DIHPAiOVCDStatusEvents_SinkHelper oSink = new _DIHPAiOVCDStatusEvents_SinkHelper(); 

				int dwCookie = 0; 
				// Advise runs before the delegate is stored. If Advise throws, the sink is never
				// added, and the finally block still releases the lock.
				m_ConnectionPoint.Advise(oSink, out dwCookie); 

				oSink.m_dwCookie = dwCookie ; 
				oSink.m_VCDStatusChangeNotificationDelegate = value; 
				m_aEventSinkHelpers.Add(oSink); 
			} 
			finally 
			{ 
				System.Threading.Monitor.Exit(this); 
			} 
		} 
		remove
		{ 
			System.Threading.Monitor.Enter(this); 
			try 
			{ 
				// A null list means nothing is connected, for example before any add or after the
				// last sink was removed, so removing does nothing.
				if (null == m_aEventSinkHelpers)
				{
					return;
				}
				// nCount is read before RemoveAt, so it counts the sink that is about to be
				// removed.
				int nCount = m_aEventSinkHelpers.Count; 
				for (int i = 0 ; i < nCount ; ++i) 
				{ 
					_DIHPAiOVCDStatusEvents_SinkHelper oSink = (_DIHPAiOVCDStatusEvents_SinkHelper)m_aEventSinkHelpers[i]; 

					// Delegate.Equals matches by target and method, and only the first matching
					// sink is removed, so adding the same handler twice needs two removes. A
					// handler that was never added matches nothing and leaves the state unchanged.
					if (null != oSink.m_VCDStatusChangeNotificationDelegate && true == oSink.m_VCDStatusChangeNotificationDelegate.Equals(value)) 
					{
						m_aEventSinkHelpers.RemoveAt(i); 
						
						m_ConnectionPoint.Unadvise(oSink.m_dwCookie); 
						// An nCount of 1 means the list is now empty, so the connection point is
						// released and both fields are nulled, which lets the next add run Init
						// again. Example: one VCDStatusChangeNotification handler and one
						// PenHealthNotification handler give a count of 2. Removing the first
						// keeps the connection; removing the second then sees 1 and releases it.
						if (nCount <= 1) 
						{
							System.Runtime.InteropServices.Marshal.ReleaseComObject(m_ConnectionPoint); 
							m_ConnectionPoint = null ; 
							m_aEventSinkHelpers = null; 
						} 
						break ; 
					}
				} 
			} 
			finally 
			{ 
				System.Threading.Monitor.Exit(this); 
			} 
		} 
		}
		public event _DIHPAiOVCDStatusEvents_PrinterStateChangeNotificationEventHandler PrinterStateChangeNotification
		{
		add
		{ 
			// This follows the same pattern as VCDStatusChangeNotification; only the delegate
			// field that is stored on each sink and matched against differs.
			System.Threading.Monitor.Enter(this); 
			try 
			{ 
				if (null == m_ConnectionPoint)
				{ 
					Init(); 
				} 
				_DIHPAiOVCDStatusEvents_SinkHelper oSink = new _DIHPAiOVCDStatusEvents_SinkHelper(); 

				int dwCookie = 0; 
				m_ConnectionPoint.Advise(oSink, out dwCookie); 

				oSink.m_dwCookie = dwCookie ; 
				oSink.m_PrinterStateChangeNotificationDelegate = value; 
				m_aEventSinkHelpers.Add(oSink); 
			} 
			finally 
			{ 
				System.Threading.Monitor.Exit(this); 
			} 
		} 
		remove
		{ 
			System.Threading.Monitor.Enter(this); 
			try 
			{ 
				if (null == m_aEventSinkHelpers)
				{
					return;
				}
				int nCount = m_aEventSinkHelpers.Count; 
				for (int i = 0 ; i < nCount ; ++i) 
				{ 
					_DIHPAiOVCDStatusEvents_SinkHelper oSink = (_DIHPAiOVCDStatusEvents_SinkHelper)m_aEventSinkHelpers[i]; 

					// Only the PrinterStateChangeNotification field is compared, so passing a
					// handler that was added to a different event finds no match here.
					if (null != oSink.m_PrinterStateChangeNotificationDelegate && true == oSink.m_PrinterStateChangeNotificationDelegate.Equals(value)) 
					{
						m_aEventSinkHelpers.RemoveAt(i); 
						
						m_ConnectionPoint.Unadvise(oSink.m_dwCookie); 
						if (nCount <= 1) 
						{
							System.Runtime.InteropServices.Marshal.ReleaseComObject(m_ConnectionPoint); 
							m_ConnectionPoint = null ; 
							m_aEventSinkHelpers = null; 
						} 
						break ; 
					}
				} 
			} 
			finally 
			{ 
				System.Threading.Monitor.Exit(this); 
			} 
		} 
		}
		public event _DIHPAiOVCDStatusEvents_PenHealthNotificationEventHandler PenHealthNotification
		{
		add
		{ 
			System.Threading.Monitor.Enter(this); 
			try 
			{ 
				if (null == m_ConnectionPoint)
				{ 
					Init(); 
				} 
				_DIHPAiOVCDStatusEvents_SinkHelper oSink = new _DIHPAiOVCDStatusEvents_SinkHelper(); 

				int dwCookie = 0; 
				m_ConnectionPoint.Advise(oSink, out dwCookie); 

				oSink.m_dwCookie = dwCookie ; 
				oSink.m_PenHealthNotificationDelegate = value; 
				m_aEventSinkHelpers.Add(oSink); 
			} 
			finally 
			{ 
				System.Threading.Monitor.Exit(this); 
			} 
		} 
		remove
		{ 
			System.Threading.Monitor.Enter(this); 
			try 
			{ 
				if (null == m_aEventSinkHelpers)
				{
					return;
				}
				int nCount = m_aEventSinkHelpers.Count; 
				for (int i = 0 ; i < nCount ; ++i) 
				{ 
					_DIHPAiOVCDStatusEvents_SinkHelper oSink = (_DIHPAiOVCDStatusEvents_SinkHelper)m_aEventSinkHelpers[i]; 

					if (null != oSink.m_PenHealthNotificationDelegate && true == oSink.m_PenHealthNotificationDelegate.Equals(value)) 
					{
						m_aEventSinkHelpers.RemoveAt(i); 
						
						m_ConnectionPoint.Unadvise(oSink.m_dwCookie); 
						if (nCount <= 1) 
						{
							System.Runtime.InteropServices.Marshal.ReleaseComObject(m_ConnectionPoint); 
							m_ConnectionPoint = null ; 
							m_aEventSinkHelpers = null; 
						} 
						break ; 
					}
				} 
			} 
			finally 
			{ 
				System.Threading.Monitor.Exit(this); 
			} 
		} 
		}
		public event _DIHPAiOVCDStatusEvents_InkSupplyHealthNotificationEventHandler InkSupplyHealthNotification
		{
		add
		{ 
			System.Threading.Monitor.Enter(this); 
			try 
			{ 
				if (null == m_ConnectionPoint)
				{ 
					Init(); 
				} 
				_DIHPAiOVCDStatusEvents_SinkHelper oSink = new _DIHPAiOVCDStatusEvents_SinkHelper(); 

				int dwCookie = 0; 
				m_ConnectionPoint.Advise(oSink, out dwCookie); 

				oSink.m_dwCookie = dwCookie ; 
				oSink.m_InkSupplyHealthNotificationDelegate = value; 
				m_aEventSinkHelpers.Add(oSink); 
			} 
			finally 
			{ 
				System.Threading.Monitor.Exit(this); 
			} 
		} 
		remove
		{ 
			System.Threading.Monitor.Enter(this); 
			try 
			{ 
				if (null == m_aEventSinkHelpers)
				{
					return;
				}
				int nCount = m_aEventSinkHelpers.Count; 
				for (int i = 0 ; i < nCount ; ++i) 
				{ 
					_DIHPAiOVCDStatusEvents_SinkHelper oSink = (_DIHPAiOVCDStatusEvents_SinkHelper)m_aEventSinkHelpers[i]; 

					if (null != oSink.m_InkSupplyHealthNotificationDelegate && true == oSink.m_InkSupplyHealthNotificationDelegate.Equals(value)) 
					{
						m_aEventSinkHelpers.RemoveAt(i); 
						
						m_ConnectionPoint.Unadvise(oSink.m_dwCookie); 
						if (nCount <= 1) 
						{
							System.Runtime.InteropServices.Marshal.ReleaseComObject(m_ConnectionPoint); 
							m_ConnectionPoint = null ; 
							m_aEventSinkHelpers = null; 
						} 
						break ; 
					}
				} 
			} 
			finally 
			{ 
				System.Threading.Monitor.Exit(this); 
			} 
		} 
		}
		public event _DIHPAiOVCDStatusEvents_InkSupplyNotificationEventHandler InkSupplyNotification
		{
		add
		{ 
			System.Threading.Monitor.Enter(this); 
			try 
			{ 
				if (null == m_ConnectionPoint)
				{ 
					Init(); 
				} 
				_DIHPAiOVCDStatusEvents_SinkHelper oSink = new _DIHPAiOVCDStatusEvents_SinkHelper(); 

				int dwCookie = 0; 
				m_ConnectionPoint.Advise(oSink, out dwCookie); 

				oSink.m_dwCookie = dwCookie ; 
				oSink.m_InkSupplyNotificationDelegate = value; 
				m_aEventSinkHelpers.Add(oSink); 
			} 
			finally 
			{ 
				System.Threading.Monitor.Exit(this); 
			} 
		} 
		remove
		{ 
			System.Threading.Monitor.Enter(this); 
			try 
			{ 
				if (null == m_aEventSinkHelpers)
				{
					return;
				}
				int nCount = m_aEventSinkHelpers.Count; 
				for (int i = 0 ; i < nCount ; ++i) 
				{ 
					_DIHPAiOVCDStatusEvents_SinkHelper oSink = (_DIHPAiOVCDStatusEvents_SinkHelper)m_aEventSinkHelpers[i]; 

					if (null != oSink.m_InkSupplyNotificationDelegate && true == oSink.m_InkSupplyNotificationDelegate.Equals(value)) 
					{
						m_aEventSinkHelpers.RemoveAt(i); 
						
						m_ConnectionPoint.Unadvise(oSink.m_dwCookie); 
						if (nCount <= 1) 
						{
							System.Runtime.InteropServices.Marshal.ReleaseComObject(m_ConnectionPoint); 
							m_ConnectionPoint = null ; 
							m_aEventSinkHelpers = null; 
						} 
						break ; 
					}
				} 
			} 
			finally 
			{ 
				System.Threading.Monitor.Exit(this); 
			} 
		} 
		}
		/// <summary>
		/// obj must implement UCOMIConnectionPointContainer, or the cast throws
		/// InvalidCastException. No connection is made until the first handler is added.
		/// </summary>
		public _DIHPAiOVCDStatusEvents_EventProvider(object obj)
		{ 
			 m_ConnectionPointContainer = (UCOMIConnectionPointContainer)obj; 
		} 
		/// <summary>
		/// Dispose runs the finalizer's cleanup itself, then suppresses the finalizer so that
		/// cleanup does not run a second time.
		/// </summary>
		public void Dispose()
		{ 
			DisconnectSinks(); 
			GC.SuppressFinalize(this);			
		} 
	} 

} 
