/*
 * Checks the AxUSBLCDRFID wrapper in both states: before hosting, each of its six methods throws;
 * after ComStandIn.Host attaches the device, method calls land on the device and device inputs
 * come back as control events. The event test also proves that a handler's change to its event
 * argument is handed back to the device as the raised ref value, and that the sender is the
 * control itself.
 */
namespace Tests
{
    using System;
    using System.Collections.Generic;
    using System.Windows.Forms;
    using AxUSBRFIDLCD;
    using Stubs;
    using Xunit;

    public class AxUSBLCDRFIDTests
    {
        [Fact]
        public void EachMethodThrowsBeforeAControlIsHosted()
        {
            using (AxUSBLCDRFID control = new AxUSBLCDRFID())
            {
                // These values never reach a reader; they exist only because the packet methods
                // take their arguments by ref.
                byte fN = 1;
                int dat = 2;
                int datLen = 1;
                Array data = new byte[] { 2 };
                Assert.Throws<AxHost.InvalidActiveXStateException>(() => control.CloseDevice());
                Assert.Throws<AxHost.InvalidActiveXStateException>(() => control.ResetDevice());
                Assert.Throws<AxHost.InvalidActiveXStateException>(() => control.OpenDevice(0));
                Assert.Throws<AxHost.InvalidActiveXStateException>(() => control.Show_About());
                Assert.Throws<AxHost.InvalidActiveXStateException>(() => control.SendPacket(ref fN, ref dat, ref datLen));
                Assert.Throws<AxHost.InvalidActiveXStateException>(() => control.SendPacket2(ref fN, ref data, ref datLen));
            }
        }

        [Fact]
        public void MethodsOfTheHostedControlReachTheReader()
        {
            USBLCDRFIDDevice device = new USBLCDRFIDDevice("RFID0001");
            using (AxUSBLCDRFID control = new AxUSBLCDRFID())
            {
                // Host sets AxHost's instance, attaches the interfaces and advises a multicaster
                // on the device's connection point, so calls and events have somewhere to go.
                ComStandIn.Host(control, device);
                Assert.Equal("RFID0001", control.OpenDevice(0));
                byte fN = 3;
                int dat = 0x41;
                int datLen = 1;
                control.SendPacket(ref fN, ref dat, ref datLen);
                // Single also proves SendPacket recorded exactly one packet; Dat holds the int
                // boxed, which still equals 0x41.
                USBLCDRFIDDevice.Packet packet = Assert.Single(device.Packets);
                Assert.Equal(3, packet.FN);
                Assert.Equal(0x41, packet.Dat);
                Assert.Equal(1, packet.DatLen);
            }
        }

        [Fact]
        public void EventsAreRaisedWithTheControlAsSenderAndHandBackTheValue()
        {
            USBLCDRFIDDevice device = new USBLCDRFIDDevice("RFID0001");
            using (AxUSBLCDRFID control = new AxUSBLCDRFID())
            {
                ComStandIn.Host(control, device);
                List<string> log = new List<string>();
                List<object> senders = new List<object>();
                control.PollingError += (sender, e) => { senders.Add(sender); log.Add("PollingError"); };
                control.Reconnected += (sender, e) => { senders.Add(sender); log.Add("Reconnected"); };
                // Each handler changes the value in its argument; the device returns what the last
                // sink hands back, so "5" comes back as "5!" and 13 comes back as 14.
                control.KeyPresed += (sender, e) => { senders.Add(sender); log.Add("KeyPresed " + e.keyCode); e.keyCode += "!"; };
                control.FreeKeyPresed += (sender, e) => { senders.Add(sender); log.Add("FreeKeyPresed " + e.keyCode); e.keyCode++; };
                control.NewRFID += (sender, e) => { senders.Add(sender); log.Add("NewRFID " + e.rFIDCode); e.rFIDCode += "!"; };
                control.GetNumResult += (sender, e) => { senders.Add(sender); log.Add("GetNumResult " + e.nm); e.nm += "!"; };
                device.LosePolling();
                device.Reconnect();
                Assert.Equal("5!", device.PressKey("5"));
                Assert.Equal(14, device.PressFreeKey(13));
                Assert.Equal("04A1B2C3!", device.ReadCard("04A1B2C3"));
                Assert.Equal("1234!", device.EnterNumber("1234"));
                // The log follows the order of the device calls, not of the += lines, and each
                // event reached only its own handler.
                Assert.Equal(new[] { "PollingError", "Reconnected", "KeyPresed 5", "FreeKeyPresed 13", "NewRFID 04A1B2C3", "GetNumResult 1234" }, log);
                Assert.All(senders, sender => Assert.Same(control, sender));
            }
        }
    }
}
