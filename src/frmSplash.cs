/*
 * Borderless, semi-transparent form showing one docked image as the startup splash.
 */
namespace CloudPilotStation
{
    public partial class frmSplash : Form
    {
        public frmSplash()
        {
            InitializeComponent();
        }
    }
}
