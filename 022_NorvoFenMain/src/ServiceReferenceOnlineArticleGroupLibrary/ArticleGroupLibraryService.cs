namespace ServiceReferenceOnlineArticleGroupLibrary {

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
    [System.Runtime.Serialization.DataContractAttribute(Name="OnlineArticleGroupLibrarySingleArticleGroupInfo", Namespace="http://schemas.datacontract.org/2004/07/NorvoFen.BackendWebApplication.SoapService" +
        "s.WebServicesInformations.OnlineArticleGroupLibrary")]
    internal class OnlineArticleGroupLibrarySingleArticleGroupInfo : object {
        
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

    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("Microsoft.Tools.ServiceModel.Svcutil", "2.1.0")]
    [System.Runtime.Serialization.DataContractAttribute(Name="OnlineArticleGroupLibraryIsUpdatePresentResult", Namespace="http://schemas.datacontract.org/2004/07/NorvoFen.BackendWebApplication.SoapService" +
        "s.WebServicesInformations.OnlineArticleGroupLibrary")]
    internal class OnlineArticleGroupLibraryIsUpdatePresentResult : object {
        
        private InfoValue[] AdditionalInfosField;
        
        private OnlineArticleGroupLibrarySingleArticleGroupResult[] ArticleGroupResultsField;
        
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
        internal OnlineArticleGroupLibrarySingleArticleGroupResult[] ArticleGroupResults {
            get {
                return this.ArticleGroupResultsField;
            }
            set {
                this.ArticleGroupResultsField = value;
            }
        }
    }

    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("Microsoft.Tools.ServiceModel.Svcutil", "2.1.0")]
    [System.Runtime.Serialization.DataContractAttribute(Name="OnlineArticleGroupLibrarySingleArticleGroupResult", Namespace="http://schemas.datacontract.org/2004/07/NorvoFen.BackendWebApplication.SoapService" +
        "s.WebServicesInformations.OnlineArticleGroupLibrary")]
    internal class OnlineArticleGroupLibrarySingleArticleGroupResult : object {
        
        private InfoValue[] AdditionalInfosField;
        
        private string ArticleGroupIDField;
        
        private byte[] ContentBytesField;
        
        private string ContentFolderNameField;
        
        private string DirectDownloadFromUrlField;
        
        private string IsVersionNumberField;
        
        private bool NotAllowedToSelectArticleGroupField;
        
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
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        internal string ArticleGroupID {
            get {
                return this.ArticleGroupIDField;
            }
            set {
                this.ArticleGroupIDField = value;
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
        internal bool NotAllowedToSelectArticleGroup {
            get {
                return this.NotAllowedToSelectArticleGroupField;
            }
            set {
                this.NotAllowedToSelectArticleGroupField = value;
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

    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("Microsoft.Tools.ServiceModel.Svcutil", "2.1.0")]
    [System.Runtime.Serialization.DataContractAttribute(Name="OnlineArticleGroupLibraryDownloadArticleGroupInformation", Namespace="http://schemas.datacontract.org/2004/07/NorvoFen.BackendWebApplication.SoapServi" +
        "ces.WebServicesInformations.OnlineArticleGroupLibrary")]
    internal class OnlineArticleGroupLibraryDownloadArticleGroupInformation : object {
        
        private InfoValue[] AdditionalInfosField;
        
        private string ApiKeyField;
        
        private OnlineArticleGroupLibrarySingleArticleGroupInfo[] ArticleGroupInfosField;
        
        private bool DoNotAddOthersField;
        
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
        internal OnlineArticleGroupLibrarySingleArticleGroupInfo[] ArticleGroupInfos {
            get {
                return this.ArticleGroupInfosField;
            }
            set {
                this.ArticleGroupInfosField = value;
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        internal bool DoNotAddOthers {
            get {
                return this.DoNotAddOthersField;
            }
            set {
                this.DoNotAddOthersField = value;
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

    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("Microsoft.Tools.ServiceModel.Svcutil", "2.1.0")]
    [System.Runtime.Serialization.DataContractAttribute(Name="OnlineArticleGroupLibraryDownloadArticleGroupResult", Namespace="http://schemas.datacontract.org/2004/07/NorvoFen.BackendWebApplication.SoapService" +
        "s.WebServicesInformations.OnlineArticleGroupLibrary")]
    internal class OnlineArticleGroupLibraryDownloadArticleGroupResult : object {
        
        private InfoValue[] AdditionalInfosField;
        
        private OnlineArticleGroupLibrarySingleArticleGroupResult[] ArticleGroupResultsField;
        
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
        internal OnlineArticleGroupLibrarySingleArticleGroupResult[] ArticleGroupResults {
            get {
                return this.ArticleGroupResultsField;
            }
            set {
                this.ArticleGroupResultsField = value;
            }
        }
    }

    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("Microsoft.Tools.ServiceModel.Svcutil", "2.1.0")]
    internal class OnlineArticleGroupLibraryClient : System.ServiceModel.ClientBase<ServiceReferenceOnlineArticleGroupLibrary.OnlineArticleGroupLibrary>, ServiceReferenceOnlineArticleGroupLibrary.OnlineArticleGroupLibrary {
        
        public OnlineArticleGroupLibraryClient() : 
                base(OnlineArticleGroupLibraryClient.GetDefaultBinding(), OnlineArticleGroupLibraryClient.GetDefaultEndpointAddress()) {
            this.Endpoint.Name = EndpointConfiguration.BasicHttpBinding_OnlineArticleGroupLibrary.ToString();
        }
        
        public OnlineArticleGroupLibraryClient(EndpointConfiguration endpointConfiguration) : 
                base(OnlineArticleGroupLibraryClient.GetBindingForEndpoint(endpointConfiguration), OnlineArticleGroupLibraryClient.GetEndpointAddress(endpointConfiguration)) {
            this.Endpoint.Name = endpointConfiguration.ToString();
        }
        
        public OnlineArticleGroupLibraryClient(EndpointConfiguration endpointConfiguration, string remoteAddress) : 
                base(OnlineArticleGroupLibraryClient.GetBindingForEndpoint(endpointConfiguration), new System.ServiceModel.EndpointAddress(remoteAddress)) {
            this.Endpoint.Name = endpointConfiguration.ToString();
        }
        
        public OnlineArticleGroupLibraryClient(EndpointConfiguration endpointConfiguration, System.ServiceModel.EndpointAddress remoteAddress) : 
                base(OnlineArticleGroupLibraryClient.GetBindingForEndpoint(endpointConfiguration), remoteAddress) {
            this.Endpoint.Name = endpointConfiguration.ToString();
        }
        
        public OnlineArticleGroupLibraryClient(System.ServiceModel.Channels.Binding binding, System.ServiceModel.EndpointAddress remoteAddress) : 
                base(binding, remoteAddress) {
        }
        
        public OnlineArticleGroupLibraryIsUpdatePresentResult IsUpdatePresent(OnlineArticleGroupLibraryIsUpdatePresentInformation information) {
            return base.Channel.IsUpdatePresent(information);
        }
        
        public System.Threading.Tasks.Task<OnlineArticleGroupLibraryIsUpdatePresentResult> IsUpdatePresentAsync(OnlineArticleGroupLibraryIsUpdatePresentInformation information) {
            return base.Channel.IsUpdatePresentAsync(information);
        }
        
        public OnlineArticleGroupLibraryDownloadArticleGroupResult CheckDownloadArticleGroup(OnlineArticleGroupLibraryDownloadArticleGroupInformation information) {
            return base.Channel.CheckDownloadArticleGroup(information);
        }
        
        public System.Threading.Tasks.Task<OnlineArticleGroupLibraryDownloadArticleGroupResult> CheckDownloadArticleGroupAsync(OnlineArticleGroupLibraryDownloadArticleGroupInformation information) {
            return base.Channel.CheckDownloadArticleGroupAsync(information);
        }
        
        public virtual System.Threading.Tasks.Task OpenAsync() {
            return System.Threading.Tasks.Task.Factory.FromAsync(((System.ServiceModel.ICommunicationObject)(this)).BeginOpen(null, null), new System.Action<System.IAsyncResult>(((System.ServiceModel.ICommunicationObject)(this)).EndOpen));
        }
        
        private static System.ServiceModel.Channels.Binding GetBindingForEndpoint(EndpointConfiguration endpointConfiguration) {
            if ((endpointConfiguration == EndpointConfiguration.BasicHttpBinding_OnlineArticleGroupLibrary)) {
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
            if ((endpointConfiguration == EndpointConfiguration.BasicHttpBinding_OnlineArticleGroupLibrary)) {
                return new System.ServiceModel.EndpointAddress("https://backend.example/17.0/WebServices/OnlineArticleGroupLibrary.asmx");
            }
            throw new System.InvalidOperationException(string.Format("Could not find endpoint with name \'{0}\'.", endpointConfiguration));
        }
        
        private static System.ServiceModel.Channels.Binding GetDefaultBinding() {
            return OnlineArticleGroupLibraryClient.GetBindingForEndpoint(EndpointConfiguration.BasicHttpBinding_OnlineArticleGroupLibrary);
        }
        
        private static System.ServiceModel.EndpointAddress GetDefaultEndpointAddress() {
            return OnlineArticleGroupLibraryClient.GetEndpointAddress(EndpointConfiguration.BasicHttpBinding_OnlineArticleGroupLibrary);
        }
        
        public enum EndpointConfiguration {
            
            BasicHttpBinding_OnlineArticleGroupLibrary,
        }
    }
}
