/*
 * One file of a download package: file and volume names, a size in bytes as a long, an MD5 string
 * and a time stamp, with no logic or defaults.
 */
using System;

namespace LANDAVEL.Client.EntityModel
{
    public class DownloadPackageVolume
    {
        public string FileName { get; set; }
        public string VolumeName { get; set; }
        public long FileSize { get; set; }
        public string MD5 { get; set; }
        public DateTime TimeStamp { get; set; }
    }
}
