#region -- Using Directives --

using LANDAVEL.Client.EntityModel.Enum;
using System;

#endregion

namespace LANDAVEL.Client.EntityModel
{
    /// <summary>
    /// Entity containing set of values for single Comment Record.
    /// </summary>
    [Serializable]
    public class CommentInfo : LANDAVELBaseInfo
    {
        /// <summary>
        /// Each comment gets a fresh CommentID. DatePosted is converted from local time, so it
        /// holds UTC from the start.
        /// </summary>
        public CommentInfo()
        {
            IsRead = false;
            CommentID = Guid.NewGuid();
            DatePosted = DateTime.Now.ToUniversalTime();
            Body = String.Empty;
            OutOfDateUpdatedAt = null;
            DesignListID = null;
            IsUpdated = false;
            // New comments default to local storage until StorageId is changed.
            StorageId = StorageType.LANDAVELLocal;
        }

        public Guid CommentID { get; set; }
        public string EntityName { get; set; }
        public string PatternId { get; set; }
        /// <summary>
        /// Stored as text, not as a typed enum.
        /// </summary>
        public string PatternType { get; set; }
        public StorageType StorageId { get; set; }
        public string UserId { get; set; }
        public DateTime DatePosted { get; set; }
        public string Body { get; set; }
        public bool IsRead { get; set; }
        public bool OutOfdate { get; set; }
        public double Rating { get; set; }
        public string EntityId { get; set; }
        public string Author { get; set; }
        public DateTime? OutOfDateUpdatedAt { get; set; }
        public string OutOfDateUpdatedBy { get; set; }
        public string OutOfDateComment { get; set; }
        /// <summary>
        /// Stays null when the comment is not tied to a design list.
        /// </summary>
        public Guid? DesignListID { get; set; }
        public bool IsPrivate { get; set; }
        /// <summary>
        /// Used to indicate if comment info was updated (received from the server), but
        /// not replicated into database yet (no local ID assigned yet).
        /// </summary>
        public bool IsUpdated { get; set; }
    }
}
