// Stand-in for the System.Data.SQLite provider (not this project's code). The served System.Data.SQLite
// packages cannot run on this machine, so this keeps the namespace and SQLiteConnection that
// DbConnectionFactory creates and hands all work to Mono's Mono.Data.Sqlite over the system libsqlite3.
// The Password key is not applied: the shipped database is a plain SQLite file.
using System.Data.Common;
using Mono.Data.Sqlite;

namespace System.Data.SQLite
{
	public class SQLiteConnection : IDbConnection
	{
		private readonly SqliteConnection connection;

		public SQLiteConnection(string connectionString)
		{
			DbConnectionStringBuilder builder = new DbConnectionStringBuilder();
			builder.ConnectionString = connectionString;
			builder.Remove("Password");
			connection = new SqliteConnection(builder.ConnectionString);
		}

		public string ConnectionString { get { return connection.ConnectionString; } set { connection.ConnectionString = value; } }
		public int ConnectionTimeout { get { return connection.ConnectionTimeout; } }
		public string Database { get { return connection.Database; } }
		public ConnectionState State { get { return connection.State; } }
		public IDbTransaction BeginTransaction() { return connection.BeginTransaction(); }
		public IDbTransaction BeginTransaction(IsolationLevel il) { return connection.BeginTransaction(il); }
		public void ChangeDatabase(string databaseName) { connection.ChangeDatabase(databaseName); }
		public void Close() { connection.Close(); }
		public IDbCommand CreateCommand() { return connection.CreateCommand(); }
		public void Open() { connection.Open(); }
		public void Dispose() { connection.Dispose(); }
	}
}
