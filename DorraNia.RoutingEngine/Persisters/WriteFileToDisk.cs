/*
 * Delivers transformed strings by writing them, joined with CRLF line breaks, into one file,
 * creating the parent directory when it is missing.
 */
using System.Collections.Generic;
using System.IO;
using DorraNia.RoutingEngine.Abstract;

namespace DorraNia.RoutingEngine.Persisters
{
    public class WriteFileToDisk : PersistMechanism
    {
        public WriteFileToDisk(string FileLocation)
        {
            this.FileLocation = FileLocation;
        }

        public string FileLocation { get; set; }

        protected override bool PersistData(IEnumerable<string> data)
        {
            string content = string.Join("\r\n", data);

            string dirName = Path.GetDirectoryName(FileLocation);

            // An empty directory name means a bare file name, written into the current directory,
            // so nothing is created.
            if (!string.IsNullOrEmpty(dirName) && !Directory.Exists(dirName))
            {
                Logger?.WriteInformation($"Directory '{dirName}' does not exist, creating...");
                Directory.CreateDirectory(dirName);
            }


            Logger?.WriteInformation("Writing file to " + FileLocation);
            // Replaces any existing file, so each routed packet overwrites earlier output at this
            // path.
            File.WriteAllText(FileLocation, content);
            return true;
        }
    }
}
