/*
 * Checks which peripherals the host offers for each target, in the exact order they are listed,
 * and the per-port settings the offering assigns: CAN port numbers, and the serial ports' base
 * addresses and RS-485 support on Tecate.
 */
using System.Linq;
using NationalInstruments.GalriBex.ClipWizardApp.Models;
using NationalInstruments.GalriBex.PeripheralLib.ViewModels;
using Xunit;
using static NationalInstruments.GalriBex.PeripheralLib.Tests.Offered;

namespace NationalInstruments.GalriBex.PeripheralLib.Tests
{
    public class OfferingTests
    {
        [Theory]
        [InlineData("Tecate", "CAN0 CAN1 Eth2 Serial2 Serial3 Serial1")]
        [InlineData("Myvi", "CAN1 SDIO1 Serial2 Serial3")]
        [InlineData("Alza", "CAN1 SDIO1 Serial2 Serial3")]
        public void EachTargetIsOfferedItsPeripherals(string targetName, string names)
        {
            ITarget target;
            var peripherals = On(targetName, out target);

            // Order matters here: on Tecate, Serial1 is listed after Serial2 and Serial3.
            Assert.Equal(names, string.Join(" ", peripherals.Select(peripheral => peripheral.Name)));
            Assert.Equal(1, peripherals.Named<CanPort>("CAN1").PortNumber);
        }

        [Fact]
        public void SerialPortsTakeTheTargetsAddressAndStandard()
        {
            ITarget target;
            var peripherals = On("Tecate", out target);
            var serial2 = peripherals.Named<SerialPeripheral>("Serial2");
            var serial3 = peripherals.Named<SerialPeripheral>("Serial3");

            Assert.Equal(0, peripherals.Named<CanPort>("CAN0").PortNumber);
            // Serial3 sits 0x100 above Serial2 and is the only one of the two with RS-485 support.
            Assert.Equal(0x1000, serial2.BaseAddress);
            Assert.False(serial2.Serial485Support);
            Assert.Equal(0x1100, serial3.BaseAddress);
            Assert.True(serial3.Serial485Support);
        }
    }
}
