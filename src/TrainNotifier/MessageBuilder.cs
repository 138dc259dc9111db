/*
 * Builds the user-facing strings: one alert line per train, a note with the last and next check
 * times, and a header naming the configured stations. Settings are read once, when the builder is
 * constructed.
 */
using System;
using System.Linq;
using NLog;
using TrainNotifierGui;

namespace TrainNotifier
{
    public class MessageBuilder : IMessageBuilder
    {
        private static readonly Logger logger = LogManager.GetCurrentClassLogger();
        private SettingsWriter settingsWriter;
        private SettingsModel settings;

        public MessageBuilder (SettingsWriter settingsWriter)
        {
            this.settingsWriter = settingsWriter;
            // BuildHeader uses this snapshot, so it expects FromStation and ToStation to be set.
            this.settings = this.settingsWriter.ReadSettings();
        }

        public string BuildAlertMessage(TrainData train)
        {

            logger.Debug("Building Alert Message");

            string message;
            // A delayed train puts its message on a second line, for example "10:00 to Portsmouth
            // Harbour" followed by "Delayed until 10:03"; any other train gives "11:00 to
            // Portsmouth Harbour - On time".
            if (train.StatusCode == "d")
            {
                message = string.Format("{0} to {1}{2}{3}", train.ScheduledDepartureTime, train.DestinationStation, Environment.NewLine, train.DepartureTimeMessage);
            }
            else
            {
                message = string.Format("{0} to {1} - {2}", train.ScheduledDepartureTime, train.DestinationStation, train.DepartureTimeMessage);
            }

            logger.Debug("Alert message is: {0}", message);

            return message;
        }

        public string BuildLastCheckedMessage(TimeSpan lastCheckedTime, TimeSpan nextCheckTime)
        {

            logger.Debug("Building Last Checked Message");

            // For a TimeSpan, hh is the hours component and the colon needs escaping, so 9h05m
            // gives "09:05".
            string message = string.Format("last checked at {0:hh\\:mm}, next check at {1:hh\\:mm}", lastCheckedTime, nextCheckTime);
            logger.Debug("Last Checked Message is: {0}", message);

            return message;
        }

        public string BuildHeader()
        {
            string message = string.Format("Trains from {0} to {1}", settings.FromStation.Name, settings.ToStation.Name);

            logger.Debug("Header text is: {0}", message);

            return message;
        }
    }
}
