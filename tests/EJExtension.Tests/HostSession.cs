/*
 * Each session owns one server and one runner, and construction starts the server before the
 * runner is pointed at its URL. Reads of the sheet, workbook and windows go through Runner.Invoke.
 * Run queues dialog answers before passing the command on.
 */
using System;
using System.IO;
using System.Linq;
using AddinHost;
using EJStubs;

namespace EJExtension.Tests
{
    /// <summary>
    /// A journal server replacement on a free loopback port with the add-in host stand-in started
    /// against it, as stubs/start runs them. Disposing disconnects, as the host does at its end.
    /// </summary>
    public sealed class HostSession : IDisposable
    {
        public readonly JournalServer Server;
        public readonly HostRunner Runner;
        public readonly string StartOutput;
        /// <summary>
        /// Collects what the server logs; tests count request names in it.
        /// </summary>
        public readonly StringWriter ServerLog = new StringWriter();

        public HostSession(string url = null)
        {
            Server = new JournalServer(JournalServer.FindFreePort(), null);
            // Synchronized wraps the writer so writes from threads other than the test's are
            // serialized.
            Server.Log = TextWriter.Synchronized(ServerLog);
            Server.Start();
            // A null url means the session's own server; a test passes another to start the host
            // against an address it doesn't serve.
            Runner = new HostRunner(url ?? Server.Url);
            StartOutput = Runner.Start();
        }

        public Host Host
        {
            get { return Runner.Host; }
        }

        public SpreadsheetWorksheet Sheet
        {
            get { return Runner.Invoke(() => Host.ActiveSheet); }
        }

        public string Run(string command, params string[] answers)
        {
            // Answers are queued before the command runs, in the order its dialogs will ask for
            // them.
            foreach (string answer in answers)
            {
                Host.Answers.Enqueue(answer);
            }
            return Runner.Run(command);
        }

        public string LastMessage
        {
            // Last throws if no message box has been shown yet.
            get { return Host.MessageBoxes.Last().Text; }
        }

        public string[] Sheets
        {
            get { return Runner.Invoke(() => Host.Spreadsheet.Workbook.SheetList.Select(s => s.Name).ToArray()); }
        }

        public bool WindowOpen(string typeName)
        {
            return Runner.Invoke(() => Host.OpenWindows().Any(w => w.GetType().Name == typeName));
        }

        public RibbonControlState Control(string id)
        {
            // Ribbon ids carry the EJ_ prefix, so callers pass the bare id.
            return Host.Ribbon.Get("EJ_" + id);
        }

        public void Dispose()
        {
            // The runner and server are released in finally, so a failing disconnect still stops
            // them.
            try
            {
                Runner.Run("disconnect");
            }
            finally
            {
                Runner.Dispose();
                Server.Stop();
            }
        }
    }
}
