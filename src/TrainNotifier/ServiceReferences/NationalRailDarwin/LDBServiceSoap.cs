namespace TrainNotifier.NationalRailDarwin {
    
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.ServiceModel.ServiceContractAttribute(Namespace="http://thalesgroup.com/RTTI/2014-02-20/ldb/", ConfigurationName="NationalRailDarwin.LDBServiceSoap")]
    public interface LDBServiceSoap {
        
        [System.ServiceModel.OperationContractAttribute(Action="http://thalesgroup.com/RTTI/2012-01-13/ldb/GetDepartureBoard", ReplyAction="*")]
        [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults=true)]
        TrainNotifier.NationalRailDarwin.GetDepartureBoardResponse GetDepartureBoard(TrainNotifier.NationalRailDarwin.GetDepartureBoardRequest request);
    }
    
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
    [System.ServiceModel.MessageContractAttribute(WrapperName="GetDepartureBoardRequest", WrapperNamespace="http://thalesgroup.com/RTTI/2014-02-20/ldb/", IsWrapped=true)]
    public partial class GetDepartureBoardRequest {
        
        [System.ServiceModel.MessageHeaderAttribute(Namespace="http://thalesgroup.com/RTTI/2013-11-28/Token/types")]
        public TrainNotifier.NationalRailDarwin.AccessToken AccessToken;
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://thalesgroup.com/RTTI/2014-02-20/ldb/", Order=0)]
        public ushort numRows;
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://thalesgroup.com/RTTI/2014-02-20/ldb/", Order=1)]
        public string crs;
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://thalesgroup.com/RTTI/2014-02-20/ldb/", Order=2)]
        public string filterCrs;
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://thalesgroup.com/RTTI/2014-02-20/ldb/", Order=3)]
        public TrainNotifier.NationalRailDarwin.FilterType filterType;
        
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
        public TrainNotifier.NationalRailDarwin.StationBoard GetStationBoardResult;
    }
    
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    public partial class LDBServiceSoapClient : System.ServiceModel.ClientBase<TrainNotifier.NationalRailDarwin.LDBServiceSoap>, TrainNotifier.NationalRailDarwin.LDBServiceSoap {
        
        public LDBServiceSoapClient() {
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        TrainNotifier.NationalRailDarwin.GetDepartureBoardResponse TrainNotifier.NationalRailDarwin.LDBServiceSoap.GetDepartureBoard(TrainNotifier.NationalRailDarwin.GetDepartureBoardRequest request) {
            return base.Channel.GetDepartureBoard(request);
        }
        
        public TrainNotifier.NationalRailDarwin.StationBoard GetDepartureBoard(TrainNotifier.NationalRailDarwin.AccessToken AccessToken, ushort numRows, string crs, string filterCrs, TrainNotifier.NationalRailDarwin.FilterType filterType, int timeOffset, int timeWindow) {
            TrainNotifier.NationalRailDarwin.GetDepartureBoardRequest inValue = new TrainNotifier.NationalRailDarwin.GetDepartureBoardRequest();
            inValue.AccessToken = AccessToken;
            inValue.numRows = numRows;
            inValue.crs = crs;
            inValue.filterCrs = filterCrs;
            inValue.filterType = filterType;
            inValue.timeOffset = timeOffset;
            inValue.timeWindow = timeWindow;
            TrainNotifier.NationalRailDarwin.GetDepartureBoardResponse retVal = ((TrainNotifier.NationalRailDarwin.LDBServiceSoap)(this)).GetDepartureBoard(inValue);
            return retVal.GetStationBoardResult;
        }
    }
}
