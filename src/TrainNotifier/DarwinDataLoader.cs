/*
 * Fetches a departure board straight from the Darwin SOAP service, using the API key and the from
 * and to stations in settings, and hands the result to the injected extracter to build a
 * ServiceResponse. An EndpointNotFoundException is rethrown as TemporaryConnectionException, and
 * every other error passes through unchanged.
 */
using System;
using System.Linq;
using System.Net;
using System.ServiceModel;
using System.Threading.Tasks;
using System.Xml.Serialization;
using NLog;
using TrainNotifier.NationalRailDarwin;

namespace TrainNotifier
{
    public class DarwinDataLoader : IDataLoader
    {
        private static readonly Logger logger = LogManager.GetCurrentClassLogger();
        private TrainNotifierGui.SettingsModel settings;

        public IDarwinDataExtracter extracter { get; set; }

        private Cloner Cloner { get; set; }

        private Uri DataUri { get;  set; }

        public DarwinDataLoader(IDarwinDataExtracter dataExtracter, Cloner cloner)
        {
            this.extracter = dataExtracter;

            var settingsWriter = new TrainNotifierGui.SettingsWriter();
            // Settings are read only here, so changes saved later are not seen by this instance.
            settings = settingsWriter.ReadSettings();
        }

        public async Task<ServiceResponse> LoadData()
        {
 
            logger.Debug("Loading data from Darwin web service");

            var webService = new LDBServiceSoapClient();
            // Sets the logged-on user's credentials on the process-wide default web proxy before
            // the call is made.
            WebRequest.DefaultWebProxy.Credentials = CredentialCache.DefaultNetworkCredentials;

            var token = new AccessToken();

            token.TokenValue = settings.DarwinApiKey;
            StationBoard results;
            try
            {
                results = webService.GetDepartureBoard(token, 7, settings.FromStation.Code, settings.ToStation.Code, FilterType.to, 0, 120);
            }
            catch (EndpointNotFoundException ex)
            {
                throw new TemporaryConnectionException("Unable to connect to train data service", ex);
            }
            // The wrapper defers JSON serialization until NLog actually renders the trace message.
            logger.Trace("{0}", LazyJsonizer.Create(results));

            ServiceResponse serviceResponse = extracter.ExtractData(results);

            logger.Debug("Finished loading data from Darwin web service, with {0} responses.", serviceResponse.TrainsParsed.Count);

            return serviceResponse;
        }
    }
}
