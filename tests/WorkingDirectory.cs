using System;
using System.Collections.Generic;
using System.IO;
using Microsoft.Data.Sqlite;
using Xunit;

// The scenarios write to the working directory and the console, which all tests share.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace Routing.Tests
{
    /// <summary>
    /// Runs each test in a new temporary working directory, as a user runs the program in theirs.
    /// </summary>
    public abstract class WorkingDirectory : IDisposable
    {
        readonly string previous = Directory.GetCurrentDirectory();
        protected readonly string Dir = Directory.CreateTempSubdirectory().FullName;

        protected WorkingDirectory()
        {
            Directory.SetCurrentDirectory(Dir);
        }

        protected string Read(string fileName) => File.ReadAllText(Path.Combine(Dir, fileName));

        /// <summary>
        /// The messages that the engines stored in the working directory's database, in order.
        /// </summary>
        protected List<string> StoredMessages()
        {
            var messages = new List<string>();
            using (var connection = new SqliteConnection("Data Source=" + Path.Combine(Dir, "routing.db")))
            {
                connection.Open();
                var command = connection.CreateCommand();
                command.CommandText = "SELECT Message FROM Messages ORDER BY Id";
                using (var reader = command.ExecuteReader())
                    while (reader.Read())
                        messages.Add(reader.GetString(0));
            }
            return messages;
        }

        public void Dispose()
        {
            Directory.SetCurrentDirectory(previous);
            Directory.Delete(Dir, true);
        }
    }
}
