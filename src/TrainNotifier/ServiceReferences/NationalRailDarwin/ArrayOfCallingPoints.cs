namespace TrainNotifier.NationalRailDarwin {
    using System.Xml.Serialization;
    
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.0.30319.34230")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://thalesgroup.com/RTTI/2014-02-20/ldb/types")]
    public class ArrayOfCallingPoints : object, System.ComponentModel.INotifyPropertyChanged {
        
        private CallingPoint[] callingPointField;
        
        private ServiceType serviceTypeField;

        private bool serviceTypeFieldSpecified;
        
        private bool serviceChangeRequiredField;

        private bool serviceChangeRequiredFieldSpecified;
        
        private bool assocIsCancelledField;

        private bool assocIsCancelledFieldSpecified;
        
        [System.Xml.Serialization.XmlElementAttribute("callingPoint", IsNullable=true, Order=0)]
        public CallingPoint[] callingPoint {
            get {
                return this.callingPointField;
            }
            set {
                this.callingPointField = value;
                this.RaisePropertyChanged("callingPoint");
            }
        }
        
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public ServiceType serviceType {
            get {
                return this.serviceTypeField;
            }
            set {
                this.serviceTypeField = value;
                this.RaisePropertyChanged("serviceType");
            }
        }
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool serviceTypeSpecified {
            get {
                return this.serviceTypeFieldSpecified;
            }
            set {
                this.serviceTypeFieldSpecified = value;
                this.RaisePropertyChanged("serviceTypeSpecified");
            }
        }
        
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public bool serviceChangeRequired {
            get {
                return this.serviceChangeRequiredField;
            }
            set {
                this.serviceChangeRequiredField = value;
                this.RaisePropertyChanged("serviceChangeRequired");
            }
        }
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool serviceChangeRequiredSpecified {
            get {
                return this.serviceChangeRequiredFieldSpecified;
            }
            set {
                this.serviceChangeRequiredFieldSpecified = value;
                this.RaisePropertyChanged("serviceChangeRequiredSpecified");
            }
        }
        
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public bool assocIsCancelled {
            get {
                return this.assocIsCancelledField;
            }
            set {
                this.assocIsCancelledField = value;
                this.RaisePropertyChanged("assocIsCancelled");
            }
        }
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool assocIsCancelledSpecified {
            get {
                return this.assocIsCancelledFieldSpecified;
            }
            set {
                this.assocIsCancelledFieldSpecified = value;
                this.RaisePropertyChanged("assocIsCancelledSpecified");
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
