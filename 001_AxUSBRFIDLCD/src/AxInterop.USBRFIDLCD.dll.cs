namespace AxUSBRFIDLCD
{
    using System;
    using System.Runtime.InteropServices;
    using System.Security;
    using System.Windows.Forms;
    using USBRFIDLCD;

    /// <summary>
    /// Receives the device's events through __USBLCDRFID and re-raises each on the parent control;
    /// ClassInterfaceType.None exposes only that interface.
    /// </summary>
    [ClassInterface(ClassInterfaceType.None)]
    public class AxUSBLCDRFIDEventMulticaster : __USBLCDRFID
    {
        private AxUSBLCDRFID parent;

        public AxUSBLCDRFIDEventMulticaster(AxUSBLCDRFID parent)
        {
            this.parent = parent;
        }

        public virtual void PollingError()
        {
            EventArgs e = new EventArgs();
            // Handlers see the parent control as sender, not this multicaster.
            this.parent.RaiseOnPollingError(this.parent, e);
        }

        public virtual void Reconnected()
        {
            EventArgs e = new EventArgs();
            this.parent.RaiseOnReconnected(this.parent, e);
        }

        public virtual void KeyPresed(ref string keyCode)
        {
            __USBLCDRFID_KeyPresedEvent e = new __USBLCDRFID_KeyPresedEvent(keyCode);
            this.parent.RaiseOnKeyPresed(this.parent, e);
            // Copied back after every handler has run, so a value a handler changed reaches the
            // device through the ref parameter.
            keyCode = e.keyCode;
        }

        public virtual void FreeKeyPresed(ref byte keyCode)
        {
            __USBLCDRFID_FreeKeyPresedEvent e = new __USBLCDRFID_FreeKeyPresedEvent(keyCode);
            this.parent.RaiseOnFreeKeyPresed(this.parent, e);
            keyCode = e.keyCode;
        }

        public virtual void NewRFID(ref string rFIDCode)
        {
            __USBLCDRFID_NewRFIDEvent e = new __USBLCDRFID_NewRFIDEvent(rFIDCode);
            this.parent.RaiseOnNewRFID(this.parent, e);
            rFIDCode = e.rFIDCode;
        }

        public virtual void GetNumResult(ref string nm)
        {
            __USBLCDRFID_GetNumResultEvent e = new __USBLCDRFID_GetNumResultEvent(nm);
            this.parent.RaiseOnGetNumResult(this.parent, e);
            nm = e.nm;
        }
    }
}
