namespace MagicScreenshotWPF.MagicScreenshotWebService {
    
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.ServiceModel.ServiceContractAttribute(ConfigurationName="MagicScreenshotWPF.MagicScreenshotWebService.MagicScreenshotNewSoap, MagicScreenshotWPF")]
    public interface MagicScreenshotNewSoap {
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/SetScreenshotAsPublic", ReplyAction="*")]
        MagicScreenshotWPF.MagicScreenshotWebService.SetScreenshotAsPublicResponse SetScreenshotAsPublic(MagicScreenshotWPF.MagicScreenshotWebService.SetScreenshotAsPublicRequest request);
        
        [System.ServiceModel.OperationContractAttribute(AsyncPattern=true, Action="http://tempuri.org/SetScreenshotAsPublic", ReplyAction="*")]
        System.IAsyncResult BeginSetScreenshotAsPublic(MagicScreenshotWPF.MagicScreenshotWebService.SetScreenshotAsPublicRequest request, System.AsyncCallback callback, object asyncState);
        
        MagicScreenshotWPF.MagicScreenshotWebService.SetScreenshotAsPublicResponse EndSetScreenshotAsPublic(System.IAsyncResult result);
    }
}
