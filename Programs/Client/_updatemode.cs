/*
 * Update modes, online or offline, incremental or full, plus offline_FVC.
 */
namespace Landavel.Client.Console
{
    public enum _updatemode
    {
        online_incremental = 0,
        online_full,
        offline_FVC,
        offline_incremental,
        offline_full
    }
}
