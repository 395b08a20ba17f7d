using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Text.RegularExpressions;
using System.Xml;
using LANDAVEL.Client.Config;
using LANDAVEL.Client.EntityModel;
using LANDAVEL.Client.Framework;
using Newtonsoft.Json.Linq;
using static LANDAVEL.Client.EntityModel.LANDAVELDelegates;

namespace TalneVan
{
    /// <summary>
    /// The client's operations, each run on a background thread: onStart({ name }) first, then onComplete({ name, result })
    /// or onFail({ name, exception }), where name is the operation ("FindPatternFiles", "LoadMyPatterns", ...);
    /// onProgress({ name, percent, null | label | { notParsed, file } }). The callbacks come on the worker thread.
    /// </summary>
    public partial class ClientWrapper : BaseWrapper
    {
        /// <summary>
        /// Title of an FD pattern file, PatternInfo.FDCutLogTitle: Make_Model_Trim_Year_[Type]_(FDCode), the year
        /// may be a range (2012-2014).
        /// </summary>
        private static readonly Regex patternFileTitle = new Regex(@"^(?<make>[^_]+)_(?<model>[^_]+)_(?<trim>[^_]*)_(?<from>\d{4})(-(?<to>\d{4}))?_\[(?<type>[^\]]+)\]_\((?<code>[^)]*)\)$");

        private void StartMyPatternsTask(ActionFired onStart, WorkerDelegate work, object[] parameters, ActionFired onComplete, ActionFired onFail)
        {
            if (onStart != null)
            {
                onStart(new object[] { work.Method.Name });
            }
            PerformBackgroundTask(work, parameters, onComplete, null, onFail);
        }

        /// <summary>
        /// Scans the folders and their sub-folders for files matching the masks (case-insensitive), stores the patterns
        /// their names describe in "My Patterns", and the folder tree in ScanFoldersFile. Result: number of patterns;
        /// with estimateOnly only the number of files is counted.
        /// </summary>
        public void StartFindPatternFiles(ActionFired onStart, ActionFired onComplete, ActionFired onFail, ActionFired onProgress, string[] folders, bool estimateOnly, string[] masks)
        {
            StartMyPatternsTask(onStart, FindPatternFiles, new object[] { onProgress, folders, estimateOnly, masks }, onComplete, onFail);
        }

        /// <summary>Fills folder.Patterns (in place) from "My Patterns". Result: number of patterns.</summary>
        public void StartLoadMyPatterns(ActionFired onStart, ActionFired onComplete, ActionFired onFail, ActionFired onProgress, PatternsFolderInfo folder, bool publishedOnly)
        {
            StartMyPatternsTask(onStart, LoadMyPatterns, new object[] { folder, publishedOnly }, onComplete, onFail);
        }

        /// <summary>Empties "My Patterns": its patterns and its folder list.</summary>
        public void StartRemoveMyPatterns(ActionFired onStart, ActionFired onComplete, ActionFired onFail, ActionFired onProgress, object parameter)
        {
            StartMyPatternsTask(onStart, RemoveMyPatterns, new object[] { parameter }, onComplete, onFail);
        }

        /// <summary>Checks the patterns and stores their errors (PatternInfo.ErrorMsg, ";"-separated). Result: number of invalid patterns.</summary>
        public void StartValidateUserDefinedPatterns(ActionFired onStart, ActionFired onComplete, ActionFired onFail, string[] patternIds)
        {
            StartMyPatternsTask(onStart, ValidateUserDefinedPatterns, new object[] { patternIds }, onComplete, onFail);
        }

        private object FindPatternFiles(object[] parameters)
        {
            var onProgress = parameters[0] as ActionFired;
            var folders = (string[])parameters[1];
            var masks = ((string[])parameters[3]).Select(m => new Regex("^" + Regex.Escape(m).Replace(@"\*", ".*").Replace(@"\?", ".") + "$", RegexOptions.IgnoreCase)).ToArray();
            ReportProgress(onProgress, "FindPatternFiles", 0, null);

            var scanFolders = new PatternsFolderList();
            if (File.Exists(LANDAVELClientFolders.ScanFoldersFile))
            {
                var doc = new XmlDocument();
                doc.Load(LANDAVELClientFolders.ScanFoldersFile);
                scanFolders = new FVDXMLSerializer().DeserializePatternsFolers(doc);
            }
            var files = new List<string>();
            foreach (string path in folders)
            {
                var folder = scanFolders.Find(path);
                if (folder == null)
                {
                    folder = new PatternsFolderInfo(path);
                    scanFolders.Add(folder);
                }
                files.AddRange(ScanFolder(folder, masks));
            }
            if ((bool)parameters[2])
            {
                return files.Count;
            }

            var found = new List<PatternInfo>();
            for (int i = 0; i < files.Count; i++)
            {
                var pattern = ParsePatternFile(files[i]);
                int percent = (i + 1) * 100 / files.Count;
                if (pattern == null)
                {
                    ReportProgress(onProgress, "FindPatternFiles", percent, new object[] { true, files[i] });
                }
                else
                {
                    found.Add(pattern);
                    ReportProgress(onProgress, "FindPatternFiles", percent, Path.GetFileName(files[i]));
                }
            }
            new ClientV2LocalController(null).SaveMyPatterns(folders, found);
            new FVDXMLSerializer().Serialize(scanFolders, false).Save(LANDAVELClientFolders.ScanFoldersFile);
            return found.Count;
        }

        private static void ReportProgress(ActionFired onProgress, string operation, int percent, object state)
        {
            if (onProgress != null)
            {
                onProgress(new object[] { operation, percent, state });
            }
        }

        /// <summary>The matching files of the folder and its sub-folders; renews the folder's sub-folders (those holding such files), count and scan date.</summary>
        private static List<string> ScanFolder(PatternsFolderInfo folder, Regex[] masks)
        {
            var files = Directory.GetFiles(folder.RootFolder.FullName).Where(f => masks.Any(m => m.IsMatch(Path.GetFileName(f)))).OrderBy(f => f).ToList();
            folder.FilesCount = files.Count;
            folder.DateLastScan = DateTime.Now;
            folder.SubFolders.Clear();
            foreach (string path in Directory.GetDirectories(folder.RootFolder.FullName).OrderBy(d => d))
            {
                var subFolder = new PatternsFolderInfo(path);
                var subFiles = ScanFolder(subFolder, masks);
                if (subFiles.Count > 0)
                {
                    folder.SubFolders.Add(subFolder);
                    files.AddRange(subFiles);
                }
            }
            return files;
        }

        /// <summary>The pattern the file's name describes (PatternInfo.FDCutLogTitle), null when the name does not describe one.</summary>
        private static PatternInfo ParsePatternFile(string file)
        {
            var title = patternFileTitle.Match(Path.GetFileNameWithoutExtension(file));
            if (!title.Success)
            {
                return null;
            }
            var pattern = new PatternInfo();
            pattern.FileName = file;
            pattern.FDCode = title.Groups["code"].Value;
            pattern.Type.ShortName = title.Groups["type"].Value;
            pattern.VehicleModel.Make.Name = title.Groups["make"].Value;
            pattern.VehicleModel.Name = title.Groups["model"].Value;
            pattern.VehicleTrimLevel.Name = title.Groups["trim"].Value;
            int from = int.Parse(title.Groups["from"].Value);
            pattern.Years = new List<int> { from, title.Groups["to"].Success ? int.Parse(title.Groups["to"].Value) : from };
            pattern.LastFModDate = File.GetLastWriteTime(file);
            pattern.FileExists = true;
            return pattern;
        }

        private object LoadMyPatterns(object[] parameters)
        {
            var folder = parameters[0] as PatternsFolderInfo;
            if (folder == null)
            {
                return 0;
            }
            var patterns = new ClientV2LocalController(null).LoadMyPatterns(folder.RootFolder.FullName, (bool)parameters[1]);
            folder.Patterns.Clear();
            folder.Patterns.AddRange(patterns);
            return patterns.Count;
        }

        private object RemoveMyPatterns(object[] parameters)
        {
            new ClientV2LocalController(null).RemoveMyPatterns();
            File.Delete(LANDAVELClientFolders.ScanFoldersFile);
            return null;
        }

        /// <summary>
        /// The rules a user-defined pattern must meet: its file exists and is a FilmDesign file type
        /// (FileExtensions.FDExtensions), its year range is in order, its FD code is given and no other pattern has it.
        /// </summary>
        private object ValidateUserDefinedPatterns(object[] parameters)
        {
            var controller = new ClientV2LocalController(null);
            int invalid = 0;
            var patterns = controller.LoadMyPatterns((string[])parameters[0]);
            var published = NetworkHelper.ServerIsOnlineCheck()
                ? new LANDAVEL.Client.Framework.Services.WebApiProvider().Post<Dictionary<string, JObject>>("api/patterns/validate", patterns.Select(p => new { Id = p.Id.ToString(), p.FDCode, Title = p.FDCutLogTitle }))
                : new Dictionary<string, JObject>();
            foreach (var pattern in patterns)
            {
                var errors = new List<string>();
                string ext = Path.GetExtension(pattern.FileName).TrimStart('.').ToUpperInvariant();
                if (!pattern.FileExists)
                {
                    errors.Add("The pattern file is missing");
                }
                else if (!FileExtensions.FDExtensions().ContainsKey(ext))
                {
                    errors.Add(string.Format("\"{0}\" is not a FilmDesign file type", ext));
                }
                if (pattern.Years[0] > pattern.Years[1])
                {
                    errors.Add(string.Format("The year range {0} is reversed", pattern.YearRange));
                }
                if (string.IsNullOrEmpty(pattern.FDCode))
                {
                    errors.Add("The FD code is missing");
                }
                else if (controller.CountFDCode(pattern.FDCode, pattern.Id) > 0)
                {
                    errors.Add(string.Format("The FD code {0} is used by another pattern", pattern.FDCode));
                }
                // the server's answer: its errors, and the date it published this pattern (null: not published); offline the date stays
                DateTime? publishDate = pattern.PublishDate == DateTime.MinValue ? (DateTime?)null : pattern.PublishDate;
                JObject answer;
                if (published.TryGetValue(pattern.Id.ToString(), out answer))
                {
                    errors.AddRange(answer["Errors"].ToObject<List<string>>());
                    publishDate = (DateTime?)answer["PublishDate"];
                }
                controller.UpdateErrorMsg(pattern.Id, errors.Count == 0 ? null : string.Join(";", errors), publishDate);
                invalid += errors.Count == 0 ? 0 : 1;
            }
            return invalid;
        }
    }
}
