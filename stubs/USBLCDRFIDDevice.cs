// Stand-in for the USB reader (RFID antenna, LCD, keypad) and its ActiveX control, which do not
// exist here. It keeps what the project's code sends it, and its inputs fire the control's
// __USBLCDRFID events into every advised sink.
namespace Stubs
{
    using System;
    using System.Collections.Generic;
    using System.Linq;
    using System.Runtime.InteropServices;
    using System.Runtime.InteropServices.ComTypes;
    using USBRFIDLCD;

    [ComVisible(true), ClassInterface(ClassInterfaceType.None)]
    public class USBLCDRFIDDevice : _USBLCDRFID, USBLCDRFID___v0, IConnectionPointContainer
    {
        /// <summary>
        /// COM's CONNECT_E_NOCONNECTION: no such connection point, or no such cookie.
        /// </summary>
        internal const int CONNECT_E_NOCONNECTION = unchecked((int) 0x80040200);

        private readonly string[] serials;
        private readonly List<Packet> packets = new List<Packet>();
        private readonly ConnectionPoint connectionPoint = new ConnectionPoint();

        public USBLCDRFIDDevice(params string[] serials)
        {
            this.serials = serials;
        }

        /// <summary>
        /// The serial of the open unit, null while none is open.
        /// </summary>
        public string OpenUnit { get; private set; }
        public int ResetCount { get; private set; }
        public int AboutCount { get; private set; }
        public IList<Packet> Packets { get { return this.packets.AsReadOnly(); } }
        public int SinkCount { get { return this.connectionPoint.Sinks.Count; } }
        public int AutoReconnect { get; set; }
        public int PollingPeriod { get; set; }

        public void CloseDevice()
        {
            this.OpenUnit = null;
        }

        public void ResetDevice()
        {
            this.ResetCount++;
        }

        public string OpenDevice(int DeviceIndex)
        {
            if (DeviceIndex < 0 || DeviceIndex >= this.serials.Length)
            {
                return "";
            }
            this.OpenUnit = this.serials[DeviceIndex];
            return this.OpenUnit;
        }

        public void Show_About()
        {
            this.AboutCount++;
        }

        public void SendPacket(ref byte FN, ref int Dat, ref int DatLen)
        {
            this.packets.Add(new Packet(FN, Dat, DatLen));
        }

        public void SendPacket2(ref byte FN, ref Array Dat, ref int DatLen)
        {
            byte[] bytes = new byte[Dat.Length];
            Array.Copy(Dat, bytes, bytes.Length);
            this.packets.Add(new Packet(FN, bytes, DatLen));
        }

        public string ReadCard(string rFIDCode)
        {
            this.Raise(sink => sink.NewRFID(ref rFIDCode));
            return rFIDCode;
        }

        public string PressKey(string keyCode)
        {
            this.Raise(sink => sink.KeyPresed(ref keyCode));
            return keyCode;
        }

        public byte PressFreeKey(byte keyCode)
        {
            this.Raise(sink => sink.FreeKeyPresed(ref keyCode));
            return keyCode;
        }

        public string EnterNumber(string nm)
        {
            this.Raise(sink => sink.GetNumResult(ref nm));
            return nm;
        }

        public void LosePolling()
        {
            this.Raise(sink => sink.PollingError());
        }

        public void Reconnect()
        {
            this.Raise(sink => sink.Reconnected());
        }

        public void FindConnectionPoint(ref Guid riid, out IConnectionPoint ppCP)
        {
            if (riid != typeof(__USBLCDRFID).GUID)
            {
                throw new COMException("No connection point for this interface.", CONNECT_E_NOCONNECTION);
            }
            ppCP = (IConnectionPoint) ComStandIn.Wrap(this.connectionPoint, typeof(ConnectionPointObject));
        }

        public void EnumConnectionPoints(out IEnumConnectionPoints ppEnum)
        {
            throw new NotImplementedException();
        }

        /// <summary>
        /// Calls every advised sink in cookie order; each sees what the one before handed back.
        /// </summary>
        private void Raise(Action<__USBLCDRFID> call)
        {
            foreach (object sink in this.connectionPoint.Sinks.Values.ToArray())
            {
                call((__USBLCDRFID) sink);
            }
        }

        public class Packet
        {
            public readonly byte FN;
            /// <summary>
            /// An int from SendPacket, the array's bytes from SendPacket2.
            /// </summary>
            public readonly object Dat;
            public readonly int DatLen;

            internal Packet(byte fN, object dat, int datLen)
            {
                this.FN = fN;
                this.Dat = dat;
                this.DatLen = datLen;
            }
        }
    }

    /// <summary>
    /// The device's one connection point, for __USBLCDRFID.
    /// </summary>
    [ComVisible(true), ClassInterface(ClassInterfaceType.None)]
    internal class ConnectionPoint : IConnectionPoint
    {
        internal readonly SortedDictionary<int, object> Sinks = new SortedDictionary<int, object>();
        private int lastCookie;

        public void Advise(object pUnkSink, out int pdwCookie)
        {
            pdwCookie = ++this.lastCookie;
            this.Sinks.Add(pdwCookie, pUnkSink);
        }

        public void Unadvise(int dwCookie)
        {
            if (!this.Sinks.Remove(dwCookie))
            {
                throw new COMException("No connection for this cookie.", USBLCDRFIDDevice.CONNECT_E_NOCONNECTION);
            }
        }

        public void GetConnectionInterface(out Guid pIID)
        {
            throw new NotImplementedException();
        }

        public void GetConnectionPointContainer(out IConnectionPointContainer ppCPC)
        {
            throw new NotImplementedException();
        }

        public void EnumConnections(out IEnumConnections ppEnum)
        {
            throw new NotImplementedException();
        }
    }

    /// <summary>
    /// The type of the connection point's RCW, as a COM client would hold it.
    /// </summary>
    [ComImport, Guid("d8957982-2cf5-438d-abf5-f714d60ba36b")]
    internal class ConnectionPointObject
    {
    }
}
