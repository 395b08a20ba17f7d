/*
 * Reads the Name and PriceRoll of every Material row together with the chosen price level. It
 * returns the open reader, and the caller must read and close it.
 */
using System.Data;
using System.Data.OleDb;
using System.Text;

namespace Accounting.ClassLibrary
{
    class Prices : DB_Object 
    {
        /// <summary>
        /// Defaults to '4', and the property is write-only.
        /// </summary>
        private char m_chPriceLevel = '4';

        public char PriceLevel { set { m_chPriceLevel = value ; } }
        public OleDbDataReader Get()
        {
            Log.Write(this, "Load Prices");
            SetDBState(true);
            var bld = new StringBuilder();

            bld.Append("Select Name, PriceRoll, ");
            // The level is bound as a value, so every row's PriceLevel column holds the same
            // one-character string rather than a column chosen by level.
            bld.Append("?");
            bld.Append(" As PriceLevel from Material ");

            Command.CommandText = bld.ToString();
            Command.CommandType = CommandType.Text;
            Command.Parameters.Clear();
            Command.Parameters.Add("@PriceLevel", OleDbType.VarChar, 1).Value = m_chPriceLevel.ToString();

            var reader = Command.ExecuteReader();

            return reader;
        }
    }
}
