using System;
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

        public HostSession(string url = null)
        {
            Server = new JournalServer(JournalServer.FindFreePort(), null);
            Server.Start();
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
            foreach (string answer in answers)
            {
                Host.Answers.Enqueue(answer);
            }
            return Runner.Run(command);
        }

        public RibbonControlState Control(string id)
        {
            return Host.Ribbon.Get("EJ_" + id);
        }

        public void Dispose()
        {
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
