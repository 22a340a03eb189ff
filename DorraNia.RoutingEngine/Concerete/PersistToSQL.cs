/*
 * Stores a routed packet's raw content as a new row in a SQLite file resolved against the current
 * working directory, creating the Messages table the first time.
 */
using System.IO;
using DorraNia.RoutingEngine.Abstract;
using Microsoft.Data.Sqlite;

namespace DorraNia.RoutingEngine.Concerete
{
    /// <summary>
    /// Persist data to storage: a row of the Messages table in routing.db, in the working directory
    /// </summary>
    internal class PersistToSQL : DataPersistor
    {
        public PersistToSQL(string data):base(data)
        {

        }

        protected override bool PersistData(string data)
        {
            using (var connection = new SqliteConnection("Data Source=" + Path.GetFullPath("routing.db")))
            {
                connection.Open();
                var command = connection.CreateCommand();
                command.CommandText = "CREATE TABLE IF NOT EXISTS Messages (Id INTEGER PRIMARY KEY, Message TEXT)";
                command.ExecuteNonQuery();
                command.CommandText = "INSERT INTO Messages (Message) VALUES ($message)";
                command.Parameters.AddWithValue("$message", data);
                // Succeeds only when the insert reports exactly one affected row; the content is
                // bound as a parameter rather than placed in the SQL text.
                return command.ExecuteNonQuery() == 1;
            }
        }
    }
}
