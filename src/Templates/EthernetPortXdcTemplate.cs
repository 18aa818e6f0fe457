namespace NationalInstruments.GalriBex.PeripheralLib.Templates
{
    [System.CodeDom.Compiler.GeneratedCode("Microsoft.VisualStudio.TextTemplating", "11.0.0.0")]
    public class EthernetPortXdcTemplate : TextTemplateBase
    {
        private readonly double version;

        public EthernetPortXdcTemplate(double version)
        {
            this.version = version;
        }

        public virtual string TransformText()
        {
            this.Write("\r\n#######################################################################\r\n# Eth2 (version ");
            this.Write(this.ToStringHelper.ToStringWithCulture(this.version));
            this.Write(")\r\n#######################################################################\r\n");
            // The LED signals only drive slow indicators, so no timing is checked through them.
            this.Write("set_false_path -through [get_nets aEth2LedGreen]\r\n");
            this.Write("set_false_path -through [get_nets aEth2LedYellow]\r\n");
            return this.GenerationEnvironment.ToString();
        }
    }
}
