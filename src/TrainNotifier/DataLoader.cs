/*
 * Downloads the live-trains JSON over HTTP and passes the response stream to the injected
 * extracter. The request URI is built once in the constructor from the URI template in settings
 * and the two station names.
 */
using System.Net.Http;
using System.Runtime.Serialization.Json;
using System.Threading.Tasks;
using System;
using System.Net;
using System.IO;

namespace TrainNotifier
{
    public class DataLoader : IDataLoader
    {
        public IDataExtracter extracter { get; set; }

        private Uri DataUri { get; set; }

        public DataLoader(IDataExtracter dataExtracter)
        {
            this.extracter = dataExtracter;

            var settingsWriter = new TrainNotifierGui.SettingsWriter();
            var settings = settingsWriter.ReadSettings();

            // Spaces become '+' for the query string, so "Portsmouth Harbour" becomes
            // "Portsmouth+Harbour".
            string fromName = settings.FromStation.Name.Replace(' ', '+');
            string toName = settings.ToStation.Name.Replace(' ', '+');
            // {0} takes the from name and {1} the to name; the default template uses each
            // placeholder twice.
            DataUri = new System.Uri(string.Format(settings.TrainDataUri, fromName, toName));
        }

        public async Task<ServiceResponse> LoadData()
        {
            using (HttpClient client = new HttpClient())
            {
                WebRequest.DefaultWebProxy.Credentials = CredentialCache.DefaultNetworkCredentials;
                HttpResponseMessage response = await client.GetAsync(DataUri);
                using (Stream responseStream = await response.Content.ReadAsStreamAsync())
                {
                    // Extraction has to finish inside both using blocks, because the stream and
                    // the client are disposed as soon as this returns.
                    return extracter.ExtractData(responseStream);
                }
            }
        }
    }
}
