/*
 * Holds the statuses offered for a purchase order, starting with Ordered, Received and Closed in
 * that order. Callers can insert more entries or remove one by status.
 */
using System;
using System.Collections;

namespace Accounting.ClassLibrary
{
    public class POStatusCollection:CollectionBase
    {
        public POStatusCollection()
        {
            POStatusName statusName=new POStatusName();
            statusName.ThePOStatus=POStatus.Ordered;
            InnerList.Add(statusName);

            statusName=new POStatusName();
            statusName.ThePOStatus=POStatus.Received;
            InnerList.Add(statusName);

            statusName=new POStatusName();
            statusName.ThePOStatus=POStatus.Closed;
            InnerList.Add(statusName);
        }

        public void Insert(int index, Object value)
        {
            InnerList.Insert(index,value);
        }

        public void Delete(POStatus status)
        {
            // Removes only the first entry with the matching status and returns at once, so the
            // foreach never continues over the changed list. An absent status leaves the list as
            // it is.
            int index=-1;
            foreach (POStatusName poStatus in InnerList)
            {
                index++;
                if (poStatus.ThePOStatus==status)
                {
                    InnerList.RemoveAt(index);
                    return;
                }
            }
        }
    }
}
