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
            // This loads the empty XAML layout; the control has no content of its own.
            this.InitializeComponent();
        }
    }
}
