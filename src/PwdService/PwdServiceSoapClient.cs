namespace DorlaDex.PwdService {
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    public class PwdServiceSoapClient : System.ServiceModel.ClientBase<PwdServiceSoap>, PwdServiceSoap {
        
        public PwdServiceSoapClient() {
        }
        
        public PwdServiceSoapClient(string endpointConfigurationName) : 
                base(endpointConfigurationName) {
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        PingResponse PwdServiceSoap.Ping(PingRequest request) {
            return base.Channel.Ping(request);
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        System.Threading.Tasks.Task<PingResponse> PwdServiceSoap.PingAsync(PingRequest request) {
            return base.Channel.PingAsync(request);
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        resetPassWordResponse PwdServiceSoap.resetPassWord(resetPassWordRequest request) {
            return base.Channel.resetPassWord(request);
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        System.Threading.Tasks.Task<resetPassWordResponse> PwdServiceSoap.resetPassWordAsync(resetPassWordRequest request) {
            return base.Channel.resetPassWordAsync(request);
        }
        
        public ArrayOfString resetPassWord(string userName, string domain) {
            resetPassWordRequest inValue = new resetPassWordRequest();
            inValue.Body = new resetPassWordRequestBody();
            inValue.Body.userName = userName;
            inValue.Body.domain = domain;
            resetPassWordResponse retVal = ((PwdServiceSoap)(this)).resetPassWord(inValue);
            return retVal.Body.resetPassWordResult;
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        confirmPinCodeResponse PwdServiceSoap.confirmPinCode(confirmPinCodeRequest request) {
            return base.Channel.confirmPinCode(request);
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        System.Threading.Tasks.Task<confirmPinCodeResponse> PwdServiceSoap.confirmPinCodeAsync(confirmPinCodeRequest request) {
            return base.Channel.confirmPinCodeAsync(request);
        }
        
        public string confirmPinCode(string userName, string pinCode) {
            confirmPinCodeRequest inValue = new confirmPinCodeRequest();
            inValue.Body = new confirmPinCodeRequestBody();
            inValue.Body.userName = userName;
            inValue.Body.pinCode = pinCode;
            confirmPinCodeResponse retVal = ((PwdServiceSoap)(this)).confirmPinCode(inValue);
            return retVal.Body.confirmPinCodeResult;
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        unlockAccountResponse PwdServiceSoap.unlockAccount(unlockAccountRequest request) {
            return base.Channel.unlockAccount(request);
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        System.Threading.Tasks.Task<unlockAccountResponse> PwdServiceSoap.unlockAccountAsync(unlockAccountRequest request) {
            return base.Channel.unlockAccountAsync(request);
        }
        
        public ArrayOfString unlockAccount(string userName, string domain) {
            unlockAccountRequest inValue = new unlockAccountRequest();
            inValue.Body = new unlockAccountRequestBody();
            inValue.Body.userName = userName;
            inValue.Body.domain = domain;
            unlockAccountResponse retVal = ((PwdServiceSoap)(this)).unlockAccount(inValue);
            return retVal.Body.unlockAccountResult;
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        confirmUnlockPinCodeResponse PwdServiceSoap.confirmUnlockPinCode(confirmUnlockPinCodeRequest request) {
            return base.Channel.confirmUnlockPinCode(request);
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        System.Threading.Tasks.Task<confirmUnlockPinCodeResponse> PwdServiceSoap.confirmUnlockPinCodeAsync(confirmUnlockPinCodeRequest request) {
            return base.Channel.confirmUnlockPinCodeAsync(request);
        }
        
        public string confirmUnlockPinCode(string userName, string pinCode) {
            confirmUnlockPinCodeRequest inValue = new confirmUnlockPinCodeRequest();
            inValue.Body = new confirmUnlockPinCodeRequestBody();
            inValue.Body.userName = userName;
            inValue.Body.pinCode = pinCode;
            confirmUnlockPinCodeResponse retVal = ((PwdServiceSoap)(this)).confirmUnlockPinCode(inValue);
            return retVal.Body.confirmUnlockPinCodeResult;
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        getPasswordResponse PwdServiceSoap.getPassword(getPasswordRequest request) {
            return base.Channel.getPassword(request);
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        System.Threading.Tasks.Task<getPasswordResponse> PwdServiceSoap.getPasswordAsync(getPasswordRequest request) {
            return base.Channel.getPasswordAsync(request);
        }
        
        public string getPassword(string userName, string pinCode) {
            getPasswordRequest inValue = new getPasswordRequest();
            inValue.Body = new getPasswordRequestBody();
            inValue.Body.userName = userName;
            inValue.Body.pinCode = pinCode;
            getPasswordResponse retVal = ((PwdServiceSoap)(this)).getPassword(inValue);
            return retVal.Body.getPasswordResult;
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        setPasswordResponse PwdServiceSoap.setPassword(setPasswordRequest request) {
            return base.Channel.setPassword(request);
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        System.Threading.Tasks.Task<setPasswordResponse> PwdServiceSoap.setPasswordAsync(setPasswordRequest request) {
            return base.Channel.setPasswordAsync(request);
        }
        
        public string setPassword(string userName, string oldPassword, string newPassword, string confirmPassword, string domain) {
            setPasswordRequest inValue = new setPasswordRequest();
            inValue.Body = new setPasswordRequestBody();
            inValue.Body.userName = userName;
            inValue.Body.oldPassword = oldPassword;
            inValue.Body.newPassword = newPassword;
            inValue.Body.confirmPassword = confirmPassword;
            inValue.Body.domain = domain;
            setPasswordResponse retVal = ((PwdServiceSoap)(this)).setPassword(inValue);
            return retVal.Body.setPasswordResult;
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        setPasswordResetResponse PwdServiceSoap.setPasswordReset(setPasswordResetRequest request) {
            return base.Channel.setPasswordReset(request);
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        System.Threading.Tasks.Task<setPasswordResetResponse> PwdServiceSoap.setPasswordResetAsync(setPasswordResetRequest request) {
            return base.Channel.setPasswordResetAsync(request);
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        setStatusAndResultResponse PwdServiceSoap.setStatusAndResult(setStatusAndResultRequest request) {
            return base.Channel.setStatusAndResult(request);
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        System.Threading.Tasks.Task<setStatusAndResultResponse> PwdServiceSoap.setStatusAndResultAsync(setStatusAndResultRequest request) {
            return base.Channel.setStatusAndResultAsync(request);
        }
        
        public bool setStatusAndResult(string userName, string requestId, string status, string result) {
            setStatusAndResultRequest inValue = new setStatusAndResultRequest();
            inValue.Body = new setStatusAndResultRequestBody();
            inValue.Body.userName = userName;
            inValue.Body.requestId = requestId;
            inValue.Body.status = status;
            inValue.Body.result = result;
            setStatusAndResultResponse retVal = ((PwdServiceSoap)(this)).setStatusAndResult(inValue);
            return retVal.Body.setStatusAndResultResult;
        }
    }
}
