/*
 * Receives calls on the device I/O event interface and forwards each one to its own delegate
 * field. Every interface method checks its field and invokes it with the arguments unchanged, so a
 * sink reacts only to the events whose fields have been set and quietly drops the rest. A public
 * cookie field sits beside the delegates for the code that connects the sink to a COM source.
 */
namespace Interop.DeviceIOImp
{
	/// <summary>
	/// With no class interface generated, COM sees this object only through the event interface it
	/// implements.
	/// </summary>
	[System.Runtime.InteropServices.ClassInterface(System.Runtime.InteropServices.ClassInterfaceType.None)] 
	public sealed class _DIHPAiODeviceIOEvents_SinkHelper : _DIHPAiODeviceIOEvents 
	{ 
		
		public _DIHPAiODeviceIOEvents_DebugStatusEventHandler  m_DebugStatusDelegate ; 
		public _DIHPAiODeviceIOEvents_NetworkPortRediscoveredEventHandler  m_NetworkPortRediscoveredDelegate ; 
		public _DIHPAiODeviceIOEvents_oidBinObjectTrappedEventHandler  m_oidBinObjectTrappedDelegate ; 
		public _DIHPAiODeviceIOEvents_oidStrObjectTrappedEventHandler  m_oidStrObjectTrappedDelegate ; 
		public _DIHPAiODeviceIOEvents_oidIntObjectTrappedEventHandler  m_oidIntObjectTrappedDelegate ; 
		public _DIHPAiODeviceIOEvents_ioMessageReceivedEventHandler  m_ioMessageReceivedDelegate ; 
		public _DIHPAiODeviceIOEvents_ioWriteSpaceAvailableEventHandler  m_ioWriteSpaceAvailableDelegate ; 
		public _DIHPAiODeviceIOEvents_ioReadDataAvailableEventHandler  m_ioReadDataAvailableDelegate ; 
		public _DIHPAiODeviceIOEvents_ioDisconnectEventHandler  m_ioDisconnectDelegate ; 
		/// <summary>
		/// m_dwCookie starts at 0. The event providers in this namespace store the Advise cookie in
		/// this field on their sinks and pass it back to Unadvise on removal.
		/// </summary>
		public _DIHPAiODeviceIOEvents_ioConnectEventHandler m_ioConnectDelegate ; public int m_dwCookie ; 
		public void DebugStatus ( string PrinterName , string Status ) 
		{ 
			if(null!=m_DebugStatusDelegate) 
			{ 
				m_DebugStatusDelegate(PrinterName , Status ); 
				return;
			} 
		} 
		public void NetworkPortRediscovered ( string PrinterName , string PortURL ) 
		{ 
			if(null!=m_NetworkPortRediscoveredDelegate) 
			{ 
				m_NetworkPortRediscoveredDelegate(PrinterName , PortURL ); 
				return;
			} 
		} 
		/// <summary>
		/// Data is passed by reference, so a handler can replace the object and the new value flows
		/// back to the COM caller.
		/// </summary>
		public void oidBinObjectTrapped ( string PrinterName , int Code , ref object Data ) 
		{ 
			if(null!=m_oidBinObjectTrappedDelegate) 
			{ 
				m_oidBinObjectTrappedDelegate(PrinterName , Code , ref Data ); 
				return;
			} 
		} 
		public void oidStrObjectTrapped ( string PrinterName , int Code , string Data ) 
		{ 
			if(null!=m_oidStrObjectTrappedDelegate) 
			{ 
				m_oidStrObjectTrappedDelegate(PrinterName , Code , Data ); 
				return;
			} 
		} 
		public void oidIntObjectTrapped ( string PrinterName , int Code , int Data ) 
		{ 
			if(null!=m_oidIntObjectTrappedDelegate) 
			{ 
				m_oidIntObjectTrappedDelegate(PrinterName , Code , Data ); 
				return;
			} 
		} 
		public void ioMessageReceived ( string sName , int lClientId ) 
		{ 
			if(null!=m_ioMessageReceivedDelegate) 
			{ 
				m_ioMessageReceivedDelegate(sName , lClientId ); 
				return;
			} 
		} 
		/// <summary>
		/// The size is the buffer space the event interface declares (lBufferSpaceAvailable), passed
		/// on unchanged.
		/// </summary>
		public void ioWriteSpaceAvailable ( string bstrPortID , int eIOChannel , int lBufferSpaceAvailable , int wParam ) 
		{ 
			if(null!=m_ioWriteSpaceAvailableDelegate) 
			{ 
				m_ioWriteSpaceAvailableDelegate(bstrPortID , eIOChannel , lBufferSpaceAvailable , wParam ); 
				return;
			} 
		} 
		/// <summary>
		/// The arguments pass through as they are, so the byte count and channel number keep
		/// whatever meaning and units the COM source gives them.
		/// </summary>
		public void ioReadDataAvailable ( string bstrPortID , int eIOChannel , int lBytesAvailable , int wParam ) 
		{ 
			if(null!=m_ioReadDataAvailableDelegate) 
			{ 
				m_ioReadDataAvailableDelegate(bstrPortID , eIOChannel , lBytesAvailable , wParam ); 
				return;
			} 
		} 
		public void ioDisconnect ( string sName , int lWhoId ) 
		{ 
			if(null!=m_ioDisconnectDelegate) 
			{ 
				m_ioDisconnectDelegate(sName , lWhoId ); 
				return;
			} 
		} 
		public void ioConnect ( int aiodev , string sName , int lWho ) 
		{ 
			if(null!=m_ioConnectDelegate) 
			{ 
				m_ioConnectDelegate(aiodev , sName , lWho ); 
				return;
			} 
		} 
		/// <summary>
		/// The constructor is internal, so only code in this assembly can create sinks even though
		/// the type is public. All delegates start null and the cookie starts at 0, so a fresh sink
		/// ignores every event.
		/// </summary>
		internal _DIHPAiODeviceIOEvents_SinkHelper() 
		{ 
			m_dwCookie = 0 ; 
			m_DebugStatusDelegate = null;
			m_NetworkPortRediscoveredDelegate = null;
			m_oidBinObjectTrappedDelegate = null;
			m_oidStrObjectTrappedDelegate = null;
			m_oidIntObjectTrappedDelegate = null;
			m_ioMessageReceivedDelegate = null;
			m_ioWriteSpaceAvailableDelegate = null;
			m_ioReadDataAvailableDelegate = null;
			m_ioDisconnectDelegate = null;
			m_ioConnectDelegate = null;
		}
		
	} 
}
