/*
 * Describes a linker template: ID, title, description, the name kept in SourceLinkedField, and its
 * field collection. The fields carry their own types and replacement rules.
 */
using System;

namespace LANDAVEL.Client.EntityModel
{
    [Serializable]
    public class LinkerTemplateInfo : LANDAVELBaseInfo
    {
        string _id;
        string _title;
        string _description;
        string _sourceLinkedField;
        LinkerFieldCollection _fields;

        public string Id
        {
            get { return _id; }
            set { _id = value; }
        }
        public string Title
        {
            get { return _title; }
            set { _title = value; }
        }
        public string Description
        {
            get { return _description; }
            set { _description = value; }
        }
        public string SourceLinkedField
        {
            get { return _sourceLinkedField; }
            set { _sourceLinkedField = value; }
        }
        public LinkerFieldCollection Fields
        {
            get { return _fields; }
            set { _fields = value; }
        }

        /// <summary>
        /// Fields starts as an empty collection, so callers can add fields at once. The string
        /// members stay null until set.
        /// </summary>
        public LinkerTemplateInfo()
        {
            _fields = new LinkerFieldCollection();
        }
    }
}
