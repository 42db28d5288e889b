namespace MagicScreenshotWPF.LogService {
    using System;
    
    
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    public class LogServiceSoapClient : System.ServiceModel.ClientBase<MagicScreenshotWPF.LogService.LogServiceSoap>, MagicScreenshotWPF.LogService.LogServiceSoap {
        private BeginOperationDelegate onBeginClickSimpleDelegate;
        private EndOperationDelegate onEndClickSimpleDelegate;
        private System.Threading.SendOrPostCallback onClickSimpleCompletedDelegate;
        private BeginOperationDelegate onBeginWSErrorReportDelegate;
        private EndOperationDelegate onEndWSErrorReportDelegate;
        private System.Threading.SendOrPostCallback onWSErrorReportCompletedDelegate;
        private BeginOperationDelegate onBeginToolFeedBackDelegate;
        private EndOperationDelegate onEndToolFeedBackDelegate;
        private System.Threading.SendOrPostCallback onToolFeedBackCompletedDelegate;
        private BeginOperationDelegate onBeginPhotoframeModelsDelegate;
        private EndOperationDelegate onEndPhotoframeModelsDelegate;
        private System.Threading.SendOrPostCallback onPhotoframeModelsCompletedDelegate;

        public event System.EventHandler<ClickSimpleCompletedEventArgs> ClickSimpleCompleted;
        public event System.EventHandler<System.ComponentModel.AsyncCompletedEventArgs> WSErrorReportCompleted;
        public event System.EventHandler<System.ComponentModel.AsyncCompletedEventArgs> ToolFeedBackCompleted;
        public event System.EventHandler<PhotoframeModelsCompletedEventArgs> PhotoframeModelsCompleted;

        public LogServiceSoapClient() {}

        public LogServiceSoapClient(string endpointConfigurationName) :
                base(endpointConfigurationName) {}

        public LogServiceSoapClient(string endpointConfigurationName, string remoteAddress) :
                base(endpointConfigurationName, remoteAddress) {}

        public LogServiceSoapClient(string endpointConfigurationName, System.ServiceModel.EndpointAddress remoteAddress) :
                base(endpointConfigurationName, remoteAddress) {}

        public LogServiceSoapClient(System.ServiceModel.Channels.Binding binding, System.ServiceModel.EndpointAddress remoteAddress) :
                base(binding, remoteAddress) {}

        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        ClickSimpleResponse MagicScreenshotWPF.LogService.LogServiceSoap.ClickSimple(ClickSimpleRequest request) {
            return base.Channel.ClickSimple(request);
        }

        public string ClickSimple(string txt) {
            ClickSimpleRequest inValue = new ClickSimpleRequest();
            inValue.Body = new ClickSimpleRequestBody();
            inValue.Body.txt = txt;
            ClickSimpleResponse retVal = ((MagicScreenshotWPF.LogService.LogServiceSoap)(this)).ClickSimple(inValue);
            return retVal.Body.ClickSimpleResult;
        }

        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        System.IAsyncResult MagicScreenshotWPF.LogService.LogServiceSoap.BeginClickSimple(ClickSimpleRequest request, System.AsyncCallback callback, object asyncState) {
            return base.Channel.BeginClickSimple(request, callback, asyncState);
        }

        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        public System.IAsyncResult BeginClickSimple(string txt, System.AsyncCallback callback, object asyncState) {
            ClickSimpleRequest inValue = new ClickSimpleRequest();
            inValue.Body = new ClickSimpleRequestBody();
            inValue.Body.txt = txt;
            return ((MagicScreenshotWPF.LogService.LogServiceSoap)(this)).BeginClickSimple(inValue, callback, asyncState);
        }

        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        ClickSimpleResponse MagicScreenshotWPF.LogService.LogServiceSoap.EndClickSimple(System.IAsyncResult result) {
            return base.Channel.EndClickSimple(result);
        }

        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        public string EndClickSimple(System.IAsyncResult result) {
            ClickSimpleResponse retVal = ((MagicScreenshotWPF.LogService.LogServiceSoap)(this)).EndClickSimple(result);
            return retVal.Body.ClickSimpleResult;
        }

        private System.IAsyncResult OnBeginClickSimple(object[] inValues, System.AsyncCallback callback, object asyncState) {
            string txt = ((string)(inValues[0]));
            return this.BeginClickSimple(txt, callback, asyncState);
        }

        private object[] OnEndClickSimple(System.IAsyncResult result) {
            string retVal = this.EndClickSimple(result);
            return new object[] {
                    retVal};
        }

        private void OnClickSimpleCompleted(object state) {
            if ((this.ClickSimpleCompleted != null)) {
                InvokeAsyncCompletedEventArgs e = ((InvokeAsyncCompletedEventArgs)(state));
                this.ClickSimpleCompleted(this, new ClickSimpleCompletedEventArgs(e.Results, e.Error, e.Cancelled, e.UserState));
            }
        }

        public void ClickSimpleAsync(string txt) {
            this.ClickSimpleAsync(txt, null);
        }

        public void ClickSimpleAsync(string txt, object userState) {
            if ((this.onBeginClickSimpleDelegate == null)) {
                this.onBeginClickSimpleDelegate = new BeginOperationDelegate(this.OnBeginClickSimple);
            }
            if ((this.onEndClickSimpleDelegate == null)) {
                this.onEndClickSimpleDelegate = new EndOperationDelegate(this.OnEndClickSimple);
            }
            if ((this.onClickSimpleCompletedDelegate == null)) {
                this.onClickSimpleCompletedDelegate = new System.Threading.SendOrPostCallback(this.OnClickSimpleCompleted);
            }
            base.InvokeAsync(this.onBeginClickSimpleDelegate, new object[] {
                        txt}, this.onEndClickSimpleDelegate, this.onClickSimpleCompletedDelegate, userState);
        }

        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        WSErrorReportResponse MagicScreenshotWPF.LogService.LogServiceSoap.WSErrorReport(WSErrorReportRequest request) {
            return base.Channel.WSErrorReport(request);
        }

        public void WSErrorReport(string message, string source, string stackTrace) {
            WSErrorReportRequest inValue = new WSErrorReportRequest();
            inValue.Body = new WSErrorReportRequestBody();
            inValue.Body.message = message;
            inValue.Body.source = source;
            inValue.Body.stackTrace = stackTrace;
            WSErrorReportResponse retVal = ((MagicScreenshotWPF.LogService.LogServiceSoap)(this)).WSErrorReport(inValue);
        }

        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        System.IAsyncResult MagicScreenshotWPF.LogService.LogServiceSoap.BeginWSErrorReport(WSErrorReportRequest request, System.AsyncCallback callback, object asyncState) {
            return base.Channel.BeginWSErrorReport(request, callback, asyncState);
        }

        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        public System.IAsyncResult BeginWSErrorReport(string message, string source, string stackTrace, System.AsyncCallback callback, object asyncState) {
            WSErrorReportRequest inValue = new WSErrorReportRequest();
            inValue.Body = new WSErrorReportRequestBody();
            inValue.Body.message = message;
            inValue.Body.source = source;
            inValue.Body.stackTrace = stackTrace;
            return ((MagicScreenshotWPF.LogService.LogServiceSoap)(this)).BeginWSErrorReport(inValue, callback, asyncState);
        }

        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        WSErrorReportResponse MagicScreenshotWPF.LogService.LogServiceSoap.EndWSErrorReport(System.IAsyncResult result) {
            return base.Channel.EndWSErrorReport(result);
        }

        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        public void EndWSErrorReport(System.IAsyncResult result) {
            WSErrorReportResponse retVal = ((MagicScreenshotWPF.LogService.LogServiceSoap)(this)).EndWSErrorReport(result);
        }

        private System.IAsyncResult OnBeginWSErrorReport(object[] inValues, System.AsyncCallback callback, object asyncState) {
            string message = ((string)(inValues[0]));
            string source = ((string)(inValues[1]));
            string stackTrace = ((string)(inValues[2]));
            return this.BeginWSErrorReport(message, source, stackTrace, callback, asyncState);
        }

        private object[] OnEndWSErrorReport(System.IAsyncResult result) {
            this.EndWSErrorReport(result);
            return null;
        }

        private void OnWSErrorReportCompleted(object state) {
            if ((this.WSErrorReportCompleted != null)) {
                InvokeAsyncCompletedEventArgs e = ((InvokeAsyncCompletedEventArgs)(state));
                this.WSErrorReportCompleted(this, new System.ComponentModel.AsyncCompletedEventArgs(e.Error, e.Cancelled, e.UserState));
            }
        }

        public void WSErrorReportAsync(string message, string source, string stackTrace) {
            this.WSErrorReportAsync(message, source, stackTrace, null);
        }

        public void WSErrorReportAsync(string message, string source, string stackTrace, object userState) {
            if ((this.onBeginWSErrorReportDelegate == null)) {
                this.onBeginWSErrorReportDelegate = new BeginOperationDelegate(this.OnBeginWSErrorReport);
            }
            if ((this.onEndWSErrorReportDelegate == null)) {
                this.onEndWSErrorReportDelegate = new EndOperationDelegate(this.OnEndWSErrorReport);
            }
            if ((this.onWSErrorReportCompletedDelegate == null)) {
                this.onWSErrorReportCompletedDelegate = new System.Threading.SendOrPostCallback(this.OnWSErrorReportCompleted);
            }
            base.InvokeAsync(this.onBeginWSErrorReportDelegate, new object[] {
                        message,
                        source,
                        stackTrace}, this.onEndWSErrorReportDelegate, this.onWSErrorReportCompletedDelegate, userState);
        }

        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        ToolFeedBackResponse MagicScreenshotWPF.LogService.LogServiceSoap.ToolFeedBack(ToolFeedBackRequest request) {
            return base.Channel.ToolFeedBack(request);
        }

        public void ToolFeedBack(string name, string email, string type, string feedback) {
            ToolFeedBackRequest inValue = new ToolFeedBackRequest();
            inValue.Body = new ToolFeedBackRequestBody();
            inValue.Body.name = name;
            inValue.Body.email = email;
            inValue.Body.type = type;
            inValue.Body.feedback = feedback;
            ToolFeedBackResponse retVal = ((MagicScreenshotWPF.LogService.LogServiceSoap)(this)).ToolFeedBack(inValue);
        }

        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        System.IAsyncResult MagicScreenshotWPF.LogService.LogServiceSoap.BeginToolFeedBack(ToolFeedBackRequest request, System.AsyncCallback callback, object asyncState) {
            return base.Channel.BeginToolFeedBack(request, callback, asyncState);
        }

        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        public System.IAsyncResult BeginToolFeedBack(string name, string email, string type, string feedback, System.AsyncCallback callback, object asyncState) {
            ToolFeedBackRequest inValue = new ToolFeedBackRequest();
            inValue.Body = new ToolFeedBackRequestBody();
            inValue.Body.name = name;
            inValue.Body.email = email;
            inValue.Body.type = type;
            inValue.Body.feedback = feedback;
            return ((MagicScreenshotWPF.LogService.LogServiceSoap)(this)).BeginToolFeedBack(inValue, callback, asyncState);
        }

        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        ToolFeedBackResponse MagicScreenshotWPF.LogService.LogServiceSoap.EndToolFeedBack(System.IAsyncResult result) {
            return base.Channel.EndToolFeedBack(result);
        }

        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        public void EndToolFeedBack(System.IAsyncResult result) {
            ToolFeedBackResponse retVal = ((MagicScreenshotWPF.LogService.LogServiceSoap)(this)).EndToolFeedBack(result);
        }

        private System.IAsyncResult OnBeginToolFeedBack(object[] inValues, System.AsyncCallback callback, object asyncState) {
            string name = ((string)(inValues[0]));
            string email = ((string)(inValues[1]));
            string type = ((string)(inValues[2]));
            string feedback = ((string)(inValues[3]));
            return this.BeginToolFeedBack(name, email, type, feedback, callback, asyncState);
        }

        private object[] OnEndToolFeedBack(System.IAsyncResult result) {
            this.EndToolFeedBack(result);
            return null;
        }

        private void OnToolFeedBackCompleted(object state) {
            if ((this.ToolFeedBackCompleted != null)) {
                InvokeAsyncCompletedEventArgs e = ((InvokeAsyncCompletedEventArgs)(state));
                this.ToolFeedBackCompleted(this, new System.ComponentModel.AsyncCompletedEventArgs(e.Error, e.Cancelled, e.UserState));
            }
        }

        public void ToolFeedBackAsync(string name, string email, string type, string feedback) {
            this.ToolFeedBackAsync(name, email, type, feedback, null);
        }

        public void ToolFeedBackAsync(string name, string email, string type, string feedback, object userState) {
            if ((this.onBeginToolFeedBackDelegate == null)) {
                this.onBeginToolFeedBackDelegate = new BeginOperationDelegate(this.OnBeginToolFeedBack);
            }
            if ((this.onEndToolFeedBackDelegate == null)) {
                this.onEndToolFeedBackDelegate = new EndOperationDelegate(this.OnEndToolFeedBack);
            }
            if ((this.onToolFeedBackCompletedDelegate == null)) {
                this.onToolFeedBackCompletedDelegate = new System.Threading.SendOrPostCallback(this.OnToolFeedBackCompleted);
            }
            base.InvokeAsync(this.onBeginToolFeedBackDelegate, new object[] {
                        name,
                        email,
                        type,
                        feedback}, this.onEndToolFeedBackDelegate, this.onToolFeedBackCompletedDelegate, userState);
        }

        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        PhotoframeModelsResponse MagicScreenshotWPF.LogService.LogServiceSoap.PhotoframeModels(PhotoframeModelsRequest request) {
            return base.Channel.PhotoframeModels(request);
        }

        public PhotoframeModel[] PhotoframeModels() {
            PhotoframeModelsRequest inValue = new PhotoframeModelsRequest();
            inValue.Body = new PhotoframeModelsRequestBody();
            PhotoframeModelsResponse retVal = ((MagicScreenshotWPF.LogService.LogServiceSoap)(this)).PhotoframeModels(inValue);
            return retVal.Body.PhotoframeModelsResult;
        }

        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        System.IAsyncResult MagicScreenshotWPF.LogService.LogServiceSoap.BeginPhotoframeModels(PhotoframeModelsRequest request, System.AsyncCallback callback, object asyncState) {
            return base.Channel.BeginPhotoframeModels(request, callback, asyncState);
        }

        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        public System.IAsyncResult BeginPhotoframeModels(System.AsyncCallback callback, object asyncState) {
            PhotoframeModelsRequest inValue = new PhotoframeModelsRequest();
            inValue.Body = new PhotoframeModelsRequestBody();
            return ((MagicScreenshotWPF.LogService.LogServiceSoap)(this)).BeginPhotoframeModels(inValue, callback, asyncState);
        }

        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        PhotoframeModelsResponse MagicScreenshotWPF.LogService.LogServiceSoap.EndPhotoframeModels(System.IAsyncResult result) {
            return base.Channel.EndPhotoframeModels(result);
        }

        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        public PhotoframeModel[] EndPhotoframeModels(System.IAsyncResult result) {
            PhotoframeModelsResponse retVal = ((MagicScreenshotWPF.LogService.LogServiceSoap)(this)).EndPhotoframeModels(result);
            return retVal.Body.PhotoframeModelsResult;
        }

        private System.IAsyncResult OnBeginPhotoframeModels(object[] inValues, System.AsyncCallback callback, object asyncState) {
            return this.BeginPhotoframeModels(callback, asyncState);
        }

        private object[] OnEndPhotoframeModels(System.IAsyncResult result) {
            PhotoframeModel[] retVal = this.EndPhotoframeModels(result);
            return new object[] {
                    retVal};
        }

        private void OnPhotoframeModelsCompleted(object state) {
            if ((this.PhotoframeModelsCompleted != null)) {
                InvokeAsyncCompletedEventArgs e = ((InvokeAsyncCompletedEventArgs)(state));
                this.PhotoframeModelsCompleted(this, new PhotoframeModelsCompletedEventArgs(e.Results, e.Error, e.Cancelled, e.UserState));
            }
        }

        public void PhotoframeModelsAsync() {
            this.PhotoframeModelsAsync(null);
        }

        public void PhotoframeModelsAsync(object userState) {
            if ((this.onBeginPhotoframeModelsDelegate == null)) {
                this.onBeginPhotoframeModelsDelegate = new BeginOperationDelegate(this.OnBeginPhotoframeModels);
            }
            if ((this.onEndPhotoframeModelsDelegate == null)) {
                this.onEndPhotoframeModelsDelegate = new EndOperationDelegate(this.OnEndPhotoframeModels);
            }
            if ((this.onPhotoframeModelsCompletedDelegate == null)) {
                this.onPhotoframeModelsCompletedDelegate = new System.Threading.SendOrPostCallback(this.OnPhotoframeModelsCompleted);
            }
            base.InvokeAsync(this.onBeginPhotoframeModelsDelegate, null, this.onEndPhotoframeModelsDelegate, this.onPhotoframeModelsCompletedDelegate, userState);
        }
    }
}
