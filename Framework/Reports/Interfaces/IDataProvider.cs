namespace LANDAVEL.Client.Reports.Interfaces
{
    using System.Collections.Generic;

    using LANDAVEL.Client.Reports.Model;

    /// <summary>
    /// Provides the report data.
    /// </summary>
    public interface IDataProvider
    {
        /// <summary>
        /// Reads the extended cut log data.
        /// </summary>
        /// <param name="parameters">The parameters.</param>
        /// <returns></returns>
        IEnumerable<Dictionary<string, object>> ReadExtendedCutLogData(ReportParameters parameters);
    }
}
