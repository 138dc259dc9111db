/*
 * Backs a settings dialog. The constructor loads the saved settings through SettingsWriter and
 * reads the station list from a CSV file. The public properties then read and write that settings
 * object directly, so edits land in it at once but are only saved when OkClick hands it back to
 * the writer. Changing either frequency or TrialMode re-runs validation, which drives the message
 * and OK-button dependency properties the view binds to.
 */
using GalaSoft.MvvmLight.CommandWpf;
using System;
using System.Collections.Generic;
using System.Windows;

namespace TrainNotifierGui
{
    public class SettingsViewModel : DependencyObject
    {
        private SettingsWriter writer;
        private SettingsModel model;

        /// <summary>
        /// These three are dependency properties so bound controls see each change. The
        /// model-backed properties above raise no change notification.
        /// </summary>
        public static readonly DependencyProperty MessageVisibleProperty =
            DependencyProperty.Register("MessageVisible", typeof(bool), typeof(SettingsViewModel), new PropertyMetadata(false));
        /// <summary>
        /// Starts true because validation does not run until a frequency or TrialMode is set.
        /// </summary>
        public static readonly DependencyProperty OkButtonEnabledProperty =
            DependencyProperty.Register("OkButtonEnabled", typeof(bool), typeof(SettingsViewModel), new PropertyMetadata(true));
        public static readonly DependencyProperty MessageProperty =
            DependencyProperty.Register("Message", typeof(string), typeof(SettingsViewModel), new PropertyMetadata(""));

        public RelayCommand<Window> OkButtonCommand { get; private set; }

        public SettingsViewModel()
        {
            OkButtonCommand = new RelayCommand<Window>(OkClick);
            writer = new SettingsWriter();
            model = writer.ReadSettings();
            // Stations load after the settings, so a missing or malformed CSV throws out of the
            // constructor.
            AllStations = ReadAllStations();
        }      

        public string DarwinApiKey { get { return model.DarwinApiKey; } set { model.DarwinApiKey = value; } }
        public Station FromStation { get { return model.FromStation; } set { model.FromStation = value; } }
        public Station ToStation { get { return model.ToStation; } set { model.ToStation = value; } }
        public TimeSpan StartTimeOfInterest { get { return model.StartTimeOfInterest; } set { model.StartTimeOfInterest = value; } }
        public TimeSpan EndTimeOfInterest { get { return model.EndTimeOfInterest; } set { model.EndTimeOfInterest = value; } } 
        public bool ChangeNotificationIconColour { get { return model.ChangeNotificationIconColour; } set { model.ChangeNotificationIconColour = value; } }
        public TimeSpan StartTimeOfColourChange { get { return model.StartTimeOfColourChange; } set { model.StartTimeOfColourChange = value; } }
        public TimeSpan EndTimeOfColourChange { get { return model.EndTimeOfColourChange; } set { model.EndTimeOfColourChange = value; } }
        public bool ShowPopUps { get { return model.ShowPopUps; } set { model.ShowPopUps = value; } }
        public TimeSpan StartTimeOfPopUps { get { return model.StartTimeOfPopUps; } set { model.StartTimeOfPopUps = value; } }
        public TimeSpan EndTimeOfPopUps { get { return model.EndTimeOfPopUps; } set { model.EndTimeOfPopUps = value; } }
        public int SlowFrequency { get { return model.SlowFrequency; } set { model.SlowFrequency = value; validateForm(); } }
        public int FastFrequency { get { return model.FastFrequency; } set { model.FastFrequency = value; validateForm(); } }
        public bool TrialMode { get { return model.TrialMode; } set { model.TrialMode = value; validateForm(); } }
        public string VersionNumber { get { return $"v{System.Reflection.Assembly.GetExecutingAssembly().GetName().Version.ToString()}"; } }

        public bool MessageVisible { get { return (bool)GetValue(MessageVisibleProperty); } set { SetValue(MessageVisibleProperty, value); } }
        public bool OkButtonEnabled { get { return (bool)GetValue(OkButtonEnabledProperty); } set { SetValue(OkButtonEnabledProperty, value); } }
        public string Message { get { return (string)GetValue(MessageProperty); } set { SetValue(MessageProperty, value); } }
        public List<Station> AllStations { get; private set; }

       

        public void OkClick(Window win)
        {
            // Persists the same model instance the property setters have been editing.
            writer.WriteSettings(model);
            // WPF allows DialogResult only on a window opened with ShowDialog, so the caller must
            // show the dialog modally.
            win.DialogResult = true;
            win.Close();
        }

        /// <summary>
        /// Reports only the first rule broken, with FastFrequency checked first. With TrialMode on,
        /// Fast 3 and Slow 10, only the 5-minute message shows; raising Fast to 5 then shows the
        /// 15-minute message.
        /// </summary>
        private void validateForm()
        {
            if (TrialMode && FastFrequency < 5)
            {
                Message = "Minimum 'between times' frequency is 5 minutes when in Trial Mode.";
                MessageVisible = true;
                OkButtonEnabled = false;
                return;
            }

            if (TrialMode && SlowFrequency < 15)
            {
                Message = "Minimum 'at other times' frequency is 15 minutes when in Trial Mode.";
                MessageVisible = true;
                OkButtonEnabled = false;
                return;
            }

            // Reached only when trial limits are met or TrialMode is off, which clears any earlier
            // message.
            MessageVisible = false;
            OkButtonEnabled = true;
        }

        private List<Station> ReadAllStations()
        {
            // The relative path resolves against the process's current directory.
            var stations = System.IO.File.ReadAllLines("lib\\station_codes.csv");
            List<Station> list = new List<Station>(stations.Length);
            foreach (var station in stations)
            {
                // Each line needs at least one comma: the first field becomes Name, the second
                // Code, and later fields are ignored.
                var pair = station.Split(',');
                list.Add(new Station { Name = pair[0], Code = pair[1] });
            }
            return list;
        }
    }
}
