// Stand-in for the add-in host program: `mono AddinHost.exe <server url>` starts the spreadsheet
// and the extension, then runs one command per line from standard input (see Host). The windows'
// message loop runs on the main thread; lines are read on another thread and each command runs on
// the main thread, where a message box that it shows is answered from the next input line.
using System;
using System.Threading;
using System.Windows.Forms;
using WinFormsApplication = System.Windows.Forms.Application;

namespace AddinHost
{
    public static class Program
    {
        [STAThread]
        public static int Main(string[] args)
        {
            if (args.Length != 1)
            {
                Console.Error.WriteLine("usage: AddinHost <server url>   e.g. http://127.0.0.1:8080/ej/provider");
                return 2;
            }
            Console.Out.NewLine = "\n";
            Control invoker = new Control();
            IntPtr handle = invoker.Handle;
            ApplicationContext context = new ApplicationContext();
            Host host = new Host(args[0], Console.Out, ReadAnswer);
            host.Start();

            Thread reader = new Thread(() =>
            {
                string line;
                while ((line = Console.ReadLine()) != null)
                {
                    string command = line;
                    invoker.Invoke((MethodInvoker)delegate { host.Run(command); });
                    if (host.QuitRequested)
                    {
                        break;
                    }
                }
                invoker.BeginInvoke((MethodInvoker)delegate
                {
                    host.Dispose();
                    context.ExitThread();
                });
            });
            reader.IsBackground = true;
            reader.Name = "stdin";
            reader.Start();
            WinFormsApplication.Run(context);
            return 0;
        }

        /// <summary>
        /// The answer to a message box or dialog: the next input line, read on the UI thread
        /// while the reader thread waits for the command to end.
        /// </summary>
        private static string ReadAnswer()
        {
            string line = Console.ReadLine();
            return line == null ? null : line.Trim();
        }
    }
}
