namespace TrainNotifier.NationalRailDarwin {
    using System.Xml.Serialization;
    
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.0.30319.34230")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://thalesgroup.com/RTTI/2014-02-20/ldb/types")]
    public class ServiceItem : object, System.ComponentModel.INotifyPropertyChanged {
        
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
}
