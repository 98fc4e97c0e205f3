/*
 * Builds the MAC address match view from its designer-built controls.
 */
namespace EMConditions.Computer.Views
{
    public partial class MACAddressView
    {
        public MACAddressView()
        {
            // Creates the controls that the public accessor properties return.
            InitializeComponent();
        }
    }
}
