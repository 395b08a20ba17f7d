namespace ValsaVex.Core
{
    /// <summary>What the updater does (PatchController lists the steps of each).</summary>
    public enum UpdateModes
    {
        /// <summary>Deploy: the client databases, the FD cut log and its settings; removes deploy.act.</summary>
        offline = 0,
        /// <summary>Deploys data and configuration to FD's folders: the cut log and its settings, the licence file.</summary>
        UpdateClient = 1,
        /// <summary>Removes what deploy made.</summary>
        Uninstall = 2,
        /// <summary>Runs without administrator rights; no step of its own.</summary>
        Localize = 3
    }
}
