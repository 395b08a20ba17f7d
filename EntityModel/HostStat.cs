/*
 * Carries one IP string for a host.
 */
namespace LANDAVEL.Client.EntityModel
{
    public class HostStat
    {
        public string IP { get; set; }
        public HostStat()
        {
        }
    }
}
