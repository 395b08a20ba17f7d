/*
 * Holds an image's hash, ID, year, original file name, raw bytes, thumbnail bytes and FileInfo
 * references for both. Nothing here links the byte arrays to the FileInfo objects. Setting one
 * does not load, check or update the other, so callers must keep them consistent themselves.
 */
using System;
using System.IO;

namespace LANDAVEL.Client.EntityModel
{
	public class ImageInfo
	{
		private string dataHash;
		private Guid imageID;
		private byte[] data;
		private byte[] thumbnail;
		private int year;
		private string originalFileName;
		private FileInfo dataFile;
		private FileInfo thumbnailFile;

		public string DataHASH { get { return dataHash; } set { dataHash = value; } }
		public Guid ImageID { get { return imageID; } set { imageID = value; } }
		public byte[] Data { get { return data; } set { data = value; } }
		public byte[] Thumbnail { get { return thumbnail; } set { thumbnail = value; } }
		public int Year { get { return year; } set { year = value; } }
		public string OriginalFileName { get { return originalFileName; } set { originalFileName = value; } }
		public FileInfo DataFile { get { return dataFile; } set { dataFile = value; } }
		public FileInfo ThumbnailFile { get { return thumbnailFile; } set { thumbnailFile = value; } }
	}
}
