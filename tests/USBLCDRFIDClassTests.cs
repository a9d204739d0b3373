/*
 * Calls the reader through USBLCDRFIDClass, the RCW that ComStandIn.CreateObject wraps around the
 * device, and checks each call and setting on the device's side.
 */
namespace Tests
{
    using Stubs;
    using USBRFIDLCD;
    using Xunit;

    public class USBLCDRFIDClassTests
    {
        [Fact]
        public void MethodsThroughTheComObjectReachTheReader()
        {
            USBLCDRFIDDevice device = new USBLCDRFIDDevice("RFID0001", "RFID0002");
            USBLCDRFIDClass reader = ComStandIn.CreateObject(device);
            // Index 1 picks the second of the two serials, which also becomes the open unit.
            Assert.Equal("RFID0002", reader.OpenDevice(1));
            Assert.Equal("RFID0002", device.OpenUnit);
            reader.ResetDevice();
            reader.Show_About();
            Assert.Equal(1, device.ResetCount);
            Assert.Equal(1, device.AboutCount);
            byte fN = 3;
            int dat = 0x41;
            int datLen = 1;
            reader.SendPacket(ref fN, ref dat, ref datLen);
            USBLCDRFIDDevice.Packet packet = Assert.Single(device.Packets);
            Assert.Equal(3, packet.FN);
            Assert.Equal(0x41, packet.Dat);
            Assert.Equal(1, packet.DatLen);
            reader.CloseDevice();
            Assert.Null(device.OpenUnit);
        }

        [Fact]
        public void SettingsReachTheReaderAndReadBack()
        {
            USBLCDRFIDDevice device = new USBLCDRFIDDevice("RFID0001");
            // The same COM object also answers for USBLCDRFID___v0, since the device implements
            // it; writes set the device's properties and reads come back from them.
            USBLCDRFID___v0 settings = (USBLCDRFID___v0) ComStandIn.CreateObject(device);
            settings.AutoReconnect = 1;
            settings.PollingPeriod = 250;
            Assert.Equal(1, device.AutoReconnect);
            Assert.Equal(250, device.PollingPeriod);
            Assert.Equal(1, settings.AutoReconnect);
            Assert.Equal(250, settings.PollingPeriod);
        }
    }
}
