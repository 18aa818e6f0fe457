// Stand-in for the host wizard's peripheral and target contracts: only the members that the
// peripheral library and the example program use. The real wizard is not available here.
using System;
using System.Collections.Generic;

namespace NationalInstruments.GalriBex.ClipWizardApp.Models
{
    /// <summary>
    /// A peripheral as the host sees it. ConfigurationDialog is left out on purpose: declaring a
    /// WPF type here would make the runtime load WPF for every implementer.
    /// </summary>
    public interface IPeripheral
    {
        string Name { get; set; }

        string Description { get; }

        bool Enabled { get; set; }

        bool CanEnable { get; }

        string WarningText { get; }

        IEnumerable<PinConstraint> PinConstraints { get; }

        event EventHandler PinConstraintsUpdated;

        IEnumerable<IPeripheral> GetPeripheralsForTarget(ITarget target, double version);

        string GenerateVHDL(ITarget target, double version);

        string GenerateCustomConstraints(ITarget target, double version);
    }

    public interface ITarget
    {
        IEnumerable<SerialPortData> serialPortData();
    }

    public class SerialPortData
    {
        public string name;

        public int baseAddress;

        public bool is485;
    }

    public enum Direction
    {
        InputToCLIP,
        Output,
        Bidirectional
    }

    public enum VoltageLevel
    {
        Vcco_lvcmos33
    }
}
