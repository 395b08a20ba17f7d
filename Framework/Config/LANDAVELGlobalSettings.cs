namespace LANDAVEL.Client.Config
{
    /// <summary>Names the client programs share machine-wide.</summary>
    public static class LANDAVELGlobalSettings
    {
        /// <summary>The scheduled task that updates the client on the chosen week days (ConfigurationService.SetupUpdateTask).</summary>
        public const string AUTOUPDATE_TASK_NAME = "LANDAVEL Client Automatic Update";

        /// <summary>The scheduled task that runs a full update when the licence expires (ConfigurationService.SetupPanicUpdateTask).</summary>
        public const string PANICUPDATE_TASK_NAME = "LANDAVEL Client Panic Update";
    }
}
