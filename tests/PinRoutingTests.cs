/*
 * Checks how pin selectors share the board's pins. A pin owned by one port, and its _N twin, drop
 * out of the other selectors' lists; choosing Not connected clears the stored pin; only real
 * changes raise events; a duplicate pin within a port blocks enabling; and the Ethernet LED
 * selectors skip reserved pins.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using NationalInstruments.GalriBex.ClipWizardApp.Models;
using NationalInstruments.GalriBex.PeripheralLib.Localization;
using NationalInstruments.GalriBex.PeripheralLib.ViewModels;
using Xunit;
using static NationalInstruments.GalriBex.PeripheralLib.Tests.Offered;

namespace NationalInstruments.GalriBex.PeripheralLib.Tests
{
    public class PinRoutingTests
    {
        [Fact]
        public void PinListLeavesOutOwnedPinsAndTheirTwinsButKeepsTheOwnSelection()
        {
            ITarget target;
            var peripherals = On("Tecate", out target);
            var can0 = peripherals.Named<CanPort>("CAN0");
            var can1 = peripherals.Named<CanPort>("CAN1");
            can0.Enabled = true;
            can0.TXPinSelectorViewModel.SelectedPin = "DIO_01";

            var otherList = can1.TXPinSelectorViewModel.PinList.ToList();
            // DIO_01 and its twin DIO_01_N are missing from CAN1's list because CAN0 now owns
            // DIO_01.
            Assert.Equal(new[] { DialogStrings.NotConnectedText, "DIO_00", "DIO_00_N", "DIO_02" }, otherList.Take(4));
            // The 128 board pins plus the Not-connected entry make 129; removing DIO_01 and
            // DIO_01_N leaves 127.
            Assert.Equal(127, otherList.Count);
            // The selector's own current pin heads its list, ahead of the Not-connected entry.
            Assert.Equal(new[] { "DIO_01", DialogStrings.NotConnectedText, "DIO_00", "DIO_00_N", "DIO_02" }, can0.TXPinSelectorViewModel.PinList.Take(5));
        }

        [Fact]
        public void ChoosingNotConnectedStoresNoPin()
        {
            ITarget target;
            var port = On("Tecate", out target).Named<CanPort>("CAN0");
            port.TXPinSelectorViewModel.SelectedPin = "DIO_01";
            port.TXPinSelectorViewModel.SelectedPin = DialogStrings.NotConnectedText;

            Assert.Null(port.Model.TXPinModel.SelectedPin);
            Assert.Empty(port.PinConstraints);
        }

        [Fact]
        public void OnlyARealChangeIsReported()
        {
            ITarget target;
            var port = On("Tecate", out target).Named<CanPort>("CAN0");
            int updates = 0;
            var changes = new List<string>();
            port.PinConstraintsUpdated += (sender, e) => updates++;
            port.TXPinSelectorViewModel.PropertyChanged += (sender, e) => changes.Add("TX " + e.PropertyName);
            port.RXPinSelectorViewModel.PropertyChanged += (sender, e) => changes.Add("RX " + e.PropertyName);

            port.TXPinSelectorViewModel.SelectedPin = "DIO_01";
            Assert.Equal(1, updates);
            // One selection raises a single PinConstraintsUpdated and a PinList change on both
            // subscribed selectors, RX before TX.
            Assert.Equal(new[] { "RX PinList", "TX PinList" }, changes);

            port.TXPinSelectorViewModel.SelectedPin = "DIO_01";
            // Re-selecting the same pin and disabling the freshly offered, already disabled port
            // change nothing, so neither counter moves.
            port.Enabled = false;
            Assert.Equal(1, updates);
            Assert.Equal(2, changes.Count);
        }

        [Fact]
        public void OnePinTwiceInAPeripheralCannotBeEnabled()
        {
            ITarget target;
            var port = On("Tecate", out target).Named<CanPort>("CAN0");
            port.TXPinSelectorViewModel.SelectedPin = "DIO_01";
            port.RXPinSelectorViewModel.SelectedPin = "DIO_02";
            Assert.True(port.CanEnable);

            port.RSPinSelectorViewModel.SelectedPin = "DIO_01";
            // Enabling becomes impossible as soon as RS reuses TX's pin within the same port.
            Assert.False(port.CanEnable);
        }

        [Fact]
        public void EthernetLedSelectorsNeverOfferAReservedPin()
        {
            ITarget target;
            var port = On("Tecate", out target).Named<EthernetPort>("Eth2");
            var reserved = port.PinList.Split(new[] { Environment.NewLine }, StringSplitOptions.None);

            var offered = port.GreenLedPinViewModel.PinList.ToList();
            Assert.Empty(offered.Intersect(reserved));
            // The 128 pins plus Not connected, less the 28 pins reserved by the Ethernet port,
            // leave 101 choices.
            Assert.Equal(128 + 1 - 28, offered.Count);
        }
    }
}
