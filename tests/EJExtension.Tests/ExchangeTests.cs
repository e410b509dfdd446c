/*
 * Checks the request path and URL rules of the extension against a journal server started on a
 * free port. A typed request is sent and its typed reply read back. An error reply surfaces as
 * SVPException. The connection check is case-sensitive on the ej segment. The web URL is built
 * from the connection's address.
 */
using System.Collections.Generic;
using System.Linq;
using AddinHost;
using EJStubs;
using Oracle.SmartView.SDMExtension.Utils;
using Oracle.SmartView.SDMExtension.XmlClasses;
using Xunit;

namespace EJExtension.Tests
{
    public class ExchangeTests
    {
        [Fact]
        public void RequestIsAnsweredAndAnExceptionReplyIsThrownWithItsDesc()
        {
            // The server is disposed when the using block ends, even when an assertion fails.
            using (var server = new JournalServer(JournalServer.FindFreePort(), null))
            {
                server.Start();
                var connection = new HostConnection(server.Url, "test");

                // SendXMLRequest takes the request object and the reply type to read back; the
                // cast only succeeds if the reply comes back as that type.
                var sections = (ListFormSectionRes)SmartViewRequestHelper.SendXMLRequest(connection, new ListFormSectionReq { formID = 101 }, typeof(ListFormSectionRes));
                Assert.Equal("1101", sections.section.Single().id);

                // The reply for instance 999 is expected to be an error whose description,
                // carrying the id, becomes the exception message.
                var error = Assert.Throws<SVPException>(() => SmartViewRequestHelper.SendXMLRequest(connection, new GetFormInstanceReq { formInstanceId = 999 }, typeof(FormInstanceRes)));
                Assert.Contains("999", error.Message);
            }
        }

        [Fact]
        public void ConnectionCountsOnlyWithLowerCaseEj()
        {
            var extension = new Oracle.SmartView.EJExtension.EJExtension();
            // The two URLs differ only in the casing of the path segment, so this pins the check
            // as case-sensitive.
            Assert.True(extension.IsExtensionConnectionValid("http://127.0.0.1:1/ej/provider"));
            Assert.False(extension.IsExtensionConnectionValid("http://127.0.0.1:1/EJ/provider"));
        }

        [Fact]
        public void WebUrlIsCutAtSdmOrElseAtEjAndEndsWithTheAppId()
        {
            var extension = new Oracle.SmartView.EJExtension.EJExtension();
            var parameters = new Dictionary<string, string> { { "page", "FAPSummary" } };

            // ConstructURLForWeb cuts the URL of the connection handed to GetConnectionSubtree at
            // its sdm segment. The expected result keeps the double slash after the port and
            // appends the parameters and AppId.
            extension.GetConnectionSubtree(new HostConnection("http://h:1/sdm/provider", "sdm"));
            Assert.Equal("http://h:1//faces/oracle/apps/epm/sdm/ui/dialog/common/SmartView.jspx?AuthType=CLIENT-CERT&_adf.no-new-window-redirect=true&page=FAPSummary&AppId=7",
                extension.ConstructURLForWeb(parameters));

            using (var session = new HostSession())
            {
                // This address comes from the running session's server instead, which the test
                // expects to be cut at its ej segment; the host's extension is reached through its
                // base class.
                string url = ((Oracle.SmartView.SDMExtension.BaseExtension)session.Host.Extension).ConstructURLForWeb(parameters);
                Assert.StartsWith("http://127.0.0.1:" + session.Server.Port + "//faces/", url);
                Assert.EndsWith("&page=FAPSummary&AppId=7", url);
            }
        }
    }
}
