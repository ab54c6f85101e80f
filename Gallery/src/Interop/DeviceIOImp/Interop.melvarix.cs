/*
 * Connects COM connection-point events to .NET delegates for a set of device event interfaces.
 * Each interface gets a pair of classes: a sink helper that implements the interface and passes
 * each callback on to a stored delegate, and an event provider that wraps the source object's
 * connection-point container. Adding a handler makes the provider find the connection point if
 * needed, create a new sink holding only that delegate, advise the sink and keep it in a list with
 * its cookie. Removing the handler unadvises that sink by its cookie. Removing the last one
 * releases the connection point, so the next add looks it up again, and Dispose unadvises whatever
 * sinks remain.
 */
namespace Interop.DeviceIOImp
{
  using System;
  using System.Collections;
  using System.Runtime.InteropServices;

  /// <summary>
  /// ClassInterfaceType.None stops the runtime from generating a class interface, so COM sees this
  /// sink only through the event interface it implements.
  /// </summary>
  [ClassInterface(ClassInterfaceType.None)]
  public sealed class _DIHPAiOFWJobsEvents_SinkHelper : _DIHPAiOFWJobsEvents
  {
    /// <summary>
    /// Cookie returned by Advise, kept so the subscription can later be passed to Unadvise; it
    /// stays zero until the sink is advised.
    /// </summary>
    public int m_dwCookie;

    /// <summary>
    /// Internal constructor, so sinks can be created only within this assembly.
    /// </summary>
    internal _DIHPAiOFWJobsEvents_SinkHelper()
    {
      this.m_dwCookie = 0;
    }
  }

  /// <summary>
  /// Provider for an event interface whose class declares no event members, so it never advises a
  /// sink.
  /// </summary>
  internal sealed class _DIHPAiOFWJobsEvents_EventProvider : _DIHPAiOFWJobsEvents_Event, IDisposable
  {
    /// <summary>
    /// The source object viewed as a connection-point container; it is set once by the constructor
    /// and read only by Init.
    /// </summary>
    private UCOMIConnectionPointContainer m_ConnectionPointContainer;
    /// <summary>
    /// Sinks currently advised, one per added handler; null until Init runs.
    /// </summary>
    private ArrayList m_aEventSinkHelpers;
    /// <summary>
    /// Connection point for this provider's event interface; the event providers below treat null
    /// as "not yet initialized".
    /// </summary>
    private UCOMIConnectionPoint m_ConnectionPoint;

    private void Init()
    {
      UCOMIConnectionPoint ppCP = null;
      // The 16 bytes form the event interface identifier that the container is asked to find.
      Guid guid = new Guid(new byte[] { 11, 81, 127, 105, 148, 4, 214, 17, 162, 176, 0, 96, 176, 251, 216, 114 });
      this.m_ConnectionPointContainer.FindConnectionPoint(ref guid, out ppCP);
      this.m_ConnectionPoint = ppCP;
      // The sink list is created together with the connection point, so the two are set in the
      // same step.
      this.m_aEventSinkHelpers = new ArrayList();
    }

    /// <summary>
    /// The cast queries the object for the connection-point container interface; an object without
    /// it makes this constructor throw InvalidCastException.
    /// </summary>
    public _DIHPAiOFWJobsEvents_EventProvider(object container)
    {
      this.m_ConnectionPointContainer = (UCOMIConnectionPointContainer) container;
    }

    /// <summary>
    /// This class never advises anything, so disposal only cancels finalization.
    /// </summary>
    public void Dispose()
    {
      GC.SuppressFinalize(this);
    }
  }

  [ClassInterface(ClassInterfaceType.None)]
  public sealed class _DIHPAiODevTextEvents_SinkHelper : _DIHPAiODevTextEvents
  {
    /// <summary>
    /// The one handler this sink forwards to. The provider's add sets it after Advise, and remove
    /// compares it to find the sink.
    /// </summary>
    public _DIHPAiODevTextEvents_TransferProgressEventHandler m_TransferProgressDelegate;
    public int m_dwCookie;

    /// <summary>
    /// Called by the COM source; the four values are passed through unchanged.
    /// </summary>
    public void TransferProgress(int bUpload, int lBytesTransfered, int lBytesTotal, int lBytesPerSecond)
    {
      // Advise runs before the delegate is stored, so a callback that arrives in between finds
      // null and is ignored instead of throwing.
      if (this.m_TransferProgressDelegate == null)
        return;
      this.m_TransferProgressDelegate(bUpload, lBytesTransfered, lBytesTotal, lBytesPerSecond);
    }

    /// <summary>
    /// Starts with no cookie and no handler; the provider fills in both.
    /// </summary>
    internal _DIHPAiODevTextEvents_SinkHelper()
    {
      this.m_dwCookie = 0;
      this.m_TransferProgressDelegate = null;
    }
  }

  /// <summary>
  /// Turns add and remove on TransferProgress into Advise and Unadvise calls on one connection
  /// point, with one sink per handler.
  /// </summary>
  internal sealed class _DIHPAiODevTextEvents_EventProvider : _DIHPAiODevTextEvents_Event, IDisposable
  {
    private UCOMIConnectionPointContainer m_ConnectionPointContainer;
    private ArrayList m_aEventSinkHelpers;
    private UCOMIConnectionPoint m_ConnectionPoint;

    private void Init()
    {
      UCOMIConnectionPoint ppCP = null;
      // Raw bytes of this provider's event interface identifier, passed to FindConnectionPoint.
      Guid guid = new Guid(new byte[] { 152, 71, 110, 33, 207, 182, 14, 79, 154, 140, 36, 68, 100, 18, 159, 80 });
      this.m_ConnectionPointContainer.FindConnectionPoint(ref guid, out ppCP);
      this.m_ConnectionPoint = ppCP;
      this.m_aEventSinkHelpers = new ArrayList();
    }

    /// <summary>
    /// Each add creates its own sink, so adding the same handler twice advises two sinks and the
    /// source calls it twice; each remove then takes away one of them.
    /// </summary>
    public event _DIHPAiODevTextEvents_TransferProgressEventHandler TransferProgress
    {
      add
      {
        // Locking on the provider makes add, remove and Dispose take turns, so the list and the
        // connection point always change together.
        lock (this)
        {
          // First subscription, or first after the last removal: find the connection point and
          // create the list.
          if (this.m_ConnectionPoint == null)
            this.Init();
          _DIHPAiODevTextEvents_SinkHelper helper = new _DIHPAiODevTextEvents_SinkHelper();
          int pdwCookie;
          // Advise gives the sink to the source and returns the cookie that identifies this
          // subscription.
          this.m_ConnectionPoint.Advise(helper, out pdwCookie);
          helper.m_dwCookie = pdwCookie;
          helper.m_TransferProgressDelegate = value;
          this.m_aEventSinkHelpers.Add(helper);
        }
      }
      remove
      {
        lock (this)
        {
          // A null list means nothing is subscribed (never initialized, last handler removed, or
          // disposed), so there is nothing to remove.
          if (this.m_aEventSinkHelpers == null)
            return;
          // Count is read before any removal; the loop breaks right after the first match, so the
          // shortened list is never indexed with this old count.
          int count = this.m_aEventSinkHelpers.Count;
          for (int index = 0; index < count; ++index)
          {
            _DIHPAiODevTextEvents_SinkHelper helper = (_DIHPAiODevTextEvents_SinkHelper) this.m_aEventSinkHelpers[index];
            // Delegate equality compares target and method, so a new delegate built from the same
            // method on the same object still matches. Only the first matching sink is removed.
            if (helper.m_TransferProgressDelegate != null && helper.m_TransferProgressDelegate.Equals(value))
            {
              this.m_aEventSinkHelpers.RemoveAt(index);
              // Unadvise uses the cookie saved by add; after this call the source no longer calls
              // this sink.
              this.m_ConnectionPoint.Unadvise(helper.m_dwCookie);
              // count is the size before removal, so a value of 1 means the list is now empty.
              // Example: a single added handler gives count 1, so removing it releases the
              // connection point, and the next add runs Init again.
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
      }
    }

    /// <summary>
    /// Only stores the container; the connection point is not looked up until the first add.
    /// </summary>
    public _DIHPAiODevTextEvents_EventProvider(object container)
    {
      this.m_ConnectionPointContainer = (UCOMIConnectionPointContainer) container;
    }

    /// <summary>
    /// Runs only if Dispose was never called. Exceptions are swallowed because an exception
    /// escaping a finalizer ends the process.
    /// </summary>
    ~_DIHPAiODevTextEvents_EventProvider()
    {
      try
      {
        this.Dispose();
      }
      catch (Exception)
      {
      }
    }

    public void Dispose()
    {
      lock (this)
      {
        // Skipped when Init never ran or everything has already been cleared, so calling Dispose a
        // second time does nothing.
        if (this.m_ConnectionPoint != null)
        {
          // Every remaining sink is unadvised by its cookie before the connection point itself is
          // released.
          foreach (_DIHPAiODevTextEvents_SinkHelper helper in this.m_aEventSinkHelpers)
            this.m_ConnectionPoint.Unadvise(helper.m_dwCookie);
          Marshal.ReleaseComObject(this.m_ConnectionPoint);
          this.m_ConnectionPoint = null;
          this.m_aEventSinkHelpers = null;
        }
      }
      // Finalization would only repeat this work, so it is cancelled once Dispose has run.
      GC.SuppressFinalize(this);
    }
  }

  /// <summary>
  /// Sink for three initialization callbacks. Each instance carries only the one handler that
  /// matches the event whose add created it.
  /// </summary>
  [ClassInterface(ClassInterfaceType.None)]
  public sealed class _DIHPAiODevInitEvents_SinkHelper : _DIHPAiODevInitEvents
  {
    /// <summary>
    /// Of the three delegate fields, add sets only the one for its own event. Example: a sink
    /// created by InitializationStarted's add has the aborted and completed fields null, so those
    /// two callbacks return early on it.
    /// </summary>
    public _DIHPAiODevInitEvents_InitializationAbortedEventHandler m_InitializationAbortedDelegate;
    public _DIHPAiODevInitEvents_InitializationCompletedEventHandler m_InitializationCompletedDelegate;
    public _DIHPAiODevInitEvents_InitializationStartedEventHandler m_InitializationStartedDelegate;
    public int m_dwCookie;

    /// <summary>
    /// Passes the context ID and parameter unchanged to the aborted handler when this sink has one.
    /// </summary>
    public void InitializationAborted(string bstrContextID, int lParam)
    {
      if (this.m_InitializationAbortedDelegate == null)
        return;
      this.m_InitializationAbortedDelegate(bstrContextID, lParam);
    }

    /// <summary>
    /// Completed also passes a result value, which is forwarded unchanged.
    /// </summary>
    public void InitializationCompleted(string bstrContextID, int lResult, int lParam)
    {
      // Returns early on sinks that were advised for the started or aborted event.
      if (this.m_InitializationCompletedDelegate == null)
        return;
      this.m_InitializationCompletedDelegate(bstrContextID, lResult, lParam);
    }

    /// <summary>
    /// Same pass-through as the other two callbacks, for the started handler.
    /// </summary>
    public void InitializationStarted(string bstrContextID, int lParam)
    {
      if (this.m_InitializationStartedDelegate == null)
        return;
      this.m_InitializationStartedDelegate(bstrContextID, lParam);
    }

    /// <summary>
    /// All three handlers start null, so the sink forwards nothing until its provider sets one.
    /// </summary>
    internal _DIHPAiODevInitEvents_SinkHelper()
    {
      this.m_dwCookie = 0;
      this.m_InitializationAbortedDelegate = null;
      this.m_InitializationCompletedDelegate = null;
      this.m_InitializationStartedDelegate = null;
    }
  }

  /// <summary>
  /// Three events share one connection point and one sink list. Because every sink is advised on
  /// the same point, the source calls all sinks for each callback, and each sink forwards only its
  /// own kind.
  /// </summary>
  internal sealed class _DIHPAiODevInitEvents_EventProvider : _DIHPAiODevInitEvents_Event, IDisposable
  {
    private UCOMIConnectionPointContainer m_ConnectionPointContainer;
    private ArrayList m_aEventSinkHelpers;
    private UCOMIConnectionPoint m_ConnectionPoint;

    private void Init()
    {
      UCOMIConnectionPoint ppCP = null;
      // Raw bytes of this provider's event interface identifier.
      Guid guid = new Guid(new byte[] { 69, 171, 98, 74, 36, 245, 85, 79, 140, 202, 204, 228, 31, 252, 84, 214 });
      this.m_ConnectionPointContainer.FindConnectionPoint(ref guid, out ppCP);
      this.m_ConnectionPoint = ppCP;
      this.m_aEventSinkHelpers = new ArrayList();
    }

    /// <summary>
    /// Example: with one handler on InitializationStarted and one on InitializationCompleted, two
    /// sinks are advised. A started callback reaches both, but only the first one forwards it.
    /// </summary>
    public event _DIHPAiODevInitEvents_InitializationAbortedEventHandler InitializationAborted
    {
      add
      {
        lock (this)
        {
          // Whichever of the three events is added first triggers Init, and the others reuse the
          // result.
          if (this.m_ConnectionPoint == null)
            this.Init();
          _DIHPAiODevInitEvents_SinkHelper helper = new _DIHPAiODevInitEvents_SinkHelper();
          int pdwCookie;
          this.m_ConnectionPoint.Advise(helper, out pdwCookie);
          helper.m_dwCookie = pdwCookie;
          // Only the aborted field is set, so this sink ignores the completed and started
          // callbacks.
          helper.m_InitializationAbortedDelegate = value;
          this.m_aEventSinkHelpers.Add(helper);
        }
      }
      remove
      {
        lock (this)
        {
          if (this.m_aEventSinkHelpers == null)
            return;
          int count = this.m_aEventSinkHelpers.Count;
          // The list holds sinks for all three events, but this loop matches only on the aborted
          // field. Removing an aborted handler therefore never takes a sink added for another
          // event.
          for (int index = 0; index < count; ++index)
          {
            _DIHPAiODevInitEvents_SinkHelper helper = (_DIHPAiODevInitEvents_SinkHelper) this.m_aEventSinkHelpers[index];
            if (helper.m_InitializationAbortedDelegate != null && helper.m_InitializationAbortedDelegate.Equals(value))
            {
              this.m_aEventSinkHelpers.RemoveAt(index);
              this.m_ConnectionPoint.Unadvise(helper.m_dwCookie);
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
      }
    }

    /// <summary>
    /// Same add and remove pattern as InitializationAborted, using the completed field.
    /// </summary>
    public event _DIHPAiODevInitEvents_InitializationCompletedEventHandler InitializationCompleted
    {
      add
      {
        lock (this)
        {
          if (this.m_ConnectionPoint == null)
            this.Init();
          _DIHPAiODevInitEvents_SinkHelper helper = new _DIHPAiODevInitEvents_SinkHelper();
          int pdwCookie;
          this.m_ConnectionPoint.Advise(helper, out pdwCookie);
          helper.m_dwCookie = pdwCookie;
          // Only the completed field is set on this sink.
          helper.m_InitializationCompletedDelegate = value;
          this.m_aEventSinkHelpers.Add(helper);
        }
      }
      remove
      {
        lock (this)
        {
          if (this.m_aEventSinkHelpers == null)
            return;
          int count = this.m_aEventSinkHelpers.Count;
          for (int index = 0; index < count; ++index)
          {
            _DIHPAiODevInitEvents_SinkHelper helper = (_DIHPAiODevInitEvents_SinkHelper) this.m_aEventSinkHelpers[index];
            // Matches only sinks created by InitializationCompleted's add, because the other sinks
            // leave this field null.
            if (helper.m_InitializationCompletedDelegate != null && helper.m_InitializationCompletedDelegate.Equals(value))
            {
              this.m_aEventSinkHelpers.RemoveAt(index);
              this.m_ConnectionPoint.Unadvise(helper.m_dwCookie);
              // Releases the connection point only when no sink for any of the three events is
              // left.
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
      }
    }

    /// <summary>
    /// Same pattern again, using the started field.
    /// </summary>
    public event _DIHPAiODevInitEvents_InitializationStartedEventHandler InitializationStarted
    {
      add
      {
        lock (this)
        {
          if (this.m_ConnectionPoint == null)
            this.Init();
          _DIHPAiODevInitEvents_SinkHelper helper = new _DIHPAiODevInitEvents_SinkHelper();
          int pdwCookie;
          this.m_ConnectionPoint.Advise(helper, out pdwCookie);
          helper.m_dwCookie = pdwCookie;
          // Only the started field is set on this sink.
          helper.m_InitializationStartedDelegate = value;
          this.m_aEventSinkHelpers.Add(helper);
        }
      }
      remove
      {
        lock (this)
        {
          if (this.m_aEventSinkHelpers == null)
            return;
          int count = this.m_aEventSinkHelpers.Count;
          for (int index = 0; index < count; ++index)
          {
            _DIHPAiODevInitEvents_SinkHelper helper = (_DIHPAiODevInitEvents_SinkHelper) this.m_aEventSinkHelpers[index];
            // The null check skips sinks created for the other two events.
            if (helper.m_InitializationStartedDelegate != null && helper.m_InitializationStartedDelegate.Equals(value))
            {
              this.m_aEventSinkHelpers.RemoveAt(index);
              this.m_ConnectionPoint.Unadvise(helper.m_dwCookie);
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
      }
    }

    /// <summary>
    /// Only stores the container; the first add to any of the three events does the lookup.
    /// </summary>
    public _DIHPAiODevInitEvents_EventProvider(object container)
    {
      this.m_ConnectionPointContainer = (UCOMIConnectionPointContainer) container;
    }

    /// <summary>
    /// This class defines no finalizer, so sinks stay advised until they are removed or Dispose
    /// runs.
    /// </summary>
    public void Dispose()
    {
      lock (this)
      {
        if (this.m_ConnectionPoint != null)
        {
          // Unadvises the sinks for all three events in one pass.
          foreach (_DIHPAiODevInitEvents_SinkHelper helper in this.m_aEventSinkHelpers)
            this.m_ConnectionPoint.Unadvise(helper.m_dwCookie);
          Marshal.ReleaseComObject(this.m_ConnectionPoint);
          this.m_ConnectionPoint = null;
          this.m_aEventSinkHelpers = null;
        }
      }
      // Cancels finalization even when there was nothing to release.
      GC.SuppressFinalize(this);
    }
  }

  [ClassInterface(ClassInterfaceType.None)]
  public sealed class _DIHPAiOFWCntrEvents_SinkHelper : _DIHPAiOFWCntrEvents
  {
    public int m_dwCookie;

    internal _DIHPAiOFWCntrEvents_SinkHelper()
    {
      this.m_dwCookie = 0;
    }
  }

  /// <summary>
  /// Another provider with no event members; Init and the sink list exist but are not used by this
  /// class.
  /// </summary>
  internal sealed class _DIHPAiOFWCntrEvents_EventProvider : _DIHPAiOFWCntrEvents_Event, IDisposable
  {
    private UCOMIConnectionPointContainer m_ConnectionPointContainer;
    private ArrayList m_aEventSinkHelpers;
    private UCOMIConnectionPoint m_ConnectionPoint;

    private void Init()
    {
      UCOMIConnectionPoint ppCP = null;
      // Raw identifier bytes for this provider's event interface.
      Guid guid = new Guid(new byte[] { 29, 81, 127, 105, 148, 4, 214, 17, 162, 176, 0, 96, 176, 251, 216, 114 });
      this.m_ConnectionPointContainer.FindConnectionPoint(ref guid, out ppCP);
      this.m_ConnectionPoint = ppCP;
      this.m_aEventSinkHelpers = new ArrayList();
    }

    public _DIHPAiOFWCntrEvents_EventProvider(object container)
    {
      this.m_ConnectionPointContainer = (UCOMIConnectionPointContainer) container;
    }

    /// <summary>
    /// Nothing is advised here, so disposal only cancels finalization.
    /// </summary>
    public void Dispose()
    {
      GC.SuppressFinalize(this);
    }
  }

  [ClassInterface(ClassInterfaceType.None)]
  public sealed class _DIHPAiOFWJobEvents_SinkHelper : _DIHPAiOFWJobEvents
  {
    public int m_dwCookie;

    internal _DIHPAiOFWJobEvents_SinkHelper()
    {
      this.m_dwCookie = 0;
    }
  }

  /// <summary>
  /// Holds the container and a connection-point lookup, but exposes no events.
  /// </summary>
  internal sealed class _DIHPAiOFWJobEvents_EventProvider : _DIHPAiOFWJobEvents_Event, IDisposable
  {
    private UCOMIConnectionPointContainer m_ConnectionPointContainer;
    private ArrayList m_aEventSinkHelpers;
    private UCOMIConnectionPoint m_ConnectionPoint;

    private void Init()
    {
      UCOMIConnectionPoint ppCP = null;
      // Raw identifier bytes for this provider's event interface.
      Guid guid = new Guid(new byte[] { 9, 81, 127, 105, 148, 4, 214, 17, 162, 176, 0, 96, 176, 251, 216, 114 });
      this.m_ConnectionPointContainer.FindConnectionPoint(ref guid, out ppCP);
      this.m_ConnectionPoint = ppCP;
      this.m_aEventSinkHelpers = new ArrayList();
    }

    public _DIHPAiOFWJobEvents_EventProvider(object container)
    {
      this.m_ConnectionPointContainer = (UCOMIConnectionPointContainer) container;
    }

    public void Dispose()
    {
      GC.SuppressFinalize(this);
    }
  }

  [ClassInterface(ClassInterfaceType.None)]
  public sealed class _DIHPAiOFWCntrsEvents_SinkHelper : _DIHPAiOFWCntrsEvents
  {
    public int m_dwCookie;

    internal _DIHPAiOFWCntrsEvents_SinkHelper()
    {
      this.m_dwCookie = 0;
    }
  }

  /// <summary>
  /// Same shape as the other providers without events: constructor, Init and a Dispose that only
  /// cancels finalization.
  /// </summary>
  internal sealed class _DIHPAiOFWCntrsEvents_EventProvider : _DIHPAiOFWCntrsEvents_Event, IDisposable
  {
    private UCOMIConnectionPointContainer m_ConnectionPointContainer;
    private ArrayList m_aEventSinkHelpers;
    private UCOMIConnectionPoint m_ConnectionPoint;

    private void Init()
    {
      UCOMIConnectionPoint ppCP = null;
      // Raw identifier bytes for this provider's event interface.
      Guid guid = new Guid(new byte[] { 31, 81, 127, 105, 148, 4, 214, 17, 162, 176, 0, 96, 176, 251, 216, 114 });
      this.m_ConnectionPointContainer.FindConnectionPoint(ref guid, out ppCP);
      this.m_ConnectionPoint = ppCP;
      this.m_aEventSinkHelpers = new ArrayList();
    }

    public _DIHPAiOFWCntrsEvents_EventProvider(object container)
    {
      this.m_ConnectionPointContainer = (UCOMIConnectionPointContainer) container;
    }

    public void Dispose()
    {
      GC.SuppressFinalize(this);
    }
  }

  [ClassInterface(ClassInterfaceType.None)]
  public sealed class _DIHPAiOSpeedDialEvents_SinkHelper : _DIHPAiOSpeedDialEvents
  {
    public int m_dwCookie;

    internal _DIHPAiOSpeedDialEvents_SinkHelper()
    {
      this.m_dwCookie = 0;
    }
  }

  /// <summary>
  /// Provider with no event members; its sink carries only a cookie.
  /// </summary>
  internal sealed class _DIHPAiOSpeedDialEvents_EventProvider : _DIHPAiOSpeedDialEvents_Event, IDisposable
  {
    private UCOMIConnectionPointContainer m_ConnectionPointContainer;
    private ArrayList m_aEventSinkHelpers;
    private UCOMIConnectionPoint m_ConnectionPoint;

    private void Init()
    {
      UCOMIConnectionPoint ppCP = null;
      // Raw identifier bytes for this provider's event interface.
      Guid guid = new Guid(new byte[] { 17, 81, 127, 105, 148, 4, 214, 17, 162, 176, 0, 96, 176, 251, 216, 114 });
      this.m_ConnectionPointContainer.FindConnectionPoint(ref guid, out ppCP);
      this.m_ConnectionPoint = ppCP;
      this.m_aEventSinkHelpers = new ArrayList();
    }

    public _DIHPAiOSpeedDialEvents_EventProvider(object container)
    {
      this.m_ConnectionPointContainer = (UCOMIConnectionPointContainer) container;
    }

    public void Dispose()
    {
      GC.SuppressFinalize(this);
    }
  }

  /// <summary>
  /// Sink for scan button presses. The device passes the context ID and the scan-to destination, both
  /// forwarded unchanged.
  /// </summary>
  [ClassInterface(ClassInterfaceType.None)]
  public sealed class _DIHPAiOScanToDestEvents_SinkHelper : _DIHPAiOScanToDestEvents
  {
    /// <summary>
    /// Handler set by the provider's add after Advise; remove compares against it.
    /// </summary>
    public _DIHPAiOScanToDestEvents_ScanToButtonPressedEventHandler m_ScanToButtonPressedDelegate;
    public int m_dwCookie;

    /// <summary>
    /// The destination arrives as a plain object, so handlers must check its runtime type themselves.
    /// </summary>
    public void ScanToButtonPressed(string bstrContextID, object pdispScanToDest)
    {
      // Dropped if no handler is stored, for example in the gap between Advise and the handler
      // being set.
      if (this.m_ScanToButtonPressedDelegate == null)
        return;
      this.m_ScanToButtonPressedDelegate(bstrContextID, pdispScanToDest);
    }

    /// <summary>
    /// Starts unadvised and without a handler.
    /// </summary>
    internal _DIHPAiOScanToDestEvents_SinkHelper()
    {
      this.m_dwCookie = 0;
      this.m_ScanToButtonPressedDelegate = null;
    }
  }

  /// <summary>
  /// Single-event provider for ScanToButtonPressed; apart from its types, add, remove and Dispose
  /// work like the transfer progress provider.
  /// </summary>
  internal sealed class _DIHPAiOScanToDestEvents_EventProvider : _DIHPAiOScanToDestEvents_Event, IDisposable
  {
    private UCOMIConnectionPointContainer m_ConnectionPointContainer;
    private ArrayList m_aEventSinkHelpers;
    private UCOMIConnectionPoint m_ConnectionPoint;

    private void Init()
    {
      UCOMIConnectionPoint ppCP = null;
      // Raw identifier bytes for this provider's event interface.
      Guid guid = new Guid(new byte[] { 13, 81, 127, 105, 148, 4, 214, 17, 162, 176, 0, 96, 176, 251, 216, 114 });
      this.m_ConnectionPointContainer.FindConnectionPoint(ref guid, out ppCP);
      this.m_ConnectionPoint = ppCP;
      this.m_aEventSinkHelpers = new ArrayList();
    }

    public event _DIHPAiOScanToDestEvents_ScanToButtonPressedEventHandler ScanToButtonPressed
    {
      add
      {
        lock (this)
        {
          // Looks up the connection point only when it is null, i.e. on first use or after the
          // last handler was removed.
          if (this.m_ConnectionPoint == null)
            this.Init();
          _DIHPAiOScanToDestEvents_SinkHelper helper = new _DIHPAiOScanToDestEvents_SinkHelper();
          int pdwCookie;
          // The returned cookie is the only way to unadvise this sink later, so it is stored on
          // the sink.
          this.m_ConnectionPoint.Advise(helper, out pdwCookie);
          helper.m_dwCookie = pdwCookie;
          helper.m_ScanToButtonPressedDelegate = value;
          this.m_aEventSinkHelpers.Add(helper);
        }
      }
      remove
      {
        lock (this)
        {
          // With nothing subscribed, removing a handler does nothing.
          if (this.m_aEventSinkHelpers == null)
            return;
          int count = this.m_aEventSinkHelpers.Count;
          for (int index = 0; index < count; ++index)
          {
            _DIHPAiOScanToDestEvents_SinkHelper helper = (_DIHPAiOScanToDestEvents_SinkHelper) this.m_aEventSinkHelpers[index];
            // Removes only the first sink whose handler equals the given one; a handler added
            // twice needs two removes.
            if (helper.m_ScanToButtonPressedDelegate != null && helper.m_ScanToButtonPressedDelegate.Equals(value))
            {
              this.m_aEventSinkHelpers.RemoveAt(index);
              this.m_ConnectionPoint.Unadvise(helper.m_dwCookie);
              // Example: two handlers added give count 2; removing one leaves one advised and
              // keeps the connection point.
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
      }
    }

    /// <summary>
    /// The container is kept until the first add looks up the connection point.
    /// </summary>
    public _DIHPAiOScanToDestEvents_EventProvider(object container)
    {
      this.m_ConnectionPointContainer = (UCOMIConnectionPointContainer) container;
    }

    /// <summary>
    /// This class defines no finalizer, so Dispose must be called to unadvise the sinks that are
    /// still in the list.
    /// </summary>
    public void Dispose()
    {
      lock (this)
      {
        if (this.m_ConnectionPoint != null)
        {
          // Each sink is unadvised by its own cookie before the connection point is released.
          foreach (_DIHPAiOScanToDestEvents_SinkHelper helper in this.m_aEventSinkHelpers)
            this.m_ConnectionPoint.Unadvise(helper.m_dwCookie);
          Marshal.ReleaseComObject(this.m_ConnectionPoint);
          this.m_ConnectionPoint = null;
          this.m_aEventSinkHelpers = null;
        }
      }
      // Runs outside the lock, and runs even when nothing was released.
      GC.SuppressFinalize(this);
    }
  }

  [ClassInterface(ClassInterfaceType.None)]
  public sealed class _DIHPAiOPhotoCardEvents_SinkHelper : _DIHPAiOPhotoCardEvents
  {
    public int m_dwCookie;

    internal _DIHPAiOPhotoCardEvents_SinkHelper()
    {
      this.m_dwCookie = 0;
    }
  }

  /// <summary>
  /// Provider without events; only the container and an unused connection-point lookup.
  /// </summary>
  internal sealed class _DIHPAiOPhotoCardEvents_EventProvider : _DIHPAiOPhotoCardEvents_Event, IDisposable
  {
    private UCOMIConnectionPointContainer m_ConnectionPointContainer;
    private ArrayList m_aEventSinkHelpers;
    private UCOMIConnectionPoint m_ConnectionPoint;

    private void Init()
    {
      UCOMIConnectionPoint ppCP = null;
      // Raw identifier bytes for this provider's event interface.
      Guid guid = new Guid(new byte[] { 36, 81, 127, 105, 148, 4, 214, 17, 162, 176, 0, 96, 176, 251, 216, 114 });
      this.m_ConnectionPointContainer.FindConnectionPoint(ref guid, out ppCP);
      this.m_ConnectionPoint = ppCP;
      this.m_aEventSinkHelpers = new ArrayList();
    }

    public _DIHPAiOPhotoCardEvents_EventProvider(object container)
    {
      this.m_ConnectionPointContainer = (UCOMIConnectionPointContainer) container;
    }

    public void Dispose()
    {
      GC.SuppressFinalize(this);
    }
  }

  [ClassInterface(ClassInterfaceType.None)]
  public sealed class _DIHPAiODevFaxLogsEvents_SinkHelper : _DIHPAiODevFaxLogsEvents
  {
    public int m_dwCookie;

    internal _DIHPAiODevFaxLogsEvents_SinkHelper()
    {
      this.m_dwCookie = 0;
    }
  }

  /// <summary>
  /// Provider without events; disposal only cancels finalization.
  /// </summary>
  internal sealed class _DIHPAiODevFaxLogsEvents_EventProvider : _DIHPAiODevFaxLogsEvents_Event, IDisposable
  {
    private UCOMIConnectionPointContainer m_ConnectionPointContainer;
    private ArrayList m_aEventSinkHelpers;
    private UCOMIConnectionPoint m_ConnectionPoint;

    private void Init()
    {
      UCOMIConnectionPoint ppCP = null;
      // Raw identifier bytes for this provider's event interface.
      Guid guid = new Guid(new byte[] { 27, 81, 127, 105, 148, 4, 214, 17, 162, 176, 0, 96, 176, 251, 216, 114 });
      this.m_ConnectionPointContainer.FindConnectionPoint(ref guid, out ppCP);
      this.m_ConnectionPoint = ppCP;
      this.m_aEventSinkHelpers = new ArrayList();
    }

    public _DIHPAiODevFaxLogsEvents_EventProvider(object container)
    {
      this.m_ConnectionPointContainer = (UCOMIConnectionPointContainer) container;
    }

    public void Dispose()
    {
      GC.SuppressFinalize(this);
    }
  }

  /// <summary>
  /// Sink for transfer progress callbacks on its own event interface; it forwards them the same way
  /// as the other transfer progress sink.
  /// </summary>
  [ClassInterface(ClassInterfaceType.None)]
  public sealed class _DIHPAiODevFileNamesEvents_SinkHelper : _DIHPAiODevFileNamesEvents
  {
    /// <summary>
    /// Public so code outside the class can set the handler once the sink has been advised.
    /// </summary>
    public _DIHPAiODevFileNamesEvents_TransferProgressEventHandler m_TransferProgressDelegate;
    public int m_dwCookie;

    /// <summary>
    /// The four values are passed through unchanged.
    /// </summary>
    public void TransferProgress(int bUpload, int lBytesTransfered, int lBytesTotal, int lBytesPerSecond)
    {
      // Returns quietly when no handler has been set yet.
      if (this.m_TransferProgressDelegate == null)
        return;
      this.m_TransferProgressDelegate(bUpload, lBytesTransfered, lBytesTotal, lBytesPerSecond);
    }

    /// <summary>
    /// Starts with no cookie and no handler.
    /// </summary>
    internal _DIHPAiODevFileNamesEvents_SinkHelper()
    {
      this.m_dwCookie = 0;
      this.m_TransferProgressDelegate = null;
    }
  }
}
