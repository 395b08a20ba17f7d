/*
 * Parses a patch description from a stream into out values, and its bool result tells the caller
 * whether an executable to run was found.
 */
using System;
using System.IO;
using System.Xml;

namespace UpdateService
{
    /// <summary>
    /// Reads the executable description (start.xml) written by the LogService
    /// </summary>
    internal class ConfigReader
    {
        public bool ReadPatchInfo(Stream stream, out string version, out string executable, out string parameters, out long delay, out string login, out string password)
        {
            // All outputs are set first, so they are defined even when the method returns false.
            version = executable = parameters = login = password = null;
            delay = 0;
            try
            {
                var doc = new XmlDocument();
                doc.Load(stream);
                var patch = doc.SelectSingleNode("/patch");
                if (patch == null)
                    return false;

                version = Text(patch, "version");
                executable = Text(patch, "executable");
                parameters = Text(patch, "parameters");
                login = Text(patch, "runtime/runusername");
                password = Text(patch, "runtime/runpassword");
                // A missing or non-numeric timetowait leaves delay at 0.
                long.TryParse(Text(patch, "timetowait"), out delay);

                // Only the executable is required; version, parameters and the credentials may
                // come back null.
                return !String.IsNullOrEmpty(executable);
            }
            catch (XmlException)
            {
                // Malformed XML yields false; other exceptions, such as errors reading the stream,
                // reach the caller.
                return false;
            }
        }

        private static string Text(XmlNode node, string path)
        {
            var child = node.SelectSingleNode(path);
            // Null for a missing element, as opposed to an empty string for an empty one.
            return child == null ? null : child.InnerText;
        }
    }
}
