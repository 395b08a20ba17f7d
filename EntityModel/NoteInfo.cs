/*
 * Holds a note with a title, text, author and update audit fields. Each new instance gets a fresh
 * Guid string as its Id and the local construction time as DateCreated. DateUpdated stays null
 * until it is set.
 */
using System;

namespace LANDAVEL.Client.EntityModel
{
    [Serializable()]
    public class NoteInfo : LANDAVELBaseInfo
    {
        public string Id { get; set; }

        /// <summary>
        /// Note
        /// </summary>
        public string Title { get; set; }

        /// <summary>
        /// Note
        /// </summary>
        public string Text { get; set; }

        public DateTime DateCreated { get; set; }

        public bool IsHidden { get; set; }

        public string Author { get; set; }

        public DateTime? DateUpdated { get; set; }

        public string UpdatedBy { get; set; }

        public NoteInfo()
        {
            Id = Guid.NewGuid().ToString();
            DateCreated = DateTime.Now;
        }
    }
}
