/*
 * Reads the cut log's reference lists, users and order types, through the inherited Read on the
 * cut log connection. Each row becomes a model object.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using LANDAVEL.Client.EntityModel;
using TalneVan;

namespace LANDAVEL.Client.Framework.LocalDataControllers
{
    /// <summary>The reference lists of the client cut log: its users and the order types of the cuts.</summary>
    public class CutLogDataController : OLEController
    {
        public List<UserInfo> GetUsers()
        {
            return Read(CutLogConnectionString, "select Username, FullName from Users order by Username")
                .Select(r => new UserInfo { Username = r["Username"] as string, DisplayName = r["FullName"] as string ?? r["Username"] as string })
                .ToList();
        }

        public List<CutOrderType> GetOrderTypes()
        {
            return Read(CutLogConnectionString, "select OrderTypeID, ShortName, FullName from K_OrderTypes order by OrderTypeID")
                .Select(r => new CutOrderType { OrderTypeId = Convert.ToInt32(r["OrderTypeID"]), ShortName = r["ShortName"] as string, FullName = r["FullName"] as string })
                .ToList();
        }
    }
}
