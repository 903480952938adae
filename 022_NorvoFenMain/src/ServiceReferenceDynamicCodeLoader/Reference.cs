namespace ServiceReferenceDynamicCodeLoader {
    
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("Microsoft.Tools.ServiceModel.Svcutil", "2.1.0")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.Runtime.Serialization.DataContractAttribute(Name="DynamicCodeLoaderInformation", Namespace="http://schemas.datacontract.org/2004/07/NorvoFen.BackendWebApplication.S" +
        "oapServices.WebServicesInformations.DynamicCode")]
    internal class DynamicCodeLoaderInformation {
        
        private InfoValue[] AdditionalInfosField;
        
        private string ApiKeyField;
        
        private SafeApplicationEnvironmentInformation EnvironmentInfoField;
        
        private System.DateTime HaveVersionDateField;
        
        private string HaveVersionNumberField;
        
        private string ModuleNameField;
        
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
        internal System.DateTime HaveVersionDate {
            get {
                return this.HaveVersionDateField;
            }
            set {
                this.HaveVersionDateField = value;
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        internal string HaveVersionNumber {
            get {
                return this.HaveVersionNumberField;
            }
            set {
                this.HaveVersionNumberField = value;
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        internal string ModuleName {
            get {
                return this.ModuleNameField;
            }
            set {
                this.ModuleNameField = value;
            }
        }
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("Microsoft.Tools.ServiceModel.Svcutil", "2.1.0")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.Runtime.Serialization.DataContractAttribute(Name="SafeApplicationEnvironmentInformation", Namespace="http://schemas.datacontract.org/2004/07/NorvoFen.BackendWebApplication.S" +
        "oapServices.WebServicesInformations")]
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
    [System.Runtime.Serialization.DataContractAttribute(Name="InfoValue", Namespace="http://schemas.datacontract.org/2004/07/BackendServerRuntime.Database.Models")]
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
    [System.Runtime.Serialization.DataContractAttribute(Name="DynamicCodeLoaderResult", Namespace="http://schemas.datacontract.org/2004/07/NorvoFen.BackendWebApplication.S" +
        "oapServices.WebServicesInformations.DynamicCode")]
    internal class DynamicCodeLoaderResult {
        
        private InfoValue[] AdditionalInfosField;
        
        private byte[] ContentBytesField;
        
        private string ContentFileNameField;
        
        private long ContentFileSizeField;
        
        private string DirectDownloadFromUrlField;
        
        private System.DateTime IsVersionDateField;
        
        private string IsVersionNumberField;
        
        private string ModuleNameField;
        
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
        internal string ContentFileName {
            get {
                return this.ContentFileNameField;
            }
            set {
                this.ContentFileNameField = value;
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        internal long ContentFileSize {
            get {
                return this.ContentFileSizeField;
            }
            set {
                this.ContentFileSizeField = value;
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
        internal System.DateTime IsVersionDate {
            get {
                return this.IsVersionDateField;
            }
            set {
                this.IsVersionDateField = value;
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
        internal string ModuleName {
            get {
                return this.ModuleNameField;
            }
            set {
                this.ModuleNameField = value;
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
    internal partial class DynamicCodeLoaderClient : System.ServiceModel.ClientBase<DynamicCodeLoader>, DynamicCodeLoader {
        
        /// <summary>
        /// Implement this partial method to configure the service endpoint.
        /// </summary>
        /// <param name="serviceEndpoint">The endpoint to configure</param>
        /// <param name="clientCredentials">The client credentials</param>
        static partial void ConfigureEndpoint(System.ServiceModel.Description.ServiceEndpoint serviceEndpoint, System.ServiceModel.Description.ClientCredentials clientCredentials);

        /// <summary>
        /// Initializes a new instance of the <see cref="DynamicCodeLoaderClient"/> class.
        /// </summary>
        public DynamicCodeLoaderClient() : 
                base(DynamicCodeLoaderClient.GetDefaultBinding(), DynamicCodeLoaderClient.GetDefaultEndpointAddress()) {
            this.Endpoint.Name = EndpointConfiguration.BasicHttpBinding_DynamicCodeLoader.ToString();
            ConfigureEndpoint(this.Endpoint, this.ClientCredentials);
        }
        
        /// <summary>
        /// Initializes a new instance of the <see cref="DynamicCodeLoaderClient"/> class.
        /// </summary>
        /// <param name="endpointConfiguration">The endpoint configuration.</param>
        public DynamicCodeLoaderClient(EndpointConfiguration endpointConfiguration) : 
                base(DynamicCodeLoaderClient.GetBindingForEndpoint(endpointConfiguration), DynamicCodeLoaderClient.GetEndpointAddress(endpointConfiguration)) {
            this.Endpoint.Name = endpointConfiguration.ToString();
            ConfigureEndpoint(this.Endpoint, this.ClientCredentials);
        }
        
        /// <summary>
        /// Initializes a new instance of the <see cref="DynamicCodeLoaderClient"/> class.
        /// </summary>
        /// <param name="endpointConfiguration">The endpoint configuration.</param>
        /// <param name="remoteAddress">The remote address.</param>
        public DynamicCodeLoaderClient(EndpointConfiguration endpointConfiguration, string remoteAddress) : 
                base(DynamicCodeLoaderClient.GetBindingForEndpoint(endpointConfiguration), new System.ServiceModel.EndpointAddress(remoteAddress)) {
            this.Endpoint.Name = endpointConfiguration.ToString();
            ConfigureEndpoint(this.Endpoint, this.ClientCredentials);
        }
        
        /// <summary>
        /// Initializes a new instance of the <see cref="DynamicCodeLoaderClient"/> class.
        /// </summary>
        /// <param name="endpointConfiguration">The endpoint configuration.</param>
        /// <param name="remoteAddress">The remote address.</param>
        public DynamicCodeLoaderClient(EndpointConfiguration endpointConfiguration, System.ServiceModel.EndpointAddress remoteAddress) : 
                base(DynamicCodeLoaderClient.GetBindingForEndpoint(endpointConfiguration), remoteAddress) {
            this.Endpoint.Name = endpointConfiguration.ToString();
            ConfigureEndpoint(this.Endpoint, this.ClientCredentials);
        }
        
        /// <summary>
        /// Initializes a new instance of the <see cref="DynamicCodeLoaderClient"/> class.
        /// </summary>
        /// <param name="binding">The binding.</param>
        /// <param name="remoteAddress">The remote address.</param>
        public DynamicCodeLoaderClient(System.ServiceModel.Channels.Binding binding, System.ServiceModel.EndpointAddress remoteAddress) : 
                base(binding, remoteAddress) {
        }
        
        public DynamicCodeLoaderResult CheckDownloadModule(DynamicCodeLoaderInformation information) {
            return base.Channel.CheckDownloadModule(information);
        }
        
        public System.Threading.Tasks.Task<DynamicCodeLoaderResult> CheckDownloadModuleAsync(DynamicCodeLoaderInformation information) {
            return base.Channel.CheckDownloadModuleAsync(information);
        }
        
        public enum EndpointConfiguration {
            
            BasicHttpBinding_DynamicCodeLoader,
        }
        
        public virtual System.Threading.Tasks.Task OpenAsync() {
            return System.Threading.Tasks.Task.Factory.FromAsync(((System.ServiceModel.ICommunicationObject)(this)).BeginOpen(null, null), new System.Action<System.IAsyncResult>(((System.ServiceModel.ICommunicationObject)(this)).EndOpen));
        }
        
        private static System.ServiceModel.Channels.Binding GetBindingForEndpoint(EndpointConfiguration endpointConfiguration) {
            if ((endpointConfiguration == EndpointConfiguration.BasicHttpBinding_DynamicCodeLoader)) {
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
            if ((endpointConfiguration == EndpointConfiguration.BasicHttpBinding_DynamicCodeLoader)) {
                return new System.ServiceModel.EndpointAddress("https://backend.example/17.0/WebServices/DynamicCodeLoader.asmx");
            }
            throw new System.InvalidOperationException(string.Format("Could not find endpoint with name \'{0}\'.", endpointConfiguration));
        }
        
        private static System.ServiceModel.Channels.Binding GetDefaultBinding() {
            return DynamicCodeLoaderClient.GetBindingForEndpoint(EndpointConfiguration.BasicHttpBinding_DynamicCodeLoader);
        }
        
        private static System.ServiceModel.EndpointAddress GetDefaultEndpointAddress() {
            return DynamicCodeLoaderClient.GetEndpointAddress(EndpointConfiguration.BasicHttpBinding_DynamicCodeLoader);
        }
    }
}
