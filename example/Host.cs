// Plays the part of the host wizard, which is not available here: a stand-in board of DIO_00 to
// DIO_63 and their _N twins (not a real board's pin list), the targets, the peripheral types it
// asks, and its pin reservation.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using NationalInstruments.GalriBex.ClipWizardApp.Models;
using NationalInstruments.GalriBex.ClipWizardApp.Models.TargetModels;
using NationalInstruments.GalriBex.PeripheralLib.ViewModels;

namespace NationalInstruments.GalriBex.PeripheralLib.Example
{
    public static class Host
    {
        public const double Version = 1.0;

        /// <summary>
        /// Fills the shared pin bag afresh; pins 32 to 63 sit in bank 2, the others in bank 1.
        /// </summary>
        public static void FillBoard()
        {
            PinBag.Instance.Pins.Clear();
            for (int number = 0; number < 64; number++)
            {
                foreach (string suffix in new[] { string.Empty, "_N" })
                {
                    var pin = new Pin
                    {
                        Name = string.Format(CultureInfo.InvariantCulture, "DIO_{0:D2}{1}", number, suffix),
                        Bank = number >= 32 ? 2 : 1
                    };
                    pin.IOStandard.Value = "LVCMOS33";
                    pin.Slew.Value = "SLOW";
                    pin.DriveStrength.Value = "8";
                    pin.Pull.Value = "NONE";
                    pin.Direction.Value = Direction.Bidirectional;
                    PinBag.Instance.Pins.Add(pin);
                }
            }
        }

        /// <summary>
        /// The named target with two serial ports, Serial2 (RS-232) and Serial3 (RS-485); null for
        /// an unknown name.
        /// </summary>
        public static ITarget CreateTarget(string name)
        {
            var ports = new[]
            {
                new SerialPortData { name = "Serial2", baseAddress = 0x1000, is485 = false },
                new SerialPortData { name = "Serial3", baseAddress = 0x1100, is485 = true }
            };
            switch (name)
            {
                case "Tecate":
                    return new TecateTargetModel(ports);
                case "Myvi":
                    return new MyviTargetModel(ports);
                case "Alza":
                    return new AlzaTargetModel(ports);
                default:
                    return null;
            }
        }

        /// <summary>
        /// Asks each peripheral type for the target's peripherals, and reserves pins anew whenever
        /// one of them reports that its constraints changed.
        /// </summary>
        public static List<IPeripheral> OfferPeripherals(ITarget target)
        {
            var types = new IPeripheral[] { new CanPort(), new EthernetPort(), new SDPeripheral(), new SerialPeripheral(), new TecateCustomSerial1Peripheral() };
            var peripherals = types.SelectMany(type => type.GetPeripheralsForTarget(target, Version)).ToList();
            foreach (var peripheral in peripherals)
            {
                peripheral.PinConstraintsUpdated += (sender, e) => ReservePins(peripherals);
            }

            return peripherals;
        }

        /// <summary>
        /// Each pin is owned by the enabled peripheral whose constraint names it with an owner.
        /// </summary>
        private static void ReservePins(IEnumerable<IPeripheral> peripherals)
        {
            foreach (var pin in PinBag.Instance.Pins)
            {
                pin.Owner.Value = null;
            }

            foreach (var constraint in peripherals.Where(peripheral => peripheral.Enabled).SelectMany(peripheral => peripheral.PinConstraints).Where(constraint => constraint.Owner.IsSet))
            {
                var pin = PinBag.Instance.GetPin(constraint.Name.Value);
                if (pin != null)
                {
                    pin.Owner.Value = constraint.Owner.Value;
                }
            }
        }
    }
}
