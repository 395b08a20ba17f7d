/*
 * Marker attribute with no data or behaviour, allowed at most once per property.
 */
using System;

namespace LANDAVEL.Client.EntityModel.Attributes
{
    [AttributeUsage(AttributeTargets.Property, AllowMultiple = false)] 
    public class HistoryItemObjectID : Attribute 
    {
        public HistoryItemObjectID()
        {
        }
    }
}
