/*
 * Turns the rows of a POLot query into POLot objects. It reads Id, POId, POItemId, LotPart,
 * Quantity and Returned by ordinal, and LotPartN by name.
 */
using System;
using System.Collections;
using System.Data.OleDb;
using System.Text;

namespace Accounting.ClassLibrary
{
    public class POLotCollection:CollectionBase
    {
        public POLotCollection(OleDbDataReader reader)
        {
            Log.Write(this,"POLotCollection");
            if(reader.HasRows)
            {
                while(reader.Read())
                {
                    POLot poLot=new POLot();
                    poLot.Id=reader.GetInt32(0);
                    if (!reader.IsDBNull(1)) poLot.POId=reader.GetInt32(1);
                    if (!reader.IsDBNull(2)) poLot.POItemId=reader.GetInt32(2);
                    if (!reader.IsDBNull(3)) poLot.LotPart=reader.GetString(3);
                    if (!reader.IsDBNull(4)) poLot.Quantity=reader.GetDouble(4);
                    if (!reader.IsDBNull(5)) poLot.Returned=reader.GetBoolean(5);
                    // LotPartN is folded into LotPart: for example, LotPart A12 with LotPartN 3
                    // becomes A12-3. A null or 0 value leaves LotPart unchanged.
                    int partn = reader["LotPartN"] == DBNull.Value ? 0 : Convert.ToInt32(reader["LotPartN"]);

                    if (partn > 0)
                    {
                        poLot.LotPart= string.Format("{0}-{1}", poLot.LotPart, partn);
                    }

                    InnerList.Add(poLot);
                }
            }
        }
    }
}
