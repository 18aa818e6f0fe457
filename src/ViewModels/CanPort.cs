using System.Collections.Generic;
using System.Linq;
using System.Runtime.Serialization;
using System.Text;
using System.Windows.Controls;
using NationalInstruments.GalriBex.ClipWizardApp.Models;
using NationalInstruments.GalriBex.ClipWizardApp.Models.TargetModels;
using NationalInstruments.GalriBex.PeripheralLib.Models;
using System;
using NationalInstruments.GalriBex.PeripheralLib.Localization;
using NationalInstruments.GalriBex.PeripheralLib.Templates;

namespace NationalInstruments.GalriBex.PeripheralLib.ViewModels
{
    /// <summary>
    /// View model class for Can Port peripheral.
    /// </summary>
    [DataContract]
    public class CanPort : PinReservingPeripheralViewModelBase
    {
        /// <summary>
        /// This member is used to provide lazy instantiation of the view.
        /// </summary>
        private UserControl dialog;

        /// <summary>
        /// Can peripheral model.
        /// </summary>
        [DataMember]
        private CanPortModel model;

        /// <summary>
        /// Gets the model
        /// </summary>
        public CanPortModel Model
        {
            get
            {
                // Lazily created because the data contract serializer bypasses constructors, so
                // model can be null after deserialization or on a fresh instance.
                return model ?? (model = new CanPortModel());
            }
        }

        /// <summary>
        /// Description of the peripheral type.
        /// </summary>
        public override string TypeName
        {
            get { return DialogStrings.CANTypeName; }
        }
        
        /// <summary>
        /// Detailed description of the CanPort peripheral.
        /// </summary>
        public string LongDescription
        {
            get
            {
                // Example: with Name "CAN1" this yields the description text followed by " CAN1.".
                return DialogStrings.CANDescription + " " + Name + ".";
            }
        }

        /// <summary>
        /// Gets all pins that have not been reserved yet.
        /// </summary>
        public IEnumerable<Pin> UnreservedPins
        {
            get
            {
                // Owner.IsSet marks a pin as already claimed by some peripheral; only unclaimed
                // pins are returned, evaluated afresh on each enumeration.
                return PinBag.Instance.Pins.Where(pin => !pin.Owner.IsSet);
            }
        }

        /// <summary>
        /// Gets pin selector for selecting TX Pin.
        /// </summary>
        public PinSelectorViewModel TXPinSelectorViewModel
        {
            get
            {
                // The string key must stay unique per selector, since the base class map reuses
                // whatever selector was first registered under it.
                return CreateOrGetPinSelector("TXPinSelectorViewModel", Model.TXPinModel);
            }
        }

        /// <summary>
        /// Gets pin selector for selecting RX Pin.
        /// </summary>
        public PinSelectorViewModel RXPinSelectorViewModel
        {
            get
            {
                return CreateOrGetPinSelector("RXPinSelectorViewModel", Model.RXPinModel);
            }
        }

        /// <summary>
        /// Gets pin selector for selecting RS Pin.
        /// </summary>
        public PinSelectorViewModel RSPinSelectorViewModel
        {
            get
            {
                return CreateOrGetPinSelector("RSPinSelectorViewModel", Model.RSPinModel);
            }
        }

        /// <summary>
        /// Gets or sets Name
        /// </summary>
        public override string Name
        {
            get
            {
                return Model.Name;
            }

            set
            {
                Model.Name = value;
            }
        }
        
        /// <summary>
        /// Gets or sets the can port number
        /// </summary>
        public int PortNumber
        {
            get
            {
                return Model.PortNumber;
            }

            set
            {
                Model.PortNumber = value;
            }
        }

        /// <summary>
        /// Warning text to be displayed when constraints are not satisfied.
        /// </summary>
        public override string WarningText
        {
            get
            {
                StringBuilder warningStringBuilder = new StringBuilder();

                // Append Warning Text to be displayed when one or more signals are missing.
                if (!Enabled)
                {
                    // A disabled port never shows warnings, even when its pins are unassigned.
                    return warningStringBuilder.ToString();
                }

                // Check whether TX signal is configured
                if (!Model.TXPinModel.PinIsSelected)
                {
                    warningStringBuilder.AppendLine(DialogStrings.CANTXSignalError);
                }

                // Check whether RX signal is configured
                if (!Model.RXPinModel.PinIsSelected)
                {
                    warningStringBuilder.AppendLine(DialogStrings.CANRXSignalError);
                }

                return warningStringBuilder.ToString();
            }
        }

        /// <summary>
        /// Gets or sets a value indicating whether the Can peripheral is enabled or not.
        /// </summary>
        public override bool Enabled
        {
            get
            {
                return Model.Enabled;
            }

            set
            {
                // Setting the same value is a no-op, so listeners are not notified and selectors
                // are not refreshed without a real change.
                if (value.Equals(Enabled))
                {
                    return;
                }

                Model.Enabled = value;
                // Raised after the model is updated so handlers reading Enabled or PinConstraints
                // see the new state.
                OnPinConstraintsUpdated(this, EventArgs.Empty);
            }
        }

        /// <summary>
        /// Description of the peripheral type.
        /// </summary>
        public override string Description
        {
            get { return DialogStrings.CANTypeName; }
        }
 
        /// <summary>
        /// Gets lazily instantiated view.
        /// </summary>
        public override UserControl ConfigurationDialog
        {
            get
            {
                return dialog ?? (dialog = new NationalInstruments.GalriBex.PeripheralLib.Views.CanPortConfigurationDialog());
            }
        }

        /// <summary>
        /// Gets pin constraints
        /// </summary>
        public override IEnumerable<PinConstraint> PinConstraints
        {
            get
            {
                // Reading these selector properties creates and wires the selectors if they do not
                // exist yet. Each selected pin yields one constraint owned by this port's Name;
                // unselected pins yield nothing, so a port with no pins gives an empty sequence.
                if (TXPinSelectorViewModel.PinIsSelected)
                {
                    yield return new PinConstraint
                        {
                            Name = { Value = TXPinSelectorViewModel.SelectedPin },
                            Owner = { Value = Name }
                        };
                }
                
                if (RSPinSelectorViewModel.PinIsSelected)
                {
                    yield return new PinConstraint
                        {
                            Name = { Value = RSPinSelectorViewModel.SelectedPin },
                            Owner = { Value = Name }
                        };
                }

                if (RXPinSelectorViewModel.PinIsSelected)
                {
                    yield return new PinConstraint
                        {
                            Name = { Value = RXPinSelectorViewModel.SelectedPin },
                            Owner = { Value = Name }
                        };
                }
            }
        }

        public override string GenerateVHDL(ITarget target, double version)
        {
            // The template reads from the shared model, so output reflects the model's state at
            // the moment of generation.
            var VHDLTemplate = new CanPeripheralTemplate(Model);
            var finalString = VHDLTemplate.TransformText();
            return finalString;
        }

        public override IEnumerable<IPeripheral> GetPeripheralsForTarget(ITarget target, double version)
        {
            var outputList = new System.Collections.ObjectModel.Collection<CanPort>();

            Type targetType = target.GetType();

            // Matched by exact runtime type, so subclasses of these targets fall through and get
            // no CAN ports.
            if (targetType == typeof(TecateTargetModel))
            {
                // Two ports, numbered 0 and 1 inclusive, named "CAN0" and "CAN1".
                for (int portNum = 0; portNum <= 1; ++portNum)
                {
                    string portName = string.Format(System.Globalization.CultureInfo.CurrentCulture, "CAN{0}", portNum);
                    var newDevice = 
                        new CanPort
                            {
                                Name = portName,
                                PortNumber = portNum
                            };
                    outputList.Add(newDevice);
                }
            }
            else if(targetType == typeof(MyviTargetModel) || targetType == typeof(AlzaTargetModel))
            {
                // These targets expose only port number 1, named "CAN1"; there is no "CAN0".
                string portName = string.Format(System.Globalization.CultureInfo.CurrentCulture, "CAN{0}", 1);
                var newDevice =
                    new CanPort
                        {
                            Name = portName,
                            PortNumber = 1
                        };
                outputList.Add(newDevice);
            }

            // Any other target type gets an empty collection rather than null.
            return outputList;
        }

        /// <summary>
        /// Doesn't generate any constraints for CAN as there are no dependent constraints.
        /// </summary>
        public override string GenerateCustomConstraints(ITarget target, double version)
        {
            return string.Empty;
        }
    }
}
