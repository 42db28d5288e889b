namespace MagicScreenshotWPF.LogService {
    using System.Runtime.Serialization;
    using System;
    
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.ServiceModel.ServiceContractAttribute(ConfigurationName="MagicScreenshotWPF.LogService.LogServiceSoap, MagicScreenshotWPF")]
    public interface LogServiceSoap {
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/ClickSimple", ReplyAction="*")]
        MagicScreenshotWPF.LogService.ClickSimpleResponse ClickSimple(MagicScreenshotWPF.LogService.ClickSimpleRequest request);
        
        [System.ServiceModel.OperationContractAttribute(AsyncPattern=true, Action="http://tempuri.org/ClickSimple", ReplyAction="*")]
        System.IAsyncResult BeginClickSimple(MagicScreenshotWPF.LogService.ClickSimpleRequest request, System.AsyncCallback callback, object asyncState);
        
        MagicScreenshotWPF.LogService.ClickSimpleResponse EndClickSimple(System.IAsyncResult result);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/WSErrorReport", ReplyAction="*")]
        MagicScreenshotWPF.LogService.WSErrorReportResponse WSErrorReport(MagicScreenshotWPF.LogService.WSErrorReportRequest request);
        
        [System.ServiceModel.OperationContractAttribute(AsyncPattern=true, Action="http://tempuri.org/WSErrorReport", ReplyAction="*")]
        System.IAsyncResult BeginWSErrorReport(MagicScreenshotWPF.LogService.WSErrorReportRequest request, System.AsyncCallback callback, object asyncState);
        
        MagicScreenshotWPF.LogService.WSErrorReportResponse EndWSErrorReport(System.IAsyncResult result);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/ToolFeedBack", ReplyAction="*")]
        MagicScreenshotWPF.LogService.ToolFeedBackResponse ToolFeedBack(MagicScreenshotWPF.LogService.ToolFeedBackRequest request);
        
        [System.ServiceModel.OperationContractAttribute(AsyncPattern=true, Action="http://tempuri.org/ToolFeedBack", ReplyAction="*")]
        System.IAsyncResult BeginToolFeedBack(MagicScreenshotWPF.LogService.ToolFeedBackRequest request, System.AsyncCallback callback, object asyncState);
        
        MagicScreenshotWPF.LogService.ToolFeedBackResponse EndToolFeedBack(System.IAsyncResult result);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/PhotoframeModels", ReplyAction="*")]
        MagicScreenshotWPF.LogService.PhotoframeModelsResponse PhotoframeModels(MagicScreenshotWPF.LogService.PhotoframeModelsRequest request);
        
        [System.ServiceModel.OperationContractAttribute(AsyncPattern=true, Action="http://tempuri.org/PhotoframeModels", ReplyAction="*")]
        System.IAsyncResult BeginPhotoframeModels(MagicScreenshotWPF.LogService.PhotoframeModelsRequest request, System.AsyncCallback callback, object asyncState);
        
        MagicScreenshotWPF.LogService.PhotoframeModelsResponse EndPhotoframeModels(System.IAsyncResult result);
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.Runtime.Serialization.DataContractAttribute(Name="PhotoframeModel", Namespace="http://tempuri.org/")]
    public partial class PhotoframeModel {
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ServiceModel.MessageContractAttribute(IsWrapped=false)]
    public partial class ClickSimpleRequest {
        
        [System.ServiceModel.MessageBodyMemberAttribute(Name="ClickSimple", Namespace="http://tempuri.org/", Order=0)]
        public MagicScreenshotWPF.LogService.ClickSimpleRequestBody Body;
        
        public ClickSimpleRequest() {
        }
        
        public ClickSimpleRequest(MagicScreenshotWPF.LogService.ClickSimpleRequestBody Body) {
            this.Body = Body;
        }
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.Runtime.Serialization.DataContractAttribute(Namespace="http://tempuri.org/")]
    public partial class ClickSimpleRequestBody {
        
        [System.Runtime.Serialization.DataMemberAttribute(EmitDefaultValue=false, Order=0)]
        public string txt;
        
        public ClickSimpleRequestBody() {
        }
        
        public ClickSimpleRequestBody(string txt) {
            this.txt = txt;
        }
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ServiceModel.MessageContractAttribute(IsWrapped=false)]
    public partial class ClickSimpleResponse {
        
        [System.ServiceModel.MessageBodyMemberAttribute(Name="ClickSimpleResponse", Namespace="http://tempuri.org/", Order=0)]
        public MagicScreenshotWPF.LogService.ClickSimpleResponseBody Body;
        
        public ClickSimpleResponse() {
        }
        
        public ClickSimpleResponse(MagicScreenshotWPF.LogService.ClickSimpleResponseBody Body) {
            this.Body = Body;
        }
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.Runtime.Serialization.DataContractAttribute(Namespace="http://tempuri.org/")]
    public partial class ClickSimpleResponseBody {
        
        [System.Runtime.Serialization.DataMemberAttribute(EmitDefaultValue=false, Order=0)]
        public string ClickSimpleResult;
        
        public ClickSimpleResponseBody() {
        }
        
        public ClickSimpleResponseBody(string ClickSimpleResult) {
            this.ClickSimpleResult = ClickSimpleResult;
        }
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ServiceModel.MessageContractAttribute(IsWrapped=false)]
    public partial class WSErrorReportRequest {
        
        [System.ServiceModel.MessageBodyMemberAttribute(Name="WSErrorReport", Namespace="http://tempuri.org/", Order=0)]
        public MagicScreenshotWPF.LogService.WSErrorReportRequestBody Body;
        
        public WSErrorReportRequest() {
        }
        
        public WSErrorReportRequest(MagicScreenshotWPF.LogService.WSErrorReportRequestBody Body) {
            this.Body = Body;
        }
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.Runtime.Serialization.DataContractAttribute(Namespace="http://tempuri.org/")]
    public partial class WSErrorReportRequestBody {
        
        [System.Runtime.Serialization.DataMemberAttribute(EmitDefaultValue=false, Order=0)]
        public string message;
        
        [System.Runtime.Serialization.DataMemberAttribute(EmitDefaultValue=false, Order=1)]
        public string source;
        
        [System.Runtime.Serialization.DataMemberAttribute(EmitDefaultValue=false, Order=2)]
        public string stackTrace;
        
        public WSErrorReportRequestBody() {
        }
        
        public WSErrorReportRequestBody(string message, string source, string stackTrace) {
            this.message = message;
            this.source = source;
            this.stackTrace = stackTrace;
        }
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ServiceModel.MessageContractAttribute(IsWrapped=false)]
    public partial class WSErrorReportResponse {
        
        [System.ServiceModel.MessageBodyMemberAttribute(Name="WSErrorReportResponse", Namespace="http://tempuri.org/", Order=0)]
        public MagicScreenshotWPF.LogService.WSErrorReportResponseBody Body;
        
        public WSErrorReportResponse() {
        }
        
        public WSErrorReportResponse(MagicScreenshotWPF.LogService.WSErrorReportResponseBody Body) {
            this.Body = Body;
        }
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.Runtime.Serialization.DataContractAttribute(Namespace="http://tempuri.org/")]
    public partial class WSErrorReportResponseBody {
        
        public WSErrorReportResponseBody() {
        }
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ServiceModel.MessageContractAttribute(IsWrapped=false)]
    public partial class ToolFeedBackRequest {
        
        [System.ServiceModel.MessageBodyMemberAttribute(Name="ToolFeedBack", Namespace="http://tempuri.org/", Order=0)]
        public MagicScreenshotWPF.LogService.ToolFeedBackRequestBody Body;
        
        public ToolFeedBackRequest() {
        }
        
        public ToolFeedBackRequest(MagicScreenshotWPF.LogService.ToolFeedBackRequestBody Body) {
            this.Body = Body;
        }
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.Runtime.Serialization.DataContractAttribute(Namespace="http://tempuri.org/")]
    public partial class ToolFeedBackRequestBody {
        
        [System.Runtime.Serialization.DataMemberAttribute(EmitDefaultValue=false, Order=0)]
        public string name;
        
        [System.Runtime.Serialization.DataMemberAttribute(EmitDefaultValue=false, Order=1)]
        public string email;
        
        [System.Runtime.Serialization.DataMemberAttribute(EmitDefaultValue=false, Order=2)]
        public string type;
        
        [System.Runtime.Serialization.DataMemberAttribute(EmitDefaultValue=false, Order=3)]
        public string feedback;
        
        public ToolFeedBackRequestBody() {
        }
        
        public ToolFeedBackRequestBody(string name, string email, string type, string feedback) {
            this.name = name;
            this.email = email;
            this.type = type;
            this.feedback = feedback;
        }
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ServiceModel.MessageContractAttribute(IsWrapped=false)]
    public partial class ToolFeedBackResponse {
        
        [System.ServiceModel.MessageBodyMemberAttribute(Name="ToolFeedBackResponse", Namespace="http://tempuri.org/", Order=0)]
        public MagicScreenshotWPF.LogService.ToolFeedBackResponseBody Body;
        
        public ToolFeedBackResponse() {
        }
        
        public ToolFeedBackResponse(MagicScreenshotWPF.LogService.ToolFeedBackResponseBody Body) {
            this.Body = Body;
        }
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.Runtime.Serialization.DataContractAttribute(Namespace="http://tempuri.org/")]
    public partial class ToolFeedBackResponseBody {
        
        public ToolFeedBackResponseBody() {
        }
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ServiceModel.MessageContractAttribute(IsWrapped=false)]
    public partial class PhotoframeModelsRequest {
        
        [System.ServiceModel.MessageBodyMemberAttribute(Name="PhotoframeModels", Namespace="http://tempuri.org/", Order=0)]
        public MagicScreenshotWPF.LogService.PhotoframeModelsRequestBody Body;
        
        public PhotoframeModelsRequest() {
        }
        
        public PhotoframeModelsRequest(MagicScreenshotWPF.LogService.PhotoframeModelsRequestBody Body) {
            this.Body = Body;
        }
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.Runtime.Serialization.DataContractAttribute(Namespace="http://tempuri.org/")]
    public partial class PhotoframeModelsRequestBody {
        
        public PhotoframeModelsRequestBody() {
        }
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ServiceModel.MessageContractAttribute(IsWrapped=false)]
    public partial class PhotoframeModelsResponse {
        
        [System.ServiceModel.MessageBodyMemberAttribute(Name="PhotoframeModelsResponse", Namespace="http://tempuri.org/", Order=0)]
        public MagicScreenshotWPF.LogService.PhotoframeModelsResponseBody Body;
        
        public PhotoframeModelsResponse() {
        }
        
        public PhotoframeModelsResponse(MagicScreenshotWPF.LogService.PhotoframeModelsResponseBody Body) {
            this.Body = Body;
        }
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.Runtime.Serialization.DataContractAttribute(Namespace="http://tempuri.org/")]
    public partial class PhotoframeModelsResponseBody {
        
        [System.Runtime.Serialization.DataMemberAttribute(EmitDefaultValue=false, Order=0)]
        public MagicScreenshotWPF.LogService.PhotoframeModel[] PhotoframeModelsResult;
        
        public PhotoframeModelsResponseBody() {
        }
        
        public PhotoframeModelsResponseBody(MagicScreenshotWPF.LogService.PhotoframeModel[] PhotoframeModelsResult) {
            this.PhotoframeModelsResult = PhotoframeModelsResult;
        }
    }
    
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    public partial class ClickSimpleCompletedEventArgs : System.ComponentModel.AsyncCompletedEventArgs {
        
        private object[] results;
        
        public ClickSimpleCompletedEventArgs(object[] results, System.Exception exception, bool cancelled, object userState) : 
                base(exception, cancelled, userState) {
            this.results = results;
        }
        
        public string Result {
            get {
                this.RaiseExceptionIfNecessary();
                return ((string)(this.results[0]));
            }
        }
    }
    
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    public partial class PhotoframeModelsCompletedEventArgs : System.ComponentModel.AsyncCompletedEventArgs {
        
        private object[] results;
        
        public PhotoframeModelsCompletedEventArgs(object[] results, System.Exception exception, bool cancelled, object userState) : 
                base(exception, cancelled, userState) {
            this.results = results;
        }
        
        public MagicScreenshotWPF.LogService.PhotoframeModel[] Result {
            get {
                this.RaiseExceptionIfNecessary();
                return ((MagicScreenshotWPF.LogService.PhotoframeModel[])(this.results[0]));
            }
        }
    }
}
