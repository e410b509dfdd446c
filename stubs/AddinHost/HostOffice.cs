// Stand-in for the add-in host's side of the interop (Oracle.SmartView.Interop.SVRC, see
// stubs/Interop/SVRC.cs): the running host that SVConnOffice reaches (the spreadsheet, ribbon
// invalidation, provider registration) and the connection to the journal server it hands the
// extension.
using System;
using System.Collections.Generic;
using System.IO;
using System.Security;
using Oracle.SmartView.Interop.SVRC;

namespace AddinHost
{
    public class HostOffice : ISVConnOffice8
    {
        private readonly SpreadsheetApplication m_Application;
        private readonly TextWriter m_Output;
        private readonly HashSet<string> m_Invalidated = new HashSet<string>();
        private readonly List<string> m_Providers = new List<string>();
        private readonly List<string[]> m_InvalidateCalls = new List<string[]>();

        public HostOffice(SpreadsheetApplication application, TextWriter output)
        {
            m_Application = application;
            m_Output = output;
        }

        public object GetOfficeApplication()
        {
            return m_Application;
        }

        /// <summary>
        /// Marks the controls stale; the host reads them again after the command that is running.
        /// </summary>
        public void InvalidateControls(string[] controlIds, CONTROL_TYPE controlType)
        {
            string[] ids = controlIds ?? new string[0];
            m_InvalidateCalls.Add(ids);
            foreach (string id in ids)
            {
                if (id != null)
                {
                    m_Invalidated.Add(id);
                }
            }
        }

        public void AddProviderWithoutCubeSupport(string providerName)
        {
            m_Providers.Add(providerName);
            m_Output.WriteLine("provider registered: " + providerName);
        }

        public IList<string> Providers
        {
            get { return m_Providers.AsReadOnly(); }
        }

        /// <summary>
        /// Every InvalidateControls call so far, with the ids it passed.
        /// </summary>
        public IList<string[]> InvalidateCalls
        {
            get { return m_InvalidateCalls.AsReadOnly(); }
        }

        /// <summary>
        /// The ids invalidated since the last call, which clears them.
        /// </summary>
        public IList<string> TakeInvalidated()
        {
            List<string> ids = new List<string>(m_Invalidated);
            m_Invalidated.Clear();
            return ids;
        }
    }

    /// <summary>
    /// The host's connection to the journal server: its URL, an XML description holding the URL,
    /// a name, and whether it is connected.
    /// </summary>
    public class HostConnection : Connection
    {
        private readonly string m_Url;
        private readonly string m_Name;
        private bool m_Connected;

        public HostConnection(string url, string name)
        {
            m_Url = url;
            m_Name = name;
        }

        public string URL
        {
            get { return m_Url; }
        }

        public string XML
        {
            get
            {
                return "<connection name=\"" + SecurityElement.Escape(m_Name) + "\" url=\"" + SecurityElement.Escape(m_Url) + "\"/>";
            }
        }

        public string Name
        {
            get { return m_Name; }
        }

        public bool IsConnected()
        {
            return m_Connected;
        }

        public void Connect()
        {
            m_Connected = true;
        }

        public void Disconnect()
        {
            m_Connected = false;
        }
    }
}
