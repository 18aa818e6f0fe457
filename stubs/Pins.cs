// Stand-in for the host wizard's pin models: the board's pins, the constraints that peripherals
// place on them, and the shared bag that the host fills with the board's pins.
using System.Collections.Generic;
using System.Linq;

namespace NationalInstruments.GalriBex.ClipWizardApp.Models
{
    /// <summary>
    /// One setting of a pin or constraint. IsSet is true while Value holds a non-null value.
    /// </summary>
    public class Setting<T>
    {
        private T value;

        public T Value
        {
            get { return this.value; }
            set
            {
                this.value = value;
                IsSet = value != null;
            }
        }

        public bool IsCustom { get; set; }

        public bool IsSet { get; private set; }
    }

    public class Pin
    {
        public Pin()
        {
            Owner = new Setting<string>();
            IOStandard = new Setting<string>();
            Slew = new Setting<string>();
            DriveStrength = new Setting<string>();
            Pull = new Setting<string>();
            Direction = new Setting<Direction>();
        }

        public string Name { get; set; }

        public int Bank { get; set; }

        public Setting<string> Owner { get; private set; }

        public Setting<string> IOStandard { get; private set; }

        public Setting<string> Slew { get; private set; }

        public Setting<string> DriveStrength { get; private set; }

        public Setting<string> Pull { get; private set; }

        public Setting<Direction> Direction { get; private set; }
    }

    public class PinConstraint
    {
        public PinConstraint()
        {
            Name = new Setting<string>();
            Owner = new Setting<string>();
            IOStandard = new Setting<string>();
            VoltageLevel = new Setting<VoltageLevel>();
            Slew = new Setting<string>();
            DriveStrength = new Setting<string>();
            Pull = new Setting<string>();
            Direction = new Setting<Direction>();
        }

        public Setting<string> Name { get; private set; }

        public Setting<string> Owner { get; private set; }

        public Setting<string> IOStandard { get; private set; }

        public Setting<VoltageLevel> VoltageLevel { get; private set; }

        public Setting<string> Slew { get; private set; }

        public Setting<string> DriveStrength { get; private set; }

        public Setting<string> Pull { get; private set; }

        public Setting<Direction> Direction { get; private set; }
    }

    /// <summary>
    /// The board's pins, shared by every peripheral; the host fills Pins.
    /// </summary>
    public class PinBag
    {
        private static readonly PinBag instance = new PinBag();

        private PinBag()
        {
            Pins = new List<Pin>();
        }

        public static PinBag Instance
        {
            get { return instance; }
        }

        public List<Pin> Pins { get; private set; }

        public Pin GetPin(string name)
        {
            return Pins.FirstOrDefault(pin => pin.Name == name);
        }
    }
}
