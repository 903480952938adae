namespace ServiceReferenceMiscHelper {
    using System.Runtime.Serialization;
    using System;

    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("Microsoft.Tools.ServiceModel.Svcutil", "2.1.0")]
    [System.Runtime.Serialization.DataContractAttribute(Name="MiscPingInformation", Namespace="http://schemas.datacontract.org/2004/07/NorvoFen.BackendWebApplication.SoapServ" +
        "ices.WebServicesInformations.Misc")]
    internal class MiscPingInformation {
        private InfoValue[] AdditionalInfosField;
        
        private string ApiKeyField;
        
        private string PingField;
        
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
        internal string Ping {
            get {
                return this.PingField;
            }
            set {
                this.PingField = value;
            }
        }
    }

    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("Microsoft.Tools.ServiceModel.Svcutil", "2.1.0")]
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

    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("Microsoft.Tools.ServiceModel.Svcutil", "2.1.0")]
    [System.Runtime.Serialization.DataContractAttribute(Name="MiscPingResult", Namespace="http://schemas.datacontract.org/2004/07/NorvoFen.BackendWebApplication.SoapServ" +
        "ices.WebServicesInformations.Misc")]
    internal class MiscPingResult {
        private InfoValue[] AdditionalInfosField;
        
        private string PongField;
        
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
        internal string Pong {
            get {
                return this.PongField;
            }
            set {
                this.PongField = value;
            }
        }
    }

    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("Microsoft.Tools.ServiceModel.Svcutil", "2.1.0")]
    [System.Runtime.Serialization.DataContractAttribute(Name="ReportImportInformation", Namespace="http://schemas.datacontract.org/2004/07/NorvoFen.BackendWebApplicati" +
        "on.SoapServices.WebServicesInformations.Misc")]
    internal class ReportImportInformation {
        private InfoValue[] AdditionalInfosField;
        
        private string ApiKeyField;
        
        private string ApplicationBuildVersionShortField;
        
        private string CmsTypeField;
        
        private string EMailField;
        
        private SafeApplicationEnvironmentInformation EnvironmentInfoField;
        
        private bool IsImagesWrongField;
        
        private bool IsMenuWrongField;
        
        private bool IsOtherWrongField;
        
        private string IsOtherWrongDetailsField;
        
        private bool IsTextWrongField;
        
        private string WebsiteField;
        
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
        internal string ApplicationBuildVersionShort {
            get {
                return this.ApplicationBuildVersionShortField;
            }
            set {
                this.ApplicationBuildVersionShortField = value;
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        internal string CmsType {
            get {
                return this.CmsTypeField;
            }
            set {
                this.CmsTypeField = value;
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        internal string EMail {
            get {
                return this.EMailField;
            }
            set {
                this.EMailField = value;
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
        internal bool IsImagesWrong {
            get {
                return this.IsImagesWrongField;
            }
            set {
                this.IsImagesWrongField = value;
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        internal bool IsMenuWrong {
            get {
                return this.IsMenuWrongField;
            }
            set {
                this.IsMenuWrongField = value;
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        internal bool IsOtherWrong {
            get {
                return this.IsOtherWrongField;
            }
            set {
                this.IsOtherWrongField = value;
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        internal string IsOtherWrongDetails {
            get {
                return this.IsOtherWrongDetailsField;
            }
            set {
                this.IsOtherWrongDetailsField = value;
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        internal bool IsTextWrong {
            get {
                return this.IsTextWrongField;
            }
            set {
                this.IsTextWrongField = value;
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        internal string Website {
            get {
                return this.WebsiteField;
            }
            set {
                this.WebsiteField = value;
            }
        }
    }

    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("Microsoft.Tools.ServiceModel.Svcutil", "2.1.0")]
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

    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("Microsoft.Tools.ServiceModel.Svcutil", "2.1.0")]
    [System.Runtime.Serialization.DataContractAttribute(Name="ReportImportResult", Namespace="http://schemas.datacontract.org/2004/07/NorvoFen.BackendWebApplication.SoapSer" +
        "vices.WebServicesInformations.Misc")]
    internal class ReportImportResult {
        private InfoValue[] AdditionalInfosField;
        
        private MiscUINotificationResult UINotificationResultField;
        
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
        internal MiscUINotificationResult UINotificationResult {
            get {
                return this.UINotificationResultField;
            }
            set {
                this.UINotificationResultField = value;
            }
        }
    }

    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("Microsoft.Tools.ServiceModel.Svcutil", "2.1.0")]
    [System.Runtime.Serialization.DataContractAttribute(Name="MiscUINotificationResult", Namespace="http://schemas.datacontract.org/2004/07/NorvoFen.BackendWebApplicati" +
        "on.SoapServices.WebServicesInformations.Misc")]
    internal class MiscUINotificationResult {
        private InfoValue[] AdditionalInfosField;
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        internal InfoValue[] AdditionalInfos {
            get {
                return this.AdditionalInfosField;
            }
            set {
                this.AdditionalInfosField = value;
            }
        }
    }

    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("Microsoft.Tools.ServiceModel.Svcutil", "2.1.0")]
    [System.Runtime.Serialization.DataContractAttribute(Name="MiscUINotificationInformation", Namespace="http://schemas.datacontract.org/2004/07/NorvoFen.BackendWebA" +
        "pplication.SoapServices.WebServicesInformations.Misc")]
    internal class MiscUINotificationInformation {
        private InfoValue[] AdditionalInfosField;
        
        private string ApiKeyField;
        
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
    }

    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("Microsoft.Tools.ServiceModel.Svcutil", "2.1.0")]
    [System.Runtime.Serialization.DataContractAttribute(Name="AdditionalClientSettingsInformation", Namespace="http://schemas.datacontract.org/2004/07/NorvoFen" +
        ".BackendWebApplication.SoapServices.WebServicesInformations.Misc")]
    internal class AdditionalClientSettingsInformation {
        private InfoValue[] AdditionalInfosField;
        
        private string ApiKeyField;
        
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
    }

    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("Microsoft.Tools.ServiceModel.Svcutil", "2.1.0")]
    [System.Runtime.Serialization.DataContractAttribute(Name="AdditionalClientSettingsResult", Namespace="http://schemas.datacontract.org/2004/07/NorvoFen.B" +
        "ackendWebApplication.SoapServices.WebServicesInformations.Misc")]
    internal class AdditionalClientSettingsResult {
        private InfoValue[] AdditionalInfosField;
        
        private string FileContentField;
        
        private bool ShouldStoreField;
        
        private string SuggestedFileNameField;
        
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
        internal string FileContent {
            get {
                return this.FileContentField;
            }
            set {
                this.FileContentField = value;
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        internal bool ShouldStore {
            get {
                return this.ShouldStoreField;
            }
            set {
                this.ShouldStoreField = value;
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        internal string SuggestedFileName {
            get {
                return this.SuggestedFileNameField;
            }
            set {
                this.SuggestedFileNameField = value;
            }
        }
    }

    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("Microsoft.Tools.ServiceModel.Svcutil", "2.1.0")]
    [System.Runtime.Serialization.DataContractAttribute(Name="FreewareVersionNotifyInformation", Namespace="http://schemas.datacontract.org/2004/07/NorvoFen" +
        ".BackendWebApplication.SoapServices.WebServicesInformations.Misc")]
    internal class FreewareVersionNotifyInformation {
        private InfoValue[] AdditionalInfosField;
        
        private string ApiKeyField;
        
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
    }

    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("Microsoft.Tools.ServiceModel.Svcutil", "2.1.0")]
    [System.Runtime.Serialization.DataContractAttribute(Name="FreewareVersionNotifyResult", Namespace="http://schemas.datacontract.org/2004/07/NorvoFen.B" +
        "ackendWebApplication.SoapServices.WebServicesInformations.Misc")]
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

    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("Microsoft.Tools.ServiceModel.Svcutil", "2.1.0")]
    [System.Runtime.Serialization.DataContractAttribute(Name="AnchorText", Namespace="http://schemas.datacontract.org/2004/07/NorvoFen.BackendWebAppli" +
        "cation.SoapServices.WebServicesInformations.Misc")]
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

    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("Microsoft.Tools.ServiceModel.Svcutil", "2.1.0")]
    [System.Runtime.Serialization.DataContractAttribute(Name="LinkDestination", Namespace="http://schemas.datacontract.org/2004/07/NorvoFen.BackendWebApp" +
        "lication.SoapServices.WebServicesInformations.Misc")]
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

    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("Microsoft.Tools.ServiceModel.Svcutil", "2.1.0")]
    [System.Runtime.Serialization.DataContractAttribute(Name="CallInformation", Namespace="http://schemas.datacontract.org/2004/07/NorvoFen.BackendWeb" +
        "Application.SoapServices.WebServicesInformations.Misc")]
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

    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("Microsoft.Tools.ServiceModel.Svcutil", "2.1.0")]
    [System.Runtime.Serialization.DataContractAttribute(Name="ObjectValue", Namespace="http://schemas.datacontract.org/2004/07/NorvoFen.BackendWebAppl" +
        "ication.SoapServices.WebServicesInformations")]
    [System.Runtime.Serialization.KnownTypeAttribute(typeof(ServiceReferenceMiscHelper.MiscPingInformation))]
    [System.Runtime.Serialization.KnownTypeAttribute(typeof(ServiceReferenceMiscHelper.MiscPingResult))]
    [System.Runtime.Serialization.KnownTypeAttribute(typeof(ServiceReferenceMiscHelper.ReportImportInformation))]
    [System.Runtime.Serialization.KnownTypeAttribute(typeof(ServiceReferenceMiscHelper.ReportImportResult))]
    [System.Runtime.Serialization.KnownTypeAttribute(typeof(ServiceReferenceMiscHelper.MiscUINotificationResult))]
    [System.Runtime.Serialization.KnownTypeAttribute(typeof(ServiceReferenceMiscHelper.MiscUINotificationInformation))]
    [System.Runtime.Serialization.KnownTypeAttribute(typeof(ServiceReferenceMiscHelper.AdditionalClientSettingsInformation))]
    [System.Runtime.Serialization.KnownTypeAttribute(typeof(ServiceReferenceMiscHelper.AdditionalClientSettingsResult))]
    [System.Runtime.Serialization.KnownTypeAttribute(typeof(ServiceReferenceMiscHelper.FreewareVersionNotifyInformation))]
    [System.Runtime.Serialization.KnownTypeAttribute(typeof(ServiceReferenceMiscHelper.FreewareVersionNotifyResult))]
    [System.Runtime.Serialization.KnownTypeAttribute(typeof(ServiceReferenceMiscHelper.AnchorText[]))]
    [System.Runtime.Serialization.KnownTypeAttribute(typeof(ServiceReferenceMiscHelper.AnchorText))]
    [System.Runtime.Serialization.KnownTypeAttribute(typeof(ServiceReferenceMiscHelper.LinkDestination[]))]
    [System.Runtime.Serialization.KnownTypeAttribute(typeof(ServiceReferenceMiscHelper.LinkDestination))]
    [System.Runtime.Serialization.KnownTypeAttribute(typeof(ServiceReferenceMiscHelper.CallInformation))]
    [System.Runtime.Serialization.KnownTypeAttribute(typeof(ServiceReferenceMiscHelper.CallResult))]
    [System.Runtime.Serialization.KnownTypeAttribute(typeof(ServiceReferenceMiscHelper.InfoValue[]))]
    [System.Runtime.Serialization.KnownTypeAttribute(typeof(ServiceReferenceMiscHelper.InfoValue))]
    [System.Runtime.Serialization.KnownTypeAttribute(typeof(ServiceReferenceMiscHelper.SafeApplicationEnvironmentInformation))]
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

    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("Microsoft.Tools.ServiceModel.Svcutil", "2.1.0")]
    [System.Runtime.Serialization.DataContractAttribute(Name="CallResult", Namespace="http://schemas.datacontract.org/2004/07/NorvoFen.BackendWebApp" +
        "lication.SoapServices.WebServicesInformations.Misc")]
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
    internal class MiscHelperClient : System.ServiceModel.ClientBase<ServiceReferenceMiscHelper.MiscHelper>, ServiceReferenceMiscHelper.MiscHelper {
        
        /// <summary>
        /// Initializes a new instance of the <see cref="MiscHelperClient"/> class.
        /// </summary>
        public MiscHelperClient() : 
                base(MiscHelperClient.GetDefaultBinding(), MiscHelperClient.GetDefaultEndpointAddress()) {
            this.Endpoint.Name = EndpointConfiguration.BasicHttpBinding_MiscHelper.ToString();
        }
        
        /// <summary>
        /// Initializes a new instance of the <see cref="MiscHelperClient"/> class.
        /// </summary>
        /// <param name="endpointConfiguration">The endpoint configuration.</param>
        public MiscHelperClient(EndpointConfiguration endpointConfiguration) : 
                base(MiscHelperClient.GetBindingForEndpoint(endpointConfiguration), MiscHelperClient.GetEndpointAddress(endpointConfiguration)) {
            this.Endpoint.Name = endpointConfiguration.ToString();
        }
        
        /// <summary>
        /// Initializes a new instance of the <see cref="MiscHelperClient"/> class.
        /// </summary>
        /// <param name="endpointConfiguration">The endpoint configuration.</param>
        /// <param name="remoteAddress">A remote address to connect to.</param>
        public MiscHelperClient(EndpointConfiguration endpointConfiguration, string remoteAddress) : 
                base(MiscHelperClient.GetBindingForEndpoint(endpointConfiguration), new System.ServiceModel.EndpointAddress(remoteAddress)) {
            this.Endpoint.Name = endpointConfiguration.ToString();
        }
        
        /// <summary>
        /// Initializes a new instance of the <see cref="MiscHelperClient"/> class.
        /// </summary>
        /// <param name="endpointConfiguration">The endpoint configuration.</param>
        /// <param name="remoteAddress">A remote address to connect to.</param>
        public MiscHelperClient(EndpointConfiguration endpointConfiguration, System.ServiceModel.EndpointAddress remoteAddress) : 
                base(MiscHelperClient.GetBindingForEndpoint(endpointConfiguration), remoteAddress) {
            this.Endpoint.Name = endpointConfiguration.ToString();
        }
        
        /// <summary>
        /// Initializes a new instance of the <see cref="MiscHelperClient"/> class.
        /// </summary>
        /// <param name="binding">The binding to use.</param>
        /// <param name="remoteAddress">The remote address.</param>
        public MiscHelperClient(System.ServiceModel.Channels.Binding binding, System.ServiceModel.EndpointAddress remoteAddress) : 
                base(binding, remoteAddress) {
        }
        
        public ServiceReferenceMiscHelper.MiscPingResult Ping(ServiceReferenceMiscHelper.MiscPingInformation information) {
            return base.Channel.Ping(information);
        }
        
        public System.Threading.Tasks.Task<ServiceReferenceMiscHelper.MiscPingResult> PingAsync(ServiceReferenceMiscHelper.MiscPingInformation information) {
            return base.Channel.PingAsync(information);
        }
        
        public ServiceReferenceMiscHelper.ReportImportResult ReportImport(ServiceReferenceMiscHelper.ReportImportInformation information) {
            return base.Channel.ReportImport(information);
        }
        
        public System.Threading.Tasks.Task<ServiceReferenceMiscHelper.ReportImportResult> ReportImportAsync(ServiceReferenceMiscHelper.ReportImportInformation information) {
            return base.Channel.ReportImportAsync(information);
        }
        
        public ServiceReferenceMiscHelper.MiscUINotificationResult QueryUINotification(ServiceReferenceMiscHelper.MiscUINotificationInformation information) {
            return base.Channel.QueryUINotification(information);
        }
        
        public System.Threading.Tasks.Task<ServiceReferenceMiscHelper.MiscUINotificationResult> QueryUINotificationAsync(ServiceReferenceMiscHelper.MiscUINotificationInformation information) {
            return base.Channel.QueryUINotificationAsync(information);
        }
        
        public ServiceReferenceMiscHelper.AdditionalClientSettingsResult GetAdditionalClientSettings(ServiceReferenceMiscHelper.AdditionalClientSettingsInformation information) {
            return base.Channel.GetAdditionalClientSettings(information);
        }
        
        public System.Threading.Tasks.Task<ServiceReferenceMiscHelper.AdditionalClientSettingsResult> GetAdditionalClientSettingsAsync(ServiceReferenceMiscHelper.AdditionalClientSettingsInformation information) {
            return base.Channel.GetAdditionalClientSettingsAsync(information);
        }
        
        public ServiceReferenceMiscHelper.FreewareVersionNotifyResult GetFreewareVersionNotify(ServiceReferenceMiscHelper.FreewareVersionNotifyInformation information) {
            return base.Channel.GetFreewareVersionNotify(information);
        }
        
        public System.Threading.Tasks.Task<ServiceReferenceMiscHelper.FreewareVersionNotifyResult> GetFreewareVersionNotifyAsync(ServiceReferenceMiscHelper.FreewareVersionNotifyInformation information) {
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
        
        public ServiceReferenceMiscHelper.CallResult Call(ServiceReferenceMiscHelper.CallInformation information) {
            return base.Channel.Call(information);
        }
        
        public System.Threading.Tasks.Task<ServiceReferenceMiscHelper.CallResult> CallAsync(ServiceReferenceMiscHelper.CallInformation information) {
            return base.Channel.CallAsync(information);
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
                return new System.ServiceModel.EndpointAddress("https://backend.service-host.example/16.8/WebServices/MiscHelper.asmx");
            }
            throw new System.InvalidOperationException(string.Format("Could not find endpoint with name \'{0}\'.", endpointConfiguration));
        }
        
        private static System.ServiceModel.Channels.Binding GetDefaultBinding() {
            return MiscHelperClient.GetBindingForEndpoint(EndpointConfiguration.BasicHttpBinding_MiscHelper);
        }
        
        private static System.ServiceModel.EndpointAddress GetDefaultEndpointAddress() {
            return MiscHelperClient.GetEndpointAddress(EndpointConfiguration.BasicHttpBinding_MiscHelper);
        }
        
        public enum EndpointConfiguration {
            
            BasicHttpBinding_MiscHelper,
        }
    }
}
