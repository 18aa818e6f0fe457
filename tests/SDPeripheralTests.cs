/*
 * Checks the SD slot offered as SDIO1 on Myvi and Alza. The tests cover the VHDL it generates with
 * all ten pins chosen, both enabled and disabled, its XDC pin variables and clock and delay
 * constraints, its warnings about missing lines, and the direction each pin constraint gets.
 * SlotWithAllPins does the shared setup and leaves the slot disabled, so each test decides whether
 * to enable it.
 */
using System;
using System.Linq;
using NationalInstruments.GalriBex.ClipWizardApp.Models;
using NationalInstruments.GalriBex.PeripheralLib.Localization;
using NationalInstruments.GalriBex.PeripheralLib.ViewModels;
using Xunit;
using static NationalInstruments.GalriBex.PeripheralLib.Tests.Offered;

namespace NationalInstruments.GalriBex.PeripheralLib.Tests
{
    public class SDPeripheralTests
    {
        private static SDPeripheral SlotWithAllPins(out ITarget target)
        {
            var slot = On("Myvi", out target).Named<SDPeripheral>("SDIO1");
            // Appending 0 to 9 to the DIO_0 prefix assigns BP to DIO_00, CD to DIO_01, clock to
            // DIO_02, WP to DIO_03, LED to DIO_04, command to DIO_05, and data 0 to 3 to DIO_06
            // through DIO_09.
            SelectInOrder(
                "DIO_0",
                slot.BPPinSelectorViewModel, slot.CDPinSelectorViewModel, slot.ClockPinSelectorViewModel, slot.WPPinSelectorViewModel, slot.LedPinSelectorViewModel,
                slot.CmdPinSelectorViewModel, slot.Data0PinSelectorViewModel, slot.Data1PinSelectorViewModel, slot.Data2PinSelectorViewModel, slot.Data3PinSelectorViewModel);

            return slot;
        }

        [Fact]
        public void EnabledSlotRoutesEveryPin()
        {
            ITarget target;
            var slot = SlotWithAllPins(out target);
            slot.Enabled = true;

            // Blocks appear in the order bus power, clock, write protect, card detect, LED,
            // command, data. The clock pin also feeds sdio_1_clk_fb, and card detect is read
            // inverted.
            Assert.Equal(
                Lines(
                    string.Empty,
                    string.Empty,
                    "DIO_00_enable <= '1';",
                    "DIO_00_out <= sdio_1_buspow;",
                    string.Empty,
                    "sdio_1_clk_fb <= DIO_02_in;",
                    "DIO_02_enable <= '1';",
                    "DIO_02_out <= sdio_1_clk;",
                    string.Empty,
                    "sdio_1_wp <= DIO_03_in;",
                    string.Empty,
                    "-- upstream logic will invert it back. Vivado drives unassigned signals to '0'.",
                    "sdio_1_cd <= not DIO_01_in;",
                    string.Empty,
                    "DIO_04_enable <= '1';",
                    "DIO_04_out <= sdio_1_led;",
                    string.Empty,
                    "sdio_1_cmd_i <= DIO_05_in;",
                    "DIO_05_out <= sdio_1_cmd_o;",
                    "DIO_05_enable  <= not sdio_1_cmd_t;",
                    string.Empty,
                    "sdio_1_data_i(0) <= DIO_06_in;",
                    "DIO_06_out <= sdio_1_data_o(0);",
                    "DIO_06_enable  <= not sdio_1_data_t(0);",
                    string.Empty,
                    "sdio_1_data_i(1) <= DIO_07_in;",
                    "DIO_07_out <= sdio_1_data_o(1);",
                    "DIO_07_enable  <= not sdio_1_data_t(1);",
                    string.Empty,
                    "sdio_1_data_i(2) <= DIO_08_in;",
                    "DIO_08_out <= sdio_1_data_o(2);",
                    "DIO_08_enable  <= not sdio_1_data_t(2);",
                    string.Empty,
                    "sdio_1_data_i(3) <= DIO_09_in;",
                    "DIO_09_out <= sdio_1_data_o(3);",
                    "DIO_09_enable  <= not sdio_1_data_t(3);"),
                slot.GenerateVHDL(target, 1.0));

            // The text is split on CRLF so single lines can be matched; each line is compared
            // whole, trailing spaces included.
            var xdc = slot.GenerateCustomConstraints(target, 1.0).Split(new[] { "\r\n" }, StringSplitOptions.None);
            // Only the clock, command and data pins get a pin variable, each named after the
            // peripheral.
            Assert.Equal(
                new[] { "set SDIO1_ClkPin { DIO_02 }", "set SDIO1_CmdPin { DIO_05 }", "set SDIO1_Data0Pin { DIO_06 }", "set SDIO1_Data1Pin { DIO_07 }", "set SDIO1_Data2Pin { DIO_08 }", "set SDIO1_Data3Pin { DIO_09 }" },
                xdc.Where(line => line.StartsWith("set SDIO1_")));
            Assert.Contains("create_generated_clock -name SDIO1Clk -multiply_by 1 -source [get_pins galribexSystemTop_i/sdio_1_clk] [get_ports $SDIO1_ClkPin]", xdc);
            // The trailing spaces are part of the expected line, so the exact spacing of the
            // generated text is checked.
            Assert.Contains("set_output_delay -clock SDIO1Clk -max 8.236 [get_ports $SDIO1_Data3Pin]     ", xdc);
        }

        [Fact]
        public void DisabledSlotIdlesItsInputsAndHasNoTiming()
        {
            ITarget target;
            var slot = SlotWithAllPins(out target);

            // When disabled, the slot drives its input signals to fixed idle values, card detect
            // to '0' and the rest to '1', and routes no outputs.
            Assert.Equal(
                Lines(
                    string.Empty,
                    string.Empty,
                    "sdio_1_cd <= '0';",
                    "sdio_1_wp <= '1';",
                    "sdio_1_cmd_i <= '1';",
                    "sdio_1_data_i(0) <= '1';",
                    "sdio_1_data_i(1) <= '1';",
                    "sdio_1_data_i(2) <= '1';",
                    "sdio_1_data_i(3) <= '1';",
                    string.Empty),
                slot.GenerateVHDL(target, 1.0));
            // A disabled slot gets no timing constraints; only a single line end remains.
            Assert.Equal("\r\n", slot.GenerateCustomConstraints(target, 1.0));
        }

        [Fact]
        public void WarnsOnlyOfTheMissingClockCommandAndDataLines()
        {
            ITarget target;
            var slot = On("Alza", out target).Named<SDPeripheral>("SDIO1");
            slot.ClockPinSelectorViewModel.SelectedPin = "DIO_02";
            slot.Data1PinSelectorViewModel.SelectedPin = "DIO_07";
            // There are no warnings while the slot is disabled, even though most lines are
            // unconnected.
            Assert.Equal(string.Empty, slot.WarningText);

            slot.Enabled = true;
            // Only the missing command, data 0, data 2 and data 3 lines are reported, each
            // followed by a line end; the unconnected BP, CD, WP and LED lines raise nothing.
            Assert.Equal(
                string.Concat(new[] { DialogStrings.SDCmdSignalNotConnected, DialogStrings.SDData0SignalNotConnected, DialogStrings.SDData2SignalNotConnected, DialogStrings.SDData3SignalNotConnected }
                    .Select(line => line + Environment.NewLine)),
                slot.WarningText);
        }

        [Fact]
        public void EachPinIsConstrainedWithItsDirection()
        {
            ITarget target;
            var slot = SlotWithAllPins(out target);

            // Constraints follow the selector order from SlotWithAllPins and exist without
            // enabling the slot; each signal keeps its own direction.
            Assert.Equal(
                new[]
                {
                    "DIO_00 Output", "DIO_01 Bidirectional", "DIO_02 InputToCLIP", "DIO_03 Bidirectional", "DIO_04 Output",
                    "DIO_05 InputToCLIP", "DIO_06 InputToCLIP", "DIO_07 InputToCLIP", "DIO_08 InputToCLIP", "DIO_09 InputToCLIP"
                },
                slot.PinConstraints.Select(constraint => constraint.Name.Value + " " + constraint.Direction.Value));
            Assert.All(slot.PinConstraints, constraint => Assert.Equal("SDIO1", constraint.Owner.Value));
        }
    }
}
