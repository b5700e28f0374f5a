// Stands in for the Jet OLE DB provider (microsoft.jet.oledb.4.0), which Mono lacks: the members
// the program calls run its SQL unchanged on an SQLite file, through Mono.Data.Sqlite.
using System.Data.Common;
using System.IO;
using Mono.Data.Sqlite;

namespace System.Data.OleDb
{
	public class OleDbConnection
	{
		private readonly string file;
		internal readonly SqliteConnection Sqlite;

		public OleDbConnection(string connectionString)
		{
			var builder = new DbConnectionStringBuilder { ConnectionString = connectionString };
			file = ((string)builder["data source"]).Replace('\\', '/');
			Sqlite = new SqliteConnection("Data Source=" + file);
		}

		public void Open()
		{
			// Jet refuses a database file that is not there, where SQLite would make an empty one.
			if (!File.Exists(file))
				throw new FileNotFoundException("Could not find file '" + file + "'.", file);
			Sqlite.Open();
		}
	}

	public class OleDbDataAdapter
	{
		public SqliteCommand SelectCommand;

		public OleDbDataAdapter(string selectCommandText, OleDbConnection selectConnection)
		{
			SelectCommand = new SqliteCommand(selectCommandText, selectConnection.Sqlite);
		}

		public int Fill(DataSet dataSet, string srcTable)
		{
			return new SqliteDataAdapter(SelectCommand).Fill(dataSet, srcTable);
		}
	}
}
