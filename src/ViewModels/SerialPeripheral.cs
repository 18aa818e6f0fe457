/*
 * Presents one serial port of a target as a configurable peripheral. It wraps a serializable
 * SerialPortModel, exposes the model's fields and ten pin selectors for binding, and turns the
 * model into VHDL and constraint text through templates. GetPeripheralsForTarget creates one
 * instance per serial port the target reports. GenerateVHDL later finds that port's data again by
 * matching Name, so Name must stay equal to the target's port name. Every member reads and writes
 * through the lazily created Model.
 */
namespace NationalInstruments.GalriBex.PeripheralLib.ViewModels
{
    using System.Collections.Generic;
    using System.Collections.ObjectModel;
    using System.Linq;
    using System.Text;
    using System.Windows;
    using System.Windows.Controls;
    using System.Runtime.Serialization;
    using NationalInstruments.GalriBex.ClipWizardApp.Models;
    using NationalInstruments.GalriBex.ClipWizardApp.Models.TargetModels;
    using NationalInstruments.GalriBex.PeripheralLib.Models;
    using NationalInstruments.GalriBex.PeripheralLib.Templates;
    using NationalInstruments.GalriBex.PeripheralLib.Views;
    using Localization = NationalInstruments.GalriBex.PeripheralLib.Localization;

    [DataContract]
    public class SerialPeripheral : PinReservingPeripheralViewModelBase
    {
        /// <summary>
        /// Only the model is serialized, and the dialog is rebuilt on demand. The field may be null
        /// until Model is first read.
        /// </summary>
        [DataMember]
        private SerialPortModel model;

        /// <summary>
        /// Created on the first request by ConfigurationDialog and then reused for the life of this
        /// instance.
        /// </summary>
        private UserControl dialog;

        /// <summary>
        /// Exactly one of this property and Serial485ConfigVisible is Visible at any time, chosen
        /// by Serial485Support, so the view shows either the RS-232 or the RS-485 settings.
        /// </summary>
        public Visibility Serial232ConfigVisible { get { return Serial485Support ? Visibility.Collapsed : Visibility.Visible; } }

        public Visibility Serial485ConfigVisible { get { return Serial485Support ? Visibility.Visible : Visibility.Collapsed; } }

        #region IPeripheral Members
        public virtual string LongDescription
        {
            // For a port named Serial2 with Serial485Support set, the text ends in " Serial2
            // (RS-485). ", and the trailing space is part of the result.
            get { return Localization.DialogStrings.SerialPortDescriptionText + " " + Name + " (" + (Serial485Support ? "RS-485" : "RS-232") + "). "; }
        }

        public override string Name
        {
            get { return this.Model.Name; }
            set { this.Model.Name = value; }
        }
        #endregion

        #region SerialPeripheral Members

        public int BaseAddress
        {
            get { return this.Model.BaseAddress; }
            set { this.Model.BaseAddress = value; }
        }

        public bool Serial485Support
        {
            get { return this.Model.Serial485Support; }
            set { this.Model.Serial485Support = value; }
        }

        public PinSelectorViewModel TXPinViewModel
        {
            get
            {
                // Each selector is requested under its own fixed key together with the matching
                // pin model, so the ten properties map to ten distinct entries.
                return this.CreateOrGetPinSelector("TxPinSelector", this.Model.TXPinModel);
            }
        }

        public PinSelectorViewModel RXPinViewModel
        {
            get
            {
                return this.CreateOrGetPinSelector("RxPinSelector", this.Model.RXPinModel);
            }
        }

        public PinSelectorViewModel CTSPinViewModel
        {
            get
            {
                return this.CreateOrGetPinSelector("CtsPinSelector", this.Model.CTSPinModel);
            }
        }

        public PinSelectorViewModel RTSPinViewModel
        {
            get
            {
                return this.CreateOrGetPinSelector("RtsPinSelector", this.Model.RTSPinModel);
            }
        }

        public PinSelectorViewModel DTRPinViewModel
        {
            get
            {
                return this.CreateOrGetPinSelector("DtrPinSelector", this.Model.DTRPinModel);
            }
        }

        public PinSelectorViewModel DSRPinViewModel
        {
            get
            {
                return this.CreateOrGetPinSelector("DsrPinSelector", this.Model.DSRPinModel);
            }
        }

        public PinSelectorViewModel RingIndicatorPinViewModel
        {
            get
            {
                return this.CreateOrGetPinSelector("RiPinSelector", this.Model.RingIndicatorPinModel);
            }
        }

        public PinSelectorViewModel DCDPinViewModel
        {
            get
            {
                return this.CreateOrGetPinSelector("DcdPinSelector", this.Model.DCDPinModel);
            }
        }

        public PinSelectorViewModel RS485TXEnablePinViewModel
        {
            get
            {
                return this.CreateOrGetPinSelector("TxEnPinSelector", this.Model.RS485TXEnablePinModel);
            }
        }

        public PinSelectorViewModel RS485RXEnablePinViewModel
        {
            get
            {
                return this.CreateOrGetPinSelector("RxEnPinSelector", this.Model.RS485RXEnablePinModel);
            }
        }

        public override string WarningText
        {
            get
            {
                StringBuilder warnings = new StringBuilder();
                // A disabled port produces an empty string, and only TX and RX are checked.
                // Handshake and RS-485 pins left unselected raise no warning.
                if (Enabled)
                {
                    // check to make sure all of the pins successfully selected
                    if (!this.TXPinViewModel.PinIsSelected)
                    {
                        warnings.AppendLine(Localization.DialogStrings.TxSingalNotConnectedText);
                    }

                    if (!this.RXPinViewModel.PinIsSelected)
                    {
                        warnings.AppendLine(Localization.DialogStrings.RxSignalNotConnectedText);
                    }
                }

                // Each warning ends with a line break from AppendLine, so two missing pins give
                // two lines.
                return warnings.ToString();
            }
        }

        public override string TypeName
        {
            get { return "Serial Port"; }
        }

        public override string Description
        {
            get { return this.Serial485Support ? Localization.DialogStrings.Serial485Description : Localization.DialogStrings.Serial232Description; }
        }

        public override bool Enabled
        {
            get { return Model.Enabled; }
            set
            {
                // Only a real change writes the model and raises the notification, so setting the
                // same value again does not disturb listeners.
                if (!value.Equals(Enabled))
                {
                    Model.Enabled = value;
                    // Raised after the model is updated, so listeners that read Enabled back see
                    // the new value.
                    OnPinConstraintsUpdated(this, System.EventArgs.Empty);
                }
            }
        }

        public override UserControl ConfigurationDialog
        {
            // The dialog is built lazily on first access, and the same instance is returned
            // afterwards.
            get { return dialog ?? (dialog = new SerialPeripheralConfigurationDialog()); }
        }

        public override IEnumerable<PinConstraint> PinConstraints
        {
            get
            {
                // Yields one constraint per selector that currently has a pin selected, naming the
                // pin as looked up in PinBag and this peripheral as owner. Unselected signals
                // contribute nothing.
                return PinSelectorMap.Values
                                     .Where(pin => pin.PinIsSelected)
                                     .Select(pin => MakePinConstraint(PinBag.Instance.GetPin(pin.SelectedPin)));
            }
        }

        #endregion

        protected SerialPortModel Model
        {
            // A missing model is replaced by a default SerialPortModel on first access, so callers
            // of this property never see null.
            get { return this.model ?? (this.model = new SerialPortModel()); }
        }

        public override string GenerateCustomConstraints(ITarget target, double version)
        {
            // The constraint text depends only on the model, and neither target nor version is
            // consulted.
            SerialPeripheralXdcTemplate tpl = new SerialPeripheralXdcTemplate(this.Model);
            string constraints = tpl.TransformText();
            return constraints;
        }

        public override string GenerateVHDL(ITarget target, double version)
        {
            // First throws InvalidOperationException if the target lists no port with this Name,
            // so a renamed peripheral cannot generate VHDL for that target.
            SerialPortData pData = target.serialPortData().First(x => x.name == this.Name);
            SerialPeripheralTemplate tpl = new SerialPeripheralTemplate(this.Model, pData);
            return tpl.TransformText();
        }

        public override IEnumerable<IPeripheral> GetPeripheralsForTarget(ITarget target, double version)
        {
            // Builds one peripheral per entry in the target's serial port data, in the order the
            // target returns them, and an empty list gives an empty result. Only name, base
            // address and RS-485 support are copied, and everything else keeps SerialPortModel
            // defaults.
            var retObs = new Collection<SerialPeripheral>();
            foreach (var x in target.serialPortData())
            {
                var newPer = new SerialPeripheral
                {
                    Name = x.name,
                    BaseAddress = x.baseAddress,
                    Serial485Support = x.is485
                };

                retObs.Add(newPer);
            }
            return retObs;
        }

        private PinConstraint MakePinConstraint(Pin pin)
        {
            // The nested initializers set Value on the Name and Owner objects that PinConstraint
            // already holds rather than assigning new ones, so those objects must exist after
            // construction.
            var ret = new PinConstraint
            {
                Name = { Value = pin.Name },
                Owner = { Value = Name }
            };


            return ret;
        }
    }
}
