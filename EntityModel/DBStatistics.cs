/*
 * Counts and string lists summarising a data set, plus key, user and two dates. The constructor
 * creates both lists empty so callers can append directly; the strings start null and the dates at
 * DateTime.MinValue.
 */
using System;
using System.Collections.Generic;

namespace LANDAVEL.Client.EntityModel
{
	public class DBStatistics
	{
		public int MakesCount { get; set; }
		public int ModelsCount { get; set; }
		public int PatternsCount { get; set; }
		public int FilesCount { get; set; }
        public string CDKey { get; set; }
        public string UserName { get; set; }
	    public List<string> TypesList { get; set; }
	    public List<string> AuthorsList { get; set; }
	    public DateTime LastSyncDate { get; set; }
	    public DateTime ExpDate { get; set; }

	    public DBStatistics()
	    {
	        TypesList = new List<string>();
	        AuthorsList = new List<string>();
	    }
	}
}
