/*
 * Describes an SD card slot peripheral that keeps its settings in a serialized SDModel and exposes
 * one pin selector view model per SD signal. Those selectors feed the other members. WarningText
 * lists required signals that are still unconnected while the peripheral is enabled.
 * PinConstraints turns each selected pin into a directed constraint owned by this peripheral. The
 * VHDL and XDC generators render templates from the same model, and GetPeripheralsForTarget offers
 * a fresh instance on two target types.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Runtime.Serialization;
using System.Windows.Controls;
using System.Collections.ObjectModel;
using System.Text;
using NationalInstruments.GalriBex.ClipWizardApp.Models;
using NationalInstruments.GalriBex.PeripheralLib.Models;
using NationalInstruments.GalriBex.PeripheralLib.Views;
using LVResources = NationalInstruments.GalriBex.PeripheralLib.Localization.DialogStrings;
using NationalInstruments.GalriBex.ClipWizardApp.Utilities;
using NationalInstruments.GalriBex.PeripheralLib.Templates;
using NationalInstruments.GalriBex.ClipWizardApp.Models.TargetModels;
namespace NationalInstruments.GalriBex.PeripheralLib.ViewModels
{
    // Peripheral represents the module which has been added to the bank/slot.
    [DataContract]
    public class SDPeripheral : PinReservingPeripheralViewModelBase
    {
        /// <summary>
        /// This field is not a data member, so the view is never serialized; after a load it is
        /// null and is rebuilt on first use by ConfigurationDialog.
        /// </summary>
        private UserControl dialog;

        /// <summary>
        /// This is the only serialized state. DataContractSerializer runs no constructors or field
        /// initializers, so the field holds whatever was stored and stays null when the data lacked
        /// it.
        /// </summary>
        [DataMember]
        private SDModel model;

        public SDModel Model
        {
            get
            {
                // Creates an empty SDModel on first access, so Name, Enabled and the selectors
                // work the same on a fresh instance or a loaded one.
                return model ?? (model = new SDModel());
            }
        }

        public string LongDescription
        {
            get
            {
                // This is a fixed literal, not read from the localized resources.
                return "SD Card Peripheral.";
            }

        }


        // Start with all the pins available on the device.  Remove any that are already being
        // used (i.e. the pins the user has already configured on this device, plus pins that
        // any other devices are using).
        public IEnumerable<Pin> UnreservedPins
        {
            get
            {
                // The Where runs again on each enumeration, so the result reflects pin ownership
                // at that moment.
                return PinBag.Instance.Pins.Where(pin => !pin.Owner.IsSet);
            }
        }

        public PinSelectorViewModel BPPinSelectorViewModel
        {
            get
            {
                // Each selector property passes a fixed automation id and the matching pin model
                // from Model to CreateOrGetPinSelector. The view model it returns is what
                // WarningText and PinConstraints read.
                return CreateOrGetPinSelector("BPPinSelectorViewModel", Model.BPPinModel);
            }
        }

        public PinSelectorViewModel CDPinSelectorViewModel
        {
            get
            {
                return CreateOrGetPinSelector("CDPinSelectorViewModel", Model.CDPinModel);
            }
        }

        public PinSelectorViewModel ClockPinSelectorViewModel
        {
            get
            {
                return CreateOrGetPinSelector("ClockPinSelectorViewModel", Model.ClockPinModel);
            }
        }

        public PinSelectorViewModel WPPinSelectorViewModel
        {
            get
            {
                return CreateOrGetPinSelector("WPPinSelectorViewModel", Model.WPPinModel);
            }
        }

        public PinSelectorViewModel LedPinSelectorViewModel
        {
            get
            {
                return CreateOrGetPinSelector("LedPinSelectorViewModel", Model.LedPinModel);
            }
        }

        public PinSelectorViewModel CmdPinSelectorViewModel
        {
            get
            {
                return CreateOrGetPinSelector("CmdPinSelectorViewModel", Model.CmdPinModel);
            }
        }

        public PinSelectorViewModel Data0PinSelectorViewModel
        {
            get
            {
                return CreateOrGetPinSelector("Data0PinSelectorViewModel", Model.Data0PinModel);
            }
        }

        public PinSelectorViewModel Data1PinSelectorViewModel
        {
            get
            {
                return CreateOrGetPinSelector("Data1PinSelectorViewModel", Model.Data1PinModel);
            }
        }

        public PinSelectorViewModel Data2PinSelectorViewModel
        {
            get
            {
                return CreateOrGetPinSelector("Data2PinSelectorViewModel", Model.Data2PinModel);
            }
        }

        public PinSelectorViewModel Data3PinSelectorViewModel
        {
            get
            {
                return CreateOrGetPinSelector("Data3PinSelectorViewModel", Model.Data3PinModel);
            }
        }

        public override string TypeName
        {
            get
            {
                // TypeName and Description return fixed English text rather than resource strings.
                return "SD Slot";
            }
        }

        // Peripheral name is visually displayed in UI and VHDL
        public override string Name
        {
            get
            {
                return Model.Name;
            }
            set
            {
                // Writing the name forces Model to exist, which is how the new peripheral built in
                // GetPeripheralsForTarget gets its SDModel.
                Model.Name = value;
            }
        }

        public override string WarningText
        {
            get
            {
                // Adds one line per missing required signal. Clock, command and the four data
                // lines are checked; bus power, card detect, write protect and the LED may stay
                // unconnected without a warning.
                var warningSb = new StringBuilder();
                // A disabled peripheral yields an empty string whatever pins are set. Example:
                // enabled with only clock and Data0 selected gives four lines, for command, Data1,
                // Data2 and Data3, each ended by AppendLine's line break.
                if (Enabled)
                {
                    if (!ClockPinSelectorViewModel.PinIsSelected)
                    {
                        warningSb.AppendLine(LVResources.SDClockSignalNotConnected);
                    }
                    if (!CmdPinSelectorViewModel.PinIsSelected)
                    {
                        warningSb.AppendLine(LVResources.SDCmdSignalNotConnected);
                    }
                    if (!Data0PinSelectorViewModel.PinIsSelected)
                    {
                        warningSb.AppendLine(LVResources.SDData0SignalNotConnected);
                    }
                    if (!Data1PinSelectorViewModel.PinIsSelected)
                    {
                        warningSb.AppendLine(LVResources.SDData1SignalNotConnected);
                    }
                    if (!Data2PinSelectorViewModel.PinIsSelected)
                    {
                        warningSb.AppendLine(LVResources.SDData2SignalNotConnected);
                    }
                    if (!Data3PinSelectorViewModel.PinIsSelected)
                    {
                        warningSb.AppendLine(LVResources.SDData3SignalNotConnected);
                    }
                }

                return warningSb.ToString();
            }
        }

        public override bool Enabled
        {
            get
            {
                return Model.Enabled;
            }
            set
            {
                // The model is written and OnPinConstraintsUpdated is called only on a real
                // change; setting the current value does nothing.
                if (!value.Equals(Enabled))
                {
                    Model.Enabled = value;
                    OnPinConstraintsUpdated(this, EventArgs.Empty);
                }
            }
        }

        public override string Description
        {
            get
            {
                return "SDIO";
            }
        }

        public override UserControl ConfigurationDialog
        {
            get
            {
                // Created once per peripheral and reused on later reads.
                return dialog ?? (dialog = new SDConfigurationDialog());
            }
        }

        /// <summary>
        /// This is an iterator, so nothing runs until the caller enumerates it. Each enumeration
        /// reads the selectors again and so follows the current pin choices.
        /// </summary>
        public override IEnumerable<PinConstraint> PinConstraints
        {
            get
            {
                // The nested initializers set Value on the objects PinConstraint's Name, Owner and
                // Direction already return instead of replacing them. Owner is this peripheral's
                // Name.
                Func<PinSelectorViewModel, Direction, PinConstraint> constraintCreator =
                    (vm, dir) => new PinConstraint { Name = { Value = vm.SelectedPin }, Owner = { Value = Name }, Direction = { Value = dir } };

                // Only selected pins yield a constraint, in the fixed order bus power, card
                // detect, clock, write protect, LED, command, Data0 to Data3. With nothing
                // selected the sequence is empty.
                if (BPPinSelectorViewModel.PinIsSelected)
                {
                    // Bus power and LED are Output, card detect and write protect are
                    // Bidirectional, and clock, command and data are InputToCLIP.
                    yield return constraintCreator(BPPinSelectorViewModel, Direction.Output);
                }

                if (CDPinSelectorViewModel.PinIsSelected)
                {
                    yield return constraintCreator(CDPinSelectorViewModel, Direction.Bidirectional);
                }

                if (ClockPinSelectorViewModel.PinIsSelected)
                {
                    yield return constraintCreator(ClockPinSelectorViewModel, Direction.InputToCLIP);
                }

                if (WPPinSelectorViewModel.PinIsSelected)
                {
                    yield return constraintCreator(WPPinSelectorViewModel, Direction.Bidirectional);
                }

                if (LedPinSelectorViewModel.PinIsSelected)
                {
                    yield return constraintCreator(LedPinSelectorViewModel, Direction.Output);
                }

                if (CmdPinSelectorViewModel.PinIsSelected)
                {
                    yield return constraintCreator(CmdPinSelectorViewModel, Direction.InputToCLIP);
                }

                if (Data0PinSelectorViewModel.PinIsSelected)
                {
                    yield return constraintCreator(Data0PinSelectorViewModel, Direction.InputToCLIP);
                }

                if (Data1PinSelectorViewModel.PinIsSelected)
                {
                    yield return constraintCreator(Data1PinSelectorViewModel, Direction.InputToCLIP);
                }

                if (Data2PinSelectorViewModel.PinIsSelected)
                {
                    yield return constraintCreator(Data2PinSelectorViewModel, Direction.InputToCLIP);
                }

                if (Data3PinSelectorViewModel.PinIsSelected)
                {
                    yield return constraintCreator(Data3PinSelectorViewModel, Direction.InputToCLIP);
                }

            }
        }

        public override string GenerateVHDL(ITarget target, double version)
        {

            // generates the SD VHDL file
            var template = new SDPeripheralTemplate(Model);
            // The text comes entirely from SDPeripheralTemplate over Model, so pin choices reach
            // the VHDL only through the model's fields.
            string vhdl = template.TransformText();
            return (vhdl);
        }

        public override IEnumerable<IPeripheral> GetPeripheralsForTarget(ITarget target, double version)
        {
            // Any other target, null included since the type tests fail on null, gets this
            // collection back empty.
            var peripherals = new Collection<SDPeripheral>();

            // Use this function to determine what configurations the SD peripheral
            // can be added on to.

            if (target is AlzaTargetModel || target is MyviTargetModel)
            {
                // This is a separate instance with its own SDModel, so its pins, enabled state and
                // name are independent of this peripheral.
                SDPeripheral newPeripheral = new SDPeripheral()
                {
                    Name = "SDIO1"
                };

                peripherals.Add(newPeripheral);
            }

            return peripherals;
        }

        public override string GenerateCustomConstraints(ITarget target, double version)
        {
            // Uses the same model as GenerateVHDL, rendered through the XDC template, so both
            // outputs describe one configuration.
            var template = new SDPeripheralXdcTemplate(Model);
            string xdc = template.TransformText();
            return xdc;
        }
    }
}
