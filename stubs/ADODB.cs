// Stand-in for ADODB, Microsoft's ActiveX Data Objects (COM), which this platform lacks.
// Only the members that the program calls; the work is handed on to System.Data.Odbc.
using System;
using System.Data;
using System.Data.Odbc;

namespace ADODB
{
	public class Connection
	{
		internal OdbcConnection m_Connection;

		public void Open(string strConnectionString)
		{
			m_Connection = new OdbcConnection(strConnectionString);
			m_Connection.Open();
		}

		public void Close()
		{
			m_Connection.Close();
		}
	}

	public class Field
	{
		readonly DataColumn m_Column;
		readonly Recordset m_Recordset;

		internal Field(Recordset adRS, DataColumn column)
		{
			m_Recordset = adRS;
			m_Column = column;
		}

		public object Value
		{
			get { return m_Recordset.m_Table.Rows[m_Recordset.m_nPosition][m_Column]; }
		}
	}

	public class Fields
	{
		readonly Recordset m_Recordset;

		internal Fields(Recordset adRS)
		{
			m_Recordset = adRS;
		}

		// A name falls back to a match in another case: PostgreSQL gives them in lower case.
		public Field this[string strName]
		{
			get { return new Field(m_Recordset, m_Recordset.m_Table.Columns[strName]); }
		}

		public Field this[int nIndex]
		{
			get { return new Field(m_Recordset, m_Recordset.m_Table.Columns[nIndex]); }
		}
	}

	public class Recordset
	{
		internal DataTable m_Table;
		internal int m_nPosition;

		/// <summary>
		/// Runs the statement with the values of its "?" parameters; one that gives rows leaves the
		/// recordset open on its first row.
		/// </summary>
		public void Open(string strSource, Connection adConnection, params object[] aValues)
		{
			using(OdbcCommand command = new OdbcCommand(strSource, adConnection.m_Connection))
			{
				foreach(object value in aValues)
					command.Parameters.AddWithValue("?", value);
				using(OdbcDataReader reader = command.ExecuteReader())
				{
					if(reader.FieldCount == 0) return;
					m_Table = new DataTable();
					m_Table.Load(reader);
				}
			}
		}

		/// <summary>
		/// 0 closed (a statement without rows), 1 open.
		/// </summary>
		public int State { get { return m_Table == null ? 0 : 1; } }
		public Fields Fields { get { return new Fields(this); } }
		public int RecordCount { get { return m_Table.Rows.Count; } }
		public bool EOF { get { return m_nPosition >= m_Table.Rows.Count; } }
		public void MoveFirst() { m_nPosition = 0; }
		public void MoveNext() { m_nPosition++; }
	}
}
