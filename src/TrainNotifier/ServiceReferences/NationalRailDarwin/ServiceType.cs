namespace TrainNotifier.NationalRailDarwin {
    
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.0.30319.34230")]
    [System.SerializableAttribute()]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://thalesgroup.com/RTTI/2007-10-10/ldb/commontypes")]
    public enum ServiceType {
        
        train,
        
        bus,
        
        ferry,
    }
}
