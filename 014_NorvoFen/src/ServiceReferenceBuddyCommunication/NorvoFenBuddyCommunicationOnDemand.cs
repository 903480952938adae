using System.Runtime.Serialization;

#pragma warning disable 1591

namespace ServiceReferenceBuddyCommunication
{
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("Microsoft.Tools.ServiceModel.Svcutil", "2.1.0")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.Runtime.Serialization.DataContractAttribute(Name="NorvoFenBuddySafeApplicationEnvironmentInformation", Namespace="http://schemas.datacontract.org/2004/07/NorvoFen.BackendWebApplication.SoapServic" +
        "es.WebServicesInformations.NorvoFenBuddyCommunication")]
    internal class NorvoFenBuddySafeApplicationEnvironmentInformation : object
    {
        
        private int CurrentCultureLCIDField;
        
        private int CurrentUICultureLCIDField;
        
        private bool Is64BitOperatingSystemField;
        
        private bool Is64BitProcessField;
        
        private string LicenseKeyField;
        
        private string LicenseNameField;
        
        private string NetVersionField;
        
        private string OSField;
        
        private string PCIDField;
        
        private string UniqueInstallationIDField;
        
        private string UsedUILanguage2Field;
        
        private System.DateTime VersionDateField;
        
        private string VersionNoField;
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        internal int CurrentCultureLCID
        {
            get
            {
                return this.CurrentCultureLCIDField;
            }
            set
            {
                this.CurrentCultureLCIDField = value;
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        internal int CurrentUICultureLCID
        {
            get
            {
                return this.CurrentUICultureLCIDField;
            }
            set
            {
                this.CurrentUICultureLCIDField = value;
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        internal bool Is64BitOperatingSystem
        {
            get
            {
                return this.Is64BitOperatingSystemField;
            }
            set
            {
                this.Is64BitOperatingSystemField = value;
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        internal bool Is64BitProcess
        {
            get
            {
                return this.Is64BitProcessField;
            }
            set
            {
                this.Is64BitProcessField = value;
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        internal string LicenseKey
        {
            get
            {
                return this.LicenseKeyField;
            }
            set
            {
                this.LicenseKeyField = value;
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        internal string LicenseName
        {
            get
            {
                return this.LicenseNameField;
            }
            set
            {
                this.LicenseNameField = value;
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        internal string NetVersion
        {
            get
            {
                return this.NetVersionField;
            }
            set
            {
                this.NetVersionField = value;
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        internal string OS
        {
            get
            {
                return this.OSField;
            }
            set
            {
                this.OSField = value;
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        internal string PCID
        {
            get
            {
                return this.PCIDField;
            }
            set
            {
                this.PCIDField = value;
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        internal string UniqueInstallationID
        {
            get
            {
                return this.UniqueInstallationIDField;
            }
            set
            {
                this.UniqueInstallationIDField = value;
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        internal string UsedUILanguage2
        {
            get
            {
                return this.UsedUILanguage2Field;
            }
            set
            {
                this.UsedUILanguage2Field = value;
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        internal System.DateTime VersionDate
        {
            get
            {
                return this.VersionDateField;
            }
            set
            {
                this.VersionDateField = value;
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        internal string VersionNo
        {
            get
            {
                return this.VersionNoField;
            }
            set
            {
                this.VersionNoField = value;
            }
        }
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("Microsoft.Tools.ServiceModel.Svcutil", "2.1.0")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.Runtime.Serialization.DataContractAttribute(Name="NorvoFenBuddyPair", Namespace="http://schemas.datacontract.org/2004/07/NorvoFen.BackendWebApplication.SoapServic" +
        "es.WebServicesInformations.NorvoFenBuddyCommunication")]
    internal class NorvoFenBuddyPair : object
    {
        
        private string NameField;
        
        private string ValueField;
        
        private byte[] ValueBinaryField;
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        internal string Name
        {
            get
            {
                return this.NameField;
            }
            set
            {
                this.NameField = value;
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        internal string Value
        {
            get
            {
                return this.ValueField;
            }
            set
            {
                this.ValueField = value;
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(EmitDefaultValue=false)]
        internal byte[] ValueBinary
        {
            get
            {
                return this.ValueBinaryField;
            }
            set
            {
                this.ValueBinaryField = value;
            }
        }
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("Microsoft.Tools.ServiceModel.Svcutil", "2.1.0")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.Runtime.Serialization.DataContractAttribute(Name="NorvoFenBuddyFunctionCallResult", Namespace="http://schemas.datacontract.org/2004/07/NorvoFen.BackendWebApplication.SoapServic" +
        "es.WebServicesInformations.NorvoFenBuddyCommunication")]
    internal class NorvoFenBuddyFunctionCallResult : object
    {
        
        private NorvoFenBuddyPair[] DataField;
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        internal NorvoFenBuddyPair[] Data
        {
            get
            {
                return this.DataField;
            }
            set
            {
                this.DataField = value;
            }
        }
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("Microsoft.Tools.ServiceModel.Svcutil", "2.1.0")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    internal class NorvoFenBuddyCommunicationClient : System.ServiceModel.ClientBase<NorvoFenBuddyCommunication>, NorvoFenBuddyCommunication
    {

        public NorvoFenBuddyCommunicationClient() : 
                base(NorvoFenBuddyCommunicationClient.GetDefaultBinding(), NorvoFenBuddyCommunicationClient.GetDefaultEndpointAddress())
        {
            this.Endpoint.Name = EndpointConfiguration.BasicHttpBinding_NorvoFenBuddyCommunication.ToString();
        }

        public NorvoFenBuddyCommunicationClient(EndpointConfiguration endpointConfiguration) : 
                base(NorvoFenBuddyCommunicationClient.GetBindingForEndpoint(endpointConfiguration), NorvoFenBuddyCommunicationClient.GetEndpointAddress(endpointConfiguration))
        {
            this.Endpoint.Name = endpointConfiguration.ToString();
        }
        
        public NorvoFenBuddyCommunicationClient(EndpointConfiguration endpointConfiguration, string remoteAddress) : 
                base(NorvoFenBuddyCommunicationClient.GetBindingForEndpoint(endpointConfiguration), new System.ServiceModel.EndpointAddress(remoteAddress))
        {
            this.Endpoint.Name = endpointConfiguration.ToString();
        }

        public NorvoFenBuddyCommunicationClient(EndpointConfiguration endpointConfiguration, System.ServiceModel.EndpointAddress remoteAddress) : 
                base(NorvoFenBuddyCommunicationClient.GetBindingForEndpoint(endpointConfiguration), remoteAddress)
        {
            this.Endpoint.Name = endpointConfiguration.ToString();
        }

        public NorvoFenBuddyCommunicationClient(System.ServiceModel.Channels.Binding binding, System.ServiceModel.EndpointAddress remoteAddress) : 
                base(binding, remoteAddress)
        {
        }
        
        public NorvoFenBuddyFunctionCallResult CallFunction(NorvoFenBuddyFunctionCallInput input)
        {
            return base.Channel.CallFunction(input);
        }
        
        public System.Threading.Tasks.Task<NorvoFenBuddyFunctionCallResult> CallFunctionAsync(NorvoFenBuddyFunctionCallInput input)
        {
            return base.Channel.CallFunctionAsync(input);
        }
        
        public virtual System.Threading.Tasks.Task OpenAsync()
        {
            return System.Threading.Tasks.Task.Factory.FromAsync(((System.ServiceModel.ICommunicationObject)(this)).BeginOpen(null, null), new System.Action<System.IAsyncResult>(((System.ServiceModel.ICommunicationObject)(this)).EndOpen));
        }
        
        private static System.ServiceModel.Channels.Binding GetBindingForEndpoint(EndpointConfiguration endpointConfiguration)
        {
            if ((endpointConfiguration == EndpointConfiguration.BasicHttpBinding_NorvoFenBuddyCommunication))
            {
                System.ServiceModel.BasicHttpBinding result = new System.ServiceModel.BasicHttpBinding();
                result.MaxBufferSize = int.MaxValue;
                result.ReaderQuotas = System.Xml.XmlDictionaryReaderQuotas.Max;
                result.MaxReceivedMessageSize = 2147483647L;
                result.AllowCookies = true;
                result.Security.Mode = System.ServiceModel.BasicHttpSecurityMode.Transport;
                return result;
            }
            throw new System.InvalidOperationException(string.Format("Could not find endpoint with name \'{0}\'.", endpointConfiguration));
        }
        
        private static System.ServiceModel.EndpointAddress GetEndpointAddress(EndpointConfiguration endpointConfiguration)
        {
            if ((endpointConfiguration == EndpointConfiguration.BasicHttpBinding_NorvoFenBuddyCommunication))
            {
                return new System.ServiceModel.EndpointAddress("https://backend.example/16.8/WebServices/NorvoFenBuddyCommunication.a" +
                        "smx");
            }
            throw new System.InvalidOperationException(string.Format("Could not find endpoint with name \'{0}\'.", endpointConfiguration));
        }
        
        private static System.ServiceModel.Channels.Binding GetDefaultBinding()
        {
            return NorvoFenBuddyCommunicationClient.GetBindingForEndpoint(EndpointConfiguration.BasicHttpBinding_NorvoFenBuddyCommunication);
        }
        
        private static System.ServiceModel.EndpointAddress GetDefaultEndpointAddress()
        {
            return NorvoFenBuddyCommunicationClient.GetEndpointAddress(EndpointConfiguration.BasicHttpBinding_NorvoFenBuddyCommunication);
        }

        public enum EndpointConfiguration
        {
            
            BasicHttpBinding_NorvoFenBuddyCommunication,
        }
    }
}
#pragma warning restore 1591
