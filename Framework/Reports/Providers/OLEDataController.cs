/*
 * Reads and tidies cut-log data through OLE DB using the connection string inherited from
 * OLEController. Before rows are read, PreProcessData can normalise blank VINs for a date range.
 * ReadExtendedCutLogData streams rows lazily from the inherited ReadData helper.
 */
using System.Collections.Generic;
using System.Text;
using System.Data.OleDb;

using LANDAVEL.Client.Reports.Model;
using LANDAVEL.Client.Reports.Interfaces;
using System.Windows.Forms;
using TalneVan;
using LANDAVEL.Client.EntityModel;

namespace LANDAVEL.Client.Reports.Providers
{
    public class OLEDataController : OLEController, IDataProvider
    {
        private string clientCutLogConnString;
        private string fdCutLogConnString;

        public OLEDataController()
        {

        }

        /// <summary>
        /// Sets VIN to 'n/a' on every cut between DateStart and DateEnd inclusive whose VIN is null
        /// or empty. This writes to the cut-log database.
        /// </summary>
        internal void PreProcessData(ReportParameters parameters)
        {
            using (OleDbConnection Conn = new System.Data.OleDb.OleDbConnection(CutLogConnectionString))
            {
                Conn.Open();
                using (OleDbCommand cmd = new System.Data.OleDb.OleDbCommand("update Cuts set VIN ='n/a' where (VIN is null or VIN ='') and Timestamp>=? and Timestamp<=?;", Conn)) 
                {
                    // OLE DB binds each ? by position and ignores parameter names, so these must
                    // be added start first, then end.
                    cmd.Parameters.Add("@d1", OleDbType.Date).Value = parameters.DateStart;
                    cmd.Parameters.Add("@d2", OleDbType.Date).Value = parameters.DateEnd;
                    cmd.ExecuteNonQuery();
                }
            }
        }

        internal void SetupFilters(ReportParameters parameters)
        {
            if (parameters.Makes != null && parameters.Makes.Count > 0)
            {
            }
        }

        /// <summary>
        /// This is an iterator, so no connection is created until enumeration starts. The
        /// connection is disposed when enumeration finishes or the caller stops early. Each row is
        /// yielded as ReadData produces it, as a column-name-to-value dictionary.
        /// </summary>
        public IEnumerable<Dictionary<string, object>> ReadExtendedCutLogData(ReportParameters parameters)
        {
            StringBuilder query = new StringBuilder();
            Dictionary<string, object> prms = new Dictionary<string, object>();
            using (OleDbConnection connection = new OleDbConnection(CutLogConnectionString))
            {
                foreach (var rowData in ReadData(connection, null, query.ToString(), prms))
                {
                    yield return rowData;
                }
            }
        }
    }
}
