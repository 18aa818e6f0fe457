using System;
using System.Globalization;
using System.Text;
using NationalInstruments.GalriBex.ClipWizardApp.Utilities;
using NationalInstruments.GalriBex.PeripheralLib.Models;

namespace NationalInstruments.GalriBex.PeripheralLib.Templates
{
    /// <summary>
    /// What the generated templates write through: the text so far and a culture-invariant
    /// conversion of the values they write.
    /// </summary>
    public class TextTemplateBase
    {
        private readonly StringBuilder generationEnvironment = new StringBuilder();

        private readonly ToStringInstanceHelper toStringHelper = new ToStringInstanceHelper();

        /// <summary>
        /// Accumulates everything written, so each TransformText call appends to the earlier text.
        /// </summary>
        protected StringBuilder GenerationEnvironment
        {
            get { return this.generationEnvironment; }
        }

        public ToStringInstanceHelper ToStringHelper
        {
            get { return this.toStringHelper; }
        }

        public void Write(string textToAppend)
        {
            this.generationEnvironment.Append(textToAppend);
        }

        /// <summary>
        /// Drives a selected pin from the signal: "pin_out &lt;= signal;" and "pin_enable &lt;= '1';".
        /// An unselected pin writes nothing.
        /// </summary>
        protected void WritePinOutput(PinSelectorModel pinModel, string signal)
        {
            if (!pinModel.PinIsSelected)
            {
                return;
            }

            this.Write(this.ToStringHelper.ToStringWithCulture(WizardCommon.VHDLConnectionString(pinModel.SelectedPin, string.Empty, "_out")));
            this.Write(" <= ");
            this.Write(this.ToStringHelper.ToStringWithCulture(signal));
            this.Write(";\r\n");
            this.Write(this.ToStringHelper.ToStringWithCulture(WizardCommon.VHDLConnectionString(pinModel.SelectedPin, string.Empty, "_enable")));
            this.Write(" <= '1';\r\n");
        }

        public class ToStringInstanceHelper
        {
            public string ToStringWithCulture(object objectToConvert)
            {
                if (objectToConvert == null)
                {
                    throw new ArgumentNullException("objectToConvert");
                }

                var formattable = objectToConvert as IFormattable;
                return formattable != null ? formattable.ToString(null, CultureInfo.InvariantCulture) : objectToConvert.ToString();
            }
        }
    }

    public class CanPeripheralTemplateBase : TextTemplateBase { }

    public class SDPeripheralTemplateBase : TextTemplateBase { }

    public class SDPeripheralXdcTemplateBase : TextTemplateBase { }

    public class SerialPeripheralXdcTemplateBase : TextTemplateBase { }

    public class TecateCustomSerial1PeripheralTemplateBase : TextTemplateBase { }
}
