/*
 * Runs scenario 6 against a real FTP server, a python3 pyftpdlib process on the loopback address
 * whose root sits in the test's working directory. A free port is found first, then the server is
 * started and polled until it accepts connections. The upload target and password go in through
 * environment variables and the console output is captured. The finally block restores both and
 * stops the server whatever happens, and the test then checks the uploaded file, two local files
 * and the three "processed" lines.
 */
using System;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Net;
using System.Net.Sockets;
using System.Threading;
using HelloWorldRouting;
using Xunit;

namespace Routing.Tests
{
    /// <summary>
    /// Scenario 6 against a real FTP server (Debian's python3-pyftpdlib) on 127.0.0.1.
    /// </summary>
    public class FtpScenarioTests : WorkingDirectory
    {
        [Fact]
        public void Scenario6UploadsToTheFtpServerAndPrintsTheThreeResults()
        {
            // Upload is created beforehand so the upload has a target folder; root is its parent,
            // the directory the server serves.
            var root = Directory.CreateDirectory(Path.Combine(Dir, "ftp", "Upload")).Parent.FullName;
            // Port 0 lets the system choose a free port; the listener is stopped at once so the
            // server can bind that port.
            var listener = new TcpListener(IPAddress.Loopback, 0);
            listener.Start();
            var port = ((IPEndPoint)listener.LocalEndpoint).Port;
            listener.Stop();

            var console = Console.Out;
            var output = new StringWriter();
            // -w grants the user write access, which the upload needs.
            using (var server = Process.Start("/usr/bin/python3", $"-m pyftpdlib -i 127.0.0.1 -p {port} -d {root} -u FtpAdmin -P secret -w"))
            {
                try
                {
                    // The server process starts asynchronously, so the scenario may run only once
                    // the port accepts a TCP connection.
                    WaitForConnections(port);
                    Environment.SetEnvironmentVariable("FTP_SERVER_FILE", $"ftp://127.0.0.1:{port}/Upload/rule2-transform1.json");
                    Environment.SetEnvironmentVariable("FTP_PASSWORD", "secret");
                    Console.SetOut(output);
                    new RouteTest().Test6();
                }
                finally
                {
                    // The console and variables are shared by later tests, so they are reset even
                    // when the scenario throws; WaitForExit ensures the process has ended before
                    // Dispose deletes its directory.
                    Console.SetOut(console);
                    Environment.SetEnvironmentVariable("FTP_SERVER_FILE", null);
                    Environment.SetEnvironmentVariable("FTP_PASSWORD", null);
                    server.Kill();
                    server.WaitForExit();
                }
            }

            Assert.Equal("{id=234, title=Hello World, Name=Alex, MiddleName=Sam, Surname=Doe}",
                File.ReadAllText(Path.Combine(root, "Upload", "rule2-transform1.json")));
            Assert.Equal("123|Hello World|Alex|Sam|Doe", Read(@"c:\tests\test6\rule1-transform1.txt"));
            Assert.Equal("{id=123, title=Hello World, Name=Alex, MiddleName=Sam, Surname=Doe}", Read(@"c:\tests\test6\rule1-transform2.txt"));
            // Only lines containing "processed =" are compared, so other console output is
            // ignored; their order follows the three messages, the second failing.
            Assert.Equal(new[]
            {
                "123,Hello World,Alex,Sam,Doe, processed =True",
                "@#$@#$@$@adada, processed =False",
                "234|Hello World|Alex|Sam|Doe, processed =True"
            }, output.ToString().Split(Environment.NewLine).Where(line => line.Contains("processed =")));
        }

        /// <summary>
        /// The exception filter catches failures while tries is 0 to 99, sleeping 100 ms each, so
        /// on the 101st failed attempt, after about 10 seconds, the SocketException escapes and
        /// fails the test.
        /// </summary>
        static void WaitForConnections(int port)
        {
            for (var tries = 0; ; tries++)
            {
                try
                {
                    // Connecting and disposing at once only proves the port accepts connections.
                    using (new TcpClient("127.0.0.1", port))
                        return;
                }
                catch (SocketException) when (tries < 100)
                {
                    Thread.Sleep(100);
                }
            }
        }
    }
}
