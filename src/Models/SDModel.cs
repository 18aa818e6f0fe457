using System.Runtime.Serialization;

namespace NationalInstruments.GalriBex.PeripheralLib.Models
{
    [DataContract]
    public class SDModel : PeripheralModelBase
    {
        /// <summary>
        /// Every pin model is created here so that a new slot never holds null selectors.
        /// </summary>
        public SDModel()
        {
            BPPinModel = new PinSelectorModel();
            WPPinModel = new PinSelectorModel();
            CDPinModel = new PinSelectorModel();
            ClockPinModel = new PinSelectorModel();
            LedPinModel = new PinSelectorModel();
            CmdPinModel = new PinSelectorModel();
            Data0PinModel = new PinSelectorModel();
            Data1PinModel = new PinSelectorModel();
            Data2PinModel = new PinSelectorModel();
            Data3PinModel = new PinSelectorModel();
        }

        [DataMember]
        public PinSelectorModel BPPinModel { get; set; }

        [DataMember]
        public PinSelectorModel WPPinModel { get; set; }

        [DataMember]
        public PinSelectorModel CDPinModel { get; set; }

        [DataMember]
        public PinSelectorModel ClockPinModel { get; set; }

        [DataMember]
        public PinSelectorModel LedPinModel { get; set; }

        [DataMember]
        public PinSelectorModel CmdPinModel { get; set; }

        [DataMember]
        public PinSelectorModel Data0PinModel { get; set; }

        [DataMember]
        public PinSelectorModel Data1PinModel { get; set; }

        [DataMember]
        public PinSelectorModel Data2PinModel { get; set; }

        [DataMember]
        public PinSelectorModel Data3PinModel { get; set; }
    }
}
