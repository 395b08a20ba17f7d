/*
 * Models a scanned directory tree of patterns. Each folder info holds a DirectoryInfo, its child
 * folders, its patterns, a last-scan time and a file count. The list type searches the tree
 * depth-first by full path, comparing case-insensitively. FilesCountWithSubfolders adds the file
 * counts of every folder below this one. Both walks rely on SubFolders being non-null, which the
 * parameterless constructor ensures, and the search also needs RootFolder set on every folder.
 */
using System;
using System.Collections.Generic;
using System.IO;

namespace LANDAVEL.Client.EntityModel
{
    [Serializable()]
    public class PatternsFolderList : List<PatternsFolderInfo>
    {
        private PatternsFolderInfo FindRecursion(PatternsFolderList children, string folderPath)
        {
            PatternsFolderInfo info = null;

            for (int i = 0; i < children.Count; i++)
            {
                // Checks each child before descending into it, so the first matching folder in
                // depth-first order is returned and the loop stops at the first branch that
                // contains a match.
                if (children[i].RootFolder.FullName.ToLower() == folderPath.ToLower())
                {
                    info = children[i];
                    break;
                }

                info = FindRecursion(children[i].SubFolders, folderPath);

                if (info != null)
                    break;
            }

            return info;
        }

        /// <summary>
        /// Walks the top-level entries the same way FindRecursion walks children, comparing
        /// lower-cased full paths. It returns null when no folder in the tree matches, and a null
        /// path throws.
        /// </summary>
        public PatternsFolderInfo Find(string folderPath)
        {
            PatternsFolderInfo info = null;

            for (int i = 0; i < this.Count; i++)
            {
                if (this[i].RootFolder.FullName.ToLower() == folderPath.ToLower())
                {
                    info = this[i];
                    break;
                }

                info = FindRecursion(this[i].SubFolders, folderPath);

                if (info != null)
                    break;
            }

            return info;
        }
    }

    [Serializable()]
    public class PatternsFolderInfo : LANDAVELBaseInfo
    {
        public DirectoryInfo RootFolder { get; set; }
        public PatternsFolderList SubFolders { get; set; }
        public List<PatternInfo> Patterns { get; set; }
        public DateTime DateLastScan { get; set; }
        public int FilesCount { get; set; }

        /// <summary>
        /// Adds the counts of every descendant of folder, but not folder's own count; the caller
        /// adds that first.
        /// </summary>
        private void FilesCountRecusrsion(PatternsFolderInfo folder, ref int count)
        {
            foreach (var subFolder in folder.SubFolders)
            {
                count += subFolder.FilesCount;
                FilesCountRecusrsion(subFolder, ref count);
            }
        }

        public int FilesCountWithSubfolders
        {
            get
            {
                int totalFilesCount = this.FilesCount;

                // For example, this folder with 3 files, one child with 2 files and that child's
                // own child with 4 files give 3 + 2 + 4 = 9.
                foreach (var subFolder in SubFolders)
                {
                    totalFilesCount += subFolder.FilesCount;
                    FilesCountRecusrsion(subFolder, ref totalFilesCount);
                }

                return totalFilesCount;
            }
        }

        /// <summary>
        /// Chains to the parameterless constructor first so both lists exist before the path is
        /// set. DateLastScan starts at DateTime.MinValue. The parameterless form alone leaves
        /// RootFolder null.
        /// </summary>
        public PatternsFolderInfo(string path)
            : this()
        {
            RootFolder = new DirectoryInfo(path);
            DateLastScan = DateTime.MinValue;
            FilesCount = 0;
        }

        public PatternsFolderInfo()
        {
            Patterns = new List<PatternInfo>();
            SubFolders = new PatternsFolderList();
        }
    }
}
