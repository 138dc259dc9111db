/*
 * Loads a departure board through an intermediate proxy service rather than from Darwin directly.
 * The proxy host is found by a CNAME lookup, the installation id from settings is sent as the
 * access token, and the proxy's StationBoard type is converted into the NationalRailDarwin type so
 * the same extracter can be used for both sources. Endpoint-not-found failures become
 * TemporaryConnectionException, just as in the direct loader.
 */
using System;
using System.Linq;
using System.Net;
using System.ServiceModel;
using System.Threading.Tasks;
using System.Xml.Serialization;
using NLog;
using TrainNotifier.DarwinProxy;

namespace TrainNotifier
{
    public class DarwinProxyDataLoader : IDataLoader
    {
        private static readonly Logger logger = LogManager.GetCurrentClassLogger();
        private TrainNotifierGui.SettingsModel settings;

        public IDarwinDataExtracter extracter { get; set; }

        private Cloner Cloner { get; set; }

        private Uri DataUri { get;  set; }

        private IProxyNameFinder nameFinder { get; set; }

        public DarwinProxyDataLoader(IDarwinDataExtracter dataExtracter, Cloner cloner, IProxyNameFinder nameFinder)
        {
            this.extracter = dataExtracter;
            this.Cloner = cloner;
            this.nameFinder = nameFinder;

            var settingsWriter = new TrainNotifierGui.SettingsWriter();
            settings = settingsWriter.ReadSettings();
        }

        public async Task<ServiceResponse> LoadData()
        {
            logger.Debug("Loading data from Darwin Proxy web service");

            // If the lookup fails or finds no CNAME, the name passed in is used as the host.
            string proxyName = nameFinder.GetProxyName("rail-proxy.departures.example");

            Uri webServiceUri = new Uri(new Uri("http://" + proxyName), "DarwinProxyService.svc");

            var webService = new LDBServiceSoapClient("BasicHttpBinding_LDBServiceSoap", webServiceUri.ToString());
            WebRequest.DefaultWebProxy.Credentials = CredentialCache.DefaultNetworkCredentials;

            var token = new AccessToken();

            // The proxy is given the installation id, not the Darwin API key.
            token.TokenValue = settings.IntallationId.ToString();
            StationBoard results;
            try
            {
                results = webService.GetDepartureBoard(token, 7, settings.FromStation.Code, settings.ToStation.Code, FilterType.to, 0, 120);
            }
            catch (EndpointNotFoundException ex)
            {
                throw new TemporaryConnectionException("Unable to connect to train data service", ex);
            }
            logger.Trace("{0}", LazyJsonizer.Create(results));
            // The conversion round-trips the board through JSON, so it relies on the two generated
            // types sharing member names.
            var normalisedResults = Cloner.DeepClone<StationBoard, NationalRailDarwin.StationBoard>(results);

            ServiceResponse serviceResponse = extracter.ExtractData(normalisedResults);

            logger.Debug("Finished loading data from Darwin Proxy web service, with {0} responses.", serviceResponse.TrainsParsed.Count);

            return serviceResponse;
        }
    }
}
