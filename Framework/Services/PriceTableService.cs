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
            return local.SelectItems(priceTableId).Where(i => entityId == null || i.EntityID == entityId).ToList();
        }
    }

    public class PriceTablesOLEController : OLEController
    {
        public List<PriceTableItemInfo> SelectItems(Guid priceTableId)
        {
            return Read(ClientRegConnectionString, "select * from PriceTableItem where PriceTableID = ?", priceTableId.ToString())
                .Select(r => new PriceTableItemInfo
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
                }).ToList();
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
            items = service.GetPriceTableItems(priceTableId, null);
        }

        public double Calculate(string title, double sqft, string fdCode)
        {
            if (items == null)
            {
                Initialize();
            }
            title = (title ?? "").ToUpperInvariant();
            string type = PatternType(fdCode) ?? Regex.Match(title, @"_\[([^\]]+)\]_").Groups[1].Value;
            PriceTableItemInfo rule = items.FirstOrDefault(i => string.Equals(i.EntityValue ?? i.EntityID, type, StringComparison.OrdinalIgnoreCase)
                && (string.IsNullOrEmpty(i.TitlePattern) || title.Contains(i.TitlePattern.ToUpperInvariant())));
            return rule == null ? 0 : rule.PerSQFTPrice * sqft * rule.Miltiplier + rule.ToAddValue;
        }

        private string PatternType(string fdCode)
        {
            if (string.IsNullOrEmpty(fdCode) || clientConnection == null)
            {
                return null;
            }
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
