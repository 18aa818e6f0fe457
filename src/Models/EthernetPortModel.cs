using System.Runtime.Serialization;

namespace NationalInstruments.GalriBex.PeripheralLib.Models
{
    [DataContract]
    public class EthernetPortModel : PeripheralModelBase
    {
        /// <summary>
        /// Both LED pin models are created here so that a new port never holds null selectors.
        /// </summary>
        public EthernetPortModel()
        {
            GreenLedPinModel = new PinSelectorModel();
            YellowLedPinModel = new PinSelectorModel();
        }

        [DataMember]
        public PinSelectorModel GreenLedPinModel { get; set; }

        [DataMember]
        public PinSelectorModel YellowLedPinModel { get; set; }
    }
}
