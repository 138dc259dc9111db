/*
 * Reports the outcome of one load: a success flag, the exception when it failed, and the response
 * data.
 */
using System;

namespace TrainNotifier
{
    public class TrainDataEventArgs :EventArgs
    {
        public TrainDataEventArgs(Boolean success, Exception relatedException, ServiceResponse data)
        {
            Success = success;
            RelatedException = relatedException;
            this.TrainData = data;
        }

        public Boolean Success {get; set;}

        public Exception RelatedException { get; set; }

        public ServiceResponse TrainData { get; set; }

    }
}
