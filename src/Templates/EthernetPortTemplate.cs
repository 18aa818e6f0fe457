using NationalInstruments.GalriBex.PeripheralLib.Models;

namespace NationalInstruments.GalriBex.PeripheralLib.Templates
{
    [System.CodeDom.Compiler.GeneratedCode("Microsoft.VisualStudio.TextTemplating", "11.0.0.0")]
    public class EthernetPortTemplate : TextTemplateBase
    {
        private readonly EthernetPortModel model;

        /// <summary>
        /// The version is taken as the host hands it on; the LED routing does not depend on it.
        /// </summary>
        public EthernetPortTemplate(EthernetPortModel model, double version)
        {
            this.model = model;
        }

        public virtual string TransformText()
        {
            if (this.model.Enabled)
            {
                this.WritePinOutput(this.model.GreenLedPinModel, this.GreenLedSignalName);
                this.WritePinOutput(this.model.YellowLedPinModel, this.YellowLedSignalName);
            }

            return this.GenerationEnvironment.ToString();
        }

        public string GreenLedSignalName { get { return "a" + this.model.Name + "LedGreen"; } }

        public string YellowLedSignalName { get { return "a" + this.model.Name + "LedYellow"; } }
    }
}
