// The start: plays the host wizard (see Host.cs), applies each argument as the configuration
// dialogs' bindings would, and prints what each enabled peripheral generates.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using NationalInstruments.GalriBex.ClipWizardApp.Models;
using NationalInstruments.GalriBex.PeripheralLib.ViewModels;

namespace NationalInstruments.GalriBex.PeripheralLib.Example
{
    public static class Program
    {
        public static int Main(string[] args)
        {
            ITarget target = args.Length > 0 ? Host.CreateTarget(args[0]) : null;
            if (target == null)
            {
                Console.Error.WriteLine("usage: Example <Tecate|Myvi|Alza> [Peripheral.Property=Value ...]");
                return 1;
            }

            Host.FillBoard();
            var peripherals = Host.OfferPeripherals(target);
            Console.WriteLine("Peripherals: " + string.Join(", ", peripherals.Select(peripheral => peripheral.Name)));

            foreach (string setting in args.Skip(1))
            {
                string error = Apply(peripherals, setting);
                if (error != null)
                {
                    Console.Error.WriteLine(error);
                    return 1;
                }
            }

            foreach (var peripheral in peripherals.Where(peripheral => peripheral.Enabled))
            {
                Console.WriteLine();
                Console.WriteLine("== " + peripheral.Name + ": " + peripheral.Description);
                Console.WriteLine("CanEnable: " + peripheral.CanEnable);
                Console.WriteLine("Warnings:");
                Console.Write(peripheral.WarningText);
                Console.WriteLine("Pin constraints:");
                foreach (var constraint in peripheral.PinConstraints)
                {
                    Console.WriteLine("  {0} owner={1} direction={2}", constraint.Name.Value, constraint.Owner.Value, constraint.Direction.IsSet ? constraint.Direction.Value.ToString() : "-");
                }

                Console.WriteLine("VHDL:");
                Console.Write(peripheral.GenerateVHDL(target, Host.Version));
                Console.WriteLine("Constraints:");
                Console.Write(peripheral.GenerateCustomConstraints(target, Host.Version));
            }

            return 0;
        }

        /// <summary>
        /// Sets Peripheral.Property=Value; a pin selector gets the value as its selected pin.
        /// Returns an error text, or null on success.
        /// </summary>
        private static string Apply(IEnumerable<IPeripheral> peripherals, string setting)
        {
            int dot = setting.IndexOf('.');
            int equals = setting.IndexOf('=');
            if (dot < 0 || equals < dot)
            {
                return "not Peripheral.Property=Value: " + setting;
            }

            string name = setting.Substring(0, dot);
            string propertyName = setting.Substring(dot + 1, equals - dot - 1);
            string value = setting.Substring(equals + 1);
            var peripheral = peripherals.FirstOrDefault(candidate => candidate.Name == name);
            if (peripheral == null)
            {
                return "unknown peripheral: " + name;
            }

            // GetProperty, not GetProperties: listing every property would load WPF's types.
            var property = peripheral.GetType().GetProperty(propertyName);
            if (property == null)
            {
                return "unknown property of " + name + ": " + propertyName;
            }

            if (typeof(PinSelectorViewModel).IsAssignableFrom(property.PropertyType))
            {
                ((PinSelectorViewModel)property.GetValue(peripheral)).SelectedPin = value;
            }
            else
            {
                property.SetValue(peripheral, Convert.ChangeType(value, property.PropertyType, CultureInfo.InvariantCulture));
            }

            return null;
        }
    }
}
