/*
 * Checks the Serial1 port on Tecate, whose VHDL and warnings differ from the other serial ports.
 * In both VHDL tests, CTS, DSR and RI stay at fixed values and only DTR and DCD can be routed. A
 * two-line warning stays until a DCD pin is chosen.
 */
using System;
using NationalInstruments.GalriBex.ClipWizardApp.Models;
using NationalInstruments.GalriBex.PeripheralLib.Localization;
using NationalInstruments.GalriBex.PeripheralLib.ViewModels;
using Xunit;
using static NationalInstruments.GalriBex.PeripheralLib.Tests.Offered;

namespace NationalInstruments.GalriBex.PeripheralLib.Tests
{
    public class TecateCustomSerial1PeripheralTests
    {
        private static TecateCustomSerial1Peripheral PortWithDtrAndDcd(out ITarget target)
        {
            var port = On("Tecate", out target).Named<TecateCustomSerial1Peripheral>("Serial1");
            port.DTRPinViewModel.SelectedPin = "DIO_06";
            port.DCDPinViewModel.SelectedPin = "DIO_07";
            return port;
        }

        [Fact]
        public void DisabledPortIdlesWhateverIsSelected()
        {
            ITarget target;
            var port = PortWithDtrAndDcd(out target);

            // When disabled, the port ignores its selections: DCD idles at '0' and DTR drives no
            // pin.
            Assert.Equal(
                Lines("aSerial1Cts_n <= '0';", "aSerial1Dsr_n <= '0';", "aSerial1Ri_n <= '1';", "aSerial1Dcd_n <= '0';"),
                port.GenerateVHDL(target, 1.0));
        }

        [Fact]
        public void EnabledPortRoutesDtrAndDcd()
        {
            ITarget target;
            var port = PortWithDtrAndDcd(out target);
            port.Enabled = true;

            // Once enabled, DCD reads DIO_07 and DTR drives DIO_06, with no enable line for DIO_06
            // and no XDC at all.
            Assert.Equal(
                Lines("aSerial1Cts_n <= '0';", "aSerial1Dsr_n <= '0';", "aSerial1Ri_n <= '1';", "aSerial1Dcd_n <= DIO_07_in;", "DIO_06_out <= aSerial1Dtr_n;"),
                port.GenerateVHDL(target, 1.0));
            Assert.Equal(string.Empty, port.GenerateCustomConstraints(target, 1.0));
        }

        [Fact]
        public void WarnsInTwoLinesWithoutDcdEnabledOrNot()
        {
            ITarget target;
            var port = On("Tecate", out target).Named<TecateCustomSerial1Peripheral>("Serial1");
            string warning = DialogStrings.Serial1SecurityErrorLine1Text + Environment.NewLine + DialogStrings.Serial1SecurityErrorLine2Text + Environment.NewLine;
            // The warning appears even while the port is disabled, as two lines each ending in a
            // line end.
            Assert.Equal(warning, port.WarningText);

            port.Enabled = true;
            Assert.Equal(warning, port.WarningText);

            port.DCDPinViewModel.SelectedPin = "DIO_07";
            // Choosing a DCD pin alone clears the warning.
            Assert.Equal(string.Empty, port.WarningText);
        }
    }
}
