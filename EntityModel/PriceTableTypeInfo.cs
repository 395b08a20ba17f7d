/*
 * Serializable price table type holding a numeric id, name, description, a list of price tables
 * and a Predefined flag. Properties read and write private fields directly; the constructor only
 * creates the empty Tables list.
 */
using System;
using System.Collections.Generic;
using LANDAVEL.Client.EntityModel.Enum;

namespace LANDAVEL.Client.EntityModel
{
    [Serializable]
    public class PriceTableTypeInfo : LANDAVELBaseInfo
    {
        /// <summary>
        /// Backs the TypeId property; the field and property have different names.
        /// </summary>
        private int _id;
        private string _name;
        private string _description;
        private List<PriceTableInfo> _tables;

        public int TypeId
        {
            get
            {
                return _id;
            }
            set
            {
                _id = value;
            }
        }

        public string Name
        {
            get
            {
                return _name;
            }
            set
            {
                _name = value;
            }
        }

        public string Description
        {
            get
            {
                return _description;
            }
            set
            {
                _description = value;
            }
        }

        /// <summary>
        /// The setter replaces the whole list, and it accepts null. After an assignment, Tables may
        /// no longer be the list the constructor made.
        /// </summary>
        public List<PriceTableInfo> Tables
        {
            get
            {
                return _tables;
            }
            set
            {
                _tables = value;
            }
        }

        /// <summary>
        /// Predefined starts false; no member of this class sets it.
        /// </summary>
        public bool Predefined
        {
            get;
            set;
        }

        public PriceTableTypeInfo()
        {
            _tables = new List<PriceTableInfo>();
        }
    }
}
