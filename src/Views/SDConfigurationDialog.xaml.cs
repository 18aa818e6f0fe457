/*
 * Code-behind for the SD configuration view; the constructor only loads its XAML layout via
 * InitializeComponent.
 */
using System.Windows.Controls;

namespace NationalInstruments.GalriBex.PeripheralLib.Views
{
    /// <summary>
    /// Interaction logic for SDConfigurationDialog.xaml
    /// </summary>
    public partial class SDConfigurationDialog : UserControl
    {
        public SDConfigurationDialog()
        {
            this.InitializeComponent();
        }
    }
}
