/*
 * Pricing settings for one pattern type: a use-suggested flag, an SQFT multiplier, and a suggested
 * multiplier and addend. The constructor creates an empty PatternTypeInfo so Type starts non-null;
 * the numeric values start at 0.
 */
using System;

namespace LANDAVEL.Client.EntityModel
{
    public class TypePricingItem
    {
        public PatternTypeInfo Type
        {
            get;
            set;
        }

        public bool UseSuggested
        {
            get;
            set;
        }

        public double SQFTMultipler
        {
            get;
            set;
        }

        public double SuggestedMultipler
        {
            get;
            set;
        }
        
        public double SuggestedAdd 
        { 
            get;
            set; 
        }

        public TypePricingItem()
        {
            Type = new PatternTypeInfo();
        }
    }
}
