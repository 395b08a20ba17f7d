namespace LANDAVEL.Client.Reports.Interfaces
{
    using System;

    /// <summary>
    /// A block of a report.
    /// </summary>
    public interface IReportBlock
    {
        /// <summary>
        /// Gets or sets the block ID.
        /// </summary>
        Guid BlockID { get; set; }

        /// <summary>
        /// Gets or sets the name.
        /// </summary>
        string Name { get; set; }

        /// <summary>
        /// Gets or sets the title.
        /// </summary>
        string Title { get; set; }
    }
}
