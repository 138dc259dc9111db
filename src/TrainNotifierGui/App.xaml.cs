/*
 * Runs the tray-icon application. On startup it builds a Ninject kernel, shows the main window,
 * starts a background update check, and then either asks for stations or starts a train watcher.
 * Each NewTrainData event from the watcher becomes one message and a severity. Depending on
 * settings and time of day, that result can also change the icon colour, show a pop-up balloon and
 * refresh the hover balloon. Fields shared between the handlers hold the latest message, the
 * message builder and the update info. startWatcher must therefore run before the hover handler
 * can show anything. Changing settings or swapping stations detaches the handler from the old
 * watcher and starts a new one.
 */
using System;
using System.Configuration;
using System.Diagnostics;
using System.Windows;
using Ninject;
using TrainNotifier;
using H.NotifyIcon;
using System.IO;
using System.Windows.Media;
using System.Reflection;
using System.Xml.Serialization;
using NLog;
using System.Windows.Threading;
using TrainNotifierGui.NotifierData;
using System.Net;
using System.ServiceModel;

namespace TrainNotifierGui
{
    /// <summary>
    /// Interaction logic for App.xaml
    /// </summary>
    public partial class App : Application
    {
        private static Logger logger = LogManager.GetCurrentClassLogger();
        /// <summary>
        /// Created once in OnStartup; every later dependency, including each new watcher and
        /// message builder, is resolved from it.
        /// </summary>
        private IKernel kern;

        /// <summary>
        /// Text of the previous event; an unchanged alert text skips the colour change and pop-up.
        /// It starts null, so the first message always counts as changed.
        /// </summary>
        private string lastMessage;
        /// <summary>
        /// Replaced together with the watcher in startWatcher.
        /// </summary>
        private IMessageBuilder messageBuilder;
        /// <summary>
        /// Text the hover balloon shows, refreshed by each NewTrainData event.
        /// </summary>
        private string currentTipMessage;
        /// <summary>
        /// Time of the last hover balloon; its default minimum value lets the first hover show at
        /// once.
        /// </summary>
        private DateTime lastBalloonShow;
        private SettingsWriter sw;

        /// <summary>
        /// Null until the update check returns, and stays null if the check fails, so each reader
        /// tests for null first.
        /// </summary>
        private AppUpdateResponse updateInfo;

        public TaskbarIcon TBI { get; set; }
        public ITrainStatusWatcher watcher { get; set; }

        /// <summary>
        /// The swapped stations are written before the restart because the new watcher reads its
        /// settings from the SettingsWriter when it starts watching.
        /// </summary>
        public void SwapDepartureWithDestination()
        {
             SettingsModel settings = this.sw.ReadSettings();
                
            Station temp = settings.FromStation;
            settings.FromStation = settings.ToStation;
            settings.ToStation = temp;

            this.sw.WriteSettings(settings);

            //internal restart
            if (this.watcher != null)
            {
                // Detached first so the replaced watcher no longer delivers events to this app.
                this.watcher.NewTrainData -= watcher_NewTrainData;
            }
            this.startWatcher();
        }

        protected override void OnStartup(StartupEventArgs e)
        {
            base.OnStartup(e);
			
			// Exceptions reaching the AppDomain, from any thread, are shown in a message box.
			AppDomain.CurrentDomain.UnhandledException += CurrentDomain_UnhandledException;
            
            // The icon is the application resource MyNotifyIcon, and ForceCreate puts it in the
            // tray although it is not hosted in a window.
            TBI = (TaskbarIcon)FindResource("MyNotifyIcon");
            TBI.ForceCreate(false);
            // A non-empty placeholder tooltip lets the preview-open event occur; its handler shows
            // a custom balloon instead.
            TBI.ToolTipText = "DummyValueToForceEventsToFire";
            TBI.PreviewTrayToolTipOpen += new RoutedEventHandler(tb_PreviewTrayToolTipOpen);

            this.kern = new StandardKernel( new InjectionModule());
            this.sw = kern.Get<SettingsWriter>();
            
            SettingsModel settings = sw.ReadSettings();

            //Show the main Window for interaction by the user
            var w = new MainWindow();
            w.Show();

            //check for updates
            this.checkForUpdates();

            // Both stations need a non-blank code before watching can start. Otherwise the
            // settings dialog opens, and on OK showSettingsDialog starts the watcher itself.
            // Cancelling or closing the dialog (false or null) shuts the app down.
            if(settings.FromStation == null || String.IsNullOrWhiteSpace(settings.FromStation.Code) || 
               settings.ToStation == null || String.IsNullOrWhiteSpace(settings.ToStation.Code))
            {
                bool? result = this.showSettingsDialog();
                if (!result.HasValue || !result.Value)
                {
                    Application.Current.Shutdown();
                    return;
                }
            }
            else
            {
                this.startWatcher();
            }
        }

        /// <summary>
        /// async void, so OnStartup continues at once. Every failure, such as a bad proxy name or
        /// an unreachable service, is caught and logged here rather than propagated.
        /// </summary>
        private async void checkForUpdates()
        {
            try
            {
                IProxyNameFinder proxyFinder = this.kern.Get<IProxyNameFinder>();
                string proxyName = proxyFinder.GetProxyName("darwinproxy.example");
                Uri baseAddress = new Uri("http://" + proxyName);

                Uri webServiceUri = new Uri(baseAddress, @"NotifierData.svc");
                // The endpoint configuration name must match an entry in the application config;
                // only its address is overridden here.
                NotifierData.NotifierDataClient dc = new NotifierData.NotifierDataClient("BasicHttpBinding_INotifierData", webServiceUri.ToString());
            
                // Gives the default proxy the current user's network credentials before the call.
                WebRequest.DefaultWebProxy.Credentials = CredentialCache.DefaultNetworkCredentials;
                // Sends the executing assembly's version; the response is kept for the balloons
                // built later.
                this.updateInfo = await dc.CheckForUpdatesAsync(Assembly.GetExecutingAssembly().GetName().Version);
            }
            catch (Exception ex)
            {
                logger.WarnException("Problem checking for updates", ex);
            }

        }

        /// <summary>
        /// Shows the hover balloon at most once per five seconds, and only once a watcher exists.
        /// The preview is marked handled in every case, including when throttled.
        /// </summary>
        void tb_PreviewTrayToolTipOpen(object sender, RoutedEventArgs e)
        {
            if (this.watcher != null && DateTime.Now - this.lastBalloonShow > new TimeSpan(0, 0, 5))
            {
                this.lastBalloonShow = DateTime.Now;
                var balloon = new BalloonTip();
                balloon.ParentApp = this;
                balloon.BalloonText = this.currentTipMessage;
                balloon.BalloonHeader = this.messageBuilder.BuildHeader();
                // HH formats the DateTime in 24-hour form. NextCheckTime is a TimeSpan, whose hh
                // format needs the escaped colon and shows only the hours part, so 1.01:10 (past
                // midnight) prints 01:10.
                balloon.LastCheckedMessage = String.Format("last checked at {0:HH\\:mm}, next check at {1:hh\\:mm}", DateTime.Now, this.watcher.NextCheckTime);

                if (this.updateInfo != null && this.updateInfo.IsUpdateAvailable)
                {
                    balloon.UpdateMessage = this.updateInfo.Message;
                    balloon.IsUpdateAvailable = true;
                    // Requires UpdateUrl to be an absolute URI; the Uri constructor throws
                    // otherwise.
                    balloon.UpdateUri = new Uri(this.updateInfo.UpdateUrl);
                }
                TBI.ShowCustomBalloon(balloon, System.Windows.Controls.Primitives.PopupAnimation.Fade, 5000);
            }
            e.Handled = true;
        }

		/// <summary>
		/// Only shows the exception text; the process still ends afterwards, as usual for an
		/// AppDomain unhandled exception.
		/// </summary>
		private void CurrentDomain_UnhandledException(object sender, UnhandledExceptionEventArgs e)
        {
            MessageBox.Show(e.ExceptionObject.ToString(), "Unhandled Exception", MessageBoxButton.OK, MessageBoxImage.Error);
        }

        /// <summary>
        /// Disposes the previous watcher if it supports IDisposable, then resolves a fresh builder
        /// and watcher from the kernel. Both are assigned before StartWatching, so the handler and
        /// hover balloon find a builder. Callers remove the handler from the old watcher first,
        /// because this method does not.
        /// </summary>
        private void startWatcher()
        {
            IDisposable disp = this.watcher as IDisposable;
            if (disp != null)
            {
                disp.Dispose();
            }
            this.watcher = null;
            this.messageBuilder = this.kern.Get<IMessageBuilder>();
            this.watcher = this.kern.Get<ITrainStatusWatcher>();

            this.watcher.NewTrainData += this.watcher_NewTrainData;
            this.watcher.StartWatching();
        }

        /// <summary>
        /// A failure gives Warning for TemporaryConnectionException and Error otherwise. A success
        /// joins one line per parsed train and sets Error when any departure message is present and
        /// not On time (case-insensitive). For example, On time plus Delayed gives a two-line Error
        /// message, while all On time, or no trains, leaves icon false and turns the icon green.
        /// </summary>
        void watcher_NewTrainData(object sender, TrainDataEventArgs e)
        {
            logger.Info("New train data available");

            string newMessage = "";

            bool icon = false;
            AlertLevel level = AlertLevel.None;
            if (!e.Success)
            {
                icon = true;
                if (e.RelatedException is TrainNotifier.TemporaryConnectionException)
                {
                    level = AlertLevel.Warning;
                }
                else
                {
                    level = AlertLevel.Error;
                }
                newMessage = "Error retrieving train data" + Environment.NewLine + e.RelatedException.Message;
                logger.WarnException("Error retrieving train data", e.RelatedException);
            }
            else
            {
                foreach (TrainData train in e.TrainData.TrainsParsed)
                {
                    // Adds a newline between trains without a leading one.
                    if (newMessage != String.Empty)
                    {
                        newMessage += Environment.NewLine;
                    }
                    newMessage += this.messageBuilder.BuildAlertMessage(train);

                    if (train.DepartureTimeMessage != null && !train.DepartureTimeMessage.Equals("On time", StringComparison.OrdinalIgnoreCase))
                    {
                        icon = true;
                        level = AlertLevel.Error;
                    }
                }
            }
            // icon is only true with level set to Warning or Error, so the default case below is
            // not reached from these paths.
            if (icon)
            {
                // An unchanged alert skips the colour change and pop-up but still refreshes the
                // tray tooltip below.
                if (lastMessage != newMessage)
                {
                    SettingsModel settings = sw.ReadSettings();
                    var currentTime = DateTime.Now.TimeOfDay;

                    // Both time windows use strict bounds on today's time of day. With
                    // 07:00–09:00, exactly 07:00 does not match, and a window whose start is after
                    // its end (22:00–06:00) never matches.
                    if (settings.ChangeNotificationIconColour && currentTime > settings.StartTimeOfColourChange && currentTime < settings.EndTimeOfColourChange)                    
                    {
                        Uri iconUri;
                        switch (level)
                        {
                            case AlertLevel.Error:
                                iconUri = new Uri("Icons/Train-Red.ico", UriKind.Relative);
                                break;
                            case AlertLevel.Warning:
                                iconUri = new Uri("Icons/Train-Amber.ico", UriKind.Relative);
                                break;
                            default:
                                throw new InvalidOperationException("Unexpected Alert Level");

                        }
                        
                        // Dispatcher.Invoke runs the change synchronously on the icon's thread;
                        // the .ico is read from the application's resources.
                        TBI.Dispatcher.Invoke(new Action(() => TBI.Icon = new System.Drawing.Icon(Application.GetResourceStream(iconUri).Stream)));
                    }
                    else
                    {
                        logger.Debug("Not changing colour of icon: {0}, {1}, {2}", settings.ChangeNotificationIconColour, settings.StartTimeOfColourChange, settings.EndTimeOfColourChange);
                    }


                    if (settings.ShowPopUps && currentTime > settings.StartTimeOfPopUps && currentTime < settings.EndTimeOfPopUps)
                    {
                         // Slides a balloon in for 5000 ms and records its text for later hovers.
                         TBI.Dispatcher.Invoke(new Action(() =>
                            {
                                var balloon = new BalloonTip();
                                balloon.ParentApp = this;
                                balloon.BalloonText = newMessage;
                                this.currentTipMessage = newMessage;
                                balloon.BalloonHeader = this.messageBuilder.BuildHeader();
                                balloon.LastCheckedMessage = this.messageBuilder.BuildLastCheckedMessage(DateTime.Now.TimeOfDay, this.watcher.NextCheckTime);
                                if (this.updateInfo != null && this.updateInfo.IsUpdateAvailable)
                                {
                                    balloon.UpdateMessage = this.updateInfo.Message;
                                    balloon.IsUpdateAvailable = true;
                                    balloon.UpdateUri = new Uri(this.updateInfo.UpdateUrl);
                                }
                                TBI.ShowCustomBalloon(balloon, System.Windows.Controls.Primitives.PopupAnimation.Slide, 5000);
                                logger.Info("Showing balloon message: {0}", balloon.LastCheckedMessage);
                            }));

                    }
                    else
                    {
                        logger.Debug("Not showing balloon tip: {0}, {1}, {2}", settings.ShowPopUps, settings.StartTimeOfPopUps, settings.EndTimeOfPopUps);
                    }
                }
                
                // Runs for every alert, changed or not, and replaces the tray tooltip with a fresh
                // balloon carrying the current next-check time.
                TBI.Dispatcher.Invoke(new Action(() =>
                {
                    var balloon = new BalloonTip();
                    balloon.ParentApp = this;
                    balloon.BalloonText = newMessage;
                    this.currentTipMessage = newMessage;
                    balloon.BalloonHeader = this.messageBuilder.BuildHeader();
                    balloon.LastCheckedMessage = this.messageBuilder.BuildLastCheckedMessage(DateTime.Now.TimeOfDay, this.watcher.NextCheckTime);
                    if (this.updateInfo != null && this.updateInfo.IsUpdateAvailable)
                    {
                        balloon.UpdateMessage = this.updateInfo.Message;
                        balloon.IsUpdateAvailable = true;
                        balloon.UpdateUri = new Uri(this.updateInfo.UpdateUrl);
                    }
                    TBI.TrayToolTip = balloon;
                    logger.Info("Setting tool tip message: {0}", balloon.LastCheckedMessage);
                }));
            }
            else
            {
                // With no alert, the icon returns to green on every such event, regardless of the
                // colour settings.
                TBI.Dispatcher.Invoke(new Action(() =>
                {
                    TBI.Icon = new System.Drawing.Icon(Application.GetResourceStream(new Uri("Icons/Train-Green.ico", UriKind.Relative)).Stream);

                    this.currentTipMessage = newMessage;
                    logger.Info("Setting tool tip message: {0}", this.currentTipMessage);
                }));
            }
            // Recorded in every branch, including the green one, so an alert that returns after a
            // clear period counts as changed again.
            lastMessage = newMessage;
        }

        void tb_PreviewTrayToolTipClose(object sender, RoutedEventArgs e)
        {
            e.Handled = true;
        }

        /// <summary>
        /// Disposes the tray icon before the base exit processing runs.
        /// </summary>
        protected override void OnExit(ExitEventArgs e)
        {
            this.TBI.Dispose();

            base.OnExit(e);
        }
        
        private void SettingsMenuItem_Click(object sender, RoutedEventArgs e)
        {
            this.showSettingsDialog();
        }

        private void AboutMenuItem_Click(object sender, RoutedEventArgs e)
        {
            this.showAboutDialog();
        }
        
        /// <summary>
        /// Returns the dialog result. Only OK (true) detaches the handler from the old watcher and
        /// restarts it; false or null leaves everything as it was.
        /// </summary>
        private bool? showSettingsDialog()
        {
            Settings set = new Settings();
            bool? result = set.ShowDialog();

            if (result.HasValue && result.Value)
            {
                if (this.watcher != null)
                {
                    this.watcher.NewTrainData -= this.watcher_NewTrainData;
                }

                startWatcher();
            }
            return result;
        }

        private void showAboutDialog()
        {
            About ab = new About();
            ab.ShowDialog();
        }
        
        private void ExitMenuItem_Click(object sender, RoutedEventArgs e)
        {
            Application.Current.Shutdown();
        }
		
		/// <summary>
		/// Handled is left false, so WPF still treats the exception as unhandled once the message
		/// box closes.
		/// </summary>
		private void Application_DispatcherUnhandledException(object sender, DispatcherUnhandledExceptionEventArgs e)
        {
            MessageBox.Show(e.Exception.ToString(), "Unhandled Exception", MessageBoxButton.OK, MessageBoxImage.Error);
        }
    }
}
