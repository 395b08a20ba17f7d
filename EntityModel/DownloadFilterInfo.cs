/*
 * Lists which pattern types and which authors, visible-only or full access, a download is limited
 * to. All three lists start empty. ToString writes them as three semicolon-separated groups of
 * comma-separated names.
 */
using System;
using System.Collections.Generic;

namespace LANDAVEL.Client.EntityModel
{
    [Serializable]
    public class DownloadFilterInfo : LANDAVELBaseInfo
    {
        public DownloadFilterInfo()
        {
            PatternTypes = new List<PatternTypeInfo>();
            FullAccessAuthors = new List<AuthorInfo>();
            VisibleOnlyAuthors = new List<AuthorInfo>();
        }

        public List<PatternTypeInfo> PatternTypes { get; set; }
        public List<AuthorInfo> FullAccessAuthors { get; set; }
        public List<AuthorInfo> VisibleOnlyAuthors { get; set; }

        public override string ToString()
        {
            // Groups go in the order pattern type short names, visible-only author codes, then
            // full-access author codes. Types "A" and "B" with visible author "X1" and no
            // full-access authors give "A,B;X1;".
            var elements = new List<string>();
            var names = new List<string>();
            foreach (var item in PatternTypes) names.Add(item.ShortName);
            elements.Add(names.Count > 0 ? string.Join(",", names.ToArray()) : String.Empty);
            names.Clear();
            foreach (var item in VisibleOnlyAuthors) names.Add(item.Code4);
            elements.Add(names.Count > 0 ? string.Join(",", names.ToArray()) : String.Empty);
            names.Clear();
            foreach (var item in FullAccessAuthors) names.Add(item.Code4);
            elements.Add(names.Count > 0 ? string.Join(",", names.ToArray()) : String.Empty);
            return string.Join(";", elements.ToArray());
        }
    }
}
