using System.Runtime.Serialization;

namespace NationalInstruments.GalriBex.PeripheralLib.Models
{
    [DataContract]
    public class SerialPortModel : PeripheralModelBase
    {
        /// <summary>
        /// Every pin model is created here so that a new port never holds null selectors.
        /// </summary>
        public SerialPortModel()
        {
            TXPinModel = new PinSelectorModel();
            RXPinModel = new PinSelectorModel();
            CTSPinModel = new PinSelectorModel();
            RTSPinModel = new PinSelectorModel();
            DTRPinModel = new PinSelectorModel();
            DSRPinModel = new PinSelectorModel();
            RingIndicatorPinModel = new PinSelectorModel();
            DCDPinModel = new PinSelectorModel();
            RS485TXEnablePinModel = new PinSelectorModel();
            RS485RXEnablePinModel = new PinSelectorModel();
        }

        [DataMember]
        public int BaseAddress { get; set; }

        [DataMember]
        public bool Serial485Support { get; set; }

        [DataMember]
        public PinSelectorModel TXPinModel { get; set; }

        [DataMember]
        public PinSelectorModel RXPinModel { get; set; }

        [DataMember]
        public PinSelectorModel CTSPinModel { get; set; }

        [DataMember]
        public PinSelectorModel RTSPinModel { get; set; }

        [DataMember]
        public PinSelectorModel DTRPinModel { get; set; }

        [DataMember]
        public PinSelectorModel DSRPinModel { get; set; }

        [DataMember]
        public PinSelectorModel RingIndicatorPinModel { get; set; }

        [DataMember]
        public PinSelectorModel DCDPinModel { get; set; }

        [DataMember]
        public PinSelectorModel RS485TXEnablePinModel { get; set; }

        [DataMember]
        public PinSelectorModel RS485RXEnablePinModel { get; set; }
    }
}
