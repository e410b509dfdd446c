/*
 * Provides the Enterprise Journals extension on top of BaseExtension. It registers the
 * "Enterprise" provider without cube support, uses EJRibbonHandler and EJConnectionSubTree, and
 * accepts any connection URL that contains "ej". It reports application id 7 and bundle prefix
 * "EJ_". Its descriptor is built from resource strings and a version read from UpdateList.xml
 * beside the assembly.
 */
using System;
using System.IO;
using System.Reflection;
using System.Xml;
using Oracle.SmartView.Interop.SVRC;
using Oracle.SmartView.SDMExtension;
using Oracle.SmartView.SDMExtension.Handler;
using Oracle.SmartView.SDMExtension.UIControls;
using Oracle.SmartView.SDMExtension.Utils;

namespace Oracle.SmartView.EJExtension
{
    public class EJExtension : BaseExtension
    {
        public override void AddApplicationProviderSupport(SVConnOffice svcInstance)
        {
            var svOffice = (ISVConnOffice8)svcInstance;
            svOffice.AddProviderWithoutCubeSupport("Enterprise");
        }

        public override BaseRibbonHandler GetRibbonHandler()
        {
            return new EJRibbonHandler();
        }

        public override bool IsExtensionConnectionValid(string value)
        {
            // A plain substring test, so "ej" anywhere in the URL, including the host name, is
            // accepted.
            return value.Contains("ej");
        }

        public override SVExtensionDescriptor GetSVExtensionDescriptor()
        {
            SVExtensionDescriptor descriptor = new SVExtensionDescriptor();

            // This is where SDMResourceBundle is assigned, so GetApplicationDescription and the
            // base bundle lookups depend on the descriptor having been requested first.
            SDMResourceBundle = ResourceBundle.GetInstance();

            descriptor.Caption = SDMResourceBundle.GetString("EJ_DESCRIPTOR_NAME");
            descriptor.Description = SDMResourceBundle.GetString("EJ_DESCRIPTOR_DESCRIPTION");
            descriptor.GUID = "Oracle.SmartView.FinancialClose.EnterpriseJournals";
            descriptor.versionString = getBuildVersion();

            return descriptor;
        }

        private string getBuildVersion()
        {
            string startupPath = Path.GetDirectoryName(Assembly.GetExecutingAssembly().Location);
            XmlDocument doc = new XmlDocument();
            // With no resolver, the loader fetches no external DTDs or entities referenced by the
            // file.
            doc.XmlResolver = null;
            doc.Load(startupPath + "\\\\UpdateList.xml");
            // The version is the "version" attribute of the root "update" element's "extension"
            // child.
            return doc.DocumentElement.SelectSingleNode("/update/extension").Attributes["version"].InnerText;
        }

        public override ISVConnectionSubtree createArtifactSubTree(SVConnection svConnection)
        {
            return new EJConnectionSubTree(this, svConnection);
        }

        public override int GetApplicationId()
        {
            return 7;
        }

        public override string GetApplicationDescription()
        {
            return SDMResourceBundle.GetString("ENTERPRISE_JOURNALS");
        }

        public override string GetBundlePrefix()
        {
            return "EJ_";
        }
    }
}
