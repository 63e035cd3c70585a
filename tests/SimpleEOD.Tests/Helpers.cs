/*
 * Gives the tests a throwaway settings folder, a running copy of the Python stub server, and a
 * reader for non-public fields. TestFolder builds a unique temporary tree with a CSV_Files queue
 * and Archive/<year> folders, points an UploaderLogic at it, and writes CSV files named by date
 * into the queue. StubServer picks a free loopback port, writes a one-store list, starts server.py
 * with python3 and waits for its first output line. Both delete their folders on Dispose and
 * ignore any failure there. The assembly attribute makes test classes run one after another
 * instead of in parallel.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.IO;
using System.Net;
using System.Net.Sockets;
using System.Reflection;
using System.Threading;
using SimpleEOD.Logic;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace SimpleEOD.Tests
{
    // A settings folder of the test's own, laid out as UploaderLogic lays out its own.
    public sealed class TestFolder : IDisposable
    {
        public readonly string Path;

        public TestFolder()
        {
            // Each instance gets its own Guid-named folder under the temp directory; the trailing
            // slash lets Queue, ArchiveDir and the tests' Settings.xml path append names directly.
            Path = System.IO.Path.Combine(System.IO.Path.GetTempPath(), "simpleeod-" + Guid.NewGuid().ToString("N")) + "/";
            Directory.CreateDirectory(Queue);
            Directory.CreateDirectory(ArchiveDir(DateTime.Now));
            // Archive folders for this year and for 30 days ago; they are one folder except in a
            // year's first 30 days, when last year's folder is made too.
            Directory.CreateDirectory(ArchiveDir(DateTime.Now.AddDays(-30)));
        }

        public string Queue { get { return Path + "CSV_Files"; } }

        /// <summary>
        /// Archives are grouped by year only: any day in year Y maps to Path + "Archive/Y".
        /// </summary>
        public string ArchiveDir(DateTime day) { return Path + "Archive/" + day.Year; }

        public UploaderLogic Logic()
        {
            var logic = new UploaderLogic();
            Point(logic);
            return logic;
        }

        /// <summary>
        /// Sets both paths, so a logic made elsewhere, such as the service controller's, uses this
        /// same folder.
        /// </summary>
        public void Point(UploaderLogic logic)
        {
            logic.Settings_Path = Path;
            logic.Files_Directory = Queue;
        }

        /// <summary>
        /// The yyyyMMdd name of the local day daysAgo before today; Name(0) is today's file.
        /// </summary>
        public static string Name(int daysAgo) { return DateTime.Now.AddDays(-daysAgo).ToString("yyyyMMdd") + ".csv"; }

        public static string Csv(string header, string values) { return header + Environment.NewLine + values; }

        /// <summary>
        /// Overwrites any queued file of that day and returns its bare name, which the tests use as
        /// the queue key.
        /// </summary>
        public string WriteQueued(int daysAgo, string content)
        {
            string name = Name(daysAgo);
            File.WriteAllText(Queue + "/" + name, content);
            return name;
        }

        public void Dispose()
        {
            // Errors are ignored so a folder that is locked or already gone does not fail the
            // test.
            try { Directory.Delete(Path, true); } catch { }
        }

        /// <summary>
        /// Values lines up with Header in order: 12 for Store Name, $1234.5 for Sale Rain and 3 for
        /// new customers; the tests expect Sale Rain back as "1234.50".
        /// </summary>
        public const string Header = "Store Name,Sale Rain,Number of New Customers";
        public const string Values = "12,$1234.5,3";
    }

    // Starts stubs/eod-server on a free loopback port with a store list and a data file of its own.
    public sealed class StubServer : IDisposable
    {
        private readonly Process process;
        private readonly string folder;
        public readonly string Url;
        public const string StoreId = "1001";
        public const string Password = "secret&1001+"; // with form characters, as a store's password may have

        public StubServer()
        {
            folder = System.IO.Path.Combine(System.IO.Path.GetTempPath(), "eod-server-" + Guid.NewGuid().ToString("N"));
            Directory.CreateDirectory(folder);
            File.WriteAllText(folder + "/stores.txt", StoreId + " " + Password + "\n");

            // Port 0 makes the OS choose a free port; the listener is stopped at once so server.py
            // can bind that port itself.
            var listener = new TcpListener(IPAddress.Loopback, 0);
            listener.Start();
            int port = ((IPEndPoint)listener.LocalEndpoint).Port;
            listener.Stop();

            // Climbs parent folders from the test output directory until one holding "stubs" is
            // found, and the server script is taken from there.
            string root = AppDomain.CurrentDomain.BaseDirectory;
            while (!Directory.Exists(System.IO.Path.Combine(root, "stubs"))) root = System.IO.Path.GetDirectoryName(root.TrimEnd('/'));
            // Passes the script, the port, and stores and data files inside this server's own
            // folder; the paths are quoted in case they contain spaces.
            var info = new ProcessStartInfo("python3", string.Format("\"{0}\" {1} --stores \"{2}/stores.txt\" --data \"{2}/uploads.jsonl\"",
                System.IO.Path.Combine(root, "stubs/eod-server/server.py"), port, folder)) { UseShellExecute = false, RedirectStandardOutput = true };
            process = Process.Start(info);
            // Blocks until the server prints its first line, which is taken as the sign it is
            // ready before Url is used.
            process.StandardOutput.ReadLine();
            Url = "http://127.0.0.1:" + port;
        }

        public string[] Uploads()
        {
            string data = folder + "/uploads.jsonl";
            // No data file means nothing was accepted yet; otherwise each line is one upload the
            // stub recorded.
            return File.Exists(data) ? File.ReadAllLines(data) : new string[0];
        }

        public void Dispose()
        {
            try { process.Kill(); } catch { }
            try { Directory.Delete(folder, true); } catch { }
        }
    }

    public static class Private
    {
        /// <summary>
        /// Reads a non-public instance field by name, for tests that need a control or object the
        /// class does not expose.
        /// </summary>
        public static T Get<T>(object o, string field)
        {
            // Climbs base types because these binding flags do not find private fields declared in
            // a base class; a name found nowhere ends in a NullReferenceException once BaseType
            // runs out.
            Type type = o.GetType();
            while (type.GetField(field, BindingFlags.NonPublic | BindingFlags.Instance) == null) type = type.BaseType;
            return (T)type.GetField(field, BindingFlags.NonPublic | BindingFlags.Instance).GetValue(o);
        }
    }
}
