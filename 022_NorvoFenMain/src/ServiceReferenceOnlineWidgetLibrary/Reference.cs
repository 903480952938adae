#pragma warning disable 1591

namespace ServiceReferenceOnlineWidgetLibrary {
    [System.CodeDom.Compiler.GeneratedCodeAttribute("Microsoft.Tools.ServiceModel.Svcutil", "2.1.0")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.Runtime.Serialization.DataContractAttribute(Name="OnlineWidgetLibraryIsUpdatePresentInformation", Namespace="http://schemas.datacontract.org/2004/07/NorvoFen.BackendWebApplication.SoapServices.W" +
        "ebServicesInformations.OnlineWidgetLibrary")]
    internal class OnlineWidgetLibraryIsUpdatePresentInformation : object {
        
        private ServiceReferenceOnlineWidgetLibrary.InfoValue[] AdditionalInfosField;
        
        private string ApiKeyField;
        
        private ServiceReferenceOnlineWidgetLibrary.SafeApplicationEnvironmentInformation EnvironmentInfoField;
        
        private ServiceReferenceOnlineWidgetLibrary.OnlineWidgetLibrarySingleWidgetInfo[] WidgetInfosField;
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        internal ServiceReferenceOnlineWidgetLibrary.InfoValue[] AdditionalInfos {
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
        internal ServiceReferenceOnlineWidgetLibrary.SafeApplicationEnvironmentInformation EnvironmentInfo {
            get {
                return this.EnvironmentInfoField;
            }
            set {
                this.EnvironmentInfoField = value;
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        internal ServiceReferenceOnlineWidgetLibrary.OnlineWidgetLibrarySingleWidgetInfo[] WidgetInfos {
            get {
                return this.WidgetInfosField;
            }
            set {
                this.WidgetInfosField = value;
            }
        }
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("Microsoft.Tools.ServiceModel.Svcutil", "2.1.0")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.Runtime.Serialization.DataContractAttribute(Name="SafeApplicationEnvironmentInformation", Namespace="http://schemas.datacontract.org/2004/07/NorvoFen.BackendWebApplication.SoapService" +
        "s.WebServicesInformations")]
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
    [System.Runtime.Serialization.DataContractAttribute(Name="OnlineWidgetLibrarySingleWidgetInfo", Namespace="http://schemas.datacontract.org/2004/07/NorvoFen.BackendWebApplication.SoapServices.W" +
        "ebServicesInformations.OnlineWidgetLibrary")]
    internal class OnlineWidgetLibrarySingleWidgetInfo : object {
        
        private ServiceReferenceOnlineWidgetLibrary.InfoValue[] AdditionalInfosField;
        
        private string HaveWidgetVersionNumberField;
        
        private bool IsIncompleteField;
        
        private string WidgetFolderNameField;
        
        private string WidgetIDField;
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        internal ServiceReferenceOnlineWidgetLibrary.InfoValue[] AdditionalInfos {
            get {
                return this.AdditionalInfosField;
            }
            set {
                this.AdditionalInfosField = value;
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        internal string HaveWidgetVersionNumber {
            get {
                return this.HaveWidgetVersionNumberField;
            }
            set {
                this.HaveWidgetVersionNumberField = value;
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
        internal string WidgetFolderName {
            get {
                return this.WidgetFolderNameField;
            }
            set {
                this.WidgetFolderNameField = value;
            }
        }
        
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
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("Microsoft.Tools.ServiceModel.Svcutil", "2.1.0")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.Runtime.Serialization.DataContractAttribute(Name="OnlineWidgetLibraryIsUpdatePresentResult", Namespace="http://schemas.datacontract.org/2004/07/NorvoFen.BackendWebApplication.SoapServices.W" +
        "ebServicesInformations.OnlineWidgetLibrary")]
    internal class OnlineWidgetLibraryIsUpdatePresentResult : object {
        
        private ServiceReferenceOnlineWidgetLibrary.InfoValue[] AdditionalInfosField;
        
        private ServiceReferenceOnlineWidgetLibrary.OnlineWidgetLibrarySingleWidgetResult[] WidgetResultsField;
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        internal ServiceReferenceOnlineWidgetLibrary.InfoValue[] AdditionalInfos {
            get {
                return this.AdditionalInfosField;
            }
            set {
                this.AdditionalInfosField = value;
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        internal ServiceReferenceOnlineWidgetLibrary.OnlineWidgetLibrarySingleWidgetResult[] WidgetResults {
            get {
                return this.WidgetResultsField;
            }
            set {
                this.WidgetResultsField = value;
            }
        }
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("Microsoft.Tools.ServiceModel.Svcutil", "2.1.0")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.Runtime.Serialization.DataContractAttribute(Name="OnlineWidgetLibrarySingleWidgetResult", Namespace="http://schemas.datacontract.org/2004/07/NorvoFen.BackendWebApplication.SoapServices.W" +
        "ebServicesInformations.OnlineWidgetLibrary")]
    internal class OnlineWidgetLibrarySingleWidgetResult : object {
        
        private ServiceReferenceOnlineWidgetLibrary.InfoValue[] AdditionalInfosField;
        
        private byte[] ContentBytesField;
        
        private string ContentFolderNameField;
        
        private string DirectDownloadFromUrlField;
        
        private string IsVersionNumberField;
        
        private bool NotAllowedToSelectWidgetField;
        
        private string WidgetIDField;
        
        private bool YourVersionIsUpToDateField;
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        internal ServiceReferenceOnlineWidgetLibrary.InfoValue[] AdditionalInfos {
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
        internal bool NotAllowedToSelectWidget {
            get {
                return this.NotAllowedToSelectWidgetField;
            }
            set {
                this.NotAllowedToSelectWidgetField = value;
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        internal string WidgetID {
            get {
                return this.WidgetIDField;
            }
            set {
                this.WidgetIDField = value;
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
    [System.Runtime.Serialization.DataContractAttribute(Name="OnlineWidgetLibraryDownloadWidgetInformation", Namespace="http://schemas.datacontract.org/2004/07/NorvoFen.BackendWebApplication.SoapServices.W" +
        "ebServicesInformations.OnlineWidgetLibrary")]
    internal class OnlineWidgetLibraryDownloadWidgetInformation : object {
        
        private ServiceReferenceOnlineWidgetLibrary.InfoValue[] AdditionalInfosField;
        
        private string ApiKeyField;
        
        private ServiceReferenceOnlineWidgetLibrary.SafeApplicationEnvironmentInformation EnvironmentInfoField;
        
        private ServiceReferenceOnlineWidgetLibrary.OnlineWidgetLibrarySingleWidgetInfo[] WidgetInfosField;
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        internal ServiceReferenceOnlineWidgetLibrary.InfoValue[] AdditionalInfos {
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
        internal ServiceReferenceOnlineWidgetLibrary.SafeApplicationEnvironmentInformation EnvironmentInfo {
            get {
                return this.EnvironmentInfoField;
            }
            set {
                this.EnvironmentInfoField = value;
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        internal ServiceReferenceOnlineWidgetLibrary.OnlineWidgetLibrarySingleWidgetInfo[] WidgetInfos {
            get {
                return this.WidgetInfosField;
            }
            set {
                this.WidgetInfosField = value;
            }
        }
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("Microsoft.Tools.ServiceModel.Svcutil", "2.1.0")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.Runtime.Serialization.DataContractAttribute(Name="OnlineWidgetLibraryDownloadWidgetResult", Namespace="http://schemas.datacontract.org/2004/07/NorvoFen.BackendWebApplication.SoapServices.W" +
        "ebServicesInformations.OnlineWidgetLibrary")]
    internal class OnlineWidgetLibraryDownloadWidgetResult : object {
        
        private ServiceReferenceOnlineWidgetLibrary.InfoValue[] AdditionalInfosField;
        
        private ServiceReferenceOnlineWidgetLibrary.OnlineWidgetLibrarySingleWidgetResult[] WidgetResultsField;
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        internal ServiceReferenceOnlineWidgetLibrary.InfoValue[] AdditionalInfos {
            get {
                return this.AdditionalInfosField;
            }
            set {
                this.AdditionalInfosField = value;
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        internal ServiceReferenceOnlineWidgetLibrary.OnlineWidgetLibrarySingleWidgetResult[] WidgetResults {
            get {
                return this.WidgetResultsField;
            }
            set {
                this.WidgetResultsField = value;
            }
        }
    }
    
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("Microsoft.Tools.ServiceModel.Svcutil", "2.1.0")]
    internal class OnlineWidgetLibraryClient : System.ServiceModel.ClientBase<ServiceReferenceOnlineWidgetLibrary.OnlineWidgetLibrary>, ServiceReferenceOnlineWidgetLibrary.OnlineWidgetLibrary {
        
        public OnlineWidgetLibraryClient() : 
                base(OnlineWidgetLibraryClient.GetDefaultBinding(), OnlineWidgetLibraryClient.GetDefaultEndpointAddress()) {
            this.Endpoint.Name = EndpointConfiguration.BasicHttpBinding_OnlineWidgetLibrary.ToString();
        }
        
        public OnlineWidgetLibraryClient(EndpointConfiguration endpointConfiguration) : 
                base(OnlineWidgetLibraryClient.GetBindingForEndpoint(endpointConfiguration), OnlineWidgetLibraryClient.GetEndpointAddress(endpointConfiguration)) {
            this.Endpoint.Name = endpointConfiguration.ToString();
        }
        
        public OnlineWidgetLibraryClient(EndpointConfiguration endpointConfiguration, string remoteAddress) : 
                base(OnlineWidgetLibraryClient.GetBindingForEndpoint(endpointConfiguration), new System.ServiceModel.EndpointAddress(remoteAddress)) {
            this.Endpoint.Name = endpointConfiguration.ToString();
        }
        
        public OnlineWidgetLibraryClient(EndpointConfiguration endpointConfiguration, System.ServiceModel.EndpointAddress remoteAddress) : 
                base(OnlineWidgetLibraryClient.GetBindingForEndpoint(endpointConfiguration), remoteAddress) {
            this.Endpoint.Name = endpointConfiguration.ToString();
        }
        
        public OnlineWidgetLibraryClient(System.ServiceModel.Channels.Binding binding, System.ServiceModel.EndpointAddress remoteAddress) : 
                base(binding, remoteAddress) {
        }
        
        public OnlineWidgetLibraryIsUpdatePresentResult IsUpdatePresent(OnlineWidgetLibraryIsUpdatePresentInformation information) {
            return base.Channel.IsUpdatePresent(information);
        }
        
        public System.Threading.Tasks.Task<OnlineWidgetLibraryIsUpdatePresentResult> IsUpdatePresentAsync(OnlineWidgetLibraryIsUpdatePresentInformation information) {
            return base.Channel.IsUpdatePresentAsync(information);
        }
        
        public OnlineWidgetLibraryDownloadWidgetResult CheckDownloadWidgets(OnlineWidgetLibraryDownloadWidgetInformation information) {
            return base.Channel.CheckDownloadWidgets(information);
        }
        
        public System.Threading.Tasks.Task<OnlineWidgetLibraryDownloadWidgetResult> CheckDownloadWidgetsAsync(OnlineWidgetLibraryDownloadWidgetInformation information) {
            return base.Channel.CheckDownloadWidgetsAsync(information);
        }
        
        public virtual System.Threading.Tasks.Task OpenAsync() {
            return System.Threading.Tasks.Task.Factory.FromAsync(((System.ServiceModel.ICommunicationObject)(this)).BeginOpen(null, null), new System.Action<System.IAsyncResult>(((System.ServiceModel.ICommunicationObject)(this)).EndOpen));
        }
        
        private static System.ServiceModel.Channels.Binding GetBindingForEndpoint(EndpointConfiguration endpointConfiguration) {
            if ((endpointConfiguration == EndpointConfiguration.BasicHttpBinding_OnlineWidgetLibrary)) {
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
            if ((endpointConfiguration == EndpointConfiguration.BasicHttpBinding_OnlineWidgetLibrary)) {
                return new System.ServiceModel.EndpointAddress("https://backend.example/17.0/WebServices/OnlineWidgetLibrary.asmx");
            }
            throw new System.InvalidOperationException(string.Format("Could not find endpoint with name \'{0}\'.", endpointConfiguration));
        }
        
        private static System.ServiceModel.Channels.Binding GetDefaultBinding() {
            return OnlineWidgetLibraryClient.GetBindingForEndpoint(EndpointConfiguration.BasicHttpBinding_OnlineWidgetLibrary);
        }
        
        private static System.ServiceModel.EndpointAddress GetDefaultEndpointAddress() {
            return OnlineWidgetLibraryClient.GetEndpointAddress(EndpointConfiguration.BasicHttpBinding_OnlineWidgetLibrary);
        }
        
        public enum EndpointConfiguration {
            
            BasicHttpBinding_OnlineWidgetLibrary,
        }
    }
}
#pragma warning restore 1591
