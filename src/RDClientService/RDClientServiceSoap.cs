namespace DorlaDex.RDClientService {
    using System;
    
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.ServiceModel.ServiceContractAttribute(Namespace="http://vendor.example/", ConfigurationName="RDClientService.RDClientServiceSoap")]
    public interface RDClientServiceSoap {
        
        [System.ServiceModel.OperationContractAttribute(Action="http://vendor.example/logOSInfo", ReplyAction="*")]
        logOSInfoResponse logOSInfo(logOSInfoRequest request);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://vendor.example/logOSInfo", ReplyAction="*")]
        System.Threading.Tasks.Task<logOSInfoResponse> logOSInfoAsync(logOSInfoRequest request);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://vendor.example/logLoginInfo", ReplyAction="*")]
        logLoginInfoResponse logLoginInfo(logLoginInfoRequest request);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://vendor.example/logLoginInfo", ReplyAction="*")]
        System.Threading.Tasks.Task<logLoginInfoResponse> logLoginInfoAsync(logLoginInfoRequest request);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://vendor.example/logPingStats", ReplyAction="*")]
        logPingStatsResponse logPingStats(logPingStatsRequest request);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://vendor.example/logPingStats", ReplyAction="*")]
        System.Threading.Tasks.Task<logPingStatsResponse> logPingStatsAsync(logPingStatsRequest request);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://vendor.example/HelloSvc", ReplyAction="*")]
        HelloSvcResponse HelloSvc(HelloSvcRequest request);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://vendor.example/HelloSvc", ReplyAction="*")]
        System.Threading.Tasks.Task<HelloSvcResponse> HelloSvcAsync(HelloSvcRequest request);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://vendor.example/getLatestVersion", ReplyAction="*")]
        getLatestVersionResponse getLatestVersion(getLatestVersionRequest request);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://vendor.example/getLatestVersion", ReplyAction="*")]
        System.Threading.Tasks.Task<getLatestVersionResponse> getLatestVersionAsync(getLatestVersionRequest request);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://vendor.example/getCurrentMessages", ReplyAction="*")]
        getCurrentMessagesResponse getCurrentMessages(getCurrentMessagesRequest request);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://vendor.example/getCurrentMessages", ReplyAction="*")]
        System.Threading.Tasks.Task<getCurrentMessagesResponse> getCurrentMessagesAsync(getCurrentMessagesRequest request);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://vendor.example/getCurrentMessageIds", ReplyAction="*")]
        getCurrentMessageIdsResponse getCurrentMessageIds(getCurrentMessageIdsRequest request);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://vendor.example/getCurrentMessageIds", ReplyAction="*")]
        System.Threading.Tasks.Task<getCurrentMessageIdsResponse> getCurrentMessageIdsAsync(getCurrentMessageIdsRequest request);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://vendor.example/getDomainProfileImage", ReplyAction="*")]
        getDomainProfileImageResponse getDomainProfileImage(getDomainProfileImageRequest request);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://vendor.example/getDomainProfileImage", ReplyAction="*")]
        System.Threading.Tasks.Task<getDomainProfileImageResponse> getDomainProfileImageAsync(getDomainProfileImageRequest request);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://vendor.example/getAdditionalDomains", ReplyAction="*")]
        getAdditionalDomainsResponse getAdditionalDomains(getAdditionalDomainsRequest request);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://vendor.example/getAdditionalDomains", ReplyAction="*")]
        System.Threading.Tasks.Task<getAdditionalDomainsResponse> getAdditionalDomainsAsync(getAdditionalDomainsRequest request);
    }
}
