/*
 * History entry for a registration: a Guid id, user name, path, XML payload, submit time, and an
 * error flag with its message. Nothing links IsError to whether ErrorMessage is set.
 */
using System;
using System.Xml;
using LANDAVEL.Client.EntityModel.Attributes;

namespace LANDAVEL.Client.EntityModel
{
    public class RegHistoryItemInfo : LANDAVELBaseInfo
    {
        /// <summary>
        /// GUID
        /// </summary>
        public Guid Id { get; set; }
        public string Username { get; set; }
        public string RegPath { get; set; }
        public XmlDocument XmlData { get; set; }
        public DateTime DateSubmittedLocal { get; set; }
        public bool IsError { get; set; }
        public string ErrorMessage { get; set; }
    }
}
