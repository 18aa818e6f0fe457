using System.Runtime.Serialization;

namespace NationalInstruments.GalriBex.PeripheralLib.Models
{
    /// <summary>
    /// What every peripheral keeps: its name and whether it is enabled.
    /// </summary>
    [DataContract]
    public class PeripheralModelBase
    {
        [DataMember]
        public string Name { get; set; }

        [DataMember]
        public bool Enabled { get; set; }
    }
}
