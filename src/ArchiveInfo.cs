/*
 * Plain holder for an archive's record count, first and last timestamps, and version text.
 */
using System;

namespace dotTraf
{
	public class ArchiveInfo
	{
		// vars
		public long RecordsCount;
		public DateTime FirstDatetime = DateTime.MinValue;
		public DateTime LastDatetime = DateTime.MinValue;
		public string DBVersion = String.Empty;
		
		// constructor
		public ArchiveInfo()
		{
		}
	}
}
