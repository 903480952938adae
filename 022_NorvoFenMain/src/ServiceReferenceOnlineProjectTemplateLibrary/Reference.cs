#pragma warning disable 1591

namespace ServiceReferenceOnlineProjectTemplateLibrary {
    [System.CodeDom.Compiler.GeneratedCodeAttribute("Microsoft.Tools.ServiceModel.Svcutil", "2.1.0")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.Runtime.Serialization.DataContractAttribute(Name="OnlineProjectTemplateLibraryIsUpdatePresentInformation", Namespace="http://schemas.d" +
        "atacontract.org/2004/07/NorvoFen.BackendWebApplication.SoapServices.WebService" +
        "sInformations.OnlineProjectTemplateLibrary")]
    internal class OnlineProjectTemplateLibraryIsUpdatePresentInformation : object {
        
        private ServiceReferenceOnlineProjectTemplateLibrary.InfoValue[] AdditionalInfosField;
        
        private string ApiKeyField;
        
        private bool DontAddNewElementsField;
        
        private bool DownloadNewElementsMinimalOnlyField;
        
        private ServiceReferenceOnlineProjectTemplateLibrary.SafeApplicationEnvironmentInformation EnvironmentInfoField;
        
        private ServiceReferenceOnlineProjectTemplateLibrary.OnlineProjectTemplateLibrarySingleProjectTemplateInfo[] ProjectTemplateInfosField;
        
        private bool WantSingleProjectTemplateOnlyField;
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        internal ServiceReferenceOnlineProjectTemplateLibrary.InfoValue[] AdditionalInfos {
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
        internal bool DontAddNewElements {
            get {
                return this.DontAddNewElementsField;
            }
            set {
                this.DontAddNewElementsField = value;
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        internal bool DownloadNewElementsMinimalOnly {
            get {
                return this.DownloadNewElementsMinimalOnlyField;
            }
            set {
                this.DownloadNewElementsMinimalOnlyField = value;
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        internal ServiceReferenceOnlineProjectTemplateLibrary.SafeApplicationEnvironmentInformation EnvironmentInfo {
            get {
                return this.EnvironmentInfoField;
            }
            set {
                this.EnvironmentInfoField = value;
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        internal ServiceReferenceOnlineProjectTemplateLibrary.OnlineProjectTemplateLibrarySingleProjectTemplateInfo[] ProjectTemplateInfos {
            get {
                return this.ProjectTemplateInfosField;
            }
            set {
                this.ProjectTemplateInfosField = value;
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        internal bool WantSingleProjectTemplateOnly {
            get {
                return this.WantSingleProjectTemplateOnlyField;
            }
            set {
                this.WantSingleProjectTemplateOnlyField = value;
            }
        }
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("Microsoft.Tools.ServiceModel.Svcutil", "2.1.0")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.Runtime.Serialization.DataContractAttribute(Name="SafeApplicationEnvironmentInformation", Namespace="http://schemas.datacontract.org/2004" +
        "/07/NorvoFen.BackendWebApplication.SoapServices.WebServicesInformations")]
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
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("Microsoft.Tools.ServiceModel.Svcutil", "2.1.0")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.Runtime.Serialization.DataContractAttribute(Name="InfoValue", Namespace="http://schemas.datacontract.org/2004/07/BackendServerRuntime.Database.Models" +
        "")]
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
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("Microsoft.Tools.ServiceModel.Svcutil", "2.1.0")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.Runtime.Serialization.DataContractAttribute(Name="OnlineProjectTemplateLibrarySingleProjectTemplateInfo", Namespace="http://schemas.dat" +
        "acontract.org/2004/07/NorvoFen.BackendWebApplication.SoapServices.WebServices" +
        "Informations.OnlineProjectTemplateLibrary")]
    internal class OnlineProjectTemplateLibrarySingleProjectTemplateInfo : object {
        
        private ServiceReferenceOnlineProjectTemplateLibrary.InfoValue[] AdditionalInfosField;
        
        private string HaveProjectTemplateVersionNumberField;
        
        private bool IsIncompleteField;
        
        private string ProjectTemplateFolderNameField;
        
        private string ProjectTemplateIDField;
        
        private bool UseOnlyWhileCheckingForNewProjectTemplatesField;
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        internal ServiceReferenceOnlineProjectTemplateLibrary.InfoValue[] AdditionalInfos {
            get {
                return this.AdditionalInfosField;
            }
            set {
                this.AdditionalInfosField = value;
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        internal string HaveProjectTemplateVersionNumber {
            get {
                return this.HaveProjectTemplateVersionNumberField;
            }
            set {
                this.HaveProjectTemplateVersionNumberField = value;
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        internal bool IsIncomplete {
            get {
                return this.IsIncompleteField;
            }
            set {
                this.IsIncompleteField = value;
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        internal string ProjectTemplateFolderName {
            get {
                return this.ProjectTemplateFolderNameField;
            }
            set {
                this.ProjectTemplateFolderNameField = value;
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        internal string ProjectTemplateID {
            get {
                return this.ProjectTemplateIDField;
            }
            set {
                this.ProjectTemplateIDField = value;
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        internal bool UseOnlyWhileCheckingForNewProjectTemplates {
            get {
                return this.UseOnlyWhileCheckingForNewProjectTemplatesField;
            }
            set {
                this.UseOnlyWhileCheckingForNewProjectTemplatesField = value;
            }
        }
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("Microsoft.Tools.ServiceModel.Svcutil", "2.1.0")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.Runtime.Serialization.DataContractAttribute(Name="OnlineProjectTemplateLibraryIsUpdatePresentResult", Namespace="http://schemas.datacon" +
        "tract.org/2004/07/NorvoFen.BackendWebApplication.SoapServices.WebServicesInfo" +
        "rmations.OnlineProjectTemplateLibrary")]
    internal class OnlineProjectTemplateLibraryIsUpdatePresentResult : object {
        
        private ServiceReferenceOnlineProjectTemplateLibrary.InfoValue[] AdditionalInfosField;
        
        private ServiceReferenceOnlineProjectTemplateLibrary.OnlineProjectTemplateLibrarySingleProjectTemplateResult[] ProjectTemplateResultsField;
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        internal ServiceReferenceOnlineProjectTemplateLibrary.InfoValue[] AdditionalInfos {
            get {
                return this.AdditionalInfosField;
            }
            set {
                this.AdditionalInfosField = value;
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        internal ServiceReferenceOnlineProjectTemplateLibrary.OnlineProjectTemplateLibrarySingleProjectTemplateResult[] ProjectTemplateResults {
            get {
                return this.ProjectTemplateResultsField;
            }
            set {
                this.ProjectTemplateResultsField = value;
            }
        }
    }
}
#pragma warning restore 1591
