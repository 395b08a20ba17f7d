/*
 * Represents one purchase-order lot row in the POLot table and moves that lot's rolls into and out
 * of MaterialInventory. Each method sets the shared Command's text and parameters and runs it
 * between SetDBState(true) and SetDBState(false). LoadPOLot and PlaceToInventory wrap their work
 * in a transaction and hand the same Command to POItem, so its loads run inside that transaction.
 * PlaceToInventory turns each used cut of a lot's POItem into inventory rows keyed by lot part.
 * CheckInventory and RemoveFromInventory later find those rows through InventoryLotPart, and
 * UpdatePOLot saves LotPart and Returned after a uniqueness check.
 */
using System;
using System.Data;
using System.Data.OleDb;
using System.Text;
using LANDAVEL.Client.Config;

namespace Accounting.ClassLibrary
{
    public class POLot:DB_Object
    {
        private int _id=0;
        private int _poId=0;
        private int _poItemId=0;
        private string _lotPart="";
        /// <summary>
        /// Defaults to 1, so a lot inserted without a quantity gives a StockLength equal to one
        /// roll Length in PlaceToInventory.
        /// </summary>
        private double _quantity=1;
        private bool _returned=false;
        /// <summary>
        /// Suffix number of the lot, where 0 means no suffix. Only LoadPOLot fills it and there is
        /// no public setter, so it is 0 on objects built any other way, including POLotCollection
        /// items.
        /// </summary>
        private int _lotPartN=0;
        /// <summary>
        /// Created empty in the constructor and filled only by LoadPOLot, from POItemId.
        /// </summary>
        private POItem _poItem=null;

        public int Id {get{return _id;} set{_id=value;}}
        public double Quantity{get{return _quantity;} set{_quantity=value;}}
        public bool Returned{get{return _returned;} set{_returned=value;}}
        public int POId {get{return _poId;} set{_poId=value;}}
        public int POItemId {get{return _poItemId;} set{_poItemId=value;}}
        public string LotPart {get{return _lotPart;} set{_lotPart=value;}}
        public POItem ThePOItem{ get { return _poItem;}}
        // the lot # the rolls of this lot have in the inventory (LoadPOLots and PlaceToInventory add the part #)
        private string InventoryLotPart{get{return _lotPartN>0? string.Format("{0}-{1}",_lotPart,_lotPartN):_lotPart;}}

        /// <summary>
        /// Every instance points at the accounting database and creates its own POItem, so
        /// ThePOItem is not null after construction.
        /// </summary>
        public POLot()
        {
            FullPath = LANDAVELAccountingFolders.DBFullPath;
            Password = "<db-password>";
            _poItem=new POItem();
        }

        /// <summary>
        /// Reads the row whose Id is _id and then its POItem, inside one transaction. If no row
        /// matches, the fields keep their current values and the POItem is loaded with the current
        /// _poItemId.
        /// </summary>
        public void LoadPOLot()
        {

            SetDBState(true);
            StartTransaction();
            try
            {
                StringBuilder bld=new StringBuilder();
                bld.Append("Select Id, POId, POItemId, LotPart,Quantity, Returned,LotPartN ");
                bld.Append("From POLot ");
                bld.Append("Where Id=?");

                Command.CommandText=bld.ToString();
                Command.CommandType=CommandType.Text;
                Command.Parameters.Clear();
                Command.Parameters.Add("@Id",OleDbType.Integer).Value=_id;

                OleDbDataReader reader=Command.ExecuteReader();
                if (reader.HasRows)
                {
                    if (reader.Read())
                    {
                        _id=reader.GetInt32(0);
                        if (!reader.IsDBNull(1)) _poId=reader.GetInt32(1);
                        if (!reader.IsDBNull(2)) _poItemId=reader.GetInt32(2);
                        if (!reader.IsDBNull(3)) _lotPart=reader.GetString(3);
                        if (!reader.IsDBNull(4)) _quantity=reader.GetDouble(4);
                        if (!reader.IsDBNull(5)) _returned=reader.GetBoolean(5);
                        if (!reader.IsDBNull(6)) _lotPartN=reader.GetInt32(6);
                    }
                }
                reader.Close();

                _poItem.Id=_poItemId;
                // Sharing the Command runs the POItem query on this object's connection and open
                // transaction.
                _poItem.Command=Command;
                _poItem.LoadPOItem();

                CommitDB();
            }
            catch
            {
                // A failure in either read rolls back and rethrows, so the caller sees the
                // original exception.
                RollbackDB();
                throw;
            }
            finally
            {
                SetDBState(false);
            }
            SetDBState(false);
        }

        /// <summary>
        /// Builds one POLot per row of the PO named by _poId, in Id order. The selected column
        /// order must match the ordinals POLotCollection reads, and the returned objects carry
        /// LotPart already suffixed with LotPartN.
        /// </summary>
        public POLotCollection LoadPOLots()
        {
            SetDBState(true);
            StringBuilder bld=new StringBuilder();
            bld.Append("SELECT Id, POId, POItemId, LotPart,Quantity, Returned,LotPartN ");
            bld.Append("FROM POLot ");
            bld.Append("Where POId = ?");
            bld.Append("ORDER BY Id");

            Command.CommandText=bld.ToString();
            Command.CommandType=CommandType.Text;
            Command.Parameters.Clear();
            Command.Parameters.Add("@POId",OleDbType.Integer).Value=_poId;

            OleDbDataReader reader=Command.ExecuteReader();
            POLotCollection poLots=new POLotCollection(reader);
            reader.Close();

            SetDBState(false);
            return poLots;
        }

        /// <summary>
        /// Returns true only when at least one non-waste row has this lot's inventory lot part and
        /// each such row still has StockLength equal to Length. No rows gives false. Example: rows
        /// (250, 250) and (250, 180) give false.
        /// </summary>
        public bool CheckInventory()
        {
            SetDBState(true);
            StringBuilder bld=new StringBuilder();

            bld.Length=0;
            bld.Append("SELECT Cut,StockLength,Length,IsWaste FROM MaterialInventory WHERE LotPart=? AND IsWaste=False");
            Command.CommandText=bld.ToString();
            Command.CommandType=CommandType.Text;
            Command.Parameters.Clear();
            Command.Parameters.Add("@LotPart",OleDbType.VarChar,255).Value=InventoryLotPart;
            OleDbDataReader reader=Command.ExecuteReader();
            bool ret=true;
            if (!reader.HasRows)
            {
                ret=false;
            }
            else
            {
                while (reader.Read())
                {
                    // check to see that ll stock lengths are the same as the standard material length
                    // if not then the cut has beem used and we need to ask about the create inventory first
                    int cut=reader.GetInt32(0);
                    // StockLength is read as a double and converted to int before it is compared
                    // with the integer Length.
                    int sl=Convert.ToInt32(reader.GetDouble(1));
                    int l=reader.GetInt32(2);
                    bool waste=reader.GetBoolean(3);
                    if(sl!=l||waste)
                    {
                        ret=false;
                    }
                }
            }
            reader.Close();
            SetDBState(false);
            return ret;
        }

        /// <summary>
        /// Deletes only the full-length, non-waste rows of this lot, so partly used rolls stay in
        /// inventory. It then marks the lot returned.
        /// </summary>
        public void RemoveFromInventory()
        {
            SetDBState(true);
            StringBuilder bld=new StringBuilder();

            bld.Length=0;
            bld.Append("DELETE FROM MaterialInventory WHERE LotPart=? AND StockLength=Length AND IsWaste=0 ");
            Command.CommandText=bld.ToString();
            Command.CommandType=CommandType.Text;
            Command.Parameters.Clear();
            Command.Parameters.Add("@LotPart",OleDbType.VarChar,255).Value=InventoryLotPart;

            Command.ExecuteNonQuery();

            // UpdatePOLot saves Returned only when no other POLot has the same LotPart and
            // LotPartN. Otherwise the flag changes only in memory.
            _returned=true;
            UpdatePOLot();

            SetDBState(false);
        }

        /// <summary>
        /// When _id is 0, inserts inventory rows for every lot of the PO; otherwise only for the
        /// lot with this Id. All inserts share one transaction, so a failure rolls back the whole
        /// set.
        /// </summary>
        public void PlaceToInventory()
        {
            SetDBState(true);
            StartTransaction();

            try
            {
                StringBuilder bld=new StringBuilder();

                // LoadPOLots filters on _poId, so that must be set first. Each loaded lot's
                // LotPart already includes its -N suffix, and that is the value written to
                // MaterialInventory.
                POLotCollection poLots=LoadPOLots();
                foreach (POLot poLot in poLots)
                {
                    if(poLot._id!=_id&&_id!=0)
                    {
                        continue;
                    }
                    POItem poItem=new POItem();
                    poItem.Id=poLot.POItemId;
                    poItem.Command=Command;
                    poItem.LoadPOItem();

                    // figure out how many cuts we need to inventory
                    int index=0;
                    // Cuts is read at indexes 0 to 3, and entries of 0 or less are skipped. colCt
                    // counts the used entries so the Cut column can tell apart several strips cut
                    // from one roll.
                    int colCt=0;
                    while(index<=3)
                    {
                        if(poItem.Cuts[index]<=0)
                        {
                            index++;
                            continue;
                        }
                        colCt++;
					
                        index++;
                    }

                    index=0;
                    while(index<=3)
                    {
                        if(poItem.Cuts[index]<=0)
                        {
                            index++;
                            continue;
                        }
                        // Each strip is priced by its share of the roll width. Example: Width 60
                        // and Cuts {30, 30, 0, 0} give colCt 2, factor 0.5 for both rows, and Cut
                        // values 1 and 2. A lone used cut is written with Cut 0.
                        double factor=(double)poItem.Cuts[index]/(double)poItem.Width;
						
                        bld.Length=0;
                        bld.Append("insert into MaterialInventory (Name, FactoryPart, Description, Length, Width,   PriceRoll, PriceFoot, LotPart, StockLength, Cut, Infinite) values (?,?,?,?,?,  ?,?,?,?,?,?)");
                        Command.CommandText=bld.ToString();
                        Command.CommandType=CommandType.Text;
                        Command.Parameters.Clear();
                        Command.Parameters.Add("@Name",OleDbType.VarChar,255).Value=poItem.Name;
                        Command.Parameters.Add("@FactoryPart",OleDbType.VarChar,255).Value=poItem.FactoryPart;
                        Command.Parameters.Add("@Description",OleDbType.VarChar,255).Value=poItem.Description;
                        Command.Parameters.Add("@Length",OleDbType.Integer).Value=poItem.Length;
                        Command.Parameters.Add("@Width",OleDbType.Integer).Value=poItem.Cuts[index];
                        Command.Parameters.Add("@PriceRoll",OleDbType.Double).Value=poItem.PriceRoll*factor;
                        Command.Parameters.Add("@PriceFoot",OleDbType.Double).Value=poItem.PriceFoot*factor;
                        Command.Parameters.Add("@LotPart",OleDbType.VarChar,255).Value=poLot.LotPart;
                        // Gives the lot's total length, for example Length 100 and Quantity 2.5
                        // give 250, while the Length column keeps the single-roll length.
                        // Convert.ToInt32 rounds halves to even.
                        Command.Parameters.Add("@StockLength",OleDbType.Integer).Value=Convert.ToInt32(poItem.Length*poLot.Quantity);
                        Command.Parameters.Add("@Cut",OleDbType.Integer).Value= colCt>1? index+1:0;
                        Command.Parameters.AddWithValue("@Infinite", poItem.Infinite);
                        Command.ExecuteNonQuery();
                        index++;
                    }
                }

                CommitDB();
            }
            catch 
            {
                RollbackDB();
                throw;
            }
            finally
            {
                SetDBState(false);
            }
        }

        /// <summary>
        /// Returns true when no POLot of the PO has a non-empty LotPart, and also when the PO has
        /// no lots. Reading one matching row is enough to decide.
        /// </summary>
        public bool IsAllEmptyLots()
        {
            Log.Write(this,"HasEmptyLots");
            SetDBState(true);
            bool allEmpty=true;
            StringBuilder bld=new StringBuilder();
            bld.Append("SELECT Id from POLot ");
            bld.Append("Where POId = ? and Len(LotPart)<>0 ");
            Command.CommandText=bld.ToString();
            Command.CommandType=CommandType.Text;
            Command.Parameters.Clear();
            Command.Parameters.Add("@POId",OleDbType.Integer).Value=_poId;
			
            OleDbDataReader reader=Command.ExecuteReader();
            if(reader.HasRows)
                if(reader.Read())
                    allEmpty=false;
            reader.Close();
            SetDBState(false);
            return allEmpty;
        }

        // any empty LotPart in complete POLots
        public bool IsAllFillLots()
        {
            // Returns true unless some POLot of the PO has an empty LotPart, so a PO with no lots
            // also counts as filled.
            Log.Write(this,"IsAllFillLots");
            SetDBState(true);
            bool filled=true;
            StringBuilder bld=new StringBuilder();
            bld.Append("SELECT Id from POLot ");
            bld.Append("Where POId = ? and Len(LotPart)=0 ");
            Command.CommandText=bld.ToString();
            Command.CommandType=CommandType.Text;
            Command.Parameters.Clear();
            Command.Parameters.Add("@POId",OleDbType.Integer).Value=_poId;
			
            OleDbDataReader reader=Command.ExecuteReader();
            if(reader.HasRows)
                if(reader.Read())
                    filled=false;
            reader.Close();
            SetDBState(false);
            return filled;
        }

        /// <summary>
        /// Inserts POId, POItemId, LotPart and Quantity, leaving Returned and LotPartN to the
        /// table. The new Id is not read back, so _id keeps its previous value.
        /// </summary>
        public void InsertPOLot()
        {
            Log.Write(this,"InsertPOLot");
            SetDBState(true);
            StringBuilder bld=new StringBuilder();
            bld.Append("insert into POLot (POId, POItemId, LotPart,Quantity) values (?,?,?,?)");

            Command.CommandText=bld.ToString();
            Command.CommandType=CommandType.Text;
            Command.Parameters.Clear();
            Command.Parameters.Add("@POId",OleDbType.Integer).Value=_poId;
            Command.Parameters.Add("@POItemId",OleDbType.Integer).Value=_poItemId;
            Command.Parameters.Add("@LotPart",OleDbType.VarChar,255).Value=_lotPart;
            Command.Parameters.Add("@Quantity",OleDbType.Double).Value=_quantity;

            Command.ExecuteNonQuery();
            SetDBState(false);
        }

        // return false if this lotPart exists in another lot already
        public bool UpdatePOLot()
        {
            SetDBState(true);
            StringBuilder bld=new StringBuilder();

            // check to see if this partlot already exists
            bld.Append("SELECT Id FROM POLot ");
            // The lot's own row is excluded by Id. The check runs before any write, so a duplicate
            // returns false and leaves the POLot row unchanged.
            bld.Append("where LotPart=@LotPart AND LotPartN=@LotPartN AND Id<>@Id");
            Command.CommandText=bld.ToString();
            Command.CommandType=CommandType.Text;
            Command.Parameters.Clear();
            Command.Parameters.Add("@LotPart",OleDbType.VarChar, 255).Value=_lotPart;
            Command.Parameters.Add("@LotPartN",OleDbType.Integer).Value=_lotPartN;
            Command.Parameters.Add("@Id",OleDbType.VarChar, 255).Value=_id;

            OleDbDataReader reader=Command.ExecuteReader();
            if (reader.HasRows)
            {
                reader.Close();
                SetDBState(false);
                return false;
            }
            reader.Close();

            bld.Length=0;
            // Writes only LotPart and Returned; Quantity, POItemId and LotPartN keep their stored
            // values.
            bld.Append("update POLot set LotPart=?, Returned=? ");
            bld.Append("where Id=?");
            Command.CommandText=bld.ToString();
            Command.CommandType=CommandType.Text;
            Command.Parameters.Clear();
            Command.Parameters.Add("@LotPart",OleDbType.VarChar, 255).Value=_lotPart;
            Command.Parameters.Add("@Returned",OleDbType.Boolean).Value=_returned;
            Command.Parameters.Add("@Id",OleDbType.Integer).Value=_id;

            Command.ExecuteNonQuery();
            SetDBState(false);

            return true;
        }
    }
}
