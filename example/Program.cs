/*
 * Runs one reader with one unit behind the hosted control as a console loop: each input line
 * becomes a call on the device, the device raises the matching event into every advised sink, and
 * the control's handlers print the event name with its value. Hosting must come first, then the
 * handlers, then OpenDevice; the loop ends at end of input and then closes the device.
 */
namespace Example
{
    using System;
    using AxUSBRFIDLCD;
    using Stubs;

    /// <summary>
    /// One reader with one unit, hosted by the Windows Forms control. Each line of standard input
    /// names an event and, where it has one, its value; the reader raises it and the control's
    /// handlers print it.
    /// </summary>
    public static class Program
    {
        public static void Main()
        {
            USBLCDRFIDDevice device = new USBLCDRFIDDevice("RFID0001");
            using (AxUSBLCDRFID control = new AxUSBLCDRFID())
            {
                // Without hosting, the control's methods throw
                // AxHost.InvalidActiveXStateException, as the tests show, and no sink would
                // receive the device's events.
                ComStandIn.Host(control, device);
                control.PollingError += (sender, e) => Console.WriteLine("PollingError");
                control.Reconnected += (sender, e) => Console.WriteLine("Reconnected");
                control.KeyPresed += (sender, e) => Console.WriteLine("KeyPresed " + e.keyCode);
                control.FreeKeyPresed += (sender, e) => Console.WriteLine("FreeKeyPresed " + e.keyCode);
                control.NewRFID += (sender, e) => Console.WriteLine("NewRFID " + e.rFIDCode);
                control.GetNumResult += (sender, e) => Console.WriteLine("GetNumResult " + e.nm);
                // With the single serial, index 0 returns "RFID0001"; any index out of range would
                // return an empty string.
                Console.WriteLine("OpenDevice(0) returned " + control.OpenDevice(0));
                string line;
                while ((line = Console.ReadLine()) != null)
                {
                    // Splitting at the first space only keeps the rest whole: "NewRFID 04A1 B2"
                    // gives the value "04A1 B2", and a line without a space gives an empty value.
                    string[] words = line.Split(new char[] { ' ' }, 2);
                    string value = words.Length > 1 ? words[1] : "";
                    switch (words[0])
                    {
                        case "NewRFID": device.ReadCard(value); break;
                        case "KeyPresed": device.PressKey(value); break;
                        case "FreeKeyPresed": device.PressFreeKey(byte.Parse(value)); break;
                        case "GetNumResult": device.EnterNumber(value); break;
                        case "PollingError": device.LosePolling(); break;
                        case "Reconnected": device.Reconnect(); break;
                        default: Console.WriteLine("Unknown event: " + words[0]); break;
                    }
                }
                control.CloseDevice();
            }
        }
    }
}
