// Stand-in for the host wizard's shared helpers: the VHDL constants, how a selected pin becomes
// a VHDL or XDC name, and which pins are taken along with their pair.
namespace NationalInstruments.GalriBex.ClipWizardApp.Utilities
{
    using NationalInstruments.GalriBex.ClipWizardApp.Models;

    public static class WizardCommon
    {
        public const string VHDLZeroString = "'0'";

        public const string VHDLOneString = "'1'";

        public const string VHDLOpenString = "open";

        /// <summary>
        /// The pin's signal with the suffix ("DIO_05" and "_in" give "DIO_05_in"), or the
        /// fallback when no pin is given.
        /// </summary>
        public static string VHDLConnectionString(string pin, string fallback, string suffix)
        {
            return string.IsNullOrEmpty(pin) ? fallback : pin + suffix;
        }

        public static string XDCConnectionString(string pin, string fallback)
        {
            return string.IsNullOrEmpty(pin) ? fallback : pin;
        }

        /// <summary>
        /// True for the N side of a pair whose P side has an owner: the pair is taken together.
        /// </summary>
        public static bool IsMastered(Pin pin, PinBag bag)
        {
            if (!pin.Name.EndsWith("_N"))
            {
                return false;
            }

            Pin master = bag.GetPin(pin.Name.Substring(0, pin.Name.Length - 2));
            return master != null && master.Owner.IsSet;
        }
    }
}
