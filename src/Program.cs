/*
 * Starts the app: applies rendering setup, shows the splash form held in AppGlobals, then runs the
 * main form.
 */
using CloudPilotStation.Utils;

namespace CloudPilotStation
{
    static class Program
    {
        [STAThread]
        static void Main()
        {
            ApplicationConfiguration.Initialize();

            AppGlobals.splashScreen = new frmSplash();
            AppGlobals.splashScreen.Show();
            AppGlobals.splashScreen.Refresh();
            
            Application.Run(new frmMain());
        }
    }
}
