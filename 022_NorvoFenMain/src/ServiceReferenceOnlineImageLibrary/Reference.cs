namespace ServiceReferenceOnlineImageLibrary {
    [System.Diagnostics.DebuggerStepThrough()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("Microsoft.Tools.ServiceModel.Svcutil", "2.1.0")]
    [System.Runtime.Serialization.DataContractAttribute(Name="OnlineImageLibraryPingInformation", Namespace="http://schemas.datacontract.org/2004/07/NorvoFen.BackendWebApplication.So" +
        "apServices.WebServicesInformations.OnlineImageLibrary")]
    internal class OnlineImageLibraryPingInformation : object {
        private InfoValue[] AdditionalInfosField;
        private string ApiKeyField;
        private SafeApplicationEnvironmentInformation EnvironmentInfoField;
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
        internal SafeApplicationEnvironmentInformation EnvironmentInfo {
            get {
                return this.EnvironmentInfoField;
            }
            set {
                this.EnvironmentInfoField = value;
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
    
    [System.Diagnostics.DebuggerStepThrough()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("Microsoft.Tools.ServiceModel.Svcutil", "2.1.0")]
    [System.Runtime.Serialization.DataContractAttribute(Name="SafeApplicationEnvironmentInformation", Namespace="http://schemas.datacontract.org/2004/07/NorvoFen.BackendWebApplication.So" +
        "apServices.WebServicesInformations")]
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
    
    [System.Diagnostics.DebuggerStepThrough()]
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
    
    [System.Diagnostics.DebuggerStepThrough()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("Microsoft.Tools.ServiceModel.Svcutil", "2.1.0")]
    [System.Runtime.Serialization.DataContractAttribute(Name="OnlineImageLibraryPingResult", Namespace="http://schemas.datacontract.org/2004/07/NorvoFen.BackendWebApplication.So" +
        "apServices.WebServicesInformations.OnlineImageLibrary")]
    internal class OnlineImageLibraryPingResult : object {
        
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
    
    [System.Diagnostics.DebuggerStepThrough()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("Microsoft.Tools.ServiceModel.Svcutil", "2.1.0")]
    [System.Runtime.Serialization.DataContractAttribute(Name="OnlineImageLibraryCategoriesInformation", Namespace="http://schemas.datacontract.org/2004/07/NorvoFen.BackendWebApplication.So" +
        "apServices.WebServicesInformations.OnlineImageLibrary")]
    internal class OnlineImageLibraryCategoriesInformation : object {
        
        private InfoValue[] AdditionalInfosField;
        
        private string ApiKeyField;
        
        private SafeApplicationEnvironmentInformation EnvironmentInfoField;
        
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
        internal SafeApplicationEnvironmentInformation EnvironmentInfo {
            get {
                return this.EnvironmentInfoField;
            }
            set {
                this.EnvironmentInfoField = value;
            }
        }
    }
    
    [System.Diagnostics.DebuggerStepThrough()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("Microsoft.Tools.ServiceModel.Svcutil", "2.1.0")]
    [System.Runtime.Serialization.DataContractAttribute(Name="OnlineImageLibraryCategoriesResult", Namespace="http://schemas.datacontract.org/2004/07/NorvoFen.BackendWebApplication.So" +
        "apServices.WebServicesInformations.OnlineImageLibrary")]
    internal class OnlineImageLibraryCategoriesResult : object {
        
        private InfoValue[] AdditionalInfosField;
        
        private OnlineImageLibraryCategory[] CategoriesField;
        
        private int MaxImageCountDownloadInOneBatchField;
        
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
        internal OnlineImageLibraryCategory[] Categories {
            get {
                return this.CategoriesField;
            }
            set {
                this.CategoriesField = value;
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        internal int MaxImageCountDownloadInOneBatch {
            get {
                return this.MaxImageCountDownloadInOneBatchField;
            }
            set {
                this.MaxImageCountDownloadInOneBatchField = value;
            }
        }
    }
    
    [System.Diagnostics.DebuggerStepThrough()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("Microsoft.Tools.ServiceModel.Svcutil", "2.1.0")]
    [System.Runtime.Serialization.DataContractAttribute(Name="OnlineImageLibraryCategory", Namespace="http://schemas.datacontract.org/2004/07/BackendServerRuntime.BusinessLogic.Onl" +
        "ineImageLibrary.ContentEntities")]
    internal class OnlineImageLibraryCategory : object {
        
        private InfoValue[] AdditionalInfosField;
        
        private int IDField;
        
        private int ImageCountField;
        
        private string NameField;
        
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
        internal int ID {
            get {
                return this.IDField;
            }
            set {
                this.IDField = value;
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        internal int ImageCount {
            get {
                return this.ImageCountField;
            }
            set {
                this.ImageCountField = value;
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        internal string Name {
            get {
                return this.NameField;
            }
            set {
                this.NameField = value;
            }
        }
    }
    
    [System.Diagnostics.DebuggerStepThrough()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("Microsoft.Tools.ServiceModel.Svcutil", "2.1.0")]
    [System.Runtime.Serialization.DataContractAttribute(Name="OnlineImageLibraryImageDefinitionsInformation", Namespace="http://schemas.datacontract.org/2004/07/NorvoFen.BackendWebApplication.So" +
        "apServices.WebServicesInformations.OnlineImageLibrary")]
    internal class OnlineImageLibraryImageDefinitionsInformation : object {
        
        private InfoValue[] AdditionalInfosField;
        
        private string ApiKeyField;
        
        private int CategoryIDField;
        
        private int CountField;
        
        private SafeApplicationEnvironmentInformation EnvironmentInfoField;
        
        private string SearchTermField;
        
        private int StartIndexField;
        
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
        internal int CategoryID {
            get {
                return this.CategoryIDField;
            }
            set {
                this.CategoryIDField = value;
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        internal int Count {
            get {
                return this.CountField;
            }
            set {
                this.CountField = value;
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
        internal string SearchTerm {
            get {
                return this.SearchTermField;
            }
            set {
                this.SearchTermField = value;
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        internal int StartIndex {
            get {
                return this.StartIndexField;
            }
            set {
                this.StartIndexField = value;
            }
        }
    }
    
    [System.Diagnostics.DebuggerStepThrough()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("Microsoft.Tools.ServiceModel.Svcutil", "2.1.0")]
    [System.Runtime.Serialization.DataContractAttribute(Name="OnlineImageLibraryImageDefinitionsResult", Namespace="http://schemas.datacontract.org/2004/07/NorvoFen.BackendWebApplication.So" +
        "apServices.WebServicesInformations.OnlineImageLibrary")]
    internal class OnlineImageLibraryImageDefinitionsResult : object {
        
        private InfoValue[] AdditionalInfosField;
        
        private OnlineImageLibraryImageDefinition[] ImageDefinitionsField;
        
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
        internal OnlineImageLibraryImageDefinition[] ImageDefinitions {
            get {
                return this.ImageDefinitionsField;
            }
            set {
                this.ImageDefinitionsField = value;
            }
        }
    }
    
    [System.Diagnostics.DebuggerStepThrough()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("Microsoft.Tools.ServiceModel.Svcutil", "2.1.0")]
    [System.Runtime.Serialization.DataContractAttribute(Name="OnlineImageLibraryImageDefinition", Namespace="http://schemas.datacontract.org/2004/07/BackendServerRuntime.BusinessLogic.Onl" +
        "ineImageLibrary.ContentEntities")]
    internal class OnlineImageLibraryImageDefinition : object {
        
        private InfoValue[] AdditionalInfosField;
        
        private int CategoryIDField;
        
        private System.DateTime DateImportedField;
        
        private string DescriptionField;
        
        private string FileNameField;
        
        private long FileSizeField;
        
        private int FullHeightPixelField;
        
        private int FullWidthPixelField;
        
        private string HashField;
        
        private int IDField;
        
        private string NameField;
        
        private string OriginField;
        
        private int RequiredLicenseField;
        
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
        internal int CategoryID {
            get {
                return this.CategoryIDField;
            }
            set {
                this.CategoryIDField = value;
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        internal System.DateTime DateImported {
            get {
                return this.DateImportedField;
            }
            set {
                this.DateImportedField = value;
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        internal string Description {
            get {
                return this.DescriptionField;
            }
            set {
                this.DescriptionField = value;
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        internal string FileName {
            get {
                return this.FileNameField;
            }
            set {
                this.FileNameField = value;
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        internal long FileSize {
            get {
                return this.FileSizeField;
            }
            set {
                this.FileSizeField = value;
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        internal int FullHeightPixel {
            get {
                return this.FullHeightPixelField;
            }
            set {
                this.FullHeightPixelField = value;
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        internal int FullWidthPixel {
            get {
                return this.FullWidthPixelField;
            }
            set {
                this.FullWidthPixelField = value;
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        internal string Hash {
            get {
                return this.HashField;
            }
            set {
                this.HashField = value;
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        internal int ID {
            get {
                return this.IDField;
            }
            set {
                this.IDField = value;
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        internal string Name {
            get {
                return this.NameField;
            }
            set {
                this.NameField = value;
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        internal string Origin {
            get {
                return this.OriginField;
            }
            set {
                this.OriginField = value;
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        internal int RequiredLicense {
            get {
                return this.RequiredLicenseField;
            }
            set {
                this.RequiredLicenseField = value;
            }
        }
    }
    
    [System.Diagnostics.DebuggerStepThrough()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("Microsoft.Tools.ServiceModel.Svcutil", "2.1.0")]
    [System.Runtime.Serialization.DataContractAttribute(Name="OnlineImageLibraryImageDownloadInformation", Namespace="http://schemas.datacontract.org/2004/07/NorvoFen.BackendWebApplication.So" +
        "apServices.WebServicesInformations.OnlineImageLibrary")]
    internal class OnlineImageLibraryImageDownloadInformation : object {
        
        private InfoValue[] AdditionalInfosField;
        
        private string ApiKeyField;
        
        private SafeApplicationEnvironmentInformation EnvironmentInfoField;
        
        private int[] ImageIDsField;
        
        private int ImageVersionField;
        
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
        internal SafeApplicationEnvironmentInformation EnvironmentInfo {
            get {
                return this.EnvironmentInfoField;
            }
            set {
                this.EnvironmentInfoField = value;
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        internal int[] ImageIDs {
            get {
                return this.ImageIDsField;
            }
            set {
                this.ImageIDsField = value;
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        internal int ImageVersion {
            get {
                return this.ImageVersionField;
            }
            set {
                this.ImageVersionField = value;
            }
        }
    }
    
    [System.Diagnostics.DebuggerStepThrough()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("Microsoft.Tools.ServiceModel.Svcutil", "2.1.0")]
    [System.Runtime.Serialization.DataContractAttribute(Name="OnlineImageLibraryImageDownloadResult", Namespace="http://schemas.datacontract.org/2004/07/NorvoFen.BackendWebApplication.So" +
        "apServices.WebServicesInformations.OnlineImageLibrary")]
    internal class OnlineImageLibraryImageDownloadResult : object {
        
        private InfoValue[] AdditionalInfosField;
        
        private OnlineImageLibraryImageContent[] ImagesField;
        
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
        internal OnlineImageLibraryImageContent[] Images {
            get {
                return this.ImagesField;
            }
            set {
                this.ImagesField = value;
            }
        }
    }
    
    [System.Diagnostics.DebuggerStepThrough()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("Microsoft.Tools.ServiceModel.Svcutil", "2.1.0")]
    [System.Runtime.Serialization.DataContractAttribute(Name="OnlineImageLibraryImageContent", Namespace="http://schemas.datacontract.org/2004/07/BackendServerRuntime.BusinessLogic.Onl" +
        "ineImageLibrary.ContentEntities")]
    internal class OnlineImageLibraryImageContent : object {
        
        private InfoValue[] AdditionalInfosField;
        
        private byte[] ContentField;
        
        private string FileNameField;
        
        private int IDField;
        
        private int ImageVersionField;
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        internal InfoValue[] AdditionalInfos {
            get {
                return this.AdditionalInfosField;
            }
            set {
                this.AdditionalInfosField = value;
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(EmitDefaultValue=false)]
        internal byte[] Content {
            get {
                return this.ContentField;
            }
            set {
                this.ContentField = value;
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        internal string FileName {
            get {
                return this.FileNameField;
            }
            set {
                this.FileNameField = value;
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        internal int ID {
            get {
                return this.IDField;
            }
            set {
                this.IDField = value;
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        internal int ImageVersion {
            get {
                return this.ImageVersionField;
            }
            set {
                this.ImageVersionField = value;
            }
        }
    }
    
    [System.Diagnostics.DebuggerStepThrough()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("Microsoft.Tools.ServiceModel.Svcutil", "2.1.0")]
    internal class OnlineImageLibraryClient : System.ServiceModel.ClientBase<OnlineImageLibrary>, OnlineImageLibrary {
        
        public OnlineImageLibraryClient() : 
                base(OnlineImageLibraryClient.GetDefaultBinding(), OnlineImageLibraryClient.GetDefaultEndpointAddress()) {
            this.Endpoint.Name = EndpointConfiguration.BasicHttpBinding_OnlineImageLibrary.ToString();
        }
        
        public OnlineImageLibraryClient(EndpointConfiguration endpointConfiguration) : 
                base(OnlineImageLibraryClient.GetBindingForEndpoint(endpointConfiguration), OnlineImageLibraryClient.GetEndpointAddress(endpointConfiguration)) {
            this.Endpoint.Name = endpointConfiguration.ToString();
        }
        
        public OnlineImageLibraryClient(EndpointConfiguration endpointConfiguration, string remoteAddress) : 
                base(OnlineImageLibraryClient.GetBindingForEndpoint(endpointConfiguration), new System.ServiceModel.EndpointAddress(remoteAddress)) {
            this.Endpoint.Name = endpointConfiguration.ToString();
        }
        
        public OnlineImageLibraryClient(EndpointConfiguration endpointConfiguration, System.ServiceModel.EndpointAddress remoteAddress) : 
                base(OnlineImageLibraryClient.GetBindingForEndpoint(endpointConfiguration), remoteAddress) {
            this.Endpoint.Name = endpointConfiguration.ToString();
        }
        
        public OnlineImageLibraryClient(System.ServiceModel.Channels.Binding binding, System.ServiceModel.EndpointAddress remoteAddress) : 
                base(binding, remoteAddress) {
        }
        
        public OnlineImageLibraryPingResult Ping(OnlineImageLibraryPingInformation information) {
            return base.Channel.Ping(information);
        }
        
        public System.Threading.Tasks.Task<OnlineImageLibraryPingResult> PingAsync(OnlineImageLibraryPingInformation information) {
            return base.Channel.PingAsync(information);
        }
        
        public OnlineImageLibraryCategoriesResult GetCategories(OnlineImageLibraryCategoriesInformation information) {
            return base.Channel.GetCategories(information);
        }
        
        public System.Threading.Tasks.Task<OnlineImageLibraryCategoriesResult> GetCategoriesAsync(OnlineImageLibraryCategoriesInformation information) {
            return base.Channel.GetCategoriesAsync(information);
        }
        
        public OnlineImageLibraryImageDefinitionsResult GetImageDefinitions(OnlineImageLibraryImageDefinitionsInformation information) {
            return base.Channel.GetImageDefinitions(information);
        }
        
        public System.Threading.Tasks.Task<OnlineImageLibraryImageDefinitionsResult> GetImageDefinitionsAsync(OnlineImageLibraryImageDefinitionsInformation information) {
            return base.Channel.GetImageDefinitionsAsync(information);
        }
        
        public OnlineImageLibraryImageDownloadResult DownloadImages(OnlineImageLibraryImageDownloadInformation information) {
            return base.Channel.DownloadImages(information);
        }
        
        public System.Threading.Tasks.Task<OnlineImageLibraryImageDownloadResult> DownloadImagesAsync(OnlineImageLibraryImageDownloadInformation information) {
            return base.Channel.DownloadImagesAsync(information);
        }
        
        public virtual System.Threading.Tasks.Task OpenAsync() {
            return System.Threading.Tasks.Task.Factory.FromAsync(((System.ServiceModel.ICommunicationObject)(this)).BeginOpen(null, null), new System.Action<System.IAsyncResult>(((System.ServiceModel.ICommunicationObject)(this)).EndOpen));
        }
        
        private static System.ServiceModel.Channels.Binding GetBindingForEndpoint(EndpointConfiguration endpointConfiguration) {
            if ((endpointConfiguration == EndpointConfiguration.BasicHttpBinding_OnlineImageLibrary)) {
                System.ServiceModel.BasicHttpBinding result = new System.ServiceModel.BasicHttpBinding();
                result.MaxBufferSize = int.MaxValue;
                result.ReaderQuotas = System.Xml.XmlDictionaryReaderQuotas.Max;
                result.MaxReceivedMessageSize = 2147483647;
                result.AllowCookies = true;
                result.Security.Mode = System.ServiceModel.BasicHttpSecurityMode.Transport;
                return result;
            }
            throw new System.InvalidOperationException(string.Format("Could not find endpoint with name \'{0}\'.", endpointConfiguration));
        }
        
        private static System.ServiceModel.EndpointAddress GetEndpointAddress(EndpointConfiguration endpointConfiguration) {
            if ((endpointConfiguration == EndpointConfiguration.BasicHttpBinding_OnlineImageLibrary)) {
                return new System.ServiceModel.EndpointAddress("https://backend.imagelibrary.example/17.0/WebServices/OnlineImageLibrary.asmx");
            }
            throw new System.InvalidOperationException(string.Format("Could not find endpoint with name \'{0}\'.", endpointConfiguration));
        }
        
        private static System.ServiceModel.Channels.Binding GetDefaultBinding() {
            return OnlineImageLibraryClient.GetBindingForEndpoint(EndpointConfiguration.BasicHttpBinding_OnlineImageLibrary);
        }
        
        private static System.ServiceModel.EndpointAddress GetDefaultEndpointAddress() {
            return OnlineImageLibraryClient.GetEndpointAddress(EndpointConfiguration.BasicHttpBinding_OnlineImageLibrary);
        }
        
        public enum EndpointConfiguration {
            
            BasicHttpBinding_OnlineImageLibrary,
        }
    }
}
