/*
 * Holds the message-box title name and the shared splash form instance.
 */
namespace CloudPilotStation.Utils
{
    internal class AppGlobals
    {
        public const string SystemName = "Cloud Pilot Station";

        public static frmSplash splashScreen;
    }
}
