namespace ServiceReferenceCumulatedComponentsUpgrader {
    [System.CodeDom.Compiler.GeneratedCodeAttribute("Microsoft.Tools.ServiceModel.Svcutil", "2.1.0")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Runtime.Serialization.DataContractAttribute(Name="CumulatedComponentsUpdateCheckInformation", Namespace="http://schemas.datacontract.org/2004/07/NorvoFen.BackendWebApplication.SoapServ" +
        "ices.WebServicesInformations.CumulatedComponentsUpdateChecking")]
    internal partial class CumulatedComponentsUpdateCheckInformation : object {
        
        private InfoValue[] AdditionalInfosField;
        
        private string ApiKeyField;
        
        private SimpleOnlineArticleGroupLibraryDownloadLayoutInformation ArticleGroupInfoField;
        
        private SimpleOnlineBranchLibraryDownloadLayoutInformation BranchInfoField;
        
        private bool DontAddNewElementsField;
        
        private bool DownloadNewElementsMinimalOnlyField;
        
        private SafeApplicationEnvironmentInformation EnvironmentInfoField;
        
        private SimpleOnlineLayoutLibraryDownloadLayoutInformation LayoutInfoField;
        
        private bool OnlyCheckForExistNoDownloadField;
        
        private SimpleOnlinePackagingGenericFolderLibraryDownloadLayoutInformation PackagingGenericFolderInfoField;
        
        private SimpleOnlineProjectTemplateLibraryDownloadProjectTemplateInformation ProjectTemplateInfoField;
        
        private SimpleOnlinePackagingShopLibraryDownloadInformation ShopInfoField;
        
        private bool WantSingleElementOnlyField;
        
        private SimpleOnlineWidgetLibraryDownloadWidgetInformation WidgetInfoField;
        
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
        internal SimpleOnlineArticleGroupLibraryDownloadLayoutInformation ArticleGroupInfo {
            get {
                return this.ArticleGroupInfoField;
            }
            set {
                this.ArticleGroupInfoField = value;
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        internal SimpleOnlineBranchLibraryDownloadLayoutInformation BranchInfo {
            get {
                return this.BranchInfoField;
            }
            set {
                this.BranchInfoField = value;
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
        internal SafeApplicationEnvironmentInformation EnvironmentInfo {
            get {
                return this.EnvironmentInfoField;
            }
            set {
                this.EnvironmentInfoField = value;
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        internal SimpleOnlineLayoutLibraryDownloadLayoutInformation LayoutInfo {
            get {
                return this.LayoutInfoField;
            }
            set {
                this.LayoutInfoField = value;
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        internal bool OnlyCheckForExistNoDownload {
            get {
                return this.OnlyCheckForExistNoDownloadField;
            }
            set {
                this.OnlyCheckForExistNoDownloadField = value;
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        internal SimpleOnlinePackagingGenericFolderLibraryDownloadLayoutInformation PackagingGenericFolderInfo {
            get {
                return this.PackagingGenericFolderInfoField;
            }
            set {
                this.PackagingGenericFolderInfoField = value;
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        internal SimpleOnlineProjectTemplateLibraryDownloadProjectTemplateInformation ProjectTemplateInfo {
            get {
                return this.ProjectTemplateInfoField;
            }
            set {
                this.ProjectTemplateInfoField = value;
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        internal SimpleOnlinePackagingShopLibraryDownloadInformation ShopInfo {
            get {
                return this.ShopInfoField;
            }
            set {
                this.ShopInfoField = value;
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        internal bool WantSingleElementOnly {
            get {
                return this.WantSingleElementOnlyField;
            }
            set {
                this.WantSingleElementOnlyField = value;
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        internal SimpleOnlineWidgetLibraryDownloadWidgetInformation WidgetInfo {
            get {
                return this.WidgetInfoField;
            }
            set {
                this.WidgetInfoField = value;
            }
        }
    }

    [System.CodeDom.Compiler.GeneratedCodeAttribute("Microsoft.Tools.ServiceModel.Svcutil", "2.1.0")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Runtime.Serialization.DataContractAttribute(Name="SimpleOnlineArticleGroupLibraryDownloadLayoutInformation", Namespace="http://schemas.datacontract.org/2004/07/NorvoFen.BackendWebApplication.SoapServ" +
        "ices.WebServicesInformations.OnlineArticleGroupLibrary")]
    internal partial class SimpleOnlineArticleGroupLibraryDownloadLayoutInformation : object {
        
        private InfoValue[] AdditionalInfosField;
        
        private OnlineArticleGroupLibrarySingleArticleGroupInfo[] ArticleGroupInfosField;
        
        private bool DontAddNewElementsField;
        
        private bool DownloadNewElementsMinimalOnlyField;
        
        private bool IgnoreField;
        
        private bool OnlyCheckForExistNoDownloadField;
        
        private bool WantSingleElementOnlyField;
        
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
        internal OnlineArticleGroupLibrarySingleArticleGroupInfo[] ArticleGroupInfos {
            get {
                return this.ArticleGroupInfosField;
            }
            set {
                this.ArticleGroupInfosField = value;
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
        internal bool Ignore {
            get {
                return this.IgnoreField;
            }
            set {
                this.IgnoreField = value;
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        internal bool OnlyCheckForExistNoDownload {
            get {
                return this.OnlyCheckForExistNoDownloadField;
            }
            set {
                this.OnlyCheckForExistNoDownloadField = value;
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        internal bool WantSingleElementOnly {
            get {
                return this.WantSingleElementOnlyField;
            }
            set {
                this.WantSingleElementOnlyField = value;
            }
        }
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("Microsoft.Tools.ServiceModel.Svcutil", "2.1.0")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Runtime.Serialization.DataContractAttribute(Name="SimpleOnlineBranchLibraryDownloadLayoutInformation", Namespace="http://schemas.datacontract.org/2004/07/NorvoFen.BackendWebApplication.SoapServ" +
        "ices.WebServicesInformations.OnlineBranchLibrary")]
    internal partial class SimpleOnlineBranchLibraryDownloadLayoutInformation : object {
        
        private InfoValue[] AdditionalInfosField;
        
        private OnlineBranchLibrarySingleBranchInfo[] BranchInfosField;
        
        private bool DontAddNewElementsField;
        
        private bool DownloadNewElementsMinimalOnlyField;
        
        private bool IgnoreField;
        
        private bool OnlyCheckForExistNoDownloadField;
        
        private bool WantSingleElementOnlyField;
        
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
        internal OnlineBranchLibrarySingleBranchInfo[] BranchInfos {
            get {
                return this.BranchInfosField;
            }
            set {
                this.BranchInfosField = value;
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
        internal bool Ignore {
            get {
                return this.IgnoreField;
            }
            set {
                this.IgnoreField = value;
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        internal bool OnlyCheckForExistNoDownload {
            get {
                return this.OnlyCheckForExistNoDownloadField;
            }
            set {
                this.OnlyCheckForExistNoDownloadField = value;
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        internal bool WantSingleElementOnly {
            get {
                return this.WantSingleElementOnlyField;
            }
            set {
                this.WantSingleElementOnlyField = value;
            }
        }
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("Microsoft.Tools.ServiceModel.Svcutil", "2.1.0")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Runtime.Serialization.DataContractAttribute(Name="SafeApplicationEnvironmentInformation", Namespace="http://schemas.datacontract.org/2004/07/NorvoFen.BackendWebApplication.SoapServ" +
        "ices.WebServicesInformations")]
    internal partial class SafeApplicationEnvironmentInformation : object {
        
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
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Runtime.Serialization.DataContractAttribute(Name="SimpleOnlineLayoutLibraryDownloadLayoutInformation", Namespace="http://schemas.datacontract.org/2004/07/NorvoFen.BackendWebApplication.SoapServ" +
        "ices.WebServicesInformations.OnlineLayoutLibrary")]
    internal partial class SimpleOnlineLayoutLibraryDownloadLayoutInformation : object {
        
        private InfoValue[] AdditionalInfosField;
        
        private bool DontAddNewElementsField;
        
        private bool DownloadNewElementsMinimalOnlyField;
        
        private bool IgnoreField;
        
        private OnlineLayoutLibrarySingleLayoutInfo[] LayoutInfosField;
        
        private bool OnlyCheckForExistNoDownloadField;
        
        private bool WantSingleElementOnlyField;
        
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
        internal bool Ignore {
            get {
                return this.IgnoreField;
            }
            set {
                this.IgnoreField = value;
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        internal OnlineLayoutLibrarySingleLayoutInfo[] LayoutInfos {
            get {
                return this.LayoutInfosField;
            }
            set {
                this.LayoutInfosField = value;
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        internal bool OnlyCheckForExistNoDownload {
            get {
                return this.OnlyCheckForExistNoDownloadField;
            }
            set {
                this.OnlyCheckForExistNoDownloadField = value;
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        internal bool WantSingleElementOnly {
            get {
                return this.WantSingleElementOnlyField;
            }
            set {
                this.WantSingleElementOnlyField = value;
            }
        }
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("Microsoft.Tools.ServiceModel.Svcutil", "2.1.0")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Runtime.Serialization.DataContractAttribute(Name="SimpleOnlinePackagingGenericFolderLibraryDownloadLayoutInformation", Namespace="http://schemas.datacontract.org/2004/07/NorvoFen.BackendWebApplication.SoapServ" +
        "ices.WebServicesInformations.OnlinePackagingGenericFolderLibrary")]
    internal partial class SimpleOnlinePackagingGenericFolderLibraryDownloadLayoutInformation : object {
        
        private InfoValue[] AdditionalInfosField;
        
        private bool DontAddNewElementsField;
        
        private bool DownloadNewElementsMinimalOnlyField;
        
        private bool IgnoreField;
        
        private bool OnlyCheckForExistNoDownloadField;
        
        private OnlinePackagingGenericFolderLibrarySinglePackagingGenericFolderInfo[] PackagingGenericFolderInfosField;
        
        private bool WantSingleElementOnlyField;
        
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
        internal bool Ignore {
            get {
                return this.IgnoreField;
            }
            set {
                this.IgnoreField = value;
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        internal bool OnlyCheckForExistNoDownload {
            get {
                return this.OnlyCheckForExistNoDownloadField;
            }
            set {
                this.OnlyCheckForExistNoDownloadField = value;
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        internal OnlinePackagingGenericFolderLibrarySinglePackagingGenericFolderInfo[] PackagingGenericFolderInfos {
            get {
                return this.PackagingGenericFolderInfosField;
            }
            set {
                this.PackagingGenericFolderInfosField = value;
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        internal bool WantSingleElementOnly {
            get {
                return this.WantSingleElementOnlyField;
            }
            set {
                this.WantSingleElementOnlyField = value;
            }
        }
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("Microsoft.Tools.ServiceModel.Svcutil", "2.1.0")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Runtime.Serialization.DataContractAttribute(Name="SimpleOnlineProjectTemplateLibraryDownloadProjectTemplateInformation", Namespace="http://schemas.datacontract.org/2004/07/NorvoFen.BackendWebApplication.SoapServ" +
        "ices.WebServicesInformations.OnlineProjectTemplateLibrary")]
    internal partial class SimpleOnlineProjectTemplateLibraryDownloadProjectTemplateInformation : object {
        
        private InfoValue[] AdditionalInfosField;
        
        private bool DontAddNewElementsField;
        
        private bool DownloadNewElementsMinimalOnlyField;
        
        private bool IgnoreField;
        
        private bool OnlyCheckForExistNoDownloadField;
        
        private OnlineProjectTemplateLibrarySingleProjectTemplateInfo[] ProjectTemplateInfosField;
        
        private bool WantSingleElementOnlyField;
        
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
        internal bool Ignore {
            get {
                return this.IgnoreField;
            }
            set {
                this.IgnoreField = value;
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        internal bool OnlyCheckForExistNoDownload {
            get {
                return this.OnlyCheckForExistNoDownloadField;
            }
            set {
                this.OnlyCheckForExistNoDownloadField = value;
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        internal OnlineProjectTemplateLibrarySingleProjectTemplateInfo[] ProjectTemplateInfos {
            get {
                return this.ProjectTemplateInfosField;
            }
            set {
                this.ProjectTemplateInfosField = value;
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        internal bool WantSingleElementOnly {
            get {
                return this.WantSingleElementOnlyField;
            }
            set {
                this.WantSingleElementOnlyField = value;
            }
        }
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("Microsoft.Tools.ServiceModel.Svcutil", "2.1.0")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Runtime.Serialization.DataContractAttribute(Name="SimpleOnlinePackagingShopLibraryDownloadInformation", Namespace="http://schemas.datacontract.org/2004/07/NorvoFen.BackendWebApplication.SoapServ" +
        "ices.WebServicesInformations.OnlinePackagingShopLibrary")]
    internal partial class SimpleOnlinePackagingShopLibraryDownloadInformation : object {
        
        private InfoValue[] AdditionalInfosField;
        
        private bool DontAddNewElementsField;
        
        private bool DownloadNewElementsMinimalOnlyField;
        
        private bool IgnoreField;
        
        private bool OnlyCheckForExistNoDownloadField;
        
        private OnlinePackagingShopLibrarySingleFolderInfo[] PackagingFolderInfosField;
        
        private bool WantSingleElementOnlyField;
        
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
        internal bool Ignore {
            get {
                return this.IgnoreField;
            }
            set {
                this.IgnoreField = value;
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        internal bool OnlyCheckForExistNoDownload {
            get {
                return this.OnlyCheckForExistNoDownloadField;
            }
            set {
                this.OnlyCheckForExistNoDownloadField = value;
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        internal OnlinePackagingShopLibrarySingleFolderInfo[] PackagingFolderInfos {
            get {
                return this.PackagingFolderInfosField;
            }
            set {
                this.PackagingFolderInfosField = value;
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        internal bool WantSingleElementOnly {
            get {
                return this.WantSingleElementOnlyField;
            }
            set {
                this.WantSingleElementOnlyField = value;
            }
        }
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("Microsoft.Tools.ServiceModel.Svcutil", "2.1.0")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Runtime.Serialization.DataContractAttribute(Name="SimpleOnlineWidgetLibraryDownloadWidgetInformation", Namespace="http://schemas.datacontract.org/2004/07/NorvoFen.BackendWebApplication.SoapServ" +
        "ices.WebServicesInformations.OnlineWidgetLibrary")]
    internal partial class SimpleOnlineWidgetLibraryDownloadWidgetInformation : object {
        
        private InfoValue[] AdditionalInfosField;
        
        private bool DontAddNewElementsField;
        
        private bool DownloadNewElementsMinimalOnlyField;
        
        private bool IgnoreField;
        
        private bool OnlyCheckForExistNoDownloadField;
        
        private bool WantSingleElementOnlyField;
        
        private OnlineWidgetLibrarySingleWidgetInfo[] WidgetInfosField;
        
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
        internal bool Ignore {
            get {
                return this.IgnoreField;
            }
            set {
                this.IgnoreField = value;
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        internal bool OnlyCheckForExistNoDownload {
            get {
                return this.OnlyCheckForExistNoDownloadField;
            }
            set {
                this.OnlyCheckForExistNoDownloadField = value;
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        internal bool WantSingleElementOnly {
            get {
                return this.WantSingleElementOnlyField;
            }
            set {
                this.WantSingleElementOnlyField = value;
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        internal OnlineWidgetLibrarySingleWidgetInfo[] WidgetInfos {
            get {
                return this.WidgetInfosField;
            }
            set {
                this.WidgetInfosField = value;
            }
        }
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("Microsoft.Tools.ServiceModel.Svcutil", "2.1.0")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Runtime.Serialization.DataContractAttribute(Name="InfoValue", Namespace="http://schemas.datacontract.org/2004/07/BackendServerRuntime.Database.Models")]
    internal partial class InfoValue : object {
        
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
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Runtime.Serialization.DataContractAttribute(Name="OnlineArticleGroupLibrarySingleArticleGroupInfo", Namespace="http://schemas.datacontract.org/2004/07/NorvoFen.BackendWebApplication.SoapServ" +
        "ices.WebServicesInformations.OnlineArticleGroupLibrary")]
    internal partial class OnlineArticleGroupLibrarySingleArticleGroupInfo : object {
        
        private InfoValue[] AdditionalInfosField;
        
        private string ArticleGroupFolderNameField;
        
        private string ArticleGroupIDField;
        
        private string HaveArticleGroupVersionNumberField;
        
        private bool IsIncompleteField;
        
        private bool UseOnlyWhileCheckingForNewArticleGroupsField;
        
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
        internal string ArticleGroupFolderName {
            get {
                return this.ArticleGroupFolderNameField;
            }
            set {
                this.ArticleGroupFolderNameField = value;
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        internal string ArticleGroupID {
            get {
                return this.ArticleGroupIDField;
            }
            set {
                this.ArticleGroupIDField = value;
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        internal string HaveArticleGroupVersionNumber {
            get {
                return this.HaveArticleGroupVersionNumberField;
            }
            set {
                this.HaveArticleGroupVersionNumberField = value;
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
        internal bool UseOnlyWhileCheckingForNewArticleGroups {
            get {
                return this.UseOnlyWhileCheckingForNewArticleGroupsField;
            }
            set {
                this.UseOnlyWhileCheckingForNewArticleGroupsField = value;
            }
        }
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("Microsoft.Tools.ServiceModel.Svcutil", "2.1.0")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Runtime.Serialization.DataContractAttribute(Name="OnlineBranchLibrarySingleBranchInfo", Namespace="http://schemas.datacontract.org/2004/07/NorvoFen.BackendWebApplication.SoapServ" +
        "ices.WebServicesInformations.OnlineBranchLibrary")]
    internal partial class OnlineBranchLibrarySingleBranchInfo : object {
        
        private InfoValue[] AdditionalInfosField;
        
        private string BranchFileNameField;
        
        private string BranchIDField;
        
        private string HaveBranchVersionNumberField;
        
        private bool UseOnlyWhileCheckingForNewBranchesField;
        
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
        internal string BranchFileName {
            get {
                return this.BranchFileNameField;
            }
            set {
                this.BranchFileNameField = value;
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        internal string BranchID {
            get {
                return this.BranchIDField;
            }
            set {
                this.BranchIDField = value;
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        internal string HaveBranchVersionNumber {
            get {
                return this.HaveBranchVersionNumberField;
            }
            set {
                this.HaveBranchVersionNumberField = value;
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        internal bool UseOnlyWhileCheckingForNewBranches {
            get {
                return this.UseOnlyWhileCheckingForNewBranchesField;
            }
            set {
                this.UseOnlyWhileCheckingForNewBranchesField = value;
            }
        }
    }
}
