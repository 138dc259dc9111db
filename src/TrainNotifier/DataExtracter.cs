/*
 * Deserializes the live-trains JSON feed into a ServiceResponse and then converts each raw row of
 * strings into a TrainData. Delayed rows get a "Delayed until: " prefix, and the encoded line
 * breaks in the feed become real newlines.
 */
using System.IO;
using System.Net.Http;
using System.Runtime.Serialization.Json;

namespace TrainNotifier
{
    public class DataExtracter : IDataExtracter
    {
        public ServiceResponse ExtractData(Stream input)
        {
            DataContractJsonSerializer serializer = new DataContractJsonSerializer(typeof(ServiceResponse));
            ServiceResponse response = (ServiceResponse)serializer.ReadObject(input);
            response.TrainsParsed = new System.Collections.Generic.List<TrainData>();
            // A null trains list throws here. Each row must hold at least six entries: status,
            // scheduled time, station, time message, a number, and a details link.
            foreach (System.Collections.Generic.List<string> train in response.trains)
            {
                var data = new TrainData();
                data.StatusCode = train[0];
                data.ScheduledDepartureTime = train[1];
                data.DepartureStation = train[2];
                data.DepartureTimeMessage = train[3];
                // For example, "10:03&lt;br/&gt;3 mins late" becomes two lines: "10:03" and "3
                // mins late".
                data.DepartureTimeMessage = data.DepartureTimeMessage.Replace("&lt;br/&gt;",  System.Environment.NewLine);
                if (data.StatusCode == "d")
                {
                    data.DepartureTimeMessage = string.Format("Delayed until: {0}", data.DepartureTimeMessage);
                }
                // A blank fourth-index entry leaves Unknown at 0; a non-numeric entry makes
                // int.Parse throw.
                if (!string.IsNullOrWhiteSpace(train[4]))
                {
                    data.Unknown = int.Parse(train[4]);
                }
                
                data.MoreDetailsUrl = train[5];
                response.TrainsParsed.Add(data);
            }
            return response;
        }
    }
}
