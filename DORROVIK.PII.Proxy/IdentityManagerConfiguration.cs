/*
 * Holds four mail-related settings for the identity manager, read once from the XML node passed to
 * the constructor and exposed as read-only properties. Configurations uses
 * ConfigurationElementName to pick this node out of the proxy section. Each element name comes
 * from a CommonResource lookup key rather than a literal.
 */
using DORROVIK.PII.Utilities;
using System.Xml;

namespace DORROVIK.PII.Proxy {
    internal class IdentityManagerConfiguration {
        /// <summary>
        /// Resolved through CommonResource on every get, not cached. The returned name is used by
        /// Configurations as the XPath to this settings node.
        /// </summary>
        public static string ConfigurationElementName {
            get { return CommonResource.LookupMessage("PII_CONFIG_ELEMENTNAME_IDENTITYMANAGER"); }
        }
        private string _SmtpServer;
        public string SmtpServer {
            get { return _SmtpServer; }
        }
        private string _FromEmailAddress;
        public string FromEmailAddress {
            get { return _FromEmailAddress; }
        }
        private string _SupportEmailAddress;
        public string SupportEmailAddress {
            get { return _SupportEmailAddress; }
        }
        private string _EmailSubject;
        public string EmailSubject {
            get { return _EmailSubject; }
        }

        public IdentityManagerConfiguration(XmlNode configuration) {
            ReadConfigurationEntries(configuration);
        }

        /// <summary>
        /// There is no try/catch here, unlike the certificate path in Configurations. A failure
        /// reading any of the four entries escapes the constructor and, through it, the
        /// Configurations static constructor.
        /// </summary>
        private void ReadConfigurationEntries(XmlNode configuration) {
            this._SmtpServer = XmlUtility.GetElement(configuration, CommonResource.LookupMessage("IDENTITYMANAGER_SMTPSERVER_CONFIGURATION_ELEMENTNAME"));
            this._FromEmailAddress = XmlUtility.GetElement(configuration, CommonResource.LookupMessage("IDENTITYMANAGER_FROMEMAILADDRESS_CONFIGURATION_ELEMENTNAME"));
            this._SupportEmailAddress = XmlUtility.GetElement(configuration, CommonResource.LookupMessage("IDENTITYMANAGER_SUPPORTEMAILADDRESS_CONFIGURATION_ELEMENTNAME"));
            this._EmailSubject = XmlUtility.GetElement(configuration, CommonResource.LookupMessage("IDENTITYMANAGER_EMAILSUBJECT_CONFIGURATION_ELEMENTNAME"));
        }
    }
}
