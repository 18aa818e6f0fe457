using System;
using System.Linq;
using NationalInstruments.GalriBex.ClipWizardApp.Models;
using NationalInstruments.GalriBex.PeripheralLib.Localization;
using NationalInstruments.GalriBex.PeripheralLib.ViewModels;
using Xunit;
using static NationalInstruments.GalriBex.PeripheralLib.Tests.Offered;

namespace NationalInstruments.GalriBex.PeripheralLib.Tests
{
    public class CanPortTests
    {
        [Fact]
        public void EnabledCan1OnMyviRoutesItsPins()
        {
            ITarget target;
            var port = On("Myvi", out target).Named<CanPort>("CAN1");
            port.Enabled = true;
            port.TXPinSelectorViewModel.SelectedPin = "DIO_01";
            port.RXPinSelectorViewModel.SelectedPin = "DIO_02";

            Assert.Equal(string.Empty, port.WarningText);
            Assert.Equal(Lines("CAN1_rx <= DIO_02_in;", "DIO_01_out <= CAN1_tx;", "DIO_01_enable <= '1';"), port.GenerateVHDL(target, 1.0));
        }

        [Fact]
        public void WarnsOfMissingTxAndRxOnlyWhileEnabled()
        {
            ITarget target;
            var port = On("Tecate", out target).Named<CanPort>("CAN0");
            Assert.Equal(string.Empty, port.WarningText);

            port.Enabled = true;
            Assert.Equal(DialogStrings.CANTXSignalError + Environment.NewLine + DialogStrings.CANRXSignalError + Environment.NewLine, port.WarningText);

            port.TXPinSelectorViewModel.SelectedPin = "DIO_01";
            Assert.Equal(DialogStrings.CANRXSignalError + Environment.NewLine, port.WarningText);
        }

        [Fact]
        public void EachSelectedPinIsConstrainedForThePort()
        {
            ITarget target;
            var port = On("Tecate", out target).Named<CanPort>("CAN0");
            port.TXPinSelectorViewModel.SelectedPin = "DIO_01";
            port.RXPinSelectorViewModel.SelectedPin = "DIO_02";
            port.RSPinSelectorViewModel.SelectedPin = "DIO_03";

            Assert.Equal(new[] { "DIO_01", "DIO_03", "DIO_02" }, port.PinConstraints.Select(constraint => constraint.Name.Value));
            Assert.All(port.PinConstraints, constraint => Assert.Equal("CAN0", constraint.Owner.Value));
            Assert.Equal(string.Empty, port.GenerateCustomConstraints(target, 1.0));
        }

        [Fact]
        public void VhdlDrivesTxAndRsWhileEnabledAndTiesRxLowWhileDisabled()
        {
            ITarget target;
            var port = On("Tecate", out target).Named<CanPort>("CAN0");
            port.TXPinSelectorViewModel.SelectedPin = "DIO_01";
            port.RXPinSelectorViewModel.SelectedPin = "DIO_02";
            port.RSPinSelectorViewModel.SelectedPin = "DIO_03";
            Assert.Equal(Lines("CAN0_rx <= '0';"), port.GenerateVHDL(target, 1.0));

            port.Enabled = true;
            port.RXPinSelectorViewModel.SelectedPin = DialogStrings.NotConnectedText;
            Assert.Equal(
                Lines("CAN0_rx <= '0';", "DIO_01_out <= CAN0_tx;", "DIO_01_enable <= '1';", "DIO_03_out <= CAN0_rs;", "DIO_03_enable <= '1';"),
                port.GenerateVHDL(target, 1.0));
        }
    }
}
