/*
 * Code-behind for the Serial1 configuration view. Its constructor only loads the layout defined in
 * XAML.
 */
namespace NationalInstruments.GalriBex.PeripheralLib.Views
{
    using System.Windows.Controls;

    public partial class TecateCustomSerial1PeripheralConfigurationDialog : UserControl
    {
        public TecateCustomSerial1PeripheralConfigurationDialog()
        {
            InitializeComponent();
        }
    }
}
