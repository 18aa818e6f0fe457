/*
 * Serializable CAN port settings: a port number and RX, TX and RS pin selections.
 */
using System.Runtime.Serialization;
using NationalInstruments.GalriBex.PeripheralLib.ViewModels;

namespace NationalInstruments.GalriBex.PeripheralLib.Models
{
    [DataContract]
    public class CanPortModel : PeripheralModelBase
    {
        /// <summary>
        /// Gives every pin slot a model up front so a new port never has a null selector.
        /// </summary>
        public CanPortModel()
        {
            RSPinModel = new PinSelectorModel();
            TXPinModel = new PinSelectorModel();
            RXPinModel = new PinSelectorModel();
        }
		
        [DataMember]
        public int PortNumber { get; set; }

        [DataMember]
        public PinSelectorModel RXPinModel { get; set; }

        [DataMember]
        public PinSelectorModel TXPinModel { get; set; }

        [DataMember]
        public PinSelectorModel RSPinModel { get; set; }
    }
}   
