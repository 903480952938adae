namespace ServiceReferenceHostingCommunicationService {
    using System.Runtime.Serialization;
    using System;
    
    
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("Microsoft.Tools.ServiceModel.Svcutil", "2.1.0")]
    [System.Runtime.Serialization.DataContractAttribute(Name="DownloadFileInformation", Namespace="http://schemas.datacontract.org/2004/07/TordaLorWebApplication.Soap" +
        "Services.WebServicesInformations")]
    internal class DownloadFileInformation {
        
        private string ApiKeyField;
        
        private System.DateTime ClientVersionDateField;
        
        private string ClientVersionNumberField;
        
        private ServiceReferenceHostingCommunicationService.InfoPair[] GenericParametersField;
        
        private string ProducerUserEMailAddressField;
        
        private string ProducerUserPasswordField;
        
        private string RelativeFilePathField;
        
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
        internal System.DateTime ClientVersionDate {
            get {
                return this.ClientVersionDateField;
            }
            set {
                this.ClientVersionDateField = value;
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        internal string ClientVersionNumber {
            get {
                return this.ClientVersionNumberField;
            }
            set {
                this.ClientVersionNumberField = value;
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        internal ServiceReferenceHostingCommunicationService.InfoPair[] GenericParameters {
            get {
                return this.GenericParametersField;
            }
            set {
                this.GenericParametersField = value;
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        internal string ProducerUserEMailAddress {
            get {
                return this.ProducerUserEMailAddressField;
            }
            set {
                this.ProducerUserEMailAddressField = value;
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        internal string ProducerUserPassword {
            get {
                return this.ProducerUserPasswordField;
            }
            set {
                this.ProducerUserPasswordField = value;
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        internal string RelativeFilePath {
            get {
                return this.RelativeFilePathField;
            }
            set {
                this.RelativeFilePathField = value;
            }
        }
    }
    
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("Microsoft.Tools.ServiceModel.Svcutil", "2.1.0")]
    [System.Runtime.Serialization.DataContractAttribute(Name="DownloadFileResult", Namespace="http://schemas.datacontract.org/2004/07/TordaLorWebApplication.Soap" +
        "Services.WebServicesInformations")]
    internal class DownloadFileResult {
        
        private byte[] FileContentField;
        
        private long FileSizeField;
        
        private ServiceReferenceHostingCommunicationService.InfoPair[] GenericResultsField;
        
        private string RelativeFilePathField;
        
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
        internal long FileSize {
            get {
                return this.FileSizeField;
            }
            set {
                this.FileSizeField = value;
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        internal ServiceReferenceHostingCommunicationService.InfoPair[] GenericResults {
            get {
                return this.GenericResultsField;
            }
            set {
                this.GenericResultsField = value;
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        internal string RelativeFilePath {
            get {
                return this.RelativeFilePathField;
            }
            set {
                this.RelativeFilePathField = value;
            }
        }
    }
}

namespace ServiceReferenceHostingCommunicationService {
    
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("Microsoft.Tools.ServiceModel.Svcutil", "2.1.0")]
    [System.ServiceModel.ServiceContractAttribute(Namespace="http://services.hosting.example/HostingCommunicationService", ConfigurationName="ServiceReferenceHostingCommunicationService.HostingCommunication")]
    internal interface HostingCommunication {

        [System.ServiceModel.OperationContractAttribute(Action="http://services.hosting.example/HostingCommunicationService/CheckSubdoma" +
            "inAvailability", ReplyAction="http://services.hosting.example/HostingCommunicationService/CheckSubdoma" +
            "inAvailabilityResponse")]
        ServiceReferenceHostingCommunicationService.SubdomainAvailabilityInformationResult CheckSubdomainAvailability(ServiceReferenceHostingCommunicationService.SubdomainAvailabilityInformationRequestInformation information);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://services.hosting.example/HostingCommunicationService/CheckSubdoma" +
            "inAvailability", ReplyAction="http://services.hosting.example/HostingCommunicationService/CheckSubdoma" +
            "inAvailabilityResponse")]
        System.Threading.Tasks.Task<ServiceReferenceHostingCommunicationService.SubdomainAvailabilityInformationResult> CheckSubdomainAvailabilityAsync(ServiceReferenceHostingCommunicationService.SubdomainAvailabilityInformationRequestInformation information);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://services.hosting.example/HostingCommunicationService/GetServerI" +
            "nformation", ReplyAction="http://services.hosting.example/HostingCommunicationService/GetServerI" +
            "nformationResponse")]
        ServiceReferenceHostingCommunicationService.ServerInformationResult GetServerInformation(ServiceReferenceHostingCommunicationService.ServerInformationRequestInformation information);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://services.hosting.example/HostingCommunicationService/GetServerI" +
            "nformation", ReplyAction="http://services.hosting.example/HostingCommunicationService/GetServerI" +
            "nformationResponse")]
        System.Threading.Tasks.Task<ServiceReferenceHostingCommunicationService.ServerInformationResult> GetServerInformationAsync(ServiceReferenceHostingCommunicationService.ServerInformationRequestInformation information);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://services.hosting.example/HostingCommunicationService/SendFileIni" +
            "tialize", ReplyAction="http://services.hosting.example/HostingCommunicationService/SendFileIni" +
            "tializeResponse")]
        ServiceReferenceHostingCommunicationService.SendFileInitializeResult SendFileInitialize(ServiceReferenceHostingCommunicationService.SendFileInitializeInformation information);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://services.hosting.example/HostingCommunicationService/SendFileIni" +
            "tialize", ReplyAction="http://services.hosting.example/HostingCommunicationService/SendFileIni" +
            "tializeResponse")]
        System.Threading.Tasks.Task<ServiceReferenceHostingCommunicationService.SendFileInitializeResult> SendFileInitializeAsync(ServiceReferenceHostingCommunicationService.SendFileInitializeInformation information);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://services.hosting.example/HostingCommunicationService/SendFileTra" +
            "nsfer", ReplyAction="http://services.hosting.example/HostingCommunicationService/SendFileTra" +
            "nsferResponse")]
        ServiceReferenceHostingCommunicationService.SendFileTransferResult SendFileTransfer(ServiceReferenceHostingCommunicationService.SendFileTransferInformation information);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://services.hosting.example/HostingCommunicationService/SendFileTra" +
            "nsfer", ReplyAction="http://services.hosting.example/HostingCommunicationService/SendFileTra" +
            "nsferResponse")]
        System.Threading.Tasks.Task<ServiceReferenceHostingCommunicationService.SendFileTransferResult> SendFileTransferAsync(ServiceReferenceHostingCommunicationService.SendFileTransferInformation information);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://services.hosting.example/HostingCommunicationService/RemoveFil" +
            "es", ReplyAction="http://services.hosting.example/HostingCommunicationService/RemoveFil" +
            "esResponse")]
        ServiceReferenceHostingCommunicationService.RemoveFilesResult RemoveFiles(ServiceReferenceHostingCommunicationService.RemoveFilesInformation information);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://services.hosting.example/HostingCommunicationService/RemoveFil" +
            "es", ReplyAction="http://services.hosting.example/HostingCommunicationService/RemoveFil" +
            "esResponse")]
        System.Threading.Tasks.Task<ServiceReferenceHostingCommunicationService.RemoveFilesResult> RemoveFilesAsync(ServiceReferenceHostingCommunicationService.RemoveFilesInformation information);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://services.hosting.example/HostingCommunicationService/RemoveFol" +
            "ders", ReplyAction="http://services.hosting.example/HostingCommunicationService/RemoveFol" +
            "dersResponse")]
        ServiceReferenceHostingCommunicationService.RemoveFoldersResult RemoveFolders(ServiceReferenceHostingCommunicationService.RemoveFoldersInformation information);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://services.hosting.example/HostingCommunicationService/RemoveFol" +
            "ders", ReplyAction="http://services.hosting.example/HostingCommunicationService/RemoveFol" +
            "dersResponse")]
        System.Threading.Tasks.Task<ServiceReferenceHostingCommunicationService.RemoveFoldersResult> RemoveFoldersAsync(ServiceReferenceHostingCommunicationService.RemoveFoldersInformation information);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://services.hosting.example/HostingCommunicationService/PerformCom" +
            "mand", ReplyAction="http://services.hosting.example/HostingCommunicationService/PerformCom" +
            "mandResponse")]
        ServiceReferenceHostingCommunicationService.PerformCommandResult PerformCommand(ServiceReferenceHostingCommunicationService.PerformCommandInformation information);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://services.hosting.example/HostingCommunicationService/PerformCom" +
            "mand", ReplyAction="http://services.hosting.example/HostingCommunicationService/PerformCom" +
            "mandResponse")]
        System.Threading.Tasks.Task<ServiceReferenceHostingCommunicationService.PerformCommandResult> PerformCommandAsync(ServiceReferenceHostingCommunicationService.PerformCommandInformation information);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://services.hosting.example/HostingCommunicationService/FileExists" +
            "", ReplyAction="http://services.hosting.example/HostingCommunicationService/FileExists" +
            "Response")]
        ServiceReferenceHostingCommunicationService.FileExistsResult FileExists(ServiceReferenceHostingCommunicationService.FileExistsInformation information);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://services.hosting.example/HostingCommunicationService/FileExists" +
            "", ReplyAction="http://services.hosting.example/HostingCommunicationService/FileExists" +
            "Response")]
        System.Threading.Tasks.Task<ServiceReferenceHostingCommunicationService.FileExistsResult> FileExistsAsync(ServiceReferenceHostingCommunicationService.FileExistsInformation information);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://services.hosting.example/HostingCommunicationService/DownloadFol" +
            "derList", ReplyAction="http://services.hosting.example/HostingCommunicationService/DownloadFol" +
            "derListResponse")]
        ServiceReferenceHostingCommunicationService.DownloadFolderListResult DownloadFolderList(ServiceReferenceHostingCommunicationService.DownloadFolderListInformation information);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://services.hosting.example/HostingCommunicationService/DownloadFol" +
            "derList", ReplyAction="http://services.hosting.example/HostingCommunicationService/DownloadFol" +
            "derListResponse")]
        System.Threading.Tasks.Task<ServiceReferenceHostingCommunicationService.DownloadFolderListResult> DownloadFolderListAsync(ServiceReferenceHostingCommunicationService.DownloadFolderListInformation information);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://services.hosting.example/HostingCommunicationService/DownloadFil" +
            "e", ReplyAction="http://services.hosting.example/HostingCommunicationService/DownloadFil" +
            "eResponse")]
        ServiceReferenceHostingCommunicationService.DownloadFileResult DownloadFile(ServiceReferenceHostingCommunicationService.DownloadFileInformation information);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://services.hosting.example/HostingCommunicationService/DownloadFil" +
            "e", ReplyAction="http://services.hosting.example/HostingCommunicationService/DownloadFil" +
            "eResponse")]
        System.Threading.Tasks.Task<ServiceReferenceHostingCommunicationService.DownloadFileResult> DownloadFileAsync(ServiceReferenceHostingCommunicationService.DownloadFileInformation information);
    }

    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("Microsoft.Tools.ServiceModel.Svcutil", "2.1.0")]
    internal class HostingCommunicationClient : System.ServiceModel.ClientBase<ServiceReferenceHostingCommunicationService.HostingCommunication>, ServiceReferenceHostingCommunicationService.HostingCommunication {
        
        public HostingCommunicationClient() : 
                base(HostingCommunicationClient.GetDefaultBinding(), HostingCommunicationClient.GetDefaultEndpointAddress()) {
            this.Endpoint.Name = EndpointConfiguration.BasicHttpBinding_HostingCommunication.ToString();
        }
        
        public HostingCommunicationClient(EndpointConfiguration endpointConfiguration) : 
                base(HostingCommunicationClient.GetBindingForEndpoint(endpointConfiguration), HostingCommunicationClient.GetEndpointAddress(endpointConfiguration)) {
            this.Endpoint.Name = endpointConfiguration.ToString();
        }
        
        public HostingCommunicationClient(EndpointConfiguration endpointConfiguration, string remoteAddress) : 
                base(HostingCommunicationClient.GetBindingForEndpoint(endpointConfiguration), new System.ServiceModel.EndpointAddress(remoteAddress)) {
            this.Endpoint.Name = endpointConfiguration.ToString();
        }
        
        public HostingCommunicationClient(EndpointConfiguration endpointConfiguration, System.ServiceModel.EndpointAddress remoteAddress) : 
                base(HostingCommunicationClient.GetBindingForEndpoint(endpointConfiguration), remoteAddress) {
            this.Endpoint.Name = endpointConfiguration.ToString();
        }
        
        public HostingCommunicationClient(System.ServiceModel.Channels.Binding binding, System.ServiceModel.EndpointAddress remoteAddress) : 
                base(binding, remoteAddress) {
        }
        
        public ServiceReferenceHostingCommunicationService.SubdomainAvailabilityInformationResult CheckSubdomainAvailability(ServiceReferenceHostingCommunicationService.SubdomainAvailabilityInformationRequestInformation information) {
            return base.Channel.CheckSubdomainAvailability(information);
        }
        
        public System.Threading.Tasks.Task<ServiceReferenceHostingCommunicationService.SubdomainAvailabilityInformationResult> CheckSubdomainAvailabilityAsync(ServiceReferenceHostingCommunicationService.SubdomainAvailabilityInformationRequestInformation information) {
            return base.Channel.CheckSubdomainAvailabilityAsync(information);
        }
        
        public ServiceReferenceHostingCommunicationService.ServerInformationResult GetServerInformation(ServiceReferenceHostingCommunicationService.ServerInformationRequestInformation information) {
            return base.Channel.GetServerInformation(information);
        }
        
        public System.Threading.Tasks.Task<ServiceReferenceHostingCommunicationService.ServerInformationResult> GetServerInformationAsync(ServiceReferenceHostingCommunicationService.ServerInformationRequestInformation information) {
            return base.Channel.GetServerInformationAsync(information);
        }
        
        public ServiceReferenceHostingCommunicationService.SendFileInitializeResult SendFileInitialize(ServiceReferenceHostingCommunicationService.SendFileInitializeInformation information) {
            return base.Channel.SendFileInitialize(information);
        }
        
        public System.Threading.Tasks.Task<ServiceReferenceHostingCommunicationService.SendFileInitializeResult> SendFileInitializeAsync(ServiceReferenceHostingCommunicationService.SendFileInitializeInformation information) {
            return base.Channel.SendFileInitializeAsync(information);
        }
        
        public ServiceReferenceHostingCommunicationService.SendFileTransferResult SendFileTransfer(ServiceReferenceHostingCommunicationService.SendFileTransferInformation information) {
            return base.Channel.SendFileTransfer(information);
        }
        
        public System.Threading.Tasks.Task<ServiceReferenceHostingCommunicationService.SendFileTransferResult> SendFileTransferAsync(ServiceReferenceHostingCommunicationService.SendFileTransferInformation information) {
            return base.Channel.SendFileTransferAsync(information);
        }
        
        public ServiceReferenceHostingCommunicationService.RemoveFilesResult RemoveFiles(ServiceReferenceHostingCommunicationService.RemoveFilesInformation information) {
            return base.Channel.RemoveFiles(information);
        }
        
        public System.Threading.Tasks.Task<ServiceReferenceHostingCommunicationService.RemoveFilesResult> RemoveFilesAsync(ServiceReferenceHostingCommunicationService.RemoveFilesInformation information) {
            return base.Channel.RemoveFilesAsync(information);
        }
        
        public ServiceReferenceHostingCommunicationService.RemoveFoldersResult RemoveFolders(ServiceReferenceHostingCommunicationService.RemoveFoldersInformation information) {
            return base.Channel.RemoveFolders(information);
        }
        
        public System.Threading.Tasks.Task<ServiceReferenceHostingCommunicationService.RemoveFoldersResult> RemoveFoldersAsync(ServiceReferenceHostingCommunicationService.RemoveFoldersInformation information) {
            return base.Channel.RemoveFoldersAsync(information);
        }
        
        public ServiceReferenceHostingCommunicationService.PerformCommandResult PerformCommand(ServiceReferenceHostingCommunicationService.PerformCommandInformation information) {
            return base.Channel.PerformCommand(information);
        }
        
        public System.Threading.Tasks.Task<ServiceReferenceHostingCommunicationService.PerformCommandResult> PerformCommandAsync(ServiceReferenceHostingCommunicationService.PerformCommandInformation information) {
            return base.Channel.PerformCommandAsync(information);
        }
        
        public ServiceReferenceHostingCommunicationService.FileExistsResult FileExists(ServiceReferenceHostingCommunicationService.FileExistsInformation information) {
            return base.Channel.FileExists(information);
        }
        
        public System.Threading.Tasks.Task<ServiceReferenceHostingCommunicationService.FileExistsResult> FileExistsAsync(ServiceReferenceHostingCommunicationService.FileExistsInformation information) {
            return base.Channel.FileExistsAsync(information);
        }
        
        public ServiceReferenceHostingCommunicationService.DownloadFolderListResult DownloadFolderList(ServiceReferenceHostingCommunicationService.DownloadFolderListInformation information) {
            return base.Channel.DownloadFolderList(information);
        }
        
        public System.Threading.Tasks.Task<ServiceReferenceHostingCommunicationService.DownloadFolderListResult> DownloadFolderListAsync(ServiceReferenceHostingCommunicationService.DownloadFolderListInformation information) {
            return base.Channel.DownloadFolderListAsync(information);
        }
        
        public ServiceReferenceHostingCommunicationService.DownloadFileResult DownloadFile(ServiceReferenceHostingCommunicationService.DownloadFileInformation information) {
            return base.Channel.DownloadFile(information);
        }
        
        public System.Threading.Tasks.Task<ServiceReferenceHostingCommunicationService.DownloadFileResult> DownloadFileAsync(ServiceReferenceHostingCommunicationService.DownloadFileInformation information) {
            return base.Channel.DownloadFileAsync(information);
        }
        
        public virtual System.Threading.Tasks.Task OpenAsync() {
            return System.Threading.Tasks.Task.Factory.FromAsync(((System.ServiceModel.ICommunicationObject)(this)).BeginOpen(null, null), new System.Action<System.IAsyncResult>(((System.ServiceModel.ICommunicationObject)(this)).EndOpen));
        }
        
        private static System.ServiceModel.Channels.Binding GetBindingForEndpoint(EndpointConfiguration endpointConfiguration) {
            if ((endpointConfiguration == EndpointConfiguration.BasicHttpBinding_HostingCommunication)) {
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
            if ((endpointConfiguration == EndpointConfiguration.BasicHttpBinding_HostingCommunication)) {
                return new System.ServiceModel.EndpointAddress("https://hostingupload.example/17.0/HostingCommunicationService.asmx");
            }
            throw new System.InvalidOperationException(string.Format("Could not find endpoint with name \'{0}\'.", endpointConfiguration));
        }
        
        private static System.ServiceModel.Channels.Binding GetDefaultBinding() {
            return HostingCommunicationClient.GetBindingForEndpoint(EndpointConfiguration.BasicHttpBinding_HostingCommunication);
        }
        
        private static System.ServiceModel.EndpointAddress GetDefaultEndpointAddress() {
            return HostingCommunicationClient.GetEndpointAddress(EndpointConfiguration.BasicHttpBinding_HostingCommunication);
        }
        
        public enum EndpointConfiguration {
            
            BasicHttpBinding_HostingCommunication,
        }
    }
}
