// Stand-in for the host wizard's target models: each target only reports the serial ports that
// its creator hands it.
using System.Collections.Generic;
using System.Linq;

namespace NationalInstruments.GalriBex.ClipWizardApp.Models.TargetModels
{
    public abstract class TargetModelBase : ITarget
    {
        private readonly List<SerialPortData> ports;

        protected TargetModelBase(IEnumerable<SerialPortData> ports)
        {
            this.ports = ports.ToList();
        }

        public IEnumerable<SerialPortData> serialPortData()
        {
            return ports;
        }
    }

    public class TecateTargetModel : TargetModelBase
    {
        public TecateTargetModel(params SerialPortData[] ports) : base(ports)
        {
        }
    }

    public class MyviTargetModel : TargetModelBase
    {
        public MyviTargetModel(params SerialPortData[] ports) : base(ports)
        {
        }
    }

    public class AlzaTargetModel : TargetModelBase
    {
        public AlzaTargetModel(params SerialPortData[] ports) : base(ports)
        {
        }
    }
}
