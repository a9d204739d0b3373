/*
 * Drives the event provider directly, as the runtime would on += to a COM object, with the device
 * as its connection point container. Each += advises its own sink and each -= unadvises one, so
 * SinkCount tracks the net adds; handlers' changes to ref values reach the device, and disposing
 * the provider unadvises whatever is left.
 */
namespace Tests
{
    using System;
    using System.Collections.Generic;
    using Stubs;
    using USBRFIDLCD;
    using Xunit;

    public class EventProviderTests
    {
        [Fact]
        public void EachEventReachesOnlyItsHandlerAndHandsBackTheValue()
        {
            USBLCDRFIDDevice device = new USBLCDRFIDDevice("RFID0001");
            __USBLCDRFID_Event events = ComStandIn.Events(device);
            // Disposing at the end unadvises the sinks still added, so the device holds none after
            // the block.
            using ((IDisposable) events)
            {
                List<string> log = new List<string>();
                events.PollingError += () => log.Add("PollingError");
                events.Reconnected += () => log.Add("Reconnected");
                events.KeyPresed += (ref string keyCode) => { log.Add("KeyPresed " + keyCode); keyCode += "!"; };
                events.FreeKeyPresed += (ref byte keyCode) => { log.Add("FreeKeyPresed " + keyCode); keyCode++; };
                events.NewRFID += (ref string rFIDCode) => { log.Add("NewRFID " + rFIDCode); rFIDCode += "!"; };
                events.GetNumResult += (ref string nm) => { log.Add("GetNumResult " + nm); nm += "!"; };
                device.LosePolling();
                device.Reconnect();
                Assert.Equal("5!", device.PressKey("5"));
                Assert.Equal(14, device.PressFreeKey(13));
                Assert.Equal("04A1B2C3!", device.ReadCard("04A1B2C3"));
                Assert.Equal("1234!", device.EnterNumber("1234"));
                Assert.Equal(new[] { "PollingError", "Reconnected", "KeyPresed 5", "FreeKeyPresed 13", "NewRFID 04A1B2C3", "GetNumResult 1234" }, log);
            }
        }

        [Fact]
        public void EachRemoveUnadvisesOneSinkAndAddConnectsAgainAfterTheLast()
        {
            USBLCDRFIDDevice device = new USBLCDRFIDDevice("RFID0001");
            __USBLCDRFID_Event events = ComStandIn.Events(device);
            using ((IDisposable) events)
            {
                __USBLCDRFID_KeyPresedEventHandler handler = (ref string keyCode) => keyCode += "!";
                // Removing before any add, or removing a delegate never added, changes nothing:
                // the count after the two adds is still 2.
                events.KeyPresed -= handler;
                events.KeyPresed += handler;
                events.KeyPresed += handler;
                events.KeyPresed -= (ref string keyCode) => keyCode += "?";
                Assert.Equal(2, device.SinkCount);
                // One remove unadvises one of the two sinks for the same handler; with one left,
                // "5" gains a single "!", not two.
                events.KeyPresed -= handler;
                Assert.Equal(1, device.SinkCount);
                Assert.Equal("5!", device.PressKey("5"));
                events.KeyPresed -= handler;
                Assert.Equal(0, device.SinkCount);
                // After the last remove dropped the count to 0, a new add connects again and the
                // event works as before.
                events.KeyPresed += handler;
                Assert.Equal("5!", device.PressKey("5"));
            }
        }

        [Fact]
        public void DisposeUnadvisesEverySink()
        {
            USBLCDRFIDDevice device = new USBLCDRFIDDevice("RFID0001");
            __USBLCDRFID_Event events = ComStandIn.Events(device);
            events.PollingError += () => { };
            events.NewRFID += (ref string rFIDCode) => rFIDCode += "!";
            ((IDisposable) events).Dispose();
            Assert.Equal(0, device.SinkCount);
            // With no sink left, the value comes back unchanged instead of "04A1B2C3!".
            Assert.Equal("04A1B2C3", device.ReadCard("04A1B2C3"));
        }
    }
}
