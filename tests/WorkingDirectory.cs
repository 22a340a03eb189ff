using System;
using System.IO;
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

        public void Dispose()
        {
            Directory.SetCurrentDirectory(previous);
            Directory.Delete(Dir, true);
        }
    }
}
