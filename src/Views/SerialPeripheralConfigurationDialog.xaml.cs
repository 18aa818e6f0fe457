namespace NationalInstruments.GalriBex.PeripheralLib.Views
{
    using System.Windows.Controls;

    /// <summary>
    /// Interaction logic for SerialPeripheralConfigurationDialog.xaml
    /// </summary>
    public partial class SerialPeripheralConfigurationDialog : UserControl
    {
        /// <summary>
        /// Initializes a new instance of the <see cref="SerialPeripheralConfigurationDialog" /> class.
        /// </summary>
        public SerialPeripheralConfigurationDialog()
        {
            // This loads the XAML that creates the ten named pin selectors. They are null until
            // this runs.
            this.InitializeComponent();
        }
    }
}
