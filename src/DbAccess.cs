using System;
using System.Collections.Generic;
using Mono.Data.Sqlite;

/// <summary>
/// Opens a SQLite database from a Mono connection string ("URI=file:" + path) and runs statements
/// on it. Readers are left to the callers, which never close them, so CloseSqlConnection disposes
/// every reader and command still open before it closes the connection.
/// </summary>
public class DbAccess {

	private SqliteConnection dbConnection;
	private List<IDisposable> opened = new List<IDisposable>();

	public DbAccess(string connectionString) {
		dbConnection = new SqliteConnection(connectionString);
		dbConnection.Open();
	}

	/// <summary>
	/// Runs the statement at once; for a select, the returned reader yields its rows.
	/// </summary>
	public SqliteDataReader ExecuteQuery(string sqlQuery) {
		SqliteCommand dbCommand = dbConnection.CreateCommand();
		dbCommand.CommandText = sqlQuery;
		SqliteDataReader reader = dbCommand.ExecuteReader();
		opened.Add(reader);
		opened.Add(dbCommand);
		return reader;
	}

	public void CloseSqlConnection() {
		foreach (IDisposable item in opened) {
			item.Dispose();
		}
		opened.Clear();
		dbConnection.Close();
	}
}
