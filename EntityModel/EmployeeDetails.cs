/*
 * Contact details for one employee, linked to a customer by string ID. All strings start null and
 * EmployeeId at Guid.Empty.
 */
using System;
using LANDAVEL.Client.EntityModel.Enum;

namespace LANDAVEL.Client.EntityModel
{
    public class EmployeeDetails
    {
        public Guid EmployeeId { get; set; }
        public string CustomerId { get; set; }
        public string Contact { get; set; }
        public string Phone { get; set; }
        public string Email { get; set; }
        public string PlotterDetails { get; set; }
    }
}
