using System.Collections.Generic;
using System.Linq;
using NationalInstruments.GalriBex.ClipWizardApp.Models;
using NationalInstruments.GalriBex.PeripheralLib.Example;
using NationalInstruments.GalriBex.PeripheralLib.ViewModels;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace NationalInstruments.GalriBex.PeripheralLib.Tests
{
    /// <summary>
    /// The peripherals that the host offers for a target, on a freshly filled board.
    /// </summary>
    internal static class Offered
    {
        public static List<IPeripheral> On(string targetName, out ITarget target)
        {
            Host.FillBoard();
            target = Host.CreateTarget(targetName);
            return Host.OfferPeripherals(target);
        }

        public static T Named<T>(this IEnumerable<IPeripheral> peripherals, string name)
        {
            return (T)peripherals.Single(peripheral => peripheral.Name == name);
        }

        /// <summary>
        /// Selects pinPrefix + 0 on the first selector, pinPrefix + 1 on the second, and so on.
        /// </summary>
        public static void SelectInOrder(string pinPrefix, params PinSelectorViewModel[] selectors)
        {
            for (int i = 0; i < selectors.Length; i++)
            {
                selectors[i].SelectedPin = pinPrefix + i;
            }
        }

        /// <summary>
        /// Generated text is written with "\r\n" line ends.
        /// </summary>
        public static string Lines(params string[] lines)
        {
            return string.Concat(lines.Select(line => line + "\r\n"));
        }
    }
}
