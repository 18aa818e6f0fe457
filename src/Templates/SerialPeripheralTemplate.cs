using NationalInstruments.GalriBex.ClipWizardApp.Models;
using NationalInstruments.GalriBex.ClipWizardApp.Utilities;
using NationalInstruments.GalriBex.PeripheralLib.Models;

namespace NationalInstruments.GalriBex.PeripheralLib.Templates
{
    [System.CodeDom.Compiler.GeneratedCode("Microsoft.VisualStudio.TextTemplating", "11.0.0.0")]
    public class SerialPeripheralTemplate : TextTemplateBase
    {
        private readonly SerialPortModel model;

        private readonly SerialPortData portData;

        public SerialPeripheralTemplate(SerialPortModel model, SerialPortData portData)
        {
            this.model = model;
            this.portData = portData;
        }

        public virtual string TransformText()
        {
            this.WriteInput("Rx", this.RxHDLName);

            if (!this.Serial485)
            {
                this.WriteInput("Cts_n", this.CtsHDLName);
                this.WriteInput("Dsr_n", this.DsrHDLName);
                this.WriteInput("Ri_n", this.RingIndicatorHDLName);
                this.WriteInput("Dcd_n", this.DcdHDLName);
            }

            if (this.PortEnabled)
            {
                this.WritePinOutput(this.model.TXPinModel, this.SignalName + "Tx");

                if (this.Serial485)
                {
                    this.WritePinOutput(this.model.RS485TXEnablePinModel, this.SignalName + "TxEn");
                    this.WritePinOutput(this.model.RS485RXEnablePinModel, this.SignalName + "RxEn");
                }
                else
                {
                    this.WritePinOutput(this.model.RTSPinModel, this.SignalName + "Rts_n");
                    this.WritePinOutput(this.model.DTRPinModel, this.SignalName + "Dtr_n");
                }
            }

            return this.GenerationEnvironment.ToString();
        }

        public bool PortEnabled { get { return this.model.Enabled; } }

        public bool Serial485 { get { return this.model.Serial485Support; } }

        /// <summary>
        /// The prefix of the port's signals, for example "aSerial2".
        /// </summary>
        public string SignalName { get { return "a" + this.portData.name; } }

        public string RxHDLName { get { return this.InputHDLName(this.model.RXPinModel, WizardCommon.VHDLOneString); } }

        public string CtsHDLName { get { return this.InputHDLName(this.model.CTSPinModel, WizardCommon.VHDLZeroString); } }

        public string DsrHDLName { get { return this.InputHDLName(this.model.DSRPinModel, WizardCommon.VHDLZeroString); } }

        public string RingIndicatorHDLName { get { return this.InputHDLName(this.model.RingIndicatorPinModel, WizardCommon.VHDLOneString); } }

        public string DcdHDLName { get { return this.InputHDLName(this.model.DCDPinModel, WizardCommon.VHDLZeroString); } }

        /// <summary>
        /// The pin's input while the port is enabled and the pin selected, else the idle level.
        /// </summary>
        private string InputHDLName(PinSelectorModel pinModel, string idleLevel)
        {
            return this.PortEnabled ? WizardCommon.VHDLConnectionString(pinModel.SelectedPin, idleLevel, "_in") : idleLevel;
        }

        private void WriteInput(string signal, string source)
        {
            this.Write(this.ToStringHelper.ToStringWithCulture(this.SignalName + signal));
            this.Write(" <= ");
            this.Write(this.ToStringHelper.ToStringWithCulture(source));
            this.Write(";\r\n");
        }
    }
}
