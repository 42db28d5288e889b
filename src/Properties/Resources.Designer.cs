namespace MagicScreenshotWPF.Properties {
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Resources.Tools.StronglyTypedResourceBuilder", "4.0.0.0")]
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    [global::System.Runtime.CompilerServices.CompilerGeneratedAttribute()]
    public class Resources {
        
        private static global::System.Resources.ResourceManager resourceMan;
        
        private static global::System.Globalization.CultureInfo resourceCulture;
        
        [global::System.Diagnostics.CodeAnalysis.SuppressMessageAttribute("Microsoft.Performance", "CA1811:AvoidUncalledPrivateCode")]
        internal Resources() {
        }
        
        /// <summary>
        ///   Returns the cached ResourceManager instance used by this class.
        /// </summary>
        [global::System.ComponentModel.EditorBrowsableAttribute(global::System.ComponentModel.EditorBrowsableState.Advanced)]
        public static global::System.Resources.ResourceManager ResourceManager {
            get {
                if (object.ReferenceEquals(resourceMan, null)) {
                    global::System.Resources.ResourceManager temp = new global::System.Resources.ResourceManager("MagicScreenshotWPF.Properties.Resources", typeof(Resources).Assembly);
                    resourceMan = temp;
                }
                return resourceMan;
            }
        }
        
        /// <summary>
        ///   Overrides the current thread's CurrentUICulture property for all
        ///   resource lookups using this strongly typed resource class.
        /// </summary>
        [global::System.ComponentModel.EditorBrowsableAttribute(global::System.ComponentModel.EditorBrowsableState.Advanced)]
        public static global::System.Globalization.CultureInfo Culture {
            get {
                return resourceCulture;
            }
            set {
                resourceCulture = value;
            }
        }
        
        public static string _Cancel {
            get {
                return ResourceManager.GetString("_Cancel", resourceCulture);
            }
        }
        
        public static string _Copy {
            get {
                return ResourceManager.GetString("_Copy", resourceCulture);
            }
        }
        
        public static string _CopyToClipboard {
            get {
                return ResourceManager.GetString("_CopyToClipboard", resourceCulture);
            }
        }
        
        public static string _DeleteAll {
            get {
                return ResourceManager.GetString("_DeleteAll", resourceCulture);
            }
        }
        
        public static string _Display {
            get {
                return ResourceManager.GetString("_Display", resourceCulture);
            }
        }
        
        public static string _Donate {
            get {
                return ResourceManager.GetString("_Donate", resourceCulture);
            }
        }
        
        public static string _DrawPanelMarker {
            get {
                return ResourceManager.GetString("_DrawPanelMarker", resourceCulture);
            }
        }
        
        public static string _DrawPanelMarkerSolid {
            get {
                return ResourceManager.GetString("_DrawPanelMarkerSolid", resourceCulture);
            }
        }
        
        public static string _DrawPanelPencil {
            get {
                return ResourceManager.GetString("_DrawPanelPencil", resourceCulture);
            }
        }
        
        public static string _DrawPanelPointer {
            get {
                return ResourceManager.GetString("_DrawPanelPointer", resourceCulture);
            }
        }
        
        public static string _DrawPanelRedo {
            get {
                return ResourceManager.GetString("_DrawPanelRedo", resourceCulture);
            }
        }
        
        public static string _DrawPanelText {
            get {
                return ResourceManager.GetString("_DrawPanelText", resourceCulture);
            }
        }
        
        public static string _DrawPanelUndo {
            get {
                return ResourceManager.GetString("_DrawPanelUndo", resourceCulture);
            }
        }
        
        public static string _EnableSounds {
            get {
                return ResourceManager.GetString("_EnableSounds", resourceCulture);
            }
        }
        
        public static string _ErrorExternalBrowserCannotBeStarted {
            get {
                return ResourceManager.GetString("_ErrorExternalBrowserCannotBeStarted", resourceCulture);
            }
        }
        
        public static string _ErrorLinkIsNotCopiedToClipboard {
            get {
                return ResourceManager.GetString("_ErrorLinkIsNotCopiedToClipboard", resourceCulture);
            }
        }
        
        public static string _Exit {
            get {
                return ResourceManager.GetString("_Exit", resourceCulture);
            }
        }
        
        public static string _FeedbackDescr {
            get {
                return ResourceManager.GetString("_FeedbackDescr", resourceCulture);
            }
        }
        
        public static string _Fragment {
            get {
                return ResourceManager.GetString("_Fragment", resourceCulture);
            }
        }
        
        public static string _History {
            get {
                return ResourceManager.GetString("_History", resourceCulture);
            }
        }
        
        public static string _HistoryDeleteAllAnswer {
            get {
                return ResourceManager.GetString("_HistoryDeleteAllAnswer", resourceCulture);
            }
        }
        
        public static string _HistoryScreenshotNotFound {
            get {
                return ResourceManager.GetString("_HistoryScreenshotNotFound", resourceCulture);
            }
        }
        
        public static string _Next {
            get {
                return ResourceManager.GetString("_Next", resourceCulture);
            }
        }
        
        public static string _No {
            get {
                return ResourceManager.GetString("_No", resourceCulture);
            }
        }
        
        public static string _NotifyActivateMainWindow {
            get {
                return ResourceManager.GetString("_NotifyActivateMainWindow", resourceCulture);
            }
        }
        
        public static string _NotifyCopyLink {
            get {
                return ResourceManager.GetString("_NotifyCopyLink", resourceCulture);
            }
        }
        
        public static string _NotifyCopyLinkForum {
            get {
                return ResourceManager.GetString("_NotifyCopyLinkForum", resourceCulture);
            }
        }
        
        public static string _NotifyCopyLinkHtml {
            get {
                return ResourceManager.GetString("_NotifyCopyLinkHtml", resourceCulture);
            }
        }
        
        public static string _NotifyCopyToClipboardFirstTime {
            get {
                return ResourceManager.GetString("_NotifyCopyToClipboardFirstTime", resourceCulture);
            }
        }
        
        public static string _NotifyDisableSounds {
            get {
                return ResourceManager.GetString("_NotifyDisableSounds", resourceCulture);
            }
        }
        
        public static string _NotifyDragDrop {
            get {
                return ResourceManager.GetString("_NotifyDragDrop", resourceCulture);
            }
        }
        
        public static string _NotifyHotkeys {
            get {
                return ResourceManager.GetString("_NotifyHotkeys", resourceCulture);
            }
        }
        
        public static string _NotifyHotkeysOnlyCtrlPrtScr {
            get {
                return ResourceManager.GetString("_NotifyHotkeysOnlyCtrlPrtScr", resourceCulture);
            }
        }
        
        public static string _NotifyHotkeysOnlyPrtScr {
            get {
                return ResourceManager.GetString("_NotifyHotkeysOnlyPrtScr", resourceCulture);
            }
        }
        
        public static string _NotifyHotkeysSilentScreen {
            get {
                return ResourceManager.GetString("_NotifyHotkeysSilentScreen", resourceCulture);
            }
        }
        
        public static string _NotifyHotkeysUpload {
            get {
                return ResourceManager.GetString("_NotifyHotkeysUpload", resourceCulture);
            }
        }
        
        public static string _NotifyPublishCancelFirstTimeOrFail {
            get {
                return ResourceManager.GetString("_NotifyPublishCancelFirstTimeOrFail", resourceCulture);
            }
        }
        
        public static string _NotifyPublishedFirstTime {
            get {
                return ResourceManager.GetString("_NotifyPublishedFirstTime", resourceCulture);
            }
        }
        
        public static string _Ok {
            get {
                return ResourceManager.GetString("_Ok", resourceCulture);
            }
        }
        
        public static string _Open {
            get {
                return ResourceManager.GetString("_Open", resourceCulture);
            }
        }
        
        public static string _Previous {
            get {
                return ResourceManager.GetString("_Previous", resourceCulture);
            }
        }
        
        public static string _PublicDescriptionCheckbox {
            get {
                return ResourceManager.GetString("_PublicDescriptionCheckbox", resourceCulture);
            }
        }
        
        public static string _RemoteServerNotAvailable {
            get {
                return ResourceManager.GetString("_RemoteServerNotAvailable", resourceCulture);
            }
        }
        
        public static string _Retry {
            get {
                return ResourceManager.GetString("_Retry", resourceCulture);
            }
        }
        
        public static string _Save {
            get {
                return ResourceManager.GetString("_Save", resourceCulture);
            }
        }
        
        public static string _Screenshot {
            get {
                return ResourceManager.GetString("_Screenshot", resourceCulture);
            }
        }
        
        public static string _ScreenshotDescr {
            get {
                return ResourceManager.GetString("_ScreenshotDescr", resourceCulture);
            }
        }
        
        public static string _ScreenshotFailed {
            get {
                return ResourceManager.GetString("_ScreenshotFailed", resourceCulture);
            }
        }
        
        public static string _ScreenshotTitle {
            get {
                return ResourceManager.GetString("_ScreenshotTitle", resourceCulture);
            }
        }
        
        public static string _SelectLanguage {
            get {
                return ResourceManager.GetString("_SelectLanguage", resourceCulture);
            }
        }
        
        public static string _Send {
            get {
                return ResourceManager.GetString("_Send", resourceCulture);
            }
        }
        
        public static string _SendingFailed {
            get {
                return ResourceManager.GetString("_SendingFailed", resourceCulture);
            }
        }
        
        public static string _SendingFailedUnknownError {
            get {
                return ResourceManager.GetString("_SendingFailedUnknownError", resourceCulture);
            }
        }
        
        public static string _SendingPreparing {
            get {
                return ResourceManager.GetString("_SendingPreparing", resourceCulture);
            }
        }
        
        public static string _SendingPreparingLinks {
            get {
                return ResourceManager.GetString("_SendingPreparingLinks", resourceCulture);
            }
        }
        
        public static string _SendingSuccess {
            get {
                return ResourceManager.GetString("_SendingSuccess", resourceCulture);
            }
        }
        
        public static string _Settings {
            get {
                return ResourceManager.GetString("_Settings", resourceCulture);
            }
        }
        
        public static string _SettingsIsPublic {
            get {
                return ResourceManager.GetString("_SettingsIsPublic", resourceCulture);
            }
        }
        
        public static string _SettingsIsPublicQuestion {
            get {
                return ResourceManager.GetString("_SettingsIsPublicQuestion", resourceCulture);
            }
        }
        
        public static string _SettingsPinToTaskbar {
            get {
                return ResourceManager.GetString("_SettingsPinToTaskbar", resourceCulture);
            }
        }
        
        public static string _Skip {
            get {
                return ResourceManager.GetString("_Skip", resourceCulture);
            }
        }
        
        public static string _Stop {
            get {
                return ResourceManager.GetString("_Stop", resourceCulture);
            }
        }
        
        public static string _TooltipAltPrtScr {
            get {
                return ResourceManager.GetString("_TooltipAltPrtScr", resourceCulture);
            }
        }
        
        public static string _TooltipCopyScreenshot {
            get {
                return ResourceManager.GetString("_TooltipCopyScreenshot", resourceCulture);
            }
        }
        
        public static string _TooltipCtrlPrtScr {
            get {
                return ResourceManager.GetString("_TooltipCtrlPrtScr", resourceCulture);
            }
        }
        
        public static string _TooltipPrtScr {
            get {
                return ResourceManager.GetString("_TooltipPrtScr", resourceCulture);
            }
        }
        
        public static string _TooltipSaveScreenshot {
            get {
                return ResourceManager.GetString("_TooltipSaveScreenshot", resourceCulture);
            }
        }
        
        public static string _TooltipSendScreenshot {
            get {
                return ResourceManager.GetString("_TooltipSendScreenshot", resourceCulture);
            }
        }
        
        public static string _TooltipShiftPrtScr {
            get {
                return ResourceManager.GetString("_TooltipShiftPrtScr", resourceCulture);
            }
        }
        
        public static string _Update {
            get {
                return ResourceManager.GetString("_Update", resourceCulture);
            }
        }
        
        public static string _UpdateMoreInfo {
            get {
                return ResourceManager.GetString("_UpdateMoreInfo", resourceCulture);
            }
        }
        
        public static string _UpdateText {
            get {
                return ResourceManager.GetString("_UpdateText", resourceCulture);
            }
        }
        
        public static string _UpdateTitle {
            get {
                return ResourceManager.GetString("_UpdateTitle", resourceCulture);
            }
        }
        
        public static string _Upload {
            get {
                return ResourceManager.GetString("_Upload", resourceCulture);
            }
        }
        
        public static string _UploadFileErrorCannotAccess {
            get {
                return ResourceManager.GetString("_UploadFileErrorCannotAccess", resourceCulture);
            }
        }
        
        public static string _UploadFileErrorInvalidFormat {
            get {
                return ResourceManager.GetString("_UploadFileErrorInvalidFormat", resourceCulture);
            }
        }
        
        public static string _UploadFileErrorNotFound {
            get {
                return ResourceManager.GetString("_UploadFileErrorNotFound", resourceCulture);
            }
        }
        
        public static string _UploadFileErrorUknown {
            get {
                return ResourceManager.GetString("_UploadFileErrorUknown", resourceCulture);
            }
        }
        
        public static string _Version {
            get {
                return ResourceManager.GetString("_Version", resourceCulture);
            }
        }
        
        public static string _Yes {
            get {
                return ResourceManager.GetString("_Yes", resourceCulture);
            }
        }
        
        public static string AboutFeedback {
            get {
                return ResourceManager.GetString("AboutFeedback", resourceCulture);
            }
        }
        
        public static string AboutHelp {
            get {
                return ResourceManager.GetString("AboutHelp", resourceCulture);
            }
        }
        
        public static string AboutLink {
            get {
                return ResourceManager.GetString("AboutLink", resourceCulture);
            }
        }
        
        public static string AboutSupport {
            get {
                return ResourceManager.GetString("AboutSupport", resourceCulture);
            }
        }
        
        public static string AboutVideo {
            get {
                return ResourceManager.GetString("AboutVideo", resourceCulture);
            }
        }
        
        public static string AreYouSure {
            get {
                return ResourceManager.GetString("AreYouSure", resourceCulture);
            }
        }
        
        public static string Autostart {
            get {
                return ResourceManager.GetString("Autostart", resourceCulture);
            }
        }
        
        public static string CopyHTML {
            get {
                return ResourceManager.GetString("CopyHTML", resourceCulture);
            }
        }
        
        public static string CopyLink {
            get {
                return ResourceManager.GetString("CopyLink", resourceCulture);
            }
        }
        
        public static string CopyLinkForForum {
            get {
                return ResourceManager.GetString("CopyLinkForForum", resourceCulture);
            }
        }
        
        public static string Deleting {
            get {
                return ResourceManager.GetString("Deleting", resourceCulture);
            }
        }
        
        public static string Description {
            get {
                return ResourceManager.GetString("Description", resourceCulture);
            }
        }
        
        public static string DesignedBy {
            get {
                return ResourceManager.GetString("DesignedBy", resourceCulture);
            }
        }
        
        public static string FeedbackEmail {
            get {
                return ResourceManager.GetString("FeedbackEmail", resourceCulture);
            }
        }
        
        public static string FeedbackEmptyField {
            get {
                return ResourceManager.GetString("FeedbackEmptyField", resourceCulture);
            }
        }
        
        public static string FeedbackName {
            get {
                return ResourceManager.GetString("FeedbackName", resourceCulture);
            }
        }
        
        public static string FeedbackSubject {
            get {
                return ResourceManager.GetString("FeedbackSubject", resourceCulture);
            }
        }
        
        public static string FeedbackSuccess {
            get {
                return ResourceManager.GetString("FeedbackSuccess", resourceCulture);
            }
        }
        
        public static string FeedbackText {
            get {
                return ResourceManager.GetString("FeedbackText", resourceCulture);
            }
        }
        
        public static string FeedbackWrongEmail {
            get {
                return ResourceManager.GetString("FeedbackWrongEmail", resourceCulture);
            }
        }
        
        public static string FormBar1 {
            get {
                return ResourceManager.GetString("FormBar1", resourceCulture);
            }
        }
        
        public static string History {
            get {
                return ResourceManager.GetString("History", resourceCulture);
            }
        }
        
        public static string HotKeys {
            get {
                return ResourceManager.GetString("HotKeys", resourceCulture);
            }
        }
        
        public static string ImageQuality {
            get {
                return ResourceManager.GetString("ImageQuality", resourceCulture);
            }
        }
        
        public static string ImageQualityHigh {
            get {
                return ResourceManager.GetString("ImageQualityHigh", resourceCulture);
            }
        }
        
        public static string ImageQualityLow {
            get {
                return ResourceManager.GetString("ImageQualityLow", resourceCulture);
            }
        }
        
        public static string ImageQualityNormal {
            get {
                return ResourceManager.GetString("ImageQualityNormal", resourceCulture);
            }
        }
        
        public static string ImageType {
            get {
                return ResourceManager.GetString("ImageType", resourceCulture);
            }
        }
        
        public static string InvalidAction1 {
            get {
                return ResourceManager.GetString("InvalidAction1", resourceCulture);
            }
        }
        
        public static string InvalidAction2 {
            get {
                return ResourceManager.GetString("InvalidAction2", resourceCulture);
            }
        }
        
        public static string LinkCopy {
            get {
                return ResourceManager.GetString("LinkCopy", resourceCulture);
            }
        }
        
        public static string LinkOpen {
            get {
                return ResourceManager.GetString("LinkOpen", resourceCulture);
            }
        }
        
        public static string LnkDonate {
            get {
                return ResourceManager.GetString("LnkDonate", resourceCulture);
            }
        }
        
        public static string LnkForum {
            get {
                return ResourceManager.GetString("LnkForum", resourceCulture);
            }
        }
        
        public static string LnkVideo {
            get {
                return ResourceManager.GetString("LnkVideo", resourceCulture);
            }
        }
        
        public static string LnkWebsite {
            get {
                return ResourceManager.GetString("LnkWebsite", resourceCulture);
            }
        }
        
        public static string MoreAbout {
            get {
                return ResourceManager.GetString("MoreAbout", resourceCulture);
            }
        }
        
        public static string QualityHigh {
            get {
                return ResourceManager.GetString("QualityHigh", resourceCulture);
            }
        }
        
        public static string QualityLow {
            get {
                return ResourceManager.GetString("QualityLow", resourceCulture);
            }
        }
        
        public static string QualityNormal {
            get {
                return ResourceManager.GetString("QualityNormal", resourceCulture);
            }
        }
        
        public static string Retry1 {
            get {
                return ResourceManager.GetString("Retry1", resourceCulture);
            }
        }
        
        public static string Retry2 {
            get {
                return ResourceManager.GetString("Retry2", resourceCulture);
            }
        }
        
        public static string SelectAction {
            get {
                return ResourceManager.GetString("SelectAction", resourceCulture);
            }
        }
        
        public static string Sending1 {
            get {
                return ResourceManager.GetString("Sending1", resourceCulture);
            }
        }
        
        public static string Sending2 {
            get {
                return ResourceManager.GetString("Sending2", resourceCulture);
            }
        }
        
        public static string Sending3 {
            get {
                return ResourceManager.GetString("Sending3", resourceCulture);
            }
        }
        
        public static string Sending4 {
            get {
                return ResourceManager.GetString("Sending4", resourceCulture);
            }
        }
        
        public static string Sending5 {
            get {
                return ResourceManager.GetString("Sending5", resourceCulture);
            }
        }
        
        public static string Settings {
            get {
                return ResourceManager.GetString("Settings", resourceCulture);
            }
        }
        
        public static string ShowTips {
            get {
                return ResourceManager.GetString("ShowTips", resourceCulture);
            }
        }
        
        public static string ShowTipsAtStartup {
            get {
                return ResourceManager.GetString("ShowTipsAtStartup", resourceCulture);
            }
        }
        
        public static string Subject1 {
            get {
                return ResourceManager.GetString("Subject1", resourceCulture);
            }
        }
        
        public static string Subject2 {
            get {
                return ResourceManager.GetString("Subject2", resourceCulture);
            }
        }
        
        public static string Subject3 {
            get {
                return ResourceManager.GetString("Subject3", resourceCulture);
            }
        }
        
        public static string Subject4 {
            get {
                return ResourceManager.GetString("Subject4", resourceCulture);
            }
        }
        
        public static string Tip1_1 {
            get {
                return ResourceManager.GetString("Tip1_1", resourceCulture);
            }
        }
        
        public static string Tip1_2 {
            get {
                return ResourceManager.GetString("Tip1_2", resourceCulture);
            }
        }
        
        public static string Tip2 {
            get {
                return ResourceManager.GetString("Tip2", resourceCulture);
            }
        }
        
        public static string Tip3 {
            get {
                return ResourceManager.GetString("Tip3", resourceCulture);
            }
        }
        
        public static string Tip4 {
            get {
                return ResourceManager.GetString("Tip4", resourceCulture);
            }
        }
        
        public static string Tip5 {
            get {
                return ResourceManager.GetString("Tip5", resourceCulture);
            }
        }
        
        public static string Tip6 {
            get {
                return ResourceManager.GetString("Tip6", resourceCulture);
            }
        }
        
        public static string Tip7 {
            get {
                return ResourceManager.GetString("Tip7", resourceCulture);
            }
        }
        
        public static string Tips {
            get {
                return ResourceManager.GetString("Tips", resourceCulture);
            }
        }
        
        public static string ToolTipCreateFragment {
            get {
                return ResourceManager.GetString("ToolTipCreateFragment", resourceCulture);
            }
        }
        
        public static string ToolTipCreateHistory {
            get {
                return ResourceManager.GetString("ToolTipCreateHistory", resourceCulture);
            }
        }
        
        public static string ToolTipCreateScreen {
            get {
                return ResourceManager.GetString("ToolTipCreateScreen", resourceCulture);
            }
        }
        
        public static string ToolTipDonate {
            get {
                return ResourceManager.GetString("ToolTipDonate", resourceCulture);
            }
        }
        
        public static string ToolTipExit {
            get {
                return ResourceManager.GetString("ToolTipExit", resourceCulture);
            }
        }
        
        public static string ToolTipSettings {
            get {
                return ResourceManager.GetString("ToolTipSettings", resourceCulture);
            }
        }
        
        public static string ToolTipUpload {
            get {
                return ResourceManager.GetString("ToolTipUpload", resourceCulture);
            }
        }
    }
}
