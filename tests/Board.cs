using System.Linq;
using NationalInstruments.GalriBex.ClipWizardApp.Models;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace NationalInstruments.GalriBex.PeripheralLib.Tests
{
    /// <summary>
    /// Fills the shared pin bag afresh with a board of DIO_00 to DIO_63 and their _N twins.
    /// </summary>
    internal static class Board
    {
        public static void Fill()
        {
            PinBag.Instance.Pins.Clear();
            foreach (int number in Enumerable.Range(0, 64))
            {
                foreach (string suffix in new[] { string.Empty, "_N" })
                {
                    var pin = new Pin { Name = string.Format("DIO_{0:D2}{1}", number, suffix), Bank = number >= 32 ? 2 : 1 };
                    pin.IOStandard.Value = "LVCMOS33";
                    pin.Slew.Value = "SLOW";
                    pin.DriveStrength.Value = "8";
                    pin.Pull.Value = "NONE";
                    pin.Direction.Value = Direction.Bidirectional;
                    PinBag.Instance.Pins.Add(pin);
                }
            }
        }
    }
}
