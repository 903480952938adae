namespace ServiceReferenceCumulatedComponentsUpgrader {
    
    
    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("Microsoft.Tools.ServiceModel.Svcutil", "2.1.0")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.Runtime.Serialization.DataContractAttribute(Name="OnlineLayoutLibrarySingleLayoutInfo", Namespace="http://schemas.datacontract.org/2004/07/NorvoFen.BackendWebApplication.SoapServices.We" +
        "bServicesInformations.OnlineLayoutLibrary")]
    internal class OnlineLayoutLibrarySingleLayoutInfo : object {
        
        private InfoValue[] AdditionalInfosField;

        private string HaveLayoutVersionNumberField;

        private bool IsIncompleteField;

        private string LayoutFolderNameField;

        private string LayoutIDField;

        private bool UseOnlyWhileCheckingForNewLayoutsField;
        
        /// <remarks/>
        [System.Runtime.Serialization.DataMemberAttribute()]
        internal InfoValue[] AdditionalInfos {
            get {
                return this.AdditionalInfosField;
            }
            set {
                this.AdditionalInfosField = value;
            }
        }
        
        /// <remarks/>
        [System.Runtime.Serialization.DataMemberAttribute()]
        internal string HaveLayoutVersionNumber {
            get {
                return this.HaveLayoutVersionNumberField;
            }
            set {
                this.HaveLayoutVersionNumberField = value;
            }
        }

        /// <remarks/>
        [System.Runtime.Serialization.DataMemberAttribute()]
        internal bool IsIncomplete {
            get {
                return this.IsIncompleteField;
            }
            set {
                this.IsIncompleteField = value;
            }
        }

        /// <remarks/>
        [System.Runtime.Serialization.DataMemberAttribute()]
        internal string LayoutFolderName {
            get {
                return this.LayoutFolderNameField;
            }
            set {
                this.LayoutFolderNameField = value;
            }
        }

        /// <remarks/>
        [System.Runtime.Serialization.DataMemberAttribute()]
        internal string LayoutID {
            get {
                return this.LayoutIDField;
            }
            set {
                this.LayoutIDField = value;
            }
        }

        /// <remarks/>
        [System.Runtime.Serialization.DataMemberAttribute()]
        internal bool UseOnlyWhileCheckingForNewLayouts {
            get {
                return this.UseOnlyWhileCheckingForNewLayoutsField;
            }
            set {
                this.UseOnlyWhileCheckingForNewLayoutsField = value;
            }
        }
    }
    
    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("Microsoft.Tools.ServiceModel.Svcutil", "2.1.0")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.Runtime.Serialization.DataContractAttribute(Name="OnlinePackagingGenericFolderLibrarySinglePackagingGenericFolderInfo", Namespace="http://schemas.datacontract.org/2004/07/NorvoFen.BackendWebApplication.SoapServices.We" +
        "bServicesInformations.OnlinePackagingGenericFolderLibrary")]
    internal class OnlinePackagingGenericFolderLibrarySinglePackagingGenericFolderInfo : object {
        
        private InfoValue[] AdditionalInfosField;

        private GenericFolderInfoSingleFileInfo[] FileInfosField;

        private string HaveVersionNumberField;

        private string PackagingGenericFolderIDField;

        private string RelativeContentFolderNameField;
        
        /// <remarks/>
        [System.Runtime.Serialization.DataMemberAttribute()]
        internal InfoValue[] AdditionalInfos {
            get {
                return this.AdditionalInfosField;
            }
            set {
                this.AdditionalInfosField = value;
            }
        }
        
        /// <remarks/>
        [System.Runtime.Serialization.DataMemberAttribute()]
        internal GenericFolderInfoSingleFileInfo[] FileInfos {
            get {
                return this.FileInfosField;
            }
            set {
                this.FileInfosField = value;
            }
        }

        /// <remarks/>
        [System.Runtime.Serialization.DataMemberAttribute()]
        internal string HaveVersionNumber {
            get {
                return this.HaveVersionNumberField;
            }
            set {
                this.HaveVersionNumberField = value;
            }
        }

        /// <remarks/>
        [System.Runtime.Serialization.DataMemberAttribute()]
        internal string PackagingGenericFolderID {
            get {
                return this.PackagingGenericFolderIDField;
            }
            set {
                this.PackagingGenericFolderIDField = value;
            }
        }

        /// <remarks/>
        [System.Runtime.Serialization.DataMemberAttribute()]
        internal string RelativeContentFolderName {
            get {
                return this.RelativeContentFolderNameField;
            }
            set {
                this.RelativeContentFolderNameField = value;
            }
        }
    }
    
    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("Microsoft.Tools.ServiceModel.Svcutil", "2.1.0")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.Runtime.Serialization.DataContractAttribute(Name="GenericFolderInfoSingleFileInfo", Namespace="http://schemas.datacontract.org/2004/07/NorvoFen.BackendWebApplication.SoapServices.We" +
        "bServicesInformations.OnlinePackagingGenericFolderLibrary")]
    internal class GenericFolderInfoSingleFileInfo : object {
        
        private System.DateTime FileLastModifiedField;

        private string FileNameField;

        private long FileSizeField;

        private string RelativeFolderPathField;
        
        /// <remarks/>
        [System.Runtime.Serialization.DataMemberAttribute()]
        internal System.DateTime FileLastModified {
            get {
                return this.FileLastModifiedField;
            }
            set {
                this.FileLastModifiedField = value;
            }
        }
        
        /// <remarks/>
        [System.Runtime.Serialization.DataMemberAttribute()]
        internal string FileName {
            get {
                return this.FileNameField;
            }
            set {
                this.FileNameField = value;
            }
        }
        
        /// <remarks/>
        [System.Runtime.Serialization.DataMemberAttribute()]
        internal long FileSize {
            get {
                return this.FileSizeField;
            }
            set {
                this.FileSizeField = value;
            }
        }
        
        /// <remarks/>
        [System.Runtime.Serialization.DataMemberAttribute()]
        internal string RelativeFolderPath {
            get {
                return this.RelativeFolderPathField;
            }
            set {
                this.RelativeFolderPathField = value;
            }
        }
    }
    
    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("Microsoft.Tools.ServiceModel.Svcutil", "2.1.0")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.Runtime.Serialization.DataContractAttribute(Name="OnlineProjectTemplateLibrarySingleProjectTemplateInfo", Namespace="http://schemas.datacontract.org/2004/07/NorvoFen.BackendWebApplication.SoapServices.We" +
        "bServicesInformations.OnlineProjectTemplateLibrary")]
    internal class OnlineProjectTemplateLibrarySingleProjectTemplateInfo : object {
        
        private InfoValue[] AdditionalInfosField;

        private string HaveProjectTemplateVersionNumberField;

        private bool IsIncompleteField;

        private string ProjectTemplateFolderNameField;

        private string ProjectTemplateIDField;

        private bool UseOnlyWhileCheckingForNewProjectTemplatesField;
        
        /// <remarks/>
        [System.Runtime.Serialization.DataMemberAttribute()]
        internal InfoValue[] AdditionalInfos {
            get {
                return this.AdditionalInfosField;
            }
            set {
                this.AdditionalInfosField = value;
            }
        }
        
        /// <remarks/>
        [System.Runtime.Serialization.DataMemberAttribute()]
        internal string HaveProjectTemplateVersionNumber {
            get {
                return this.HaveProjectTemplateVersionNumberField;
            }
            set {
                this.HaveProjectTemplateVersionNumberField = value;
            }
        }

        /// <remarks/>
        [System.Runtime.Serialization.DataMemberAttribute()]
        internal bool IsIncomplete {
            get {
                return this.IsIncompleteField;
            }
            set {
                this.IsIncompleteField = value;
            }
        }

        /// <remarks/>
        [System.Runtime.Serialization.DataMemberAttribute()]
        internal string ProjectTemplateFolderName {
            get {
                return this.ProjectTemplateFolderNameField;
            }
            set {
                this.ProjectTemplateFolderNameField = value;
            }
        }

        /// <remarks/>
        [System.Runtime.Serialization.DataMemberAttribute()]
        internal string ProjectTemplateID {
            get {
                return this.ProjectTemplateIDField;
            }
            set {
                this.ProjectTemplateIDField = value;
            }
        }

        /// <remarks/>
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
    
    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("Microsoft.Tools.ServiceModel.Svcutil", "2.1.0")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.Runtime.Serialization.DataContractAttribute(Name="OnlinePackagingShopLibrarySingleFolderInfo", Namespace="http://schemas.datacontract.org/2004/07/NorvoFen.BackendWebApplication.SoapServices.We" +
        "bServicesInformations.OnlinePackagingShopLibrary")]
    internal class OnlinePackagingShopLibrarySingleFolderInfo : object {
        
        private InfoValue[] AdditionalInfosField;

        private ShopFolderInfoSingleFileInfo[] FileInfosField;

        private string HaveVersionNumberField;

        private string PackagingGenericFolderIDField;

        private string RelativeContentFolderNameField;
        
        /// <remarks/>
        [System.Runtime.Serialization.DataMemberAttribute()]
        internal InfoValue[] AdditionalInfos {
            get {
                return this.AdditionalInfosField;
            }
            set {
                this.AdditionalInfosField = value;
            }
        }
        
        /// <remarks/>
        [System.Runtime.Serialization.DataMemberAttribute()]
        internal ShopFolderInfoSingleFileInfo[] FileInfos {
            get {
                return this.FileInfosField;
            }
            set {
                this.FileInfosField = value;
            }
        }

        /// <remarks/>
        [System.Runtime.Serialization.DataMemberAttribute()]
        internal string HaveVersionNumber {
            get {
                return this.HaveVersionNumberField;
            }
            set {
                this.HaveVersionNumberField = value;
            }
        }

        /// <remarks/>
        [System.Runtime.Serialization.DataMemberAttribute()]
        internal string PackagingGenericFolderID {
            get {
                return this.PackagingGenericFolderIDField;
            }
            set {
                this.PackagingGenericFolderIDField = value;
            }
        }

        /// <remarks/>
        [System.Runtime.Serialization.DataMemberAttribute()]
        internal string RelativeContentFolderName {
            get {
                return this.RelativeContentFolderNameField;
            }
            set {
                this.RelativeContentFolderNameField = value;
            }
        }
    }
    
    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("Microsoft.Tools.ServiceModel.Svcutil", "2.1.0")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.Runtime.Serialization.DataContractAttribute(Name="ShopFolderInfoSingleFileInfo", Namespace="http://schemas.datacontract.org/2004/07/NorvoFen.BackendWebApplication.SoapServices.We" +
        "bServicesInformations.OnlinePackagingShopLibrary")]
    internal class ShopFolderInfoSingleFileInfo : object {
        
        private System.DateTime FileLastModifiedField;

        private string FileNameField;

        private long FileSizeField;

        private string RelativeFolderPathField;
        
        /// <remarks/>
        [System.Runtime.Serialization.DataMemberAttribute()]
        internal System.DateTime FileLastModified {
            get {
                return this.FileLastModifiedField;
            }
            set {
                this.FileLastModifiedField = value;
            }
        }
        
        /// <remarks/>
        [System.Runtime.Serialization.DataMemberAttribute()]
        internal string FileName {
            get {
                return this.FileNameField;
            }
            set {
                this.FileNameField = value;
            }
        }
        
        /// <remarks/>
        [System.Runtime.Serialization.DataMemberAttribute()]
        internal long FileSize {
            get {
                return this.FileSizeField;
            }
            set {
                this.FileSizeField = value;
            }
        }
        
        /// <remarks/>
        [System.Runtime.Serialization.DataMemberAttribute()]
        internal string RelativeFolderPath {
            get {
                return this.RelativeFolderPathField;
            }
            set {
                this.RelativeFolderPathField = value;
            }
        }
    }
    
    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("Microsoft.Tools.ServiceModel.Svcutil", "2.1.0")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.Runtime.Serialization.DataContractAttribute(Name="OnlineWidgetLibrarySingleWidgetInfo", Namespace="http://schemas.datacontract.org/2004/07/NorvoFen.BackendWebApplication.SoapServices.We" +
        "bServicesInformations.OnlineWidgetLibrary")]
    internal class OnlineWidgetLibrarySingleWidgetInfo : object {
        
        private InfoValue[] AdditionalInfosField;

        private string HaveWidgetVersionNumberField;

        private bool IsIncompleteField;

        private string WidgetFolderNameField;

        private string WidgetIDField;
        
        /// <remarks/>
        [System.Runtime.Serialization.DataMemberAttribute()]
        internal InfoValue[] AdditionalInfos {
            get {
                return this.AdditionalInfosField;
            }
            set {
                this.AdditionalInfosField = value;
            }
        }
        
        /// <remarks/>
        [System.Runtime.Serialization.DataMemberAttribute()]
        internal string HaveWidgetVersionNumber {
            get {
                return this.HaveWidgetVersionNumberField;
            }
            set {
                this.HaveWidgetVersionNumberField = value;
            }
        }

        /// <remarks/>
        [System.Runtime.Serialization.DataMemberAttribute()]
        internal bool IsIncomplete {
            get {
                return this.IsIncompleteField;
            }
            set {
                this.IsIncompleteField = value;
            }
        }

        /// <remarks/>
        [System.Runtime.Serialization.DataMemberAttribute()]
        internal string WidgetFolderName {
            get {
                return this.WidgetFolderNameField;
            }
            set {
                this.WidgetFolderNameField = value;
            }
        }

        /// <remarks/>
        [System.Runtime.Serialization.DataMemberAttribute()]
        internal string WidgetID {
            get {
                return this.WidgetIDField;
            }
            set {
                this.WidgetIDField = value;
            }
        }
    }

    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("Microsoft.Tools.ServiceModel.Svcutil", "2.1.0")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.Runtime.Serialization.DataContractAttribute(Name="CumulatedComponentsUpdateCheckResult", Namespace="http://schemas.datacontract.org/2004/07/NorvoFen.BackendWebApplication.SoapServices.We" +
        "bServicesInformations.CumulatedComponentsUpdateChecking")]
    internal class CumulatedComponentsUpdateCheckResult : object {
        
        private InfoValue[] AdditionalInfosField;

        private OnlineArticleGroupLibrarySingleArticleGroupResult[] ArticleGroupResultsField;

        private OnlineBranchLibrarySingleBranchResult[] BranchResultsField;

        private OnlineLayoutLibrarySingleLayoutResult[] LayoutResultsField;

        private bool MustRebuildField;

        private bool NeedApplyLayoutField;

        private bool OnlyCheckForExistNoDownloadField;

        private OnlinePackagingGenericFolderLibrarySinglePackagingGenericFolderResult[] PackagingGenericFolderResultsField;

        private OnlineProjectTemplateLibrarySingleProjectTemplateResult[] ProjectTemplateResultsField;

        private OnlineWidgetLibrarySingleWidgetResult[] WidgetResultsField;
        
        /// <remarks/>
        [System.Runtime.Serialization.DataMemberAttribute()]
        internal InfoValue[] AdditionalInfos {
            get {
                return this.AdditionalInfosField;
            }
            set {
                this.AdditionalInfosField = value;
            }
        }
        
        /// <remarks/>
        [System.Runtime.Serialization.DataMemberAttribute()]
        internal OnlineArticleGroupLibrarySingleArticleGroupResult[] ArticleGroupResults {
            get {
                return this.ArticleGroupResultsField;
            }
            set {
                this.ArticleGroupResultsField = value;
            }
        }
        
        /// <remarks/>
        [System.Runtime.Serialization.DataMemberAttribute()]
        internal OnlineBranchLibrarySingleBranchResult[] BranchResults {
            get {
                return this.BranchResultsField;
            }
            set {
                this.BranchResultsField = value;
            }
        }
        
        /// <remarks/>
        [System.Runtime.Serialization.DataMemberAttribute()]
        internal OnlineLayoutLibrarySingleLayoutResult[] LayoutResults {
            get {
                return this.LayoutResultsField;
            }
            set {
                this.LayoutResultsField = value;
            }
        }
        
        /// <remarks/>
        [System.Runtime.Serialization.DataMemberAttribute()]
        internal bool MustRebuild {
            get {
                return this.MustRebuildField;
            }
            set {
                this.MustRebuildField = value;
            }
        }
        
        /// <remarks/>
        [System.Runtime.Serialization.DataMemberAttribute()]
        internal bool NeedApplyLayout {
            get {
                return this.NeedApplyLayoutField;
            }
            set {
                this.NeedApplyLayoutField = value;
            }
        }
        
        /// <remarks/>
        [System.Runtime.Serialization.DataMemberAttribute()]
        internal bool OnlyCheckForExistNoDownload {
            get {
                return this.OnlyCheckForExistNoDownloadField;
            }
            set {
                this.OnlyCheckForExistNoDownloadField = value;
            }
        }
        
        /// <remarks/>
        [System.Runtime.Serialization.DataMemberAttribute()]
        internal OnlinePackagingGenericFolderLibrarySinglePackagingGenericFolderResult[] PackagingGenericFolderResults {
            get {
                return this.PackagingGenericFolderResultsField;
            }
            set {
                this.PackagingGenericFolderResultsField = value;
            }
        }

        /// <remarks/>
        [System.Runtime.Serialization.DataMemberAttribute()]
        internal OnlineProjectTemplateLibrarySingleProjectTemplateResult[] ProjectTemplateResults {
            get {
                return this.ProjectTemplateResultsField;
            }
            set {
                this.ProjectTemplateResultsField = value;
            }
        }
        
        /// <remarks/>
        [System.Runtime.Serialization.DataMemberAttribute()]
        internal OnlineWidgetLibrarySingleWidgetResult[] WidgetResults {
            get {
                return this.WidgetResultsField;
            }
            set {
                this.WidgetResultsField = value;
            }
        }
    }
    
    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("Microsoft.Tools.ServiceModel.Svcutil", "2.1.0")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.Runtime.Serialization.DataContractAttribute(Name="OnlineArticleGroupLibrarySingleArticleGroupResult", Namespace="http://schemas.datacontract.org/2004/07/NorvoFen.BackendWebApplication.SoapServices.We" +
        "bServicesInformations.OnlineArticleGroupLibrary")]
    internal class OnlineArticleGroupLibrarySingleArticleGroupResult : object {
        
        private InfoValue[] AdditionalInfosField;

        private string ArticleGroupIDField;

        private byte[] ContentBytesField;

        private string ContentFolderNameField;

        private string DirectDownloadFromUrlField;

        private string IsVersionNumberField;

        private bool NotAllowedToSelectArticleGroupField;

        private bool YourVersionIsUpToDateField;
        
        /// <remarks/>
        [System.Runtime.Serialization.DataMemberAttribute()]
        internal InfoValue[] AdditionalInfos {
            get {
                return this.AdditionalInfosField;
            }
            set {
                this.AdditionalInfosField = value;
            }
        }
        
        /// <remarks/>
        [System.Runtime.Serialization.DataMemberAttribute()]
        internal string ArticleGroupID {
            get {
                return this.ArticleGroupIDField;
            }
            set {
                this.ArticleGroupIDField = value;
            }
        }
        
        /// <remarks/>
        [System.Runtime.Serialization.DataMemberAttribute(EmitDefaultValue=false)]
        internal byte[] ContentBytes {
            get {
                return this.ContentBytesField;
            }
            set {
                this.ContentBytesField = value;
            }
        }

        /// <remarks/>
        [System.Runtime.Serialization.DataMemberAttribute()]
        internal string ContentFolderName {
            get {
                return this.ContentFolderNameField;
            }
            set {
                this.ContentFolderNameField = value;
            }
        }
        
        /// <remarks/>
        [System.Runtime.Serialization.DataMemberAttribute()]
        internal string DirectDownloadFromUrl {
            get {
                return this.DirectDownloadFromUrlField;
            }
            set {
                this.DirectDownloadFromUrlField = value;
            }
        }
        
        /// <remarks/>
        [System.Runtime.Serialization.DataMemberAttribute()]
        internal string IsVersionNumber {
            get {
                return this.IsVersionNumberField;
            }
            set {
                this.IsVersionNumberField = value;
            }
        }
        
        /// <remarks/>
        [System.Runtime.Serialization.DataMemberAttribute()]
        internal bool NotAllowedToSelectArticleGroup {
            get {
                return this.NotAllowedToSelectArticleGroupField;
            }
            set {
                this.NotAllowedToSelectArticleGroupField = value;
            }
        }
        
        /// <remarks/>
        [System.Runtime.Serialization.DataMemberAttribute()]
        internal bool YourVersionIsUpToDate {
            get {
                return this.YourVersionIsUpToDateField;
            }
            set {
                this.YourVersionIsUpToDateField = value;
            }
        }
    }
    
    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("Microsoft.Tools.ServiceModel.Svcutil", "2.1.0")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.Runtime.Serialization.DataContractAttribute(Name="OnlineBranchLibrarySingleBranchResult", Namespace="http://schemas.datacontract.org/2004/07/NorvoFen.BackendWebApplication.SoapServices.We" +
        "bServicesInformations.OnlineBranchLibrary")]
    internal class OnlineBranchLibrarySingleBranchResult : object {
        
        private InfoValue[] AdditionalInfosField;

        private string BranchIDField;

        private byte[] ContentBytesField;

        private string ContentFileNameField;

        private string DirectDownloadFromUrlField;

        private string IsVersionNumberField;

        private bool NotAllowedToSelectBranchField;

        private bool YourVersionIsUpToDateField;
        
        /// <remarks/>
        [System.Runtime.Serialization.DataMemberAttribute()]
        internal InfoValue[] AdditionalInfos {
            get {
                return this.AdditionalInfosField;
            }
            set {
                this.AdditionalInfosField = value;
            }
        }
        
        /// <remarks/>
        [System.Runtime.Serialization.DataMemberAttribute()]
        internal string BranchID {
            get {
                return this.BranchIDField;
            }
            set {
                this.BranchIDField = value;
            }
        }
        
        /// <remarks/>
        [System.Runtime.Serialization.DataMemberAttribute(EmitDefaultValue=false)]
        internal byte[] ContentBytes {
            get {
                return this.ContentBytesField;
            }
            set {
                this.ContentBytesField = value;
            }
        }

        /// <remarks/>
        [System.Runtime.Serialization.DataMemberAttribute()]
        internal string ContentFileName {
            get {
                return this.ContentFileNameField;
            }
            set {
                this.ContentFileNameField = value;
            }
        }

        /// <remarks/>
        [System.Runtime.Serialization.DataMemberAttribute()]
        internal string DirectDownloadFromUrl {
            get {
                return this.DirectDownloadFromUrlField;
            }
            set {
                this.DirectDownloadFromUrlField = value;
            }
        }

        /// <remarks/>
        [System.Runtime.Serialization.DataMemberAttribute()]
        internal string IsVersionNumber {
            get {
                return this.IsVersionNumberField;
            }
            set {
                this.IsVersionNumberField = value;
            }
        }

        /// <remarks/>
        [System.Runtime.Serialization.DataMemberAttribute()]
        internal bool NotAllowedToSelectBranch {
            get {
                return this.NotAllowedToSelectBranchField;
            }
            set {
                this.NotAllowedToSelectBranchField = value;
            }
        }

        /// <remarks/>
        [System.Runtime.Serialization.DataMemberAttribute()]
        internal bool YourVersionIsUpToDate {
            get {
                return this.YourVersionIsUpToDateField;
            }
            set {
                this.YourVersionIsUpToDateField = value;
            }
        }
    }
    
    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("Microsoft.Tools.ServiceModel.Svcutil", "2.1.0")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.Runtime.Serialization.DataContractAttribute(Name="OnlineLayoutLibrarySingleLayoutResult", Namespace="http://schemas.datacontract.org/2004/07/NorvoFen.BackendWebApplication.SoapServices.We" +
        "bServicesInformations.OnlineLayoutLibrary")]
    internal class OnlineLayoutLibrarySingleLayoutResult : object {
        
        private InfoValue[] AdditionalInfosField;

        private byte[] ContentBytesField;

        private string ContentFolderNameField;

        private string DirectDownloadFromUrlField;

        private string IsVersionNumberField;

        private string LayoutIDField;

        private bool NotAllowedToSelectLayoutField;

        private bool YourVersionIsUpToDateField;
        
        /// <remarks/>
        [System.Runtime.Serialization.DataMemberAttribute()]
        internal InfoValue[] AdditionalInfos {
            get {
                return this.AdditionalInfosField;
            }
            set {
                this.AdditionalInfosField = value;
            }
        }
        
        /// <remarks/>
        [System.Runtime.Serialization.DataMemberAttribute(EmitDefaultValue=false)]
        internal byte[] ContentBytes {
            get {
                return this.ContentBytesField;
            }
            set {
                this.ContentBytesField = value;
            }
        }
        
        /// <remarks/>
        [System.Runtime.Serialization.DataMemberAttribute()]
        internal string ContentFolderName {
            get {
                return this.ContentFolderNameField;
            }
            set {
                this.ContentFolderNameField = value;
            }
        }
        
        /// <remarks/>
        [System.Runtime.Serialization.DataMemberAttribute()]
        internal string DirectDownloadFromUrl {
            get {
                return this.DirectDownloadFromUrlField;
            }
            set {
                this.DirectDownloadFromUrlField = value;
            }
        }
        
        /// <remarks/>
        [System.Runtime.Serialization.DataMemberAttribute()]
        internal string IsVersionNumber {
            get {
                return this.IsVersionNumberField;
            }
            set {
                this.IsVersionNumberField = value;
            }
        }
        
        /// <remarks/>
        [System.Runtime.Serialization.DataMemberAttribute()]
        internal string LayoutID {
            get {
                return this.LayoutIDField;
            }
            set {
                this.LayoutIDField = value;
            }
        }
        
        /// <remarks/>
        [System.Runtime.Serialization.DataMemberAttribute()]
        internal bool NotAllowedToSelectLayout {
            get {
                return this.NotAllowedToSelectLayoutField;
            }
            set {
                this.NotAllowedToSelectLayoutField = value;
            }
        }
        
        /// <remarks/>
        [System.Runtime.Serialization.DataMemberAttribute()]
        internal bool YourVersionIsUpToDate {
            get {
                return this.YourVersionIsUpToDateField;
            }
            set {
                this.YourVersionIsUpToDateField = value;
            }
        }
    }
    
    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("Microsoft.Tools.ServiceModel.Svcutil", "2.1.0")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.Runtime.Serialization.DataContractAttribute(Name="OnlinePackagingGenericFolderLibrarySinglePackagingGenericFolderResult", Namespace="http://schemas.datacontract.org/2004/07/NorvoFen.BackendWebApplication.SoapServices.We" +
        "bServicesInformations.OnlinePackagingGenericFolderLibrary")]
    internal class OnlinePackagingGenericFolderLibrarySinglePackagingGenericFolderResult : object {
        
        private InfoValue[] AdditionalInfosField;

        private byte[] ContentBytesField;

        private bool DeleteDestinationContentBeforeCopyingNewField;

        private string DirectDownloadFromUrlField;

        private string IsVersionNumberField;

        private string PackagingGenericFolderIDField;

        private string RelativeContentFolderNameField;

        private bool YourVersionIsUpToDateField;
        
        /// <remarks/>
        [System.Runtime.Serialization.DataMemberAttribute()]
        internal InfoValue[] AdditionalInfos {
            get {
                return this.AdditionalInfosField;
            }
            set {
                this.AdditionalInfosField = value;
            }
        }
        
        /// <remarks/>
        [System.Runtime.Serialization.DataMemberAttribute(EmitDefaultValue=false)]
        internal byte[] ContentBytes {
            get {
                return this.ContentBytesField;
            }
            set {
                this.ContentBytesField = value;
            }
        }
        
        /// <remarks/>
        [System.Runtime.Serialization.DataMemberAttribute()]
        internal bool DeleteDestinationContentBeforeCopyingNew {
            get {
                return this.DeleteDestinationContentBeforeCopyingNewField;
            }
            set {
                this.DeleteDestinationContentBeforeCopyingNewField = value;
            }
        }
        
        /// <remarks/>
        [System.Runtime.Serialization.DataMemberAttribute()]
        internal string DirectDownloadFromUrl {
            get {
                return this.DirectDownloadFromUrlField;
            }
            set {
                this.DirectDownloadFromUrlField = value;
            }
        }
        
        /// <remarks/>
        [System.Runtime.Serialization.DataMemberAttribute()]
        internal string IsVersionNumber {
            get {
                return this.IsVersionNumberField;
            }
            set {
                this.IsVersionNumberField = value;
            }
        }
        
        /// <remarks/>
        [System.Runtime.Serialization.DataMemberAttribute()]
        internal string PackagingGenericFolderID {
            get {
                return this.PackagingGenericFolderIDField;
            }
            set {
                this.PackagingGenericFolderIDField = value;
            }
        }
        
        /// <remarks/>
        [System.Runtime.Serialization.DataMemberAttribute()]
        internal string RelativeContentFolderName {
            get {
                return this.RelativeContentFolderNameField;
            }
            set {
                this.RelativeContentFolderNameField = value;
            }
        }
        
        /// <remarks/>
        [System.Runtime.Serialization.DataMemberAttribute()]
        internal bool YourVersionIsUpToDate {
            get {
                return this.YourVersionIsUpToDateField;
            }
            set {
                this.YourVersionIsUpToDateField = value;
            }
        }
    }
    
    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("Microsoft.Tools.ServiceModel.Svcutil", "2.1.0")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.Runtime.Serialization.DataContractAttribute(Name="OnlineProjectTemplateLibrarySingleProjectTemplateResult", Namespace="http://schemas.datacontract.org/2004/07/NorvoFen.BackendWebApplication.SoapServices.We" +
        "bServicesInformations.OnlineProjectTemplateLibrary")]
    internal class OnlineProjectTemplateLibrarySingleProjectTemplateResult : object {
        
        private InfoValue[] AdditionalInfosField;

        private byte[] ContentBytesField;

        private string ContentFolderNameField;

        private string DirectDownloadFromUrlField;

        private string IsVersionNumberField;

        private bool NotAllowedToSelectProjectTemplateField;

        private string ProjectTemplateIDField;

        private bool YourVersionIsUpToDateField;
        
        /// <remarks/>
        [System.Runtime.Serialization.DataMemberAttribute()]
        internal InfoValue[] AdditionalInfos {
            get {
                return this.AdditionalInfosField;
            }
            set {
                this.AdditionalInfosField = value;
            }
        }
        
        /// <remarks/>
        [System.Runtime.Serialization.DataMemberAttribute(EmitDefaultValue=false)]
        internal byte[] ContentBytes {
            get {
                return this.ContentBytesField;
            }
            set {
                this.ContentBytesField = value;
            }
        }
        
        /// <remarks/>
        [System.Runtime.Serialization.DataMemberAttribute()]
        internal string ContentFolderName {
            get {
                return this.ContentFolderNameField;
            }
            set {
                this.ContentFolderNameField = value;
            }
        }
        
        /// <remarks/>
        [System.Runtime.Serialization.DataMemberAttribute()]
        internal string DirectDownloadFromUrl {
            get {
                return this.DirectDownloadFromUrlField;
            }
            set {
                this.DirectDownloadFromUrlField = value;
            }
        }
        
        /// <remarks/>
        [System.Runtime.Serialization.DataMemberAttribute()]
        internal string IsVersionNumber {
            get {
                return this.IsVersionNumberField;
            }
            set {
                this.IsVersionNumberField = value;
            }
        }
        
        /// <remarks/>
        [System.Runtime.Serialization.DataMemberAttribute()]
        internal bool NotAllowedToSelectProjectTemplate {
            get {
                return this.NotAllowedToSelectProjectTemplateField;
            }
            set {
                this.NotAllowedToSelectProjectTemplateField = value;
            }
        }

        /// <remarks/>
        [System.Runtime.Serialization.DataMemberAttribute()]
        internal string ProjectTemplateID {
            get {
                return this.ProjectTemplateIDField;
            }
            set {
                this.ProjectTemplateIDField = value;
            }
        }
        
        /// <remarks/>
        [System.Runtime.Serialization.DataMemberAttribute()]
        internal bool YourVersionIsUpToDate {
            get {
                return this.YourVersionIsUpToDateField;
            }
            set {
                this.YourVersionIsUpToDateField = value;
            }
        }
    }
}
