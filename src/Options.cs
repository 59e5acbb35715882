/*
 * Holds the settings, the trace file and access to the CDDB database for the whole program.
 * Settings are read through Setting, which expands environment variables and returns "" for a
 * missing name; the typed accessors and the trace build on it. A single shared ADO connection is
 * opened on first use by CddbExecSQL or IsCddbDatabaseExisting. It stays open until
 * CloseCddbDatabase, which callers run after their work.
 */
using System;
using System.Collections.Specialized;
using System.Configuration;
using System.IO;
using ADODB;

namespace Options
{
	/// <summary>
	/// The program's settings, its trace and its CDDB database.
	/// </summary>
	public static class Options
	{
		/// <summary>
		/// The settings start as the appSettings of the program's configuration file.
		/// </summary>
		public static NameValueCollection Settings = new NameValueCollection(ConfigurationManager.AppSettings);

		/// <summary>
		/// Null means closed; it is assigned only after Open succeeds.
		/// </summary>
		static Connection m_adConnection;

		public static string Setting(string strName)
		{
			return Environment.ExpandEnvironmentVariables(Settings[strName] ?? "");
		}

		public static string MusicPath() { return Setting("MusicPath"); }
		public static string FileMask() { return Setting("FileMask"); }
		public static string CharsOrig() { return Setting("CharsOrig"); }
		public static string CharsRepl() { return Setting("CharsRepl"); }
		/// <summary>
		/// NameSource chooses one of the three sources. Any other value makes all three accessors
		/// return false.
		/// </summary>
		public static bool NameFromCDText() { return Setting("NameSource") == "1"; }
		public static bool NameFromFreeDB() { return Setting("NameSource") == "2"; }
		public static bool NameFromCDTextElseFreeDB() { return Setting("NameSource") == "3"; }
		public static int CddbDatabaseId() { return Convert.ToInt32(Setting("DatabaseType")); }

		public static void writeTrace(int nLevel, string strText)
		{
			// Lower levels are more important. With TraceLevel 3, SQL statements (3) and errors
			// (1) are written, but form messages (4) are not.
			if(nLevel > Convert.ToInt32(Setting("TraceLevel"))) return;
			File.AppendAllText(Setting("TraceFile"), DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss.fff") + " " + nLevel + " " + strText + Environment.NewLine);
		}

		public static string CddbTranslateQuote(string strValue)
		{
			// Single quotes are doubled, so O'Neil becomes O''Neil; null becomes "".
			strValue = (strValue ?? "").Replace("'", "''");
			// MySQL also reads the backslash as an escape character.
			if(CddbDatabaseId() == 1) strValue = strValue.Replace("\\", "\\\\");
			return strValue;
		}

		public static string CddbEmbedQuote(string strValue)
		{
			// Adds quotes only and escapes nothing, so the value goes through CddbTranslateQuote
			// first.
			return "'" + strValue + "'";
		}

		public static bool IsCddbDatabaseExisting(ref string strMessage)
		{
			// Records whether a connection was already open, so that only a connection opened here
			// gets closed again.
			bool bOpen = m_adConnection != null;
			if(!OpenCddbDatabase(ref strMessage)) return false;
			if(!bOpen) CloseCddbDatabase(ref strMessage);
			return true;
		}

		static bool OpenCddbDatabase(ref string strMessage)
		{
			if(m_adConnection != null) return true;
			try
			{
				Connection adConnection = new Connection();
				adConnection.Open(Setting("ConnectionString"));
				// The field is assigned only after Open succeeds, so a failed Open leaves the
				// connection closed.
				m_adConnection = adConnection;
				return true;
			}
			catch(Exception ex)
			{
				strMessage = ex.Message;
				writeTrace(1, strMessage);
				return false;
			}
		}

		public static bool CloseCddbDatabase(ref string strMessage)
		{
			// Does nothing if the connection is already closed, and always returns true.
			if(m_adConnection != null) m_adConnection.Close();
			m_adConnection = null;
			return true;
		}

		/// <summary>
		/// Runs the statement; aValues are the values of its "?" parameters, in their order.
		/// </summary>
		public static bool CddbExecSQL(string strSQL, ref Recordset adRS, ref string strMessage, params object[] aValues)
		{
			// The statement is traced before the connection opens, so it appears in the trace even
			// when opening fails.
			writeTrace(3, strSQL);
			if(!OpenCddbDatabase(ref strMessage)) return false;
			try
			{
				adRS = new Recordset();
				adRS.Open(strSQL, m_adConnection, aValues);
				return true;
			}
			catch(Exception ex)
			{
				strMessage = ex.Message;
				writeTrace(1, strMessage + " " + strSQL);
				return false;
			}
		}

		public static bool CddbExecSQL(string strSQL, ref string strMessage)
		{
			Recordset adRS = null;
			// For statements with no result, the recordset is discarded.
			return CddbExecSQL(strSQL, ref adRS, ref strMessage);
		}

		public static bool CddbExecSQL(string strSQL, ref uint nValue, ref string strMessage)
		{
			Recordset adRS = null;
			// nValue stays 0 when the statement fails or returns no row.
			nValue = 0;
			if(!CddbExecSQL(strSQL, ref adRS, ref strMessage)) return false;
			// A State of 0 means closed, which is what a statement returning no rows leaves.
			// Otherwise the first column of the first row is read, for example the count from
			// SELECT COUNT(*).
			if(adRS.State != 0 && !adRS.EOF) nValue = Convert.ToUInt32(adRS.Fields[0].Value);
			return true;
		}
	}
}
