/*
 * Converts the scanned pattern-folder tree to XML and back. Serialize writes a declaration and a
 * PatternsFolders root, then AppendFolders walks each list recursively, writing one Folder element
 * per folder with its sub-folders nested inside it. DeserializePatternsFolers follows the same
 * nesting through ReadFolders to rebuild PatternsFolderInfo objects. Pattern elements are written
 * only when withPatterns is set and are never read back.
 */
using System;
using System.Globalization;
using System.Xml;
using LANDAVEL.Client.EntityModel;

namespace TalneVan
{
    /// <summary>
    /// XML form of the client's lists (FVDX). The pattern folders (LANDAVELClientFolders.ScanFoldersFile):
    /// &lt;PatternsFolders&gt;&lt;Folder Path=".." DateLastScan=".." FilesCount=".."&gt;sub-folders&lt;/Folder&gt;&lt;/PatternsFolders&gt;.
    /// </summary>
    public class FVDXMLSerializer
    {
        /// <summary>
        /// Writing and parsing share this format, so a folder's scan date keeps whole seconds only
        /// and carries no time zone. A stored value in any other form makes ParseExact throw.
        /// </summary>
        private const string DATE_FORMAT = "yyyy-MM-ddTHH:mm:ss";

        /// <summary>The folders as XML; withPatterns adds each folder's patterns (id and file).</summary>
        public XmlDocument Serialize(PatternsFolderList folders, bool withPatterns)
        {
            var doc = new XmlDocument();
            doc.AppendChild(doc.CreateXmlDeclaration("1.0", "utf-8", null));
            var root = doc.CreateElement("PatternsFolders");
            doc.AppendChild(root);
            AppendFolders(root, folders, withPatterns);
            return doc;
        }

        private static void AppendFolders(XmlElement parent, PatternsFolderList folders, bool withPatterns)
        {
            foreach (var folder in folders)
            {
                var element = parent.OwnerDocument.CreateElement("Folder");
                element.SetAttribute("Path", folder.RootFolder.FullName);
                element.SetAttribute("DateLastScan", folder.DateLastScan.ToString(DATE_FORMAT, CultureInfo.InvariantCulture));
                element.SetAttribute("FilesCount", folder.FilesCount.ToString(CultureInfo.InvariantCulture));
                if (withPatterns)
                {
                    foreach (var pattern in folder.Patterns)
                    {
                        var patternElement = parent.OwnerDocument.CreateElement("Pattern");
                        patternElement.SetAttribute("Id", pattern.Id.ToString());
                        patternElement.SetAttribute("File", pattern.FileName);
                        element.AppendChild(patternElement);
                    }
                }
                // Sub-folders become child Folder elements after any Pattern elements, so the XML
                // nesting mirrors the folder tree.
                AppendFolders(element, folder.SubFolders, withPatterns);
                parent.AppendChild(element);
            }
        }

        public PatternsFolderList DeserializePatternsFolers(XmlDocument doc)
        {
            var folders = new PatternsFolderList();
            // A document with no root element yields an empty list rather than an error.
            if (doc.DocumentElement != null)
            {
                ReadFolders(doc.DocumentElement, folders);
            }
            return folders;
        }

        private static void ReadFolders(XmlElement parent, PatternsFolderList folders)
        {
            // SelectNodes("Folder") matches only direct Folder children, so Pattern elements are
            // skipped and each level is read by its own recursive call.
            foreach (XmlElement element in parent.SelectNodes("Folder"))
            {
                var folder = new PatternsFolderInfo(element.GetAttribute("Path"));
                folder.DateLastScan = DateTime.ParseExact(element.GetAttribute("DateLastScan"), DATE_FORMAT, CultureInfo.InvariantCulture);
                // A missing attribute comes back as an empty string, which makes this parse throw.
                folder.FilesCount = int.Parse(element.GetAttribute("FilesCount"), CultureInfo.InvariantCulture);
                ReadFolders(element, folder.SubFolders);
                folders.Add(folder);
            }
        }
    }
}
