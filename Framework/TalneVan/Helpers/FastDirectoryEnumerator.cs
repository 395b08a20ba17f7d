using System.Collections.Generic;
using System.IO;

namespace TalneVan.Helpers
{
    public static class FastDirectoryEnumerator
    {
        /// <summary>The files of the folder that match the pattern, read one by one as they are enumerated.</summary>
        public static IEnumerable<FileInfo> EnumerateFiles(string path, string searchPattern)
        {
            return new DirectoryInfo(path).EnumerateFiles(searchPattern);
        }
    }
}
