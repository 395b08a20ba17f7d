namespace LANDAVEL.Client.EntityModel
{

    /// <summary>
    /// Query parameter for filtered queries
    /// </summary>
    public class QueryParameter
    {
        /// <summary>
        /// Name of the column
        /// </summary>
        public string Name { get; set; }

        /// <summary>
        /// Operatora to be used for comparison ('=','&lt;',...)
        /// </summary>
        public string ComparisonOperator { get; set; }

        /// <summary>
        /// Value of the parameter
        /// </summary>
        public object Value { get; set; }

        /// <summary>
        /// And/Or
        /// </summary>
        public string ConditionalOperator { get; set; }

        /// <summary>
        /// Add % at the beggining of a string
        /// </summary>
        public bool WhildCardPrefix { get; set; }

        /// <summary>
        /// Add % at the end of a string
        /// </summary>
        public bool WhildCardSuffix { get; set; }

        /// <summary>
        /// Value of the parameter with attached wild cards
        /// Seheck for the comparison operator, additon of the wild card will be performed only of value is string AND (comparison operator is 'like' or 'not like)
        /// </summary>
        public object ValueWithWildCard
        {
            // Wildcards apply only when Value is a string and the operator equals "like" or "not
            // like", ignoring case. Example: Value "abc" with both flags gives "%abc%"; the same
            // value with "=" comes back as "abc". A null operator matches neither, so Value is
            // returned unchanged.
            get
            {
                if (Value != null && Value.GetType() == typeof(string))
                {
                    if ((string.Compare(ComparisonOperator, "not like", true) == 0) || (string.Compare(ComparisonOperator, "like", true) == 0))
                    {
                        System.Collections.Generic.List<string> words = new System.Collections.Generic.List<string>();
                        if (WhildCardPrefix)
                        {
                            words.Add("%");
                        }
                        words.Add(Value.ToString());
                        if (WhildCardSuffix)
                        {
                            words.Add("%");
                        }

                        return string.Join("", words);
                    }
                }

                return Value;
            }
        }

        public QueryParameter()
        {
            // A new parameter is "and" unless the caller sets otherwise.
            ConditionalOperator = "and";
        }

    }
}
