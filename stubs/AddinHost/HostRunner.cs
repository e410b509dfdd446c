// Part of the add-in host stand-in: runs a Host on its own UI thread with a message loop, the way
// the host program runs it on its main thread, so that tests can drive it from any thread and the
// windows the extension opens stay alive.
using System;
using System.IO;
using System.Threading;
using System.Windows.Forms;
using WinFormsApplication = System.Windows.Forms.Application;

namespace AddinHost
{
    public sealed class HostRunner : IDisposable
    {
        private readonly Thread m_Thread;
        private readonly ManualResetEvent m_Ready = new ManualResetEvent(false);
        private Control m_Invoker;
        private ApplicationContext m_Context;
        private Host m_Host;
        private Exception m_StartError;

        /// <summary>
        /// Creates the host on a new UI thread (it does not start it: set answers, then Start).
        /// </summary>
        /// <param name="nextAnswer">answers for message boxes and dialogs; null takes them from
        /// Host.Answers</param>
        public HostRunner(string url, TextWriter output = null, Func<string> nextAnswer = null)
        {
            m_Thread = new Thread(() => Loop(url, output, nextAnswer));
            m_Thread.IsBackground = true;
            m_Thread.Name = "AddinHost UI";
            m_Thread.SetApartmentState(ApartmentState.STA);
            m_Thread.Start();
            m_Ready.WaitOne();
            if (m_StartError != null)
            {
                throw new InvalidOperationException("The host's UI thread did not start", m_StartError);
            }
        }

        public Host Host
        {
            get { return m_Host; }
        }

        /// <summary>
        /// Host.Start on the UI thread; returns what it printed.
        /// </summary>
        public string Start()
        {
            return Invoke(() => m_Host.Start());
        }

        /// <summary>
        /// One command on the UI thread; returns what it printed.
        /// </summary>
        public string Run(string commandLine)
        {
            return Invoke(() => m_Host.Run(commandLine));
        }

        /// <summary>
        /// Runs any code on the UI thread (to look at the extension's windows or sheets).
        /// </summary>
        public T Invoke<T>(Func<T> function)
        {
            if (!m_Invoker.InvokeRequired)
            {
                return function();
            }
            T result = default(T);
            Exception error = null;
            m_Invoker.Invoke((MethodInvoker)delegate
            {
                try
                {
                    result = function();
                }
                catch (Exception e)
                {
                    error = e;
                }
            });
            if (error != null)
            {
                throw new InvalidOperationException("Failed on the host's UI thread: " + error.Message, error);
            }
            return result;
        }

        public void Invoke(Action action)
        {
            Invoke<object>(() =>
            {
                action();
                return null;
            });
        }

        private void Loop(string url, TextWriter output, Func<string> nextAnswer)
        {
            try
            {
                m_Invoker = new Control();
                IntPtr handle = m_Invoker.Handle;
                m_Context = new ApplicationContext();
                m_Host = new Host(url, output, nextAnswer);
            }
            catch (Exception e)
            {
                m_StartError = e;
                m_Ready.Set();
                return;
            }
            m_Ready.Set();
            WinFormsApplication.Run(m_Context);
        }

        public void Dispose()
        {
            if (m_Thread.IsAlive && m_Invoker != null)
            {
                try
                {
                    Invoke(() =>
                    {
                        m_Host.Dispose();
                        foreach (Form form in m_Host.Dialogs == null ? new Form[0] : new System.Collections.Generic.List<Form>(m_Host.Dialogs.Windows).ToArray())
                        {
                            if (!form.IsDisposed)
                            {
                                form.Dispose();
                            }
                        }
                        m_Context.ExitThread();
                    });
                }
                catch (InvalidOperationException)
                {
                }
                m_Thread.Join(5000);
            }
        }
    }
}
