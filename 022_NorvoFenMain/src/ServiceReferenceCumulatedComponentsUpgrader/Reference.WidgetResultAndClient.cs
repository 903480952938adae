namespace ServiceReferenceCumulatedComponentsUpgrader;

[System.CodeDom.Compiler.GeneratedCodeAttribute("Microsoft.Tools.ServiceModel.Svcutil", "2.1.0")]
[System.Diagnostics.DebuggerStepThroughAttribute()]
[System.Runtime.Serialization.DataContractAttribute(Name="OnlineWidgetLibrarySingleWidgetResult", Namespace="http://schemas.datacontract.org/2004/07/NorvoFen.BackendWebApplication.SoapSer" +
    "vices.WebServicesInformations.OnlineWidgetLibrary")]
internal class OnlineWidgetLibrarySingleWidgetResult : object {
    
    private InfoValue[] AdditionalInfosField;
    
    private byte[] ContentBytesField;
    
    private string ContentFolderNameField;
    
    private string DirectDownloadFromUrlField;
    
    private string IsVersionNumberField;
    
    private bool NotAllowedToSelectWidgetField;
    
    private string WidgetIDField;
    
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
internal class CumulatedComponentsUpgraderClient : System.ServiceModel.ClientBase<CumulatedComponentsUpgrader>, CumulatedComponentsUpgrader {

    public CumulatedComponentsUpgraderClient() : 
            base(CumulatedComponentsUpgraderClient.GetDefaultBinding(), CumulatedComponentsUpgraderClient.GetDefaultEndpointAddress()) {
        this.Endpoint.Name = EndpointConfiguration.BasicHttpBinding_CumulatedComponentsUpgrader.ToString();
    }

    public CumulatedComponentsUpgraderClient(EndpointConfiguration endpointConfiguration) : 
            base(CumulatedComponentsUpgraderClient.GetBindingForEndpoint(endpointConfiguration), CumulatedComponentsUpgraderClient.GetEndpointAddress(endpointConfiguration)) {
        this.Endpoint.Name = endpointConfiguration.ToString();
    }

    public CumulatedComponentsUpgraderClient(EndpointConfiguration endpointConfiguration, string remoteAddress) : 
            base(CumulatedComponentsUpgraderClient.GetBindingForEndpoint(endpointConfiguration), new System.ServiceModel.EndpointAddress(remoteAddress)) {
        this.Endpoint.Name = endpointConfiguration.ToString();
    }

    public CumulatedComponentsUpgraderClient(EndpointConfiguration endpointConfiguration, System.ServiceModel.EndpointAddress remoteAddress) : 
            base(CumulatedComponentsUpgraderClient.GetBindingForEndpoint(endpointConfiguration), remoteAddress) {
        this.Endpoint.Name = endpointConfiguration.ToString();
    }

    public CumulatedComponentsUpgraderClient(System.ServiceModel.Channels.Binding binding, System.ServiceModel.EndpointAddress remoteAddress) : 
            base(binding, remoteAddress) {
    }

    public CumulatedComponentsUpdateCheckResult CheckDownloadUpdates(CumulatedComponentsUpdateCheckInformation information) {
        return base.Channel.CheckDownloadUpdates(information);
    }

    public System.Threading.Tasks.Task<CumulatedComponentsUpdateCheckResult> CheckDownloadUpdatesAsync(CumulatedComponentsUpdateCheckInformation information) {
        return base.Channel.CheckDownloadUpdatesAsync(information);
    }

    public virtual System.Threading.Tasks.Task OpenAsync() {
        return System.Threading.Tasks.Task.Factory.FromAsync(((System.ServiceModel.ICommunicationObject)(this)).BeginOpen(null, null), new System.Action<System.IAsyncResult>(((System.ServiceModel.ICommunicationObject)(this)).EndOpen));
    }
    
    private static System.ServiceModel.Channels.Binding GetBindingForEndpoint(EndpointConfiguration endpointConfiguration) {
        if ((endpointConfiguration == EndpointConfiguration.BasicHttpBinding_CumulatedComponentsUpgrader)) {
            System.ServiceModel.BasicHttpBinding result = new System.ServiceModel.BasicHttpBinding();
            result.MaxBufferSize = int.MaxValue;
            result.ReaderQuotas = System.Xml.XmlDictionaryReaderQuotas.Max;
            result.MaxReceivedMessageSize = int.MaxValue;
            result.AllowCookies = true;
            result.Security.Mode = System.ServiceModel.BasicHttpSecurityMode.Transport;
            return result;
        }
        throw new System.InvalidOperationException(string.Format("Could not find endpoint with name \'{0}\'.", endpointConfiguration));
    }
    
    private static System.ServiceModel.EndpointAddress GetEndpointAddress(EndpointConfiguration endpointConfiguration) {
        if ((endpointConfiguration == EndpointConfiguration.BasicHttpBinding_CumulatedComponentsUpgrader)) {
            return new System.ServiceModel.EndpointAddress("https://backend.example/17.0/WebServices/CumulatedComponentsUpgrader.asm" +
                    "x");
        }
        throw new System.InvalidOperationException(string.Format("Could not find endpoint with name \'{0}\'.", endpointConfiguration));
    }
    
    private static System.ServiceModel.Channels.Binding GetDefaultBinding() {
        return CumulatedComponentsUpgraderClient.GetBindingForEndpoint(EndpointConfiguration.BasicHttpBinding_CumulatedComponentsUpgrader);
    }
    
    private static System.ServiceModel.EndpointAddress GetDefaultEndpointAddress() {
        return CumulatedComponentsUpgraderClient.GetEndpointAddress(EndpointConfiguration.BasicHttpBinding_CumulatedComponentsUpgrader);
    }
    
    public enum EndpointConfiguration {
        
        BasicHttpBinding_CumulatedComponentsUpgrader,
    }
}
