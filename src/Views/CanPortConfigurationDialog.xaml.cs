/*
 * Code-behind for the CAN port configuration view; the constructor only loads its XAML layout
 * through InitializeComponent.
 */
using System.Windows.Controls;

namespace NationalInstruments.GalriBex.PeripheralLib.Views
{
    /// <summary>
    /// Interaction logic for CanPortConfigurationDialog.xaml
    /// </summary>
    public partial class CanPortConfigurationDialog : UserControl
    {
        public CanPortConfigurationDialog()
        {
            this.InitializeComponent();      
         }

    }
}
