namespace MagicScreenshotWPF.MagicScreenshotWebService {
    using System.Runtime.Serialization;
    using System;
    
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ServiceModel.MessageContractAttribute(IsWrapped=false)]
    public partial class SetScreenshotAsPublicRequest {
        
        [System.ServiceModel.MessageBodyMemberAttribute(Name="SetScreenshotAsPublic", Namespace="http://tempuri.org/", Order=0)]
        public MagicScreenshotWPF.MagicScreenshotWebService.SetScreenshotAsPublicRequestBody Body;
        
        public SetScreenshotAsPublicRequest() {
        }
        
        public SetScreenshotAsPublicRequest(MagicScreenshotWPF.MagicScreenshotWebService.SetScreenshotAsPublicRequestBody Body) {
            this.Body = Body;
        }
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.Runtime.Serialization.DataContractAttribute(Namespace="http://tempuri.org/")]
    public partial class SetScreenshotAsPublicRequestBody {
        
        [System.Runtime.Serialization.DataMemberAttribute(EmitDefaultValue=false, Order=0)]
        public string filename;
        
        [System.Runtime.Serialization.DataMemberAttribute(Order=1)]
        public bool isPublic;
        
        public SetScreenshotAsPublicRequestBody() {
        }
        
        public SetScreenshotAsPublicRequestBody(string filename, bool isPublic) {
            this.filename = filename;
            this.isPublic = isPublic;
        }
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ServiceModel.MessageContractAttribute(IsWrapped=false)]
    public partial class SetScreenshotAsPublicResponse {
        
        [System.ServiceModel.MessageBodyMemberAttribute(Name="SetScreenshotAsPublicResponse", Namespace="http://tempuri.org/", Order=0)]
        public MagicScreenshotWPF.MagicScreenshotWebService.SetScreenshotAsPublicResponseBody Body;
        
        public SetScreenshotAsPublicResponse() {
        }
        
        public SetScreenshotAsPublicResponse(MagicScreenshotWPF.MagicScreenshotWebService.SetScreenshotAsPublicResponseBody Body) {
            this.Body = Body;
        }
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.Runtime.Serialization.DataContractAttribute(Namespace="http://tempuri.org/")]
    public partial class SetScreenshotAsPublicResponseBody {
        
        [System.Runtime.Serialization.DataMemberAttribute(Order=0)]
        public bool SetScreenshotAsPublicResult;
        
        public SetScreenshotAsPublicResponseBody() {
        }
        
        public SetScreenshotAsPublicResponseBody(bool SetScreenshotAsPublicResult) {
            this.SetScreenshotAsPublicResult = SetScreenshotAsPublicResult;
        }
    }
    
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    public partial class SetScreenshotAsPublicCompletedEventArgs : System.ComponentModel.AsyncCompletedEventArgs {
        
        private object[] results;
        
        public SetScreenshotAsPublicCompletedEventArgs(object[] results, System.Exception exception, bool cancelled, object userState) : 
                base(exception, cancelled, userState) {
            this.results = results;
        }
        
        public bool Result {
            get {
                this.RaiseExceptionIfNecessary();
                return ((bool)(this.results[0]));
            }
        }
    }

    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    public partial class MagicScreenshotNewSoapClient : System.ServiceModel.ClientBase<MagicScreenshotNewSoap>, MagicScreenshotNewSoap {
        
        private System.ServiceModel.ClientBase<MagicScreenshotNewSoap>.BeginOperationDelegate onBeginSetScreenshotAsPublicDelegate;
        
        private System.ServiceModel.ClientBase<MagicScreenshotNewSoap>.EndOperationDelegate onEndSetScreenshotAsPublicDelegate;
        
        private System.Threading.SendOrPostCallback onSetScreenshotAsPublicCompletedDelegate;
        
        public MagicScreenshotNewSoapClient() {
        }
        
        public MagicScreenshotNewSoapClient(string endpointConfigurationName) : 
                base(endpointConfigurationName) {
        }
        
        public MagicScreenshotNewSoapClient(string endpointConfigurationName, string remoteAddress) : 
                base(endpointConfigurationName, remoteAddress) {
        }
        
        public MagicScreenshotNewSoapClient(string endpointConfigurationName, System.ServiceModel.EndpointAddress remoteAddress) : 
                base(endpointConfigurationName, remoteAddress) {
        }
        
        public MagicScreenshotNewSoapClient(System.ServiceModel.Channels.Binding binding, System.ServiceModel.EndpointAddress remoteAddress) : 
                base(binding, remoteAddress) {
        }
        
        public event System.EventHandler<SetScreenshotAsPublicCompletedEventArgs> SetScreenshotAsPublicCompleted;
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        MagicScreenshotWPF.MagicScreenshotWebService.SetScreenshotAsPublicResponse MagicScreenshotWPF.MagicScreenshotWebService.MagicScreenshotNewSoap.SetScreenshotAsPublic(MagicScreenshotWPF.MagicScreenshotWebService.SetScreenshotAsPublicRequest request) {
            return base.Channel.SetScreenshotAsPublic(request);
        }
        
        public bool SetScreenshotAsPublic(string filename, bool isPublic) {
            MagicScreenshotWPF.MagicScreenshotWebService.SetScreenshotAsPublicRequest inValue = new MagicScreenshotWPF.MagicScreenshotWebService.SetScreenshotAsPublicRequest();
            inValue.Body = new MagicScreenshotWPF.MagicScreenshotWebService.SetScreenshotAsPublicRequestBody();
            inValue.Body.filename = filename;
            inValue.Body.isPublic = isPublic;
            MagicScreenshotWPF.MagicScreenshotWebService.SetScreenshotAsPublicResponse retVal = ((MagicScreenshotWPF.MagicScreenshotWebService.MagicScreenshotNewSoap)(this)).SetScreenshotAsPublic(inValue);
            return retVal.Body.SetScreenshotAsPublicResult;
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        System.IAsyncResult MagicScreenshotWPF.MagicScreenshotWebService.MagicScreenshotNewSoap.BeginSetScreenshotAsPublic(MagicScreenshotWPF.MagicScreenshotWebService.SetScreenshotAsPublicRequest request, System.AsyncCallback callback, object asyncState) {
            return base.Channel.BeginSetScreenshotAsPublic(request, callback, asyncState);
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        public System.IAsyncResult BeginSetScreenshotAsPublic(string filename, bool isPublic, System.AsyncCallback callback, object asyncState) {
            MagicScreenshotWPF.MagicScreenshotWebService.SetScreenshotAsPublicRequest inValue = new MagicScreenshotWPF.MagicScreenshotWebService.SetScreenshotAsPublicRequest();
            inValue.Body = new MagicScreenshotWPF.MagicScreenshotWebService.SetScreenshotAsPublicRequestBody();
            inValue.Body.filename = filename;
            inValue.Body.isPublic = isPublic;
            return ((MagicScreenshotWPF.MagicScreenshotWebService.MagicScreenshotNewSoap)(this)).BeginSetScreenshotAsPublic(inValue, callback, asyncState);
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        MagicScreenshotWPF.MagicScreenshotWebService.SetScreenshotAsPublicResponse MagicScreenshotWPF.MagicScreenshotWebService.MagicScreenshotNewSoap.EndSetScreenshotAsPublic(System.IAsyncResult result) {
            return base.Channel.EndSetScreenshotAsPublic(result);
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        public bool EndSetScreenshotAsPublic(System.IAsyncResult result) {
            MagicScreenshotWPF.MagicScreenshotWebService.SetScreenshotAsPublicResponse retVal = ((MagicScreenshotWPF.MagicScreenshotWebService.MagicScreenshotNewSoap)(this)).EndSetScreenshotAsPublic(result);
            return retVal.Body.SetScreenshotAsPublicResult;
        }
        
        private System.IAsyncResult OnBeginSetScreenshotAsPublic(object[] inValues, System.AsyncCallback callback, object asyncState) {
            string filename = ((string)(inValues[0]));
            bool isPublic = ((bool)(inValues[1]));
            return this.BeginSetScreenshotAsPublic(filename, isPublic, callback, asyncState);
        }
        
        private object[] OnEndSetScreenshotAsPublic(System.IAsyncResult result) {
            bool retVal = this.EndSetScreenshotAsPublic(result);
            return new object[] {
                    retVal};
        }
        
        private void OnSetScreenshotAsPublicCompleted(object state) {
            if ((this.SetScreenshotAsPublicCompleted != null)) {
                System.ServiceModel.ClientBase<MagicScreenshotNewSoap>.InvokeAsyncCompletedEventArgs e = ((System.ServiceModel.ClientBase<MagicScreenshotNewSoap>.InvokeAsyncCompletedEventArgs)(state));
                this.SetScreenshotAsPublicCompleted(this, new SetScreenshotAsPublicCompletedEventArgs(e.Results, e.Error, e.Cancelled, e.UserState));
            }
        }
        
        public void SetScreenshotAsPublicAsync(string filename, bool isPublic) {
            this.SetScreenshotAsPublicAsync(filename, isPublic, null);
        }
        
        public void SetScreenshotAsPublicAsync(string filename, bool isPublic, object userState) {
            if ((this.onBeginSetScreenshotAsPublicDelegate == null)) {
                this.onBeginSetScreenshotAsPublicDelegate = new System.ServiceModel.ClientBase<MagicScreenshotNewSoap>.BeginOperationDelegate(this.OnBeginSetScreenshotAsPublic);
            }
            if ((this.onEndSetScreenshotAsPublicDelegate == null)) {
                this.onEndSetScreenshotAsPublicDelegate = new System.ServiceModel.ClientBase<MagicScreenshotNewSoap>.EndOperationDelegate(this.OnEndSetScreenshotAsPublic);
            }
            if ((this.onSetScreenshotAsPublicCompletedDelegate == null)) {
                this.onSetScreenshotAsPublicCompletedDelegate = new System.Threading.SendOrPostCallback(this.OnSetScreenshotAsPublicCompleted);
            }
            base.InvokeAsync(this.onBeginSetScreenshotAsPublicDelegate, new object[] {
                        filename,
                        isPublic}, this.onEndSetScreenshotAsPublicDelegate, this.onSetScreenshotAsPublicCompletedDelegate, userState);
        }
    }
}
