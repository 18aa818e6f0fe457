using System;
using System.Collections.Generic;
using System.Linq;
using System.Runtime.Serialization;
using NationalInstruments.GalriBex.ClipWizardApp.Models;
using NationalInstruments.GalriBex.ClipWizardApp.Models.TargetModels;
using NationalInstruments.GalriBex.ClipWizardApp.ViewModels;
using NationalInstruments.GalriBex.PeripheralLib.Models;

namespace NationalInstruments.GalriBex.PeripheralLib.ViewModels
{
    /// <summary>
    /// Base class for generic selectable peripheral types.
    /// </summary>
    [DataContract]
    public abstract class PinReservingPeripheralViewModelBase : IPeripheral, IPeripheralTypesForSerialization
    {
        /// <summary>
        /// Keyed by the caller-supplied selector name, so each name maps to exactly one selector
        /// for the lifetime of this peripheral.
        /// </summary>
        private Dictionary<string, PinSelectorViewModel> pinSelectorMap;

        /// <summary>
        /// Type name of a peripheral.
        /// <remarks>This function may potentially return lots of different strings dependent on the type.</remarks>
        /// </summary>
        /// <returns></returns>
        public abstract string TypeName { get; }

        /// <summary>
        /// Description of the peripheral.
        /// </summary>
        public abstract string Description { get; }

        /// <summary>
        /// Name of the peripheral.
        /// </summary>
        public abstract string Name { get; set; }

        /// <summary>
        /// Warning text to be displayed when constraints are not satisfied at this point.
        /// </summary>
        public abstract string WarningText { get; }

        /// <summary>
        /// Indicates whether the peripheral is enabled.
        /// </summary>
        public abstract bool Enabled { get; set; }

        /// <summary>
        /// User control which serves as the configuration dialog for the peripheral type
        /// </summary>
        public abstract System.Windows.Controls.UserControl ConfigurationDialog { get; }

        /// <summary>
        /// An event which is raised when something which could alter the list of
        /// constraints has changed.
        /// </summary>
        public event EventHandler PinConstraintsUpdated;

        /// <summary>
        /// Gets pin constraints
        /// </summary>
        public abstract IEnumerable<PinConstraint> PinConstraints { get; }

        /// <summary>
        /// Indicates whether a class can be enabled or not in its current configuration.
        /// If the selected configuration would produce a conflict of any kind,
        /// this property informs the UI that the peripheral cannot be enabled in its current
        /// state and should display a message indicating why if it happens to be enabled and
        /// allow it to be disabled.
        /// </summary>
        public bool CanEnable
        {
            // False as soon as two selected pin selectors share the same pin name; selectors with
            // no pin selected are ignored, so an empty map or no selections gives true.
            get
            {
                var selectedPins = new HashSet<string>();

                foreach (PinSelectorViewModel selector in PinSelectorMap.Values)
                {
                    if (!selector.PinIsSelected)
                    {
                        continue;
                    }

                    string pinName = selector.SelectedPin;

                    // A duplicate here means this peripheral would claim one physical pin twice,
                    // which is the conflict the UI must report.
                    if (selectedPins.Contains(pinName))
                    {
                        return false;
                    }

                    selectedPins.Add(pinName);
                }

                return true;
            }
        }

        /// <summary>
        /// Gets a collection of peripherals for a peripheral type
        /// </summary>
        /// <param name="target">Target</param>
        /// <param name="version">Software version.</param>
        /// <returns>Returns a collection of peripherals for a peripheral type</returns>
        public abstract IEnumerable<IPeripheral> GetPeripheralsForTarget(ITarget target, double version);

        /// <summary>
        /// Gets custom constraints.
        /// </summary>
        /// <returns>Returns custom constraints.</returns>
        public abstract string GenerateCustomConstraints(ITarget target, double version);

        /// <summary>
        /// Generates the VHDL source code for the peripheral type
        /// </summary>
        /// <param name="target">Target</param>
        /// <param name="version">Software version</param>
        /// <returns>VHDL source code</returns>
        public abstract string GenerateVHDL(ITarget target, double version);

        /// <summary>
        /// Parameterless so derived types can be constructed by object initializers and by the data
        /// contract serializer.
        /// </summary>
        protected PinReservingPeripheralViewModelBase()
        {
        }

        /// <summary>
        /// Gets the lookup for all pin selectors.
        /// <remarks>Not addressable via XAML, therefore is not a DataMember.</remarks>
        /// </summary>
        protected Dictionary<string, PinSelectorViewModel> PinSelectorMap
        {
            // Created on first access because the data contract serializer does not run
            // constructors or field initializers, so a deserialized instance would otherwise have
            // a null map.
            get
            {
                return pinSelectorMap ?? (pinSelectorMap = new Dictionary<string, PinSelectorViewModel>());
            }
        }

        /// <summary>
        /// Either pulls an existing pin selector view or constructs a new one from the given model.
        /// </summary>
        /// <param name="pinName">Pin type name.</param>
        /// <param name="pinSelectorModel">Pin selector model</param>
        /// <returns>Pin selector view model.</returns>
        protected PinSelectorViewModel CreateOrGetPinSelector(string pinName, PinSelectorModel pinSelectorModel)
        {
            // The first call for a name fixes the model; later calls with the same name return the
            // existing selector and ignore the model argument.
            if (!PinSelectorMap.ContainsKey(pinName))
            {
                // Create the selector and wire it up.
                PinSelectorMap.Add(pinName, new PinSelectorViewModel(pinName, pinSelectorModel));
                // Subscribed only once, at creation, so repeated property reads never stack
                // duplicate handlers.
                PinSelectorMap[pinName].SelectedPinUpdated += OnPinConstraintsUpdated;
            }

            return PinSelectorMap[pinName];
        }

        /// <summary>
        /// Either pulls an existing pin selector view or constructs a new one from the given model.
        /// Given a list of excluded pins all available will be excluded from listing.
        /// </summary>
        /// <param name="pinName">Pin type name.</param>
        /// <param name="excludedPins">A collection of pins to exclude from the pin selector.</param>
        /// <param name="pinSelectorModel">Pin selector model</param>
        /// <returns>Pin selector view model.</returns>
        protected PinSelectorViewModel CreateOrGetPinSelector(string pinName, IEnumerable<string> excludedPins, PinSelectorModel pinSelectorModel)
        {
            // Same rule as the other overload: the excluded pins only take effect if this is the
            // first request for the name.
            if (!PinSelectorMap.ContainsKey(pinName))
            {
                // Create the selector and wire it up.
                PinSelectorMap.Add(pinName, new ExcludingPinSelectorViewModel(pinName, excludedPins, pinSelectorModel));
                PinSelectorMap[pinName].SelectedPinUpdated += OnPinConstraintsUpdated;
            }

            return PinSelectorMap[pinName];
        }

        /// <summary>
        /// Handles pinListUpdated events from all pin selectors in the PinSelectorMap.
        /// When a PinConstraintsUpdated event fires in one pin selector, that event often changes the list
        /// of available pins in other peripheral pin selectors so we need to update those lists.
        /// </summary>
        protected virtual void OnPinConstraintsUpdated(object sender, EventArgs e)
        {
            // Outside listeners are told first so constraint lists elsewhere can refresh before
            // the sibling selectors rebuild their pin lists.
            if (PinConstraintsUpdated != null)
            {
                PinConstraintsUpdated(this, e);
            }

            // The sender is skipped so the selector that changed does not rebuild its own list;
            // when the peripheral itself is the sender, as from Enabled, every selector refreshes.
            foreach (PinSelectorViewModel selector in PinSelectorMap.Values.Where(selector => !selector.Equals(sender)))
            {
                selector.PinListUpdated();
            }
        }
    }
}
