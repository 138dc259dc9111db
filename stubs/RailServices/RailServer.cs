// Stand-in for the rail services that TrainNotifier calls and that can't be reached here:
// Darwin's LDB SOAP service (OpenLDBWS/ldb6.asmx), the proxy's DarwinProxyService.svc and
// NotifierData.svc, and the older JSON departures feed (liveTrainsJson). The departures are
// computed from a small clockface timetable, with the station names of station_codes.csv.
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Net;
using System.Text;
using System.Threading.Tasks;
using System.Xml;
using System.Xml.Linq;
using Newtonsoft.Json;

namespace RailServices
{
    /// <summary>
    /// Serves HTTP on the given port from a background loop that answers each request until Dispose
    /// closes the listener. Paths ending in liveTrainsJson get a JSON list of trains; every other
    /// request body is read as a SOAP envelope and routed by its path, either to a version check
    /// against the version given at construction or to a departure board. Both the JSON list and
    /// the board come from one generator that repeats each timetable row every hour and keeps the
    /// departures falling in the asked window. An exception from Answer becomes a 500 carrying its
    /// message.
    /// </summary>
    public class RailServer : IDisposable
    {
        private static readonly XNamespace Soap = "http://schemas.xmlsoap.org/soap/envelope/";
        private static readonly XNamespace Ldb = "http://thalesgroup.com/RTTI/2014-02-20/ldb/";
        private static readonly XNamespace Types = "http://thalesgroup.com/RTTI/2014-02-20/ldb/types";
        private static readonly XNamespace Token = "http://thalesgroup.com/RTTI/2013-11-28/Token/types";
        private static readonly XNamespace UpdateTypes = "http://schemas.datacontract.org/2004/07/DarwinProxy";

        // Each service leaves at the same minutes past every hour: those minutes, the minutes it
        // runs late (-1: cancelled), then its calling points with the minutes after its start.
        private static readonly string[] Timetable =
        {
            "0 0 WAT:0 CLJ:7 WOK:24 GLD:33 HSL:47 PTR:60 HAV:73 PMS:88 PMH:92",
            "30 6 WAT:0 CLJ:7 WOK:24 GLD:33 HSL:47 PTR:60 HAV:73 PMS:88 PMH:92",
            "15 -1 WAT:0 CLJ:8 WOK:26 BSK:45 WIN:62 SOU:78",
            "5 0 PMH:0 PMS:4 HAV:17 PTR:31 HSL:44 GLD:58 WOK:67 CLJ:85 WAT:93",
            "35 4 PMH:0 PMS:4 HAV:17 PTR:31 HSL:44 GLD:58 WOK:67 CLJ:85 WAT:93",
            "45 -1 SOU:0 WIN:16 BSK:33 WOK:52 CLJ:70 WAT:78",
        };

        private readonly HttpListener listener = new HttpListener();
        private readonly Version latestVersion;
        private readonly Dictionary<string, string> stationNames;

        public RailServer(int port, Version latestVersion, string stationCodesFile)
        {
            this.latestVersion = latestVersion;
            stationNames = File.ReadAllLines(stationCodesFile).Select(line => line.Split(','))
                .ToDictionary(pair => pair[1], pair => pair[0]);
            listener.Prefixes.Add(string.Format("http://*:{0}/", port));
            listener.Start();
            Task.Run(Serve);
        }

        public void Dispose()
        {
            listener.Close();
        }

        private async Task Serve()
        {
            while (listener.IsListening)
            {
                HttpListenerContext context;
                try
                {
                    context = await listener.GetContextAsync();
                }
                catch (Exception) when (!listener.IsListening)
                {
                    return;
                }
                using (HttpListenerResponse response = context.Response)
                {
                    try
                    {
                        Answer(context.Request, response);
                    }
                    catch (Exception ex)
                    {
                        Send(response, 500, "text/plain", ex.Message);
                    }
                }
            }
        }

        private void Answer(HttpListenerRequest request, HttpListenerResponse response)
        {
            string path = request.Url.AbsolutePath;
            if (path.EndsWith("/liveTrainsJson"))
            {
                Send(response, 200, "application/json", Feed(request.QueryString["liveTrainsFrom"], request.QueryString["liveTrainsTo"]));
                return;
            }

            XDocument envelope = XDocument.Load(request.InputStream);
            XElement operation = envelope.Root.Element(Soap + "Body").Elements().First();
            // The text of the AccessToken header: its TokenValue, in whichever form the client wrote it.
            string token = (string)envelope.Root.Elements(Soap + "Header").Elements(Token + "AccessToken").FirstOrDefault();
            Guid installationId;
            XElement answer;
            if (path.EndsWith("/NotifierData.svc"))
            {
                answer = CheckForUpdates(operation, request.Url.Host);
            }
            else if (path.EndsWith("/ldb6.asmx") && string.IsNullOrEmpty(token))
            {
                // Darwin's service rejects tokens it has not issued, while this one accepts any
                // non-empty token.
                answer = Fault("No access token was given");
            }
            else if (path.EndsWith("/DarwinProxyService.svc") && !Guid.TryParse(token, out installationId))
            {
                answer = Fault("The token is not an installation id");
            }
            else if (path.EndsWith("/ldb6.asmx") || path.EndsWith("/DarwinProxyService.svc"))
            {
                answer = DepartureBoard(operation);
            }
            else
            {
                Send(response, 404, "text/plain", "Not found");
                return;
            }
            var reply = new XElement(Soap + "Envelope", new XAttribute(XNamespace.Xmlns + "s", Soap), new XElement(Soap + "Body", answer));
            Send(response, answer.Name == Soap + "Fault" ? 500 : 200, "text/xml; charset=utf-8", reply.ToString(SaveOptions.DisableFormatting));
        }

        private static void Send(HttpListenerResponse response, int status, string contentType, string body)
        {
            byte[] bytes = Encoding.UTF8.GetBytes(body);
            response.StatusCode = status;
            response.ContentType = contentType;
            response.ContentLength64 = bytes.Length;
            response.OutputStream.Write(bytes, 0, bytes.Length);
        }

        private static XElement Fault(string reason)
        {
            return new XElement(Soap + "Fault", new XElement("faultcode", "s:Client"), new XElement("faultstring", reason));
        }

        private XElement DepartureBoard(XElement request)
        {
            Func<string, string> field = name => (string)request.Elements().FirstOrDefault(e => e.Name.LocalName == name);
            string crs = field("crs");
            List<Departure> departures = Departures(crs, field("filterCrs"), int.Parse(field("timeOffset") ?? "0"), int.Parse(field("timeWindow") ?? "120"))
                .Take(int.Parse(field("numRows") ?? "10")).ToList();

            Func<string, string, XElement> location = (name, code) =>
                new XElement(Types + name, new XElement(Types + "location", new XElement(Types + "locationName", stationNames[code]), new XElement(Types + "crs", code)));
            return new XElement(Ldb + "GetDepartureBoardResponse",
                new XElement(Ldb + "GetStationBoardResult",
                    new XAttribute(XNamespace.Xmlns + "lt", Types),
                    new XElement(Types + "generatedAt", XmlConvert.ToString(DateTime.Now, XmlDateTimeSerializationMode.Local)),
                    new XElement(Types + "locationName", stationNames[crs]),
                    new XElement(Types + "crs", crs),
                    departures.Count == 0 ? null : new XElement(Types + "trainServices", departures.Select(departure =>
                        new XElement(Types + "service",
                            location("origin", departure.Origin),
                            location("destination", departure.Destination),
                            new XElement(Types + "std", departure.Scheduled.ToString("HH:mm")),
                            new XElement(Types + "etd", departure.Expected))))));
        }

        private XElement CheckForUpdates(XElement request, string host)
        {
            XElement version = request.Elements().First();
            var current = new Version(string.Join(".", new[] { "_Major", "_Minor", "_Build", "_Revision" }
                .Select(part => (int)version.Elements().First(e => e.Name.LocalName == part))
                .Where(number => number >= 0)));
            bool available = latestVersion > current;
            string name = request.Name.LocalName;
            return new XElement(request.Name.Namespace + (name + "Response"),
                new XElement(request.Name.Namespace + (name + "Result"),
                    new XAttribute(XNamespace.Xmlns + "a", UpdateTypes),
                    new XElement(UpdateTypes + "IsUpdateAvailable", available),
                    new XElement(UpdateTypes + "Message", available
                        ? string.Format("TrainNotifier {0} is available", latestVersion)
                        : string.Format("TrainNotifier {0} is the latest version", current)),
                    new XElement(UpdateTypes + "UpdateUrl", string.Format("http://{0}/TrainNotifier/{1}", host, latestVersion))));
        }

        private string Feed(string fromName, string toName)
        {
            Func<string, string> code = name => stationNames.FirstOrDefault(pair => string.Equals(pair.Value, name, StringComparison.OrdinalIgnoreCase)).Key;
            string from = code(fromName), to = code(toName);
            bool unknown = from == null || to == null;
            var trains = unknown ? new List<List<string>>() : Departures(from, to, 0, 120).Take(10)
                .Select(departure => new List<string>
                {
                    departure.MinutesLate > 0 ? "d" : departure.MinutesLate < 0 ? "c" : "",
                    departure.Scheduled.ToString("HH:mm"),
                    stationNames[departure.Destination],
                    departure.MinutesLate > 0 ? string.Format("{0}&lt;br/&gt;{1} mins late", departure.Expected, departure.MinutesLate) : departure.Expected,
                    "",
                    ""
                }).ToList();
            return JsonConvert.SerializeObject(new
            {
                error = unknown,
                errorMsg = unknown ? "Unknown station" : "",
                errorField = from == null ? "from" : to == null ? "to" : "",
                time = DateTime.Now.ToString("HH:mm"),
                trains,
                updates = new object[0]
            });
        }

        // The services that call at crs and later at filterCrs (any, where there is none), leaving
        // crs within timeWindow minutes of timeOffset minutes from now, earliest first.
        private static IEnumerable<Departure> Departures(string crs, string filterCrs, int timeOffset, int timeWindow)
        {
            // Times use this machine's local clock, whereas Darwin's boards give UK times.
            DateTime from = DateTime.Now.AddMinutes(timeOffset), until = from.AddMinutes(timeWindow);
            DateTime hour = from.Date.AddHours(from.Hour);
            var departures = new List<Departure>();
            foreach (string service in Timetable)
            {
                string[] parts = service.Split(' ');
                string[][] stops = parts.Skip(2).Select(stop => stop.Split(':')).ToArray();
                int at = Array.FindIndex(stops, stop => stop[0] == crs);
                if (at < 0 || (!string.IsNullOrEmpty(filterCrs) && !stops.Skip(at + 1).Any(stop => stop[0] == filterCrs)))
                {
                    continue;
                }
                for (DateTime start = hour.AddHours(-2).AddMinutes(int.Parse(parts[0])); start < until; start = start.AddHours(1))
                {
                    DateTime scheduled = start.AddMinutes(int.Parse(stops[at][1]));
                    if (scheduled >= from && scheduled < until)
                    {
                        departures.Add(new Departure(scheduled, int.Parse(parts[1]), stops[0][0], stops[stops.Length - 1][0]));
                    }
                }
            }
            return departures.OrderBy(departure => departure.Scheduled);
        }

        private class Departure
        {
            public Departure(DateTime scheduled, int minutesLate, string origin, string destination)
            {
                Scheduled = scheduled;
                MinutesLate = minutesLate;
                Origin = origin;
                Destination = destination;
            }

            public DateTime Scheduled { get; private set; }
            public int MinutesLate { get; private set; }
            public string Origin { get; private set; }
            public string Destination { get; private set; }

            public string Expected
            {
                get { return MinutesLate == 0 ? "On time" : MinutesLate < 0 ? "Cancelled" : Scheduled.AddMinutes(MinutesLate).ToString("HH:mm"); }
            }
        }
    }
}
