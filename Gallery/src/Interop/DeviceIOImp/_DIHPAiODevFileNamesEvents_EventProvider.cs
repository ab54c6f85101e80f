/*
 * Exposes a COM connection point as the .NET TransferProgress event. Each add creates a sink
 * object, advises it on the connection point and keeps it, with its cookie, in a list. Each remove
 * finds the sink holding that handler, unadvises it and drops it from the list. The connection
 * point is looked up on the first add and released once the last sink is removed, and both steps
 * run under this object's monitor.
 */
using System;
using System.Runtime.InteropServices;
using System.Collections;

namespace Interop.DeviceIOImp
{

	internal sealed partial class _DIHPAiODevFileNamesEvents_EventProvider : _DIHPAiODevFileNamesEvents_Event , IDisposable
	{

		private UCOMIConnectionPointContainer m_ConnectionPointContainer ; 
		private ArrayList m_aEventSinkHelpers ; 
		private UCOMIConnectionPoint m_ConnectionPoint ; 

		private void Init()
		{

			UCOMIConnectionPoint oTempPoint = null ; 
			Guid oIID_DIHPAiODevFileNamesEvents = new 
				Guid(new byte[] { 250, 202, 98, 104, 250, 127, 113, 76, 
					140, 233, 162, 153, 146, 35, 44, 196 });
			// Asks the container for the connection point whose interface ID equals the one built
			// from fixed bytes just above; that ID has to match what the COM source advertises.
			m_ConnectionPointContainer.FindConnectionPoint(ref oIID_DIHPAiODevFileNamesEvents , out oTempPoint) ; 
			m_ConnectionPoint = oTempPoint ; 
			m_aEventSinkHelpers = new ArrayList(); 

		}

		public event _DIHPAiODevFileNamesEvents_TransferProgressEventHandler TransferProgress
		{
		add
		{ 
			System.Threading.Monitor.Enter(this); 
			try 
			{ 
				// Init runs on the first add, and again after the last remove has released and
				// nulled the connection point.
				if (null == m_ConnectionPoint)
				{ 
					Init(); 
				} 
				_DIHPAiODevFileNamesEvents_SinkHelper oSink = new _DIHPAiODevFileNamesEvents_SinkHelper(); 

				int dwCookie = 0; 
				m_ConnectionPoint.Advise(oSink, out dwCookie); 

				oSink.m_dwCookie = dwCookie ; 
				oSink.m_TransferProgressDelegate = value; 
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
					_DIHPAiODevFileNamesEvents_SinkHelper oSink = (_DIHPAiODevFileNamesEvents_SinkHelper)m_aEventSinkHelpers[i]; 

					if (null != oSink.m_TransferProgressDelegate && true == oSink.m_TransferProgressDelegate.Equals(value)) 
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
		public _DIHPAiODevFileNamesEvents_EventProvider(object obj)
		{ 
			 m_ConnectionPointContainer = (UCOMIConnectionPointContainer)obj; 
		} 
		public void Dispose()
		{ 
			DisconnectSinks(); 
			GC.SuppressFinalize(this);			
		} 

	} 

} 
