namespace TrainNotifier.DarwinProxy {
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.0.30319.34230")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://thalesgroup.com/RTTI/2013-11-28/Token/types")]
    public partial class AccessToken : object, System.ComponentModel.INotifyPropertyChanged {
        
        private string tokenValueField;
        
        [System.Xml.Serialization.XmlElementAttribute(Order=0)]
        public string TokenValue {
            get {
                return this.tokenValueField;
            }
            set {
                this.tokenValueField = value;
                this.RaisePropertyChanged("TokenValue");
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
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.0.30319.34230")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://thalesgroup.com/RTTI/2014-02-20/ldb/types")]
    public partial class StationBoard : object, System.ComponentModel.INotifyPropertyChanged {
        
        private System.DateTime generatedAtField;
        
        private string locationNameField;
        
        private string crsField;
        
        private ServiceItem[] trainServicesField;
        
        [System.Xml.Serialization.XmlElementAttribute(Order=0)]
        public System.DateTime generatedAt {
            get {
                return this.generatedAtField;
            }
            set {
                this.generatedAtField = value;
                this.RaisePropertyChanged("generatedAt");
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Order=1)]
        public string locationName {
            get {
                return this.locationNameField;
            }
            set {
                this.locationNameField = value;
                this.RaisePropertyChanged("locationName");
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Order=2)]
        public string crs {
            get {
                return this.crsField;
            }
            set {
                this.crsField = value;
                this.RaisePropertyChanged("crs");
            }
        }
        
        [System.Xml.Serialization.XmlArrayAttribute(Order=3)]
        [System.Xml.Serialization.XmlArrayItemAttribute("service", IsNullable=false)]
        public ServiceItem[] trainServices {
            get {
                return this.trainServicesField;
            }
            set {
                this.trainServicesField = value;
                this.RaisePropertyChanged("trainServices");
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
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.0.30319.34230")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://thalesgroup.com/RTTI/2014-02-20/ldb/types")]
    public partial class ServiceItem : object, System.ComponentModel.INotifyPropertyChanged {
        
        private ServiceLocation[] originField;
        
        private ServiceLocation[] destinationField;
        
        private string stdField;
        
        private string etdField;
        
        [System.Xml.Serialization.XmlArrayAttribute(Order=0)]
        [System.Xml.Serialization.XmlArrayItemAttribute("location", IsNullable=false)]
        public ServiceLocation[] origin {
            get {
                return this.originField;
            }
            set {
                this.originField = value;
                this.RaisePropertyChanged("origin");
            }
        }
        
        [System.Xml.Serialization.XmlArrayAttribute(Order=1)]
        [System.Xml.Serialization.XmlArrayItemAttribute("location", IsNullable=false)]
        public ServiceLocation[] destination {
            get {
                return this.destinationField;
            }
            set {
                this.destinationField = value;
                this.RaisePropertyChanged("destination");
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Order=2)]
        public string std {
            get {
                return this.stdField;
            }
            set {
                this.stdField = value;
                this.RaisePropertyChanged("std");
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Order=3)]
        public string etd {
            get {
                return this.etdField;
            }
            set {
                this.etdField = value;
                this.RaisePropertyChanged("etd");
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
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.0.30319.34230")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://thalesgroup.com/RTTI/2014-02-20/ldb/types")]
    public partial class ServiceLocation : object, System.ComponentModel.INotifyPropertyChanged {
        
        private string locationNameField;
        
        [System.Xml.Serialization.XmlElementAttribute(Order=0)]
        public string locationName {
            get {
                return this.locationNameField;
            }
            set {
                this.locationNameField = value;
                this.RaisePropertyChanged("locationName");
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
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.0.30319.34230")]
    [System.SerializableAttribute()]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://thalesgroup.com/RTTI/2007-10-10/ldb/commontypes")]
    public enum FilterType {
        
        to,
        
        from,
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.ServiceModel.ServiceContractAttribute(Namespace="http://thalesgroup.com/RTTI/2014-02-20/ldb/", ConfigurationName="DarwinProxy.LDBServiceSoap")]
    public interface LDBServiceSoap {
        
        [System.ServiceModel.OperationContractAttribute(Action="http://thalesgroup.com/RTTI/2012-01-13/ldb/GetDepartureBoard", ReplyAction="*")]
        [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults=true)]
        TrainNotifier.DarwinProxy.GetDepartureBoardResponse GetDepartureBoard(TrainNotifier.DarwinProxy.GetDepartureBoardRequest request);
    }
    
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
    [System.ServiceModel.MessageContractAttribute(WrapperName="GetDepartureBoardRequest", WrapperNamespace="http://thalesgroup.com/RTTI/2014-02-20/ldb/", IsWrapped=true)]
    public partial class GetDepartureBoardRequest {
        
        [System.ServiceModel.MessageHeaderAttribute(Namespace="http://thalesgroup.com/RTTI/2013-11-28/Token/types")]
        public TrainNotifier.DarwinProxy.AccessToken AccessToken;
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://thalesgroup.com/RTTI/2014-02-20/ldb/", Order=0)]
        public ushort numRows;
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://thalesgroup.com/RTTI/2014-02-20/ldb/", Order=1)]
        public string crs;
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://thalesgroup.com/RTTI/2014-02-20/ldb/", Order=2)]
        public string filterCrs;
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://thalesgroup.com/RTTI/2014-02-20/ldb/", Order=3)]
        public TrainNotifier.DarwinProxy.FilterType filterType;
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://thalesgroup.com/RTTI/2014-02-20/ldb/", Order=4)]
        public int timeOffset;
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://thalesgroup.com/RTTI/2014-02-20/ldb/", Order=5)]
        public int timeWindow;
    }
    
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
    [System.ServiceModel.MessageContractAttribute(WrapperName="GetDepartureBoardResponse", WrapperNamespace="http://thalesgroup.com/RTTI/2014-02-20/ldb/", IsWrapped=true)]
    public partial class GetDepartureBoardResponse {
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://thalesgroup.com/RTTI/2014-02-20/ldb/", Order=0)]
        public TrainNotifier.DarwinProxy.StationBoard GetStationBoardResult;
    }
    
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    public partial class LDBServiceSoapClient : System.ServiceModel.ClientBase<TrainNotifier.DarwinProxy.LDBServiceSoap>, TrainNotifier.DarwinProxy.LDBServiceSoap {
        
        public LDBServiceSoapClient(string endpointConfigurationName, string remoteAddress) : 
                base(endpointConfigurationName, remoteAddress) {
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        TrainNotifier.DarwinProxy.GetDepartureBoardResponse TrainNotifier.DarwinProxy.LDBServiceSoap.GetDepartureBoard(TrainNotifier.DarwinProxy.GetDepartureBoardRequest request) {
            return base.Channel.GetDepartureBoard(request);
        }
        
        public TrainNotifier.DarwinProxy.StationBoard GetDepartureBoard(TrainNotifier.DarwinProxy.AccessToken AccessToken, ushort numRows, string crs, string filterCrs, TrainNotifier.DarwinProxy.FilterType filterType, int timeOffset, int timeWindow) {
            TrainNotifier.DarwinProxy.GetDepartureBoardRequest inValue = new TrainNotifier.DarwinProxy.GetDepartureBoardRequest();
            inValue.AccessToken = AccessToken;
            inValue.numRows = numRows;
            inValue.crs = crs;
            inValue.filterCrs = filterCrs;
            inValue.filterType = filterType;
            inValue.timeOffset = timeOffset;
            inValue.timeWindow = timeWindow;
            TrainNotifier.DarwinProxy.GetDepartureBoardResponse retVal = ((TrainNotifier.DarwinProxy.LDBServiceSoap)(this)).GetDepartureBoard(inValue);
            return retVal.GetStationBoardResult;
        }
    }
}
