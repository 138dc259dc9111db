// Starts the stand-in rail services: RailServices.exe [port] [latest version] [station_codes.csv]
using System;
using System.Threading;

namespace RailServices
{
    public static class Program
    {
        public static void Main(string[] args)
        {
            int port = args.Length > 0 ? int.Parse(args[0]) : 8642;
            var latest = new Version(args.Length > 1 ? args[1] : "1.0.0.0");
            string stations = args.Length > 2 ? args[2] : "src/TrainNotifierGui/lib/station_codes.csv";
            using (new RailServer(port, latest, stations))
            {
                Console.WriteLine("Rail services on port {0}, latest version {1}", port, latest);
                Thread.Sleep(Timeout.Infinite);
            }
        }
    }
}
