/*
 * Checks the Serial2 and Serial3 ports on Tecate: the VHDL and XDC they produce with every pin
 * chosen, which lines count as drivers in RS-232 and RS-485 mode, the idle values when disabled,
 * the missing-line warnings, the pin constraints they own, and the failure when handed another
 * target. Serial2 behaves as RS-232 and Serial3 as RS-485, in line with the RS-485 support set
 * when they are offered.
 */
using System;
using System.Linq;
using NationalInstruments.GalriBex.ClipWizardApp.Models;
using NationalInstruments.GalriBex.ClipWizardApp.Models.TargetModels;
using NationalInstruments.GalriBex.PeripheralLib.Localization;
using NationalInstruments.GalriBex.PeripheralLib.ViewModels;
using Xunit;
using static NationalInstruments.GalriBex.PeripheralLib.Tests.Offered;

namespace NationalInstruments.GalriBex.PeripheralLib.Tests
{
    public class SerialPeripheralTests
    {
        /// <summary>
        /// This is the separator line placed above and below each port's XDC header.
        /// </summary>
        private const string Rule = "#######################################################################";

        /// <summary>
        /// TX DIO_10, RX DIO_11, CTS DIO_12, RTS DIO_13, DTR DIO_14, DSR DIO_15, RI DIO_16,
        /// DCD DIO_17, TX enable DIO_18, RX enable DIO_19.
        /// </summary>
        private static SerialPeripheral PortWithAllPins(string name, out ITarget target)
        {
            var port = On("Tecate", out target).Named<SerialPeripheral>(name);
            SelectInOrder(
                "DIO_1",
                port.TXPinViewModel, port.RXPinViewModel, port.CTSPinViewModel, port.RTSPinViewModel, port.DTRPinViewModel,
                port.DSRPinViewModel, port.RingIndicatorPinViewModel, port.DCDPinViewModel, port.RS485TXEnablePinViewModel, port.RS485RXEnablePinViewModel);

            // The port is left enabled here, so a test that needs idle output must disable it
            // itself.
            port.Enabled = true;
            return port;
        }

        [Fact]
        public void Rs232PortRoutesItsModemLines()
        {
            ITarget target;
            var port = PortWithAllPins("Serial2", out target);

            // In RS-232 mode the five inputs come first, then each output with its enable forced
            // to '1'. The enable pins DIO_18 and DIO_19 are selected but not routed.
            Assert.Equal(
                Lines(
                    "aSerial2Rx <= DIO_11_in;",
                    "aSerial2Cts_n <= DIO_12_in;",
                    "aSerial2Dsr_n <= DIO_15_in;",
                    "aSerial2Ri_n <= DIO_16_in;",
                    "aSerial2Dcd_n <= DIO_17_in;",
                    "DIO_10_out <= aSerial2Tx;",
                    "DIO_10_enable <= '1';",
                    "DIO_13_out <= aSerial2Rts_n;",
                    "DIO_13_enable <= '1';",
                    "DIO_14_out <= aSerial2Dtr_n;",
                    "DIO_14_enable <= '1';"),
                port.GenerateVHDL(target, 1.0));
            // The output and input pin lists are matched as exact strings in the order shown, not
            // sorted. Outputs get a max delay of 20 and inputs a max delay of 10, all with IOB set
            // to TRUE.
            Assert.Equal(
                Lines(
                    string.Empty,
                    Rule,
                    "# Serial2",
                    Rule,
                    "set aSerial2OutDrivers  [get_ports \"DIO_14 DIO_13 DIO_10\"]",
                    "set_property IOB TRUE $aSerial2OutDrivers",
                    "set_max_delay -from [all_registers] -to $aSerial2OutDrivers 20",
                    "set aSerial2InReceivers [get_ports \"DIO_17 DIO_12 DIO_15 DIO_16 DIO_11\"]",
                    "set_property IOB TRUE $aSerial2InReceivers",
                    "set_max_delay -from $aSerial2InReceivers -to [all_registers] 10"),
                port.GenerateCustomConstraints(target, 1.0));
        }

        [Fact]
        public void Rs485PortRoutesItsEnables()
        {
            ITarget target;
            var port = PortWithAllPins("Serial3", out target);

            // In RS-485 mode only RX, TX and the two enable lines are routed; CTS, RTS, DTR, DSR,
            // RI and DCD are ignored although selected.
            Assert.Equal(
                Lines(
                    "aSerial3Rx <= DIO_11_in;",
                    "DIO_10_out <= aSerial3Tx;",
                    "DIO_10_enable <= '1';",
                    "DIO_18_out <= aSerial3TxEn;",
                    "DIO_18_enable <= '1';",
                    "DIO_19_out <= aSerial3RxEn;",
                    "DIO_19_enable <= '1';"),
                port.GenerateVHDL(target, 1.0));
            // TX enable joins TX among the output drivers, while RX enable gets a max delay of its
            // own.
            Assert.Equal(
                Lines(
                    string.Empty,
                    Rule,
                    "# Serial3",
                    Rule,
                    "set aSerial3OutDrivers  [get_ports \"DIO_10 DIO_18\"]",
                    "set_property IOB TRUE $aSerial3OutDrivers",
                    "set_max_delay -from [all_registers] -to $aSerial3OutDrivers 20",
                    "set aSerial3InReceivers [get_ports \"DIO_11\"]",
                    "set_property IOB TRUE $aSerial3InReceivers",
                    "set_max_delay -from $aSerial3InReceivers -to [all_registers] 10",
                    "set_max_delay -from [all_registers] -to [get_ports {DIO_19}] 20"),
                port.GenerateCustomConstraints(target, 1.0));
        }

        [Fact]
        public void DtrAndRtsAreDriversOnlyInRs232()
        {
            ITarget target;
            var peripherals = On("Tecate", out target);
            var rs232 = peripherals.Named<SerialPeripheral>("Serial2");
            var rs485 = peripherals.Named<SerialPeripheral>("Serial3");
            rs232.RTSPinViewModel.SelectedPin = "DIO_13";
            rs485.RTSPinViewModel.SelectedPin = "DIO_23";
            rs485.DTRPinViewModel.SelectedPin = "DIO_24";

            // On the RS-485 port, RTS and DTR produce no constraints, which leaves only the
            // header. Neither port is enabled here, so constraints follow the selections
            // regardless of Enabled.
            Assert.Equal(Lines(string.Empty, Rule, "# Serial3", Rule), rs485.GenerateCustomConstraints(target, 1.0));
            // With RTS the only selected pin, the driver list holds just that pin with a space on
            // each side, and with no inputs chosen the receiver block is left out.
            Assert.Equal(
                Lines(
                    string.Empty,
                    Rule,
                    "# Serial2",
                    Rule,
                    "set aSerial2OutDrivers  [get_ports \" DIO_13 \"]",
                    "set_property IOB TRUE $aSerial2OutDrivers",
                    "set_max_delay -from [all_registers] -to $aSerial2OutDrivers 20"),
                rs232.GenerateCustomConstraints(target, 1.0));
        }

        [Fact]
        public void DisabledPortIdlesItsInputs()
        {
            ITarget target;
            var rs232 = PortWithAllPins("Serial2", out target);
            rs232.Enabled = false;
            // PortWithAllPins calls On again, which refills the board and replaces target; the new
            // target is also Tecate, and rs232 generates against it.
            var rs485 = PortWithAllPins("Serial3", out target);
            rs485.Enabled = false;

            // In RS-232 idle, RX and RI are held at '1' and CTS, DSR and DCD at '0'; RS-485 idles
            // only RX.
            Assert.Equal(
                Lines("aSerial2Rx <= '1';", "aSerial2Cts_n <= '0';", "aSerial2Dsr_n <= '0';", "aSerial2Ri_n <= '1';", "aSerial2Dcd_n <= '0';"),
                rs232.GenerateVHDL(target, 1.0));
            Assert.Equal(Lines("aSerial3Rx <= '1';"), rs485.GenerateVHDL(target, 1.0));
        }

        [Fact]
        public void WarnsOfMissingTxAndRxWhileEnabled()
        {
            ITarget target;
            var port = On("Tecate", out target).Named<SerialPeripheral>("Serial2");
            // There are no warnings while the port is disabled.
            Assert.Equal(string.Empty, port.WarningText);

            port.Enabled = true;
            // Each missing line gives its own warning, TX before RX, each ending in a line end.
            Assert.Equal(DialogStrings.TxSingalNotConnectedText + Environment.NewLine + DialogStrings.RxSignalNotConnectedText + Environment.NewLine, port.WarningText);

            port.RXPinViewModel.SelectedPin = "DIO_11";
            Assert.Equal(DialogStrings.TxSingalNotConnectedText + Environment.NewLine, port.WarningText);
        }

        [Fact]
        public void EachSelectedPinIsConstrainedForThePort()
        {
            ITarget target;
            var port = PortWithAllPins("Serial2", out target);
            // Switching CTS to Not connected removes DIO_12 from the constraints, which leaves
            // nine.
            port.CTSPinViewModel.SelectedPin = DialogStrings.NotConnectedText;

            // The names are sorted ordinally because only the set of names is checked, not their
            // order. DIO_18 and DIO_19 are constrained on this RS-232 port even though its VHDL
            // does not route them.
            Assert.Equal(
                new[] { "DIO_10", "DIO_11", "DIO_13", "DIO_14", "DIO_15", "DIO_16", "DIO_17", "DIO_18", "DIO_19" },
                port.PinConstraints.Select(constraint => constraint.Name.Value).OrderBy(name => name, StringComparer.Ordinal));
            Assert.All(port.PinConstraints, constraint => Assert.Equal("Serial2", constraint.Owner.Value));
            // Ownership is also written back to the shared board pin.
            Assert.Equal("Serial2", PinBag.Instance.GetPin("DIO_19").Owner.Value);
        }

        [Fact]
        public void VhdlForAPortTheTargetLacksThrows()
        {
            ITarget target;
            var port = On("Tecate", out target).Named<SerialPeripheral>("Serial2");

            // A new MyviTargetModel, rather than the target this port was offered for, makes
            // GenerateVHDL throw InvalidOperationException.
            Assert.Throws<InvalidOperationException>(() => port.GenerateVHDL(new MyviTargetModel(), 1.0));
        }
    }
}
