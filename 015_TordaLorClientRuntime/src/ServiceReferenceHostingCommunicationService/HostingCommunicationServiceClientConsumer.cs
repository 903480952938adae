namespace ServiceReferenceHostingCommunicationService {
    using System.Runtime.Serialization;
    using System;
    
    
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("Microsoft.Tools.ServiceModel.Svcutil", "2.1.0")]
    [System.Runtime.Serialization.DataContractAttribute(Name="SubdomainAvailabilityInformationRequestInformation", Namespace="http://schemas.datacontract.org/2004/07/TordaLorWebApplication.SoapServices" +
        ".WebServicesInformations")]
    internal partial class SubdomainAvailabilityInformationRequestInformation {
        
        private string ApiKeyField;
        
        private System.DateTime ClientVersionDateField;
        
        private string ClientVersionNumberField;
        
        private string DesiredSubdomainField;
        
        private InfoPair[] GenericParametersField;
        
        private string ProducerUserEMailAddressField;
        
        private string ProducerUserPasswordField;
        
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
        internal string DesiredSubdomain {
            get {
                return this.DesiredSubdomainField;
            }
            set {
                this.DesiredSubdomainField = value;
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        internal InfoPair[] GenericParameters {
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
    }
    
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("Microsoft.Tools.ServiceModel.Svcutil", "2.1.0")]
    [System.Runtime.Serialization.DataContractAttribute(Name="InfoPair", Namespace="http://schemas.datacontract.org/2004/07/TordaLorWebApplication.SoapServices" +
        ".WebServicesBusinessLogic")]
    internal partial class InfoPair {
        
        private string NameField;
        
        private string ValueField;
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        internal string Name {
            get {
                return this.NameField;
            }
            set {
                this.NameField = value;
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
    [System.Runtime.Serialization.DataContractAttribute(Name="SubdomainAvailabilityInformationResult", Namespace="http://schemas.datacontract.org/2004/07/TordaLorWebApplication.SoapServices" +
        ".WebServicesInformations")]
    internal partial class SubdomainAvailabilityInformationResult {
        
        private string[] AlternativeSubdomainsField;
        
        private string DesiredSubdomainField;
        
        private InfoPair[] GenericResultsField;
        
        private bool IsSuccessField;
        
        private string MessageField;
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        internal string[] AlternativeSubdomains {
            get {
                return this.AlternativeSubdomainsField;
            }
            set {
                this.AlternativeSubdomainsField = value;
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        internal string DesiredSubdomain {
            get {
                return this.DesiredSubdomainField;
            }
            set {
                this.DesiredSubdomainField = value;
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        internal InfoPair[] GenericResults {
            get {
                return this.GenericResultsField;
            }
            set {
                this.GenericResultsField = value;
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        internal bool IsSuccess {
            get {
                return this.IsSuccessField;
            }
            set {
                this.IsSuccessField = value;
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        internal string Message {
            get {
                return this.MessageField;
            }
            set {
                this.MessageField = value;
            }
        }
    }
    
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("Microsoft.Tools.ServiceModel.Svcutil", "2.1.0")]
    [System.Runtime.Serialization.DataContractAttribute(Name="ServerInformationRequestInformation", Namespace="http://schemas.datacontract.org/2004/07/TordaLorWebApplication.SoapServices" +
        ".WebServicesInformations")]
    internal partial class ServerInformationRequestInformation {
        
        private string ApiKeyField;
        
        private System.DateTime ClientVersionDateField;
        
        private string ClientVersionNumberField;
        
        private InfoPair[] GenericParametersField;
        
        private string ProducerUserEMailAddressField;
        
        private string ProducerUserPasswordField;
        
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
        internal InfoPair[] GenericParameters {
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
    }
    
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("Microsoft.Tools.ServiceModel.Svcutil", "2.1.0")]
    [System.Runtime.Serialization.DataContractAttribute(Name="ServerInformationResult", Namespace="http://schemas.datacontract.org/2004/07/TordaLorWebApplication.SoapServices" +
        ".WebServicesInformations")]
    internal partial class ServerInformationResult {
        
        private InfoPair[] GenericResultsField;
        
        private string PublicRootUrlField;
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        internal InfoPair[] GenericResults {
            get {
                return this.GenericResultsField;
            }
            set {
                this.GenericResultsField = value;
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        internal string PublicRootUrl {
            get {
                return this.PublicRootUrlField;
            }
            set {
                this.PublicRootUrlField = value;
            }
        }
    }
    
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("Microsoft.Tools.ServiceModel.Svcutil", "2.1.0")]
    [System.Runtime.Serialization.DataContractAttribute(Name="SendFileInitializeInformation", Namespace="http://schemas.datacontract.org/2004/07/TordaLorWebApplication.SoapServices" +
        ".WebServicesInformations")]
    internal partial class SendFileInitializeInformation {
        
        private string ApiKeyField;
        
        private System.DateTime ClientVersionDateField;
        
        private string ClientVersionNumberField;
        
        private string FilePathOnServerField;
        
        private InfoPair[] GenericParametersField;
        
        private string ProducerUserEMailAddressField;
        
        private string ProducerUserPasswordField;
        
        private long TotalFileSizeBytesField;
        
        private int TotalNumberOfPacketsField;
        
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
        internal string FilePathOnServer {
            get {
                return this.FilePathOnServerField;
            }
            set {
                this.FilePathOnServerField = value;
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        internal InfoPair[] GenericParameters {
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
        internal long TotalFileSizeBytes {
            get {
                return this.TotalFileSizeBytesField;
            }
            set {
                this.TotalFileSizeBytesField = value;
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        internal int TotalNumberOfPackets {
            get {
                return this.TotalNumberOfPacketsField;
            }
            set {
                this.TotalNumberOfPacketsField = value;
            }
        }
    }
    
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("Microsoft.Tools.ServiceModel.Svcutil", "2.1.0")]
    [System.Runtime.Serialization.DataContractAttribute(Name="SendFileInitializeResult", Namespace="http://schemas.datacontract.org/2004/07/TordaLorWebApplication.SoapServices" +
        ".WebServicesInformations")]
    internal partial class SendFileInitializeResult {
        
        private string FilePathOnServerField;
        
        private InfoPair[] GenericResultsField;
        
        private string UniqueTokenField;
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        internal string FilePathOnServer {
            get {
                return this.FilePathOnServerField;
            }
            set {
                this.FilePathOnServerField = value;
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        internal InfoPair[] GenericResults {
            get {
                return this.GenericResultsField;
            }
            set {
                this.GenericResultsField = value;
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        internal string UniqueToken {
            get {
                return this.UniqueTokenField;
            }
            set {
                this.UniqueTokenField = value;
            }
        }
    }
    
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("Microsoft.Tools.ServiceModel.Svcutil", "2.1.0")]
    [System.Runtime.Serialization.DataContractAttribute(Name="SendFileTransferInformation", Namespace="http://schemas.datacontract.org/2004/07/TordaLorWebApplication.SoapServices" +
        ".WebServicesInformations")]
    internal partial class SendFileTransferInformation {
        
        private string ApiKeyField;
        
        private byte[] BytesField;
        
        private System.DateTime ClientVersionDateField;
        
        private string ClientVersionNumberField;
        
        private InfoPair[] GenericParametersField;
        
        private int PacketNumberField;
        
        private string ProducerUserEMailAddressField;
        
        private string ProducerUserPasswordField;
        
        private string UniqueTokenField;
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        internal string ApiKey {
            get {
                return this.ApiKeyField;
            }
            set {
                this.ApiKeyField = value;
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(EmitDefaultValue=false)]
        internal byte[] Bytes {
            get {
                return this.BytesField;
            }
            set {
                this.BytesField = value;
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
        internal InfoPair[] GenericParameters {
            get {
                return this.GenericParametersField;
            }
            set {
                this.GenericParametersField = value;
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        internal int PacketNumber {
            get {
                return this.PacketNumberField;
            }
            set {
                this.PacketNumberField = value;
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
        internal string UniqueToken {
            get {
                return this.UniqueTokenField;
            }
            set {
                this.UniqueTokenField = value;
            }
        }
    }
    
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("Microsoft.Tools.ServiceModel.Svcutil", "2.1.0")]
    [System.Runtime.Serialization.DataContractAttribute(Name="SendFileTransferResult", Namespace="http://schemas.datacontract.org/2004/07/TordaLorWebApplication.SoapServices" +
        ".WebServicesInformations")]
    internal partial class SendFileTransferResult {
        
        private string FilePathOnServerField;
        
        private bool FinishedUploadingField;
        
        private InfoPair[] GenericResultsField;
        
        private string UniqueTokenField;
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        internal string FilePathOnServer {
            get {
                return this.FilePathOnServerField;
            }
            set {
                this.FilePathOnServerField = value;
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        internal bool FinishedUploading {
            get {
                return this.FinishedUploadingField;
            }
            set {
                this.FinishedUploadingField = value;
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        internal InfoPair[] GenericResults {
            get {
                return this.GenericResultsField;
            }
            set {
                this.GenericResultsField = value;
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        internal string UniqueToken {
            get {
                return this.UniqueTokenField;
            }
            set {
                this.UniqueTokenField = value;
            }
        }
    }
    
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("Microsoft.Tools.ServiceModel.Svcutil", "2.1.0")]
    [System.Runtime.Serialization.DataContractAttribute(Name="RemoveFilesInformation", Namespace="http://schemas.datacontract.org/2004/07/TordaLorWebApplication.SoapServices" +
        ".WebServicesInformations")]
    internal partial class RemoveFilesInformation {
        
        private string ApiKeyField;
        
        private string[] FilePathsOnServerField;
        
        private InfoPair[] GenericParametersField;
        
        private string ProducerUserEMailAddressField;
        
        private string ProducerUserPasswordField;
        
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
        internal string[] FilePathsOnServer {
            get {
                return this.FilePathsOnServerField;
            }
            set {
                this.FilePathsOnServerField = value;
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        internal InfoPair[] GenericParameters {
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
    }
    
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("Microsoft.Tools.ServiceModel.Svcutil", "2.1.0")]
    [System.Runtime.Serialization.DataContractAttribute(Name="RemoveFilesResult", Namespace="http://schemas.datacontract.org/2004/07/TordaLorWebApplication.SoapServices" +
        ".WebServicesInformations")]
    internal partial class RemoveFilesResult {
        
        private InfoPair[] GenericResultsField;
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        internal InfoPair[] GenericResults {
            get {
                return this.GenericResultsField;
            }
            set {
                this.GenericResultsField = value;
            }
        }
    }
    
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("Microsoft.Tools.ServiceModel.Svcutil", "2.1.0")]
    [System.Runtime.Serialization.DataContractAttribute(Name="RemoveFoldersInformation", Namespace="http://schemas.datacontract.org/2004/07/TordaLorWebApplication.SoapServices" +
        ".WebServicesInformations")]
    internal partial class RemoveFoldersInformation {
        
        private string ApiKeyField;
        
        private string[] FolderPathsOnServerField;
        
        private InfoPair[] GenericParametersField;
        
        private bool OnlyIfEmptyField;
        
        private string ProducerUserEMailAddressField;
        
        private string ProducerUserPasswordField;
        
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
        internal string[] FolderPathsOnServer {
            get {
                return this.FolderPathsOnServerField;
            }
            set {
                this.FolderPathsOnServerField = value;
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        internal InfoPair[] GenericParameters {
            get {
                return this.GenericParametersField;
            }
            set {
                this.GenericParametersField = value;
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        internal bool OnlyIfEmpty {
            get {
                return this.OnlyIfEmptyField;
            }
            set {
                this.OnlyIfEmptyField = value;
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
    }
    
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("Microsoft.Tools.ServiceModel.Svcutil", "2.1.0")]
    [System.Runtime.Serialization.DataContractAttribute(Name="RemoveFoldersResult", Namespace="http://schemas.datacontract.org/2004/07/TordaLorWebApplication.SoapServices" +
        ".WebServicesInformations")]
    internal partial class RemoveFoldersResult {
        
        private InfoPair[] GenericResultsField;
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        internal InfoPair[] GenericResults {
            get {
                return this.GenericResultsField;
            }
            set {
                this.GenericResultsField = value;
            }
        }
    }
    
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("Microsoft.Tools.ServiceModel.Svcutil", "2.1.0")]
    [System.Runtime.Serialization.DataContractAttribute(Name="PerformCommandInformation", Namespace="http://schemas.datacontract.org/2004/07/TordaLorWebApplication.SoapServices" +
        ".WebServicesInformations")]
    internal partial class PerformCommandInformation {
        
        private string ApiKeyField;
        
        private System.DateTime ClientVersionDateField;
        
        private string ClientVersionNumberField;
        
        private string CommandNameField;
        
        private InfoPair[] GenericParametersField;
        
        private string ProducerUserEMailAddressField;
        
        private string ProducerUserPasswordField;
        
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
        internal string CommandName {
            get {
                return this.CommandNameField;
            }
            set {
                this.CommandNameField = value;
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        internal InfoPair[] GenericParameters {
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
    }
    
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("Microsoft.Tools.ServiceModel.Svcutil", "2.1.0")]
    [System.Runtime.Serialization.DataContractAttribute(Name="PerformCommandResult", Namespace="http://schemas.datacontract.org/2004/07/TordaLorWebApplication.SoapServices" +
        ".WebServicesInformations")]
    internal partial class PerformCommandResult {
        
        private InfoPair[] GenericResultsField;
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        internal InfoPair[] GenericResults {
            get {
                return this.GenericResultsField;
            }
            set {
                this.GenericResultsField = value;
            }
        }
    }
    
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("Microsoft.Tools.ServiceModel.Svcutil", "2.1.0")]
    [System.Runtime.Serialization.DataContractAttribute(Name="FileExistsInformation", Namespace="http://schemas.datacontract.org/2004/07/TordaLorWebApplication.SoapServices" +
        ".WebServicesInformations")]
    internal partial class FileExistsInformation {
        
        private string ApiKeyField;
        
        private System.DateTime ClientVersionDateField;
        
        private string ClientVersionNumberField;
        
        private InfoPair[] GenericParametersField;
        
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
        internal InfoPair[] GenericParameters {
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
    [System.Runtime.Serialization.DataContractAttribute(Name="FileExistsResult", Namespace="http://schemas.datacontract.org/2004/07/TordaLorWebApplication.SoapServices" +
        ".WebServicesInformations")]
    internal partial class FileExistsResult {
        
        private bool ExistsField;
        
        private InfoPair[] GenericResultsField;
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        internal bool Exists {
            get {
                return this.ExistsField;
            }
            set {
                this.ExistsField = value;
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        internal InfoPair[] GenericResults {
            get {
                return this.GenericResultsField;
            }
            set {
                this.GenericResultsField = value;
            }
        }
    }
    
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("Microsoft.Tools.ServiceModel.Svcutil", "2.1.0")]
    [System.Runtime.Serialization.DataContractAttribute(Name="DownloadFolderListInformation", Namespace="http://schemas.datacontract.org/2004/07/TordaLorWebApplication.SoapServices" +
        ".WebServicesInformations")]
    internal partial class DownloadFolderListInformation {
        
        private string ApiKeyField;
        
        private System.DateTime ClientVersionDateField;
        
        private string ClientVersionNumberField;
        
        private InfoPair[] GenericParametersField;
        
        private string ProducerUserEMailAddressField;
        
        private string ProducerUserPasswordField;
        
        private bool RecursiveField;
        
        private string RelativeFolderPathField;
        
        private string SearchPatternField;
        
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
        internal InfoPair[] GenericParameters {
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
        internal bool Recursive {
            get {
                return this.RecursiveField;
            }
            set {
                this.RecursiveField = value;
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        internal string RelativeFolderPath {
            get {
                return this.RelativeFolderPathField;
            }
            set {
                this.RelativeFolderPathField = value;
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        internal string SearchPattern {
            get {
                return this.SearchPatternField;
            }
            set {
                this.SearchPatternField = value;
            }
        }
    }
    
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("Microsoft.Tools.ServiceModel.Svcutil", "2.1.0")]
    [System.Runtime.Serialization.DataContractAttribute(Name="DownloadFolderListResult", Namespace="http://schemas.datacontract.org/2004/07/TordaLorWebApplication.SoapServices" +
        ".WebServicesInformations")]
    internal partial class DownloadFolderListResult {
        
        private DownloadFileInfo[] FilesField;
        
        private InfoPair[] GenericResultsField;
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        internal DownloadFileInfo[] Files {
            get {
                return this.FilesField;
            }
            set {
                this.FilesField = value;
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        internal InfoPair[] GenericResults {
            get {
                return this.GenericResultsField;
            }
            set {
                this.GenericResultsField = value;
            }
        }
    }
    
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("Microsoft.Tools.ServiceModel.Svcutil", "2.1.0")]
    [System.Runtime.Serialization.DataContractAttribute(Name="DownloadFileInfo", Namespace="http://schemas.datacontract.org/2004/07/TordaLorWebApplication.SoapServices" +
        ".WebServicesInformations")]
    internal partial class DownloadFileInfo {
        
        private long FileSizeField;
        
        private string RelativeFilePathToRequestedFolderField;
        
        private string RelativeFilePathToRootField;
        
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
        internal string RelativeFilePathToRequestedFolder {
            get {
                return this.RelativeFilePathToRequestedFolderField;
            }
            set {
                this.RelativeFilePathToRequestedFolderField = value;
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        internal string RelativeFilePathToRoot {
            get {
                return this.RelativeFilePathToRootField;
            }
            set {
                this.RelativeFilePathToRootField = value;
            }
        }
    }
}
