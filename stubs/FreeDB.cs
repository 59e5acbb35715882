// Working replacement for the FreeDB client library: its server can't be had here, so it answers
// from a local copy of freedb's data files, the folder in the setting FreeDBPath with one sub-folder
// per category and one xmcd file per disc id. The answers carry the CDDB protocol's codes.
using System;
using System.Collections.Generic;
using System.IO;

namespace FreeDB
{
	public class QueryResult
	{
		public string Category, Discid, Artist, Title;

		public override string ToString()
		{
			return Category + " " + Discid + " " + Artist + " / " + Title;
		}
	}

	public class QueryResultCollection : List<QueryResult>
	{
	}

	public class Track
	{
		public string Title = "";
	}

	public class CDEntry
	{
		public string Artist = "", Title = "", Year = "", Genre = "";
		public List<Track> Tracks = new List<Track>();
		public int NumberOfTracks { get { return Tracks.Count; } }
	}

	public class FreeDBHelper
	{
		static string Folder { get { return Options.Options.Setting("FreeDBPath"); } }

		/// <summary>
		/// Finds the disc of a CDDB query ("discid count offsets... seconds"): "200" with the one
		/// match in result, "210" with several in results, "202" with none.
		/// </summary>
		public string Query(string strQuery, ref QueryResult result, ref QueryResultCollection results)
		{
			string strDiscId = strQuery.Split(' ')[0];
			results.Clear();
			foreach(string strCategory in Directory.GetDirectories(Folder))
			{
				string strFile = Path.Combine(strCategory, strDiscId);
				if(!File.Exists(strFile)) continue;
				CDEntry entry = Parse(strFile);
				results.Add(new QueryResult { Category = Path.GetFileName(strCategory), Discid = strDiscId, Artist = entry.Artist, Title = entry.Title });
			}
			if(results.Count == 0) return "202";
			if(results.Count > 1) return "210";
			result = results[0];
			return "200";
		}

		/// <summary>
		/// Reads the entry of a match: "210" and the entry, or "401" when there is no match or it is gone.
		/// </summary>
		public string Read(QueryResult result, ref CDEntry entry)
		{
			if(result == null) return "401";
			string strFile = Path.Combine(Path.Combine(Folder, result.Category), result.Discid);
			if(!File.Exists(strFile)) return "401";
			entry = Parse(strFile);
			return "210";
		}

		static CDEntry Parse(string strFile)
		{
			CDEntry entry = new CDEntry();
			Dictionary<string, string> values = new Dictionary<string, string>();
			foreach(string strLine in File.ReadAllLines(strFile))
			{
				int n = strLine.IndexOf('=');
				if(strLine.StartsWith("#") || n < 0) continue;
				string strKey = strLine.Substring(0, n);
				// A value may go on over several lines of the same key.
				values[strKey] = (values.ContainsKey(strKey) ? values[strKey] : "") + strLine.Substring(n + 1);
			}
			string strTitle;
			values.TryGetValue("DTITLE", out strTitle);
			int nSlash = (strTitle ?? "").IndexOf(" / ");
			entry.Artist = nSlash < 0 ? (strTitle ?? "") : strTitle.Substring(0, nSlash);
			entry.Title = nSlash < 0 ? (strTitle ?? "") : strTitle.Substring(nSlash + 3);
			values.TryGetValue("DYEAR", out entry.Year);
			values.TryGetValue("DGENRE", out entry.Genre);
			entry.Year = entry.Year ?? "";
			entry.Genre = entry.Genre ?? "";
			for(int i = 0; values.ContainsKey("TTITLE" + i); i++)
				entry.Tracks.Add(new Track { Title = values["TTITLE" + i] });
			return entry;
		}
	}
}
