namespace CloudPilotStation
{
    static class ApplicationConfiguration
    {
        /// <summary>
        /// Must run before any form is created, which is why Main calls it first.
        /// </summary>
        public static void Initialize()
        {
            Application.EnableVisualStyles();
            Application.SetCompatibleTextRenderingDefault(false);
#if NETCOREAPP3_0_OR_GREATER
            Application.SetHighDpiMode(HighDpiMode.SystemAware);
#endif
        }
    }
}
