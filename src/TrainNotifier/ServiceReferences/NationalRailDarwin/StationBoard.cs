namespace TrainNotifier.NationalRailDarwin {
    using System.Xml.Serialization;
    
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.0.30319.34230")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://thalesgroup.com/RTTI/2014-02-20/ldb/types")]
    public class StationBoard : object, System.ComponentModel.INotifyPropertyChanged {
        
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
}
