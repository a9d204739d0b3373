/*
 * Wraps a COM ActiveX device control in a Windows Forms control and relays the device's callbacks
 * to ordinary .NET events. AxHost creates the ActiveX instance from the CLSID passed to the base
 * constructor. AttachInterfaces stores it in ocx as _USBLCDRFID, and every forwarding method
 * depends on that field. CreateSink connects an AxUSBLCDRFIDEventMulticaster to the instance's
 * connection point and passes ocx, so it relies on AttachInterfaces having run first. When the
 * device calls back, the multicaster wraps the arguments, calls the matching internal Raise method
 * on the parent control, and for ref arguments hands the handler's values back to the device.
 */
namespace AxUSBRFIDLCD
{
    using System;
    using System.Runtime.InteropServices;
    using System.Windows.Forms;
    using USBRFIDLCD;

    /// <summary>
    /// The Windows Forms control that hosts the device's ActiveX control. Each method forwards to
    /// the hosted control and throws InvalidActiveXStateException while none is hosted.
    /// </summary>
    public class AxUSBLCDRFID : AxHost
    {
        /// <summary>
        /// Holds the hosted instance once AttachInterfaces has run and is null before that, which
        /// is the state each forwarding method tests.
        /// </summary>
        private _USBLCDRFID ocx;
        /// <summary>
        /// Set only by CreateSink; DetachSink calls Disconnect on it without a null check, so it
        /// must not run before a sink exists.
        /// </summary>
        private AxHost.ConnectionPointCookie cookie;

        /// <summary>
        /// AxHost takes the GUID string of USBLCDRFIDClass as the CLSID of the ActiveX object to
        /// create and host.
        /// </summary>
        public AxUSBLCDRFID() : base(typeof(USBLCDRFIDClass).GUID.ToString())
        {
        }

        /// <summary>
        /// These two events carry plain EventArgs, and the multicaster always passes this control,
        /// not the COM object, as sender.
        /// </summary>
        public event EventHandler PollingError;
        public event EventHandler Reconnected;
        public event __USBLCDRFID_KeyPresedEventHandler KeyPresed;
        public event __USBLCDRFID_FreeKeyPresedEventHandler FreeKeyPresed;
        public event __USBLCDRFID_NewRFIDEventHandler NewRFID;
        public event __USBLCDRFID_GetNumResultEventHandler GetNumResult;

        public virtual void CloseDevice()
        {
            if (this.ocx == null)
            {
                throw new AxHost.InvalidActiveXStateException("CloseDevice", AxHost.ActiveXInvokeKind.MethodInvoke);
            }
            this.ocx.CloseDevice();
        }

        public virtual void ResetDevice()
        {
            if (this.ocx == null)
            {
                throw new AxHost.InvalidActiveXStateException("ResetDevice", AxHost.ActiveXInvokeKind.MethodInvoke);
            }
            this.ocx.ResetDevice();
        }

        /// <summary>
        /// Passes deviceIndex unchanged and returns whatever string the hosted control returns; no
        /// value is interpreted here.
        /// </summary>
        public virtual string OpenDevice(int deviceIndex)
        {
            if (this.ocx == null)
            {
                throw new AxHost.InvalidActiveXStateException("OpenDevice", AxHost.ActiveXInvokeKind.MethodInvoke);
            }
            return this.ocx.OpenDevice(deviceIndex);
        }

        public virtual void Show_About()
        {
            if (this.ocx == null)
            {
                throw new AxHost.InvalidActiveXStateException("Show_About", AxHost.ActiveXInvokeKind.MethodInvoke);
            }
            this.ocx.Show_About();
        }

        /// <summary>
        /// All three arguments are ref, so the hosted control may overwrite fN, dat and datLen, and
        /// the caller sees those values after the call.
        /// </summary>
        public virtual void SendPacket(ref byte fN, ref int dat, ref int datLen)
        {
            if (this.ocx == null)
            {
                throw new AxHost.InvalidActiveXStateException("SendPacket", AxHost.ActiveXInvokeKind.MethodInvoke);
            }
            this.ocx.SendPacket(ref fN, ref dat, ref datLen);
        }

        /// <summary>
        /// Unlike SendPacket, the payload is an Array passed by ref, so after the call the caller
        /// may hold a different array from the one it passed.
        /// </summary>
        public virtual void SendPacket2(ref byte fN, ref Array dat, ref int datLen)
        {
            if (this.ocx == null)
            {
                throw new AxHost.InvalidActiveXStateException("SendPacket2", AxHost.ActiveXInvokeKind.MethodInvoke);
            }
            this.ocx.SendPacket2(ref fN, ref dat, ref datLen);
        }

        /// <summary>
        /// The multicaster receives the hosted control's __USBLCDRFID events through the cookie's
        /// connection and raises them on this control.
        /// </summary>
        protected override void CreateSink()
        {
            this.cookie = new AxHost.ConnectionPointCookie(this.ocx, new AxUSBLCDRFIDEventMulticaster(this), typeof(__USBLCDRFID));
        }

        protected override void DetachSink()
        {
            this.cookie.Disconnect();
        }

        protected override void AttachInterfaces()
        {
            // The cast throws InvalidCastException if the created object does not implement
            // _USBLCDRFID, leaving ocx null.
            this.ocx = (_USBLCDRFID) this.GetOcx();
        }

        /// <summary>
        /// Each Raise method checks for subscribers first, so a device callback with no handlers
        /// attached is dropped without error.
        /// </summary>
        internal void RaiseOnPollingError(object sender, EventArgs e)
        {
            if (this.PollingError != null)
            {
                this.PollingError(sender, e);
            }
        }

        internal void RaiseOnReconnected(object sender, EventArgs e)
        {
            if (this.Reconnected != null)
            {
                this.Reconnected(sender, e);
            }
        }

        internal void RaiseOnKeyPresed(object sender, __USBLCDRFID_KeyPresedEvent e)
        {
            if (this.KeyPresed != null)
            {
                this.KeyPresed(sender, e);
            }
        }

        internal void RaiseOnFreeKeyPresed(object sender, __USBLCDRFID_FreeKeyPresedEvent e)
        {
            if (this.FreeKeyPresed != null)
            {
                this.FreeKeyPresed(sender, e);
            }
        }

        internal void RaiseOnNewRFID(object sender, __USBLCDRFID_NewRFIDEvent e)
        {
            if (this.NewRFID != null)
            {
                this.NewRFID(sender, e);
            }
        }

        internal void RaiseOnGetNumResult(object sender, __USBLCDRFID_GetNumResultEvent e)
        {
            if (this.GetNumResult != null)
            {
                this.GetNumResult(sender, e);
            }
        }
    }

    /// <summary>
    /// These delegates type the four events whose argument objects carry a value back to the
    /// device.
    /// </summary>
    public delegate void __USBLCDRFID_KeyPresedEventHandler(object sender, __USBLCDRFID_KeyPresedEvent e);

    public delegate void __USBLCDRFID_FreeKeyPresedEventHandler(object sender, __USBLCDRFID_FreeKeyPresedEvent e);

    public delegate void __USBLCDRFID_NewRFIDEventHandler(object sender, __USBLCDRFID_NewRFIDEvent e);

    public delegate void __USBLCDRFID_GetNumResultEventHandler(object sender, __USBLCDRFID_GetNumResultEvent e);

    /// <summary>
    /// The multicaster copies each field back to the device once the handlers have run, so a
    /// handler may change it.
    /// </summary>
    public class __USBLCDRFID_KeyPresedEvent : EventArgs
    {
        public string keyCode;

        public __USBLCDRFID_KeyPresedEvent(string keyCode)
        {
            this.keyCode = keyCode;
        }
    }

    public class __USBLCDRFID_FreeKeyPresedEvent : EventArgs
    {
        public byte keyCode;

        public __USBLCDRFID_FreeKeyPresedEvent(byte keyCode)
        {
            this.keyCode = keyCode;
        }
    }

    public class __USBLCDRFID_NewRFIDEvent : EventArgs
    {
        public string rFIDCode;

        public __USBLCDRFID_NewRFIDEvent(string rFIDCode)
        {
            this.rFIDCode = rFIDCode;
        }
    }

    public class __USBLCDRFID_GetNumResultEvent : EventArgs
    {
        public string nm;

        public __USBLCDRFID_GetNumResultEvent(string nm)
        {
            this.nm = nm;
        }
    }

    [ClassInterface(ClassInterfaceType.None)]
    public class AxUSBLCDRFIDEventMulticaster : __USBLCDRFID
    {
        /// <summary>
        /// The control that receives every relayed event; the multicaster keeps no other state.
        /// </summary>
        private AxUSBLCDRFID parent;

        public AxUSBLCDRFIDEventMulticaster(AxUSBLCDRFID parent)
        {
            this.parent = parent;
        }

        /// <summary>
        /// A new EventArgs is built for each callback.
        /// </summary>
        public virtual void PollingError()
        {
            this.parent.RaiseOnPollingError(this.parent, new EventArgs());
        }

        public virtual void Reconnected()
        {
            this.parent.RaiseOnReconnected(this.parent, new EventArgs());
        }

        public virtual void KeyPresed(ref string keyCode)
        {
            // The event object starts with the value the device supplied.
            __USBLCDRFID_KeyPresedEvent e = new __USBLCDRFID_KeyPresedEvent(keyCode);
            this.parent.RaiseOnKeyPresed(this.parent, e);
            // Copying back after the handlers run means a handler that replaces e.keyCode, say
            // with another key string, changes what the device receives. With no subscribers, the
            // original value is returned unchanged.
            keyCode = e.keyCode;
        }

        public virtual void FreeKeyPresed(ref byte keyCode)
        {
            __USBLCDRFID_FreeKeyPresedEvent e = new __USBLCDRFID_FreeKeyPresedEvent(keyCode);
            this.parent.RaiseOnFreeKeyPresed(this.parent, e);
            // Same copy-back as KeyPresed but for a byte, so a handler may substitute any value
            // from 0 to 255.
            keyCode = e.keyCode;
        }

        public virtual void NewRFID(ref string rFIDCode)
        {
            __USBLCDRFID_NewRFIDEvent e = new __USBLCDRFID_NewRFIDEvent(rFIDCode);
            this.parent.RaiseOnNewRFID(this.parent, e);
            // A handler can rewrite e.rFIDCode before the device gets the value back.
            rFIDCode = e.rFIDCode;
        }

        public virtual void GetNumResult(ref string nm)
        {
            __USBLCDRFID_GetNumResultEvent e = new __USBLCDRFID_GetNumResultEvent(nm);
            this.parent.RaiseOnGetNumResult(this.parent, e);
            // The same copy-back applies to nm: whatever the last handler left in e.nm is returned
            // to the device.
            nm = e.nm;
        }
    }
}
