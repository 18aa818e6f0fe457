/*
 * Provides a variant of the serial port peripheral that appears only on Tecate targets, as a
 * single port named Serial1. It reuses the base class's model and pin selectors but has its own
 * dialog, description and warning. It emits no custom constraints and builds its VHDL from its own
 * template using just the model. Unlike the base class, it never looks the port up in the target's
 * serial port data.
 */
namespace NationalInstruments.GalriBex.PeripheralLib.ViewModels
{
    using System.Collections.Generic;
    using System.Collections.ObjectModel;
    using System.Globalization;
    using System.Text;
    using System.Windows.Controls;
    using NationalInstruments.GalriBex.ClipWizardApp.Models;
    using NationalInstruments.GalriBex.ClipWizardApp.Models.TargetModels;
    using NationalInstruments.GalriBex.PeripheralLib.Localization;
    using NationalInstruments.GalriBex.PeripheralLib.Templates;
    using NationalInstruments.GalriBex.PeripheralLib.Views;
    using System.Runtime.Serialization;
    using NationalInstruments.GalriBex.PeripheralLib.Models;

    [DataContract]
    public class TecateCustomSerial1Peripheral : SerialPeripheral
    {
        /// <summary>
        /// Kept separate from the base class's private dialog field, so each class caches its own
        /// view.
        /// </summary>
        private UserControl dialog;

        public override string LongDescription
        {
            get { return string.Format(CultureInfo.CurrentCulture, DialogStrings.Serial1LongDescription, Name); }
        }

        public override string WarningText
        {
            get
            {
                StringBuilder warnings = new StringBuilder();
                // Unlike the base check, this runs whether or not the port is enabled and looks
                // only at the DCD pin. A missing DCD selection yields a two-line message.
                if (!Model.DCDPinModel.PinIsSelected)
                {
                    warnings.AppendLine(DialogStrings.Serial1SecurityErrorLine1Text);
                    warnings.AppendLine(DialogStrings.Serial1SecurityErrorLine2Text);
                }

                return warnings.ToString();
            }
        }

        public override string TypeName
        {
            get { return "Serial Port: No Rx Tx"; }
        }

        public override string Description
        {
            get { return DialogStrings.Serial1Description; }
        }

        public override UserControl ConfigurationDialog
        {
            get { return dialog ?? (dialog = new TecateCustomSerial1PeripheralConfigurationDialog()); }
        }

        public override IEnumerable<IPeripheral> GetPeripheralsForTarget(ITarget target, double version)
        {
            var retObs = new Collection<TecateCustomSerial1Peripheral>();
            // Any other target type, including null, gets an empty collection, so the option never
            // appears there.
            var t = target as TecateTargetModel;

            // only make this option available for Tecate targets
            if (null != t)
            {
                var newPer = new TecateCustomSerial1Peripheral
                {
                    Name = "Serial1",
                };

                retObs.Add(newPer);
            }

            return retObs;
        }

        public override string GenerateCustomConstraints(ITarget target, double version)
        {
            // An empty string means this peripheral contributes no constraint text.
            return string.Empty;
        }

        public override string GenerateVHDL(ITarget target, double version)
        {
            // Only the model is passed to the template, so Serial1 needs no entry in the target's
            // serial port list.
            var tpl = new TecateCustomSerial1PeripheralTemplate(Model);
            string constraints = tpl.TransformText();
            return constraints;
        }
    }
}
