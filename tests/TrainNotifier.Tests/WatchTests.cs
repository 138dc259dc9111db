/*
 * Checks ITrainStatusWatcher as the Ninject kernels build it. FirstTrainData subscribes, starts
 * watching, waits up to 60 seconds for the first NewTrainData, then disposes the watcher and
 * returns that event. The tests cover the trial and live requests against the local data. They
 * also cover when the next check is planned relative to the time of interest, and how a live
 * request without a key shows up as a failed event.
 */
using System;
using System.Globalization;
using System.Linq;
using System.ServiceModel;
using System.Threading;
using Ninject;
using TrainNotifierGui;
using Xunit;

namespace TrainNotifier.Tests
{
    [Collection("Rail services")]
    public class WatchTests
    {
        /// <summary>
        /// The handler is attached before StartWatching so the first event can't be missed.
        /// received ?? e keeps only the first event if more arrive.
        /// </summary>
        internal static TrainDataEventArgs FirstTrainData(ITrainStatusWatcher watcher)
        {
            TrainDataEventArgs received = null;
            using (var arrived = new ManualResetEventSlim())
            {
                watcher.NewTrainData += (sender, e) => { received = received ?? e; arrived.Set(); };
                watcher.StartWatching();
                Assert.True(arrived.Wait(TimeSpan.FromSeconds(60)), "No NewTrainData arrived");
            }
            ((IDisposable)watcher).Dispose();
            return received;
        }

        [Theory]
        [InlineData(false)]
        [InlineData(true)]
        public void The_watcher_from_the_kernel_reports_the_timetabled_trains(bool trialMode)
        {
            // Trial mode runs with no key and live mode with a key, so both cases are expected to
            // succeed.
            RailServicesFixture.SaveSettings("London Waterloo", "WAT", "Woking", "WOK", s => { s.TrialMode = trialMode; s.DarwinApiKey = trialMode ? null : "live-key"; });

            TrainDataEventArgs data = FirstTrainData(new StandardKernel(new InjectionModule()).Get<ITrainStatusWatcher>());

            Assert.True(data.Success, data.RelatedException?.ToString());
            var trains = data.TrainData.TrainsParsed;
            Assert.InRange(trains.Count, 6, 7);
            Assert.All(trains, t => Assert.Equal("London Waterloo", t.DepartureStation));
            Assert.Contains(trains, t => t.DestinationStation == "Portsmouth Harbour" && t.DepartureTimeMessage == "On time" && t.StatusCode == "");
            Assert.Contains(trains, t => t.DestinationStation == "Southampton Central" && t.DepartureTimeMessage == "Cancelled" && t.StatusCode == "d");
            TrainData late = trains.First(t => t.StatusCode == "d" && t.DepartureTimeMessage != "Cancelled");
            // The expectation is derived from the train's own time: a 10:30 departure must read
            // "Delayed until 10:36", whichever train the server marks late.
            string expected = DateTime.ParseExact(late.ScheduledDepartureTime, "HH:mm", CultureInfo.InvariantCulture).AddMinutes(6).ToString("HH:mm");
            Assert.Equal("Delayed until " + expected, late.DepartureTimeMessage);
        }

        /// <summary>
        /// An hour into a two-hour window gives the fast 5 minutes. A window starting in two hours
        /// gives the slow 15. A window starting in 10 minutes, sooner than the slow 15, gives a
        /// check at its start 10 minutes from now.
        /// </summary>
        [Theory]
        [InlineData(-60, 60, 5)]
        [InlineData(120, 180, 15)]
        [InlineData(10, 60, 10)]
        public void NextCheckTime_is_fast_inside_the_time_of_interest_slow_outside_and_wakes_for_its_start(int startMinutes, int endMinutes, int nextCheckMinutes)
        {
            // The window is set relative to now, so the cases hold at any time of day the test
            // runs.
            TimeSpan now = DateTime.Now.TimeOfDay;
            RailServicesFixture.SaveSettings("London Waterloo", "WAT", "Woking", "WOK", s =>
            {
                s.StartTimeOfInterest = now + TimeSpan.FromMinutes(startMinutes);
                s.EndTimeOfInterest = now + TimeSpan.FromMinutes(endMinutes);
                s.FastFrequency = 5;
                s.SlowFrequency = 15;
            });
            // The TestInjectionModule kernel is used, and the cast to TrainStatusWatcher gives
            // access to NextCheckTime.
            var watcher = (TrainStatusWatcher)new StandardKernel(new TestInjectionModule()).Get<ITrainStatusWatcher>();

            FirstTrainData(watcher);

            // NextCheckTime minus now minus the expected minutes must fall between 0 and 30
            // seconds, which leaves room for the time spent waiting for the first data.
            Assert.InRange(watcher.NextCheckTime - now - TimeSpan.FromMinutes(nextCheckMinutes), TimeSpan.Zero, TimeSpan.FromSeconds(30));
        }

        [Fact]
        public void A_live_request_without_a_key_arrives_as_NewTrainData_that_failed()
        {
            RailServicesFixture.SaveSettings("London Waterloo", "WAT", "Woking", "WOK", s => { s.TrialMode = false; s.DarwinApiKey = null; });

            TrainDataEventArgs data = FirstTrainData(new StandardKernel(new InjectionModule()).Get<ITrainStatusWatcher>());

            Assert.False(data.Success);
            // The FaultException from the keyless live request comes back in the event's
            // RelatedException with Success false, rather than escaping from StartWatching.
            Assert.IsType<FaultException>(data.RelatedException);
        }
    }
}
