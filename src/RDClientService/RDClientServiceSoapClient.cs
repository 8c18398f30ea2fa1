namespace DorlaDex.RDClientService {
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    public class RDClientServiceSoapClient : System.ServiceModel.ClientBase<RDClientServiceSoap>, RDClientServiceSoap {
        
        public RDClientServiceSoapClient() {
        }
        
        public RDClientServiceSoapClient(string endpointConfigurationName) : 
                base(endpointConfigurationName) {
        }
        
        public RDClientServiceSoapClient(string endpointConfigurationName, string remoteAddress) : 
                base(endpointConfigurationName, remoteAddress) {
        }
        
        public RDClientServiceSoapClient(string endpointConfigurationName, System.ServiceModel.EndpointAddress remoteAddress) : 
                base(endpointConfigurationName, remoteAddress) {
        }
        
        public RDClientServiceSoapClient(System.ServiceModel.Channels.Binding binding, System.ServiceModel.EndpointAddress remoteAddress) : 
                base(binding, remoteAddress) {
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        logOSInfoResponse RDClientServiceSoap.logOSInfo(logOSInfoRequest request) {
            return base.Channel.logOSInfo(request);
        }
        
        public bool logOSInfo(
                    string os, 
                    string rdcVersion, 
                    string screenInfo, 
                    string officeVersion, 
                    string lyncVdi, 
                    string networkType, 
                    string localIP, 
                    string gatewayIP, 
                    string hostName, 
                    string externalIp, 
                    string clientVersion, 
                    long systemUpTime, 
                    long clientUpTime, 
                    string defaultPrinter) {
            logOSInfoRequest inValue = new logOSInfoRequest();
            inValue.Body = new logOSInfoRequestBody();
            inValue.Body.os = os;
            inValue.Body.rdcVersion = rdcVersion;
            inValue.Body.screenInfo = screenInfo;
            inValue.Body.officeVersion = officeVersion;
            inValue.Body.lyncVdi = lyncVdi;
            inValue.Body.networkType = networkType;
            inValue.Body.localIP = localIP;
            inValue.Body.gatewayIP = gatewayIP;
            inValue.Body.hostName = hostName;
            inValue.Body.externalIp = externalIp;
            inValue.Body.clientVersion = clientVersion;
            inValue.Body.systemUpTime = systemUpTime;
            inValue.Body.clientUpTime = clientUpTime;
            inValue.Body.defaultPrinter = defaultPrinter;
            logOSInfoResponse retVal = ((RDClientServiceSoap)(this)).logOSInfo(inValue);
            return retVal.Body.logOSInfoResult;
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        System.Threading.Tasks.Task<logOSInfoResponse> RDClientServiceSoap.logOSInfoAsync(logOSInfoRequest request) {
            return base.Channel.logOSInfoAsync(request);
        }
        
        public System.Threading.Tasks.Task<logOSInfoResponse> logOSInfoAsync(
                    string os, 
                    string rdcVersion, 
                    string screenInfo, 
                    string officeVersion, 
                    string lyncVdi, 
                    string networkType, 
                    string localIP, 
                    string gatewayIP, 
                    string hostName, 
                    string externalIp, 
                    string clientVersion, 
                    long systemUpTime, 
                    long clientUpTime, 
                    string defaultPrinter) {
            logOSInfoRequest inValue = new logOSInfoRequest();
            inValue.Body = new logOSInfoRequestBody();
            inValue.Body.os = os;
            inValue.Body.rdcVersion = rdcVersion;
            inValue.Body.screenInfo = screenInfo;
            inValue.Body.officeVersion = officeVersion;
            inValue.Body.lyncVdi = lyncVdi;
            inValue.Body.networkType = networkType;
            inValue.Body.localIP = localIP;
            inValue.Body.gatewayIP = gatewayIP;
            inValue.Body.hostName = hostName;
            inValue.Body.externalIp = externalIp;
            inValue.Body.clientVersion = clientVersion;
            inValue.Body.systemUpTime = systemUpTime;
            inValue.Body.clientUpTime = clientUpTime;
            inValue.Body.defaultPrinter = defaultPrinter;
            return ((RDClientServiceSoap)(this)).logOSInfoAsync(inValue);
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        logLoginInfoResponse RDClientServiceSoap.logLoginInfo(logLoginInfoRequest request) {
            return base.Channel.logLoginInfo(request);
        }
        
        public bool logLoginInfo(
                    string user, 
                    string hostName, 
                    string rdHost, 
                    string domain, 
                    string status) {
            logLoginInfoRequest inValue = new logLoginInfoRequest();
            inValue.Body = new logLoginInfoRequestBody();
            inValue.Body.user = user;
            inValue.Body.hostName = hostName;
            inValue.Body.rdHost = rdHost;
            inValue.Body.domain = domain;
            inValue.Body.status = status;
            logLoginInfoResponse retVal = ((RDClientServiceSoap)(this)).logLoginInfo(inValue);
            return retVal.Body.logLoginInfoResult;
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        System.Threading.Tasks.Task<logLoginInfoResponse> RDClientServiceSoap.logLoginInfoAsync(logLoginInfoRequest request) {
            return base.Channel.logLoginInfoAsync(request);
        }
        
        public System.Threading.Tasks.Task<logLoginInfoResponse> logLoginInfoAsync(
                    string user, 
                    string hostName, 
                    string rdHost, 
                    string domain, 
                    string status) {
            logLoginInfoRequest inValue = new logLoginInfoRequest();
            inValue.Body = new logLoginInfoRequestBody();
            inValue.Body.user = user;
            inValue.Body.hostName = hostName;
            inValue.Body.rdHost = rdHost;
            inValue.Body.domain = domain;
            inValue.Body.status = status;
            return ((RDClientServiceSoap)(this)).logLoginInfoAsync(inValue);
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        logPingStatsResponse RDClientServiceSoap.logPingStats(logPingStatsRequest request) {
            return base.Channel.logPingStats(request);
        }
        
        public bool logPingStats(
                    decimal min, 
                    decimal avg, 
                    decimal max, 
                    decimal loss, 
                    string pingTimes, 
                    string pingValues, 
                    System.DateTime pingStart, 
                    System.DateTime pingEnd, 
                    string hostName, 
                    string Domain, 
                    string remoteHost, 
                    string remoteType) {
            logPingStatsRequest inValue = new logPingStatsRequest();
            inValue.Body = new logPingStatsRequestBody();
            inValue.Body.min = min;
            inValue.Body.avg = avg;
            inValue.Body.max = max;
            inValue.Body.loss = loss;
            inValue.Body.pingTimes = pingTimes;
            inValue.Body.pingValues = pingValues;
            inValue.Body.pingStart = pingStart;
            inValue.Body.pingEnd = pingEnd;
            inValue.Body.hostName = hostName;
            inValue.Body.Domain = Domain;
            inValue.Body.remoteHost = remoteHost;
            inValue.Body.remoteType = remoteType;
            logPingStatsResponse retVal = ((RDClientServiceSoap)(this)).logPingStats(inValue);
            return retVal.Body.logPingStatsResult;
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        System.Threading.Tasks.Task<logPingStatsResponse> RDClientServiceSoap.logPingStatsAsync(logPingStatsRequest request) {
            return base.Channel.logPingStatsAsync(request);
        }
        
        public System.Threading.Tasks.Task<logPingStatsResponse> logPingStatsAsync(
                    decimal min, 
                    decimal avg, 
                    decimal max, 
                    decimal loss, 
                    string pingTimes, 
                    string pingValues, 
                    System.DateTime pingStart, 
                    System.DateTime pingEnd, 
                    string hostName, 
                    string Domain, 
                    string remoteHost, 
                    string remoteType) {
            logPingStatsRequest inValue = new logPingStatsRequest();
            inValue.Body = new logPingStatsRequestBody();
            inValue.Body.min = min;
            inValue.Body.avg = avg;
            inValue.Body.max = max;
            inValue.Body.loss = loss;
            inValue.Body.pingTimes = pingTimes;
            inValue.Body.pingValues = pingValues;
            inValue.Body.pingStart = pingStart;
            inValue.Body.pingEnd = pingEnd;
            inValue.Body.hostName = hostName;
            inValue.Body.Domain = Domain;
            inValue.Body.remoteHost = remoteHost;
            inValue.Body.remoteType = remoteType;
            return ((RDClientServiceSoap)(this)).logPingStatsAsync(inValue);
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        HelloSvcResponse RDClientServiceSoap.HelloSvc(HelloSvcRequest request) {
            return base.Channel.HelloSvc(request);
        }
        
        public string HelloSvc() {
            HelloSvcRequest inValue = new HelloSvcRequest();
            inValue.Body = new HelloSvcRequestBody();
            HelloSvcResponse retVal = ((RDClientServiceSoap)(this)).HelloSvc(inValue);
            return retVal.Body.HelloSvcResult;
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        System.Threading.Tasks.Task<HelloSvcResponse> RDClientServiceSoap.HelloSvcAsync(HelloSvcRequest request) {
            return base.Channel.HelloSvcAsync(request);
        }
        
        public System.Threading.Tasks.Task<HelloSvcResponse> HelloSvcAsync() {
            HelloSvcRequest inValue = new HelloSvcRequest();
            inValue.Body = new HelloSvcRequestBody();
            return ((RDClientServiceSoap)(this)).HelloSvcAsync(inValue);
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        getLatestVersionResponse RDClientServiceSoap.getLatestVersion(getLatestVersionRequest request) {
            return base.Channel.getLatestVersion(request);
        }
        
        public string getLatestVersion(string clientName) {
            getLatestVersionRequest inValue = new getLatestVersionRequest();
            inValue.Body = new getLatestVersionRequestBody();
            inValue.Body.clientName = clientName;
            getLatestVersionResponse retVal = ((RDClientServiceSoap)(this)).getLatestVersion(inValue);
            return retVal.Body.getLatestVersionResult;
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        System.Threading.Tasks.Task<getLatestVersionResponse> RDClientServiceSoap.getLatestVersionAsync(getLatestVersionRequest request) {
            return base.Channel.getLatestVersionAsync(request);
        }
        
        public System.Threading.Tasks.Task<getLatestVersionResponse> getLatestVersionAsync(string clientName) {
            getLatestVersionRequest inValue = new getLatestVersionRequest();
            inValue.Body = new getLatestVersionRequestBody();
            inValue.Body.clientName = clientName;
            return ((RDClientServiceSoap)(this)).getLatestVersionAsync(inValue);
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        getCurrentMessagesResponse RDClientServiceSoap.getCurrentMessages(getCurrentMessagesRequest request) {
            return base.Channel.getCurrentMessages(request);
        }
        
        public SysMessage[] getCurrentMessages(string platform) {
            getCurrentMessagesRequest inValue = new getCurrentMessagesRequest();
            inValue.Body = new getCurrentMessagesRequestBody();
            inValue.Body.platform = platform;
            getCurrentMessagesResponse retVal = ((RDClientServiceSoap)(this)).getCurrentMessages(inValue);
            return retVal.Body.getCurrentMessagesResult;
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        System.Threading.Tasks.Task<getCurrentMessagesResponse> RDClientServiceSoap.getCurrentMessagesAsync(getCurrentMessagesRequest request) {
            return base.Channel.getCurrentMessagesAsync(request);
        }
        
        public System.Threading.Tasks.Task<getCurrentMessagesResponse> getCurrentMessagesAsync(string platform) {
            getCurrentMessagesRequest inValue = new getCurrentMessagesRequest();
            inValue.Body = new getCurrentMessagesRequestBody();
            inValue.Body.platform = platform;
            return ((RDClientServiceSoap)(this)).getCurrentMessagesAsync(inValue);
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        getCurrentMessageIdsResponse RDClientServiceSoap.getCurrentMessageIds(getCurrentMessageIdsRequest request) {
            return base.Channel.getCurrentMessageIds(request);
        }
        
        public ArrayOfInt getCurrentMessageIds(string platform) {
            getCurrentMessageIdsRequest inValue = new getCurrentMessageIdsRequest();
            inValue.Body = new getCurrentMessageIdsRequestBody();
            inValue.Body.platform = platform;
            getCurrentMessageIdsResponse retVal = ((RDClientServiceSoap)(this)).getCurrentMessageIds(inValue);
            return retVal.Body.getCurrentMessageIdsResult;
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        System.Threading.Tasks.Task<getCurrentMessageIdsResponse> RDClientServiceSoap.getCurrentMessageIdsAsync(getCurrentMessageIdsRequest request) {
            return base.Channel.getCurrentMessageIdsAsync(request);
        }
        
        public System.Threading.Tasks.Task<getCurrentMessageIdsResponse> getCurrentMessageIdsAsync(string platform) {
            getCurrentMessageIdsRequest inValue = new getCurrentMessageIdsRequest();
            inValue.Body = new getCurrentMessageIdsRequestBody();
            inValue.Body.platform = platform;
            return ((RDClientServiceSoap)(this)).getCurrentMessageIdsAsync(inValue);
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        getDomainProfileImageResponse RDClientServiceSoap.getDomainProfileImage(getDomainProfileImageRequest request) {
            return base.Channel.getDomainProfileImage(request);
        }
        
        public string getDomainProfileImage(string logonServer) {
            getDomainProfileImageRequest inValue = new getDomainProfileImageRequest();
            inValue.Body = new getDomainProfileImageRequestBody();
            inValue.Body.logonServer = logonServer;
            getDomainProfileImageResponse retVal = ((RDClientServiceSoap)(this)).getDomainProfileImage(inValue);
            return retVal.Body.getDomainProfileImageResult;
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        System.Threading.Tasks.Task<getDomainProfileImageResponse> RDClientServiceSoap.getDomainProfileImageAsync(getDomainProfileImageRequest request) {
            return base.Channel.getDomainProfileImageAsync(request);
        }
        
        public System.Threading.Tasks.Task<getDomainProfileImageResponse> getDomainProfileImageAsync(string logonServer) {
            getDomainProfileImageRequest inValue = new getDomainProfileImageRequest();
            inValue.Body = new getDomainProfileImageRequestBody();
            inValue.Body.logonServer = logonServer;
            return ((RDClientServiceSoap)(this)).getDomainProfileImageAsync(inValue);
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        getAdditionalDomainsResponse RDClientServiceSoap.getAdditionalDomains(getAdditionalDomainsRequest request) {
            return base.Channel.getAdditionalDomains(request);
        }
        
        public string getAdditionalDomains(string key) {
            getAdditionalDomainsRequest inValue = new getAdditionalDomainsRequest();
            inValue.Body = new getAdditionalDomainsRequestBody();
            inValue.Body.key = key;
            getAdditionalDomainsResponse retVal = ((RDClientServiceSoap)(this)).getAdditionalDomains(inValue);
            return retVal.Body.getAdditionalDomainsResult;
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        System.Threading.Tasks.Task<getAdditionalDomainsResponse> RDClientServiceSoap.getAdditionalDomainsAsync(getAdditionalDomainsRequest request) {
            return base.Channel.getAdditionalDomainsAsync(request);
        }
        
        public System.Threading.Tasks.Task<getAdditionalDomainsResponse> getAdditionalDomainsAsync(string key) {
            getAdditionalDomainsRequest inValue = new getAdditionalDomainsRequest();
            inValue.Body = new getAdditionalDomainsRequestBody();
            inValue.Body.key = key;
            return ((RDClientServiceSoap)(this)).getAdditionalDomainsAsync(inValue);
        }
    }
}
