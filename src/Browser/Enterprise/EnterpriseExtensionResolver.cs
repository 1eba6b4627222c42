/*
 * Rebuilds an EnterpriseExtension from a saved XML token. CreateResolverToken records the remote
 * application's database id when it has one. ResolveObjectAsync reads the id back and loads that
 * application through the enterprise service. If the id is absent or nothing is found, it uses a
 * new application that starts at the scripting examples URL.
 */
using System;

using Calcium;
using Lanrabex.Browser.Settings;
using System.Xml.Linq;
using System.Threading.Tasks;
using Lanrabex.Data.FactoryModel;
using Lanrabex.Data;
using System.Reflection;

namespace Lanrabex.Browser.Enterprise
{
    [Serializable, Obfuscation(Feature = "renaming", ApplyToMembers = false)]
    internal class EnterpriseExtensionResolver : IResolver
    {
        private static class XmlNames
        {
            internal const string Root = "EnterpriseExtension";
            internal const string RemoteApplicationId = "RemoteApplicationId";
        }

        /// <summary>
        /// This dictionary overload always throws NotSupportedException; only XML tokens can be
        /// resolved.
        /// </summary>
        public object ResolveObjectAsync(System.Collections.Generic.IDictionary<string, object> argsDictionary)
        {
            throw new NotSupportedException();
        }

        public async Task<object> ResolveObjectAsync(XElement element)
        {
            var rootElement = element.Element(XmlNames.Root);
            if (rootElement == null)
            {
                rootElement = element;
            }
            var remoteApplicationIdElement = rootElement.Element(XmlNames.RemoteApplicationId);
            IRemoteWebApplication remoteApp = null;
            if (remoteApplicationIdElement != null)
            {
                // The int cast throws if the element text is not an integer.
                var remoteAppId = (int)remoteApplicationIdElement;
                remoteApp = (IRemoteWebApplication)await Dependency.Resolve<IEnterpriseService>().GetRemoteApplicationAsync(remoteAppId);
            }
            if (remoteApp == null)
            {
                remoteApp = new RemoteWebApplication { StartUrl = WellKnownUrls.ScriptingExamples };
            }
            return new EnterpriseExtension(remoteApp);
        }

        public XElement CreateResolverToken(EnterpriseExtension extension)
        {
            var element = new XElement(XmlNames.Root);
            // A missing application or a database id of 0 leaves the token without an id element,
            // so resolving it gives the fallback application.
            var databaseId = extension.RemoteApplication?.Memento.DatabaseId ?? 0;
            if (databaseId > 0)
                element.Add(new XElement(XmlNames.RemoteApplicationId, databaseId));
            return element;
        }
    }
}
