/*
 * Declares the managed side of a COM control whose methods open, reset and close a device and send
 * packets to it, and whose events report key presses, RFID codes, numeric results, polling errors
 * and reconnects. Calls go out through USBLCDRFIDClass and the dual interface _USBLCDRFID; the
 * runtime forwards their extern members to the COM object by DispId. Events come back the other
 * way. Subscribing to an event on __USBLCDRFID_Event makes the runtime use
 * __USBLCDRFID_EventProvider, which finds the object's connection point for the dispatch interface
 * __USBLCDRFID and advises one __USBLCDRFID_SinkHelper per handler. The COM object then calls the
 * helper's methods by DispId, and the helper forwards each call to the delegate it holds.
 */
namespace USBRFIDLCD
{
    using System;
    using System.Collections;
    using System.Reflection;
    using System.Runtime.CompilerServices;
    using System.Runtime.InteropServices;
    using System.Runtime.InteropServices.ComTypes;
    using System.Threading;

    /// <summary>
    /// Receives calls on the dispatch source interface __USBLCDRFID, one helper per advised
    /// handler. The provider fills only one delegate field per helper. A call for any of the other
    /// five events finds a null field and does nothing.
    /// </summary>
    [ClassInterface(ClassInterfaceType.None), TypeLibType(TypeLibTypeFlags.FHidden)]
    public sealed class __USBLCDRFID_SinkHelper : __USBLCDRFID
    {
        /// <summary>
        /// Cookie that IConnectionPoint.Advise writes for this helper. The provider later passes it
        /// to Unadvise to disconnect exactly this sink, and it stays zero until Advise runs.
        /// </summary>
        public int m_dwCookie;
        /// <summary>
        /// One delegate field per event of __USBLCDRFID. Each method below invokes only its
        /// matching field.
        /// </summary>
        public __USBLCDRFID_FreeKeyPresedEventHandler m_FreeKeyPresedDelegate;
        public __USBLCDRFID_GetNumResultEventHandler m_GetNumResultDelegate;
        public __USBLCDRFID_KeyPresedEventHandler m_KeyPresedDelegate;
        public __USBLCDRFID_NewRFIDEventHandler m_NewRFIDDelegate;
        public __USBLCDRFID_PollingErrorEventHandler m_PollingErrorDelegate;
        public __USBLCDRFID_ReconnectedEventHandler m_ReconnectedDelegate;

        /// <summary>
        /// Reached when the COM object calls DispId 1. The null check also covers the gap in the
        /// provider's add methods between Advise and storing the handler, when an event can arrive
        /// before the delegate is set.
        /// </summary>
        public void PollingError()
        {
            if (this.m_PollingErrorDelegate != null)
            {
                this.m_PollingErrorDelegate();
            }
        }

        /// <summary>
        /// Reached through DispId 2. It forwards with no arguments when a handler is set.
        /// </summary>
        public void Reconnected()
        {
            if (this.m_ReconnectedDelegate != null)
            {
                this.m_ReconnectedDelegate();
            }
        }

        /// <summary>
        /// keyCode comes by reference and the interface marks it [In, Out]. A handler that assigns
        /// a new string therefore changes the value returned to the COM caller.
        /// </summary>
        public void KeyPresed(ref string keyCode)
        {
            if (this.m_KeyPresedDelegate != null)
            {
                this.m_KeyPresedDelegate(ref keyCode);
            }
        }

        /// <summary>
        /// Same forwarding as KeyPresed, but the value is a single byte passed by reference.
        /// </summary>
        public void FreeKeyPresed(ref byte keyCode)
        {
            if (this.m_FreeKeyPresedDelegate != null)
            {
                this.m_FreeKeyPresedDelegate(ref keyCode);
            }
        }

        /// <summary>
        /// Forwards the RFID string by reference, so a handler's change to it flows back to the COM
        /// side.
        /// </summary>
        public void NewRFID(ref string rFIDCode)
        {
            if (this.m_NewRFIDDelegate != null)
            {
                this.m_NewRFIDDelegate(ref rFIDCode);
            }
        }

        /// <summary>
        /// Forwards the string from DispId 6 by reference, in the same way as NewRFID.
        /// </summary>
        public void GetNumResult(ref string nm)
        {
            if (this.m_GetNumResultDelegate != null)
            {
                this.m_GetNumResultDelegate(ref nm);
            }
        }

        /// <summary>
        /// Internal, so only this assembly creates helpers, and the provider's add methods are
        /// where that happens. Every slot starts null and the cookie zero until Advise fills it.
        /// </summary>
        internal __USBLCDRFID_SinkHelper()
        {
            this.m_dwCookie = 0;
            this.m_PollingErrorDelegate = null;
            this.m_ReconnectedDelegate = null;
            this.m_KeyPresedDelegate = null;
            this.m_FreeKeyPresedDelegate = null;
            this.m_NewRFIDDelegate = null;
            this.m_GetNumResultDelegate = null;
        }
    }

    /// <summary>
    /// Handler types for the six events. Their parameters mirror the matching methods of
    /// __USBLCDRFID, including ref passing and BSTR marshaling, so the sink helper passes its
    /// arguments straight through. ComVisible(false) hides them from COM.
    /// </summary>
    [ComVisible(false)]
    public delegate void __USBLCDRFID_FreeKeyPresedEventHandler([In, Out] ref byte KeyCode);

    [ComVisible(false)]
    public delegate void __USBLCDRFID_GetNumResultEventHandler([In, Out, MarshalAs(UnmanagedType.BStr)] ref string Nm);

    [ComVisible(false)]
    public delegate void __USBLCDRFID_KeyPresedEventHandler([In, Out, MarshalAs(UnmanagedType.BStr)] ref string KeyCode);

    [ComVisible(false)]
    public delegate void __USBLCDRFID_NewRFIDEventHandler([In, Out, MarshalAs(UnmanagedType.BStr)] ref string RFIDCode);

    /// <summary>
    /// The two parameterless notifications carry no data and only signal that the event happened.
    /// </summary>
    [ComVisible(false)]
    public delegate void __USBLCDRFID_PollingErrorEventHandler();

    [ComVisible(false)]
    public delegate void __USBLCDRFID_ReconnectedEventHandler();

    internal sealed partial class __USBLCDRFID_EventProvider : __USBLCDRFID_Event, IDisposable
    {
        /// <summary>
        /// Holds one sink helper per subscribed handler, for all six events together. It is null
        /// until the first add, and set back to null after the last helper is removed.
        /// </summary>
        private ArrayList m_aEventSinkHelpers;
        /// <summary>
        /// The object's connection point for __USBLCDRFID, found lazily by Init. When this field is
        /// null, an add method runs Init again before advising.
        /// </summary>
        private IConnectionPoint m_ConnectionPoint;
        /// <summary>
        /// Set once by the constructor and kept for the provider's life. Init asks it again each
        /// time the connection point has been released.
        /// </summary>
        private IConnectionPointContainer m_ConnectionPointContainer;

        /// <summary>
        /// Asks the container for the connection point whose interface id is the GUID of
        /// __USBLCDRFID, then starts an empty helper list. Callers already hold the lock. Running
        /// it again after a full unsubscribe replaces both fields with fresh ones.
        /// </summary>
        private void Init()
        {
            Guid iid = typeof(__USBLCDRFID).GUID;
            this.m_ConnectionPointContainer.FindConnectionPoint(ref iid, out this.m_ConnectionPoint);
            this.m_aEventSinkHelpers = new ArrayList();
        }

        /// <summary>
        /// Runs when code uses += on FreeKeyPresed. Every call creates and advises a new helper, so
        /// adding the same handler twice gives two sinks and it runs twice per event. Example:
        /// adding A then B gives two list entries with two cookies.
        /// </summary>
        public void add_FreeKeyPresed(__USBLCDRFID_FreeKeyPresedEventHandler handler)
        {
            // Locks on the provider itself so adds and removes do not interleave on the list or
            // the connection point. The finally block releases the lock even when Init or Advise
            // throws.
            Monitor.Enter(this);
            try
            {
                // This check connects lazily, either on the first subscription or on the first one
                // after every handler was removed.
                if (this.m_ConnectionPoint == null)
                {
                    this.Init();
                }
                __USBLCDRFID_SinkHelper sinkHelper = new __USBLCDRFID_SinkHelper();
                // Advise registers the helper with the COM object and writes its cookie straight
                // into the helper's field. The helper joins the list only after Advise returns, so
                // a throwing Advise leaves the list unchanged.
                this.m_ConnectionPoint.Advise(sinkHelper, out sinkHelper.m_dwCookie);
                sinkHelper.m_FreeKeyPresedDelegate = handler;
                this.m_aEventSinkHelpers.Add(sinkHelper);
            }
            finally
            {
                Monitor.Exit(this);
            }
        }

        /// <summary>
        /// Same steps as add_FreeKeyPresed, storing the handler in the GetNumResult slot of its own
        /// new helper.
        /// </summary>
        public void add_GetNumResult(__USBLCDRFID_GetNumResultEventHandler handler)
        {
            Monitor.Enter(this);
            try
            {
                if (this.m_ConnectionPoint == null)
                {
                    this.Init();
                }
                __USBLCDRFID_SinkHelper sinkHelper = new __USBLCDRFID_SinkHelper();
                this.m_ConnectionPoint.Advise(sinkHelper, out sinkHelper.m_dwCookie);
                sinkHelper.m_GetNumResultDelegate = handler;
                this.m_aEventSinkHelpers.Add(sinkHelper);
            }
            finally
            {
                Monitor.Exit(this);
            }
        }

        /// <summary>
        /// Same steps as add_FreeKeyPresed, storing the handler in the KeyPresed slot.
        /// </summary>
        public void add_KeyPresed(__USBLCDRFID_KeyPresedEventHandler handler)
        {
            Monitor.Enter(this);
            try
            {
                if (this.m_ConnectionPoint == null)
                {
                    this.Init();
                }
                __USBLCDRFID_SinkHelper sinkHelper = new __USBLCDRFID_SinkHelper();
                this.m_ConnectionPoint.Advise(sinkHelper, out sinkHelper.m_dwCookie);
                sinkHelper.m_KeyPresedDelegate = handler;
                this.m_aEventSinkHelpers.Add(sinkHelper);
            }
            finally
            {
                Monitor.Exit(this);
            }
        }

        /// <summary>
        /// Same steps as add_FreeKeyPresed, storing the handler in the NewRFID slot.
        /// </summary>
        public void add_NewRFID(__USBLCDRFID_NewRFIDEventHandler handler)
        {
            Monitor.Enter(this);
            try
            {
                if (this.m_ConnectionPoint == null)
                {
                    this.Init();
                }
                __USBLCDRFID_SinkHelper sinkHelper = new __USBLCDRFID_SinkHelper();
                this.m_ConnectionPoint.Advise(sinkHelper, out sinkHelper.m_dwCookie);
                sinkHelper.m_NewRFIDDelegate = handler;
                this.m_aEventSinkHelpers.Add(sinkHelper);
            }
            finally
            {
                Monitor.Exit(this);
            }
        }

        /// <summary>
        /// Same steps as add_FreeKeyPresed, storing the handler in the PollingError slot.
        /// </summary>
        public void add_PollingError(__USBLCDRFID_PollingErrorEventHandler handler)
        {
            Monitor.Enter(this);
            try
            {
                if (this.m_ConnectionPoint == null)
                {
                    this.Init();
                }
                __USBLCDRFID_SinkHelper sinkHelper = new __USBLCDRFID_SinkHelper();
                this.m_ConnectionPoint.Advise(sinkHelper, out sinkHelper.m_dwCookie);
                sinkHelper.m_PollingErrorDelegate = handler;
                this.m_aEventSinkHelpers.Add(sinkHelper);
            }
            finally
            {
                Monitor.Exit(this);
            }
        }

        /// <summary>
        /// Same steps as add_FreeKeyPresed, storing the handler in the Reconnected slot.
        /// </summary>
        public void add_Reconnected(__USBLCDRFID_ReconnectedEventHandler handler)
        {
            Monitor.Enter(this);
            try
            {
                if (this.m_ConnectionPoint == null)
                {
                    this.Init();
                }
                __USBLCDRFID_SinkHelper sinkHelper = new __USBLCDRFID_SinkHelper();
                this.m_ConnectionPoint.Advise(sinkHelper, out sinkHelper.m_dwCookie);
                sinkHelper.m_ReconnectedDelegate = handler;
                this.m_aEventSinkHelpers.Add(sinkHelper);
            }
            finally
            {
                Monitor.Exit(this);
            }
        }

        public void Dispose()
        {
            // Invoking the virtual Finalize through reflection dispatches to this object's
            // override, if it has one, so that cleanup runs now. SuppressFinalize then keeps the
            // garbage collector from running it a second time.
            typeof(object).GetMethod("Finalize", BindingFlags.NonPublic | BindingFlags.Instance).Invoke(this, null);
            GC.SuppressFinalize(this);
        }

        /// <summary>
        /// Runs on -= for FreeKeyPresed. It scans helpers in list order and removes only the first
        /// whose FreeKeyPresed delegate equals handler. Delegate equality compares target and
        /// method, so a separate delegate instance for the same method and target still matches.
        /// With no list or no match, nothing changes.
        /// </summary>
        public void remove_FreeKeyPresed(__USBLCDRFID_FreeKeyPresedEventHandler handler)
        {
            Monitor.Enter(this);
            try
            {
                if (this.m_aEventSinkHelpers != null)
                {
                    // count is read once, before the loop. The stale value is never used after
                    // RemoveAt, because the loop breaks right after the one removal.
                    int count = this.m_aEventSinkHelpers.Count;
                    for (int i = 0; i < count; i++)
                    {
                        __USBLCDRFID_SinkHelper helper = (__USBLCDRFID_SinkHelper) this.m_aEventSinkHelpers[i];
                        if ((helper.m_FreeKeyPresedDelegate != null) && helper.m_FreeKeyPresedDelegate.Equals(handler))
                        {
                            this.m_aEventSinkHelpers.RemoveAt(i);
                            this.m_ConnectionPoint.Unadvise(helper.m_dwCookie);
                            // count is the size before removal, so 1 means the list is now empty.
                            // Example: with helpers A and B, removing A sees 2 and keeps the
                            // connection. Removing B later sees 1, releases the connection point
                            // and nulls both fields, so the next add runs Init again.
                            if (count == 1)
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
            finally
            {
                Monitor.Exit(this);
            }
        }

        /// <summary>
        /// Same search and teardown as remove_FreeKeyPresed, matching on the GetNumResult delegate.
        /// </summary>
        public void remove_GetNumResult(__USBLCDRFID_GetNumResultEventHandler handler)
        {
            Monitor.Enter(this);
            try
            {
                if (this.m_aEventSinkHelpers != null)
                {
                    int count = this.m_aEventSinkHelpers.Count;
                    for (int i = 0; i < count; i++)
                    {
                        __USBLCDRFID_SinkHelper helper = (__USBLCDRFID_SinkHelper) this.m_aEventSinkHelpers[i];
                        if ((helper.m_GetNumResultDelegate != null) && helper.m_GetNumResultDelegate.Equals(handler))
                        {
                            this.m_aEventSinkHelpers.RemoveAt(i);
                            this.m_ConnectionPoint.Unadvise(helper.m_dwCookie);
                            if (count == 1)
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
            finally
            {
                Monitor.Exit(this);
            }
        }

        /// <summary>
        /// Same search and teardown as remove_FreeKeyPresed, matching on the KeyPresed delegate.
        /// </summary>
        public void remove_KeyPresed(__USBLCDRFID_KeyPresedEventHandler handler)
        {
            Monitor.Enter(this);
            try
            {
                if (this.m_aEventSinkHelpers != null)
                {
                    int count = this.m_aEventSinkHelpers.Count;
                    for (int i = 0; i < count; i++)
                    {
                        __USBLCDRFID_SinkHelper helper = (__USBLCDRFID_SinkHelper) this.m_aEventSinkHelpers[i];
                        if ((helper.m_KeyPresedDelegate != null) && helper.m_KeyPresedDelegate.Equals(handler))
                        {
                            this.m_aEventSinkHelpers.RemoveAt(i);
                            this.m_ConnectionPoint.Unadvise(helper.m_dwCookie);
                            if (count == 1)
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
            finally
            {
                Monitor.Exit(this);
            }
        }

        /// <summary>
        /// Same search and teardown as remove_FreeKeyPresed, matching on the NewRFID delegate.
        /// </summary>
        public void remove_NewRFID(__USBLCDRFID_NewRFIDEventHandler handler)
        {
            Monitor.Enter(this);
            try
            {
                if (this.m_aEventSinkHelpers != null)
                {
                    int count = this.m_aEventSinkHelpers.Count;
                    for (int i = 0; i < count; i++)
                    {
                        __USBLCDRFID_SinkHelper helper = (__USBLCDRFID_SinkHelper) this.m_aEventSinkHelpers[i];
                        if ((helper.m_NewRFIDDelegate != null) && helper.m_NewRFIDDelegate.Equals(handler))
                        {
                            this.m_aEventSinkHelpers.RemoveAt(i);
                            this.m_ConnectionPoint.Unadvise(helper.m_dwCookie);
                            if (count == 1)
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
            finally
            {
                Monitor.Exit(this);
            }
        }

        /// <summary>
        /// Same search and teardown as remove_FreeKeyPresed, matching on the PollingError delegate.
        /// </summary>
        public void remove_PollingError(__USBLCDRFID_PollingErrorEventHandler handler)
        {
            Monitor.Enter(this);
            try
            {
                if (this.m_aEventSinkHelpers != null)
                {
                    int count = this.m_aEventSinkHelpers.Count;
                    for (int i = 0; i < count; i++)
                    {
                        __USBLCDRFID_SinkHelper helper = (__USBLCDRFID_SinkHelper) this.m_aEventSinkHelpers[i];
                        if ((helper.m_PollingErrorDelegate != null) && helper.m_PollingErrorDelegate.Equals(handler))
                        {
                            this.m_aEventSinkHelpers.RemoveAt(i);
                            this.m_ConnectionPoint.Unadvise(helper.m_dwCookie);
                            if (count == 1)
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
            finally
            {
                Monitor.Exit(this);
            }
        }

        /// <summary>
        /// Same search and teardown as remove_FreeKeyPresed, matching on the Reconnected delegate.
        /// </summary>
        public void remove_Reconnected(__USBLCDRFID_ReconnectedEventHandler handler)
        {
            Monitor.Enter(this);
            try
            {
                if (this.m_aEventSinkHelpers != null)
                {
                    int count = this.m_aEventSinkHelpers.Count;
                    for (int i = 0; i < count; i++)
                    {
                        __USBLCDRFID_SinkHelper helper = (__USBLCDRFID_SinkHelper) this.m_aEventSinkHelpers[i];
                        if ((helper.m_ReconnectedDelegate != null) && helper.m_ReconnectedDelegate.Equals(handler))
                        {
                            this.m_aEventSinkHelpers.RemoveAt(i);
                            this.m_ConnectionPoint.Unadvise(helper.m_dwCookie);
                            if (count == 1)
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
            finally
            {
                Monitor.Exit(this);
            }
        }

        /// <summary>
        /// Only keeps the container; nothing connects until the first add. The cast throws
        /// InvalidCastException if the object does not implement IConnectionPointContainer.
        /// </summary>
        public __USBLCDRFID_EventProvider(object container)
        {
            this.m_ConnectionPointContainer = (IConnectionPointContainer) container;
        }
    }

    /// <summary>
    /// ComImport class for the COM coclass whose CLSID is the GUID given here, so new on it creates
    /// the COM object. ComSourceInterfaces names __USBLCDRFID as the event source, in the
    /// null-separated list form that attribute takes.
    /// </summary>
    [ComImport, Guid("9163F54E-AA8A-4E1E-A71D-53FD0418FA25"), ComSourceInterfaces("USBRFIDLCD.__USBLCDRFID\0\0"), TypeLibType(TypeLibTypeFlags.FControl), ClassInterface(ClassInterfaceType.None)]
    public class USBLCDRFIDClass : _USBLCDRFID, USBLCDRFID, __USBLCDRFID_Event
    {
        /// <summary>
        /// Extern with InternalCall, so there is no managed body and the runtime forwards the call
        /// to the COM object. Each method keeps the DispId it has on _USBLCDRFID.
        /// </summary>
        [DispId(0x6003000e), MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        public virtual extern void CloseDevice();
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime), DispId(0x6003000f)]
        public virtual extern void ResetDevice();
        /// <summary>
        /// Takes a device index and returns a string marshaled from a BSTR.
        /// </summary>
        [return: MarshalAs(UnmanagedType.BStr)]
        [DispId(0x60030010), MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        public virtual extern string OpenDevice([In] int DeviceIndex);
        [DispId(0x60030016), MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        public virtual extern void Show_About();
        /// <summary>
        /// All three arguments are passed by reference as [In, Out], so the COM object can write
        /// new values back into FN, Dat and DatLen.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime), DispId(0x60030017)]
        public virtual extern void SendPacket([In, Out] ref byte FN, [In, Out] ref int Dat, [In, Out] ref int DatLen);
        /// <summary>
        /// Like SendPacket, except that Dat is a whole Array passed by reference instead of one
        /// int.
        /// </summary>
        [DispId(0x6003001d), MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        public virtual extern void SendPacket2([In, Out] ref byte FN, [In, Out] ref Array Dat, [In, Out] ref int DatLen);
        /// <summary>
        /// The events have no managed body either. The runtime routes += and -= to the event
        /// provider named on __USBLCDRFID_Event.
        /// </summary>
        public virtual extern event __USBLCDRFID_PollingErrorEventHandler PollingError;
        public virtual extern event __USBLCDRFID_ReconnectedEventHandler Reconnected;
        public virtual extern event __USBLCDRFID_KeyPresedEventHandler KeyPresed;
        public virtual extern event __USBLCDRFID_FreeKeyPresedEventHandler FreeKeyPresed;
        public virtual extern event __USBLCDRFID_NewRFIDEventHandler NewRFID;
        public virtual extern event __USBLCDRFID_GetNumResultEventHandler GetNumResult;
    }

    /// <summary>
    /// The coclass interface: a variable of this type is created as USBLCDRFIDClass and offers
    /// both its methods and its events.
    /// </summary>
    [ComImport, Guid("098A79C2-EE8A-4F55-A395-6DDF45529138"), CoClass(typeof(USBLCDRFIDClass))]
    public interface USBLCDRFID : _USBLCDRFID, __USBLCDRFID_Event
    {
    }

    /// <summary>
    /// Hidden interface with the same methods and DispIds as _USBLCDRFID, plus the AutoReconnect
    /// and PollingPeriod properties. Neither of these properties appears on USBLCDRFIDClass or
    /// _USBLCDRFID.
    /// </summary>
    [ComImport, Guid("3C5834BC-5049-458B-97BA-F7283FF0E73A"), TypeLibType(TypeLibTypeFlags.FHidden)]
    public interface USBLCDRFID___v0
    {
        [DispId(0x6003000e), MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        void CloseDevice();
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime), DispId(0x6003000f)]
        void ResetDevice();
        [DispId(0x60030010), MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        [return: MarshalAs(UnmanagedType.BStr)]
        string OpenDevice([In] int DeviceIndex);
        [DispId(0x60030016), MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        void Show_About();
        /// <summary>
        /// Int property whose getter and setter share one DispId, as dispatch properties do.
        /// </summary>
        [DispId(0x6803000d)]
        int AutoReconnect { [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime), DispId(0x6803000d)] get; [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime), DispId(0x6803000d)] [param: In] set; }
        /// <summary>
        /// Also an int read and written under a single DispId. Nothing here gives its unit or
        /// range.
        /// </summary>
        [DispId(0x6803000c)]
        int PollingPeriod { [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime), DispId(0x6803000c)] get; [DispId(0x6803000c), MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)] [param: In] set; }
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime), DispId(0x60030017)]
        void SendPacket([In, Out] ref byte FN, [In, Out] ref int Dat, [In, Out] ref int DatLen);
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime), DispId(0x6003001d)]
        void SendPacket2([In, Out] ref byte FN, [In, Out] ref Array Dat, [In, Out] ref int DatLen);
    }

    /// <summary>
    /// Dual interface, callable through its vtable or through IDispatch with the DispIds shown. It
    /// shares its GUID with USBLCDRFID, which adds the events on top of it.
    /// </summary>
    [ComImport, TypeLibType(TypeLibTypeFlags.FHidden | TypeLibTypeFlags.FNonExtensible | TypeLibTypeFlags.FDispatchable | TypeLibTypeFlags.FDual), Guid("098A79C2-EE8A-4F55-A395-6DDF45529138")]
    public interface _USBLCDRFID
    {
        [DispId(0x6003000e), MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        void CloseDevice();
        [DispId(0x6003000f), MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        void ResetDevice();
        [DispId(0x60030010), MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        [return: MarshalAs(UnmanagedType.BStr)]
        string OpenDevice([In] int DeviceIndex);
        [DispId(0x60030016), MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        void Show_About();
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime), DispId(0x60030017)]
        void SendPacket([In, Out] ref byte FN, [In, Out] ref int Dat, [In, Out] ref int DatLen);
        [DispId(0x6003001d), MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        void SendPacket2([In, Out] ref byte FN, [In, Out] ref Array Dat, [In, Out] ref int DatLen);
    }

    /// <summary>
    /// Dispatch-only source interface. The COM object calls these methods by DispId 1 to 6 on each
    /// advised sink, and __USBLCDRFID_SinkHelper implements it to receive them.
    /// </summary>
    [ComImport, Guid("0D0797CF-815B-4465-948B-D8C3048F9CFF"), InterfaceType(ComInterfaceType.InterfaceIsIDispatch), TypeLibType(TypeLibTypeFlags.FHidden | TypeLibTypeFlags.FNonExtensible | TypeLibTypeFlags.FDispatchable)]
    public interface __USBLCDRFID
    {
        [DispId(1), MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        void PollingError();
        [DispId(2), MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        void Reconnected();
        [DispId(3), MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        void KeyPresed([In, Out, MarshalAs(UnmanagedType.BStr)] ref string KeyCode);
        [DispId(4), MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        void FreeKeyPresed([In, Out] ref byte KeyCode);
        [DispId(5), MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        void NewRFID([In, Out, MarshalAs(UnmanagedType.BStr)] ref string RFIDCode);
        [DispId(6), MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        void GetNumResult([In, Out, MarshalAs(UnmanagedType.BStr)] ref string Nm);
    }

    /// <summary>
    /// The managed form of the source interface __USBLCDRFID: one event per method. The runtime
    /// creates the provider named here to add and remove the handlers.
    /// </summary>
    [ComEventInterface(typeof(__USBLCDRFID), typeof(__USBLCDRFID_EventProvider)), ComVisible(false), TypeLibType(TypeLibTypeFlags.FHidden)]
    public interface __USBLCDRFID_Event
    {
        /// <summary>
        /// Each event matches the method of the same name on __USBLCDRFID and uses the handler type
        /// with the same parameters.
        /// </summary>
        event __USBLCDRFID_PollingErrorEventHandler PollingError;
        event __USBLCDRFID_ReconnectedEventHandler Reconnected;
        event __USBLCDRFID_KeyPresedEventHandler KeyPresed;
        event __USBLCDRFID_FreeKeyPresedEventHandler FreeKeyPresed;
        event __USBLCDRFID_NewRFIDEventHandler NewRFID;
        event __USBLCDRFID_GetNumResultEventHandler GetNumResult;
    }
}
