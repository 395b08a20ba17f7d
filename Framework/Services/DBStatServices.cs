/*
 * Sums up the client database in one DBStatistics: the distinct non-null pattern types and author
 * codes in ascending order, and the row counts of the CarMake, VehicleModel, CarPattern and
 * DownloadCart tables.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using LANDAVEL.Client.Config;
using LANDAVEL.Client.EntityModel;

namespace LANDAVEL.Client.Framework.Services
{
    public class DBStatServices
    {
        /// <summary>What the client DB holds: pattern types and authors, numbers of makes, models, patterns and pattern files.</summary>
        public DBStatistics GetBriefDBStat()
        {
            string db = TalneVan.OLEController.MakeConnectionString(LANDAVELClientFolders.ClientDBFullFileName);
            // column keeps each row's first value as a string, and count takes the first value of
            // the first row of a COUNT(*) query. Both open their reads on the same connection
            // string.
            Func<string, List<string>> column = sql => TalneVan.OLEController.Read(db, sql).Select(row => Convert.ToString(row.Values.First())).ToList();
            Func<string, int> count = table => Convert.ToInt32(TalneVan.OLEController.Read(db, "SELECT COUNT(*) FROM " + table)[0].Values.First());
            return new DBStatistics
            {
                TypesList = column("SELECT DISTINCT [Type] FROM CarPattern WHERE [Type] IS NOT NULL ORDER BY [Type]"),
                AuthorsList = column("SELECT DISTINCT AuthorCode FROM CarPattern WHERE AuthorCode IS NOT NULL ORDER BY AuthorCode"),
                MakesCount = count("CarMake"),
                ModelsCount = count("VehicleModel"),
                PatternsCount = count("CarPattern"),
                FilesCount = count("DownloadCart")
            };
        }
    }
}
