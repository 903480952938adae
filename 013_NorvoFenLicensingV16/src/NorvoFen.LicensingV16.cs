using System;
using System.Collections.Generic;
using System.Net;
using NorvoFen.LicensingV16.Properties;

namespace NorvoFen.LicensingV16
{
    public enum PrefixTypes
    {
        Unlicensed,
        ZP16F,
        ZP16X,
        ZP16B,
        ZP16T,
        ZP16P,
        ZP16L,
        ZP16E,
        ZP16M
    }

    public enum VersionTypes
    {
        /// <summary>
        /// Installation is unlicensed
        /// </summary>
        Unlicensed = 1,

        Freeware = 2,

        Express = 3,

        Business = 4,

        Team = 5,

        Premium = 6,

        Professional = 8,

        Enterprise = 16,

        Manufacturer = 32,

        // Editions of other product lines that the main program asks for; no key of this version gives them.
        Demo = 64,

        Trial = 128
    }

    public enum FeatureTypes
    {
        None = 0,

        // Project

        AddWatermark = 0x01,
        [LocalizableDescription("FeatureTypes_LimitCountProjectFolders", typeof(Resources))] LimitCountProjectFolders = 0x04,

        HasSpellChecker = 0x13,
        HasStatistics = 0x14,
        HasRenderAbilityMultipleTemplates = 0x15,
        HasDatabaseMover = 0x16,

        HasSitemaps = 0x17,
        HasRssFeeds = 0x18,
        HasRobotsTxt = 0x19,

        HasUrlRewrite = 0x20,
        HasTemplateMainMenu = 0x21,
        HasDynamicFileAssets = 0x22,

        // Project Manager

        CanUseOnlineObjects = 0x30,
        CanManageChangeLog = 0x31,
        CanManageFolders = 0x33,
        CanSendReceiveProject = 0x34,
        CanImportExistingProject = 0x35,
        CanChangeWebFolders = 0x37,
        CanChangeEncoding = 0x38,
        CanPrintWebsite = 0x39,

        // Global

        IsNetworkCapable = 0x40,

        // Backend: User Management & ActiveDirectory
        HasActiveDirectoryIntegration = 0x50, // 80
        HasUserManagement = 0x52, // 82
        HasOnlineshop = 0x53, // 83 
        HasOnlineCms = 0x55, // 85
        HasNorvoFenOnlineshop = 0x56, // 86
        HasNorvoFenOnlineshopLimited = 0x57, // 87

        LayoutsLevel1 = 0x60, // 96
        LayoutsLevel2 = 0x61, // 97

        HasCustomPageSettings = 0x90, // 144

        Manufacturer = 0x99, // 153

        // Other names the main program uses for the features above.
        [LocalizableDescription("FeatureTypes_LimitCountProjectFolders", typeof(Resources))] NumberOfProjectFolders = LimitCountProjectFolders,
        FtRobotsTxtGeneration = HasRobotsTxt,
        GenerateSitemap = HasSitemaps,
        Rss = HasRssFeeds,
        SEOSupport = HasUrlRewrite,
        PrintPreview = CanPrintWebsite,
        Shop = HasOnlineshop,
        UserManagement = HasUserManagement,
        UserGroups = HasUserManagement,
        Login = HasUserManagement,
        SitesAndRights_PagePermissions = HasUserManagement,
        SitesAndRights_Visibility = HasCustomPageSettings
    }

    public interface ILicensingAppHostConnector
    {
        void StoreLicenseValue(string name, object value);
        object RestoreLicenseValue(string name);

        int GetCurrentFeatureValue(FeatureTypes featureType);
        void TerminateApplicationImmediately();

        string GetSettingValue(string name);
        void SetSettingValue(string name, string value);
    }

    public interface ILicensingCallback
    {
        void LicenseActivationProgress(LicenseManager sender, LicenseActivationProgressEventArgs args);

        IWebProxy GetProxy();

        string ReplaceDefaultBackendUrl(string url);

        Dictionary<string, string> GetAdditionalValues();
    }
}

namespace NorvoFen.LicensingV16.Properties
{


    /// <summary>
    ///  A strongly-typed resource class, for looking up localized strings, etc.
    /// </summary>
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Resources.Tools.StronglyTypedResourceBuilder", "16.0.0.0")]
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    internal class Resources
    {

        private static global::System.Resources.ResourceManager resourceMan;

        private static global::System.Globalization.CultureInfo resourceCulture;

        internal Resources()
        {
        }

        /// <summary>
        ///  Returns the cached ResourceManager instance used by this class.
        /// </summary>
        [global::System.ComponentModel.EditorBrowsableAttribute(global::System.ComponentModel.EditorBrowsableState.Advanced)]
        internal static global::System.Resources.ResourceManager ResourceManager
        {
            get
            {
                if (object.ReferenceEquals(resourceMan, null))
                {
                    global::System.Resources.ResourceManager temp = new global::System.Resources.ResourceManager("NorvoFen.LicensingV16.Properties.Resources", typeof(Resources).Assembly);
                    resourceMan = temp;
                }
                return resourceMan;
            }
        }

        /// <summary>
        ///  Overrides the current thread's CurrentUICulture property for all
        ///  resource lookups using this strongly typed resource class.
        /// </summary>
        [global::System.ComponentModel.EditorBrowsableAttribute(global::System.ComponentModel.EditorBrowsableState.Advanced)]
        internal static global::System.Globalization.CultureInfo Culture
        {
            get
            {
                return resourceCulture;
            }
            set
            {
                resourceCulture = value;
            }
        }

        internal static string FeatureTypes_LimitCountPages
        {
            get
            {
                return ResourceManager.GetString("FeatureTypes_LimitCountPages", resourceCulture);
            }
        }


        internal static string FeatureTypes_LimitCountProjectFolders
        {
            get
            {
                return ResourceManager.GetString("FeatureTypes_LimitCountProjectFolders", resourceCulture);
            }
        }

        internal static string FeatureTypes_LimitCountWidgets
        {
            get
            {
                return ResourceManager.GetString("FeatureTypes_LimitCountWidgets", resourceCulture);
            }
        }

        internal static string LicenseActivationFailedException_LicenseActivationFailedException_Error_code
        {
            get
            {
                return ResourceManager.GetString("LicenseActivationFailedException_LicenseActivationFailedException_Error_code", resourceCulture);
            }
        }

        internal static string LicenseActivationFailedException_Message__0__1_Error_code____2__
        {
            get
            {
                return ResourceManager.GetString("LicenseActivationFailedException_Message__0__1_Error_code____2__", resourceCulture);
            }
        }

        internal static string LicenseKeyer_CreateKey_Expire_date_must_be_between__0__and__1__
        {
            get
            {
                return ResourceManager.GetString("LicenseKeyer_CreateKey_Expire_date_must_be_between__0__and__1__", resourceCulture);
            }
        }

        internal static string LicenseKeyer_SetAlphabet_Alphabet__Duplicate_character___0___
        {
            get
            {
                return ResourceManager.GetString("LicenseKeyer_SetAlphabet_Alphabet__Duplicate_character___0___", resourceCulture);
            }
        }

        internal static string LicenseKeyer_SetAlphabet_Alphabet__Invalid_length__must_be_36_
        {
            get
            {
                return ResourceManager.GetString("LicenseKeyer_SetAlphabet_Alphabet__Invalid_length__must_be_36_", resourceCulture);
            }
        }

        internal static string LicenseManager_doActivateLicense_Activation_failed_
        {
            get
            {
                return ResourceManager.GetString("LicenseManager_doActivateLicense_Activation_failed_", resourceCulture);
            }
        }

        internal static string LicenseManager_doActivateLicense_Activation_process_in_operation___
        {
            get
            {
                return ResourceManager.GetString("LicenseManager_doActivateLicense_Activation_process_in_operation___", resourceCulture);
            }
        }

        internal static string LicenseManager_doActivateLicense_Activation_successfully_completed_
        {
            get
            {
                return ResourceManager.GetString("LicenseManager_doActivateLicense_Activation_successfully_completed_", resourceCulture);
            }
        }

        internal static string LicenseManager_doActivateLicense_Connection_error__Please_provide_proxy_server_if_present_
        {
            get
            {
                return ResourceManager.GetString("LicenseManager_doActivateLicense_Connection_error__Please_provide_proxy_server_if_present_", resourceCulture);
            }
        }

        internal static string LicenseManager_doActivateLicense_Final_activation_handshake_in_progress___
        {
            get
            {
                return ResourceManager.GetString("LicenseManager_doActivateLicense_Final_activation_handshake_in_progress___", resourceCulture);
            }
        }

        internal static string LicenseManager_doActivateLicense_Invalid_activation_code_
        {
            get
            {
                return ResourceManager.GetString("LicenseManager_doActivateLicense_Invalid_activation_code_", resourceCulture);
            }
        }

        internal static string LicenseManager_doActivateLicense_License_activation_failed_
        {
            get
            {
                return ResourceManager.GetString("LicenseManager_doActivateLicense_License_activation_failed_", resourceCulture);
            }
        }

        internal static string LicenseManager_doActivateLicense_Trying_to_activate_your_license___
        {
            get
            {
                return ResourceManager.GetString("LicenseManager_doActivateLicense_Trying_to_activate_your_license___", resourceCulture);
            }
        }

        internal static string LicenseManager_doDeactivateLicense_Deactivation_failed_
        {
            get
            {
                return ResourceManager.GetString("LicenseManager_doDeactivateLicense_Deactivation_failed_", resourceCulture);
            }
        }

        internal static string LicenseManager_doDeactivateLicense_License_deactivation_failed_
        {
            get
            {
                return ResourceManager.GetString("LicenseManager_doDeactivateLicense_License_deactivation_failed_", resourceCulture);
            }
        }

        internal static string LicenseManager_RestoreLicenseFromPersistentStorage_
        {
            get
            {
                return ResourceManager.GetString("LicenseManager_RestoreLicenseFromPersistentStorage_", resourceCulture);
            }
        }

        internal static string LicenseManager_StoreLicenseToPersistentStorage_
        {
            get
            {
                return ResourceManager.GetString("LicenseManager_StoreLicenseToPersistentStorage_", resourceCulture);
            }
        }
    }
}

namespace ServiceReferenceLicensingAndActivationService
{
    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("Microsoft.Tools.ServiceModel.Svcutil", "2.1.0")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.Runtime.Serialization.DataContractAttribute(Name = "LicenseActivationDeactivateInformation", Namespace = "http://schemas.datacontract.org/2004/07/NorvoFen.BackendWebApplication.SoapServices.W" +
        "ebServicesInformations.Activation")]
    internal class LicenseActivationDeactivateInformation
    {

        private InfoValue[] AdditionalInfosField;

        private string ApiKeyField;

        private SafeApplicationEnvironmentInformation EnvironmentInfoField;

        private string InstallationIDField;

        private string LicenseKeyField;

        [System.Runtime.Serialization.DataMemberAttribute()]
        internal InfoValue[] AdditionalInfos
        {
            get
            {
                return this.AdditionalInfosField;
            }
            set
            {
                this.AdditionalInfosField = value;
            }
        }

        [System.Runtime.Serialization.DataMemberAttribute()]
        internal string ApiKey
        {
            get
            {
                return this.ApiKeyField;
            }
            set
            {
                this.ApiKeyField = value;
            }
        }

        [System.Runtime.Serialization.DataMemberAttribute()]
        internal SafeApplicationEnvironmentInformation EnvironmentInfo
        {
            get
            {
                return this.EnvironmentInfoField;
            }
            set
            {
                this.EnvironmentInfoField = value;
            }
        }

        [System.Runtime.Serialization.DataMemberAttribute()]
        internal string InstallationID
        {
            get
            {
                return this.InstallationIDField;
            }
            set
            {
                this.InstallationIDField = value;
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
    }

    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("Microsoft.Tools.ServiceModel.Svcutil", "2.1.0")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.Runtime.Serialization.DataContractAttribute(Name = "SafeApplicationEnvironmentInformation", Namespace = "http://schemas.datacontract.org/2004/07/NorvoFen.BackendWebApplication.SoapService" +
        "s.WebServicesInformations")]
    internal class SafeApplicationEnvironmentInformation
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

        private string UsedUILanguage3Field;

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
        internal string UsedUILanguage3
        {
            get
            {
                return this.UsedUILanguage3Field;
            }
            set
            {
                this.UsedUILanguage3Field = value;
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

    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("Microsoft.Tools.ServiceModel.Svcutil", "2.1.0")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.Runtime.Serialization.DataContractAttribute(Name = "InfoValue", Namespace = "http://schemas.datacontract.org/2004/07/BackendServerRuntime.Database.Mode" +
        "ls")]
    internal class InfoValue
    {

        private string KeyField;

        private string ValueField;

        [System.Runtime.Serialization.DataMemberAttribute()]
        internal string Key
        {
            get
            {
                return this.KeyField;
            }
            set
            {
                this.KeyField = value;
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
    }

    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("Microsoft.Tools.ServiceModel.Svcutil", "2.1.0")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.Runtime.Serialization.DataContractAttribute(Name = "LicenseActivationDeactivateResult", Namespace = "http://schemas.datacontract.org/2004/07/NorvoFen.BackendWebApplication.SoapServices.WebS" +
        "ervicesInformations.Activation")]
    internal class LicenseActivationDeactivateResult
    {

        private InfoValue[] AdditionalInfosField;

        [System.Runtime.Serialization.DataMemberAttribute()]
        internal InfoValue[] AdditionalInfos
        {
            get
            {
                return this.AdditionalInfosField;
            }
            set
            {
                this.AdditionalInfosField = value;
            }
        }
    }

    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("Microsoft.Tools.ServiceModel.Svcutil", "2.1.0")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.Runtime.Serialization.DataContractAttribute(Name = "LicenseActivationActivateInformation", Namespace = "http://schemas.datacontract.org/2004/07/NorvoFen.BackendWebApplication.SoapServi" +
        "ces.WebServicesInformations.Activation")]
    internal class LicenseActivationActivateInformation
    {

        private InfoValue[] AdditionalInfosField;

        private string ApiKeyField;

        private SafeApplicationEnvironmentInformation EnvironmentInfoField;

        private string InstallationIDField;

        private string LicenseKeyField;

        [System.Runtime.Serialization.DataMemberAttribute()]
        internal InfoValue[] AdditionalInfos
        {
            get
            {
                return this.AdditionalInfosField;
            }
            set
            {
                this.AdditionalInfosField = value;
            }
        }

        [System.Runtime.Serialization.DataMemberAttribute()]
        internal string ApiKey
        {
            get
            {
                return this.ApiKeyField;
            }
            set
            {
                this.ApiKeyField = value;
            }
        }

        [System.Runtime.Serialization.DataMemberAttribute()]
        internal SafeApplicationEnvironmentInformation EnvironmentInfo
        {
            get
            {
                return this.EnvironmentInfoField;
            }
            set
            {
                this.EnvironmentInfoField = value;
            }
        }

        [System.Runtime.Serialization.DataMemberAttribute()]
        internal string InstallationID
        {
            get
            {
                return this.InstallationIDField;
            }
            set
            {
                this.InstallationIDField = value;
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
    }

    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("Microsoft.Tools.ServiceModel.Svcutil", "2.1.0")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.Runtime.Serialization.DataContractAttribute(Name = "LicenseActivationActivateResult", Namespace = "http://schemas.datacontract.org/2004/07/NorvoFen.BackendWebApplication.SoapServic" +
        "es.WebServicesInformations.Activation")]
    internal class LicenseActivationActivateResult
    {

        private string ActivationKeyField;

        private InfoValue[] AdditionalInfosField;

        [System.Runtime.Serialization.DataMemberAttribute()]
        internal string ActivationKey
        {
            get
            {
                return this.ActivationKeyField;
            }
            set
            {
                this.ActivationKeyField = value;
            }
        }

        [System.Runtime.Serialization.DataMemberAttribute()]
        internal InfoValue[] AdditionalInfos
        {
            get
            {
                return this.AdditionalInfosField;
            }
            set
            {
                this.AdditionalInfosField = value;
            }
        }
    }

    /// <remarks/>
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("Microsoft.Tools.ServiceModel.Svcutil", "2.1.0")]
    internal class LicensingAndActivationServiceClient : System.ServiceModel.ClientBase<LicensingAndActivationService>, LicensingAndActivationService
    {

        public LicensingAndActivationServiceClient() :
                base(LicensingAndActivationServiceClient.GetDefaultBinding(), LicensingAndActivationServiceClient.GetDefaultEndpointAddress())
        {
            this.Endpoint.Name = EndpointConfiguration.BasicHttpBinding_LicensingAndActivationService.ToString();
        }

        public LicensingAndActivationServiceClient(EndpointConfiguration endpointConfiguration) :
                base(LicensingAndActivationServiceClient.GetBindingForEndpoint(endpointConfiguration), LicensingAndActivationServiceClient.GetEndpointAddress(endpointConfiguration))
        {
            this.Endpoint.Name = endpointConfiguration.ToString();
        }

        public LicensingAndActivationServiceClient(EndpointConfiguration endpointConfiguration, string remoteAddress) :
                base(LicensingAndActivationServiceClient.GetBindingForEndpoint(endpointConfiguration), new System.ServiceModel.EndpointAddress(remoteAddress))
        {
            this.Endpoint.Name = endpointConfiguration.ToString();
        }

        public LicensingAndActivationServiceClient(EndpointConfiguration endpointConfiguration, System.ServiceModel.EndpointAddress remoteAddress) :
                base(LicensingAndActivationServiceClient.GetBindingForEndpoint(endpointConfiguration), remoteAddress)
        {
            this.Endpoint.Name = endpointConfiguration.ToString();
        }

        public LicensingAndActivationServiceClient(System.ServiceModel.Channels.Binding binding, System.ServiceModel.EndpointAddress remoteAddress) :
                base(binding, remoteAddress)
        {
        }

        public LicenseActivationDeactivateResult DeactivateLicense(LicenseActivationDeactivateInformation information)
        {
            return base.Channel.DeactivateLicense(information);
        }

        public System.Threading.Tasks.Task<LicenseActivationDeactivateResult> DeactivateLicenseAsync(LicenseActivationDeactivateInformation information)
        {
            return base.Channel.DeactivateLicenseAsync(information);
        }

        public LicenseActivationActivateResult ActivateLicense(LicenseActivationActivateInformation information)
        {
            return base.Channel.ActivateLicense(information);
        }

        public System.Threading.Tasks.Task<LicenseActivationActivateResult> ActivateLicenseAsync(LicenseActivationActivateInformation information)
        {
            return base.Channel.ActivateLicenseAsync(information);
        }

        public virtual System.Threading.Tasks.Task OpenAsync()
        {
            return System.Threading.Tasks.Task.Factory.FromAsync(((System.ServiceModel.ICommunicationObject)(this)).BeginOpen(null, null), new System.Action<System.IAsyncResult>(((System.ServiceModel.ICommunicationObject)(this)).EndOpen));
        }

        public virtual System.Threading.Tasks.Task CloseAsync()
        {
            return System.Threading.Tasks.Task.Factory.FromAsync(((System.ServiceModel.ICommunicationObject)(this)).BeginClose(null, null), new System.Action<System.IAsyncResult>(((System.ServiceModel.ICommunicationObject)(this)).EndClose));
        }

        private static System.ServiceModel.Channels.Binding GetBindingForEndpoint(EndpointConfiguration endpointConfiguration)
        {
            if ((endpointConfiguration == EndpointConfiguration.BasicHttpBinding_LicensingAndActivationService))
            {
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

        private static System.ServiceModel.EndpointAddress GetEndpointAddress(EndpointConfiguration endpointConfiguration)
        {
            if ((endpointConfiguration == EndpointConfiguration.BasicHttpBinding_LicensingAndActivationService))
            {
                return new System.ServiceModel.EndpointAddress("https://backend.producer-vendor.example/16.8/WebServices/LicensingAndActivationService.asmx");
            }
            throw new System.InvalidOperationException(string.Format("Could not find endpoint with name \'{0}\'.", endpointConfiguration));
        }

        private static System.ServiceModel.Channels.Binding GetDefaultBinding()
        {
            return LicensingAndActivationServiceClient.GetBindingForEndpoint(EndpointConfiguration.BasicHttpBinding_LicensingAndActivationService);
        }

        private static System.ServiceModel.EndpointAddress GetDefaultEndpointAddress()
        {
            return LicensingAndActivationServiceClient.GetEndpointAddress(EndpointConfiguration.BasicHttpBinding_LicensingAndActivationService);
        }

        public enum EndpointConfiguration
        {

            BasicHttpBinding_LicensingAndActivationService,
        }
    }
}

namespace ServiceReferenceLicensingAndActivationService
{
    [System.CodeDom.Compiler.GeneratedCodeAttribute("Microsoft.Tools.ServiceModel.Svcutil", "2.1.0")]
    [System.ServiceModel.ServiceContractAttribute(Namespace = "http://webservices.producer-vendor.example/licensing", ConfigurationName = "ServiceReferenceLicensingAndActivationService.LicensingAndActivationService")]
    internal interface LicensingAndActivationService
    {

        [System.ServiceModel.OperationContractAttribute(Action = "http://webservices.producer-vendor.example/licensing/DeactivateLicense", ReplyAction = "http://webservices.producer-vendor.example/licensing/DeactivateLicenseResponse")]
        ServiceReferenceLicensingAndActivationService.LicenseActivationDeactivateResult DeactivateLicense(ServiceReferenceLicensingAndActivationService.LicenseActivationDeactivateInformation information);

        [System.ServiceModel.OperationContractAttribute(Action = "http://webservices.producer-vendor.example/licensing/DeactivateLicense", ReplyAction = "http://webservices.producer-vendor.example/licensing/DeactivateLicenseResponse")]
        System.Threading.Tasks.Task<ServiceReferenceLicensingAndActivationService.LicenseActivationDeactivateResult> DeactivateLicenseAsync(ServiceReferenceLicensingAndActivationService.LicenseActivationDeactivateInformation information);

        [System.ServiceModel.OperationContractAttribute(Action = "http://webservices.producer-vendor.example/licensing/ActivateLicense", ReplyAction = "http://webservices.producer-vendor.example/licensing/ActivateLicenseResponse")]
        ServiceReferenceLicensingAndActivationService.LicenseActivationActivateResult ActivateLicense(ServiceReferenceLicensingAndActivationService.LicenseActivationActivateInformation information);

        [System.ServiceModel.OperationContractAttribute(Action = "http://webservices.producer-vendor.example/licensing/ActivateLicense", ReplyAction = "http://webservices.producer-vendor.example/licensing/ActivateLicenseResponse")]
        System.Threading.Tasks.Task<ServiceReferenceLicensingAndActivationService.LicenseActivationActivateResult> ActivateLicenseAsync(ServiceReferenceLicensingAndActivationService.LicenseActivationActivateInformation information);
    }
}
