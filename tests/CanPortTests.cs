using System.Linq;
using NationalInstruments.GalriBex.ClipWizardApp.Models.TargetModels;
using NationalInstruments.GalriBex.PeripheralLib.ViewModels;
using Xunit;

namespace NationalInstruments.GalriBex.PeripheralLib.Tests
{
    public class CanPortTests
    {
        [Fact]
        public void EnabledCan1OnMyviRoutesItsPins()
        {
            Board.Fill();
            var target = new MyviTargetModel();
            var port = (CanPort)new CanPort().GetPeripheralsForTarget(target, 1.0).Single();
            port.Enabled = true;
            port.TXPinSelectorViewModel.SelectedPin = "DIO_01";
            port.RXPinSelectorViewModel.SelectedPin = "DIO_02";

            Assert.Equal("CAN1", port.Name);
            Assert.Equal(string.Empty, port.WarningText);
            Assert.Equal(
                "CAN1_rx <= DIO_02_in;\r\nDIO_01_out <= CAN1_tx;\r\nDIO_01_enable <= '1';\r\n",
                port.GenerateVHDL(target, 1.0));
        }
    }
}
