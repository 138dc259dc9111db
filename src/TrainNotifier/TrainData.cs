/*
 * One departure as shown to the user, filled in by the extracters; a StatusCode of "d" marks it as
 * delayed, and an empty code means on time.
 */
using System.Windows;

namespace TrainNotifier
{
    public class TrainData
    {
        public string StatusCode { get; set; }
        public string ScheduledDepartureTime { get; set; }
        public string DepartureStation { get; set; }
        public string DepartureTimeMessage { get; set; }
        public int Unknown { get; set; }
        public string MoreDetailsUrl { get; set; }
        public string DestinationStation { get; set;}
    }
}
