/*
 * Contract for the user-facing text: the train alert, the last-checked note and the header.
 */
using System;

namespace TrainNotifier
{
    public interface IMessageBuilder
    {
        string BuildAlertMessage(TrainData train);

        string BuildLastCheckedMessage(TimeSpan lastCheckedTime, TimeSpan nextCheckTime);

        string BuildHeader();
    }
}
