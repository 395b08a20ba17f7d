/*
 * Plain record of one submitted message with its customer, text, source and submit time, plus
 * handling and assignment fields. The nullable times stay null until set. It has no base class and
 * no constructor, so ContactUsMessageID stays Guid.Empty unless assigned.
 */
using System;

namespace LANDAVEL.Client.EntityModel
{
    public class ContactUsMessage
    {
        public Guid ContactUsMessageID { get; set; }
        public CustomerInfo Customer { get; set; }
        public string Message { get; set; }
        public DateTime DateSubmitted { get; set; }
        public string Source { get; set; }

        public string HandledBy { get; set; }
        public DateTime? HandledAt { get; set; }
        public string HandledMessage { get; set; }
        public string Assignee { get; set; }
        public DateTime? AssignedAt { get; set; }
    }
}
