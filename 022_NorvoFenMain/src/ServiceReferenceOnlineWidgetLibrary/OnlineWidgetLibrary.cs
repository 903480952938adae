#pragma warning disable 1591

namespace ServiceReferenceOnlineWidgetLibrary {
    
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("Microsoft.Tools.ServiceModel.Svcutil", "2.1.0")]
    [System.ServiceModel.ServiceContractAttribute(Namespace="http://webservices.norvofen.com/OnlineWidgetLibrary", ConfigurationName="ServiceReferenceOnlineWidgetLibrary.OnlineWidgetLibrary")]
    internal interface OnlineWidgetLibrary {
        
        [System.ServiceModel.OperationContractAttribute(Action="http://webservices.norvofen.com/OnlineWidgetLibrary/IsUpdatePresent", ReplyAction="http://webservices.norvofen.com/OnlineWidgetLibrary/IsUpdatePresentResponse" +
            "")]
        OnlineWidgetLibraryIsUpdatePresentResult IsUpdatePresent(OnlineWidgetLibraryIsUpdatePresentInformation information);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://webservices.norvofen.com/OnlineWidgetLibrary/IsUpdatePresent", ReplyAction="http://webservices.norvofen.com/OnlineWidgetLibrary/IsUpdatePresentResponse" +
            "")]
        System.Threading.Tasks.Task<OnlineWidgetLibraryIsUpdatePresentResult> IsUpdatePresentAsync(OnlineWidgetLibraryIsUpdatePresentInformation information);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://webservices.norvofen.com/OnlineWidgetLibrary/CheckDownloadWidgets", ReplyAction="http://webservices.norvofen.com/OnlineWidgetLibrary/CheckDownloadWidgetsRespo" +
            "nse")]
        OnlineWidgetLibraryDownloadWidgetResult CheckDownloadWidgets(OnlineWidgetLibraryDownloadWidgetInformation information);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://webservices.norvofen.com/OnlineWidgetLibrary/CheckDownloadWidgets", ReplyAction="http://webservices.norvofen.com/OnlineWidgetLibrary/CheckDownloadWidgetsRespo" +
            "nse")]
        System.Threading.Tasks.Task<OnlineWidgetLibraryDownloadWidgetResult> CheckDownloadWidgetsAsync(OnlineWidgetLibraryDownloadWidgetInformation information);
    }
}

#pragma warning restore 1591
