/*
 * Tests how rail data becomes TrainData and text. DarwinDataExtracter maps a StationBoard of
 * ServiceItems, and DataExtracter parses a JSON departures feed read from a stream. MessageBuilder
 * words alerts, headers and last-checked lines, and SettingsWriter writes a SettingsModel to a
 * file and reads it back. Every class joins the "Rail services" collection, so all of them share
 * the fixture that moves the settings folder away from the user's own. The MessageBuilder tests
 * save settings before building text, because the builder gets them through the SettingsWriter it
 * is handed.
 */
using System;
using System.IO;
using System.Text;
using TrainNotifier.NationalRailDarwin;
using TrainNotifierGui;
using Xunit;

namespace TrainNotifier.Tests
{
    [Collection("Rail services")]
    public class DarwinDataExtracterTests
    {
        /// <summary>
        /// Four wordings of etd: an empty value and "On time" both give "On time" with no status
        /// code. A time such as 10:36 gives "Delayed until 10:36" with status "d". "Cancelled"
        /// keeps its text but is also marked "d".
        /// </summary>
        [Theory]
        [InlineData("", "On time", "")]
        [InlineData("On time", "On time", "")]
        [InlineData("10:36", "Delayed until 10:36", "d")]
        [InlineData("Cancelled", "Cancelled", "d")]
        public void ExtractData_words_each_expected_departure(string etd, string message, string statusCode)
        {
            // Only std, etd, origin and destination are set, so the departure station must come
            // from the origin's locationName and the destination from the destination's.
            var service = new ServiceItem
            {
                std = "10:30",
                etd = etd,
                origin = new[] { new ServiceLocation { locationName = "London Waterloo" } },
                destination = new[] { new ServiceLocation { locationName = "Portsmouth Harbour" } }
            };

            ServiceResponse response = new DarwinDataExtracter().ExtractData(new StationBoard { generatedAt = DateTime.Now, trainServices = new[] { service } });

            // Assert.Single also checks that the one service gives exactly one train.
            TrainData train = Assert.Single(response.TrainsParsed);
            Assert.Equal(message, train.DepartureTimeMessage);
            Assert.Equal(statusCode, train.StatusCode);
            Assert.Equal("10:30", train.ScheduledDepartureTime);
            Assert.Equal("London Waterloo", train.DepartureStation);
            Assert.Equal("Portsmouth Harbour", train.DestinationStation);
        }

        [Fact]
        public void ExtractData_of_a_board_without_trainServices_gives_no_trains()
        {
            // trainServices is left null here, and ExtractData must turn that into an empty list
            // rather than fail.
            Assert.Empty(new DarwinDataExtracter().ExtractData(new StationBoard { generatedAt = DateTime.Now }).TrainsParsed);
        }
    }

    [Collection("Rail services")]
    public class MessageBuilderTests
    {
        /// <summary>
        /// With status "d" the message goes on its own line under "10:30 to Portsmouth Harbour";
        /// without it, the message follows " - " on the same line.
        /// </summary>
        [Theory]
        [InlineData("d", "Delayed until 10:36", "10:30 to Portsmouth Harbour\nDelayed until 10:36")]
        [InlineData("", "On time", "10:30 to Portsmouth Harbour - On time")]
        public void BuildAlertMessage_puts_a_delay_on_a_line_of_its_own(string statusCode, string message, string expected)
        {
            RailServicesFixture.SaveSettings("London Waterloo", "WAT", "Portsmouth Harbour", "PMH");
            var train = new TrainData { StatusCode = statusCode, ScheduledDepartureTime = "10:30", DestinationStation = "Portsmouth Harbour", DepartureTimeMessage = message };

            // The expected text is written with \n and turned into Environment.NewLine, so the
            // check holds on any platform.
            Assert.Equal(expected.Replace("\n", Environment.NewLine), new MessageBuilder(new SettingsWriter()).BuildAlertMessage(train));
        }

        [Fact]
        public void Header_and_last_checked_line_name_the_stations_and_times()
        {
            RailServicesFixture.SaveSettings("London Waterloo", "WAT", "Woking", "WOK");
            var builder = new MessageBuilder(new SettingsWriter());

            Assert.Equal("Trains from London Waterloo to Woking", builder.BuildHeader());
            // TimeSpans of 9:05 and 9:20 must come out as two-digit "09:05" and "09:20".
            Assert.Equal("last checked at 09:05, next check at 09:20", builder.BuildLastCheckedMessage(new TimeSpan(9, 5, 0), new TimeSpan(9, 20, 0)));
        }
    }

    [Collection("Rail services")]
    public class SettingsWriterTests
    {
        [Fact]
        public void ReadSettings_without_a_file_gives_the_defaults()
        {
            // Deleting the file in the redirected ApplicationData folder makes ReadSettings fall
            // back to its defaults; File.Delete does not throw when the file is already gone.
            File.Delete(Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.ApplicationData), "TrainNotifier", "TrainNotifier.xml"));

            SettingsModel settings = new SettingsWriter().ReadSettings();

            Assert.Null(settings.FromStation);
            Assert.Equal(15, settings.SlowFrequency);
            Assert.Equal(5, settings.FastFrequency);
            Assert.True(settings.ShowPopUps);
            Assert.Equal(new TimeSpan(23, 59, 59), settings.EndTimeOfPopUps);
            // Even with no file, ReadSettings makes an installation id that is not Guid.Empty.
            Assert.NotEqual(Guid.Empty, settings.IntallationId);
        }

        [Fact]
        public void WriteSettings_then_ReadSettings_keeps_the_times_and_switches()
        {
            // SaveSettings reads, sets both stations, runs this lambda and writes, so every value
            // below goes through one write and one read.
            RailServicesFixture.SaveSettings("Woking", "WOK", "Guildford", "GLD", s =>
            {
                s.StartTimeOfInterest = new TimeSpan(7, 15, 0);
                s.EndTimeOfInterest = new TimeSpan(8, 45, 0);
                s.StartTimeOfColourChange = new TimeSpan(6, 0, 0);
                s.StartTimeOfPopUps = new TimeSpan(6, 30, 0);
                s.TrialMode = true;
            });

            SettingsModel settings = new SettingsWriter().ReadSettings();

            Assert.Equal(new Station { Name = "Guildford", Code = "GLD" }, settings.ToStation);
            Assert.Equal(new TimeSpan(7, 15, 0), settings.StartTimeOfInterest);
            Assert.Equal(new TimeSpan(8, 45, 0), settings.EndTimeOfInterest);
            Assert.Equal(new TimeSpan(6, 0, 0), settings.StartTimeOfColourChange);
            Assert.Equal(new TimeSpan(6, 30, 0), settings.StartTimeOfPopUps);
            // EndTimeOfColourChange is not set in the lambda, so its 23:59:59 comes from what
            // SaveSettings read before writing.
            Assert.Equal(new TimeSpan(23, 59, 59), settings.EndTimeOfColourChange);
            Assert.True(settings.TrialMode);
        }

        [Fact]
        public void The_installation_id_is_made_once_and_then_kept()
        {
            // The id made by the read inside SaveSettings is written back. The two later reads
            // must both return it, which shows it is not remade on each read.
            Guid made = RailServicesFixture.SaveSettings("Woking", "WOK", "Guildford", "GLD").IntallationId;

            Assert.NotEqual(Guid.Empty, made);
            Assert.Equal(made, new SettingsWriter().ReadSettings().IntallationId);
            Assert.Equal(made, new SettingsWriter().ReadSettings().IntallationId);
        }
    }

    [Collection("Rail services")]
    public class DataExtracterTests
    {
        [Fact]
        public void ExtractData_breaks_the_line_and_words_a_delay()
        {
            // The trains array holds arrays of six strings. The fourth holds the departure text
            // with an HTML-escaped <br/>, and the fifth holds a number.
            const string feed = "{\"error\":false,\"errorMsg\":\"\",\"errorField\":\"\",\"time\":\"10:02\",\"updates\":[],\"trains\":["
                + "[\"d\",\"10:30\",\"Portsmouth Harbour\",\"10:36&lt;br/&gt;6 mins late\",\"2\",\"/service/ldbdetails/1\"],"
                + "[\"\",\"11:00\",\"Portsmouth Harbour\",\"On time\",\"\",\"/service/ldbdetails/2\"]]}";

            ServiceResponse response = new DataExtracter().ExtractData(new MemoryStream(Encoding.UTF8.GetBytes(feed)));

            // With status "d", "10:36&lt;br/&gt;6 mins late" becomes "Delayed until: 10:36", a
            // newline, then "6 mins late". It has a colon, unlike DarwinDataExtracter's "Delayed
            // until 10:36".
            Assert.Equal("Delayed until: 10:36" + Environment.NewLine + "6 mins late", response.TrainsParsed[0].DepartureTimeMessage);
            // The fifth field, the string "2", is parsed into the integer Unknown.
            Assert.Equal(2, response.TrainsParsed[0].Unknown);
            Assert.Equal("On time", response.TrainsParsed[1].DepartureTimeMessage);
            // The third field of each train ends up in DepartureStation.
            Assert.Equal("Portsmouth Harbour", response.TrainsParsed[1].DepartureStation);
        }
    }
}
