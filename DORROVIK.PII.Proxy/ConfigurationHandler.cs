/*
 * Hands back the raw configuration section XML unparsed, so callers read its child elements
 * themselves.
 */
using System.Xml;
using System.Configuration;

namespace DORROVIK.PII.Proxy {
    internal class ConfigurationHandler : System.Configuration.IConfigurationSectionHandler {
        public object Create(object parent, object configContext, XmlNode section) {
            return section;
        }
    }
}
