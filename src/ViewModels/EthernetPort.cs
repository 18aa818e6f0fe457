namespace NationalInstruments.GalriBex.PeripheralLib.ViewModels
{
    using System.Collections.Generic;
    using System.Globalization;
    using System.Linq;
    using System.Runtime.Serialization;
    using Localization;
    using Models;
    using ClipWizardApp.Models;
    using ClipWizardApp.Models.TargetModels;
    using System;
    using Templates;
    using System.Windows.Controls;
    using Views;
    using System.Collections.ObjectModel;

    /// <summary>
    /// EthernetPort 2 is a peripheral that allows control of the green and yellow Ethernet LEDs.
    /// </summary>
    [DataContract]
    public class EthernetPort : PinReservingPeripheralViewModelBase
    {

        /// <summary>
        /// List of pin constraints.
        /// </summary>
        private List<PinConstraint> defaultPinConstraints;

        /// <summary>
        /// Dialog to configure Ethernet LED Peripheral.
        /// </summary>
        private UserControl dialog;

        /// <summary>
        /// The ethernet port model
        /// </summary>
        [DataMember]
        private EthernetPortModel model;

        /// <summary>
        /// Gets the model.
        /// </summary>
        /// <value>
        /// The model.
        /// </value>
        public EthernetPortModel Model
        {
            // The model is created on first access because DataContract deserialization does not
            // run constructors or field initializers, so a restored instance can start with a null
            // model.
            get { return this.model ?? (this.model = new EthernetPortModel()); }
        }

        /// <summary>
        /// Gets the green LED pin view model.
        /// </summary>
        /// <value>
        /// The green LED pin view model.
        /// </value>
        public PinSelectorViewModel GreenLedPinViewModel
        {
            // The selector is cached under this key and offers only the reserved pin names, so the
            // LED pins can only be chosen from pins this peripheral already holds.
            get { return this.CreateOrGetPinSelector("GreenLedPinViewModel", this.DefaultReservedPinNames, this.Model.GreenLedPinModel); }
        }

        /// <summary>
        /// Gets the yellow LED pin view model.
        /// </summary>
        /// <value>
        /// The yellow LED pin view model.
        /// </value>
        public PinSelectorViewModel YellowLedPinViewModel
        {
            get { return this.CreateOrGetPinSelector("YellowLedPinViewModel", this.DefaultReservedPinNames, this.Model.YellowLedPinModel); }
        }

        /// <summary>
        /// Gets the pin list.
        /// </summary>
        /// <value>
        /// The pin list, in a newline separated string.
        /// </value>
        public string PinList
        {
            get
            {
                // Only constraints with an owner are listed. These are the reserved pins; the
                // other bank 2 pins carry no owner and are left out. The result is sorted by name,
                // so "DIO_40" comes before "DIO_40_N".
                return string.Join(
                    Environment.NewLine,
                    this.DefaultPinConstraints.Where(constraint => constraint.Owner.IsSet)
                        .OrderBy(constraint => constraint.Name.Value)
                        .Select(constraint => constraint.Name.Value));
            }
        }

        /// <summary>
        /// Gets the type name.
        /// </summary>
        public override string TypeName
        {
            get { return DialogStrings.Eth2TypeName; }
        }

        /// <summary>
        /// Gets the description.
        /// </summary>
        public override string Description
        {
            get
            {
                return DialogStrings.Eth2TypeName;
            }
        }

        /// <summary>
        /// Gets the warning or error text to display
        /// </summary>
        public override string WarningText
        {
            get { return string.Empty; }
        }

        /// <summary>
        /// Gets or sets the name.
        /// </summary>
        /// <value>
        /// The name.
        /// </value>
        public override string Name
        {
            get
            {
                return this.Model.Name;
            }

            set
            {
                this.Model.Name = value;

                // The reserved constraints carry the owner's name, so they are built again on
                // next access.
                this.defaultPinConstraints = null;
            }
        }

        /// <summary>
        /// Gets or sets a value indicating whether this <see cref="EthernetPort"/> is enabled.
        /// </summary>
        /// <value>
        ///   <c>true</c> if enabled; otherwise, <c>false</c>.
        /// </value>
        public override bool Enabled
        {
            get
            {
                return this.Model.Enabled;
            }

            set
            {
                // The update event is raised only on an actual change, so setting the same value
                // twice does not trigger a pin recalculation.
                if (!value.Equals(this.Enabled))
                {
                    this.Model.Enabled = value;
                    this.OnPinConstraintsUpdated(this, EventArgs.Empty);
                }
            }
        }

        /// <summary>
        /// Gets the configuration dialog control
        /// </summary>
        public override UserControl ConfigurationDialog
        {
            get { return this.dialog ?? (this.dialog = new EthernetPortConfigurationDialog()); }
        }

        /// <summary>
        /// Gets the PinConstraint enumerable.
        /// </summary>
        /// <value>
        /// The pin constraints.
        /// </value>
        public override IEnumerable<PinConstraint> PinConstraints
        {
            get
            {
                // The defaults always come first. Each LED constraint is built fresh on every
                // enumeration and only while a pin is selected, using the name the peripheral has
                // at that moment.
                foreach (var constraint in this.DefaultPinConstraints)
                {
                    yield return constraint;
                }

                if (this.GreenLedPinViewModel.PinIsSelected)
                {
                    yield return new PinConstraint()
                    {
                        Owner = { Value = this.Name },
                        Name = { Value = this.GreenLedPinViewModel.SelectedPin }
                    };
                }

                if (this.YellowLedPinViewModel.PinIsSelected)
                {
                    yield return new PinConstraint()
                    {
                        Owner = { Value = this.Name },
                        Name = { Value = this.YellowLedPinViewModel.SelectedPin }
                    };
                }
            }
        }

        /// <summary>
        /// Gets the default pin constraints.
        /// </summary>
        /// <value>
        /// The default pin constraints.
        /// </value>
        private IEnumerable<PinConstraint> DefaultPinConstraints
        {
            get
            {
                // The list is built on first access and cached until the next rename, so its
                // owners always carry the current Name.
                return this.defaultPinConstraints ?? (this.defaultPinConstraints = this.InitializePinConstraints());
            }
        }

        /// <summary>
        /// Gets an enumerable of names of pins reserved for this peripheral.
        /// </summary>
        /// <value>
        /// an enumerable of names of pins reserved for this peripheral.
        /// </value>
        private IEnumerable<string> DefaultReservedPinNames
        {
            get
            {
                // This yields 28 names: 10 pairs for 40–49, one pair for 59, and 3 pairs for
                // 60–62. "{0,2:D2}" pads to two digits, giving for example "DIO_40" and
                // "DIO_40_N". The sequence is rebuilt on every enumeration.
                for (int i = 40; i <= 49; i++)
                {
                    yield return string.Format(CultureInfo.CurrentCulture, "DIO_{0,2:D2}", i);
                    yield return string.Format(CultureInfo.CurrentCulture, "DIO_{0,2:D2}_N", i);
                }

                yield return string.Format(CultureInfo.CurrentCulture, "DIO_{0,2:D2}", 59);
                yield return string.Format(CultureInfo.CurrentCulture, "DIO_{0,2:D2}_N", 59);

                for (int i = 60; i <= 62; i++)
                {
                    yield return string.Format(CultureInfo.CurrentCulture, "DIO_{0,2:D2}", i);
                    yield return string.Format(CultureInfo.CurrentCulture, "DIO_{0,2:D2}_N", i);
                }
            }
        }

        /// <summary>
        /// Generates the custom constraints.
        /// </summary>
        /// <param name="target">The target.</param>
        /// <param name="version">The version.</param>
        /// <returns>The constraints</returns>
        public override string GenerateCustomConstraints(ITarget target, double version)
        {
            // The constraint text depends only on the version; it does not use the model.
            EthernetPortXdcTemplate template = new EthernetPortXdcTemplate(version);
            string constraints = template.TransformText();
            return constraints;
        }

        /// <summary>
        /// Generates the vhdl.
        /// </summary>
        /// <param name="target">The target.</param>
        /// <param name="version">The version.</param>
        /// <returns>The vhdl</returns>
        public override string GenerateVHDL(ITarget target, double version)
        {
            // The generated VHDL reflects the model's current settings, including the chosen LED
            // pins.
            EthernetPortTemplate template = new EthernetPortTemplate(this.Model, version);
            string vhdl = template.TransformText();
            return vhdl;
        }

        /// <summary>
        /// Gets the peripheral for the target.
        /// </summary>
        /// <param name="target">The target.</param>
        /// <param name="version">The version to get.</param>
        /// <returns>A list of ethernet peripherals valid for the given target and version.</returns>
        public override IEnumerable<IPeripheral> GetPeripheralsForTarget(ITarget target, double version)
        {
            Collection<EthernetPort> peripherals = new Collection<EthernetPort>();
            // Only a Tecate target gets a peripheral: one instance named "Eth2". Any other target
            // gets an empty collection.
            if (target is TecateTargetModel)
            {
                EthernetPort ethernetPort = new EthernetPort()
                {
                    Name = "Eth2",
                };
                peripherals.Add(ethernetPort);
            }

            return peripherals;
        }

        /// <summary>
        /// Determines whether this peripheral supports the specified target.
        /// </summary>
        /// <param name="target">The target.</param>
        /// <returns>true if this peripheral supports the given target.</returns>
        public bool SupportsTarget(ITarget target)
        {
            return true;
        }

        /// <summary>
        /// Initializes the pin constraints.
        /// </summary>
        /// <returns>The constraints.</returns>
        private List<PinConstraint> InitializePinConstraints()
        {
            List<PinConstraint> constraints = new List<PinConstraint>();

            foreach (string pinName in this.DefaultReservedPinNames)
            {
                PinConstraint constraint = new PinConstraint()
                {
                    Name = { Value = pinName }
                };

                // The result is dereferenced right away, so every reserved name must exist in the
                // pin bag or this throws.
                var pin = PinBag.Instance.GetPin(pinName);
                constraint.IOStandard.Value = pin.IOStandard.Value;
                // The pin's own settings are copied and marked custom. The voltage level is forced
                // to LVCMOS33 and left non-custom.
                constraint.IOStandard.IsCustom = true;
                constraint.VoltageLevel.Value = VoltageLevel.Vcco_lvcmos33;
                constraint.VoltageLevel.IsCustom = false;
                constraint.Slew.Value = pin.Slew.Value;
                constraint.Slew.IsCustom = true;
                constraint.DriveStrength.Value = pin.DriveStrength.Value;
                constraint.DriveStrength.IsCustom = true;
                constraint.Pull.Value = pin.Pull.Value;
                constraint.Pull.IsCustom = true;
                constraint.Direction.Value = pin.Direction.Value;
                constraint.Direction.IsCustom = true;  
                // Ownership is what marks these pins as reserved and puts them in PinList.
                constraint.Owner.Value = this.Name;
                constraints.Add(constraint);
            }

            // This takes the bank 2 pins outside the reserved set. The reserved-name sequence is
            // regenerated for each pin checked.
            var remainingPins = PinBag.Instance.Pins
                        .Where(pin => pin.Bank == 2)
                        .Where(pin => !this.DefaultReservedPinNames.Contains(pin.Name));
            foreach (var pin in remainingPins)
            {
                // These pins get only the bank voltage and no owner, so they stay available to
                // others while keeping bank 2 at LVCMOS33.
                PinConstraint constraint = new PinConstraint()
                {
                    Name = { Value = pin.Name },
                    VoltageLevel = { Value = VoltageLevel.Vcco_lvcmos33 }
                };
                
                constraints.Add(constraint);
            }

            return constraints;
        }
    }
}
