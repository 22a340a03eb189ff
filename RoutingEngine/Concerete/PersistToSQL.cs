/*
 * Opens the database file, creates the Messages table when absent, and inserts the captured string
 * as one new row, reporting success only when exactly one row was inserted.
 */
using Microsoft.Data.Sqlite;
using RoutingEngine.Abstract;
using System.IO;

namespace RoutingEngine.Concerete
{
    /// <summary>
    /// Stores the message as a row of the Messages table in routing.db, in the working directory.
    /// </summary>
    class PersistToSQL : DataPersistor<string>
    {
        public PersistToSQL(string data) : base(data) { }

        protected override bool PersistData(string data)
        {
            using (var connection = new SqliteConnection("Data Source=" + Path.GetFullPath("routing.db")))
            {
                connection.Open();
                var command = connection.CreateCommand();
                // IF NOT EXISTS lets every call run this first: the first message creates the
                // table and later ones reuse it.
                command.CommandText = "CREATE TABLE IF NOT EXISTS Messages (Id INTEGER PRIMARY KEY, Message TEXT)";
                command.ExecuteNonQuery();
                command.CommandText = "INSERT INTO Messages (Message) VALUES ($message)";
                command.Parameters.AddWithValue("$message", data);
                return command.ExecuteNonQuery() == 1;
            }
        }
    }
}
