/*
 * Presents one pin choice as a bindable view model over a PinSelectorModel. An empty selection is
 * shown as the localized not-connected text and is stored back as null. Changing the choice writes
 * the model, raises SelectedPinUpdated and refreshes PinList. A subclass narrows the list by a
 * fixed set of excluded names.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using MvvmFoundation.Wpf;
using NationalInstruments.GalriBex.ClipWizardApp.Models;
using NationalInstruments.GalriBex.ClipWizardApp.Utilities;
using NationalInstruments.GalriBex.PeripheralLib.Models;
using LVResources = NationalInstruments.GalriBex.PeripheralLib.Localization.DialogStrings;

namespace NationalInstruments.GalriBex.PeripheralLib.ViewModels
{
    public class PinSelectorViewModel : ObservableObject
    {
        private PinSelectorModel model;

        /// <summary>
        /// The model is kept by reference, so selections are written straight into the
        /// PinSelectorModel that the owning model holds.
        /// </summary>
        public PinSelectorViewModel(string automationId, PinSelectorModel model)
        {
            this.model = model;
            AutomationId = automationId;
        }

        public event EventHandler SelectedPinUpdated;

        public bool PinIsSelected
        {
            get
            {
                return model.PinIsSelected;
            }
        }

        public string SelectedPin
        {
            get
            {
                if (!string.IsNullOrEmpty(model.SelectedPin))
                {
                    return model.SelectedPin;
                }
                return LVResources.NotConnectedText;
            }
            set
            {
                // Compares against the displayed value, so picking the placeholder while nothing
                // is connected does nothing.
                if (!value.Equals(SelectedPin))
                {
                    // Choosing the placeholder stores null, so the model never holds the display
                    // text.
                    string pinName = value.Equals(LVResources.NotConnectedText) ? null : value;
                    model.SelectedPin = pinName;
                    // The model is written before the event and the list notification, so handlers
                    // and the rebuilt list see the new choice.
                    OnSelectedPinUpdated(EventArgs.Empty);
                    RaisePropertyChanged("PinList");
                }
            }
        }

        public virtual IEnumerable<string> PinList
        {
            get
            {
                var pins = new List<string>(PinBag.Instance.Pins
                    .Where(pin => !pin.Owner.IsSet && !WizardCommon.IsMastered(pin, PinBag.Instance))
                    .Select(pin => pin.Name));
                pins.Insert(0, LVResources.NotConnectedText);
                // A selected pin that has an owner or is mastered is dropped by the filter above,
                // so it is put back at the front. Example: free pins A and B with C selected gives
                // C, not-connected, A, B.
                if (!pins.Contains(SelectedPin))
                {
                    pins.Insert(0, SelectedPin);
                }
                return pins;
            }
        }

        public string AutomationId { get; private set; }

        internal void PinListUpdated()
        {
            RaisePropertyChanged("PinList");
        }

        protected virtual void OnSelectedPinUpdated(EventArgs e)
        {
            // Copying the handler to a local means an unsubscribe between the null check and the
            // call cannot leave a null delegate.
            var handler = SelectedPinUpdated;
            if (handler != null)
            {
                handler(this, e);
            }
        }
    }

    public class ExcludingPinSelectorViewModel : PinSelectorViewModel
    {
        private readonly List<string> excludedPins;

        public ExcludingPinSelectorViewModel(string automationId, IEnumerable<string> excludedPins, PinSelectorModel pinSelectorModel)
            : base(automationId, pinSelectorModel)
        {
            // Copied at construction, so later changes to the caller's sequence do not affect
            // filtering.
            this.excludedPins = excludedPins.ToList();
        }

        public override IEnumerable<string> PinList
        {
            get
            {
                // Filters the finished base list, so an excluded name is removed even when it is
                // the current selection or the not-connected text.
                return base.PinList.Where(pinName => !excludedPins.Contains(pinName));
            }
        }
    }
}
