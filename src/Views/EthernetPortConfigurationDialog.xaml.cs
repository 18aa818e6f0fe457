namespace NationalInstruments.GalriBex.PeripheralLib.Views
{
    using System.Windows.Controls;

    /// <summary>
    /// Interaction logic for EthernetPortConfigurationDialog.xaml
    /// </summary>
    public partial class EthernetPortConfigurationDialog : UserControl
    {
        /// <summary>
        /// Initializes a new instance of the <see cref="EthernetPortConfigurationDialog" /> class.
        /// </summary>
        public EthernetPortConfigurationDialog()
        {
            // This loads the XAML layout: the reserved pin list and the two LED pin selectors.
            this.InitializeComponent();
        }
    }
}
