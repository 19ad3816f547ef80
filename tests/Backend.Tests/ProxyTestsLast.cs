using System.Collections.Generic;
using System.Linq;
using Xunit;
using Xunit.Abstractions;

// PelnoVel reads its connection string at every load, which it can't once PIIProxyTests' SOAP clients
// have handed the configuration over to System.Web's (see PIIProxyTests).
[assembly: TestCollectionOrderer("Backend.Tests.ProxyTestsLast", "Backend.Tests")]

namespace Backend.Tests
{
    public class ProxyTestsLast : ITestCollectionOrderer
    {
        public IEnumerable<ITestCollection> OrderTestCollections(IEnumerable<ITestCollection> testCollections)
        {
            return testCollections.OrderBy(collection => collection.DisplayName.EndsWith(nameof(PIIProxyTests)));
        }
    }
}
