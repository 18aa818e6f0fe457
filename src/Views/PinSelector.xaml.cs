/*
 * Code-behind that only loads the pin selector's XAML layout.
 */
using System.Windows.Controls;

namespace NationalInstruments.GalriBex.PeripheralLib.Views
{
    public partial class PinSelector : UserControl
    {
        public PinSelector()
        {
            InitializeComponent();
        }
    }
}
