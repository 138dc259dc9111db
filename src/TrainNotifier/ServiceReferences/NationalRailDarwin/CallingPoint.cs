namespace TrainNotifier.NationalRailDarwin {
    using System.Xml.Serialization;
    
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.0.30319.34230")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://thalesgroup.com/RTTI/2012-01-13/ldb/types")]
    public class CallingPoint : object, System.ComponentModel.INotifyPropertyChanged {
        
        private string locationNameField;
        
        private string crsField;
        
        private string stField;
        
        private string etField;
        
        private string atField;
        
        private string[] adhocAlertsField;
        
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
        
        [System.Xml.Serialization.XmlElementAttribute(Order=1)]
        public string crs {
            get {
                return this.crsField;
            }
            set {
                this.crsField = value;
                this.RaisePropertyChanged("crs");
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Order=2)]
        public string st {
            get {
                return this.stField;
            }
            set {
                this.stField = value;
                this.RaisePropertyChanged("st");
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Order=3)]
        public string et {
            get {
                return this.etField;
            }
            set {
                this.etField = value;
                this.RaisePropertyChanged("et");
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Order=4)]
        public string at {
            get {
                return this.atField;
            }
            set {
                this.atField = value;
                this.RaisePropertyChanged("at");
            }
        }
        
        [System.Xml.Serialization.XmlArrayAttribute(Order=5)]
        [System.Xml.Serialization.XmlArrayItemAttribute("adhocAlertText")]
        public string[] adhocAlerts {
            get {
                return this.adhocAlertsField;
            }
            set {
                this.adhocAlertsField = value;
                this.RaisePropertyChanged("adhocAlerts");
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
