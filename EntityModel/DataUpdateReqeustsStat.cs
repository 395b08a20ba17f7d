/*
 * Two plain counters of contact-us messages, total and assigned, both starting at zero.
 */
namespace LANDAVEL.Client.EntityModel
{
	public class DataUpdateReqeustsStat
	{
		public int ContactUsMessagesTotal { get; set; }
		public int ContactUsMessagesAssigned { get; set; }
	}
}
