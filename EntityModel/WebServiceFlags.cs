/*
 * Holds three boolean service flags, all false until set.
 */
namespace LANDAVEL.Client.EntityModel
{
    public class WebServiceFlags
    {
        public bool ForceUpdate { get; set; }
        public bool KillSwitch { get; set; }
        public bool PendingBroadcastMsg { get; set; }

        public WebServiceFlags()
        { 
        
        }
    }
}
