// Journal server replacement (stand-in for the real journal server): HTTP on 127.0.0.1, one
// XML request per POST, read by its root element and answered with the extension's own response
// classes.
using System;
using System.Collections.Generic;
using System.IO;
using System.Net;
using System.Net.Sockets;
using System.Reflection;
using System.Text;
using System.Threading;
using System.Xml;
using System.Xml.Serialization;
using Oracle.SmartView.SDMExtension.XmlClasses;

namespace EJStubs
{
    /// <summary>
    /// Serves http://127.0.0.1:port/ej/provider from a JournalStore seeded from the data file.
    /// Usable in-process: new JournalServer(port, dataFile).Start() ... Stop().
    /// </summary>
    public class JournalServer : IDisposable
    {
        public const string PATH = "/ej/provider";
        public const string DATA_FILE_NAME = "journals.xml";

        // The request classes the server reads, by the root element their XmlRoot names
        private static readonly Type[] RequestTypes =
        {
            typeof(GetUserWorkListReq),
            typeof(ListFormSectionReq),
            typeof(GetFormInstanceReq),
            typeof(FAPSubmitDataReq),
            typeof(JobStatusReq),
            typeof(FAPWorkflowActionReq),
            typeof(GetSSOTokenReq),
            typeof(GetDimensionMembersReq),
        };

        private static readonly UTF8Encoding Utf8NoBom = new UTF8Encoding(false);
        private static readonly Dictionary<string, Type> RequestTypeByRoot = new Dictionary<string, Type>();
        private static readonly Dictionary<Type, XmlSerializer> Serializers = new Dictionary<Type, XmlSerializer>();

        private readonly int m_Port;
        private readonly JournalStore m_Store;
        private HttpListener m_Listener;
        private Thread m_Thread;

        static JournalServer()
        {
            foreach (Type type in RequestTypes)
            {
                var root = (XmlRootAttribute)Attribute.GetCustomAttribute(type, typeof(XmlRootAttribute));
                RequestTypeByRoot.Add(root.ElementName, type);
            }
        }

        /// <param name="port">Loopback port to listen on.</param>
        /// <param name="dataFile">Seed data file; journals.xml beside this assembly when null.</param>
        public JournalServer(int port, string dataFile)
        {
            m_Port = port;
            m_Store = JournalStore.Load(dataFile ?? DefaultDataFile());
        }

        /// <summary>Where each request is logged (one line each); nothing is logged when null.</summary>
        public TextWriter Log { get; set; }

        public int Port
        {
            get { return m_Port; }
        }

        /// <summary>The URL the extension's connection uses.</summary>
        public string Url
        {
            get { return "http://127.0.0.1:" + m_Port + PATH; }
        }

        public JournalStore Store
        {
            get { return m_Store; }
        }

        /// <summary>
        /// journals.xml beside this assembly; when the assembly runs from a shadow copy, beside its
        /// original, else in the application's base directory.
        /// </summary>
        public static string DefaultDataFile()
        {
            Assembly assembly = typeof(JournalServer).Assembly;
            var candidates = new List<string>();
            candidates.Add(Path.GetDirectoryName(assembly.Location));
            try
            {
                candidates.Add(Path.GetDirectoryName(new Uri(assembly.CodeBase).LocalPath));
            }
            catch (Exception)
            {
            }
            candidates.Add(AppDomain.CurrentDomain.BaseDirectory);
            foreach (string directory in candidates)
            {
                string file = Path.Combine(directory, DATA_FILE_NAME);
                if (File.Exists(file))
                {
                    return file;
                }
            }
            return Path.Combine(candidates[0], DATA_FILE_NAME);
        }

        /// <summary>A loopback port that was free a moment ago.</summary>
        public static int FindFreePort()
        {
            var probe = new TcpListener(IPAddress.Loopback, 0);
            probe.Start();
            int port = ((IPEndPoint)probe.LocalEndpoint).Port;
            probe.Stop();
            return port;
        }

        public void Start()
        {
            m_Listener = new HttpListener();
            m_Listener.Prefixes.Add("http://127.0.0.1:" + m_Port + PATH + "/");
            m_Listener.Start();
            m_Thread = new Thread(Serve);
            m_Thread.IsBackground = true;
            m_Thread.Name = "JournalServer";
            m_Thread.Start();
        }

        public void Stop()
        {
            HttpListener listener = m_Listener;
            m_Listener = null;
            if (listener != null)
            {
                listener.Close();
            }
            if (m_Thread != null && m_Thread != Thread.CurrentThread)
            {
                m_Thread.Join(5000);
            }
            m_Thread = null;
        }

        public void Dispose()
        {
            Stop();
        }

        private void Serve()
        {
            HttpListener listener = m_Listener;
            while (listener != null && listener.IsListening)
            {
                HttpListenerContext context;
                try
                {
                    context = listener.GetContext();
                }
                catch (Exception)
                {
                    // Stop closed the listener.
                    break;
                }
                ThreadPool.QueueUserWorkItem(_ => Answer(context));
            }
        }

        private void Answer(HttpListenerContext context)
        {
            try
            {
                byte[] body;
                using (var buffer = new MemoryStream())
                {
                    context.Request.InputStream.CopyTo(buffer);
                    body = buffer.ToArray();
                }
                string root;
                byte[] reply = context.Request.HttpMethod == "POST"
                    ? Handle(body, out root)
                    : ExceptionReply("Only POST is served here; send the request document as the body.", out root);
                context.Response.StatusCode = 200;
                context.Response.ContentType = "text/xml; charset=utf-8";
                context.Response.ContentLength64 = reply.Length;
                context.Response.OutputStream.Write(reply, 0, reply.Length);
                context.Response.OutputStream.Close();
                WriteLog(context.Request.HttpMethod + " " + root);
            }
            catch (Exception ex)
            {
                WriteLog("failed to answer: " + ex.Message);
                try
                {
                    context.Response.Abort();
                }
                catch (Exception)
                {
                }
            }
        }

        /// <summary>
        /// Answers one request document: the reply document, UTF-8. What cannot be served is
        /// answered with the exception document. summary returns "request root -> reply root".
        /// </summary>
        public byte[] Handle(byte[] body, out string summary)
        {
            string root = null;
            try
            {
                root = GetRootName(body);
                Type requestType;
                if (!RequestTypeByRoot.TryGetValue(root, out requestType))
                {
                    throw new JournalServerException("The request " + root + " is not served.");
                }
                object request;
                using (var stream = new MemoryStream(body))
                {
                    request = GetSerializer(requestType).Deserialize(stream);
                }
                BaseResponse response = m_Store.Handle(request);
                byte[] reply = Serialize(response);
                summary = root + " -> " + GetRootName(reply);
                return reply;
            }
            catch (Exception ex)
            {
                string desc = ex is JournalServerException
                    ? ex.Message
                    : ex is InvalidOperationException && ex.InnerException != null
                        ? "The request " + (root ?? "") + " could not be read: " + ex.InnerException.Message
                        : ex.Message;
                return ExceptionReply(desc, out summary, root);
            }
        }

        private byte[] ExceptionReply(string desc, out string summary, string root = null)
        {
            summary = (root ?? "(no request)") + " -> exception: " + desc;
            return Serialize(new SVPExceptionRes { desc = desc, type = "JournalServerException" });
        }

        private static string GetRootName(byte[] body)
        {
            if (body == null || body.Length == 0)
            {
                throw new JournalServerException("The request body is empty.");
            }
            try
            {
                using (var stream = new MemoryStream(body))
                using (var reader = XmlReader.Create(stream))
                {
                    reader.MoveToContent();
                    return reader.LocalName;
                }
            }
            catch (XmlException ex)
            {
                throw new JournalServerException("The request is not well-formed XML: " + ex.Message);
            }
        }

        private static XmlSerializer GetSerializer(Type type)
        {
            lock (Serializers)
            {
                XmlSerializer serializer;
                if (!Serializers.TryGetValue(type, out serializer))
                {
                    serializer = new XmlSerializer(type);
                    Serializers.Add(type, serializer);
                }
                return serializer;
            }
        }

        private static byte[] Serialize(object response)
        {
            var settings = new XmlWriterSettings();
            settings.Encoding = Utf8NoBom;
            settings.Indent = true;
            using (var stream = new MemoryStream())
            {
                using (var writer = XmlWriter.Create(stream, settings))
                {
                    GetSerializer(response.GetType()).Serialize(writer, response);
                }
                return stream.ToArray();
            }
        }

        private void WriteLog(string line)
        {
            TextWriter log = Log;
            if (log != null)
            {
                lock (log)
                {
                    log.WriteLine(line);
                    log.Flush();
                }
            }
        }
    }
}
