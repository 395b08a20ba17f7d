/*
 * Describes one file belonging to a pattern: its bytes, MD5 and preview image, its names and
 * suitability flags, and metadata such as update date, cut limit and version. The nested comparer
 * orders these files by DateUpdated, newest first. The four-argument constructor chains through
 * the two-argument one to the parameterless one, setting the names, the flag and the data in a
 * single call.
 */
using System;
using System.Collections.Generic;

namespace LANDAVEL.Client.EntityModel
{
    [Serializable]
    public class PatternFileInfo : LANDAVELBaseInfo
    {
        public class ListComparer : IComparer<PatternFileInfo>
        {
            public int Compare(PatternFileInfo p1, PatternFileInfo p2)
            {
                // The arguments are swapped to give descending order: a file updated later sorts
                // before one updated earlier, and equal dates compare as 0.
                return DateTime.Compare(p2.DateUpdated, p1.DateUpdated);
            }
        }

        public string ImageID
        {
            get;
            set;
        }

        /// <summary>
        /// Pattern file
        /// </summary>
        public byte[] FileData
        {
            get;
            set;
        }

        /// <summary>
        /// File MD5 for detection of modifications
        /// </summary>
        public string MD5
        {
            get;
            set;
        }

        public string FileName
        {
            get;
            set;
        }

        public bool SuitFD
        {
            get;
            set;
        }

        public byte[] Preview
        {
            get;
            set;
        }

        public string SourceFileName
        {
            get;
            set;
        }

        public bool SuitLANDAVELImport
        {
            get;
            set;
        }

        public DateTime DateUpdated
        {
            get;
            set;
        }

        public int CutsLimit
        {
            get;
            set;
        }

        public int Length
        {
            get;
            set;
        }

        public string PatternType
        {
            get;
            set;
        }

        public int FileVersion
        {
            get;
            set;
        }

        public PatternFileInfo()
            : base()
        {

        }

        public PatternFileInfo(string filename, bool suitfd)
            : this()
        {
            this.FileName = filename;
            this.SuitFD = suitfd;
        }

        public PatternFileInfo(string filename, string sourceFileName, byte[] data, bool suitFD)
            : this(filename, suitFD)
        {
            this.SourceFileName = sourceFileName;
            // Only the array reference is stored, so later changes to the caller's array show
            // through FileData.
            this.FileData = data;
        }
    }
}
