namespace ServiceReferenceMiscHelper {
    
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("Microsoft.Tools.ServiceModel.Svcutil", "2.1.0")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.Runtime.Serialization.DataContractAttribute(Name="FreewareVersionNotifyResult", Namespace="http://schemas.datacontract.org/2004/07/NorvoFen.BackendWebApplication.Soa" +
        "pServices.WebServicesInformations.Misc")]
    internal class FreewareVersionNotifyResult {
        
        private InfoValue[] AdditionalInfosField;
        
        private string AnchorTemplateField;
        
        private AnchorText[] AnchorTextsField;
        
        private LinkDestination[] LinkDestinationsField;
        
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
        internal string AnchorTemplate {
            get {
                return this.AnchorTemplateField;
            }
            set {
                this.AnchorTemplateField = value;
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        internal AnchorText[] AnchorTexts {
            get {
                return this.AnchorTextsField;
            }
            set {
                this.AnchorTextsField = value;
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        internal LinkDestination[] LinkDestinations {
            get {
                return this.LinkDestinationsField;
            }
            set {
                this.LinkDestinationsField = value;
            }
        }
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("Microsoft.Tools.ServiceModel.Svcutil", "2.1.0")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.Runtime.Serialization.DataContractAttribute(Name="AnchorText", Namespace="http://schemas.datacontract.org/2004/07/NorvoFen.BackendWebApplication.SoapServ" +
        "ices.WebServicesInformations.Misc")]
    internal class AnchorText {
        
        private int CountField;
        
        private bool NoFollowField;
        
        private string TextField;
        
        private string UrlField;
        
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
        internal bool NoFollow {
            get {
                return this.NoFollowField;
            }
            set {
                this.NoFollowField = value;
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        internal string Text {
            get {
                return this.TextField;
            }
            set {
                this.TextField = value;
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        internal string Url {
            get {
                return this.UrlField;
            }
            set {
                this.UrlField = value;
            }
        }
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("Microsoft.Tools.ServiceModel.Svcutil", "2.1.0")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.Runtime.Serialization.DataContractAttribute(Name="LinkDestination", Namespace="http://schemas.datacontract.org/2004/07/NorvoFen.BackendWebApplication.S" +
        "oapServices.WebServicesInformations.Misc")]
    internal class LinkDestination {
        
        private int CountField;
        
        private string UrlField;
        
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
        internal string Url {
            get {
                return this.UrlField;
            }
            set {
                this.UrlField = value;
            }
        }
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("Microsoft.Tools.ServiceModel.Svcutil", "2.1.0")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.Runtime.Serialization.DataContractAttribute(Name="CallInformation", Namespace="http://schemas.datacontract.org/2004/07/NorvoFen.BackendWebApplication.S" +
        "oapServices.WebServicesInformations.Misc")]
    internal class CallInformation {
        
        private ObjectValue[] ValuesField;
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        internal ObjectValue[] Values {
            get {
                return this.ValuesField;
            }
            set {
                this.ValuesField = value;
            }
        }
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("Microsoft.Tools.ServiceModel.Svcutil", "2.1.0")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.Runtime.Serialization.DataContractAttribute(Name="ObjectValue", Namespace="http://schemas.datacontract.org/2004/07/NorvoFen.BackendWebApplication.S" +
        "oapServices.WebServicesInformations")]
    [System.Runtime.Serialization.KnownTypeAttribute(typeof(MiscPingInformation))]
    [System.Runtime.Serialization.KnownTypeAttribute(typeof(MiscPingResult))]
    [System.Runtime.Serialization.KnownTypeAttribute(typeof(ReportImportInformation))]
    [System.Runtime.Serialization.KnownTypeAttribute(typeof(ReportImportResult))]
    [System.Runtime.Serialization.KnownTypeAttribute(typeof(MiscUINotificationResult))]
    [System.Runtime.Serialization.KnownTypeAttribute(typeof(MiscUINotificationInformation))]
    [System.Runtime.Serialization.KnownTypeAttribute(typeof(AdditionalClientSettingsInformation))]
    [System.Runtime.Serialization.KnownTypeAttribute(typeof(AdditionalClientSettingsResult))]
    [System.Runtime.Serialization.KnownTypeAttribute(typeof(FreewareVersionNotifyInformation))]
    [System.Runtime.Serialization.KnownTypeAttribute(typeof(FreewareVersionNotifyResult))]
    [System.Runtime.Serialization.KnownTypeAttribute(typeof(AnchorText[]))]
    [System.Runtime.Serialization.KnownTypeAttribute(typeof(AnchorText))]
    [System.Runtime.Serialization.KnownTypeAttribute(typeof(LinkDestination[]))]
    [System.Runtime.Serialization.KnownTypeAttribute(typeof(LinkDestination))]
    [System.Runtime.Serialization.KnownTypeAttribute(typeof(CallInformation))]
    [System.Runtime.Serialization.KnownTypeAttribute(typeof(CallResult))]
    [System.Runtime.Serialization.KnownTypeAttribute(typeof(InfoValue[]))]
    [System.Runtime.Serialization.KnownTypeAttribute(typeof(InfoValue))]
    [System.Runtime.Serialization.KnownTypeAttribute(typeof(SafeApplicationEnvironmentInformation))]
    [System.Runtime.Serialization.KnownTypeAttribute(typeof(ObjectValue[]))]
    internal class ObjectValue {
        
        private string KeyField;
        
        private object ValueField;
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        internal string Key {
            get {
                return this.KeyField;
            }
            set {
                this.KeyField = value;
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(EmitDefaultValue=false)]
        internal object Value {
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
    [System.Runtime.Serialization.DataContractAttribute(Name="CallResult", Namespace="http://schemas.datacontract.org/2004/07/NorvoFen.BackendWebApplication.S" +
        "oapServices.WebServicesInformations.Misc")]
    internal class CallResult {
        
        private ObjectValue[] ValuesField;
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        internal ObjectValue[] Values {
            get {
                return this.ValuesField;
            }
            set {
                this.ValuesField = value;
            }
        }
    }
    
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("Microsoft.Tools.ServiceModel.Svcutil", "2.1.0")]
    internal partial class MiscHelperClient : System.ServiceModel.ClientBase<MiscHelper>, MiscHelper {
        
        /// <summary>
        /// Implement this partial method to configure the service endpoint.
        /// </summary>
        /// <param name="serviceEndpoint">The endpoint to configure</param>
        /// <param name="clientCredentials">The client credentials</param>
        static partial void ConfigureEndpoint(System.ServiceModel.Description.ServiceEndpoint serviceEndpoint, System.ServiceModel.Description.ClientCredentials clientCredentials);

        /// <summary>
        /// Initializes a new instance of the <see cref="MiscHelperClient"/> class.
        /// </summary>
        public MiscHelperClient() : 
                base(MiscHelperClient.GetDefaultBinding(), MiscHelperClient.GetDefaultEndpointAddress()) {
            this.Endpoint.Name = EndpointConfiguration.BasicHttpBinding_MiscHelper.ToString();
            ConfigureEndpoint(this.Endpoint, this.ClientCredentials);
        }
        
        /// <summary>
        /// Initializes a new instance of the <see cref="MiscHelperClient"/> class.
        /// </summary>
        /// <param name="endpointConfiguration">The endpoint configuration.</param>
        public MiscHelperClient(EndpointConfiguration endpointConfiguration) : 
                base(MiscHelperClient.GetBindingForEndpoint(endpointConfiguration), MiscHelperClient.GetEndpointAddress(endpointConfiguration)) {
            this.Endpoint.Name = endpointConfiguration.ToString();
            ConfigureEndpoint(this.Endpoint, this.ClientCredentials);
        }
        
        /// <summary>
        /// Initializes a new instance of the <see cref="MiscHelperClient"/> class.
        /// </summary>
        /// <param name="endpointConfiguration">The endpoint configuration.</param>
        /// <param name="remoteAddress">The remote address.</param>
        public MiscHelperClient(EndpointConfiguration endpointConfiguration, string remoteAddress) : 
                base(MiscHelperClient.GetBindingForEndpoint(endpointConfiguration), new System.ServiceModel.EndpointAddress(remoteAddress)) {
            this.Endpoint.Name = endpointConfiguration.ToString();
            ConfigureEndpoint(this.Endpoint, this.ClientCredentials);
        }
        
        /// <summary>
        /// Initializes a new instance of the <see cref="MiscHelperClient"/> class.
        /// </summary>
        /// <param name="endpointConfiguration">The endpoint configuration.</param>
        /// <param name="remoteAddress">The remote address.</param>
        public MiscHelperClient(EndpointConfiguration endpointConfiguration, System.ServiceModel.EndpointAddress remoteAddress) : 
                base(MiscHelperClient.GetBindingForEndpoint(endpointConfiguration), remoteAddress) {
            this.Endpoint.Name = endpointConfiguration.ToString();
            ConfigureEndpoint(this.Endpoint, this.ClientCredentials);
        }
        
        /// <summary>
        /// Initializes a new instance of the <see cref="MiscHelperClient"/> class.
        /// </summary>
        /// <param name="binding">The binding.</param>
        /// <param name="remoteAddress">The remote address.</param>
        public MiscHelperClient(System.ServiceModel.Channels.Binding binding, System.ServiceModel.EndpointAddress remoteAddress) : 
                base(binding, remoteAddress) {
        }
        
        public MiscPingResult Ping(MiscPingInformation information) {
            return base.Channel.Ping(information);
        }
        
        public System.Threading.Tasks.Task<MiscPingResult> PingAsync(MiscPingInformation information) {
            return base.Channel.PingAsync(information);
        }
        
        public ReportImportResult ReportImport(ReportImportInformation information) {
            return base.Channel.ReportImport(information);
        }
        
        public System.Threading.Tasks.Task<ReportImportResult> ReportImportAsync(ReportImportInformation information) {
            return base.Channel.ReportImportAsync(information);
        }
        
        public MiscUINotificationResult QueryUINotification(MiscUINotificationInformation information) {
            return base.Channel.QueryUINotification(information);
        }
        
        public System.Threading.Tasks.Task<MiscUINotificationResult> QueryUINotificationAsync(MiscUINotificationInformation information) {
            return base.Channel.QueryUINotificationAsync(information);
        }
        
        public AdditionalClientSettingsResult GetAdditionalClientSettings(AdditionalClientSettingsInformation information) {
            return base.Channel.GetAdditionalClientSettings(information);
        }
        
        public System.Threading.Tasks.Task<AdditionalClientSettingsResult> GetAdditionalClientSettingsAsync(AdditionalClientSettingsInformation information) {
            return base.Channel.GetAdditionalClientSettingsAsync(information);
        }
        
        public FreewareVersionNotifyResult GetFreewareVersionNotify(FreewareVersionNotifyInformation information) {
            return base.Channel.GetFreewareVersionNotify(information);
        }
        
        public System.Threading.Tasks.Task<FreewareVersionNotifyResult> GetFreewareVersionNotifyAsync(FreewareVersionNotifyInformation information) {
            return base.Channel.GetFreewareVersionNotifyAsync(information);
        }
        
        public void SendRecommendationEMailMessage(string senderAddress, string receiverAddresses, string subject, string body) {
            base.Channel.SendRecommendationEMailMessage(senderAddress, receiverAddresses, subject, body);
        }
        
        public System.Threading.Tasks.Task SendRecommendationEMailMessageAsync(string senderAddress, string receiverAddresses, string subject, string body) {
            return base.Channel.SendRecommendationEMailMessageAsync(senderAddress, receiverAddresses, subject, body);
        }
        
        public void SubscribeToNewsletter2(string emailAddress, string language3) {
            base.Channel.SubscribeToNewsletter2(emailAddress, language3);
        }
        
        public System.Threading.Tasks.Task SubscribeToNewsletter2Async(string emailAddress, string language3) {
            return base.Channel.SubscribeToNewsletter2Async(emailAddress, language3);
        }
        
        public CallResult Call(CallInformation information) {
            return base.Channel.Call(information);
        }
        
        public System.Threading.Tasks.Task<CallResult> CallAsync(CallInformation information) {
            return base.Channel.CallAsync(information);
        }
        
        public enum EndpointConfiguration {
            
            BasicHttpBinding_MiscHelper,
        }
        
        public virtual System.Threading.Tasks.Task OpenAsync() {
            return System.Threading.Tasks.Task.Factory.FromAsync(((System.ServiceModel.ICommunicationObject)(this)).BeginOpen(null, null), new System.Action<System.IAsyncResult>(((System.ServiceModel.ICommunicationObject)(this)).EndOpen));
        }
        
        private static System.ServiceModel.Channels.Binding GetBindingForEndpoint(EndpointConfiguration endpointConfiguration) {
            if ((endpointConfiguration == EndpointConfiguration.BasicHttpBinding_MiscHelper)) {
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
            if ((endpointConfiguration == EndpointConfiguration.BasicHttpBinding_MiscHelper)) {
                return new System.ServiceModel.EndpointAddress("https://backend.example/17.0/WebServices/MiscHelper.asmx");
            }
            throw new System.InvalidOperationException(string.Format("Could not find endpoint with name \'{0}\'.", endpointConfiguration));
        }
        
        private static System.ServiceModel.Channels.Binding GetDefaultBinding() {
            return MiscHelperClient.GetBindingForEndpoint(EndpointConfiguration.BasicHttpBinding_MiscHelper);
        }
        
        private static System.ServiceModel.EndpointAddress GetDefaultEndpointAddress() {
            return MiscHelperClient.GetEndpointAddress(EndpointConfiguration.BasicHttpBinding_MiscHelper);
        }
    }
}
