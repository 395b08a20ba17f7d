/*
 * Pairs a DataSet with the names of the tables a report reads from it; the constructor stores both
 * references as given.
 */
using LANDAVEL.Client.EntityModel;
using System.Data;

namespace LANDAVEL.Client.Reports.Model
{
    public class ReportDataSourceInfo : LANDAVELBaseInfo
    {
        public DataSet DS { get; set; }
        public string[] TableNames { get; set; }

        public ReportDataSourceInfo(DataSet ds, string[] tableNames)
        {
            DS = ds;
            TableNames = tableNames;
        }
    }
}
