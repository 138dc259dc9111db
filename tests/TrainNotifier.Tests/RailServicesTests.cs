/*
 * Runs the real loaders and the update client against the local RailServer, reached through the
 * fixture's proxy. DataLoader reads the departures feed for the saved stations. NotifierDataClient
 * is built by hand for the host that ProxyNameFinder returns. DarwinProxyDataLoader is aimed at a
 * port with nothing on it to check how a failed connection is reported. The loader tests save
 * their stations first.
 */
using System;
using System.Linq;
using System.Net;
using System.ServiceModel;
using TrainNotifierGui.NotifierData;
using Xunit;

namespace TrainNotifier.Tests
{
    [Collection("Rail services")]
    public class RailServicesTests
    {
        [Fact]
        public void DataLoader_reads_the_departures_feed()
        {
            RailServicesFixture.SaveSettings("London Waterloo", "WAT", "Portsmouth Harbour", "PMH");

            // .Result blocks until the task ends.
            ServiceResponse response = new DataLoader(new DataExtracter()).LoadData().Result;

            // The counts of 4, 2 and 2 depend on the feed that the local server serves for these
            // stations.
            Assert.Equal(4, response.TrainsParsed.Count);
            Assert.All(response.TrainsParsed, t => Assert.Equal("Portsmouth Harbour", t.DepartureStation));
            Assert.Equal(2, response.TrainsParsed.Count(t => t.DepartureTimeMessage == "On time"));
            Assert.Equal(2, response.TrainsParsed.Count(t => t.DepartureTimeMessage.StartsWith("Delayed until: ") && t.DepartureTimeMessage.EndsWith(Environment.NewLine + "6 mins late")));
        }

        [Theory]
        [InlineData("0.9.0.0", true)]
        [InlineData(null, false)]
        public void The_update_check_offers_only_a_newer_version(string version, bool offered)
        {
            string proxyName = new ProxyNameFinder().GetProxyName("darwinproxy.example");
            // NotifierData.svc is resolved relative to the host that ProxyNameFinder returned for
            // the given name.
            Uri address = new Uri(new Uri("http://" + proxyName), "NotifierData.svc");
            // As App.checkForUpdates, with two changes that Mono needs: BasicHttpBinding_INotifierData's binding
            // is handed in (Mono finds a configured contract by reading every type of its assembly, and the tray
            // program's WPF types can't be read here), and the call is the same operation's CheckForUpdates, as
            // Mono's WCF never completes the Task of CheckForUpdatesAsync.
            var client = new NotifierDataClient(new BasicHttpBinding(), new EndpointAddress(address));

            AppUpdateResponse response = client.CheckForUpdates(version == null ? RailServicesFixture.CurrentVersion : new Version(version));

            Assert.Equal(offered, response.IsUpdateAvailable);
            // The message names the current version whether or not an update is offered.
            Assert.Contains(RailServicesFixture.CurrentVersion.ToString(), response.Message);
            Assert.True(Uri.IsWellFormedUriString(response.UpdateUrl, UriKind.Absolute));
        }

        [Fact]
        public void A_service_that_cannot_be_reached_gives_TemporaryConnectionException()
        {
            RailServicesFixture.SaveSettings("London Waterloo", "WAT", "Woking", "WOK");
            IWebProxy proxy = WebRequest.DefaultWebProxy;
            // The proxy is swapped for this test only and restored in the finally block, so later
            // tests in the shared collection still reach the server on 8642.
            WebRequest.DefaultWebProxy = new WebProxy("http://127.0.0.1:1");
            try
            {
                var loader = new DarwinProxyDataLoader(new DarwinDataExtracter(), new Cloner(), new ProxyNameFinder());

                // Wait wraps the task's failure in an AggregateException, so the loader's own
                // exception is its InnerException.
                AggregateException thrown = Assert.Throws<AggregateException>(() => loader.LoadData().Wait());

                Assert.IsType<TemporaryConnectionException>(thrown.InnerException);
            }
            finally
            {
                WebRequest.DefaultWebProxy = proxy;
            }
        }
    }
}
