/*
 * Runs one RailServer on port 8642 for every class in the "Rail services" collection and points
 * both WebRequest.DefaultWebProxy and http_proxy at it. Before any instance is made, the static
 * constructor moves ApplicationData under a new temp folder through XDG_CONFIG_HOME. SaveSettings
 * gives tests a read, change and write of that settings file. Dispose stops the server and deletes
 * the folder. Parallel tests are switched off for the assembly, because the tests share the proxy
 * setting, the server and one settings file.
 */
using System;
using System.IO;
using System.Net;
using RailServices;
using TrainNotifierGui;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace TrainNotifier.Tests
{
    // Every test runs with its settings in a folder of its own, never the user's, and with the
    // stand-in rail services on port 8642 as the web proxy, as the program is pointed at them.
    public class RailServicesFixture : IDisposable
    {
        /// <summary>
        /// This is the version of the assembly holding InjectionModule. The server is started with
        /// it as the latest version, and the update tests send it as the running one.
        /// </summary>
        public static readonly Version CurrentVersion = typeof(InjectionModule).Assembly.GetName().Version;

        /// <summary>
        /// The Guid keeps each run's folder apart. The field is static, so the static constructor
        /// and Dispose use the same path.
        /// </summary>
        private static readonly string SettingsFolder = Path.Combine(Path.GetTempPath(), "TrainNotifierTests" + Guid.NewGuid());

        private readonly RailServer server;

        public RailServicesFixture()
        {
            server = new RailServer(8642, CurrentVersion, Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "lib", "station_codes.csv"));
            WebRequest.DefaultWebProxy = new WebProxy("http://127.0.0.1:8642");
        }

        static RailServicesFixture()
        {
            // The check below throws if this variable did not move ApplicationData into the temp
            // folder, so no test starts while ApplicationData still points at the user's folder.
            Environment.SetEnvironmentVariable("XDG_CONFIG_HOME", SettingsFolder);
            Environment.SetEnvironmentVariable("http_proxy", "http://127.0.0.1:8642");
            if (!Environment.GetFolderPath(Environment.SpecialFolder.ApplicationData).StartsWith(SettingsFolder))
            {
                throw new InvalidOperationException("The tests could not move the settings away from the user's own");
            }
        }

        /// <summary>
        /// change runs after both stations are set and before the write, so it can override them
        /// too. The model returned is the one that was written.
        /// </summary>
        public static SettingsModel SaveSettings(string from, string fromCode, string to, string toCode, Action<SettingsModel> change = null)
        {
            var writer = new SettingsWriter();
            SettingsModel settings = writer.ReadSettings();
            settings.FromStation = new Station { Name = from, Code = fromCode };
            settings.ToStation = new Station { Name = to, Code = toCode };
            change?.Invoke(settings);
            writer.WriteSettings(settings);
            return settings;
        }

        public void Dispose()
        {
            server.Dispose();
            // The recursive delete also removes the settings file and the folder holding it.
            Directory.Delete(SettingsFolder, true);
        }
    }

    /// <summary>
    /// The empty class only ties the collection name to the fixture, so xUnit makes one fixture for
    /// every class marked with that name.
    /// </summary>
    [CollectionDefinition("Rail services")]
    public class RailServicesCollection : ICollectionFixture<RailServicesFixture>
    {
    }
}
