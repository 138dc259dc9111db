namespace TrainNotifierGui.NotifierData {
    using System.Runtime.Serialization;
    using System;
    
    
    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Runtime.Serialization", "4.0.0.0")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Runtime.Serialization.DataContractAttribute(Name="AppUpdateResponse", Namespace="http://schemas.datacontract.org/2004/07/DarwinProxy")]
    [System.SerializableAttribute()]
    public partial class AppUpdateResponse : object, System.Runtime.Serialization.IExtensibleDataObject, System.ComponentModel.INotifyPropertyChanged {
        
        [System.NonSerializedAttribute()]
        private System.Runtime.Serialization.ExtensionDataObject extensionDataField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private bool IsUpdateAvailableField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private string MessageField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private string UpdateUrlField;
        
        [global::System.ComponentModel.BrowsableAttribute(false)]
        public System.Runtime.Serialization.ExtensionDataObject ExtensionData {
            get {
                return this.extensionDataField;
            }
            set {
                this.extensionDataField = value;
            }
        }
        
        /// <remarks/>
        [System.Runtime.Serialization.DataMemberAttribute()]
        public bool IsUpdateAvailable {
            get {
                return this.IsUpdateAvailableField;
            }
            set {
                if ((this.IsUpdateAvailableField.Equals(value) != true)) {
                    this.IsUpdateAvailableField = value;
                    this.RaisePropertyChanged("IsUpdateAvailable");
                }
            }
        }
        
        /// <remarks/>
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string Message {
            get {
                return this.MessageField;
            }
            set {
                if ((object.ReferenceEquals(this.MessageField, value) != true)) {
                    this.MessageField = value;
                    this.RaisePropertyChanged("Message");
                }
            }
        }
        
        /// <remarks/>
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string UpdateUrl {
            get {
                return this.UpdateUrlField;
            }
            set {
                if ((object.ReferenceEquals(this.UpdateUrlField, value) != true)) {
                    this.UpdateUrlField = value;
                    this.RaisePropertyChanged("UpdateUrl");
                }
            }
        }
        
        public event System.ComponentModel.PropertyChangedEventHandler PropertyChanged;
        
        protected void RaisePropertyChanged(string propertyName) {
            System.ComponentModel.PropertyChangedEventHandler propertyChanged = this.PropertyChanged;
            if ((propertyChanged != null)) {
                propertyChanged(this, new System.ComponentModel.PropertyChangedEventArgs(propertyName));
            }
        }
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.ServiceModel.ServiceContractAttribute(ConfigurationName="NotifierData.INotifierData")]
    public interface INotifierData {
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/INotifierData/CheckForUpdates", ReplyAction="http://tempuri.org/INotifierData/CheckForUpdatesResponse")]
        TrainNotifierGui.NotifierData.AppUpdateResponse CheckForUpdates(System.Version currentVersion);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/INotifierData/CheckForUpdates", ReplyAction="http://tempuri.org/INotifierData/CheckForUpdatesResponse")]
        System.Threading.Tasks.Task<TrainNotifierGui.NotifierData.AppUpdateResponse> CheckForUpdatesAsync(System.Version currentVersion);
    }
    
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    public partial class NotifierDataClient : System.ServiceModel.ClientBase<TrainNotifierGui.NotifierData.INotifierData>, TrainNotifierGui.NotifierData.INotifierData {
        
        public NotifierDataClient() {
        }
        
        public NotifierDataClient(string endpointConfigurationName) : 
                base(endpointConfigurationName) {
        }
        
        public NotifierDataClient(string endpointConfigurationName, string remoteAddress) : 
                base(endpointConfigurationName, remoteAddress) {
        }
        
        public NotifierDataClient(string endpointConfigurationName, System.ServiceModel.EndpointAddress remoteAddress) : 
                base(endpointConfigurationName, remoteAddress) {
        }
        
        public NotifierDataClient(System.ServiceModel.Channels.Binding binding, System.ServiceModel.EndpointAddress remoteAddress) : 
                base(binding, remoteAddress) {
        }
        
        public TrainNotifierGui.NotifierData.AppUpdateResponse CheckForUpdates(System.Version currentVersion) {
            return base.Channel.CheckForUpdates(currentVersion);
        }
        
        public System.Threading.Tasks.Task<TrainNotifierGui.NotifierData.AppUpdateResponse> CheckForUpdatesAsync(System.Version currentVersion) {
            return base.Channel.CheckForUpdatesAsync(currentVersion);
        }
    }
}
