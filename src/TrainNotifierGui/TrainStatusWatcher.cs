/*
 * Polls for train data with a one-shot timer and reports each result through NewTrainData.
 * StartWatching reloads settings and arms the timer for one second. Each tick picks the trial or
 * live loader, blocks for its result and raises the event with the data or the failure's inner
 * exception. It then re-arms the timer with an interval chosen by time of day. Regaining the
 * network calls StartWatching again, and Dispose detaches that static subscription and the timer.
 */
using System;
using System.Threading.Tasks;
using Ninject;
using TrainNotifier;
using System.Timers;
using NLog;
using System.Net.NetworkInformation;

namespace TrainNotifierGui
{
    public class TrainStatusWatcher :ITrainStatusWatcher, IDisposable
    {
        private static Logger logger = LogManager.GetCurrentClassLogger();
        public IDataLoader LiveLoader { get; set; }
        public IDataLoader TrialLoader { get; set; }
        public event EventHandler<TrainNotifier.TrainDataEventArgs> NewTrainData;
        private SettingsWriter settingsWriter;
        /// <summary>
        /// Snapshot taken by reload; TrialMode is read from it on every tick.
        /// </summary>
        private SettingsModel settings;

        public TimeSpan TimeOfInterestStart { get; set; }

        public TimeSpan TimeOfInterestEnd { get; set; }

        public TimeSpan SlowFrequency { get; set; }

        public TimeSpan FastFrequency { get; set; }

        public TimeSpan NextCheckTime { get; set; }

        private Timer trainWatchTimer;
        private readonly TimeSpan DisableRepeatFiring = new TimeSpan(0, 0, 0, 0, -1);
            
        public TrainStatusWatcher([Named("Live")] IDataLoader liveDataLoader, 
                                  [Named("Trial")] IDataLoader trialDataLoader,
                                  SettingsWriter settingsWriter)
        {
            this.LiveLoader = liveDataLoader;
            this.TrialLoader = trialDataLoader;
            this.settingsWriter = settingsWriter;
        }

        private void reload()
        {
            this.settings = this.settingsWriter.ReadSettings();

            this.TimeOfInterestStart = settings.StartTimeOfInterest;
            this.TimeOfInterestEnd = settings.EndTimeOfInterest;
            // Settings hold whole minutes, so 15 becomes 00:15:00. A zero value would give a zero
            // Interval, which the timer rejects.
            this.SlowFrequency = new TimeSpan(0, this.settings.SlowFrequency, 0);
            this.FastFrequency = new TimeSpan(0, this.settings.FastFrequency, 0);
        }

        public void StartWatching()
        {
            // Replaces any running timer, so repeated calls keep a single one.
            if (this.trainWatchTimer != null)
            {
                this.trainWatchTimer.Stop();
                this.trainWatchTimer.Dispose();
                this.trainWatchTimer = null;
            }
            
            this.reload();
            
            this.trainWatchTimer = new Timer();
            this.trainWatchTimer.Interval = 1000;
            // Elapsed fires once; the handler re-arms the stopped timer by setting Interval.
            this.trainWatchTimer.AutoReset = false;
            this.trainWatchTimer.Elapsed += new ElapsedEventHandler(trainWatchTimer_Elapsed);
            this.trainWatchTimer.Start();

            // Removing first keeps one subscription however often this runs; the static event
            // holds this instance until Dispose removes it.
            NetworkChange.NetworkAvailabilityChanged -= NetworkChange_NetworkAvailabilityChanged;
            NetworkChange.NetworkAvailabilityChanged += NetworkChange_NetworkAvailabilityChanged;

        }

        public void Dispose()
        {
            this.Dispose(true);
            GC.SuppressFinalize(this);
        }

        protected virtual void Dispose(bool disposing)
        {
            if (disposing)
            {
                NetworkChange.NetworkAvailabilityChanged -= NetworkChange_NetworkAvailabilityChanged;
                if (this.trainWatchTimer != null)
                {
                    this.trainWatchTimer.Dispose();
                    this.trainWatchTimer = null;
                }
            }
        }

        private void NetworkChange_NetworkAvailabilityChanged(object sender, NetworkAvailabilityEventArgs e)
        {
            if (e.IsAvailable)
            {
                this.StartWatching();
            }
        }

        /// <summary>
        /// Example with interest 07:00–09:00, slow 15 min and fast 2 min. At 06:50 the 10-minute
        /// gap is under slow, so it returns 10 min and the next check lands on 07:00. At 06:30 it
        /// returns 15 min; from 07:00 to 09:00 inclusive it returns 2 min; after 09:00, 15 min.
        /// </summary>
        private TimeSpan getFrequency()
        {
            var currentTime = DateTime.Now.TimeOfDay;

            if (currentTime < this.TimeOfInterestStart && this.TimeOfInterestStart - currentTime < this.SlowFrequency)
            {
                return this.TimeOfInterestStart - currentTime;
            }
            else if (currentTime >= this.TimeOfInterestStart && currentTime <= this.TimeOfInterestEnd)
            {
                return this.FastFrequency;
            }
            else
            {
               return this.SlowFrequency; 
            }
        }

        private void trainWatchTimer_Elapsed(object sender, ElapsedEventArgs e)
        {
            TimeSpan frequency = this.getFrequency();
            // Time of day plus the interval, so near midnight it can exceed 24 hours.
            NextCheckTime = DateTime.Now.TimeOfDay + frequency;
            Task<ServiceResponse> loadTask;
            if (this.settings.TrialMode)
            {
                loadTask = this.TrialLoader.LoadData();
            }
            else
            {
                loadTask = this.LiveLoader.LoadData();
            }

            try
            {
                // Blocks this thread-pool thread until the load ends; a faulted task throws
                // AggregateException, and its inner exception is reported.
                ServiceResponse result = loadTask.Result;
                if (this.NewTrainData != null)
                {
                    this.OnNewTrainData(new TrainDataEventArgs(true, null, result));
                }
            }
            catch(AggregateException aex)
            {
                logger.Error("Error loading train data", aex);
                this.OnNewTrainData(new TrainDataEventArgs(false, aex.InnerException, null));
            }

            // Set last, so the wait for the next tick starts after loading and all handlers
            // finish.
            this.trainWatchTimer.Interval = frequency.TotalMilliseconds;
        }

        private void OnNewTrainData(TrainDataEventArgs args)
        {
            // Copying the delegate first means a handler removed between the check and the call
            // cannot leave a null.
            EventHandler<TrainDataEventArgs> handler = this.NewTrainData;
            if (handler != null)
            {
                handler(this, args);
            }
        }
    }
}
