namespace ServiceReferenceOnlineLayoutLibrary {

    [System.CodeDom.Compiler.GeneratedCodeAttribute("Microsoft.Tools.ServiceModel.Svcutil", "2.1.0")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.Runtime.Serialization.DataContractAttribute(Name="OnlineLayoutLibraryIsUpdatePresentInformation", Namespace="http://schemas.datacontract.org/2004/07/NorvoFen.BackendWebApplication.SoapSe" +
        "rvices.WebServicesInformations.OnlineLayoutLibrary")]
    internal class OnlineLayoutLibraryIsUpdatePresentInformation {
        
        private InfoValue[] AdditionalInfosField;

        private string ApiKeyField;

        private SafeApplicationEnvironmentInformation EnvironmentInfoField;

        private OnlineLayoutLibrarySingleLayoutInfo[] LayoutInfosField;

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
        internal OnlineLayoutLibrarySingleLayoutInfo[] LayoutInfos {
            get {
                return this.LayoutInfosField;
            }
            set {
                this.LayoutInfosField = value;
            }
        }
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("Microsoft.Tools.ServiceModel.Svcutil", "2.1.0")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.Runtime.Serialization.DataContractAttribute(Name="SafeApplicationEnvironmentInformation", Namespace="http://schemas.datacontract.org/2004/07/NorvoFen.BackendWebApplication.SoapSe" +
        "rvices.WebServicesInformations")]
    internal class SafeApplicationEnvironmentInformation {
        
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
    [System.Runtime.Serialization.DataContractAttribute(Name="InfoValue", Namespace="http://schemas.datacontract.org/2004/07/BackendServerRuntime.Database.M" +
        "odels")]
    internal class InfoValue {
        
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
    [System.Runtime.Serialization.DataContractAttribute(Name="OnlineLayoutLibrarySingleLayoutInfo", Namespace="http://schemas.datacontract.org/2004/07/NorvoFen.BackendWebApplication.SoapSe" +
        "rvices.WebServicesInformations.OnlineLayoutLibrary")]
    internal class OnlineLayoutLibrarySingleLayoutInfo {
        
        private InfoValue[] AdditionalInfosField;

        private string HaveLayoutVersionNumberField;

        private bool IsIncompleteField;

        private string LayoutFolderNameField;

        private string LayoutIDField;

        private bool UseOnlyWhileCheckingForNewLayoutsField;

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
        internal string HaveLayoutVersionNumber {
            get {
                return this.HaveLayoutVersionNumberField;
            }
            set {
                this.HaveLayoutVersionNumberField = value;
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
        internal string LayoutFolderName {
            get {
                return this.LayoutFolderNameField;
            }
            set {
                this.LayoutFolderNameField = value;
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        internal string LayoutID {
            get {
                return this.LayoutIDField;
            }
            set {
                this.LayoutIDField = value;
            }
        }
        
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
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("Microsoft.Tools.ServiceModel.Svcutil", "2.1.0")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.Runtime.Serialization.DataContractAttribute(Name="OnlineLayoutLibraryIsUpdatePresentResult", Namespace="http://schemas.datacontract.org/2004/07/NorvoFen.BackendWebApplication.SoapSe" +
        "rvices.WebServicesInformations.OnlineLayoutLibrary")]
    internal class OnlineLayoutLibraryIsUpdatePresentResult {
        
        private InfoValue[] AdditionalInfosField;

        private OnlineLayoutLibrarySingleLayoutResult[] LayoutResultsField;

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
        internal OnlineLayoutLibrarySingleLayoutResult[] LayoutResults {
            get {
                return this.LayoutResultsField;
            }
            set {
                this.LayoutResultsField = value;
            }
        }
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("Microsoft.Tools.ServiceModel.Svcutil", "2.1.0")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.Runtime.Serialization.DataContractAttribute(Name="OnlineLayoutLibrarySingleLayoutResult", Namespace="http://schemas.datacontract.org/2004/07/NorvoFen.BackendWebApplication.SoapSe" +
        "rvices.WebServicesInformations.OnlineLayoutLibrary")]
    internal class OnlineLayoutLibrarySingleLayoutResult {
        
        private InfoValue[] AdditionalInfosField;

        private byte[] ContentBytesField;

        private string ContentFolderNameField;

        private string DirectDownloadFromUrlField;

        private string IsVersionNumberField;

        private string LayoutIDField;

        private bool NotAllowedToSelectLayoutField;

        private bool YourVersionIsUpToDateField;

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
        internal byte[] ContentBytes {
            get {
                return this.ContentBytesField;
            }
            set {
                this.ContentBytesField = value;
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        internal string ContentFolderName {
            get {
                return this.ContentFolderNameField;
            }
            set {
                this.ContentFolderNameField = value;
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        internal string DirectDownloadFromUrl {
            get {
                return this.DirectDownloadFromUrlField;
            }
            set {
                this.DirectDownloadFromUrlField = value;
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        internal string IsVersionNumber {
            get {
                return this.IsVersionNumberField;
            }
            set {
                this.IsVersionNumberField = value;
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        internal string LayoutID {
            get {
                return this.LayoutIDField;
            }
            set {
                this.LayoutIDField = value;
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        internal bool NotAllowedToSelectLayout {
            get {
                return this.NotAllowedToSelectLayoutField;
            }
            set {
                this.NotAllowedToSelectLayoutField = value;
            }
        }
        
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
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("Microsoft.Tools.ServiceModel.Svcutil", "2.1.0")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.Runtime.Serialization.DataContractAttribute(Name="OnlineLayoutLibraryDownloadLayoutInformation", Namespace="http://schemas.datacontract.org/2004/07/NorvoFen.BackendWebApplication.SoapSe" +
        "rvices.WebServicesInformations.OnlineLayoutLibrary")]
    internal class OnlineLayoutLibraryDownloadLayoutInformation {
        
        private InfoValue[] AdditionalInfosField;

        private string ApiKeyField;

        private SafeApplicationEnvironmentInformation EnvironmentInfoField;

        private OnlineLayoutLibrarySingleLayoutInfo[] LayoutInfosField;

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
        internal OnlineLayoutLibrarySingleLayoutInfo[] LayoutInfos {
            get {
                return this.LayoutInfosField;
            }
            set {
                this.LayoutInfosField = value;
            }
        }
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("Microsoft.Tools.ServiceModel.Svcutil", "2.1.0")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.Runtime.Serialization.DataContractAttribute(Name="OnlineLayoutLibraryDownloadLayoutResult", Namespace="http://schemas.datacontract.org/2004/07/NorvoFen.BackendWebApplication.SoapSe" +
        "rvices.WebServicesInformations.OnlineLayoutLibrary")]
    internal class OnlineLayoutLibraryDownloadLayoutResult {
        
        private InfoValue[] AdditionalInfosField;

        private OnlineLayoutLibrarySingleLayoutResult[] LayoutResultsField;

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
        internal OnlineLayoutLibrarySingleLayoutResult[] LayoutResults {
            get {
                return this.LayoutResultsField;
            }
            set {
                this.LayoutResultsField = value;
            }
        }
    }

    [System.CodeDom.Compiler.GeneratedCodeAttribute("Microsoft.Tools.ServiceModel.Svcutil", "2.1.0")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    internal class OnlineLayoutLibraryClient : System.ServiceModel.ClientBase<ServiceReferenceOnlineLayoutLibrary.OnlineLayoutLibrary>, ServiceReferenceOnlineLayoutLibrary.OnlineLayoutLibrary {
        
        /// <summary>
        /// Initializes a new instance of the <see cref="OnlineLayoutLibraryClient"/> class.
        /// </summary>
        public OnlineLayoutLibraryClient() : 
                base(OnlineLayoutLibraryClient.GetDefaultBinding(), OnlineLayoutLibraryClient.GetDefaultEndpointAddress()) {
            this.Endpoint.Name = EndpointConfiguration.BasicHttpBinding_OnlineLayoutLibrary.ToString();
        }
        
        /// <summary>
        /// Initializes a new instance of the <see cref="OnlineLayoutLibraryClient"/> class.
        /// </summary>
        public OnlineLayoutLibraryClient(EndpointConfiguration endpointConfiguration) : 
                base(OnlineLayoutLibraryClient.GetBindingForEndpoint(endpointConfiguration), OnlineLayoutLibraryClient.GetEndpointAddress(endpointConfiguration)) {
            this.Endpoint.Name = endpointConfiguration.ToString();
        }
        
        /// <summary>
        /// Initializes a new instance of the <see cref="OnlineLayoutLibraryClient"/> class.
        /// </summary>
        public OnlineLayoutLibraryClient(EndpointConfiguration endpointConfiguration, string remoteAddress) : 
                base(OnlineLayoutLibraryClient.GetBindingForEndpoint(endpointConfiguration), new System.ServiceModel.EndpointAddress(remoteAddress)) {
            this.Endpoint.Name = endpointConfiguration.ToString();
        }
        
        /// <summary>
        /// Initializes a new instance of the <see cref="OnlineLayoutLibraryClient"/> class.
        /// </summary>
        public OnlineLayoutLibraryClient(EndpointConfiguration endpointConfiguration, System.ServiceModel.EndpointAddress remoteAddress) : 
                base(OnlineLayoutLibraryClient.GetBindingForEndpoint(endpointConfiguration), remoteAddress) {
            this.Endpoint.Name = endpointConfiguration.ToString();
        }
        
        /// <summary>
        /// Initializes a new instance of the <see cref="OnlineLayoutLibraryClient"/> class.
        /// </summary>
        public OnlineLayoutLibraryClient(System.ServiceModel.Channels.Binding binding, System.ServiceModel.EndpointAddress remoteAddress) : 
                base(binding, remoteAddress) {
        }

        public OnlineLayoutLibraryIsUpdatePresentResult IsUpdatePresent(OnlineLayoutLibraryIsUpdatePresentInformation information) {
            return base.Channel.IsUpdatePresent(information);
        }
        
        public System.Threading.Tasks.Task<OnlineLayoutLibraryIsUpdatePresentResult> IsUpdatePresentAsync(OnlineLayoutLibraryIsUpdatePresentInformation information) {
            return base.Channel.IsUpdatePresentAsync(information);
        }

        public OnlineLayoutLibraryDownloadLayoutResult CheckDownloadLayout(OnlineLayoutLibraryDownloadLayoutInformation information) {
            return base.Channel.CheckDownloadLayout(information);
        }
        
        public System.Threading.Tasks.Task<OnlineLayoutLibraryDownloadLayoutResult> CheckDownloadLayoutAsync(OnlineLayoutLibraryDownloadLayoutInformation information) {
            return base.Channel.CheckDownloadLayoutAsync(information);
        }
        
        public virtual System.Threading.Tasks.Task OpenAsync() {
            return System.Threading.Tasks.Task.Factory.FromAsync(((System.ServiceModel.ICommunicationObject)(this)).BeginOpen(null, null), new System.Action<System.IAsyncResult>(((System.ServiceModel.ICommunicationObject)(this)).EndOpen));
        }
        
        private static System.ServiceModel.Channels.Binding GetBindingForEndpoint(EndpointConfiguration endpointConfiguration) {
            if ((endpointConfiguration == EndpointConfiguration.BasicHttpBinding_OnlineLayoutLibrary)) {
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
            if ((endpointConfiguration == EndpointConfiguration.BasicHttpBinding_OnlineLayoutLibrary)) {
                return new System.ServiceModel.EndpointAddress("https://services.example/17.0/WebServices/OnlineLayoutLibrary.asmx");
            }
            throw new System.InvalidOperationException(string.Format("Could not find endpoint with name \'{0}\'.", endpointConfiguration));
        }
        
        private static System.ServiceModel.Channels.Binding GetDefaultBinding() {
            return OnlineLayoutLibraryClient.GetBindingForEndpoint(EndpointConfiguration.BasicHttpBinding_OnlineLayoutLibrary);
        }
        
        private static System.ServiceModel.EndpointAddress GetDefaultEndpointAddress() {
            return OnlineLayoutLibraryClient.GetEndpointAddress(EndpointConfiguration.BasicHttpBinding_OnlineLayoutLibrary);
        }

        public enum EndpointConfiguration {
            BasicHttpBinding_OnlineLayoutLibrary,
        }
    }
}
