using System;
using System.Collections;



namespace IXVEVO.CUE.Utilities.EventHelper
{
	/// <summary>
	/// Summary description for EventsHelper.
	/// </summary>
	public sealed class EventsHelper
	{
		/// <summary>
		/// Only static members; the private constructor blocks instantiation.
		/// </summary>
		private EventsHelper()
		{
			// private constructor so can NOT be instanced
		}

		// This ensures that an exception thrown by some event handling method registered with the event 
		// will not prevent other methods from being notified.  However, the exception will be swallowed.
		public static void RaiseEvent(Delegate del, params object[] args)
		{
			// A null delegate means no subscribers, so the call does nothing.
			if (del != null)
			{
				// If there are subscribers and someone subscribed throws an exception,
				// keep notifying the other subscribers.
				Delegate[] myList = del.GetInvocationList();

				foreach (Delegate theDelegate in myList)
				{
					try
					{
						// DynamicInvoke wraps a handler's exception in TargetInvocationException.
						// It also throws if args do not match the handler's signature; both are
						// swallowed here.
						theDelegate.DynamicInvoke(args);
					}
					catch
					{
						// do nothing with the exception swallow it and move on to the next subscriber
					}
				}
			}
		}

		// This ensures that an exception thrown by some event handling method registered with the event 
		// will not prevent other methods from being notified.  However, the exception will be returned
		// to the caller so that it may take the necessary actions
		public static ArrayList RaiseEventSavingExceptions(Delegate del, params object[] args)
		{
			// Stays null when nothing fails, so callers must check for null rather than an empty
			// list.
			ArrayList exceptionList = null;

			if (del != null)
			{
				// If there are subscribers and someone subscribed throws an exception,
				// add their exception to the LIST but keep notifying the other subscribers.
				Delegate[] myList = del.GetInvocationList();

				foreach (Delegate theDelegate in myList)
				{
					try
					{
						// Exceptions collected below are TargetInvocationException wrappers; the
						// handler's own exception is in InnerException.
						theDelegate.DynamicInvoke(args);
					}
					catch(Exception e)
					{
						// if this is the first exception then create the ArrayList that will be returned to the caller
						if (null == exceptionList)
						{
							exceptionList = new ArrayList();
						}

						// save this exception in the list so we can return it to the caller at the end
						exceptionList.Add(e);
					}
				}
			}

			// Holds one entry per failing handler, in invocation order.
			return exceptionList;
		}
	}
}
