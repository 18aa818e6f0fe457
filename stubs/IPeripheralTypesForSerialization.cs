// Stand-in for the host wizard's marker of the peripheral types it serializes.
namespace NationalInstruments.GalriBex.ClipWizardApp.ViewModels
{
    public interface IPeripheralTypesForSerialization
    {
    }
}
