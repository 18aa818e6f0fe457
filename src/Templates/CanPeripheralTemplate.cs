using System.Globalization;
using NationalInstruments.GalriBex.ClipWizardApp.Models;
using NationalInstruments.GalriBex.ClipWizardApp.Utilities;
using NationalInstruments.GalriBex.PeripheralLib.Models;

namespace NationalInstruments.GalriBex.PeripheralLib.Templates
{
    [System.CodeDom.Compiler.GeneratedCode("Microsoft.VisualStudio.TextTemplating", "11.0.0.0")]
    public class CanPeripheralTemplate : CanPeripheralTemplateBase
    {
        private readonly CanPortModel model;

        public CanPeripheralTemplate(CanPortModel model)
        {
            this.model = model;
        }

        public virtual string TransformText()
        {
            this.Write(this.ToStringHelper.ToStringWithCulture(this.RXPortName));
            this.Write(" <= ");
            this.Write(this.ToStringHelper.ToStringWithCulture(this.RxHDLName));
            this.Write(";\r\n");

            if (this.CanPortEnabled && this.TxPinSelected)
            {
                this.Write(this.ToStringHelper.ToStringWithCulture(this.TxHDLName));
                this.Write(" <= ");
                this.Write(this.ToStringHelper.ToStringWithCulture(this.TXPortName));
                this.Write(";\r\n");
                this.Write(this.ToStringHelper.ToStringWithCulture(this.TxEnHDLName));
                this.Write(" <= '1';\r\n");
            }

            if (this.CanPortEnabled && this.RsPinSelected)
            {
                this.Write(this.ToStringHelper.ToStringWithCulture(this.RsHDLName));
                this.Write(" <= ");
                this.Write(this.ToStringHelper.ToStringWithCulture(this.RSPortName));
                this.Write(";\r\n");
                this.Write(this.ToStringHelper.ToStringWithCulture(this.RsEnHDLName));
                this.Write(" <= '1';\r\n");
            }

            return this.GenerationEnvironment.ToString();
        }

        public bool CanPortEnabled { get { return this.model.Enabled; } }

        public string RXPortName { get { return string.Format(CultureInfo.CurrentCulture, "CAN{0}_rx", model.PortNumber); } }

        public string TXPortName { get { return string.Format(CultureInfo.CurrentCulture, "CAN{0}_tx", model.PortNumber); } }

        public string RSPortName { get { return string.Format(CultureInfo.CurrentCulture, "CAN{0}_rs", model.PortNumber); } }

        public bool TxPinSelected { get { return this.model.TXPinModel.PinIsSelected; } }

        public bool RsPinSelected { get { return this.model.RSPinModel.PinIsSelected; } }

        public bool RxPinSelected { get { return this.model.RXPinModel.PinIsSelected; } }

        public string TxHDLName { get { return WizardCommon.VHDLConnectionString(model.TXPinModel.SelectedPin, string.Empty, "_out"); } }

        public string TxEnHDLName { get { return WizardCommon.VHDLConnectionString(model.TXPinModel.SelectedPin, string.Empty, "_enable"); } }

        public string RsHDLName { get { return WizardCommon.VHDLConnectionString(model.RSPinModel.SelectedPin, string.Empty, "_out"); } }

        public string RsEnHDLName { get { return WizardCommon.VHDLConnectionString(model.RSPinModel.SelectedPin, string.Empty, "_enable"); } }

        public string RxHDLName
        {
            get
            {
                return this.CanPortEnabled ? WizardCommon.VHDLConnectionString(model.RXPinModel.SelectedPin, WizardCommon.VHDLZeroString, "_in") : WizardCommon.VHDLZeroString;
            }
        }
    }
}
