namespace USBRFIDLCD
{
    using System;
    using System.Runtime.InteropServices;
    using System.Threading;

    internal sealed partial class __USBLCDRFID_EventProvider
    {
        /// <summary>
        /// Each event of __USBLCDRFID_Event is implemented explicitly, so += and -= on the
        /// interface go to the add_ and remove_ methods that advise and unadvise the sinks.
        /// </summary>
        event __USBLCDRFID_PollingErrorEventHandler __USBLCDRFID_Event.PollingError
        {
            add { this.add_PollingError(value); }
            remove { this.remove_PollingError(value); }
        }

        event __USBLCDRFID_ReconnectedEventHandler __USBLCDRFID_Event.Reconnected
        {
            add { this.add_Reconnected(value); }
            remove { this.remove_Reconnected(value); }
        }

        event __USBLCDRFID_KeyPresedEventHandler __USBLCDRFID_Event.KeyPresed
        {
            add { this.add_KeyPresed(value); }
            remove { this.remove_KeyPresed(value); }
        }

        event __USBLCDRFID_FreeKeyPresedEventHandler __USBLCDRFID_Event.FreeKeyPresed
        {
            add { this.add_FreeKeyPresed(value); }
            remove { this.remove_FreeKeyPresed(value); }
        }

        event __USBLCDRFID_NewRFIDEventHandler __USBLCDRFID_Event.NewRFID
        {
            add { this.add_NewRFID(value); }
            remove { this.remove_NewRFID(value); }
        }

        event __USBLCDRFID_GetNumResultEventHandler __USBLCDRFID_Event.GetNumResult
        {
            add { this.add_GetNumResult(value); }
            remove { this.remove_GetNumResult(value); }
        }

        /// <summary>
        /// Runs from Dispose or on the finalizer thread. Every sink still in the list is unadvised
        /// by its cookie and the connection point released, as the last remove does. A failure is
        /// swallowed, since nothing can catch it on the finalizer thread.
        /// </summary>
        ~__USBLCDRFID_EventProvider()
        {
            Monitor.Enter(this);
            try
            {
                if (this.m_ConnectionPoint != null)
                {
                    int count = this.m_aEventSinkHelpers.Count;
                    for (int i = 0; i < count; i++)
                    {
                        __USBLCDRFID_SinkHelper helper = (__USBLCDRFID_SinkHelper) this.m_aEventSinkHelpers[i];
                        this.m_ConnectionPoint.Unadvise(helper.m_dwCookie);
                    }
                    Marshal.ReleaseComObject(this.m_ConnectionPoint);
                    this.m_ConnectionPoint = null;
                    this.m_aEventSinkHelpers = null;
                }
            }
            catch (Exception)
            {
            }
            finally
            {
                Monitor.Exit(this);
            }
        }
    }
}
