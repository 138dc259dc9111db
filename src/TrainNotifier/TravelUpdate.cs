/*
 * Holds a text message together with its link.
 */
namespace TrainNotifier
{
    public class TravelUpdate
    {
        public string text { get; set; }

        public string link { get; set; }
    }
}
