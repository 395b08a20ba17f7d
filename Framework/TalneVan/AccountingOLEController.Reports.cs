using System;
using System.Collections.Generic;
using System.Data.OleDb;
using System.Linq;
using LANDAVEL.Client.Config;
using LANDAVEL.Client.EntityModel;

namespace TalneVan
{
    /// <summary>The report tool's view of the Accounting DB: its labor price list and users, and FD's users brought in.</summary>
    public partial class AccountingOLEController : OLEController
    {
        /// <summary>The labor price list (Labor in its order, with the fixed prices per film type), at the first user's hourly rate.</summary>
        public LaborList GetLaborList()
        {
            string accounting = MakeConnectionString(accountingDbPath);
            var rate = Read(accounting, "select LaborRate from OptionsSettings").Select(r => Convert.ToDouble(r["LaborRate"] ?? 0)).FirstOrDefault();
            var list = new LaborList(rate);
            foreach (var row in Read(accounting, "select Id, Name, Description, Hours, Price from Labor order by [Order], Id"))
            {
                var labor = new LaborInfo { Id = Convert.ToInt32(row["Id"]), Name = row["Name"] as string ?? "", Description = row["Description"] as string, Hours = Convert.ToDouble(row["Hours"] ?? 0), Price = Convert.ToDouble(row["Price"] ?? 0) };
                foreach (var price in Read(accounting, "select f.Name, p.Price from FixPrice p inner join FilmType f on f.Id = p.FilmTypeId where p.LaborId = ?", labor.Id))
                {
                    labor.FilmTypePrices[price["Name"] as string ?? ""] = Convert.ToDouble(price["Price"] ?? 0);
                }
                list.Add(labor);
            }
            return list;
        }

        /// <summary>The Accounting users; with a group name, those whose user name matches it (the Accounting DB keeps no groups: LIKE pattern).</summary>
        public List<UserInfo> GetUsers(string groupName)
        {
            string sql = "select Username, FullName, CanCut, CanReport from Users" + (groupName == null ? "" : " where Username like ?") + " order by Username";
            return Read(MakeConnectionString(accountingDbPath), sql, groupName == null ? new object[0] : new object[] { groupName })
                .Select(r => new UserInfo { Username = r["Username"] as string, DisplayName = r["FullName"] as string ?? r["Username"] as string, CanCut = Convert.ToBoolean(r["CanCut"] ?? false), CanReport = Convert.ToBoolean(r["CanReport"] ?? false) })
                .ToList();
        }

        /// <summary>Adds FD's users (Users of its cut log LANDAVELLog40.mdb) that Accounting lacks; returns how many were added.</summary>
        public int SynchronizeFDUsers(string fdCutLogMdbPath)
        {
            var known = new HashSet<string>(GetUsers(null).Select(u => u.Username), StringComparer.OrdinalIgnoreCase);
            int added = 0;
            using (var connection = new OleDbConnection(MakeConnectionString(accountingDbPath)))
            {
                connection.Open();
                foreach (var user in Read(MakeConnectionString(fdCutLogMdbPath), "select Username, FullName from Users").Where(u => !string.IsNullOrEmpty(u["Username"] as string) && !known.Contains((string)u["Username"])))
                {
                    using (var command = new OleDbCommand("insert into Users (Username, FullName, CanCut, CanReport) values (?, ?, True, False)", connection))
                    {
                        command.Parameters.AddWithValue("@Username", user["Username"]);
                        command.Parameters.AddWithValue("@FullName", user["FullName"] ?? DBNull.Value);
                        command.ExecuteNonQuery();
                    }
                    added++;
                }
            }
            return added;
        }
    }
}
