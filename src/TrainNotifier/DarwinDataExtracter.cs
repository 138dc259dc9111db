/*
 * Turns a SOAP station board into the ServiceResponse shape that the rest of the program uses,
 * with one TrainData per listed service. The estimated departure text is sorted into three cases:
 * on time (empty status code), a bare clock time (reported as "Delayed until …" with status "d"),
 * or any other text (passed through as it stands with status "d").
 */
using System.Collections.Generic;
using NLog;
using System.Text.RegularExpressions;

namespace TrainNotifier
{
    public class DarwinDataExtracter : IDarwinDataExtracter
    {
        private static readonly Logger logger = LogManager.GetCurrentClassLogger();

        public ServiceResponse ExtractData(NationalRailDarwin.StationBoard data)
        {
            logger.Debug("Extracting StationBoard data");
            logger.Trace("{0}", LazyJsonizer.Create(data));

            ServiceResponse response = new ServiceResponse();

            response.time = data.generatedAt.ToString("hh:mm");
            response.TrainsParsed = new List<TrainData>();
            // A board with no services gives an empty TrainsParsed list rather than a null one.
            if (data.trainServices != null)
            {
                foreach (NationalRailDarwin.ServiceItem serviceItem in data.trainServices)
                {
                    TrainData trainData = new TrainData();
                    // Only the first origin and the first destination are used, so each service
                    // needs at least one entry in both arrays.
                    trainData.DepartureStation = serviceItem.origin[0].locationName;
                    trainData.DestinationStation = serviceItem.destination[0].locationName;
                    trainData.ScheduledDepartureTime = serviceItem.std;

                    // An empty or missing estimate counts as on time.
                    if (string.IsNullOrEmpty(serviceItem.etd) || serviceItem.etd == "On time")
                    {
                        trainData.DepartureTimeMessage = "On time";
                        trainData.StatusCode = "";
                    }
                    else if (Regex.IsMatch(serviceItem.etd, @"^\d+:\d+$"))
                    {
                        trainData.DepartureTimeMessage = string.Format("Delayed until {0}", serviceItem.etd);
                        trainData.StatusCode = "d";
                    }
                    else
                    {
                        trainData.DepartureTimeMessage = serviceItem.etd;
                        trainData.StatusCode = "d";
                    }
                    response.TrainsParsed.Add(trainData);
                }
            }

            logger.Debug("Finished extracting StationBoard data");
            logger.Trace("{0}", response);

            return response;
        }
    }
}
