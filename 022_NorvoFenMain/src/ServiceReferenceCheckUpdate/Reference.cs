namespace ServiceReferenceCheckUpdate;

[System.CodeDom.Compiler.GeneratedCodeAttribute("Microsoft.Tools.ServiceModel.Svcutil", "2.1.0")]
[System.Diagnostics.DebuggerStepThroughAttribute()]
[System.Runtime.Serialization.DataContractAttribute(Name="UpdatePresentCheckInformation", Namespace="http://schemas.datacontract.org/2004/07/NorvoFen.BackendWebApplication.SoapSer" +
    "vices.WebServicesInformations.ProgramUpdate")]
internal class UpdatePresentCheckInformation : object {
    
    private string ApiKeyField;
    
    private string CurrentVersionStringToCheckAgainstField;
    
    private InfoValue[] CustomValuesField;
    
    private SafeApplicationEnvironmentInformation EnvironmentInfoField;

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
    internal string CurrentVersionStringToCheckAgainst {
        get {
            return this.CurrentVersionStringToCheckAgainstField;
        }
        set {
            this.CurrentVersionStringToCheckAgainstField = value;
        }
    }

    [System.Runtime.Serialization.DataMemberAttribute()]
    internal InfoValue[] CustomValues {
        get {
            return this.CustomValuesField;
        }
        set {
            this.CustomValuesField = value;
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

[System.CodeDom.Compiler.GeneratedCodeAttribute("Microsoft.Tools.ServiceModel.Svcutil", "2.1.0")]
[System.Diagnostics.DebuggerStepThroughAttribute()]
[System.Runtime.Serialization.DataContractAttribute(Name="SafeApplicationEnvironmentInformation", Namespace="http://schemas.datacontract.org/2004/07/NorvoFen.BackendWebApplication.Soa" +
    "pServices.WebServicesInformations")]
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

[System.CodeDom.Compiler.GeneratedCodeAttribute("Microsoft.Tools.ServiceModel.Svcutil", "2.1.0")]
[System.Diagnostics.DebuggerStepThroughAttribute()]
[System.Runtime.Serialization.DataContractAttribute(Name="UpdatePresentCheckResult", Namespace="http://schemas.datacontract.org/2004/07/NorvoFen.BackendWebApplication.SoapSer" +
    "vices.WebServicesInformations.ProgramUpdate")]
internal class UpdatePresentCheckResult : object {
    
    private string ApiKeyField;
    
    private InfoValue[] CustomValuesField;
    
    private string DirectDownloadUrlField;
    
    private string DownloadWebsiteUrlField;
    
    private bool IsMajorUpdateField;
    
    private bool IsMinorUpdateField;
    
    private bool IsPresentField;
    
    private string NewVersionNumberField;
    
    private string UpdateInformationHtmlContentField;
    
    private string UpdateInformationUrlField;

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
    internal InfoValue[] CustomValues {
        get {
            return this.CustomValuesField;
        }
        set {
            this.CustomValuesField = value;
        }
    }

    [System.Runtime.Serialization.DataMemberAttribute()]
    internal string DirectDownloadUrl {
        get {
            return this.DirectDownloadUrlField;
        }
        set {
            this.DirectDownloadUrlField = value;
        }
    }

    [System.Runtime.Serialization.DataMemberAttribute()]
    internal string DownloadWebsiteUrl {
        get {
            return this.DownloadWebsiteUrlField;
        }
        set {
            this.DownloadWebsiteUrlField = value;
        }
    }

    [System.Runtime.Serialization.DataMemberAttribute()]
    internal bool IsMajorUpdate {
        get {
            return this.IsMajorUpdateField;
        }
        set {
            this.IsMajorUpdateField = value;
        }
    }

    [System.Runtime.Serialization.DataMemberAttribute()]
    internal bool IsMinorUpdate {
        get {
            return this.IsMinorUpdateField;
        }
        set {
            this.IsMinorUpdateField = value;
        }
    }

    [System.Runtime.Serialization.DataMemberAttribute()]
    internal bool IsPresent {
        get {
            return this.IsPresentField;
        }
        set {
            this.IsPresentField = value;
        }
    }

    [System.Runtime.Serialization.DataMemberAttribute()]
    internal string NewVersionNumber {
        get {
            return this.NewVersionNumberField;
        }
        set {
            this.NewVersionNumberField = value;
        }
    }

    [System.Runtime.Serialization.DataMemberAttribute()]
    internal string UpdateInformationHtmlContent {
        get {
            return this.UpdateInformationHtmlContentField;
        }
        set {
            this.UpdateInformationHtmlContentField = value;
        }
    }

    [System.Runtime.Serialization.DataMemberAttribute()]
    internal string UpdateInformationUrl {
        get {
            return this.UpdateInformationUrlField;
        }
        set {
            this.UpdateInformationUrlField = value;
        }
    }
}

[System.CodeDom.Compiler.GeneratedCodeAttribute("Microsoft.Tools.ServiceModel.Svcutil", "2.1.0")]
[System.Diagnostics.DebuggerStepThroughAttribute()]
[System.Runtime.Serialization.DataContractAttribute(Name="UpdatePresentDownloadResult", Namespace="http://schemas.datacontract.org/2004/07/NorvoFen.BackendWebApplication.SoapSer" +
    "vices.WebServicesInformations.ProgramUpdate")]
internal class UpdatePresentDownloadResult : object {
    
    private string AlternativeFallbackDownloadUrlField;
    
    private string ApiKeyField;
    
    private InfoValue[] CustomValuesField;
    
    private byte[] FileContentField;
    
    private string FileNameField;
    
    private bool IsPresentField;

    [System.Runtime.Serialization.DataMemberAttribute()]
    internal string AlternativeFallbackDownloadUrl {
        get {
            return this.AlternativeFallbackDownloadUrlField;
        }
        set {
            this.AlternativeFallbackDownloadUrlField = value;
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
    internal InfoValue[] CustomValues {
        get {
            return this.CustomValuesField;
        }
        set {
            this.CustomValuesField = value;
        }
    }

    [System.Runtime.Serialization.DataMemberAttribute(EmitDefaultValue=false)]
    internal byte[] FileContent {
        get {
            return this.FileContentField;
        }
        set {
            this.FileContentField = value;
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
    internal bool IsPresent {
        get {
            return this.IsPresentField;
        }
        set {
            this.IsPresentField = value;
        }
    }
}

[System.CodeDom.Compiler.GeneratedCodeAttribute("Microsoft.Tools.ServiceModel.Svcutil", "2.1.0")]
[System.Diagnostics.DebuggerStepThroughAttribute()]
[System.Runtime.Serialization.DataContractAttribute(Name="UpdatePresentDownloadResult2", Namespace="http://schemas.datacontract.org/2004/07/NorvoFen.BackendWebApplication.SoapSe" +
    "rvices.WebServicesInformations.ProgramUpdate")]
internal class UpdatePresentDownloadResult2 : object {
    
    private string AlternativeFallbackDownloadUrlField;
    
    private string ApiKeyField;
    
    private InfoValue[] CustomValuesField;
    
    private string DirectDownloadFromUrlField;
    
    private string FileNameField;
    
    private long FileSizeField;
    
    private bool IsPresentField;

    [System.Runtime.Serialization.DataMemberAttribute()]
    internal string AlternativeFallbackDownloadUrl {
        get {
            return this.AlternativeFallbackDownloadUrlField;
        }
        set {
            this.AlternativeFallbackDownloadUrlField = value;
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
    internal InfoValue[] CustomValues {
        get {
            return this.CustomValuesField;
        }
        set {
            this.CustomValuesField = value;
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
    internal bool IsPresent {
        get {
            return this.IsPresentField;
        }
        set {
            this.IsPresentField = value;
        }
    }
}

[System.CodeDom.Compiler.GeneratedCodeAttribute("Microsoft.Tools.ServiceModel.Svcutil", "2.1.0")]
[System.Diagnostics.DebuggerStepThroughAttribute()]
internal class CheckUpdateClient : System.ServiceModel.ClientBase<CheckUpdate>, CheckUpdate {

    public CheckUpdateClient() : 
            base(CheckUpdateClient.GetDefaultBinding(), CheckUpdateClient.GetDefaultEndpointAddress()) {
        this.Endpoint.Name = EndpointConfiguration.BasicHttpBinding_CheckUpdate.ToString();
    }

    public CheckUpdateClient(EndpointConfiguration endpointConfiguration) : 
            base(CheckUpdateClient.GetBindingForEndpoint(endpointConfiguration), CheckUpdateClient.GetEndpointAddress(endpointConfiguration)) {
        this.Endpoint.Name = endpointConfiguration.ToString();
    }

    public CheckUpdateClient(EndpointConfiguration endpointConfiguration, string remoteAddress) : 
            base(CheckUpdateClient.GetBindingForEndpoint(endpointConfiguration), new System.ServiceModel.EndpointAddress(remoteAddress)) {
        this.Endpoint.Name = endpointConfiguration.ToString();
    }

    public CheckUpdateClient(EndpointConfiguration endpointConfiguration, System.ServiceModel.EndpointAddress remoteAddress) : 
            base(CheckUpdateClient.GetBindingForEndpoint(endpointConfiguration), remoteAddress) {
        this.Endpoint.Name = endpointConfiguration.ToString();
    }

    public CheckUpdateClient(System.ServiceModel.Channels.Binding binding, System.ServiceModel.EndpointAddress remoteAddress) : 
            base(binding, remoteAddress) {
    }

    public UpdatePresentCheckResult IsUpdatePresent(UpdatePresentCheckInformation information) {
        return base.Channel.IsUpdatePresent(information);
    }

    public System.Threading.Tasks.Task<UpdatePresentCheckResult> IsUpdatePresentAsync(UpdatePresentCheckInformation information) {
        return base.Channel.IsUpdatePresentAsync(information);
    }

    public UpdatePresentDownloadResult DownloadUpdate(UpdatePresentCheckInformation information) {
        return base.Channel.DownloadUpdate(information);
    }

    public System.Threading.Tasks.Task<UpdatePresentDownloadResult> DownloadUpdateAsync(UpdatePresentCheckInformation information) {
        return base.Channel.DownloadUpdateAsync(information);
    }

    public UpdatePresentDownloadResult2 DownloadUpdate2(UpdatePresentCheckInformation information) {
        return base.Channel.DownloadUpdate2(information);
    }

    public System.Threading.Tasks.Task<UpdatePresentDownloadResult2> DownloadUpdate2Async(UpdatePresentCheckInformation information) {
        return base.Channel.DownloadUpdate2Async(information);
    }

    public virtual System.Threading.Tasks.Task OpenAsync() {
        return System.Threading.Tasks.Task.Factory.FromAsync(((System.ServiceModel.ICommunicationObject)(this)).BeginOpen(null, null), new System.Action<System.IAsyncResult>(((System.ServiceModel.ICommunicationObject)(this)).EndOpen));
    }
    
    private static System.ServiceModel.Channels.Binding GetBindingForEndpoint(EndpointConfiguration endpointConfiguration) {
        if ((endpointConfiguration == EndpointConfiguration.BasicHttpBinding_CheckUpdate)) {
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
        if ((endpointConfiguration == EndpointConfiguration.BasicHttpBinding_CheckUpdate)) {
            return new System.ServiceModel.EndpointAddress("https://backend.example/17.0/WebServices/CheckUpdate.asmx");
        }
        throw new System.InvalidOperationException(string.Format("Could not find endpoint with name \'{0}\'.", endpointConfiguration));
    }
    
    private static System.ServiceModel.Channels.Binding GetDefaultBinding() {
        return CheckUpdateClient.GetBindingForEndpoint(EndpointConfiguration.BasicHttpBinding_CheckUpdate);
    }
    
    private static System.ServiceModel.EndpointAddress GetDefaultEndpointAddress() {
        return CheckUpdateClient.GetEndpointAddress(EndpointConfiguration.BasicHttpBinding_CheckUpdate);
    }
    
    public enum EndpointConfiguration {
        
        BasicHttpBinding_CheckUpdate,
    }
}
