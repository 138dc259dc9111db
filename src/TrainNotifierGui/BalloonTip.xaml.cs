/*
 * Balloon control whose header, text, last-checked message and update details are WPF dependency
 * properties, so XAML can bind to them and code can set them. The swap button calls back into
 * ParentApp. The update link hands its address to Process.Start.
 */
using System;
using System.Diagnostics;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Navigation;

namespace TrainNotifierGui
{
    /// <summary>
    /// Interaction logic for BalloonTip.xaml
    /// </summary>
    public partial class BalloonTip : UserControl
    {
        /// <summary>
        /// Each property is registered without metadata. So each one defaults to its type's
        /// default: null for the strings and the Uri, false for IsUpdateAvailable. None of them has
        /// a change callback.
        /// </summary>
        public static readonly DependencyProperty BalloonHeaderProperty =
            DependencyProperty.Register("BalloonHeader", typeof(string), typeof(BalloonTip));
        public static readonly DependencyProperty BalloonTextProperty =
            DependencyProperty.Register("BalloonText", typeof(string), typeof(BalloonTip));
        public static readonly DependencyProperty LastCheckedMessageProperty =
            DependencyProperty.Register("LastCheckedMessage", typeof(string), typeof(BalloonTip));
        public static readonly DependencyProperty UpdateMessageProperty =
            DependencyProperty.Register("UpdateMessage", typeof(string), typeof(BalloonTip));
        public static readonly DependencyProperty IsUpdateAvailableProperty =
            DependencyProperty.Register("IsUpdateAvailable", typeof(bool), typeof(BalloonTip));
        public static readonly DependencyProperty UpdateUriProperty =
            DependencyProperty.Register("UpdateUri", typeof(Uri), typeof(BalloonTip));

        public BalloonTip()
        {
            InitializeComponent();
        }

        /// <summary>
        /// Must be set before the swap button can be clicked, since SwapButton_Click calls through
        /// it.
        /// </summary>
        public App ParentApp { get; set; }

        /// <summary>
        /// These wrappers only forward to GetValue and SetValue. WPF bindings set the dependency
        /// property directly, so any logic added here may be skipped.
        /// </summary>
        public string BalloonHeader { get { return (string)GetValue(BalloonHeaderProperty); } set { SetValue(BalloonHeaderProperty, value); } }
        public string BalloonText { get { return (string)GetValue(BalloonTextProperty); } set { SetValue(BalloonTextProperty, value); } }
        public string LastCheckedMessage { get { return (string)GetValue(LastCheckedMessageProperty); } set { SetValue(LastCheckedMessageProperty, value); } }
        public string UpdateMessage { get { return (string)GetValue(UpdateMessageProperty); } set { SetValue(UpdateMessageProperty, value); } }
        public bool IsUpdateAvailable { get { return (bool)GetValue(IsUpdateAvailableProperty); } set { SetValue(IsUpdateAvailableProperty, value); } }
        public Uri UpdateUri { get { return (Uri)GetValue(UpdateUriProperty); } set { SetValue(UpdateUriProperty, value); } }

        private void SwapButton_Click(object sender, RoutedEventArgs e)
        {
            ParentApp.SwapDepartureWithDestination();
        }

        private void UpdateLink_RequestNavigate(object sender, RequestNavigateEventArgs e)
        {
            // Starts the link's absolute URI through Process.Start. Marking the event handled
            // stops it from routing further, so the Hyperlink does not also try to navigate
            // itself.
            Process.Start(e.Uri.AbsoluteUri);
            e.Handled = true;
        }
    }
}
