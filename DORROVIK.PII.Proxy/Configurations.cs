/*
 * Loads the proxy's settings once, when any static member of Configurations is first touched. The
 * static constructor fetches the named configuration section as an XmlNode and fills the static
 * fields, which stay read-only afterwards. The client certificate path is the only optional entry.
 * The identity-manager settings are handed to a child object built from a sub-node of the same
 * section.
 */
using DORROVIK.PII.Utilities;
using System;
using System.Configuration;
using System.Security.Cryptography;
using System.Web;
using System.Xml;

namespace DORROVIK.PII.Proxy {
    internal class Configurations {
        private static string _ApplicationName;
        public static string ApplicationName {
            get { return _ApplicationName; }
        }
        private static string _PIIWebServiceURI;
        public static string PIIWebServiceURI {
            get { return _PIIWebServiceURI; }
        }
        private static string _PIIWebServiceClientCertificatePath;
        public static string PIIWebServiceClientCertificatePath {
            get { return _PIIWebServiceClientCertificatePath; }
        }

        private static IdentityManagerConfiguration _IdentityManagerConfiguration;
        public static IdentityManagerConfiguration IdentityManager {
            get { return _IdentityManagerConfiguration; }
        }

        /// <summary>
        /// An exception thrown here is not retried. Every later access to Configurations throws
        /// TypeInitializationException for the rest of the AppDomain, so the section and its
        /// required elements must exist before first use.
        /// </summary>
        static Configurations() {
            // The "as" cast turns any result that is not an XmlNode into null. ReadConfig then
            // fails on that null when it calls SelectSingleNode.
            XmlNode configuration = System.Configuration.ConfigurationSettings.GetConfig(CommonResource.LookupMessage("PII_PROXY_CONFIG_ELEMENTNAME")) as XmlNode;

            ReadConfig(configuration);
        }

        private static void ReadConfig(XmlNode configuration) {
            _ApplicationName = XmlUtility.GetElement(configuration, CommonResource.LookupMessage("PII_PROXY_CONFIG_ELEMENTNAME_APPLICATIONNAME"));
            _PIIWebServiceURI = XmlUtility.GetElement(configuration, CommonResource.LookupMessage("PII_PROXY_CONFIG_ELEMENTNAME_PIIWEBSERVICEURI"));
            // Unlike the other entries, a failure while reading the certificate path is swallowed.
            // Whatever GetElement throws, the path falls back to String.Empty and loading
            // continues.
            try {
                _PIIWebServiceClientCertificatePath = XmlUtility.GetElement(configuration, CommonResource.LookupMessage("PII_PROXY_CONFIG_ELEMENTNAME_PIIWEBSERVICECLIENTCERTIFICATEPATH"));
            }
            catch {
                _PIIWebServiceClientCertificatePath = String.Empty;
            }

            // SelectSingleNode treats the looked-up name as an XPath relative to the section node
            // and takes the first match. If nothing matches, a null node is passed to the
            // constructor.
            _IdentityManagerConfiguration = new IdentityManagerConfiguration(configuration.SelectSingleNode(IdentityManagerConfiguration.ConfigurationElementName));
        }
    }
}
