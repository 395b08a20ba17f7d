/*
 * Pairs a POStatus with its display text and an integer Id, and supplies the default status list.
 */
using System;

namespace Accounting.ClassLibrary
{
    public class POStatusName
    {
        private POStatus _poStatus=POStatus.Ordered;

        public POStatus ThePOStatus{get{return _poStatus;} set{_poStatus=value;}}
        public string Name{get{return Description(_poStatus);}}
        /// <summary>
        /// Id is the enum's underlying integer value.
        /// </summary>
        public int Id {get{return (int)_poStatus;}}

        public POStatusCollection LoadPOStatuses()
        {
            POStatusCollection poStatuses=new POStatusCollection();
            return poStatuses;
        }

        /// <summary>
        /// Values outside the enum return an empty string. Closed shows as In stock, EditClosedPO
        /// as Changed, and any other defined value not listed shows as Open.
        /// </summary>
        public static string Description(POStatus poStatus)
        {
            string names="";
            if(!Enum.IsDefined(typeof(POStatus), poStatus))
                return names;

            switch (poStatus)
            {
                case POStatus.Ordered: 
                    names="Ordered";
                    break;
                case POStatus.Received: 
                    names="Received";
                    break;
                case POStatus.Closed: 
                    names="In stock";
                    break;
                case POStatus.EditClosedPO:
                    names="Changed";
                    break;
                default: 
                    names="Open"; 
                    break;
            }

            return names;

        }
    }
}
