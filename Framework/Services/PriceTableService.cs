/*
 * Prices cuts by the rules of a price table stored in the client registry DB.
 * PriceTablesOLEController reads and writes PriceTableItem rows, and PriceTableService passes them
 * through IPriceTableService, optionally filtered by pattern type. PriceTableCalculator loads a
 * table's rules once. For each cut, it takes the pattern type from the client DB or from the title
 * and applies the first matching rule. Saving a rule replaces any row with the same
 * PriceTableItemID.
 */
using System;
using System.Collections.Generic;
using System.Data.OleDb;
using System.Linq;
using System.Text.RegularExpressions;
using LANDAVEL.Client.EntityModel;
using LANDAVEL.Client.Framework.Interfaces;
using TalneVan;

namespace LANDAVEL.Client.Framework.Interfaces
{
    public interface IPriceTableService
    {
        /// <summary>The rules of a price table; with an entity id only those of that pattern type.</summary>
        List<PriceTableItemInfo> GetPriceTableItems(Guid priceTableId, string entityId);

        /// <summary>One rule (FormPricingEditRule, 004).</summary>
        PriceTableItemInfo GetPriceTableItem(string priceTableItemId);

        /// <summary>The pattern types a rule can be for: those of the client database.</summary>
        List<PatternTypeInfo> GetPatternTypes(string entityId);

        /// <summary>Stores a rule, new or changed.</summary>
        void UpdatePriceTableItem(PriceTableItemInfo item);
    }

    public interface IPatternsService
    {
    }
}

namespace LANDAVEL.Client.Framework.Services
{
    /// <summary>The customer's price tables: kept in the client registry DB, edited through the web server.</summary>
    public class PriceTableService : IPriceTableService
    {
        private readonly PriceTablesOLEController local;
        private readonly WebApiProvider web;

        public PriceTableService(PriceTablesOLEController local, WebApiProvider web)
        {
            this.local = local;
            this.web = web;
        }

        public List<PriceTableItemInfo> GetPriceTableItems(Guid priceTableId, string entityId)
        {
            // A null entityId returns every rule of the table; otherwise EntityID must equal it
            // exactly, case-sensitively, unlike the calculator's case-insensitive match.
            return local.SelectItems(priceTableId).Where(i => entityId == null || i.EntityID == entityId).ToList();
        }

        public PriceTableItemInfo GetPriceTableItem(string priceTableItemId)
        {
            return local.SelectItem(priceTableItemId);
        }

        public List<PatternTypeInfo> GetPatternTypes(string entityId)
        {
            return new PatternTypeServices().GetPatternTypes();
        }

        public void UpdatePriceTableItem(PriceTableItemInfo item)
        {
            local.Save(item);
        }
    }

    public class PriceTablesOLEController : OLEController
    {
        public List<PriceTableItemInfo> SelectItems(Guid priceTableId)
        {
            // The Guid is bound as its default string form (lower-case, hyphenated), so stored
            // PriceTableID values must use that form to be found.
            return Read(ClientRegConnectionString, "select * from PriceTableItem where PriceTableID = ?", priceTableId.ToString()).Select(Item).ToList();
        }

        public PriceTableItemInfo SelectItem(string priceTableItemId)
        {
            // Gives null when no row has that id.
            return Read(ClientRegConnectionString, "select * from PriceTableItem where PriceTableItemID = ?", priceTableItemId).Select(Item).FirstOrDefault();
        }

        /// <summary>The ids of the price tables that hold rules.</summary>
        public List<Guid> SelectTableIds()
        {
            // Each stored PriceTableID is cast to string and parsed, so it must be non-null text
            // that the Guid constructor accepts.
            return Read(ClientRegConnectionString, "select distinct PriceTableID from PriceTableItem").Select(r => new Guid((string)r["PriceTableID"])).ToList();
        }

        public void Save(PriceTableItemInfo item)
        {
            // Delete followed by insert acts as an upsert keyed by PriceTableItemID; each command
            // opens its own connection.
            Execute("delete from PriceTableItem where PriceTableItemID = ?", item.PriceTableItemID);
            // Values follow the listed column order, because OleDb binds ? by position.
            Execute("insert into PriceTableItem (PriceTableItemID, PriceTableID, EntityID, EntityValue, TitlePattern, DescrPattern, PerSQFTPrice, Miltiplier, ToAddValue) values (?, ?, ?, ?, ?, ?, ?, ?, ?)",
                item.PriceTableItemID, item.PriceTableID, item.EntityID, item.EntityValue, item.TitlePattern, item.DescrPattern, item.PerSQFTPrice, item.Miltiplier, item.ToAddValue);
        }

        public void Delete(string priceTableItemId)
        {
            Execute("delete from PriceTableItem where PriceTableItemID = ?", priceTableItemId);
        }

        private void Execute(string sql, params object[] values)
        {
            using (var connection = new OleDbConnection(ClientRegConnectionString))
            using (var command = new OleDbCommand(sql, connection))
            {
                connection.Open();
                foreach (object value in values)
                {
                    // The names @p0, @p1 and so on are only labels; a null value is bound as
                    // DBNull so the column is stored empty.
                    command.Parameters.AddWithValue("@p" + command.Parameters.Count, value ?? DBNull.Value);
                }
                command.ExecuteNonQuery();
            }
        }

        private static PriceTableItemInfo Item(Dictionary<string, object> r)
        {
            // Null numeric columns default to price 0, multiplier 1 and added value 0, so such a
            // rule prices any cut at 0 × area × 1 + 0 = 0.
            return new PriceTableItemInfo
            {
                PriceTableItemID = r["PriceTableItemID"] as string,
                PriceTableID = r["PriceTableID"] as string,
                EntityID = r["EntityID"] as string,
                EntityValue = r["EntityValue"] as string,
                TitlePattern = r["TitlePattern"] as string,
                DescrPattern = r["DescrPattern"] as string,
                PerSQFTPrice = Convert.ToDouble(r["PerSQFTPrice"] ?? 0),
                Miltiplier = Convert.ToDouble(r["Miltiplier"] ?? 1),
                ToAddValue = Convert.ToDouble(r["ToAddValue"] ?? 0)
            };
        }
    }

    /// <summary>
    /// The price of a cut by a price table: the first rule of the cut's pattern type (the pattern's type in the client
    /// DB, else the [Type] of the cut title) whose title pattern the title contains:
    /// per-sq-ft price × area × multiplier + value to add; 0 when no rule applies.
    /// </summary>
    public class PriceTableCalculator
    {
        private readonly Guid priceTableId;
        private readonly OleDbConnection registryConnection;
        private readonly OleDbConnection clientConnection;
        private readonly IPriceTableService service;
        private List<PriceTableItemInfo> items;

        public PriceTableCalculator(Guid priceTableId, OleDbConnection registryConnection, OleDbConnection clientConnection, IPriceTableService service)
        {
            this.priceTableId = priceTableId;
            this.registryConnection = registryConnection;
            this.clientConnection = clientConnection;
            this.service = service;
        }

        public void Initialize()
        {
            // Passing null loads every rule of the table regardless of pattern type; the list is
            // kept until Initialize runs again.
            items = service.GetPriceTableItems(priceTableId, null);
        }

        public double Calculate(string title, double sqft, string fdCode)
        {
            // Rules load on the first call when Initialize was not called before.
            if (items == null)
            {
                Initialize();
            }
            // The title is upper-cased once, so the title-pattern test below ignores case.
            title = (title ?? "").ToUpperInvariant();
            // The client DB's type wins. Only when that lookup gives null is the text between _[
            // and ]_ taken from the title, e.g. "HOOD_[PPF]_X" yields "PPF"; with no such part the
            // type is the empty string.
            string type = PatternType(fdCode) ?? Regex.Match(title, @"_\[([^\]]+)\]_").Groups[1].Value;
            // Rules are tried in the order they were loaded. A rule matches on either EntityID or
            // EntityValue, and an empty TitlePattern matches any title.
            PriceTableItemInfo rule = items.FirstOrDefault(i => (string.Equals(i.EntityID, type, StringComparison.OrdinalIgnoreCase) || string.Equals(i.EntityValue, type, StringComparison.OrdinalIgnoreCase))
                && (string.IsNullOrEmpty(i.TitlePattern) || title.Contains(i.TitlePattern.ToUpperInvariant())));
            // Example: price 2.5, area 10, multiplier 1.2 and added value 5 give 2.5 × 10 × 1.2 +
            // 5 = 35.
            return rule == null ? 0 : rule.PerSQFTPrice * sqft * rule.Miltiplier + rule.ToAddValue;
        }

        private string PatternType(string fdCode)
        {
            // Without an FD code or a client connection, the title alone decides the type.
            if (string.IsNullOrEmpty(fdCode) || clientConnection == null)
            {
                return null;
            }
            // The caller's connection is used as given, so it must already be open. A code with no
            // cart row, or a pattern whose Type is null, yields null.
            using (var command = new OleDbCommand("select p.[Type] from DownloadCart d inner join CarPattern p on p.PatternID = d.PatternID where d.FDCode = ?", clientConnection))
            {
                command.Parameters.AddWithValue("@FDCode", fdCode);
                return command.ExecuteScalar() as string;
            }
        }
    }

    public class PatternsService : IPatternsService
    {
    }
}
