// Stand-in for the parts of COM and of ActiveX hosting that Mono lacks on Linux: CoCreateInstance,
// the runtime's handling of += on a COM object's events, and Windows Forms hosting the control.
namespace Stubs
{
    using System;
    using System.Reflection;
    using System.Runtime.InteropServices;
    using System.Runtime.InteropServices.ComTypes;
    using System.Windows.Forms;
    using AxUSBRFIDLCD;
    using USBRFIDLCD;

    public static class ComStandIn
    {
        /// <summary>
        /// What CoCreateInstance does: the project's class as an RCW over the device.
        /// </summary>
        public static USBLCDRFIDClass CreateObject(USBLCDRFIDDevice device)
        {
            return (USBLCDRFIDClass) ComStandIn.Wrap(device, typeof(USBLCDRFIDClass));
        }

        /// <summary>
        /// What the runtime does on += to a COM object's event: the provider that the event
        /// interface names, over the object as its connection point container.
        /// </summary>
        public static __USBLCDRFID_Event Events(USBLCDRFIDDevice device)
        {
            ComEventInterfaceAttribute attribute = (ComEventInterfaceAttribute) Attribute.GetCustomAttribute(typeof(__USBLCDRFID_Event), typeof(ComEventInterfaceAttribute));
            return (__USBLCDRFID_Event) Activator.CreateInstance(attribute.EventProvider, BindingFlags.Instance | BindingFlags.NonPublic | BindingFlags.Public, null, new object[] { device }, null);
        }

        /// <summary>
        /// What Windows Forms does when it hosts the control: AxHost's instance made, the
        /// interfaces attached, and a multicaster advised on the device's connection point, as
        /// CreateSink does with a ConnectionPointCookie that Mono cannot make.
        /// </summary>
        public static void Host(AxUSBLCDRFID control, USBLCDRFIDDevice device)
        {
            BindingFlags flags = BindingFlags.Instance | BindingFlags.NonPublic;
            typeof(AxHost).GetField("instance", flags).SetValue(control, ComStandIn.CreateObject(device));
            typeof(AxHost).GetMethod("AttachInterfaces", flags).Invoke(control, null);
            Guid iid = typeof(__USBLCDRFID).GUID;
            IConnectionPoint point;
            device.FindConnectionPoint(ref iid, out point);
            int cookie;
            point.Advise(new AxUSBLCDRFIDEventMulticaster(control), out cookie);
        }

        internal static object Wrap(object server, Type type)
        {
            IntPtr unknown = Marshal.GetIUnknownForObject(server);
            try
            {
                return Marshal.GetTypedObjectForIUnknown(unknown, type);
            }
            finally
            {
                Marshal.Release(unknown);
            }
        }
    }
}
