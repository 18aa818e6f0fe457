using System.Linq;
using NationalInstruments.GalriBex.PeripheralLib.Example;
using NationalInstruments.GalriBex.PeripheralLib.ViewModels;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace NationalInstruments.GalriBex.PeripheralLib.Tests
{
    public class CanPortTests
    {
        [Fact]
        public void EnabledCan1OnMyviRoutesItsPins()
        {
            Host.FillBoard();
            var target = Host.CreateTarget("Myvi");
            var port = (CanPort)Host.OfferPeripherals(target).Single(peripheral => peripheral.Name == "CAN1");
            port.Enabled = true;
            port.TXPinSelectorViewModel.SelectedPin = "DIO_01";
            port.RXPinSelectorViewModel.SelectedPin = "DIO_02";

            Assert.Equal(string.Empty, port.WarningText);
            Assert.Equal(
                "CAN1_rx <= DIO_02_in;\r\nDIO_01_out <= CAN1_tx;\r\nDIO_01_enable <= '1';\r\n",
                port.GenerateVHDL(target, Host.Version));
        }
    }
}
