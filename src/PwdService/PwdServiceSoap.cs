namespace DorlaDex.PwdService {
    using System;
    
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.ServiceModel.ServiceContractAttribute(Namespace="http://vendor.example/", ConfigurationName="PwdService.PwdServiceSoap")]
    public interface PwdServiceSoap {
        
        [System.ServiceModel.OperationContractAttribute(Action="http://vendor.example/Ping", ReplyAction="*")]
        PingResponse Ping(PingRequest request);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://vendor.example/Ping", ReplyAction="*")]
        System.Threading.Tasks.Task<PingResponse> PingAsync(PingRequest request);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://vendor.example/resetPassWord", ReplyAction="*")]
        resetPassWordResponse resetPassWord(resetPassWordRequest request);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://vendor.example/resetPassWord", ReplyAction="*")]
        System.Threading.Tasks.Task<resetPassWordResponse> resetPassWordAsync(resetPassWordRequest request);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://vendor.example/confirmPinCode", ReplyAction="*")]
        confirmPinCodeResponse confirmPinCode(confirmPinCodeRequest request);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://vendor.example/confirmPinCode", ReplyAction="*")]
        System.Threading.Tasks.Task<confirmPinCodeResponse> confirmPinCodeAsync(confirmPinCodeRequest request);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://vendor.example/unlockAccount", ReplyAction="*")]
        unlockAccountResponse unlockAccount(unlockAccountRequest request);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://vendor.example/unlockAccount", ReplyAction="*")]
        System.Threading.Tasks.Task<unlockAccountResponse> unlockAccountAsync(unlockAccountRequest request);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://vendor.example/confirmUnlockPinCode", ReplyAction="*")]
        confirmUnlockPinCodeResponse confirmUnlockPinCode(confirmUnlockPinCodeRequest request);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://vendor.example/confirmUnlockPinCode", ReplyAction="*")]
        System.Threading.Tasks.Task<confirmUnlockPinCodeResponse> confirmUnlockPinCodeAsync(confirmUnlockPinCodeRequest request);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://vendor.example/getPassword", ReplyAction="*")]
        getPasswordResponse getPassword(getPasswordRequest request);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://vendor.example/getPassword", ReplyAction="*")]
        System.Threading.Tasks.Task<getPasswordResponse> getPasswordAsync(getPasswordRequest request);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://vendor.example/setPassword", ReplyAction="*")]
        setPasswordResponse setPassword(setPasswordRequest request);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://vendor.example/setPassword", ReplyAction="*")]
        System.Threading.Tasks.Task<setPasswordResponse> setPasswordAsync(setPasswordRequest request);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://vendor.example/setPasswordReset", ReplyAction="*")]
        setPasswordResetResponse setPasswordReset(setPasswordResetRequest request);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://vendor.example/setPasswordReset", ReplyAction="*")]
        System.Threading.Tasks.Task<setPasswordResetResponse> setPasswordResetAsync(setPasswordResetRequest request);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://vendor.example/setStatusAndResult", ReplyAction="*")]
        setStatusAndResultResponse setStatusAndResult(setStatusAndResultRequest request);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://vendor.example/setStatusAndResult", ReplyAction="*")]
        System.Threading.Tasks.Task<setStatusAndResultResponse> setStatusAndResultAsync(setStatusAndResultRequest request);
    }
}
