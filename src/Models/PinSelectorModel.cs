using System.Runtime.Serialization;

namespace NationalInstruments.GalriBex.PeripheralLib.Models
{
    /// <summary>
    /// The pin chosen for one signal.
    /// </summary>
    [DataContract]
    public class PinSelectorModel
    {
        /// <summary>
        /// The pin's name, or null when the signal is not connected.
        /// </summary>
        [DataMember]
        public string SelectedPin { get; set; }

        public bool PinIsSelected
        {
            get { return !string.IsNullOrEmpty(SelectedPin); }
        }
    }
}
