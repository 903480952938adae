namespace ServiceReferenceOnlineProjectTemplateLibrary {

    [System.CodeDom.Compiler.GeneratedCodeAttribute("Microsoft.Tools.ServiceModel.Svcutil", "2.1.0")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.Runtime.Serialization.DataContractAttribute(Name="OnlineProjectTemplateLibrarySingleProjectTemplateResult", Namespace="http://schemas.datacontract.org/2004/07/NorvoFen.BackendWebApplication.SoapSe" +
        "rvices.WebServicesInformations.OnlineProjectTemplateLibrary")]
    internal class OnlineProjectTemplateLibrarySingleProjectTemplateResult {
        
        private InfoValue[] AdditionalInfosField;

        private byte[] ContentBytesField;

        private string ContentFolderNameField;

        private string DirectDownloadFromUrlField;

        private string IsVersionNumberField;

        private bool NotAllowedToSelectProjectTemplateField;

        private string ProjectTemplateIDField;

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
        internal bool NotAllowedToSelectProjectTemplate {
            get {
                return this.NotAllowedToSelectProjectTemplateField;
            }
            set {
                this.NotAllowedToSelectProjectTemplateField = value;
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
    [System.Runtime.Serialization.DataContractAttribute(Name="OnlineProjectTemplateLibraryDownloadProjectTemplateInformation", Namespace="http://schemas.datacontract.org/2004/07/NorvoFen.BackendWebApplication.SoapSe" +
        "rvices.WebServicesInformations.OnlineProjectTemplateLibrary")]
    internal class OnlineProjectTemplateLibraryDownloadProjectTemplateInformation {
        
        private InfoValue[] AdditionalInfosField;

        private string ApiKeyField;

        private bool DontAddNewElementsField;

        private bool DownloadNewElementsMinimalOnlyField;

        private SafeApplicationEnvironmentInformation EnvironmentInfoField;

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
        internal SafeApplicationEnvironmentInformation EnvironmentInfo {
            get {
                return this.EnvironmentInfoField;
            }
            set {
                this.EnvironmentInfoField = value;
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
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.Runtime.Serialization.DataContractAttribute(Name="OnlineProjectTemplateLibraryDownloadProjectTemplateResult", Namespace="http://schemas.datacontract.org/2004/07/NorvoFen.BackendWebApplication.SoapSe" +
        "rvices.WebServicesInformations.OnlineProjectTemplateLibrary")]
    internal class OnlineProjectTemplateLibraryDownloadProjectTemplateResult {
        
        private InfoValue[] AdditionalInfosField;

        private OnlineProjectTemplateLibrarySingleProjectTemplateResult[] ProjectTemplateResultsField;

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
        internal OnlineProjectTemplateLibrarySingleProjectTemplateResult[] ProjectTemplateResults {
            get {
                return this.ProjectTemplateResultsField;
            }
            set {
                this.ProjectTemplateResultsField = value;
            }
        }
    }

    [System.CodeDom.Compiler.GeneratedCodeAttribute("Microsoft.Tools.ServiceModel.Svcutil", "2.1.0")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    internal class OnlineProjectTemplateLibraryClient : System.ServiceModel.ClientBase<ServiceReferenceOnlineProjectTemplateLibrary.OnlineProjectTemplateLibrary>, ServiceReferenceOnlineProjectTemplateLibrary.OnlineProjectTemplateLibrary {
        
        /// <summary>
        /// Initializes a new instance of the <see cref="OnlineProjectTemplateLibraryClient"/> class.
        /// </summary>
        public OnlineProjectTemplateLibraryClient() : 
                base(OnlineProjectTemplateLibraryClient.GetDefaultBinding(), OnlineProjectTemplateLibraryClient.GetDefaultEndpointAddress()) {
            this.Endpoint.Name = EndpointConfiguration.BasicHttpBinding_OnlineProjectTemplateLibrary.ToString();
        }
        
        /// <summary>
        /// Initializes a new instance of the <see cref="OnlineProjectTemplateLibraryClient"/> class.
        /// </summary>
        public OnlineProjectTemplateLibraryClient(EndpointConfiguration endpointConfiguration) : 
                base(OnlineProjectTemplateLibraryClient.GetBindingForEndpoint(endpointConfiguration), OnlineProjectTemplateLibraryClient.GetEndpointAddress(endpointConfiguration)) {
            this.Endpoint.Name = endpointConfiguration.ToString();
        }
        
        /// <summary>
        /// Initializes a new instance of the <see cref="OnlineProjectTemplateLibraryClient"/> class.
        /// </summary>
        public OnlineProjectTemplateLibraryClient(EndpointConfiguration endpointConfiguration, string remoteAddress) : 
                base(OnlineProjectTemplateLibraryClient.GetBindingForEndpoint(endpointConfiguration), new System.ServiceModel.EndpointAddress(remoteAddress)) {
            this.Endpoint.Name = endpointConfiguration.ToString();
        }
        
        /// <summary>
        /// Initializes a new instance of the <see cref="OnlineProjectTemplateLibraryClient"/> class.
        /// </summary>
        public OnlineProjectTemplateLibraryClient(EndpointConfiguration endpointConfiguration, System.ServiceModel.EndpointAddress remoteAddress) : 
                base(OnlineProjectTemplateLibraryClient.GetBindingForEndpoint(endpointConfiguration), remoteAddress) {
            this.Endpoint.Name = endpointConfiguration.ToString();
        }
        
        /// <summary>
        /// Initializes a new instance of the <see cref="OnlineProjectTemplateLibraryClient"/> class.
        /// </summary>
        public OnlineProjectTemplateLibraryClient(System.ServiceModel.Channels.Binding binding, System.ServiceModel.EndpointAddress remoteAddress) : 
                base(binding, remoteAddress) {
        }

        public OnlineProjectTemplateLibraryIsUpdatePresentResult IsUpdatePresent(OnlineProjectTemplateLibraryIsUpdatePresentInformation information) {
            return base.Channel.IsUpdatePresent(information);
        }
        
        public System.Threading.Tasks.Task<OnlineProjectTemplateLibraryIsUpdatePresentResult> IsUpdatePresentAsync(OnlineProjectTemplateLibraryIsUpdatePresentInformation information) {
            return base.Channel.IsUpdatePresentAsync(information);
        }

        public OnlineProjectTemplateLibraryDownloadProjectTemplateResult CheckDownloadProjectTemplate(OnlineProjectTemplateLibraryDownloadProjectTemplateInformation information) {
            return base.Channel.CheckDownloadProjectTemplate(information);
        }
        
        public System.Threading.Tasks.Task<OnlineProjectTemplateLibraryDownloadProjectTemplateResult> CheckDownloadProjectTemplateAsync(OnlineProjectTemplateLibraryDownloadProjectTemplateInformation information) {
            return base.Channel.CheckDownloadProjectTemplateAsync(information);
        }
        
        public virtual System.Threading.Tasks.Task OpenAsync() {
            return System.Threading.Tasks.Task.Factory.FromAsync(((System.ServiceModel.ICommunicationObject)(this)).BeginOpen(null, null), new System.Action<System.IAsyncResult>(((System.ServiceModel.ICommunicationObject)(this)).EndOpen));
        }
        
        private static System.ServiceModel.Channels.Binding GetBindingForEndpoint(EndpointConfiguration endpointConfiguration) {
            if ((endpointConfiguration == EndpointConfiguration.BasicHttpBinding_OnlineProjectTemplateLibrary)) {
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
            if ((endpointConfiguration == EndpointConfiguration.BasicHttpBinding_OnlineProjectTemplateLibrary)) {
                return new System.ServiceModel.EndpointAddress("https://services.example/17.0/WebServices/OnlineProjectTemplateLibrary.asm" +
                        "x");
            }
            throw new System.InvalidOperationException(string.Format("Could not find endpoint with name \'{0}\'.", endpointConfiguration));
        }
        
        private static System.ServiceModel.Channels.Binding GetDefaultBinding() {
            return OnlineProjectTemplateLibraryClient.GetBindingForEndpoint(EndpointConfiguration.BasicHttpBinding_OnlineProjectTemplateLibrary);
        }
        
        private static System.ServiceModel.EndpointAddress GetDefaultEndpointAddress() {
            return OnlineProjectTemplateLibraryClient.GetEndpointAddress(EndpointConfiguration.BasicHttpBinding_OnlineProjectTemplateLibrary);
        }
        
        public enum EndpointConfiguration {

            BasicHttpBinding_OnlineProjectTemplateLibrary,
        }
    }
}
