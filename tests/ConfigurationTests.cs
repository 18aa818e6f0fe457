/*
 * Round-trips a CanPortModel through DataContractSerializer in memory and checks that the name,
 * port number, enabled flag and all three pin selections survive. The RX pin is never set, so it
 * must come back null.
 */
using System.IO;
using System.Runtime.Serialization;
using NationalInstruments.GalriBex.PeripheralLib.Models;
using Xunit;

namespace NationalInstruments.GalriBex.PeripheralLib.Tests
{
    public class ConfigurationTests
    {
        [Fact]
        public void CanPortModelComesBackEqual()
        {
            var model = new CanPortModel { Name = "CAN1", PortNumber = 1, Enabled = true };
            model.TXPinModel.SelectedPin = "DIO_01";
            model.RSPinModel.SelectedPin = "DIO_03";
            var serializer = new DataContractSerializer(typeof(CanPortModel));
            var stream = new MemoryStream();
            serializer.WriteObject(stream, model);
            // Rewinds the stream written above; without this, ReadObject would start at the end
            // and find no data.
            stream.Position = 0;

            var copy = (CanPortModel)serializer.ReadObject(stream);

            Assert.Equal(
                new object[] { "CAN1", 1, true, "DIO_01", null, "DIO_03" },
                new object[] { copy.Name, copy.PortNumber, copy.Enabled, copy.TXPinModel.SelectedPin, copy.RXPinModel.SelectedPin, copy.RSPinModel.SelectedPin });
        }
    }
}
