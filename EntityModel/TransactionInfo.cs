/*
 * Transaction record with a string id, a date and an invoice number; the constructor sets nothing.
 */
using System;

namespace LANDAVEL.Client.EntityModel
{
    public class TransactionInfo
    {
        public string ID { get; set; }
        public DateTime Date { get; set; }
        public string InvoiceNumber { get; set; }
        
        public TransactionInfo()
        { 

        }


    }
}
