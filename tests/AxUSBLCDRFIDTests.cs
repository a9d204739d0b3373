namespace Tests
{
    using System;
    using System.Windows.Forms;
    using AxUSBRFIDLCD;
    using Xunit;

    public class AxUSBLCDRFIDTests
    {
        [Fact]
        public void EachMethodThrowsBeforeAControlIsHosted()
        {
            using (AxUSBLCDRFID control = new AxUSBLCDRFID())
            {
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
    }
}
