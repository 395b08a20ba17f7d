/*
 * Defines the field and item models for the linker. A field has a type, a replacement-rule mode, a
 * list of pattern-to-value rules, a value set and a default value. Items form a tree through
 * SubItems.
 */
using System;
using System.Collections.Generic;

namespace LANDAVEL.Client.EntityModel
{
    /// <summary>
    /// Named list type used by LinkerTemplateInfo.Fields.
    /// </summary>
    [Serializable]
    public class LinkerFieldCollection : List<LinkerFieldInfo> { }

    /// <summary>
    /// One pattern and the value that goes with it. This class applies neither; matching happens
    /// elsewhere.
    /// </summary>
    [Serializable]
    public class LinkerFieldReplacementRule
    {
        string _pattern, _value;
        public string Pattern
        {
            get { return _pattern; }
            set { _pattern = value; }
        }
        public string Value
        {
            get { return _value; }
            set { _value = value; }
        }
    }

    [Serializable]
    public class LinkerFieldInfo : LANDAVELBaseInfo
    {
        LinkerFieldType _fieldType;
        ReplacementRuleMode _replacmentRulesMode;
        List<LinkerFieldReplacementRule> _replacemnetRules;
        string _name;
        string _valueSet;
        string _defaultValue;
        public LinkerFieldType FieldType
        {
            get { return _fieldType; }
            set { _fieldType = value; }
        }
        public ReplacementRuleMode ReplacementRulesMode
        {
            get { return _replacmentRulesMode; }
            set { _replacmentRulesMode = value; }
        }
        public List<LinkerFieldReplacementRule> ReplacementRules
        {
            get { return _replacemnetRules; }
            set { _replacemnetRules = value; }
        }
        public string Name
        {
            get { return _name; }
            set { _name = value; }
        }
        /// <summary>
        /// Replaces spaces and hyphens with underscores, so "Door Trim-Left" becomes
        /// "Door_Trim_Left". It throws when Name is null.
        /// </summary>
        public string DBName
        {
            get
            {
                return _name.Replace(" ", "_").Replace("-", "_");
            }
        }
        public string ValueSet
        {
            get { return _valueSet; }
            set { _valueSet = value; }
        }
        public string DefaultValue
        {
            get { return _defaultValue; }
            set { _defaultValue = value; }
        }
        /// <summary>
        /// Only the rules list is created; the other strings stay null until set.
        /// </summary>
        public LinkerFieldInfo()
        {
            _replacemnetRules = new List<LinkerFieldReplacementRule>();
        }
    }

    public class LinkerItemsCollection : List<LinkerItemInfo> { }

    /// <summary>
    /// This class has no Serializable attribute, which subclasses do not inherit. The
    /// BinaryFormatter-based Clone, Equals and GetHashCode from the base therefore throw for it.
    /// </summary>
    public class LinkerItemInfo : LANDAVELBaseInfo
    {
        LinkerItemType _itemType;
        string _id, _title, _description;
        LinkerItemsCollection _subItems;

        public LinkerItemType ItemType
        {
            get { return _itemType; }
            set { _itemType = value; }
        }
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
        public LinkerItemsCollection SubItems
        {
            get { return _subItems; }
            set { _subItems = value; }
        }

        /// <summary>
        /// SubItems is left null here, so a leaf has no child collection until one is assigned.
        /// </summary>
        public LinkerItemInfo(LinkerItemType type, string id, string title, string description)
        {
            _itemType = type;
            _id = id;
            _title = title;
            _description = description;
        }
    }
}
