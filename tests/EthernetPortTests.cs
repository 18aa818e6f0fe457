/*
 * Checks the Ethernet peripheral offered on the Tecate target: the fixed pins it reserves and the
 * constraints it builds for them and for the rest of bank two, its sorted pin list, the VHDL that
 * drives its two LED pins once enabled, and its XDC header and false paths. Every test starts from
 * On, which refills the shared board, so pin settings and owners changed in one test do not carry
 * into the next.
 */
using System;
using System.Linq;
using NationalInstruments.GalriBex.ClipWizardApp.Models;
using NationalInstruments.GalriBex.PeripheralLib.ViewModels;
using Xunit;
using static NationalInstruments.GalriBex.PeripheralLib.Tests.Offered;

namespace NationalInstruments.GalriBex.PeripheralLib.Tests
{
    public class EthernetPortTests
    {
        /// <summary>
        /// Fourteen pin numbers, each followed by its _N twin, give 28 names in the order DIO_40,
        /// DIO_40_N, DIO_41 and so on; the owned constraints must match this exact order.
        /// </summary>
        private static readonly string[] Reserved = new[] { 40, 41, 42, 43, 44, 45, 46, 47, 48, 49, 59, 60, 61, 62 }
            .SelectMany(number => new[] { "DIO_" + number, "DIO_" + number + "_N" }).ToArray();

        [Fact]
        public void ReservesItsPinsCopyingTheirSettingsAndSetsBankTwoToLvcmos33()
        {
            ITarget target;
            var peripherals = On("Tecate", out target);
            // This is changed after the port is offered, yet the FAST checked below shows that a
            // constraint reflects the pin's setting as it stands when the constraints are listed.
            PinBag.Instance.GetPin("DIO_59_N").Slew.Value = "FAST";
            var port = peripherals.Named<EthernetPort>("Eth2");

            var constraints = port.PinConstraints.ToList();
            var owned = constraints.Where(constraint => constraint.Owner.IsSet).ToList();
            Assert.Equal(Reserved, owned.Select(constraint => constraint.Name.Value));
            Assert.All(owned, constraint =>
            {
                var pin = PinBag.Instance.GetPin(constraint.Name.Value);
                Assert.Equal("Eth2", constraint.Owner.Value);
                Assert.Equal(VoltageLevel.Vcco_lvcmos33, constraint.VoltageLevel.Value);
                Assert.False(constraint.VoltageLevel.IsCustom);
                Assert.Equal(new object[] { pin.IOStandard.Value, pin.Slew.Value, pin.DriveStrength.Value, pin.Pull.Value, pin.Direction.Value },
                    new object[] { constraint.IOStandard.Value, constraint.Slew.Value, constraint.DriveStrength.Value, constraint.Pull.Value, constraint.Direction.Value });
                Assert.True(constraint.IOStandard.IsCustom && constraint.Slew.IsCustom && constraint.DriveStrength.IsCustom && constraint.Pull.IsCustom && constraint.Direction.IsCustom);
            });
            Assert.Equal("FAST", owned.Single(constraint => constraint.Name.Value == "DIO_59_N").Slew.Value);

            // The remaining bank-two pins follow the 28 reserved ones in PinBag order, unowned but
            // still at the Vcco_lvcmos33 level; there are 36 of them, so 64 constraints in all.
            var others = constraints.Skip(Reserved.Length).ToList();
            Assert.Equal(PinBag.Instance.Pins.Where(pin => pin.Bank == 2 && !Reserved.Contains(pin.Name)).Select(pin => pin.Name), others.Select(constraint => constraint.Name.Value));
            Assert.All(others, constraint => Assert.Equal(VoltageLevel.Vcco_lvcmos33, constraint.VoltageLevel.Value));
            Assert.Equal(Reserved.Length + 36, constraints.Count);
        }

        [Fact]
        public void PinListNamesTheReservedPinsSorted()
        {
            ITarget target;
            var port = On("Tecate", out target).Named<EthernetPort>("Eth2");

            Assert.Equal(string.Join(Environment.NewLine, Reserved.OrderBy(name => name, StringComparer.Ordinal)), port.PinList);
        }

        [Fact]
        public void VhdlDrivesTheChosenLedPinsWhileEnabled()
        {
            ITarget target;
            var port = On("Tecate", out target).Named<EthernetPort>("Eth2");
            port.GreenLedPinViewModel.SelectedPin = "DIO_33";
            port.YellowLedPinViewModel.SelectedPin = "DIO_34";
            // With the port still disabled, no VHDL is produced even though both LED pins are
            // chosen.
            Assert.Equal(string.Empty, port.GenerateVHDL(target, 1.0));

            port.Enabled = true;
            Assert.Equal(
                Lines("DIO_33_out <= aEth2LedGreen;", "DIO_33_enable <= '1';", "DIO_34_out <= aEth2LedYellow;", "DIO_34_enable <= '1';"),
                port.GenerateVHDL(target, 1.0));
            // The LED pins are appended after the 64 reserved and bank-two constraints, green then
            // yellow.
            Assert.Equal(new[] { "DIO_33", "DIO_34" }, port.PinConstraints.Skip(Reserved.Length + 36).Select(constraint => constraint.Name.Value));
            Assert.Equal("Eth2", PinBag.Instance.GetPin("DIO_34").Owner.Value);

            port.Name = "EthA";
            // Renaming carries through to every owned constraint: the 28 reserved pins plus the
            // two LED pins.
            Assert.Equal(Enumerable.Repeat("EthA", Reserved.Length + 2), port.PinConstraints.Where(constraint => constraint.Owner.IsSet).Select(constraint => constraint.Owner.Value));
        }

        [Fact]
        public void XdcNamesTheVersion()
        {
            ITarget target;
            var port = On("Tecate", out target).Named<EthernetPort>("Eth2");

            // The header starts with an empty line and prints the version argument as given, 2.5
            // here, followed by one false path through each LED net.
            Assert.Equal(
                Lines(
                    string.Empty,
                    "#######################################################################",
                    "# Eth2 (version 2.5)",
                    "#######################################################################",
                    "set_false_path -through [get_nets aEth2LedGreen]",
                    "set_false_path -through [get_nets aEth2LedYellow]"),
                port.GenerateCustomConstraints(target, 2.5));
        }
    }
}
