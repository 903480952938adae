namespace ServiceReferenceMiscHelper {
    
    
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("Microsoft.Tools.ServiceModel.Svcutil", "2.1.0")]
    [System.Runtime.Serialization.DataContractAttribute(Name="MiscPingInformation", Namespace="http://schemas.datacontract.org/2004/07/NorvoFen.BackendWebApplication.Soa" +
        "pServices.WebServicesInformations.Misc")]
    internal class MiscPingInformation : object {
        
        private InfoValue[] AdditionalInfosField;
        
        private string ApiKeyField;
        
        private string PingField;
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        internal InfoValue[] AdditionalInfos {
            get {
                return this.AdditionalInfosField;
            }
            set {
                this.AdditionalInfosField = value;
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        internal string ApiKey {
            get {
                return this.ApiKeyField;
            }
            set {
                this.ApiKeyField = value;
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        internal string Ping {
            get {
                return this.PingField;
            }
            set {
                this.PingField = value;
            }
        }
    }

    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("Microsoft.Tools.ServiceModel.Svcutil", "2.1.0")]
    [System.Runtime.Serialization.DataContractAttribute(Name="InfoValue", Namespace="http://schemas.datacontract.org/2004/07/BackendServerRuntime.Database.Models")]
    internal class InfoValue : object {
        
        private string KeyField;
        
        private string ValueField;
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        internal string Key {
            get {
                return this.KeyField;
            }
            set {
                this.KeyField = value;
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        internal string Value {
            get {
                return this.ValueField;
            }
            set {
                this.ValueField = value;
            }
        }
    }

    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("Microsoft.Tools.ServiceModel.Svcutil", "2.1.0")]
    [System.Runtime.Serialization.DataContractAttribute(Name="MiscPingResult", Namespace="http://schemas.datacontract.org/2004/07/NorvoFen.BackendWebApplication.SoapS" +
        "ervices.WebServicesInformations.Misc")]
    internal class MiscPingResult : object {
        
        private InfoValue[] AdditionalInfosField;
        
        private string PongField;
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        internal InfoValue[] AdditionalInfos {
            get {
                return this.AdditionalInfosField;
            }
            set {
                this.AdditionalInfosField = value;
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        internal string Pong {
            get {
                return this.PongField;
            }
            set {
                this.PongField = value;
            }
        }
    }

    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("Microsoft.Tools.ServiceModel.Svcutil", "2.1.0")]
    [System.Runtime.Serialization.DataContractAttribute(Name="ReportImportInformation", Namespace="http://schemas.datacontract.org/2004/07/NorvoFen.BackendWebApplicati" +
        "on.SoapServices.WebServicesInformations.Misc")]
    internal class ReportImportInformation : object {
        
        private InfoValue[] AdditionalInfosField;
        
        private string ApiKeyField;
        
        private string ApplicationBuildVersionShortField;
        
        private string CmsTypeField;

        private string EMailField;
        
        private SafeApplicationEnvironmentInformation EnvironmentInfoField;
        
        private bool IsImagesWrongField;
        
        private bool IsMenuWrongField;
        
        private bool IsOtherWrongField;
        
        private string IsOtherWrongDetailsField;

        private bool IsTextWrongField;
        
        private string WebsiteField;
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        internal InfoValue[] AdditionalInfos {
            get {
                return this.AdditionalInfosField;
            }
            set {
                this.AdditionalInfosField = value;
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        internal string ApiKey {
            get {
                return this.ApiKeyField;
            }
            set {
                this.ApiKeyField = value;
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        internal string ApplicationBuildVersionShort {
            get {
                return this.ApplicationBuildVersionShortField;
            }
            set {
                this.ApplicationBuildVersionShortField = value;
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        internal string CmsType {
            get {
                return this.CmsTypeField;
            }
            set {
                this.CmsTypeField = value;
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        internal string EMail {
            get {
                return this.EMailField;
            }
            set {
                this.EMailField = value;
            }
        }

        [System.Runtime.Serialization.DataMemberAttribute()]
        internal SafeApplicationEnvironmentInformation EnvironmentInfo {
            get {
                return this.EnvironmentInfoField;
            }
            set {
                this.EnvironmentInfoField = value;
            }
        }

        [System.Runtime.Serialization.DataMemberAttribute()]
        internal bool IsImagesWrong {
            get {
                return this.IsImagesWrongField;
            }
            set {
                this.IsImagesWrongField = value;
            }
        }

        [System.Runtime.Serialization.DataMemberAttribute()]
        internal bool IsMenuWrong {
            get {
                return this.IsMenuWrongField;
            }
            set {
                this.IsMenuWrongField = value;
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        internal bool IsOtherWrong {
            get {
                return this.IsOtherWrongField;
            }
            set {
                this.IsOtherWrongField = value;
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        internal string IsOtherWrongDetails {
            get {
                return this.IsOtherWrongDetailsField;
            }
            set {
                this.IsOtherWrongDetailsField = value;
            }
        }

        [System.Runtime.Serialization.DataMemberAttribute()]
        internal bool IsTextWrong {
            get {
                return this.IsTextWrongField;
            }
            set {
                this.IsTextWrongField = value;
            }
        }

        [System.Runtime.Serialization.DataMemberAttribute()]
        internal string Website {
            get {
                return this.WebsiteField;
            }
            set {
                this.WebsiteField = value;
            }
        }
    }

    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("Microsoft.Tools.ServiceModel.Svcutil", "2.1.0")]
    [System.Runtime.Serialization.DataContractAttribute(Name="SafeApplicationEnvironmentInformation", Namespace="http://schemas.datacontract.org/2004/07/ZetaP" +
        "roducer.BackendWebApplication.SoapServices.WebServicesInformations")]
    internal class SafeApplicationEnvironmentInformation : object {
        
        private int CurrentCultureLCIDField;
        
        private int CurrentUICultureLCIDField;
        
        private bool Is64BitOperatingSystemField;
        
        private bool Is64BitProcessField;
        
        private string LicenseKeyField;
        
        private string LicenseNameField;
        
        private string NetVersionField;
        
        private string OSField;
        
        private string PCIDField;
        
        private string UsedUILanguage3Field;
        
        private System.DateTime VersionDateField;
        
        private string VersionNoField;
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        internal int CurrentCultureLCID {
            get {
                return this.CurrentCultureLCIDField;
            }
            set {
                this.CurrentCultureLCIDField = value;
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        internal int CurrentUICultureLCID {
            get {
                return this.CurrentUICultureLCIDField;
            }
            set {
                this.CurrentUICultureLCIDField = value;
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        internal bool Is64BitOperatingSystem {
            get {
                return this.Is64BitOperatingSystemField;
            }
            set {
                this.Is64BitOperatingSystemField = value;
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        internal bool Is64BitProcess {
            get {
                return this.Is64BitProcessField;
            }
            set {
                this.Is64BitProcessField = value;
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        internal string LicenseKey {
            get {
                return this.LicenseKeyField;
            }
            set {
                this.LicenseKeyField = value;
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        internal string LicenseName {
            get {
                return this.LicenseNameField;
            }
            set {
                this.LicenseNameField = value;
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        internal string NetVersion {
            get {
                return this.NetVersionField;
            }
            set {
                this.NetVersionField = value;
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        internal string OS {
            get {
                return this.OSField;
            }
            set {
                this.OSField = value;
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        internal string PCID {
            get {
                return this.PCIDField;
            }
            set {
                this.PCIDField = value;
            }
        }

        [System.Runtime.Serialization.DataMemberAttribute()]
        internal string UsedUILanguage3 {
            get {
                return this.UsedUILanguage3Field;
            }
            set {
                this.UsedUILanguage3Field = value;
            }
        }

        [System.Runtime.Serialization.DataMemberAttribute()]
        internal System.DateTime VersionDate {
            get {
                return this.VersionDateField;
            }
            set {
                this.VersionDateField = value;
            }
        }

        [System.Runtime.Serialization.DataMemberAttribute()]
        internal string VersionNo {
            get {
                return this.VersionNoField;
            }
            set {
                this.VersionNoField = value;
            }
        }
    }

    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("Microsoft.Tools.ServiceModel.Svcutil", "2.1.0")]
    [System.Runtime.Serialization.DataContractAttribute(Name="ReportImportResult", Namespace="http://schemas.datacontract.org/2004/07/NorvoFen.BackendWebApplicat" +
        "ion.SoapServices.WebServicesInformations.Misc")]
    internal class ReportImportResult : object {
        
        private InfoValue[] AdditionalInfosField;
        
        private MiscUINotificationResult UINotificationResultField;
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        internal InfoValue[] AdditionalInfos {
            get {
                return this.AdditionalInfosField;
            }
            set {
                this.AdditionalInfosField = value;
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        internal MiscUINotificationResult UINotificationResult {
            get {
                return this.UINotificationResultField;
            }
            set {
                this.UINotificationResultField = value;
            }
        }
    }

    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("Microsoft.Tools.ServiceModel.Svcutil", "2.1.0")]
    [System.Runtime.Serialization.DataContractAttribute(Name="MiscUINotificationResult", Namespace="http://schemas.datacontract.org/2004/07/NorvoFen.BackendW" +
        "ebApplication.SoapServices.WebServicesInformations.Misc")]
    internal class MiscUINotificationResult : object {
        
        private InfoValue[] AdditionalInfosField;
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        internal InfoValue[] AdditionalInfos {
            get {
                return this.AdditionalInfosField;
            }
            set {
                this.AdditionalInfosField = value;
            }
        }
    }

    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("Microsoft.Tools.ServiceModel.Svcutil", "2.1.0")]
    [System.Runtime.Serialization.DataContractAttribute(Name="MiscUINotificationInformation", Namespace="http://schemas.datacontract.org/2004/07/NorvoFen" +
        ".BackendWebApplication.SoapServices.WebServicesInformations.Misc")]
    internal class MiscUINotificationInformation : object {
        
        private InfoValue[] AdditionalInfosField;
        
        private string ApiKeyField;
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        internal InfoValue[] AdditionalInfos {
            get {
                return this.AdditionalInfosField;
            }
            set {
                this.AdditionalInfosField = value;
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        internal string ApiKey {
            get {
                return this.ApiKeyField;
            }
            set {
                this.ApiKeyField = value;
            }
        }
    }

    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("Microsoft.Tools.ServiceModel.Svcutil", "2.1.0")]
    [System.Runtime.Serialization.DataContractAttribute(Name="AdditionalClientSettingsInformation", Namespace="http://schemas.datacontract.org/2004/07/ZetaProduc" +
        "er.BackendWebApplication.SoapServices.WebServicesInformations.Misc")]
    internal class AdditionalClientSettingsInformation : object {
        
        private InfoValue[] AdditionalInfosField;
        
        private string ApiKeyField;
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        internal InfoValue[] AdditionalInfos {
            get {
                return this.AdditionalInfosField;
            }
            set {
                this.AdditionalInfosField = value;
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        internal string ApiKey {
            get {
                return this.ApiKeyField;
            }
            set {
                this.ApiKeyField = value;
            }
        }
    }

    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("Microsoft.Tools.ServiceModel.Svcutil", "2.1.0")]
    [System.Runtime.Serialization.DataContractAttribute(Name="AdditionalClientSettingsResult", Namespace="http://schemas.datacontract.org/2004/07/NorvoFen" +
        ".BackendWebApplication.SoapServices.WebServicesInformations.Misc")]
    internal class AdditionalClientSettingsResult : object {
        
        private InfoValue[] AdditionalInfosField;
        
        private string FileContentField;
        
        private bool ShouldStoreField;
        
        private string SuggestedFileNameField;
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        internal InfoValue[] AdditionalInfos {
            get {
                return this.AdditionalInfosField;
            }
            set {
                this.AdditionalInfosField = value;
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        internal string FileContent {
            get {
                return this.FileContentField;
            }
            set {
                this.FileContentField = value;
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        internal bool ShouldStore {
            get {
                return this.ShouldStoreField;
            }
            set {
                this.ShouldStoreField = value;
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        internal string SuggestedFileName {
            get {
                return this.SuggestedFileNameField;
            }
            set {
                this.SuggestedFileNameField = value;
            }
        }
    }

    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("Microsoft.Tools.ServiceModel.Svcutil", "2.1.0")]
    [System.Runtime.Serialization.DataContractAttribute(Name="FreewareVersionNotifyInformation", Namespace="http://schemas.datacontract.org/2004/07/NorvoFen" +
        ".BackendWebApplication.SoapServices.WebServicesInformations.Misc")]
    internal class FreewareVersionNotifyInformation : object {
        
        private InfoValue[] AdditionalInfosField;
        
        private string ApiKeyField;
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        internal InfoValue[] AdditionalInfos {
            get {
                return this.AdditionalInfosField;
            }
            set {
                this.AdditionalInfosField = value;
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        internal string ApiKey {
            get {
                return this.ApiKeyField;
            }
            set {
                this.ApiKeyField = value;
            }
        }
    }
}
