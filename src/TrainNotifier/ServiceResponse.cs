/*
 * Holds the result of one load. The lowercase members follow the JSON feed's field names, and
 * TrainsParsed holds the converted rows that every loader fills in. Equality looks only at the
 * error fields and the time.
 */
using System.Collections.Generic;

namespace TrainNotifier
{
    public class ServiceResponse
    {
        public bool error { get; set; }
        public string errorMsg { get; set; }
        public string errorField { get; set; }
        public string time { get; set; }
        public List<List<string>> trains { get; set; }

        public List<TrainData> TrainsParsed { get; set; }

        public List<TravelUpdate> updates { get; set;}

        public override bool Equals(object other)
        {
            ServiceResponse otherResponse = other as ServiceResponse;
            if (otherResponse == null)
            {
                return false;
            }

            // The train lists and updates are not compared, so two responses with the same time
            // and error fields are equal even if their trains differ.
            return error == otherResponse.error && errorMsg == otherResponse.errorMsg
                && errorField == otherResponse.errorField && time == otherResponse.time;
        }
 
        public override int GetHashCode()
        {
            // Hashes the same four fields that Equals compares; for example, false, null, null and
            // "09:20" give the string "False09:20".
            return (error.ToString() + errorMsg + errorField + time).GetHashCode();
        }
    }
}
