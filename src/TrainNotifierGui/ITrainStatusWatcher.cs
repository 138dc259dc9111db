/*
 * Contract App uses: subscribe to NewTrainData, call StartWatching, read NextCheckTime.
 */
using System;
using TrainNotifier;

namespace TrainNotifierGui
{
    public interface ITrainStatusWatcher
    {
        event EventHandler<TrainDataEventArgs> NewTrainData;
        void StartWatching();
        TimeSpan NextCheckTime { get; set; }
    }
}
