// Journal server replacement (stand-in for the real journal server): the console program.
// Usage: mono JournalServer.exe <port> [dataFile]; serves until killed.
using System;
using System.Globalization;
using System.Threading;

namespace EJStubs
{
    public static class Program
    {
        public static int Main(string[] args)
        {
            int port;
            if (args.Length < 1 || args.Length > 2 ||
                !int.TryParse(args[0], NumberStyles.None, CultureInfo.InvariantCulture, out port) || port < 1 || port > 65535)
            {
                Console.Error.WriteLine("usage: JournalServer <port> [dataFile]");
                return 2;
            }
            string dataFile = args.Length > 1 ? args[1] : JournalServer.DefaultDataFile();

            JournalServer server;
            try
            {
                server = new JournalServer(port, dataFile);
                server.Log = Console.Out;
                server.Start();
            }
            catch (Exception ex)
            {
                Console.Error.WriteLine("Journal server could not start: " + ex.Message);
                return 1;
            }

            Console.WriteLine("Journal server listening on " + server.Url + " (data: " + dataFile + ")");
            Console.Out.Flush();

            var stopped = new ManualResetEvent(false);
            Console.CancelKeyPress += (sender, e) =>
            {
                e.Cancel = true;
                stopped.Set();
            };
            stopped.WaitOne();
            server.Stop();
            return 0;
        }
    }
}
