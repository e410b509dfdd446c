using System;
using System.Collections.Generic;
using System.IO;
using System.Net;
using System.Text;
using System.Xml;
using System.Xml.Serialization;
using Oracle.SmartView.Interop.SVRC;
using Oracle.SmartView.SDMExtension.XmlClasses;

namespace Oracle.SmartView.SDMExtension.Utils {
    /// <summary>
    ///   Sends the XmlClasses requests to the provider and reads the replies.
    /// </summary>
    public static class SmartViewRequestHelper {
        private const string CONTENT_TYPE = "text/xml; charset=utf-8";
        // Root element of the reply the server sends instead of the expected response
        private const string EXCEPTION_ROOT = "exception";

        private static readonly UTF8Encoding Utf8NoBom = new UTF8Encoding(false);
        private static readonly Dictionary<Type, XmlSerializer> Serializers = new Dictionary<Type, XmlSerializer>();

        /// <summary>
        ///   Serialises request, posts it to connection.URL and returns the reply read as
        ///   responseType. A reply whose root is "exception" is thrown as an SVPException that
        ///   carries the server's description as its message.
        /// </summary>
        public static object SendXMLRequest(SVConnection connection, object request, Type responseType) {
            var body = Serialize(request);
            var reply = Post(connection.URL, body);

            if (EXCEPTION_ROOT.Equals(GetRootName(reply))) {
                throw new SVPException((SVPExceptionRes)Deserialize(reply, typeof(SVPExceptionRes)));
            }

            return Deserialize(reply, responseType);
        }

        #region Helpers

        private static XmlSerializer GetSerializer(Type type) {
            lock (Serializers) {
                XmlSerializer serializer;
                if (!Serializers.TryGetValue(type, out serializer)) {
                    serializer = new XmlSerializer(type);
                    Serializers.Add(type, serializer);
                }
                return serializer;
            }
        }

        /// <summary>
        ///   Writes request as UTF-8 XML without a byte order mark.
        /// </summary>
        public static byte[] Serialize(object request) {
            var settings = new XmlWriterSettings();
            settings.Encoding = Utf8NoBom;
            settings.Indent = false;

            using (var stream = new MemoryStream()) {
                using (var writer = XmlWriter.Create(stream, settings)) {
                    GetSerializer(request.GetType()).Serialize(writer, request);
                }
                return stream.ToArray();
            }
        }

        /// <summary>
        ///   Reads an XML reply into an object of the given type.
        /// </summary>
        public static object Deserialize(byte[] reply, Type type) {
            using (var stream = new MemoryStream(reply)) {
                return GetSerializer(type).Deserialize(stream);
            }
        }

        private static byte[] Post(string url, byte[] body) {
            var webRequest = (HttpWebRequest)WebRequest.Create(url);
            webRequest.Method = "POST";
            webRequest.ContentType = CONTENT_TYPE;
            webRequest.ContentLength = body.Length;
            // A provider on this machine is reached directly, never through a proxy.
            if (webRequest.RequestUri.IsLoopback) {
                webRequest.Proxy = null;
            }

            using (var requestStream = webRequest.GetRequestStream()) {
                requestStream.Write(body, 0, body.Length);
            }

            try {
                using (var response = webRequest.GetResponse()) {
                    return ReadAll(response);
                }
            }
            catch (WebException ex) {
                // An error status may still carry an exception document; anything else is rethrown.
                if (ex.Response == null) {
                    throw;
                }
                byte[] errorBody;
                using (var response = ex.Response) {
                    errorBody = ReadAll(response);
                }
                if (errorBody.Length > 0 && EXCEPTION_ROOT.Equals(GetRootName(errorBody))) {
                    return errorBody;
                }
                throw;
            }
        }

        private static byte[] ReadAll(WebResponse response) {
            using (var responseStream = response.GetResponseStream())
            using (var buffer = new MemoryStream()) {
                if (responseStream != null) {
                    responseStream.CopyTo(buffer);
                }
                return buffer.ToArray();
            }
        }

        /// <summary>
        ///   Local name of the document's root element, or null when the bytes are not XML.
        /// </summary>
        private static string GetRootName(byte[] reply) {
            try {
                using (var stream = new MemoryStream(reply))
                using (var reader = XmlReader.Create(stream)) {
                    return reader.MoveToContent() == XmlNodeType.Element ? reader.LocalName : null;
                }
            }
            catch (XmlException) {
                return null;
            }
        }

        #endregion
    }

    /// <summary>
    ///   Raised when the provider answers with an exception document. Message is its desc.
    /// </summary>
    public class SVPException : Exception {
        private readonly SVPExceptionRes _response;

        public SVPException(SVPExceptionRes response)
            : base(GetMessage(response)) {
            _response = response;
        }

        /// <summary>
        ///   The exception document as the server sent it; null when the error was not from the server.
        /// </summary>
        public SVPExceptionRes Response {
            get { return _response; }
        }

        private static string GetMessage(SVPExceptionRes response) {
            if (response == null) {
                return "The server reported an error.";
            }
            if (!string.IsNullOrEmpty(response.desc)) {
                return response.desc;
            }
            return "The server reported an error (code " + response.errcode + ").";
        }
    }
}
