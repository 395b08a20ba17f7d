/*
 * Keeps the broadcast messages in the client registry database. Select reads rows through the
 * inherited Read, oldest posting first, and maps each row to a BroadcastMessageInfo. Save replaces
 * the whole table with the given messages in a single LocalDB.Execute batch.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using LANDAVEL.Client.EntityModel;
using TalneVan;

namespace LANDAVEL.Client.Framework.LocalDataControllers
{
    /// <summary>The broadcast messages last read from the server: table BroadcastMessages of the client registry DB.</summary>
    public class BroadcastMessagesOLEProvider : OLEController
    {
        public List<BroadcastMessageInfo> Select()
        {
            // MessageId is stored as text and parsed back into a Guid. Header, Body and
            // NavigateUrl come back as null when the column does not hold a string.
            return Read(ClientRegConnectionString, "SELECT MessageId, Header, Body, NavigateUrl, DueDate, DatePosted, IsStartupBanner FROM BroadcastMessages ORDER BY DatePosted")
                .Select(row => new BroadcastMessageInfo
                {
                    MessageId = new Guid((string)row["MessageId"]),
                    Header = row["Header"] as string,
                    Body = row["Body"] as string,
                    NavigateUrl = row["NavigateUrl"] as string,
                    DueDate = Convert.ToDateTime(row["DueDate"]),
                    DatePosted = Convert.ToDateTime(row["DatePosted"]),
                    IsStartupBanner = Convert.ToBoolean(row["IsStartupBanner"])
                }).ToList();
        }

        /// <summary>Keeps these messages in place of the ones kept before.</summary>
        public void Save(IEnumerable<BroadcastMessageInfo> messages)
        {
            // The delete runs first and then one insert follows per message. If any insert throws,
            // Execute never commits, so the old messages stay in place. An empty sequence just
            // empties the table.
            var statements = new List<KeyValuePair<string, object[]>> { new KeyValuePair<string, object[]>("DELETE FROM BroadcastMessages", new object[0]) };
            // The message id is written with Guid.ToString(), which Select parses back.
            statements.AddRange(messages.Select(m => new KeyValuePair<string, object[]>(
                "INSERT INTO BroadcastMessages (MessageId, Header, Body, NavigateUrl, DueDate, DatePosted, IsStartupBanner) VALUES (?, ?, ?, ?, ?, ?, ?)",
                new object[] { m.MessageId.ToString(), m.Header, m.Body, m.NavigateUrl, m.DueDate, m.DatePosted, m.IsStartupBanner })));
            LocalDB.Execute(LocalDB.RegDBFile, statements);
        }
    }
}
