/*
 * Serializable project with an id, description, status, owning customer id and creation time.
 * DisplayName and ToString both give "Description [Status]", for example "Roof wrap [Invoice]". A
 * null description gives " [Invoice]", because string.Format prints null as an empty string.
 * Status 0 has two names, New and NEW, so which name is printed is not settled by the enum.
 */
using System;
using System.ComponentModel;

namespace LANDAVEL.Client.EntityModel
{
    [Serializable]
    public class ProjectInfo : LANDAVEL.Client.EntityModel.LANDAVELBaseInfo
    {
        public int Id { get; set; }

        public string Description { get; set; }

        public LANDAVELProjectStatus Status { get; set; }

        /// <summary>
        /// Owner
        /// </summary>
        public int CustomerId { get; set; }

        public DateTime CreatedAt { get; set; }

        public string DisplayName
        {
            get
            {
                return ToString();
            }
        }

        public ProjectInfo()
        {}

        /// <summary>
        /// CreatedAt is not set here and stays DateTime.MinValue.
        /// </summary>
        public ProjectInfo(int id, string description, LANDAVELProjectStatus status, int customerId)
            : this()
        {
            Id = id;
            Description = description;
            Status = status;
            CustomerId = customerId;
        }

        public override string ToString()
        {
            return string.Format("{0} [{1}]", Description, Status);
        }
    }
}
